/*
 * Pools enemy cars and places them on the road as it is built. Awake instantiates every prefab
 * copy up front, parks the copies inactive and files each in per-type lists. TrackManager's
 * track-added event then drives SpawnEnemies, which draws cars type by type and initialises them
 * in rows a few elements ahead of the player, and the track-removed event returns cars on dropped
 * elements. DisableVehicle puts cars back in the pools and raises eventEnemyVehicleDisabled for
 * listeners. Awake subscribes to the TrackManager and PlayerVehicleController instances, so both
 * must be reachable by then.
 */
using UnityEngine;
using System.Collections.Generic;

public class EnemyCarsManager : MonoBehaviour
{
	public static event System.Action<EnemyCarControler>		eventEnemyVehicleDisabled;
		
	private static EnemyCarsManager	instance;
	/// <summary>
	/// Found with FindObjectOfType on first access and cached after that.
	/// </summary>
	public static EnemyCarsManager Instance
	{
		get
		{
			if (instance == null)
				instance = FindObjectOfType(typeof(EnemyCarsManager)) as EnemyCarsManager;
			
			return instance;
		}
	}

	private bool						startGame 		= false;

	public bool							turnOnSpawner	= true;

	private PlayerVehicleController		playerVehicle;


	private List<int>					listLanesToUse;

	public GameObject[]					prefsEnemyCars;
	public int[]						enemysInstancesCount;

	public List<GameObject>				listEnemysUsed;
	public List<GameObject>				listEnemysNotUsed;
	public List<EnemyCarControler> 		listEnemyVehiclesAll;

	/// <summary>
	/// Indexed by prefab position. Each inner list holds the idle cars of that prefab, which match
	/// each car's group value.
	/// </summary>
	private List<List<EnemyCarControler>> enemiesAvailableOfType;

	
	Transform 							vehiclesParent;
	int									groupIterator 			= 0;
	int									spawnedEnemyVehiclesCounter;
	int									spawnedEnemyVehiclesCounterInRow;
	int									rows;
	int									spawnNumber = 0;

	int enemiesOnTrack							= ConfRacer.enemyNumberSpawnOnTrack;
	/// <summary>
	/// Counts track-added events to skip before spawning starts; at 1, the first event spawns
	/// nothing.
	/// </summary>
	int emptyElements							= 1;

	Vector3 initialPosition						= Vector3.zero;

	public static void OnEnemyVehicleDisabled(EnemyCarControler enemy)
	{
		if (eventEnemyVehicleDisabled != null)
			eventEnemyVehicleDisabled(enemy);
	}

	void Awake()
	{
		listLanesToUse = new List<int>();
		TrackManager.Instance.eventTrackAdd 		+=  HandleTrackAdd;
		TrackManager.Instance.eventTrackRemove 		+=  HandleEventTrackRemove;
		PlayerVehicleController.Instance.eventStartGame	+=  HandleEventStartGame;

		InitEnemyVehicles();
	}

	void InitEnemyVehicles()
	{
		listEnemysUsed 						= new List<GameObject>();
		listEnemysNotUsed 					= new List<GameObject>();
		listEnemyVehiclesAll				= new List<EnemyCarControler>();
		enemiesAvailableOfType				= new List<List<EnemyCarControler>>();
		vehiclesParent 						= new GameObject("VehicleInstances").transform;
		vehiclesParent.parent 				= transform;
		
		// Prefab i gets enemysInstancesCount[i] copies, so that array must be at least as long as
		// prefsEnemyCars.
		for (int i=0; i<prefsEnemyCars.Length; i++)
		{
			enemiesAvailableOfType.Add(new List<EnemyCarControler>());

			for (int j=0; j<enemysInstancesCount[i]; j++)
			{
				GameObject enemyCar				= (GameObject)Instantiate(prefsEnemyCars[i], new Vector3(UnityEngine.Random.Range(-300, -20000), UnityEngine.Random.Range(0, -20000), UnityEngine.Random.Range(0, -20000)), Quaternion.identity);
				enemyCar.transform.parent 		= vehiclesParent;
				enemyCar.SetActiveRecursively(false);

				listEnemysNotUsed.Add(enemyCar);
				listEnemyVehiclesAll.Add(enemyCar.GetComponent<EnemyCarControler>());


				EnemyCarControler controller 	= enemyCar.GetComponent<EnemyCarControler>();
				controller.group				= i;

				enemiesAvailableOfType[i].Add(controller);
			}
		}
	}

