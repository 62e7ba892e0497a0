using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Places the level's enemies and keeps the list of those alive. Units come by id (SpawnUnit) or
/// from the pool (AddUnitToSpawn), which keeps each entry's count alive, one unit every
/// timeBetweenSpawns seconds. Where they appear depends on spawnMode: on a random spawn line
/// (between its first two children), at a random child of the spawner, or behind the player's
/// vehicle in a race.
/// </summary>
public class Spawner : MonoBehaviour
{
	public enum SpawnMode { NONE, LINES, POINTS, RACER }

	public static Spawner instance;

	public SpawnMode spawnMode = SpawnMode.LINES;
	public Transform[] spawnLines;
	/// <summary>
	/// The pool spawns only while a bait is out.
	/// </summary>
	public bool spawnForBaitsOnly;
	public float timeBetweenSpawns = 2f;
	public float racerSpawnDistance = 30f;

	public List<UnitBase> enemies = new List<UnitBase>();

	private List<UnitToSpawn> unitsToSpawn = new List<UnitToSpawn>();
	private Dictionary<UnitBase, UnitToSpawn> spawnedFromPool = new Dictionary<UnitBase, UnitToSpawn>();
	private float lastSpawnTime = float.MinValue;

	void Awake()
	{
		instance = this;
	}

	void Update()
	{
		if (lastSpawnTime + timeBetweenSpawns > Time.time)
		{
			return;
		}
		if (spawnForBaitsOnly && FindObjectOfType(typeof(Bait)) == null)
		{
			return;
		}
		// Picks by weight among the entries that have fewer units alive than their count.
		List<UnitToSpawn> due = new List<UnitToSpawn>();
		float totalWeight = 0f;
		foreach (UnitToSpawn entry in unitsToSpawn)
		{
			int alive = 0;
			foreach (UnitToSpawn spawnedEntry in spawnedFromPool.Values)
			{
				if (spawnedEntry == entry)
				{
					alive++;
				}
			}
			if (alive < entry.count)
			{
				due.Add(entry);
				totalWeight += entry.weight;
			}
		}
		if (due.Count == 0)
		{
			return;
		}
		float pick = Random.Range(0f, totalWeight);
		UnitToSpawn chosen = due[due.Count - 1];
		foreach (UnitToSpawn entry in due)
		{
			if (pick < entry.weight)
			{
				chosen = entry;
				break;
			}
			pick -= entry.weight;
		}
		UnitBase unit = Spawn(chosen.prefab);
		spawnedFromPool[unit] = chosen;
		lastSpawnTime = Time.time;
		if (chosen.aggressive)
		{
			unit.isAgressive = true;
			unit.BeginEnemyAttack();
		}
	}

	/// <summary>
	/// Spawns the unit whose prefab is named spawnId, as GameData.GetMobPrefab finds it.
	/// </summary>
	public UnitBase SpawnUnit(string spawnId)
	{
		return Spawn(GameData.GetMobPrefab(spawnId));
	}

	private UnitBase Spawn(Transform prefab)
	{
		Transform unitTransform = Instantiate(prefab, GetSpawnPosition(), Quaternion.identity);
		UnitBase unit = unitTransform.GetComponent<UnitBase>();
		enemies.Add(unit);
		return unit;
	}

	private Vector3 GetSpawnPosition()
	{
		switch (spawnMode)
		{
		case SpawnMode.LINES:
			Transform line = spawnLines[Random.Range(0, spawnLines.Length)];
			return Vector3.Lerp(line.GetChild(0).position, line.GetChild(1).position, Random.value);
		case SpawnMode.POINTS:
			return transform.GetChild(Random.Range(0, transform.childCount)).position;
		case SpawnMode.RACER:
			Transform vehicle = PlayerVehicleController.Instance.transform;
			return vehicle.position - vehicle.forward * racerSpawnDistance;
		}
		return transform.position;
	}

	public void AddUnitToSpawn(UnitToSpawn unitToSpawn)
	{
		unitsToSpawn.Add(unitToSpawn);
	}

	public void ClearUnitsToSpawn()
	{
		unitsToSpawn.Clear();
	}

	public List<UnitBase> GetEnemiesInArea(Vector3 position, float range)
	{
		List<UnitBase> inArea = new List<UnitBase>();
		foreach (UnitBase unit in enemies)
		{
			if (Vector3.Distance(unit.transform.position, position) <= range)
			{
				inArea.Add(unit);
			}
		}
		return inArea;
	}

	/// <summary>
	/// Called by a unit's death: it leaves the enemies, and its pool entry may spawn another.
	/// </summary>
	public void UnitDied(UnitBase unit)
	{
		enemies.Remove(unit);
		spawnedFromPool.Remove(unit);
	}

	/// <summary>
	/// Removes every enemy without counting kills, and empties the pool so none come back.
	/// </summary>
	public void KillAllUnits()
	{
		foreach (UnitBase unit in enemies)
		{
			Destroy(unit.gameObject);
		}
		enemies.Clear();
		spawnedFromPool.Clear();
		ClearUnitsToSpawn();
	}
}
