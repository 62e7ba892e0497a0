/*
 * Static event hub: the On* methods raise survival start, mission start, pause on and pause off,
 * each only when it has subscribers. Ins finds a GUIEvents in the scene when first read, and if
 * there is none it creates a GameObject carrying one.
 */
using System;
using UnityEngine;

public class GUIEvents : MonoBehaviour
{
	static GUIEvents instance = null;
	
	public static event Action<Locations> eventStartSurvival;
	public static event Action<int> eventStartMission;
	

	public static event Action eventPauseOn;
	public static event Action eventPauseOff;


	public static GUIEvents Ins
	{
	    get
		{
			if (instance == null)
			{
				instance = FindObjectOfType(typeof(GUIEvents)) as GUIEvents;
				if (instance == null) 
				{
					GameObject go = new GameObject("GUIEvents");
					instance = go.AddComponent<GUIEvents>();
				}
			}
			return instance;
		}
	}
	public static void OnStartSurvival(Locations loc)
	{
		Debug.Log("calling " + loc);
		
		if (eventStartSurvival != null)
		{
			eventStartSurvival(loc);
		}
	}

	public static void OnStartMission(int mission)
	{

		if (eventStartMission != null)
		{
			eventStartMission(mission);
		}
	}

	public static void OnPauseOn()
	{
		if (eventPauseOn != null)
		{
			eventPauseOn();
		}
	}
	
	public static void OnPauseOff()
	{
		if (eventPauseOff != null)
		{
			eventPauseOff();
		}
	}
}
