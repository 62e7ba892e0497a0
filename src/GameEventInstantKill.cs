using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Kills every enemy within 1000 units of the camera and completes immediately.
/// </summary>
public class GameEventInstantKill : GameEvent
{


    public List<UnitBase> unitsToAnihilate;
	
	public override void StartEvent ()
	{
		base.StartEvent ();
	


		unitsToAnihilate = new List<UnitBase> ();
		unitsToAnihilate = Spawner.instance.GetEnemiesInArea(Camera.main.transform.position, 1000f);
		
		foreach (var unit in unitsToAnihilate) 
		{
			if(unit.aiAction != AIAction.DEAD) 
			{
				// Units still alive are set to be worth nothing, so these kills give no prey
				// value.
				unit.preyValue = 0;
			}
			// Damage equal to current health; the hit point is the camera's position, the hit
			// direction runs from the camera to the unit.
			unit.TakeDamage(unit.health, Camera.main.transform.position, (unit.transform.position - Camera.main.transform.position).normalized);	
		}
		
		EndEvent();
	}
}
