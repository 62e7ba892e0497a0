/*
 * Loses one life each time GameStatsGatherer reports an enemy reaching its target and completes
 * when enemiesEscaped reaches lives. GetText shows the lives left, never below zero.
 */
using UnityEngine;
using System.Xml.Serialization;

public class GameEventProtectPoint : GameEvent
{
	public string text = "Lives left: ";
	public int lives = 10;
	
	public int enemiesEscaped = 0;
	
	public float GetRemaningLives()
	{
		return Mathf.Max(0, lives - enemiesEscaped);
	}
	
	public override void StartEvent()
	{
		base.StartEvent();
		
		GameStatsGatherer.instance.EventEnemyGotToTarget += EnemyEscaped;
	}
	
	public void EnemyEscaped()
	{
		enemiesEscaped++;
		// With lives at 10, the tenth escape ends the event.
		if(GetRemaningLives() <= 0)
		{
			EndEvent();
		}
	}
	
	public override void EndEvent()
	{
		GameStatsGatherer.instance.EventEnemyGotToTarget -= EnemyEscaped;
		base.EndEvent();
	}
	
	public override string GetText()
	{
		return text + GetRemaningLives();
	}
}
