using UnityEngine;

/// <summary>
/// One piece of the race track, laid by TrackManager: its lanes, the piece laid after it, and
/// whether EnemyCarsManager has put its traffic on it.
/// </summary>
public class TrackElement : MonoBehaviour
{
	public TrackElement		Next;
	public bool				enemiesSpawned	= false;
	public TrackLane[]		trackLane;
}