	void HandleEventStartGame ()
	{
		startGame = true;
	}

	void Start()
	{
		playerVehicle 					= PlayerVehicleController.Instance;
	}

	void HandleTrackAdd (TrackElement track)
	{
		SpawnEnemies(track);
	}

	void HandleEventTrackRemove(TrackElement removeTrack)
	{
		if (!startGame)
			return;

		foreach(EnemyCarControler enemy in listEnemyVehiclesAll)
		{
			if (enemy != null)
			{
				// Cars on the dropped element, or with no element at all, go back to the pool.
				// Nothing is removed before the game has started.
				if (enemy.TrackController.currentElement == removeTrack || enemy.TrackController.currentElement == null)
				{
					DisableEnemy(enemy);
				}
			}
		}
	}

	/// <summary>
	/// Scales the configured count down at higher top speeds and clamps the result to
	/// 2..levelsMaxEnemiesOnTrack. For example, with 8 configured: above 140 gives 8 - 4 = 4, above
	/// 110 gives 8 - 2 = 6, and otherwise 8.
	/// </summary>
	int CalculateEnemiesAmountOnTrackElement()
	{
		if (ConfRacer.maxSpeed > 140f)
		{
			return Mathf.Clamp(ConfRacer.enemyNumberSpawnOnTrack - (ConfRacer.enemyNumberSpawnOnTrack / 2), 2, ConfRacer.levelsMaxEnemiesOnTrack);
		}
		else if (ConfRacer.maxSpeed > 110f)
		{
			return Mathf.Clamp(ConfRacer.enemyNumberSpawnOnTrack - (ConfRacer.enemyNumberSpawnOnTrack / 4), 2, ConfRacer.levelsMaxEnemiesOnTrack);
		}
		else
		{
			return Mathf.Clamp(ConfRacer.enemyNumberSpawnOnTrack, 2, ConfRacer.levelsMaxEnemiesOnTrack);
		}
	}

	void SpawnEnemies(TrackElement newTrackSpawned)
	{
		// Skips when too many cars are in use, on every howManyTrackToSpawn-th call counting from
		// the first (unless that setting is 1), when the spawner is off, or while emptyElements is
		// positive. Any skip decrements emptyElements. Because || short-circuits, spawnNumber
		// advances only when the used-count test does not already skip.
		if (listEnemysUsed.Count > ConfRacer.maxEnemyNumber || (spawnNumber++ % ConfRacer.howManyTrackToSpawn == 0 && ConfRacer.howManyTrackToSpawn != 1)  || !turnOnSpawner || emptyElements > 0)
		{
			emptyElements--;
			return;
		}

		rows = 0;
		spawnedEnemyVehiclesCounter = 0;
		spawnedEnemyVehiclesCounterInRow = 0;

		// The lane pool holds the lanes not yet taken in the current row. Each car removes its
		// lane, so no two cars of a row share one.
		listLanesToUse.Clear();
		for (int i=0; i<ConfRacer.numberLanes; i++)
		{
			listLanesToUse.Add(i);
		}
	
		enemiesOnTrack 			= ConfRacer.enemyNumberSpawnOnTrack;

		TrackElement spawnPlace = GetSpawnPlace();
		if (spawnPlace == null)
			spawnPlace 		= newTrackSpawned;

		// An element is filled at most once, even if it is chosen as the spawn place again.
		if (spawnPlace.enemiesSpawned)
			return;

		if (spawnPlace != null)
		{
			bool isFirstRandom		= true;
			// At most 9 cars per element. The loop stops at the first type whose pool is empty,
			// even if other types still have idle cars.
			for (int i=0; i<Mathf.Min(enemiesOnTrack, 9); i++)
			{
	            EnemyCarControler enemy = GetEnemyVehicleOfType(groupIterator);
				if (enemy == null)
					break;
			
				enemy.gameObject.SetActiveRecursively(true);
				enemy.transform.localPosition		= initialPosition;

				// Every numberEnemyinRow cars, a new row starts with a full lane pool. For
				// example, with 3 per row and 7 cars, cars 1-3 get progress 0.2, cars 4-6 get 0.45
				// and the 7th gets 0.7; every later row also uses 0.7.
				if (spawnedEnemyVehiclesCounterInRow % ConfRacer.numberEnemyinRow == 0 && spawnedEnemyVehiclesCounter > 0)
				{
					listLanesToUse.Clear();
					for (int j=0; j<ConfRacer.numberLanes; j++)
					{
						listLanesToUse.Add(j);
					}

					spawnedEnemyVehiclesCounterInRow	= 0;
					rows++;
				}

				int lane							= UnityEngine.Random.Range(0, listLanesToUse.Count);
				lane								= listLanesToUse[lane];
				listLanesToUse.Remove(lane);

				bool oppositeTraffic				= false;

				float progress						= 0;
				if (rows == 0)
				{
					progress						= 0.2f;
				}
				else if (rows == 1)
				{
						progress						= 0.45f;
				}
				else
				{
						progress						= 0.7f;
				}

				float speed							= UnityEngine.Random.Range(ConfRacer.minSpeedEnemyVehicle, ConfRacer.maxSpeedEnemyVehicle);

				if (oppositeTraffic)
				{
					speed /= 2;
				}

				// Alternates so the 1st, 3rd, 5th and later odd-numbered cars of a spawn get the
				// lane-change coroutine, and the others keep their lane.
				if (isFirstRandom)
				{
					enemy.Init(enemy, spawnPlace, lane, progress, speed, oppositeTraffic, true);
				}
				else
				{
					enemy.Init(enemy, spawnPlace, lane, progress, speed, oppositeTraffic, false);
				}
				isFirstRandom = !isFirstRandom;

				spawnedEnemyVehiclesCounterInRow++;
				spawnedEnemyVehiclesCounter++;
				// Round-robin over prefab types. groupIterator persists between calls, so the next
				// spawn continues with the next type.
				groupIterator++;
				groupIterator %= enemiesAvailableOfType.Count;
			}

			spawnPlace.enemiesSpawned	= true;
		}
	}
	
