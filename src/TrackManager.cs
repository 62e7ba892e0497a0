using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Lays the race track as straight elements of ConfRacer.numberLanes lanes, laneWidth apart. The
/// track starts under the player's vehicle, with the vehicle's lane through it, and runs along the
/// vehicle's heading. Whenever fewer than ConfRacer.howManyTrackToSpawn elements lie ahead of the
/// vehicle, that many more are laid at the end (eventTrackAdd); once more than that many lie behind
/// it, the oldest that many are taken away (eventTrackRemove) and destroyed.
/// </summary>
public class TrackManager : MonoBehaviour
{
	public event System.Action<TrackElement>	eventTrackAdd;
	public event System.Action<TrackElement>	eventTrackRemove;

	private static TrackManager	instance;
	/// <summary>
	/// Lazily finds the scene instance on first access.
	/// </summary>
	public static TrackManager Instance
	{
		get
		{
			if (instance == null)
				instance = FindObjectOfType(typeof(TrackManager)) as TrackManager;

			return instance;
		}
	}

	public float					elementLength	= 60f;
	public float					laneWidth		= 3.5f;
	public int						pointsOnLane	= 5;

	private List<TrackElement>		elements		= new List<TrackElement>();
	private PlayerTrackController	vehicle;
	private Vector3					nextStart;
	private Quaternion				heading;

	void Start()
	{
		vehicle		= PlayerVehicleController.Instance.GetComponent<PlayerTrackController>();
		nextStart	= vehicle.transform.position;
		heading		= Quaternion.Euler(0, vehicle.transform.eulerAngles.y, 0);

		AddTracks();
		vehicle.currentElement = elements[0];
	}

	void Update()
	{
		int index = elements.IndexOf(vehicle.currentElement);
		if (index < 0)
			return;

		if (elements.Count - 1 - index < ConfRacer.howManyTrackToSpawn)
			AddTracks();

		if (index > ConfRacer.howManyTrackToSpawn)
			RemoveTracks();
	}

	void AddTracks()
	{
		for (int i=0; i<ConfRacer.howManyTrackToSpawn; i++)
		{
			TrackElement element		= new GameObject("TrackElement").AddComponent<TrackElement>();
			element.transform.position	= nextStart;
			element.transform.rotation	= heading;
			element.trackLane			= new TrackLane[ConfRacer.numberLanes];

			for (int lane=0; lane<element.trackLane.Length; lane++)
			{
				element.trackLane[lane]				= new TrackLane();
				element.trackLane[lane].worldPoints	= new List<Vector3>();
				for (int point=0; point<pointsOnLane; point++)
				{
					Vector3 local = new Vector3((lane - vehicle.lane) * laneWidth, 0, elementLength * point / (pointsOnLane - 1));
					element.trackLane[lane].worldPoints.Add(nextStart + heading * local);
				}
			}

			// Linked before the event, so listeners can look ahead along Next.
			if (elements.Count > 0)
				elements[elements.Count - 1].Next = element;
			elements.Add(element);
			nextStart += heading * new Vector3(0, 0, elementLength);

			if (eventTrackAdd != null)
				eventTrackAdd(element);
		}
	}

	void RemoveTracks()
	{
		for (int i=0; i<ConfRacer.howManyTrackToSpawn; i++)
		{
			TrackElement element = elements[0];
			elements.RemoveAt(0);

			if (eventTrackRemove != null)
				eventTrackRemove(element);

			Destroy(element.gameObject);
		}
	}
}
