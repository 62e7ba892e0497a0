/*
 * Drives the map zoom. ShowMapPart fades out every part except the one for the chosen location.
 * After a wait it scales that part up and moves the map toward a target taken from the part's
 * position. SetInitState resets every part and moves the map back to where Awake found it. The
 * static animTimeMultiply scales all these durations and is shared by every Map.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using AnimationContainers;

public class Map : MonoBehaviour
{
	public List<MapPart> listMapParts;
	private Vector3 initMapParentPosition;

	public static float animTimeMultiply = 1.0f;

	MapPart zoomedMapPart;

	void Awake()
	{
		listMapParts = new List<MapPart>();
		listMapParts.AddRange(gameObject.GetComponentsInChildren<MapPart>());
		initMapParentPosition = transform.localPosition;
	}

	public void ShowMapPart(Locations location, float delay, float animTimeMultiply)
	{
		// Stored in the static so the coroutine and hide timings read it later; each call
		// overwrites it for all Map instances.
		Map.animTimeMultiply = animTimeMultiply;

		foreach(MapPart part in listMapParts)
		{
			if(part.location == location)
			{
				zoomedMapPart = part;
				// zoomedMapPart is read only when the coroutine resumes, so if several parts
				// match, all their coroutines zoom the last one assigned.
				StartCoroutine(ZoomMapCoro(delay));
			}
			else
			{
				part.HideMapPart(0.6f * Map.animTimeMultiply, delay);
			}
		}
	}

	private IEnumerator ZoomMapCoro(float delay)
	{
		// Waits for the others' 0.6 fade plus the delay, both scaled; for example, delay 0.5 and
		// multiplier 2 give (0.6 + 0.5) × 2 = 2.2.
		yield return StartCoroutine (ParkingGame.Util.WaitForSecondsRealTime((0.6f + delay) * Map.animTimeMultiply));
		zoomedMapPart.ShowMapPart(0.4f * Map.animTimeMultiply);
		ZoomMap(zoomedMapPart, 0.4f * Map.animTimeMultiply);
	}

	private void ZoomMap(MapPart part, float animTime)
	{
		// The target is the map's position minus the part's position, shifted 44 left and 1 down;
		// z is then reset to the map's own z, so only x and y change.
		Vector3 offset = transform.position - part.transform.position + Vector3.left*44 + Vector3.down*1;
		offset.z = transform.position.z;
		// Shifts the part one unit along negative z; MapPart.SetInitState undoes this by restoring
		// its stored local position.
		part.transform.localPosition = part.transform.localPosition + Vector3.back;
		StartCoroutine(AnimationContainers.Animator.MoveToRealTime(transform, offset, animTime));
	}

	public void SetInitState()
	{
		foreach(MapPart part in listMapParts)
		{
			part.SetInitState();
		}
		StartCoroutine(AnimationContainers.Animator.MoveToRealTime(transform, initMapParentPosition, 0.1f));
	}

}
