/*
 * Runs a cinematic on CinematicCamera.instance and completes when the camera reports its end, or
 * at once if the player dies first.
 */
using UnityEngine;
using System.Xml.Serialization;

public class GameEventPlayCinematic : GameEvent
{
	public Cinematic cinematic;
	
	public override void StartEvent ()
	{
        

		// The handlers are attached before base.StartEvent and StartCinematic, so an end reported
		// during the start still reaches EndEvent.
		CinematicCamera.instance.cinematicEnd += EndEvent;
		
		if(PlayerController.instance != null)
		{
            PlayerController.instance.PlayerDied += EndEventInstantly;
		}
	
		base.StartEvent ();
		CinematicCamera.instance.StartCinematic (cinematic);
	}
	
	public override void EndEvent ()
	{
		

		CinematicCamera.instance.cinematicEnd -= EndEvent;
		if(PlayerController.instance != null)
			PlayerController.instance.PlayerDied -= EndEventInstantly;
		base.EndEvent ();
	}

    public void OnDestroy()
    {
        CinematicCamera.instance.cinematicEnd -= EndEvent;
    }
	
	public override string GetText ()
	{
		return string.Empty;
	}
	
	/// <summary>
	/// Player death clears both this event's chained events and the manager's starting events
	/// before ending, so nothing queued behind them starts.
	/// </summary>
	private void EndEventInstantly(PlayerController player)
	{
        eventsToStartAtComplete.Clear();
		GameEventsManager.instance.startingEvents.Clear();
		AnimationEventReciver.Instance.animationEnd ();
		EndEvent ();
	}
}
