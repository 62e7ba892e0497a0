/*
 * Spawns enemiesToSpawn units of enemyType and completes at once. It then sends each spawned unit
 * to the closest free attack point of the protected object, or of the pickup when there is no
 * protected object.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Xml.Serialization;

public class GameEventSpawnAndKillEnemies : GameEvent 
{
	public string enemyType = string.Empty; //unitName
	public int enemiesToSpawn = 3;
	
	public string text = " To Kill: ";
	
	public List<UnitBase> units;
	
	public override void StartEvent ()
	{
		base.StartEvent ();
		units = new List<UnitBase>();
		for (int i = 0; i < enemiesToSpawn; i++)
		{
			units.Add(Spawner.instance.SpawnUnit(enemyType));
		}
		// Completion, and with it any events it chains, runs before the units get their attack
		// orders.
		EndEvent();
		
		foreach (UnitBase unit in units)
		{
			if (PickupController.instance.protectedObject != null)
			{
				UnitAttackPoint attackPoint = PickupController.instance.protectedObject.GetClosestFreePoint(unit.transform.position);
				if (attackPoint != null)
				{
					unit.AttackObject(attackPoint);
				}
			}
			else
			{
				UnitAttackPoint attackPoint = PickupController.instance.pickup.GetClosestFreePoint(unit.transform.position);
				if (attackPoint != null)
				{
					unit.AttackObject(attackPoint);
				}
			}
		}
	}
	
	public override void EndEvent ()
	{
		base.EndEvent ();
	}
	
	public override string GetText()
	{
		return string.Empty;
	}
}
