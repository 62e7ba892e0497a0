/*
 * Plays the named clip on the CameraLook object's Animation and completes in the first Update
 * after that clip stops playing.
 */
using UnityEngine;
using System.Xml.Serialization;

public class GameEventMoveCamera : GameEvent
{
	public string text = "Get to next spot";
	
	public string animName = string.Empty;
	public override void StartEvent ()
	{
		base.StartEvent ();
	
		CameraLook.instance.GetComponent<Animation> ().Play(animName);
	}
	
	public override void EndEvent()
	{
		base.EndEvent();
	}
	
	public override string GetText()
	{
		return text;
	}
	
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	public override void Update ()
	{
		// eventStarted stays true after completion, so the eventCompleted check keeps a finished
		// event from ending again.
		if(!eventCompleted && eventStarted)
		{
			if(!CameraLook.instance.GetComponent<Animation>().IsPlaying(animName))
			{
				EndEvent();
			}
		}
	}
}
