using System.Collections;
using UnityEngine;

namespace ParkingGame
{
	public static class Util
	{
		/// <summary>Waits the given seconds of real time, whatever the time scale.</summary>
		public static IEnumerator WaitForSecondsRealTime(float seconds)
		{
			return PMUtils.WaitForSecondsRealTime(seconds);
		}

		public static IEnumerator WaitForFrames(int frames)
		{
			for (int i = 0; i < frames; i++)
				yield return null;
		}

		/// <summary>Draws the twelve edges of the box in the editor's scene view.</summary>
		public static void DrawBounds(Bounds bounds, Color color)
		{
			Vector3 min = bounds.min, max = bounds.max;
			for (int i = 0; i < 8; i++)
			{
				Vector3 a = Corner(min, max, i);
				for (int bit = 1; bit < 8; bit <<= 1)
					if ((i & bit) == 0)
						Debug.DrawLine(a, Corner(min, max, i | bit), color);
			}
		}

		static Vector3 Corner(Vector3 min, Vector3 max, int i)
		{
			return new Vector3((i & 1) == 0 ? min.x : max.x, (i & 2) == 0 ? min.y : max.y, (i & 4) == 0 ? min.z : max.z);
		}
	}
}
