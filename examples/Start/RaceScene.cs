using System.Collections.Generic;
using UnityEngine;

namespace Start
{
	/// <summary>
	/// The race part of the race levels' base prefabs ("BaseGameElementsRacer", "BaseGameElementsLR"):
	/// the player's vehicle, standing where the racer layout puts the pickup (position 4 for the
	/// pickup, 5 for the Land Rover) and carrying the pickup controller, so the pickup and the view
	/// ride with it; the track manager; the traffic with its car prefabs; the obstacles.
	/// </summary>
	public static class RaceScene
	{
		/// <summary>The layer of the vehicle's colliders: the one obstacles break under.</summary>
		const int VehicleLayer = 17;

		public static void Add(GameObject root, string name)
		{
			bool landRover = name == "BaseGameElementsLR";
			if (!landRover && name != "BaseGameElementsRacer") return;

			GameObject vehicle = LevelScene.Child(root, landRover ? "LandRoverRacer" : "PickupRacer");
			vehicle.transform.position = root.transform.Find("PlayerPositions/Position" + (landRover ? 5 : 4)).position;
			// the body alone is the moving collider: the pickup and the view riding on the vehicle are not
			GameObject bodyObject = LevelScene.Child(vehicle, "Body");
			bodyObject.layer = VehicleLayer;
			BoxCollider body = LevelScene.Add<BoxCollider>(bodyObject);
			body.center = new Vector3(0f, 1f, 0f);
			body.size = new Vector3(2f, 2f, 4.5f);
			Rigidbody rigidbody = LevelScene.Add<Rigidbody>(bodyObject);
			rigidbody.isKinematic = true;
			rigidbody.useGravity = false;
			AudioSource engine = LevelScene.Add<AudioSource>(vehicle);
			engine.clip = Engine.CreateAudioClip("engine", 2f);
			engine.loop = true;
			PlayerTrackController track = LevelScene.Add<PlayerTrackController>(vehicle);
			track.lane = track.targetLane = ConfRacer.numberLanes / 2;
			LevelScene.Add<PlayerVehicleController>(vehicle);
			root.transform.Find("PickupController").SetParent(vehicle.transform, false);

			LevelScene.Add<TrackManager>(LevelScene.Child(root, "TrackManager"));
			EnemyCarsManager cars = LevelScene.Add<EnemyCarsManager>(LevelScene.Child(root, "EnemyCarsManager"));
			cars.prefsEnemyCars = new[] { CarPrefab("Sedan"), CarPrefab("Van") };
			cars.enemysInstancesCount = new[] { 4, 4 };
			LevelScene.Add<ObstacleSpawner>(LevelScene.Child(root, "ObstacleSpawner")).obstacle = ObstaclePrefab();
		}

		/// <summary>A traffic car: driven along its lane by its track controller; its body (on the
		/// "EnemyCar" layer) tells of cars put on top of it, its side trigger finds the neighbours a lane
		/// change must not cut, and its front-back trigger the cars it must not run into.</summary>
		static GameObject CarPrefab(string name)
		{
			GameObject car = Engine.CreatePrefab(name);
			LevelScene.Add<PlayerTrackController>(car);
			EnemyCarControler controler = LevelScene.Add<EnemyCarControler>(car);
			LevelScene.Fill(LevelScene.Add<EnemyModelBehaviour>(car), car);

			GameObject bodyObject = LevelScene.Child(car, "Body");
			bodyObject.layer = LayerMask.NameToLayer("EnemyCar");
			BoxCollider body = LevelScene.Add<BoxCollider>(bodyObject);
			body.isTrigger = true;
			body.center = new Vector3(0f, 1f, 0f);
			body.size = new Vector3(2f, 1.5f, 4.5f);
			Rigidbody rigidbody = LevelScene.Add<Rigidbody>(bodyObject);
			rigidbody.isKinematic = true;
			rigidbody.useGravity = false;
			LevelScene.Add<EnemyCarTrigger>(bodyObject).enemyCarControler = controler;

			controler.triggerLeftRight = DriveControl(car, controler, EnemyCarTriggerDriveControl.Direction.LeftRight, new Vector3(5f, 1f, 8f));
			DriveControl(car, controler, EnemyCarTriggerDriveControl.Direction.FrontBack, new Vector3(1.5f, 1f, 14f));
			return car;
		}

		static EnemyCarTriggerDriveControl DriveControl(GameObject car, EnemyCarControler controler, EnemyCarTriggerDriveControl.Direction direction, Vector3 size)
		{
			GameObject go = LevelScene.Child(car, direction.ToString());
			go.layer = LayerMask.NameToLayer("EnemyDriveControl");
			BoxCollider box = LevelScene.Add<BoxCollider>(go);
			box.isTrigger = true;
			box.center = new Vector3(0f, 1f, 0f);
			box.size = size;
			EnemyCarTriggerDriveControl control = LevelScene.Add<EnemyCarTriggerDriveControl>(go);
			control.enemyCarControler = controler;
			control.direction = direction;
			control.listEnemiesInNeighbornhood = new List<EnemyCarTriggerDriveControl>();
			return control;
		}

		/// <summary>An obstacle across a lane: a trigger the vehicle breaks through, in parts held in
		/// place until a hit hands them to physics.</summary>
		static GameObject ObstaclePrefab()
		{
			GameObject obstacle = Engine.CreatePrefab("Obstacle");
			LevelScene.Add<Animator>(obstacle);
			BoxCollider trigger = LevelScene.Add<BoxCollider>(obstacle);
			trigger.isTrigger = true;
			trigger.center = new Vector3(0f, 1f, 0f);
			trigger.size = new Vector3(3f, 2f, 1f);
			LevelScene.Add<FractureAnim>(obstacle);
			for (int i = 0; i < 2; i++)
			{
				GameObject part = LevelScene.Child(obstacle, "Part" + i);
				part.layer = LayerMask.NameToLayer("Obstacle");
				part.transform.localPosition = new Vector3(i * 1.5f - 0.75f, 1f, 0f);
				LevelScene.Add<Rigidbody>(part).constraints = RigidbodyConstraints.FreezeAll;
				BoxCollider box = LevelScene.Add<BoxCollider>(part);
				box.isTrigger = true;
				box.size = new Vector3(1.5f, 2f, 0.5f);
				PartFracture fracture = LevelScene.Add<PartFracture>(part);
				fracture.force = 5f;
				fracture.radius = 2f;
				fracture.neighboursGameObjects = new List<GameObject>();
			}
			return obstacle;
		}
	}
}
