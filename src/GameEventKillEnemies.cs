/*
 * Counts reported enemy kills according to its mode and completes when enemiesToKill have been
 * counted. ANY_ENEMY counts every kill. ENEMY_TYPE counts only units named enemyType, or enemyType
 * with an Old or White suffix. ANY_ENEMY_BUT counts every unit except enemyNotToKill and its two
 * suffixed variants. GetText builds the on-screen counter only when printText is set.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Xml.Serialization;

public class GameEventKillEnemies : GameEvent
{
	public enum KillMode{ANY_ENEMY,ENEMY_TYPE,POINTED_ENEMY, ANY_ENEMY_BUT};
	
	public KillMode mode;
	public string enemyNotToKill;
	public string enemyType = string.Empty;
	public int enemiesToKill = 10;
	public List<UnitBase> pointedUnits;
	public int enemiesKilled = 0;
	public bool printText = false;
	
	public string text = " To Kill: ";
	
	public float GetRemaningEnemies()
	{
		return Mathf.Max(0, enemiesToKill - enemiesKilled);
	}
	
	public override void StartEvent()
	{
		base.StartEvent();
        enemiesKilled = 0;
        // An event started again while it runs listens once, so a kill counts once.
        GameStatsGatherer.instance.EventEnemyKilled -= EnemyKilled;
        GameStatsGatherer.instance.EventEnemyKilled += EnemyKilled;
	}

    /// <summary>
    /// Returns true only in ENEMY_TYPE mode, when this unit matches and one kill remains. The
    /// result is therefore meaningful only before EnemyKilled has counted that same kill.
    /// </summary>
    public bool IsLastKill(UnitBase unit)
    {
		Debug.Log ("bullet: mode " + mode);

        switch(mode)
        {
            case KillMode.ENEMY_TYPE:
            {
				Debug.Log ("bullet: unit.unitName " + unit.unitName + " unit.unitName " + enemyType + " GetRemaningEnemies () " + GetRemaningEnemies ());
				if (GetRemaningEnemies() == 1 && ( unit.unitName == enemyType || unit.unitName == enemyType + "Old" || unit.unitName == enemyType + "White" ))
				{
					return true;
				}
				break;
			}
		}
        return false;
    } 
	
	public void EnemyKilled(UnitBase unit)
	{
		switch (mode)
		{
			case KillMode.ANY_ENEMY: 
			{
				enemiesKilled++;
				break;
			} 
			case KillMode.ENEMY_TYPE: 
			{ 
				if (unit.unitName == enemyType || unit.unitName == enemyType+"Old" || unit.unitName == enemyType+"White") 
				{
					enemiesKilled++;
				}
				break;
			} 
			case KillMode.ANY_ENEMY_BUT:
			{
				if (unit.unitName != enemyNotToKill && unit.unitName != enemyNotToKill + "Old" && unit.unitName != enemyNotToKill + "White")
				{
					enemiesKilled++;
				}
				break;
			}
		}
		
		// This runs after every report, so an enemiesToKill of 0 or less ends the event on the
		// first kill of any unit.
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
		if(!printText)
		{
			return string.Empty;
		}
		
		switch (mode)
		{
			case KillMode.ANY_ENEMY: 
			case KillMode.ANY_ENEMY_BUT:
			{ 
				// With no enemyType (null or its empty default) the label is "Enemies".
				return !string.IsNullOrEmpty(enemyType) 
					? enemyType + text + enemiesKilled + "/" + enemiesToKill 
					: "Enemies" + text + enemiesKilled + "/" + enemiesToKill;
			} 
			case KillMode.ENEMY_TYPE: 
			{
				// Pluralises the same way as elsewhere, and manbearpig maps to a fixed label.
				// enemyType must not be empty here, because its first character is read. For
				// example, bear with 4 of 10 killed gives Bears To Kill: 4/10.
				string upper = char.ToUpper(enemyType[0]) + enemyType.Substring(1);
				if(enemyType == "Deer" || enemyType == "deer")
				{
					return upper + text + enemiesKilled + "/" + enemiesToKill;
				}else if(enemyType == "Cerberus" || enemyType == "cerberus")
				{
					return upper + "es" + text + enemiesKilled + "/" + enemiesToKill;			
				}else if(enemyType == "manbearpig" || enemyType == "Manbearpig")
				{
					return "Pigmanbears" + text + enemiesKilled + "/" + enemiesToKill;		
				}else{
					return upper + "s" + text + enemiesKilled + "/" + enemiesToKill;
				}
			} 
			// Reached in POINTED_ENEMY mode.
			default:
			{
				return "TEXT NOT IMPLEMENTED YET";
			}
			 
		}
	}
}
