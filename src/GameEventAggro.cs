/*
 * Switches living enemies within 10000 units of the camera to aggro, either all of them or only
 * those whose unitName equals affectedUnitType. Completes once every unit it made aggressive has
 * been reported killed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GameEventAggro : GameEvent 
{

	public enum AggroMode{ALL, SELECTED_TYPE};
	public string affectedUnitType;
	public List<UnitBase> affectedUnits;
	public AggroMode mode;
	
	public List<UnitBase> agressiveUnits;

	public override void StartEvent ()
	{
		base.StartEvent ();
		
		GetAggressive();
		
		// An event started again while it runs listens once, so its end releases it.
		GameStatsGatherer.instance.EventEnemyKilled -= EnemyKilled;
		GameStatsGatherer.instance.EventEnemyKilled += EnemyKilled;
	}
	
	private void GetAggressive()
	{
		affectedUnits = new List<UnitBase>();
		agressiveUnits = new List<UnitBase>();
		affectedUnits = Spawner.instance.GetEnemiesInArea(Camera.main.transform.position, 10000f);
		if(affectedUnits.Count > 0)
		{
			foreach(var unit in affectedUnits)
			{
				// Units that are already dead are skipped, so they never hold the event open.
				if(unit.aiAction != AIAction.DEAD) 
				{
					if(mode == AggroMode.SELECTED_TYPE)
					{
						if(unit.unitName == affectedUnitType)
						{
							unit.IdleFinishedWithAggro();
							agressiveUnits.Add(unit);
							
						}
					}
					else
					{
						unit.IdleFinishedWithAggro();
						agressiveUnits.Add(unit);
					}
				}
			}
		}
	}
	
	
	public override string GetText ()
	{
		return string.Empty;
	}
	
	
	
	
	
	public void EnemyKilled(UnitBase unit)
	{
		if(agressiveUnits.Contains(unit))
		{
			agressiveUnits.Remove(unit);
		
		}
		// Kills of any other unit also reach this check, so if no unit was made aggressive, the
		// first kill of any enemy ends the event.
		if(agressiveUnits.Count <= 0)
		{
			EndEvent();
		}
	}
	
	public override void EndEvent ()
	{
		// Later kills no longer end the event again.
		GameStatsGatherer.instance.EventEnemyKilled -= EnemyKilled;
		base.EndEvent ();
	}
}
