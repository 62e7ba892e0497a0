/*
 * Completes once every unit in enemiesToKill has been reported killed, removing each one from the
 * list as it dies. GetText shows how many are still alive.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Xml.Serialization;

public class GameEventKillPointedEnemies : GameEvent
{
	public List<UnitBase> enemiesToKill;
	public string text = "Enemies To Kill: ";
	
	public float GetRemaningEnemies()
	{
		return enemiesToKill.Count;
	}
	
	public override void StartEvent()
	{
		base.StartEvent();
		
		GameStatsGatherer.instance.EventEnemyKilled += EnemyKilled;
	}
	
	
	
	public void EnemyKilled(UnitBase unit)
	{
		if (enemiesToKill.Contains(unit))
		{
			enemiesToKill.Remove(unit);
		}
		
		// If the list is empty at start, the first kill of any unit ends the event.
		if(GetRemaningEnemies() <= 0)
		{
			EndEvent();
		}
	}
	
	public override void EndEvent()
	{
		GameStatsGatherer.instance.EventEnemyKilled -= EnemyKilled;
		base.EndEvent();
	}
	
	public override string GetText()
	{
		return text + GetRemaningEnemies();
	}
}
