using UnityEngine;
using System.Xml.Serialization;

/// <summary>
/// Every frame restarts both events, adding each to the ongoing list again.
/// </summary>
public class GameEventLoop : GameEvent 
{
	public GameEvent eventAfterWhichToStartLoop;
	public GameEvent eventToLoop;
	
	public override void Update ()
	{
		if(eventToLoop.eventCompleted)
		{	
			eventToLoop.eventCompleted = false;
		}
		eventToLoop.StartEvent();
		
		
		eventAfterWhichToStartLoop.eventCompleted = false;
		eventAfterWhichToStartLoop.StartEvent();
	}
}
