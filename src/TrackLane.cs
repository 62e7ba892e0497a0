using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One lane of a track element: its points in world space, evenly spaced from the element's start
/// to its end.
/// </summary>
[System.Serializable]
public class TrackLane
{
	public List<Vector3>	worldPoints;
}
