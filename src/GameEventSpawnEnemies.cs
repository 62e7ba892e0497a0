/*
 * Spawns enemiesToSpawn units of enemyType and completes at once. With agressiveUnit set, each
 * spawned unit is then sent to the closest free attack point of the protected object, or of the
 * pickup when there is no protected object.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Xml.Serialization;

public class GameEventSpawnEnemies : GameEvent 
{
	public string enemyType = string.Empty; //unitName//
	public int enemiesToSpawn = 3;
	
	public string text = " To Kill: ";
	public bool agressiveUnit;

	public List<UnitBase> units;
	
	public override void StartEvent ()
	{
		base.StartEvent ();
		units = new List<UnitBase>();
		for (int i = 0; i < enemiesToSpawn; i++)
		{
			// On levels above 100, in a scene whose name contains snow, wolfFinal becomes
			// wolfWhite and bearFinal1 becomes bearWhite. The swap is written into enemyType
			// itself, so it also applies to later starts of this event.
			if (GameData.levelNumber > 100 && enemyType == "wolfFinal" && UnitySceneManager.CurrentSceneName.Contains("snow")) {
				enemyType = "wolfWhite";
			}else if (GameData.levelNumber > 100 && enemyType == "bearFinal1" && UnitySceneManager.CurrentSceneName.Contains("snow")) {
				enemyType = "bearWhite";
			}
			units.Add(Spawner.instance.SpawnUnit(enemyType));
		}
		EndEvent();

		if (agressiveUnit)
		{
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