	/// <summary>
	/// Returns the element three ahead of the player, or null when the player or any of those links
	/// is missing.
	/// </summary>
	public TrackElement GetSpawnPlace()
	{
		if (playerVehicle != null && playerVehicle.currentElement != null && playerVehicle.currentElement.Next !=null && playerVehicle.currentElement.Next.Next != null && playerVehicle.currentElement.Next.Next.Next != null)
		{
			return playerVehicle.currentElement.Next.Next.Next;
		}
		return null;
	}

	public void DisableEnemy(Collider enemy)
	{
		DisableVehicle(enemy.GetComponentInParent<EnemyCarControler>());
	}

	public void DisableEnemy(EnemyCarControler enemy)
	{
		DisableVehicle(enemy);
	}

	public void DisableEnemy(PlayerTrackController enemy)
	{
		DisableVehicle(enemy.gameObject.transform.parent.GetComponent<EnemyCarControler>());
	}

    /// <summary>
    /// Cars with dontDestroy stay on the road. The Contains checks keep a repeated disable from
    /// adding a car to a pool twice, and the event then lets neighbour lists drop the car.
    /// </summary>
    void DisableVehicle(EnemyCarControler enemy)
    {
		if (enemy.dontDestroy)
			return;

		enemy.Disable();

		listEnemysUsed.Remove(enemy.gameObject);
		if (!listEnemysNotUsed.Contains(enemy.gameObject))
		{
			listEnemysNotUsed.Add(enemy.gameObject);
		}
		if (!enemiesAvailableOfType[enemy.group].Contains(enemy))
		{
			enemiesAvailableOfType[enemy.group].Add(enemy);
		}

		OnEnemyVehicleDisabled(enemy);
    }

    /// <summary>
    /// Draws a random idle car from listEnemysNotUsed and moves it to listEnemysUsed; the per-type
    /// lists are not changed.
    /// </summary>
    public GameObject GetEnemyVehicle()
    {
        if (listEnemysNotUsed.Count > 0)
        {
            int rnd = UnityEngine.Random.Range(0, listEnemysNotUsed.Count);
			GameObject enemy = listEnemysNotUsed[rnd];
			listEnemysNotUsed.Remove(enemy);
			listEnemysUsed.Add(enemy);

			return enemy;
		}

        return null;
    }

	/// <summary>
	/// Takes the first idle car of the type. listEnemysUsed, whose count SpawnEnemies checks
	/// against maxEnemyNumber, grows here, while listEnemysNotUsed is left as it is.
	/// </summary>
	public EnemyCarControler GetEnemyVehicleOfType(int type)
	{
		if (enemiesAvailableOfType[type].Count > 0)
		{
			EnemyCarControler car = enemiesAvailableOfType[type][0];
			enemiesAvailableOfType[type].Remove(car);

			listEnemysUsed.Add(car.gameObject);
			
			return car;
		}
		
		return null;
	}
}
