/*
 * Animates an enemy car's model from its PlayerTrackController each frame. While lane and target
 * lane differ, the body yaws toward a small angle in the turn direction and a blinker flashes;
 * once they match, the yaw eases back and the blinkers go dark. Wheels spin in proportion to
 * speed. The blinker coroutine is restarted on every change of direction, so only one blinker
 * flashes at a time.
 */
using UnityEngine;
using System.Collections;

public class EnemyModelBehaviour : MonoBehaviour 
{
	public Transform			turnModelTransform;
	public Transform[]			wheels;
	public GameObject			headlights;
	public GameObject			tailLights;
	public GameObject			leftFrontBlinker;
	public GameObject			rightFrontBlinker;
	public GameObject			leftRearBlinker;
	public GameObject			rightRearBlinker;

	private PlayerTrackController vehicle;

	private Vector3				turnRotation		=  new Vector3(0, 5, 0);

	public enum TurnDirection
	{
		Left,
		Right,
		None
	}

	private Vector3				empty				= Vector3.zero;

	private TurnDirection		actualDirection		= TurnDirection.None;

	private Color				offColor			= new Color(107f/255f, 18f/255f, 18f/255f);
	private Color				onColor				= new Color(255f/255f, 212f/255f, 38f/255f);

	void Awake()
	{
		vehicle = GetComponent<PlayerTrackController>();

		DisableBlinkers();
	}

	void Update()
	{
		// Nothing moves while the game is paused with a time scale of 0.
		if (Time.timeScale == 0)
			return;

		UpdateTurnRotation();
		
		UpdateWheelsRotation();
	}

	void UpdateTurnRotation()
	{
		Vector3 targetRotation	=  empty;
		if (vehicle.lane != vehicle.targetLane)
		{
			if (vehicle.targetLane > vehicle.lane)
			{
				if (actualDirection != TurnDirection.Right)
				{
					actualDirection		= TurnDirection.Right;
					StopCoroutine("Blinkers");
					DisableBlinkers();
					StartCoroutine("Blinkers", TurnDirection.Right);
				}
				// For opposite-traffic cars the yaw sign is flipped relative to other cars.
				if (!vehicle.oppositeTraffic)
					targetRotation.Set(0, this.turnRotation.y * GetRotationMultiplier(), 0);
				else
					targetRotation.Set(0, -this.turnRotation.y * GetRotationMultiplier(), 0);
			}
			else
			{
				if (actualDirection != TurnDirection.Left)
				{
					actualDirection		= TurnDirection.Left;
					StopCoroutine("Blinkers");
					DisableBlinkers();
					StartCoroutine("Blinkers", TurnDirection.Left);
				}
				if (!vehicle.oppositeTraffic)
					targetRotation.Set(0, -this.turnRotation.y * GetRotationMultiplier(), 0);
				else
					targetRotation.Set(0, this.turnRotation.y * GetRotationMultiplier(), 0);
			}

			// Lerping by smoothDeltaTime * 2 each frame closes a fraction of the remaining angle,
			// so the body eases toward the target instead of snapping to it.
			turnModelTransform.localRotation			= Quaternion.Lerp(turnModelTransform.localRotation, Quaternion.Euler(targetRotation),  Time.smoothDeltaTime * 2.0f);;
		}
		else
		{
			if (actualDirection == TurnDirection.Right || actualDirection == TurnDirection.Left)
			{
				actualDirection							= TurnDirection.None;
				StopCoroutine("Blinkers");
				DisableBlinkers();
			}
			turnModelTransform.localRotation			= Quaternion.Lerp(turnModelTransform.localRotation, Quaternion.identity,  Time.smoothDeltaTime * 2.0f);;
		}
	}

	void UpdateWheelsRotation()
	{
		// The rotation per frame is proportional to speed; for example, speed 50 turns each wheel
		// by 0.2 per frame.
		float wheelRotation		= vehicle.speed / 250.0f;
		for (int i=0; i<wheels.Length; i++)
		{
			wheels[i].RotateAroundLocal(Vector3.right, wheelRotation);
		}
	}

	/// <summary>
	/// Once the car is within 0.3 of its target lane, the target yaw drops to zero, so the body
	/// straightens before the lane change ends.
	/// </summary>
	float GetRotationMultiplier()
	{
		if (vehicle.DistanceToTargetLane > 0.3f)
		{
			return 1;
		}
		else
			return 0;
	}

	/// <summary>
	/// Toggles the chosen blinker every 0.5 s until StopCoroutine ends the loop.
	/// </summary>
	IEnumerator Blinkers(TurnDirection direction)
	{
		while (true)
		{
			ChangeBlinkerState(direction);
			yield return new WaitForSeconds(0.5f); 
		}
	}

	void ChangeBlinkerState(TurnDirection direction)
	{
		// For opposite traffic a left turn flashes the right front blinker and a right turn the
		// left front one; other cars use the rear blinker on the turn side.
		if (direction == TurnDirection.Left)
		{
			if (!vehicle.oppositeTraffic)
				SwitchActiveSafe(leftRearBlinker);
			else
				SwitchActiveSafe(rightFrontBlinker);
		}
		else if (direction == TurnDirection.Right)
		{
			if (!vehicle.oppositeTraffic)
				SwitchActiveSafe(rightRearBlinker);
			else
				SwitchActiveSafe(leftFrontBlinker);
		}
	}

	void DisableBlinkers()
	{
		SetActiveSafe(leftFrontBlinker, false);
		SetActiveSafe(rightFrontBlinker, false);
		SetActiveSafe(leftRearBlinker, false);
		SetActiveSafe(rightRearBlinker, false);
	}

	void SetActiveSafe(GameObject obj, bool active)
	{
		if (obj != null)
		{
			obj.SetActive(active);
		}
	}

	void SwitchActiveSafe(GameObject obj)
	{
		if (obj != null)
		{
			obj.SetActive(!obj.activeSelf);
		}
	}
	/// <summary>
	/// Switches headlights, tail lights and all blinkers off when EnemyCarControler.Init sets up a
	/// car from the pool.
	/// </summary>
	public void InitializeLights(bool oppositeDirection)
	{
		SetActiveSafe(headlights, false);
		SetActiveSafe(tailLights, false);
		DisableBlinkers();
	}
}
