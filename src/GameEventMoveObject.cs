/*
 * When started, waits out each ObjectMove's delay in its own coroutine and then starts an iTween
 * MoveTo on that object at its speed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Xml.Serialization;

[System.Serializable]
public class ObjectMove
{
	public GameObject objectToMove;
	public float delay;
	public string pathName = string.Empty;
	public float speed = 2f;
	  
	public void Animate()
	{
		// The iTween options set linear easing, orientation along the path with a tiny look-ahead,
		// and an oncomplete callback named EndEvent.
		Hashtable ht = new Hashtable();
		ht.Add("speed", speed);
		ht.Add("movetopath", true);
		ht.Add("oncomplete", "EndEvent");
		ht.Add("orienttopath", true);
		ht.Add("lookahead", 0.001f);
		ht.Add("easetype", "linear");
		
		iTween.MoveTo(objectToMove, ht);
	}
}

public class GameEventMoveObject : GameEvent 
{
	public ObjectMove[] objectsToMove;
	public string text = "Get to next spot";
	
	public override void StartEvent ()
	{
		base.StartEvent ();
		
		// All the coroutines start in the same frame, so the delays run in parallel rather than
		// one after another.
		foreach (ObjectMove om in objectsToMove)
		{
			StartCoroutine(AnimateObject(om));
		}		
	}
	
	public IEnumerator AnimateObject(ObjectMove objectToMove)
	{
		yield return new WaitForSeconds(objectToMove.delay);
		objectToMove.Animate();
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
		if(!eventCompleted && eventStarted)
		{
		}
	}
}
