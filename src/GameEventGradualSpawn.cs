/*
 * Keeps up to six enemies of one unitName on the scene and spawns a replacement on each kill until
 * enemiesToSpawn have appeared. Completes once enemiesToKill kills are counted. When weavesNumber
 * is above zero, each wave opens with a batch of six, and later kills top it up only while fewer
 * than the per-wave quota have spawned in that wave. The kill that reaches the quota starts the
 * next wave after timeDelayBetweenWeaves seconds. Kills arrive from
 * GameStatsGatherer.instance.EventEnemyKilled, which is subscribed in StartEvent and released in
 * EndEvent.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Xml.Serialization;

public class GameEventGradualSpawn : GameEvent
{
	public string unitName;
	public int enemiesToSpawn;
	public int enemiesToKill;
	public bool agressiveSpawn;
	public int weavesNumber;
	public float timeDelayBetweenWeaves;
	public string text = " To Kill: ";
	
	int enemiesKilled = 0;
	int enemiesSpawned = 0;
	int enemiesOnScene = 0;
	
	//-----------------SEPARATED WEAVE SYSTEM ------------------------
	int enemiesSpawnedInWeave = 0;
	int enemiesToSpawnPerWeave = 0;
	int enemiesKilledInWeave = 0;
	int enemiesToKillInWeave = 0;
	
	UnitBase unit;
	
	
	public float GetRemaningEnemies()
	{
		return Mathf.Max(0, enemiesToKill - enemiesKilled);
	}
	
	public override void StartEvent()
	{
		base.StartEvent();
		enemiesKilled = 0;
	
		enemiesSpawned = 0;
		enemiesOnScene = 0;
		
		
		enemiesSpawnedInWeave = 0;
		// This is integer division: 20 enemies over 3 waves gives 6 per wave, and the remaining 2
		// drop out of the per-wave quota. With no waves, the whole count is a single quota.
		enemiesToSpawnPerWeave = weavesNumber > 0 ? enemiesToSpawn / weavesNumber : enemiesToSpawn;
		enemiesKilledInWeave = 0;
		enemiesToKillInWeave = enemiesToSpawnPerWeave;
		
		GameStatsGatherer.instance.EventEnemyKilled += EnemyKilled;
		
		SpawnInitialEnemies();
	}

	private void SpawnInitialEnemies()
	{
		// Always spawns six units, bounded by neither enemiesToSpawn nor the wave quota, so a
		// start with enemiesToSpawn of 4 still spawns six.
		for (int i = 0; i < 6; i++)
		{
			unit = Spawner.instance.SpawnUnit(unitName);
			enemiesSpawned++;
			enemiesOnScene++;
			
			if(weavesNumber > 0)
			{
				enemiesSpawnedInWeave++;
			}

			// An aggressive unit is sent to the closest free attack point of the protected object
			// if one exists, otherwise of the pickup. If no point is free, the unit gets no attack
			// order.
			if (agressiveSpawn)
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
	
	public void EnemyKilled(UnitBase unit)
	{
		// Every reported kill counts, whatever its unit type.
		enemiesKilled++;
		enemiesOnScene--;
		
		if(weavesNumber > 0)
		{
			enemiesKilledInWeave++;
			KeepSpawningEnemiesDelayed();
		}
		else
		{
			KeepSpawningEnemies();
		}
	}

	private void KeepSpawningEnemies()
	{
		// Units on the scene are capped at six, and one kill spawns at most one replacement.
		if(enemiesSpawned < enemiesToSpawn && enemiesOnScene < 6)
		{
			unit = Spawner.instance.SpawnUnit(unitName);
			enemiesSpawned++;
			enemiesOnScene++;
			if(agressiveSpawn)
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
		
		// GetRemaningEnemies clamps at zero, so this fires as soon as enemiesKilled reaches
		// enemiesToKill.
		if(GetRemaningEnemies() <= 0)
		{  
			EndEvent();
		}
	}

	private void KeepSpawningEnemiesDelayed()
	{
		if(enemiesSpawnedInWeave < enemiesToSpawnPerWeave && enemiesOnScene < 6)
		{
			unit = Spawner.instance.SpawnUnit(unitName);
			enemiesSpawned++;
			enemiesOnScene++;
			enemiesSpawnedInWeave++;
			
			if(agressiveSpawn)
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
		// Ending is checked first, so the last kill never also starts another wave. Only the kill
		// that reaches the wave's quota starts the next wave, not the kills after it.
		if(GetRemaningEnemies() <= 0)
		{
			EndEvent();
		}
		else if(enemiesToKillInWeave == enemiesKilledInWeave)
		{
			StartCoroutine(WaitBetweenWeaves());
		}
	}

	/// <summary>
	/// Resets only the per-wave counters and keeps enemiesOnScene. Survivors still count against
	/// the cap of six for later top-ups, while the new batch of six is added regardless.
	/// </summary>
	IEnumerator WaitBetweenWeaves()
	{
		yield return new WaitForSeconds(timeDelayBetweenWeaves);
		enemiesSpawnedInWeave = 0;
		enemiesKilledInWeave = 0;
		
		SpawnInitialEnemies();
	}
	
	public override void EndEvent()
	{
		GameStatsGatherer.instance.EventEnemyKilled -= EnemyKilled;
		base.EndEvent();
	}
	
	/// <summary>
	/// Capitalises the first letter and pluralises: deer stays as it is, cerberus gets es and any
	/// other name gets s. For example, wolf with 3 of 10 killed gives Wolfs To Kill: 3/10.
	/// </summary>
	public override string GetText()
	{
		string upper = char.ToUpper(unitName.ToString()[0]) + unitName.ToString().Substring(1);
		
		if(unitName.ToString() == "Deer" || unitName.ToString() == "deer"){
			return upper + text + enemiesKilled + "/" + enemiesToKill;
		}else if(unitName.ToString() == "Cerberus" || unitName.ToString() == "cerberus"){
			return upper + "es" + text + enemiesKilled + "/" + enemiesToKill;			
		}else{
			return upper + "s" + text + enemiesKilled + "/" + enemiesToKill;
		}
		
	}
}
