/*
 * Keeps a car's trigger volume aware of nearby cars. LeftRight triggers collect other LeftRight
 * triggers in listEnemiesInNeighbornhood, which EnemyCarControler.ChangeLane reads to veto lane
 * changes. FrontBack triggers call AvoidCrash on each physics step they overlap another FrontBack
 * trigger. The list is emptied on InitializeVehicle and pruned when the manager reports a disabled
 * car.
 */
using UnityEngine;
using System.Collections.Generic;

public class EnemyCarTriggerDriveControl : MonoBehaviour 
{
	public EnemyCarControler			enemyCarControler;

	public Direction					direction;

	public enum Direction
	{
		FrontBack,
		LeftRight,
	}


	public List<EnemyCarTriggerDriveControl> listEnemiesInNeighbornhood;

	private float						time;


	private Rigidbody					body;


	void Awake()
	{
		// A kinematic rigidbody without gravity lets this trigger raise trigger events without
		// being moved by physics.
		body = gameObject.AddComponent<Rigidbody>();
		body.useGravity = false;
		body.isKinematic = true;
	}

	void Start()
	{
		// Subscribed in Start and removed in OnDestroy, so the static event no longer calls a
		// destroyed trigger.
		EnemyCarsManager.eventEnemyVehicleDisabled += HandleeventEnemyVehicleDisabled;
	}

	void OnDestroy()
	{
		EnemyCarsManager.eventEnemyVehicleDisabled -= HandleeventEnemyVehicleDisabled;
	}

	void HandleeventEnemyVehicleDisabled (EnemyCarControler disabledCar)
	{
		RemoveFromListInactiveCars();
	}

	void InitializeVehicle()
	{
		ClearList();
	}

	public void ClearList()
	{
		listEnemiesInNeighbornhood.Clear();
	}

	/// <summary>
	/// Removing an item inside foreach would invalidate the enumerator, so the loop stops after the
	/// first inactive entry; each disable event removes at most one.
	/// </summary>
	void RemoveFromListInactiveCars()
	{
		if (listEnemiesInNeighbornhood != null)
		{
			foreach (EnemyCarTriggerDriveControl enemy in listEnemiesInNeighbornhood)
			{
				if (!enemy.gameObject.active)
				{
					listEnemiesInNeighbornhood.Remove(enemy);
					break;
				}
			}
		}
	}

	public void OnTriggerEnter(Collider col)
	{
		if (!enemyCarControler.isUsed)
			return;

		if (col.gameObject.layer == LayerMask.NameToLayer("EnemyDriveControl"))
		{
			if (listEnemiesInNeighbornhood == null)
				listEnemiesInNeighbornhood = new List<EnemyCarTriggerDriveControl>();
			
			EnemyCarTriggerDriveControl otherCar = col.GetComponent<EnemyCarTriggerDriveControl>();

			// Only same-direction LeftRight pairs are recorded, and the Contains check keeps each
			// neighbour in the list at most once.
			if (otherCar.direction == this.direction && direction == Direction.LeftRight && !listEnemiesInNeighbornhood.Contains(otherCar))
			{
				listEnemiesInNeighbornhood.Add(otherCar);
			}
		}
	}

	void OnTriggerStay(Collider col)
	{
		if (!enemyCarControler.isUsed)
			return;

		if (col.gameObject.layer == LayerMask.NameToLayer("EnemyDriveControl"))
		{
			EnemyCarTriggerDriveControl otherCar = col.GetComponent<EnemyCarTriggerDriveControl>();

			// Only FrontBack pairs reach AvoidCrash. Both overlapping triggers receive this
			// callback, so AvoidCrash runs from each car's side.
			if (otherCar.direction == this.direction && this.direction == Direction.FrontBack)
			{
				if (enemyCarControler != null)
				{
					enemyCarControler.AvoidCrash(otherCar.enemyCarControler);
				}
			}
		}
	}

	void OnTriggerExit(Collider col)
	{
		if (!enemyCarControler.isUsed)
			return;

		if (col.gameObject.layer == LayerMask.NameToLayer("EnemyDriveControl"))
		{
			if (listEnemiesInNeighbornhood == null)
				listEnemiesInNeighbornhood = new List<EnemyCarTriggerDriveControl>();

			EnemyCarTriggerDriveControl otherCar = col.GetComponent<EnemyCarTriggerDriveControl>();

			if (otherCar.direction == this.direction && direction == Direction.LeftRight && listEnemiesInNeighbornhood.Contains(otherCar))
			{
				listEnemiesInNeighbornhood.Remove(otherCar);
			}
		}
	}
}
