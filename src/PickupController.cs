/*
 * Places the player's vehicle for a match. SetupPosition moves this object and the Spawner to a
 * chosen PlayerPosition and takes that position's spawn lines. A Spawn method then loads a vehicle
 * prefab from Resources, makes it a child of this object and stores it in pickup, which
 * PlayerController reads on every hit. Only the plain and no-pickup variants apply the saved
 * upgrades through SetPickup. The racer variants attach the camera directly instead.
 */
using UnityEngine;

public class PickupController : MonoBehaviour
{
	public PlayerPosition[] playerPositions;

	public static PickupController instance;

	public Pickup pickup;

	public ProtectedObject protectedObject;

	private void Awake()
	{
		// The last PickupController to wake becomes the global instance used by PlayerController.
		instance = this;
	}

	public void SetupPickupRacer(int position)
	{
		SetupPosition(position);
		SpawnPickupRacer();
	}

	public void SetupLRRacer(int position)
	{
		SetupPosition(position);
		SpawnLRRacer();
	}

	public void SetupNoPickup(int position)
	{
		SetupPosition(position);
		SpawnNoPickup();
	}

	/// <summary>
	/// Spawns at the object's current transform without choosing a player position.
	/// </summary>
	public void SetupPickup()
	{
		SpawnPickup();
	}

	public void SetupPickup(int position)
	{
		SetupPosition(position);
		SpawnPickup();
	}

	private void SetupPosition(int position)
	{
		// Only the upper bound is checked. An index too large is logged and skipped, and the spawn
		// that follows still goes ahead at the current transform.
		if (playerPositions.Length > position)
		{
			Spawner.instance.spawnLines = playerPositions[position].GetComponent<PlayerPosition>().spawnLines;
			base.transform.position = playerPositions[position].transform.position;
			base.transform.rotation = playerPositions[position].transform.rotation;
			// The spawner is moved to match, so spawn-line work that depends on its position lines
			// up with the new vehicle spot.
			Spawner.instance.transform.position = base.transform.position;
		}
		else
		{
			Debug.Log("WRONG POSITION!");
		}
	}

	private void SpawnPickup()
	{
		int pickupLvl = GameData.GetPickupLvl();
		// The prefab path is built from the saved level, so level 2 loads "Pickup_lvl_2". A level
		// with no matching prefab leaves original null.
		Transform original = Resources.Load<Transform>("SniperEngine/Prefabs/Pickup/Pickup_lvl_" + pickupLvl);
		pickup = Object.Instantiate(original, base.transform.position, Quaternion.identity).GetComponent<Pickup>();
		// SetPickup runs before parenting, so its camera attachment to the fire point happens
		// while the vehicle already stands at the controller's position.
		pickup.SetPickup(GameData.GetFenceLvl(), GameData.GetSupportLvl(), GameData.GetFlamethrower(), GameData.GetHighVoltage(), GameData.GetSpikes());
		pickup.transform.parent = base.transform;
		// Resetting the local rotation makes the vehicle face the way the chosen player position
		// faces.
		pickup.transform.localRotation = Quaternion.identity;
	}

	private void SpawnNoPickup()
	{
		int pickupLvl = GameData.GetPickupLvl();
		// Always loads the level-0 prefab, whatever the saved level is, yet still applies the
		// saved upgrades.
		Transform original = Resources.Load<Transform>("SniperEngine/Prefabs/Pickup/Pickup_lvl_0");
		pickup = Object.Instantiate(original, base.transform.position, Quaternion.identity).GetComponent<Pickup>();
		pickup.SetPickup(GameData.GetFenceLvl(), GameData.GetSupportLvl(), GameData.GetFlamethrower(), GameData.GetHighVoltage(), GameData.GetSpikes());
		pickup.transform.parent = base.transform;
		pickup.transform.localRotation = Quaternion.identity;
	}

	private void SpawnPickupRacer()
	{
		int pickupLvl = GameData.GetPickupLvl();
		// Racer prefabs get no SetPickup call, so no defence multiplier and no weapons are
		// applied.
		Transform original = Resources.Load<Transform>("SniperEngine/Prefabs/Pickup/Pickup_lvl_Pickup");
		pickup = Object.Instantiate(original, base.transform.position, Quaternion.identity).GetComponent<Pickup>();
		pickup.transform.parent = base.transform;
		pickup.transform.localRotation = Quaternion.identity;
		CameraLook.instance.transform.parent = pickup.firePoint;
		CameraLook.instance.transform.localPosition = Vector3.zero;
	}

	private void SpawnLRRacer()
	{
		int pickupLvl = GameData.GetPickupLvl();
		Transform original = Resources.Load<Transform>("SniperEngine/Prefabs/Pickup/Pickup_lvl_LR");
		pickup = Object.Instantiate(original, base.transform.position, Quaternion.identity).GetComponent<Pickup>();
		pickup.transform.parent = base.transform;
		pickup.transform.localRotation = Quaternion.identity;
		CameraLook.instance.transform.parent = pickup.firePoint;
		CameraLook.instance.transform.localPosition = Vector3.zero;
	}
}
