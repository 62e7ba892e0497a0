/*
 * Runs a countdown event that can also drive the on-screen timer and protected-object HP display.
 * StartEvent records the start time, Update checks the remaining time each frame, and EndEvent
 * runs when it reaches zero.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameEventTimer : GameEvent
{
	public float startTime;
	public bool printText;
	public string textToPrint;
	public float duration = 10;
    public bool protectedObjectHPPrint;

    public string text = "Remaining Time: ";

	public GameEventTimer()
	{
		
	}
	
    public float GetRemaningTime()
    {
		// Clamped at zero so it never goes negative. For example, start 5, duration 10 and time 17
		// gives -2, which returns 0.
		return Mathf.Max(0, startTime + duration - Time.time);
    }
	
	public override void StartEvent ()
	{
		base.StartEvent ();

        startTime = Time.time; 
		if(printText)
		{
			SniperEngineGUI.instance.EnableTimeCounter();
			SniperEngineGUI.instance.reverseTime = true;
			SniperEngineGUI.instance.duration = this.duration;
			SniperEngineGUI.instance.eventStartTime = startTime;
		}
        if (protectedObjectHPPrint)
        {
            SniperEngineGUI.instance.EnableHPMonitor();
            SniperEngineGUI.instance.showProtectedObjectHP = true;
        }
	}
	
	public override string GetText ()
    {
		if(printText)
            return textToPrint;

        return string.Empty;
    }
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	public override void Update () {
	
		// Polls only while the event is running, so EndEvent is not called again after completion.
		if(!eventCompleted && eventStarted)
        {
            if(GetRemaningTime() <= 0)
            {
                EndEvent();
            }
        }
	}
	
	public override void EndEvent ()
	{      
        // When more than one second remains, this completes the event directly instead of using
        // the base ending.
        if(GetRemaningTime() > 1) {
            eventCompleted = true;
            GameEventsManager.instance.ongoingEvents.Remove(this);
            GameEventsManager.instance.endedEvents.Add(this);
            
            if(onComplete != null)
                onComplete(this);
        }
        else
            base.EndEvent ();
	}

}
