using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Drives its car (a traffic car or the player's vehicle) along the track: at speed km/h over the
/// world points of its lane on currentElement, then on to the element's Next. A lane change slides
/// the car from lane to targetLane over changeLaneDuration seconds. Oncoming traffic drives back
/// towards the element's start. A car that runs off the laid track is left with no element and
/// stops.
/// </summary>
public class PlayerTrackController : MonoBehaviour
{
	public bool				oppositeTraffic		= false;
	public TrackElement		currentElement;
	public int				lane;
	public int				targetLane;
	/// <summary>
	/// The segment between worldPoints[segment] and worldPoints[segment + 1] the car is on.
	/// </summary>
	public int				segment;
	/// <summary>
	/// 0 at the start of currentElement, 1 at its end.
	/// </summary>
	public float			progress;
	public float			segmentProgress;
	public float			speed;
	public float			changeLaneDuration	= 1.5f;

	/// <summary>
	/// How far the lane change has come, from 0 to 1.
	/// </summary>
	private float			laneChange;

	/// <summary>
	/// World distance from the car to the target lane; 0 when not changing lanes.
	/// </summary>
	public float DistanceToTargetLane
	{
		get
		{
			if (currentElement == null)
				return 0;

			return Vector3.Distance(transform.position, PointOnLane(targetLane));
		}
	}

	/// <summary>
	/// The lanes' points are evenly spaced, so progress maps straight onto their segments.
	/// </summary>
	public int GetSegmentFromProgress(int lane, int targetLane, float progress, out float segmentProgress)
	{
		int segments		= Mathf.Min(currentElement.trackLane[lane].worldPoints.Count, currentElement.trackLane[targetLane].worldPoints.Count) - 1;
		float position		= Mathf.Clamp01(progress) * segments;
		int result			= Mathf.Min((int)position, segments - 1);
		segmentProgress		= position - result;
		return result;
	}

	public void SetSpeed(float speed)
	{
		this.speed = speed;
	}

	public void TurnLeft()
	{
		ChangeLane(lane - 1);
	}

	public void TurnRight()
	{
		ChangeLane(lane + 1);
	}

	/// <summary>
	/// A lane change under way is finished first.
	/// </summary>
	void ChangeLane(int newLane)
	{
		if (lane != targetLane)
			return;

		targetLane	= newLane;
		laneChange	= 0;
	}

	/// <summary>
	/// Sent by EnemyCarControler.Init: puts the car on its lane at once.
	/// </summary>
	void InitializeVehicle()
	{
		laneChange = 0;
		Place();
	}

	void Update()
	{
		if (currentElement == null)
			return;

		if (lane != targetLane)
		{
			laneChange += Time.deltaTime / changeLaneDuration;
			if (laneChange >= 1)
			{
				lane		= targetLane;
				laneChange	= 0;
			}
		}

		List<Vector3> points	= currentElement.trackLane[lane].worldPoints;
		float length			= Vector3.Distance(points[0], points[points.Count - 1]);
		progress				+= (oppositeTraffic ? -1 : 1) * speed / 3.6f * Time.deltaTime / length;

		if (progress >= 1)
		{
			progress		-= 1;
			currentElement	= currentElement.Next;
		}
		else if (progress < 0)
		{
			// Elements know only the next one, so oncoming traffic leaves the track here.
			currentElement	= null;
		}

		if (currentElement == null)
			return;

		segment = GetSegmentFromProgress(lane, targetLane, progress, out segmentProgress);
		Place();
	}

	void Place()
	{
		List<Vector3> points	= currentElement.trackLane[lane].worldPoints;
		Vector3 direction		= points[segment + 1] - points[segment];

		transform.position		= Vector3.Lerp(PointOnLane(lane), PointOnLane(targetLane), laneChange);
		transform.rotation		= Quaternion.LookRotation(oppositeTraffic ? -direction : direction);
	}

	Vector3 PointOnLane(int index)
	{
		List<Vector3> points = currentElement.trackLane[index].worldPoints;
		return Vector3.Lerp(points[segment], points[segment + 1], segmentProgress);
	}
}
