/*
 * Drives one pooled enemy car. Init places it on a track element, lane and progress through its
 * PlayerTrackController and activates it, and Disable parks it inactive far off the road. While
 * the car is active, trigger components call back into it. An enemy car it overlaps in its first
 * 0.2 s is removed, front/back contacts nudge the two cars' speeds apart, and a coroutine tries
 * random lane changes that left/right neighbours and lane limits can veto. The isUsed flag gates
 * all of this and is also read by the trigger scripts.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class EnemyCarControler : MonoBehaviour
{
	private float						timeInit;

	/// <summary>
	/// True between Init and Disable. Trigger handlers ignore contacts while it is false, and Init
	/// does nothing while it is already true.
	/// </summary>
	public bool							isUsed	= false;
	[HideInInspector]
	public Rigidbody					rigidBody;
	[HideInInspector]
	public Collider						mainCollider;
	public bool							dontDestroy	= false;

	private bool						oppositeDirection	= false;





	private PlayerTrackController		trackController;

	public EnemyCarTriggerDriveControl  triggerLeftRight;

	private EnemyModelBehaviour			modelBehaviour;

	public PlayerTrackController TrackController
	{
		get { return trackController; }
	}

	[HideInInspector]
	public int							group	= 0;
	
	void Awake()
	{
		trackController 	= this.GetComponent<PlayerTrackController>();

		rigidBody 			= this.GetComponentInChildren<Rigidbody>();

		modelBehaviour		= this.GetComponent<EnemyModelBehaviour>();
	}

	/// <summary>
	/// The grace period used by AllowCollisions is measured from timeInit. Lane and target lane
	/// start equal, so the car begins without a lane change, and the segment and segment progress
	/// are recomputed from that lane and progress before the speed is set.
	/// </summary>
	public void Init(EnemyCarControler enemyCar, TrackElement track, int targetLane, float progress, float speed, bool oppositeTraffic, bool changeLane)
	{
		if (isUsed)
			return;

		timeInit	= Time.timeSinceLevelLoad;


		isUsed = true;
		trackController.oppositeTraffic = oppositeTraffic;
		this.oppositeDirection = oppositeTraffic;
		trackController.currentElement = track;
		trackController.targetLane = trackController.lane = targetLane;
		trackController.progress = progress;
		trackController.segment = trackController.GetSegmentFromProgress(trackController.lane, trackController.lane, trackController.progress, out trackController.segmentProgress);
		trackController.SetSpeed(speed);
		this.gameObject.SetActiveRecursively(true);
		this.gameObject.BroadcastMessage("InitializeVehicle");

		triggerLeftRight.ClearList();
		trackController.changeLaneDuration = ConfRacer.changeLaneDuration;
		// Stopping first means only one lane-change loop runs for the car, whether or not
		// changeLane is set this time.
		StopCoroutine("ChangeLaneCoro");
		if (changeLane)
		{
			StartCoroutine("ChangeLaneCoro");
		}

		modelBehaviour.InitializeLights(oppositeDirection);
	}

	public void Disable()
	{
		if (dontDestroy)
			return;

		triggerLeftRight.ClearList();

		isUsed = false;
		// Parks the car at a random point with large negative coordinates before deactivating it,
		// well away from the road.
		transform.position = new Vector3(UnityEngine.Random.Range(-200, -20000), UnityEngine.Random.Range(-200, -20000), UnityEngine.Random.Range(-200, -20000));
		gameObject.SetActiveRecursively(false);

		StopCoroutine("ChangeLaneCoro");
	}

	public void CollideWithOtherEnemy(Collider col)
	{
		if (!isUsed)
			return;

		// Within the grace period after Init, another enemy car overlapping this one is returned
		// to the pool, which clears cars that spawn inside each other. After the grace period this
		// method does nothing.
		if (col.gameObject.layer == LayerMask.NameToLayer("EnemyCar") && !AllowCollisions())
		{
			EnemyCarsManager.Instance.DisableEnemy(col.GetComponent<EnemyCarTrigger>().enemyCarControler);
		}
	}

	/// <summary>
	/// False for the first 0.2 s after Init. For example, a car initialised at 10.0 s returns false
	/// until 10.2 s.
	/// </summary>
	public bool AllowCollisions()
	{
		if (timeInit + 0.2f > Time.timeSinceLevelLoad)
			return false;

		return true;
	}

	public Vector3 GetSizeMainCollider()
	{
		return mainCollider.bounds.size;
	}

	/// <summary>
	/// Runs on every physics step of a front/back trigger overlap. The other car counts as ahead if
	/// it is on the next element, or on the same element with greater progress; on any other
	/// element it counts as behind. While the car ahead is not at least 1 faster than the one
	/// behind, the rear car loses delta and the front car gains it, so repeated steps spread their
	/// speeds until the gap is 1.
	/// </summary>
	public void AvoidCrash(EnemyCarControler otherEnemy)
	{
		bool otherEnemyIsInFront = false;
		if (this.TrackController.currentElement == null || otherEnemy == null)
		{
			return;
		}

		if (otherEnemy.TrackController.currentElement == this.TrackController.currentElement.Next)
		{
			otherEnemyIsInFront = true;
		}
		else if (otherEnemy.TrackController.currentElement == this.TrackController.currentElement)
		{
			if (otherEnemy.TrackController.progress > this.TrackController.progress)
			{
				otherEnemyIsInFront = true;
			}
			else
			{
				otherEnemyIsInFront = false;
			}
		}

		if (otherEnemyIsInFront)
		{
			if (otherEnemy.TrackController.speed< this.TrackController.speed + 1)
			{
				CalculateSpeedChange(otherEnemy);
				TrackController.SetSpeed(TrackController.speed - delta);
				otherEnemy.TrackController.SetSpeed(otherEnemy.TrackController.speed + delta);
			}
		}
		else
		{
			if (this.TrackController.speed< otherEnemy.TrackController.speed + 1)
			{
				CalculateSpeedChange(otherEnemy);
				TrackController.SetSpeed(TrackController.speed + delta);
				otherEnemy.TrackController.SetSpeed(otherEnemy.TrackController.speed - delta);
			}
		}
	}

	/// <summary>
	/// Scratch values written by CalculateSpeedChange; AvoidCrash reads delta right after the call.
	/// </summary>
	private float delta;
	private float diffSpeed;
	private float distanceBetweenEnemyCars;
	private float timeToContact;

	/// <summary>
	/// delta works out to the speed difference divided by 30, because distance / ((distance / diff)
	/// * 30) = diff / 30, and it is then clamped to 0.03..1. For example, speeds 20 and 14 give 6 /
	/// 30 = 0.2. Equal speeds make timeToContact infinite and delta 0, which is clamped up to 0.03.
	/// </summary>
	private void CalculateSpeedChange(EnemyCarControler otherEnemy)
	{
		delta = 0.1f;
		diffSpeed = Mathf.Abs(this.TrackController.speed - otherEnemy.TrackController.speed);
		distanceBetweenEnemyCars = Vector3.Distance(rigidBody.transform.position, otherEnemy.rigidBody.transform.position);
		// Subtracting half of each collider's length turns the centre distance into a bumper gap,
		// which is then floored at 1.
		distanceBetweenEnemyCars -= GetSizeMainCollider().z / 2;
		distanceBetweenEnemyCars -= otherEnemy.GetSizeMainCollider().z / 2;
		distanceBetweenEnemyCars = Mathf.Max(1, distanceBetweenEnemyCars);

		timeToContact = distanceBetweenEnemyCars / diffSpeed;

		delta = distanceBetweenEnemyCars / (timeToContact * 30);
		delta = Mathf.Clamp(delta, 0.03f, 1);
	}

	IEnumerator ChangeLaneCoro()
	{
		while (true)
		{
			// Each wait is drawn anew between the configured minimum and maximum, so lane changes
			// come at irregular intervals until the coroutine is stopped.
			yield return new WaitForSeconds(UnityEngine.Random.Range(ConfRacer.minIntervalChangeLane, ConfRacer.maxIntervalChangeLane));

			ChangeLane();
		}
	}

	/// <summary>
	/// Picks left or right with equal chance and calls TurnLeft or TurnRight only when no check
	/// vetoes it. A vetoed attempt is dropped until the next interval.
	/// </summary>
	private void ChangeLane()
	{
		if (Random.Range(0, 2) == 0)
		{
			bool turnLeftIsPossible = true;
			// Any neighbour in the left/right trigger that is heading for a lower lane blocks a
			// left turn.
			foreach (EnemyCarTriggerDriveControl enemy in this.triggerLeftRight.listEnemiesInNeighbornhood)
			{
				if (enemy.enemyCarControler.TrackController.targetLane < this.TrackController.targetLane)
				{
					turnLeftIsPossible = false;
				}
			}
			// Same-direction cars never turn left into lanes below oppositeLanesAmount. For
			// example, with 2, a car in lane 2 cannot turn left but a car in lane 3 can.
			if (!oppositeDirection && this.trackController.lane <= ConfRacer.oppositeLanesAmount)
			{
				turnLeftIsPossible = false;
			}
			if (this.trackController.lane == 0)
			{
				turnLeftIsPossible = false;
			}

			if (turnLeftIsPossible)
			{
				TrackController.TurnLeft();
			}
		}
		else
		{
			bool turnRightIsPossible = true;
			foreach (EnemyCarTriggerDriveControl enemy in this.triggerLeftRight.listEnemiesInNeighbornhood)
			{
				if (enemy.enemyCarControler.TrackController.targetLane > this.TrackController.targetLane)
				{
					turnRightIsPossible = false;
				}
			}
			// Right turns keep opposite-direction cars within lanes 0 to oppositeLanesAmount - 1.
			// For example, with 3, a car in lane 2 or higher cannot turn right, and with 1 or
			// fewer no opposite car can.
			if (oppositeDirection)
			{
				if (ConfRacer.oppositeLanesAmount <= 1)
				{
					turnRightIsPossible = false;
				}
				else if (this.trackController.lane >= ConfRacer.oppositeLanesAmount - 1)
				{
					turnRightIsPossible = false;
				}
			}
			// No car turns right from the last lane, roadEdge - 1.
			if (this.trackController.lane == ConfRacer.roadEdge - 1)
			{
				turnRightIsPossible = false;
			}

			if (turnRightIsPossible)
			{
				TrackController.TurnRight();
			}
		}
	}
}
