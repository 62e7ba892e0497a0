/*
 * Counts every enemy kill reported while it runs and shows that count. Nothing in it calls
 * EndEvent, so it never completes on its own.
 */
using UnityEngine;
using System.Xml.Serialization;

public class GameEventSurvival : GameEvent
{
	public string text = string.Empty;
	
	public int enemiesKilled = 0;
	
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	public override void StartEvent ()
	{
		base.StartEvent ();
		enemiesKilled = 0;
		GameStatsGatherer.instance.EventEnemyKilled += EnemyKilled;
	}
	
	public void EnemyKilled(UnitBase unit)
	{
		enemiesKilled++;
	}
	
	public override void EndEvent()
	{
		GameStatsGatherer.instance.EventEnemyKilled -= EnemyKilled;
		base.EndEvent();
	}
	
	public override string GetText()
	{
		// For example, with empty text and 7 kills this gives Enemies killed: 7.
		return "Enemies killed: " + text + enemiesKilled;
	}
	
}
