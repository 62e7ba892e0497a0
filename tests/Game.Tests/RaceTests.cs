/*
 * The tests load race levels through RaceLevel and check the race as it runs: the vehicle's run
 * along the track, elements laid and removed, pooled traffic, breaking obstacles, racers, and the
 * end of the race. They watch TrackManager's add and remove events and read positions through lane
 * 1's world points. A few tests force a car's element, lane and progress to set up a situation.
 * Shared ConfRacer values that are changed are restored in finally.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class RaceTests : EngineTest
	{
		/// <summary>
		/// Both helpers read lane 1's world points, which is the vehicle's lane. An element's start
		/// is the first point and its end is the last.
		/// </summary>
		static Vector3 Start(TrackElement element) { return element.trackLane[1].worldPoints[0]; }
		static Vector3 End(TrackElement element) { List<Vector3> p = element.trackLane[1].worldPoints; return p[p.Count - 1]; }

		[Fact]
		public void TheRaceCarEventSetsTheVehicleOffAlongATrackLaidAheadAndTakenAwayBehind()
		{
			RaceLevel.Load(12);	// level 12 starts with GameEventSpawnRaceCar
			PlayerVehicleController vehicle = PlayerVehicleController.Instance;
			Vector3 start = vehicle.transform.position;
			List<TrackElement> added = new List<TrackElement>(), removed = new List<TrackElement>();
			// Every element is laid starting at or ahead of the vehicle, and every element is
			// removed only once its end is behind it.
			TrackManager.Instance.eventTrackAdd += e => { Assert.True(Start(e).z >= vehicle.transform.position.z); added.Add(e); };
			TrackManager.Instance.eventTrackRemove += e => { Assert.True(End(e).z <= vehicle.transform.position.z); removed.Add(e); };
			Frames(800);

			Assert.Equal(ConfRacer.maxSpeed, vehicle.speed);
			Assert.True(vehicle.audioSource.isPlaying);
			// Speed is in km/h, so the vehicle covers maxSpeed / 3.6 metres per second. For
			// example, 72 km/h gives 20 m/s, or 320 m after 16 s, compared to no decimals.
			Assert.Equal(start.z + ConfRacer.maxSpeed / 3.6f * Time.time, vehicle.transform.position.z, 0);
			Assert.Equal(start.x, vehicle.transform.position.x, 3);
			Assert.Equal(vehicle.transform.position.z, CameraLook.instance.transform.position.z, 3);
			// The vehicle lies between the start and end of its current element.
			Assert.InRange(vehicle.transform.position.z, Start(vehicle.currentElement).z, End(vehicle.currentElement).z);
			// laid in batches, each element joined to the last; the oldest batch taken away and destroyed
			Assert.Equal(3 * ConfRacer.howManyTrackToSpawn, added.Count);
			// The first element starts at the vehicle's starting point.
			Assert.Equal(start, Start(added[0]));
			for (int i = 1; i < added.Count; i++)
			{
				Assert.Same(added[i], added[i - 1].Next);
				Assert.Equal(End(added[i - 1]), Start(added[i]));
			}
			// The removed elements are exactly the first batch, in order, and each now reads as
			// destroyed.
			Assert.Equal(added.GetRange(0, ConfRacer.howManyTrackToSpawn), removed);
			Assert.True(removed.TrueForAll(e => e == null));
		}

		[Fact]
		public void TrafficComesOnElementsAheadChangesLanesKeepsItsDistanceAndIsRecycledWithItsElement()
		{
			RaceLevel.Load(12);
			Frames(2);
			Spawner.instance.KillAllUnits(); // no racer wears the vehicle down while the traffic is watched
			EnemyCarsManager manager = EnemyCarsManager.Instance;
			List<EnemyCarControler> cars = manager.listEnemyVehiclesAll.FindAll(c => c.isUsed);
			Assert.NotEmpty(cars);
			// on elements ahead, numberEnemyinRow side by side in each row
			List<TrackElement> ahead = new List<TrackElement>();
			// The elements ahead are found by walking the Next chain from the vehicle's element.
			for (TrackElement e = PlayerVehicleController.Instance.currentElement.Next; e != null; e = e.Next) ahead.Add(e);
			foreach (EnemyCarControler car in cars)
			{
				PlayerTrackController track = car.TrackController;
				Assert.Contains(track.currentElement, ahead);
				Assert.True(track.currentElement.enemiesSpawned);
				// A car's row is the cars on the same element within 0.1 of its progress. Each
				// lane in the row must hold exactly one car.
				List<EnemyCarControler> row = cars.FindAll(c => c.TrackController.currentElement == track.currentElement && Mathf.Abs(c.TrackController.progress - track.progress) < 0.1f);
				Assert.Equal(ConfRacer.numberEnemyinRow, row.Count);
				Assert.Single(row, c => c.TrackController.lane == track.lane);
			}

			// a faster car put just behind a slower one in its lane slows down instead of running into it
			PlayerTrackController front = cars[0].TrackController, rear = cars[1].TrackController;
			rear.currentElement = front.currentElement;
			rear.lane = rear.targetLane = front.lane;
			rear.progress = front.progress - 0.1f;
			rear.speed = front.speed + 10f;
			Frames(100);
			Assert.True(rear.speed < front.speed);
			Assert.True(rear.progress < front.progress);

			// a car changes lanes in changeLaneDuration
			PlayerTrackController changing = null;
			// Up to 500 steps, about 10 s, are spent waiting for a car whose target lane differs
			// from its lane.
			for (int i = 0; i < 500 && changing == null; i++)
			{
				Engine.Step(0.02f);
				EnemyCarControler car = cars.Find(c => c.TrackController.lane != c.TrackController.targetLane);
				if (car != null) changing = car.TrackController;
			}
			Assert.NotNull(changing);
			int target = changing.targetLane;
			// One frame more than the duration is allowed. For example, 1 s gives 51 frames. By
			// then the car is in the target lane at its LaneX.
			Frames((int)(ConfRacer.changeLaneDuration / 0.02f) + 1);
			Assert.Equal(target, changing.lane);
			Assert.Equal(RaceLevel.LaneX(target), changing.transform.position.x, 3);

			// the cars on an element taken away go back to the pool
			List<EnemyCarControler> onRemoved = new List<EnemyCarControler>();
			// The cars on an element are recorded when it is removed. One further step passes
			// before checking that they are back in the pool and inactive.
			TrackManager.Instance.eventTrackRemove += e => onRemoved.AddRange(cars.FindAll(c => c.TrackController.currentElement == e));
			Assert.True(Levels.Until(() => onRemoved.Count > 0, 60f));
			Engine.Step(0.02f);
			Assert.NotEmpty(onRemoved);
			Assert.True(onRemoved.TrueForAll(c => !c.isUsed && !c.gameObject.activeSelf && !manager.listEnemysUsed.Contains(c.gameObject)));
		}

		[Fact]
		public void ObstaclesStandOnEveryLaneOfANewElementAndBreakUnderTheVehicleBackToThePool()
		{
			RaceLevel.Load(12);
			List<TrackElement> added = new List<TrackElement>();
			TrackManager.Instance.eventTrackAdd += added.Add;
			Frames(2);
			FractureAnim[] obstacles = Object.FindObjectsOfType<FractureAnim>();
			// The third element laid is the one checked. Each of its lanes has an obstacle at one
			// of its world points.
			TrackElement element = added[2];
			foreach (TrackLane lane in element.trackLane)
				Assert.Contains(obstacles, o => lane.worldPoints.Contains(o.transform.position));

			// the one on the vehicle's lane
			PlayerVehicleController vehicle = PlayerVehicleController.Instance;
			FractureAnim obstacle = System.Array.Find(obstacles, o => element.trackLane[1].worldPoints.Contains(o.transform.position));
			Vector3 at = obstacle.transform.position;
			GameObject returned = null;
			obstacle.ObstacleHited += go => returned = go;
			while (vehicle.transform.position.z < at.z && Time.time < 30f) Engine.Step(0.02f);
			Engine.Step(0.02f);
			Animator animator = obstacle.GetComponent<Animator>();
			Assert.True(animator.GetBool("Hit"));
			// On a hit, the animator runs at 1 + maxSpeed / animFactor and the obstacle stays
			// where it was.
			Assert.Equal(1f + ConfRacer.maxSpeed / obstacle.animFactor, animator.speed, 3);
			Assert.Equal(at, obstacle.transform.position);
			PartFracture[] parts = obstacle.GetComponentsInChildren<PartFracture>();
			foreach (PartFracture part in parts)
				Assert.True(part.hited && part.GetComponent<Rigidbody>().constraints == RigidbodyConstraints.None);
			float apart = Mathf.Abs(parts[0].transform.localPosition.x - parts[1].transform.localPosition.x);

			Frames(100);	// FractureAnim resets 2 s after the hit
			Assert.Same(obstacle.gameObject, returned);
			// After the reset, the obstacle sits at the spawner's bufferPlace and has been handed
			// back through ObstacleHited.
			Assert.Equal(Object.FindObjectOfType<ObstacleSpawner>().bufferPlace, obstacle.transform.position);
			Assert.True(Mathf.Abs(parts[0].transform.localPosition.x - parts[1].transform.localPosition.x) > apart + 1f);	// the hit part's blast threw its neighbour aside

			// put on the road again ahead of the vehicle, it breaks as fast as the first time
			obstacle.transform.position = vehicle.transform.position + vehicle.transform.forward * 10f;
			Frames(40);
			Assert.Equal(1f + ConfRacer.maxSpeed / obstacle.animFactor, animator.speed, 3);
		}

		[Fact]
		public void ARacerFollowsTheVehicleAttacksItWhenCloseAndIsShotLikeAnyUnit()
		{
			RaceLevel.Load(31);	// a stag racer comes at once
			Frames(5);
			// The first UnitRacer among the spawner's enemies is the one observed.
			UnitRacer racer = (UnitRacer)Spawner.instance.enemies.Find(u => u is UnitRacer);
			Transform vehicle = PlayerVehicleController.Instance.transform;
			float gap = Vector3.Distance(racer.transform.position, vehicle.position);
			Frames(100);
			Assert.Equal(AIAction.FOLLOW, racer.aiAction);
			Assert.True(Vector3.Distance(racer.transform.position, vehicle.position) < gap);
			while (racer.aiAction == AIAction.FOLLOW && Time.time < 30f) Engine.Step(0.02f);
			Assert.Equal(AIAction.ATTACKING, racer.aiAction);
			Assert.InRange(Vector3.Distance(racer.transform.position, vehicle.position), 0f, racer.attackDistance + 1f);

			float healthCar = PlayerController.instance.healthCar;
			// The attack's hit lands before the racer returns to FOLLOW within 1 s, and the car
			// loses exactly the racer's damage.
			Assert.True(Levels.Until(() => racer.aiAction == AIAction.FOLLOW, 1f));	// the attack clip lands its hit
			Assert.Equal(healthCar - racer.damage, PlayerController.instance.healthCar);
			Frames(50);
			Assert.InRange(Vector3.Distance(racer.transform.position, vehicle.position), 0f, racer.attackDistance + 1f);

			// its next attack: a head shot by the fire button kills it in the first half of the clip
			Assert.True(Levels.Until(() => racer.aiAction == AIAction.ATTACKING, 10f));
			Levels.Kill(u => u != racer);	// no other racer's attack lands meanwhile
			int kills = 0;
			GameStatsGatherer.instance.EventEnemyKilled += u => kills++;
			healthCar = PlayerController.instance.healthCar;
			float health = PlayerController.instance.health;
			Transform view = CameraLook.instance.transform;
			// The racer is moved by the offset that puts its head 8 m along the view's centre
			// line.
			racer.transform.position += view.position + view.forward * 8f - racer.transform.Find("Head").position;
			PlayerScene.Press("FireButton");
			PlayerScene.Release();
			// It must be dead within 0.1 s, killed once, and neither health may drop.
			Assert.True(Levels.Until(() => racer.aiAction == AIAction.DEAD, 0.1f));
			Frames(50);
			Assert.Equal(AIAction.DEAD, racer.aiAction);
			Assert.Equal(1, kills);
			Assert.Equal(healthCar, PlayerController.instance.healthCar);
			Assert.Equal(health, PlayerController.instance.health);
		}

		// ---- the rules the race rests on ----

		[Fact]
		public void AShotFromWithinARacersBodyLeavesNoBulletStandingAtItsFirePoint()
		{
			RaceLevel.Load(12);
			Frames(60);	// the gun is in, and the shot delay from the start is over
			// a unicorn racer stands with its body about the camera, half a metre ahead of it
			UnitBase racer = Spawner.instance.enemies.Find(u => u is UnitRacer);
			racer.aiAction = AIAction.IDLE;
			Transform view = CameraLook.instance.transform;
			racer.transform.rotation = view.rotation;
			// The racer's body is moved half a metre ahead of the camera.
			racer.transform.position += view.position + view.forward * 0.5f - racer.transform.Find("Body").position;
			PlayerScene.Press("FireButton");
			PlayerScene.Release();	// the shot leaves
			Bullet bullet = Object.FindObjectOfType<Bullet>();
			Vector3 firedAt = bullet.transform.position;
			Frames(1);
			// One frame after the shot, the bullet is either gone or has moved from where it was
			// fired.
			Assert.True(bullet == null || bullet.transform.position != firedAt);
		}

		[Fact]
		public void InLevel5TheVehicleWaitsOutTheCinematicThenSetsOff()
		{
			RaceLevel.Load(5);
			Frames(50);
			PlayerVehicleController vehicle = PlayerVehicleController.Instance;
			Vector3 start = vehicle.transform.position;
			// For the first 50 frames of level 5, the vehicle stands still and its engine sound is
			// off.
			Assert.Equal(0f, vehicle.speed);
			Assert.False(vehicle.audioSource.isPlaying);

			// Within 3 s it starts moving. 50 frames later it is at full speed, with sound, and
			// more than 10 m on.
			Assert.True(Levels.Until(() => vehicle.speed > 0f, 3f));	// the cinematic clip ends
			Frames(50);
			Assert.Equal(ConfRacer.maxSpeed, vehicle.speed);
			Assert.True(vehicle.audioSource.isPlaying);
			Assert.True(vehicle.transform.position.z > start.z + 10f);
		}

		[Fact]
		public void CarsChangingLanesKeepToTheRoadAndFinishOneChangeBeforeTheNext()
		{
			// These ConfRacer intervals are shared values, so they are saved here and restored in
			// finally.
			float min = ConfRacer.minIntervalChangeLane, max = ConfRacer.maxIntervalChangeLane;
			ConfRacer.minIntervalChangeLane = ConfRacer.maxIntervalChangeLane = 0.1f;	// a try every 0.1 s
			try
			{
				RaceLevel.Load(12);
				Frames(2);
				EnemyCarsManager manager = EnemyCarsManager.Instance;
				List<EnemyCarControler> cars = manager.listEnemyVehiclesAll.FindAll(c => c.isUsed);
				// one of them comes back as oncoming traffic on the left lane, at the far end of an element
				manager.DisableEnemy(cars[0]);
				manager.GetEnemyVehicleOfType(cars[0].group).Init(cars[0], cars[1].TrackController.currentElement, 0, 0.95f, ConfRacer.maxSpeedEnemyVehicle, true, true);
				Dictionary<PlayerTrackController, int> changingTo = new Dictionary<PlayerTrackController, int>();
				int changes = 0;
				// Over 300 steps, about 6 s, every car's target stays within 0..roadEdge - 1.
				for (int i = 0; i < 300; i++)
				{
					Engine.Step(0.02f);
					foreach (EnemyCarControler car in cars)
					{
						PlayerTrackController track = car.TrackController;
						Assert.InRange(track.targetLane, 0, ConfRacer.roadEdge - 1);
						int to;
						// A change in progress must keep its target lane until the car arrives.
						// Each new change moves exactly one lane.
						if (changingTo.TryGetValue(track, out to)) Assert.Equal(to, track.targetLane);
						if (track.lane == track.targetLane) changingTo.Remove(track);
						else if (!changingTo.ContainsKey(track))
						{
							Assert.Equal(1, Mathf.Abs(track.targetLane - track.lane));
							changingTo[track] = track.targetLane;
							changes++;
						}
					}
				}
				// There must be at least half as many changes as there are cars.
				Assert.True(changes >= cars.Count / 2);
			}
			finally
			{
				ConfRacer.minIntervalChangeLane = min;
				ConfRacer.maxIntervalChangeLane = max;
			}
		}

		[Fact]
		public void ACarPutOnAnotherSendsThatOneBackToThePoolButCarsMeetingLaterDoNot()
		{
			RaceLevel.Load(12);
			Frames(2);
			EnemyCarsManager manager = EnemyCarsManager.Instance;
			List<EnemyCarControler> cars = manager.listEnemyVehiclesAll.FindAll(c => c.isUsed);
			EnemyCarControler old = cars[0], other = cars[1], spare = cars[2];
			// The spare car is returned to the pool first, so the pool hands it back below.
			manager.DisableEnemy(spare);
			Frames(15);

			PlayerTrackController track = old.TrackController;
			// Two cars placed on the same spot this way both stay in use.
			other.TrackController.currentElement = track.currentElement;
			other.TrackController.lane = other.TrackController.targetLane = track.lane;
			other.TrackController.progress = track.progress;
			Frames(2);
			Assert.True(old.isUsed && other.isUsed);

			// as SpawnEnemies takes a car from the pool and puts it on the road
			EnemyCarControler fresh = manager.GetEnemyVehicleOfType(spare.group);
			Assert.Same(spare, fresh);
			// Put on the road at the old car's spot, the fresh car stays in use. Both the old car
			// and the other car on that spot leave use, and the old car moves to the not-used
			// list.
			fresh.Init(fresh, track.currentElement, track.lane, track.progress, track.speed, false, false);
			Frames(2);
			Assert.True(fresh.isUsed && fresh.gameObject.activeSelf);
			Assert.False(old.isUsed || old.gameObject.activeSelf || other.isUsed);
			Assert.Contains(old.gameObject, manager.listEnemysNotUsed);
			Assert.DoesNotContain(old.gameObject, manager.listEnemysUsed);
		}

		[Fact]
		public void RacersWearingDownTheCarAndThenThePlayerEndTheRaceAndStopTheEngine()
		{
			RaceLevel.Load(31);
			Frames(5);
			PlayerController player = PlayerController.instance;
			List<string> opened = new List<string>();
			MenuManager.Instance.MenuOpened += w => opened.Add(w.name);
			// Waits up to 60 s for the EndScreen to open, by which time the car and the player are
			// both at 0 health and the engine sound has stopped.
			Assert.True(Levels.Until(() => opened.Contains("EndScreen"), 60f));	// an attack clip's hit after another
			Assert.Equal(0f, player.healthCar);
			Assert.Equal(0f, player.health);
			Assert.False(PlayerVehicleController.Instance.audioSource.isPlaying);
		}
	}
}
