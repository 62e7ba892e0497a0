using System.Collections;
using UnityEngine;

public static class PMUtils
{
	/// <summary>Waits the given seconds of real time, whatever the time scale.</summary>
	public static IEnumerator WaitForSecondsRealTime(float seconds)
	{
		float end = Time.realtimeSinceStartup + seconds;
		while (Time.realtimeSinceStartup < end)
			yield return null;
	}
}
