using UnityEngine;
using System.Xml.Serialization;

/// <summary>
/// Each time the looped event has completed, restarts it and the event after which the loop starts.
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
			eventToLoop.StartEvent();
			
			
			eventAfterWhichToStartLoop.eventCompleted = false;
			eventAfterWhichToStartLoop.StartEvent();
		}
	}
}
