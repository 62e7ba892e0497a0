/*
 * When started, starts numberOfEventsToStart entries picked uniformly at random from randomEvents
 * and then completes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Xml.Serialization;


public class GameEventRandomEvent : GameEvent 
{
	public List<GameEvent> randomEvents;
	
	public int numberOfEventsToStart;
	
	public static GameEventRandomEvent instance;


	public override void StartEvent ()
	{
		base.StartEvent ();
		StartRandomEventFromList();
	}
	
	
	private void StartRandomEventFromList()
	{       
		for(int i = numberOfEventsToStart; i>0; --i)
		{
			// Each pick is independent, so the same entry can be chosen and started more than
			// once.
			int randomIndex = UnityEngine.Random.Range(0, randomEvents.Count);
			randomEvents[randomIndex].StartEvent();
		}
		EndEvent();
	}
}
