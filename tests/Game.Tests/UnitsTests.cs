/*
 * Checks unit behaviour on a bare level built by UnitsScene: spawning and the spawn pool, AI
 * states, the pickup's attack points, baits, pointers, the radar and kill rewards. Units come from
 * Spawner.instance or UnitsScene.Unit, and frames are stepped between the checks. Results are read
 * from aiAction, Spawner.instance.enemies, the attack points' used flags and the GameStatsGatherer
 * counts. The player's health, the attack points and the coin count are shared by all units within
 * a test, so later steps in a test build on earlier ones.
 */
using System.Collections.Generic;
using System.Linq;
using Start;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class UnitsTests : EngineTest
	{
		/// <summary>
		/// Counts the live units of that name in the spawner's enemy list.
		/// </summary>
		static int Count(string unitName)
		{
			return Spawner.instance.enemies.FindAll(u => u.unitName == unitName).Count;
		}

		[Fact]
		public void SpawnPlacesLiveUnitsAndThePoolKeepsThemComing()
		{
			UnitsScene.Build();
			UnitBase deer = Spawner.instance.SpawnUnit("deer");
			Vector3 at = deer.transform.position;
			Frames(1);
			// on a spawn line of player position 0: 60 or 70 ahead of it, up to 30 to either side
			Assert.True((at.z == 60f || at.z == 70f) && Mathf.Abs(at.x) <= 30f, at.ToString());
			Assert.Contains(deer, Spawner.instance.enemies);
			Assert.Equal(3f, deer.maxHealth);
			Assert.Same(deer, deer.hsBar.myUnit);
			foreach (UnitBodyPart part in deer.GetComponentsInChildren<UnitBodyPart>())
				Assert.Same(deer, part.UnitBase);

			// A pool entry keeps its wolves at 2. A killed wolf leaves the list at once and is
			// replaced within 100 frames, and no third wolf comes in the 110 frames after that.
			Spawner.instance.AddUnitToSpawn(new UnitToSpawn(GameData.GetMobPrefab("wolf"), 1f, 2, false));
			Frames(110);
			Assert.Equal(2, Count("wolf"));
			UnitBase wolf = Spawner.instance.enemies.Find(u => u.unitName == "wolf");
			wolf.TakeDamage(10f, wolf.transform.position, Vector3.forward);
			Assert.Equal(1, Count("wolf"));
			Frames(100);
			Assert.Equal(2, Count("wolf"));
			Frames(110);
			Assert.Equal(2, Count("wolf"));
		}

		/// <summary>
		/// A distant wolf wanders. Moved to within 25 of the origin, it attacks on the next frame,
		/// claims attack point 0 and walks to it.
		/// </summary>
		[Fact]
		public void SeekingUnitRoamsDetectsThePlayerAndHitsFromItsPoint()
		{
			UnitsScene.Build();
			UnitBase wolf = UnitsScene.Unit("wolf", new Vector3(0f, 0f, 40f));
			Frames(50);
			Assert.Equal(AIAction.WANDERING, wolf.aiAction);
			Assert.NotEqual(new Vector3(0f, 0f, 40f), wolf.transform.position);

			// the player (the camera at the origin) comes within distanceToDetect (25)
			wolf.transform.position = new Vector3(0f, 0f, 24f);
			Frames(1);
			Assert.Equal(AIAction.ATTACKING, wolf.aiAction);
			UnitAttackPoint point = PickupController.instance.pickup.attackPoints[0];
			Assert.True(point.used);
			Animator animator = wolf.GetComponent<Animator>();
			// The attack animation flag is set within 6 s, and by then the wolf stands within 2 of
			// its point.
			Assert.True(Levels.Until(() => animator.GetBool("attack"), 6f));
			Assert.True(Vector3.Distance(wolf.transform.position, point.transform.position) <= 2f);

			// One hit takes 1 from the player's health and car health combined, and the stats
			// record the same 1.
			float health = PlayerController.instance.health + PlayerController.instance.healthCar;
			Assert.True(Levels.Until(() => GameStatsGatherer.instance.damageTaken > 0f, 1f)); // the attack clip lands its hit
			Assert.Equal(health - 1f, PlayerController.instance.health + PlayerController.instance.healthCar);
			Assert.Equal(1f, GameStatsGatherer.instance.damageTaken);
		}

		/// <summary>
		/// Wolf health is 3. One point of damage leaves 2, the next 2 kill the wolf, and the hit on
		/// the dead wolf adds no second kill event.
		/// </summary>
		[Fact]
		public void UnitDiesOnceAndTheKillIsCounted()
		{
			UnitsScene.Build();
			UnitBase wolf = UnitsScene.Unit("wolf", new Vector3(0f, 0f, 40f));
			wolf.BeginEnemyAttack();
			UnitAttackPoint point = PickupController.instance.pickup.attackPoints[0];
			List<UnitBase> killed = new List<UnitBase>();
			GameStatsGatherer.instance.EventEnemyKilled += killed.Add;

			wolf.TakeDamage(1f, wolf.transform.position, Vector3.forward);
			Assert.Equal(2f, wolf.health);
			Assert.Empty(killed);
			wolf.TakeDamage(2f, wolf.transform.position, Vector3.forward);
			wolf.TakeDamage(2f, wolf.transform.position, Vector3.forward);
			Frames(1);
			Assert.Equal(new[] { wolf }, killed);
			Assert.Equal(AIAction.DEAD, wolf.aiAction);
			// The kill pays 10 coins, saves the Kill_wolf count, takes the wolf off the list,
			// frees its attack point and disables its collider.
			Assert.Equal(10, GameStatsGatherer.instance.coins);
			Assert.Equal(1, PlayerPrefs.GetInt("Kill_wolf"));
			Assert.DoesNotContain(wolf, Spawner.instance.enemies);
			Assert.False(point.used);
			Assert.False(wolf.GetComponent<Collider>().enabled);

			// a final bear shot dead and shot again stays dead, one kill
			UnitBase bear = UnitsScene.Unit("bearFinal1", new Vector3(0f, 0f, 40f));
			for (int i = 0; i < 3; i++) bear.TakeDamage(5f, bear.transform.position, Vector3.forward);
			Frames(1);
			Assert.Equal(new[] { wolf, bear }, killed);
			Assert.Equal(AIAction.DEAD, bear.aiAction);
		}

		/// <summary>
		/// Pointer slots follow spawn order. The four deer in front, at x = -9, -3, 3 and 9, get
		/// visible icons. The fifth, behind the camera, gets a hidden one.
		/// </summary>
		[Fact]
		public void PointersShowOverTheLiveUnitsInViewAndADeadUnitsPointerGoesToTheNext()
		{
			UnitsScene.Build();
			List<UnitBase> units = new List<UnitBase>();
			for (int i = 0; i < 4; i++) units.Add(UnitsScene.Unit("deer", new Vector3(i * 6f - 9f, 0f, 30f)));
			units.Add(UnitsScene.Unit("deer", new Vector3(0f, 0f, -30f))); // behind the view
			PointerObject[] slots = Pointer.instance.pointerObjects;
			Assert.Equal(units, slots.Select(p => p.myUnit));
			Assert.Equal(new[] { true, true, true, true, false }, slots.Select(p => p.myIcon.enabled));
			// The expected spot is 3 above the unit, projected through the main camera's viewport
			// into the GUI camera's world, at z = 2.
			Vector3 over = GUICamera.instance.camera.ViewportToWorldPoint(Camera.main.WorldToViewportPoint(units[0].transform.position + Vector3.up * 3f));
			Assert.True(Vector3.Distance(new Vector3(over.x, over.y, 2f), slots[0].transform.position) < 0.05f); // as it walks

			// Killing units 1 and 2 hides their icons. The next deer fills slot 1, the lowest free
			// slot, while slot 2 stays empty.
			Levels.Kill(u => u == units[1] || u == units[2]);
			Frames(1);
			Assert.Equal(new[] { true, false, false, true, false }, slots.Select(p => p.myIcon.enabled));
			UnitBase next = UnitsScene.Unit("deer", new Vector3(0f, 0f, 40f));
			Assert.Equal(new[] { units[0], next, null, units[3], units[4] }, slots.Select(p => p.myUnit));
			Assert.True(slots[1].myIcon.enabled);
		}

		/// <summary>
		/// A landed bait draws the idle deer and the attacking wolf, and the wolf gives up attack
		/// point 0. Both wait within 10 of the bait. When the bait's 4 s lifetime ends, both attack
		/// and hold 2 points.
		/// </summary>
		[Fact]
		public void BaitLuresUnitsAndTheyGoBackToTheAttack()
		{
			UnitsScene.Build();
			UnitBase attacker = UnitsScene.Unit("wolf", new Vector3(0f, 0f, 30f));
			UnitBase idle = UnitsScene.Unit("deer", new Vector3(6f, 0f, 30f));
			attacker.BeginEnemyAttack();
			// a bait grenade dropped on the ground between them
			GameObject go = new GameObject("Bait");
			go.transform.position = new Vector3(3f, 0.5f, 29f);
			go.AddComponent<Rigidbody>();
			go.AddComponent<SphereCollider>().radius = 0.2f;
			go.AddComponent<Bait2>().lifetime = 4f;

			Assert.True(Levels.Until(() => idle.aiAction == AIAction.GO_TO_BAIT, 1f));
			Assert.Equal(AIAction.GO_TO_BAIT, attacker.aiAction);
			Assert.False(PickupController.instance.pickup.attackPoints[0].used);
			Frames(150);
			Vector3 stays = attacker.transform.position;
			Frames(10);
			Assert.Equal(stays, attacker.transform.position);
			Assert.True(Vector3.Distance(stays, go.transform.position) <= 10f);

			Assert.True(Levels.Until(() => idle.aiAction == AIAction.ATTACKING, 2f));
			Assert.Equal(AIAction.ATTACKING, attacker.aiAction);
			Assert.Equal(2, PickupController.instance.pickup.attackPoints.FindAll(p => p.used).Count);
			Frames(10);
			Assert.NotEqual(stays, attacker.transform.position);
		}

		/// <summary>
		/// Meat lures the attacking wolf as soon as OnLand is sent. The wolf closes to within 5 and
		/// returns to the attack once the 2 s lifetime runs out.
		/// </summary>
		[Fact]
		public void MeatBaitSendsItsUnitsBackOnceTheyReachItAndItsLifetimeRunsOut()
		{
			UnitsScene.Build();
			UnitBase wolf = UnitsScene.Unit("wolf", new Vector3(0f, 0f, 30f));
			wolf.BeginEnemyAttack();
			GameObject meat = new GameObject("Meat");
			meat.transform.position = new Vector3(0f, 0f, 25f);
			meat.AddComponent<Bait>().lifetime = 2f;
			meat.SendMessage("OnLand"); // as the bait lands
			Assert.Equal(AIAction.GO_TO_BAIT, wolf.aiAction);
			Frames(50);
			Assert.Equal(AIAction.GO_TO_BAIT, wolf.aiAction);
			Assert.True(Vector3.Distance(wolf.transform.position, meat.transform.position) <= 5f); // all lured units are close
			Assert.True(Levels.Until(() => wolf.aiAction == AIAction.ATTACKING, 2f));
		}

		[Fact]
		public void SpawnerModesPoolRulesAndClearing()
		{
			UnitsScene.Build();
			Spawner spawner = Spawner.instance;
			// In POINTS mode a unit appears at one of the spawner's first four children.
			spawner.spawnMode = Spawner.SpawnMode.POINTS;
			UnitBase zombie = spawner.SpawnUnit("zombie");
			Assert.Contains(zombie.transform.position, new[] { 0, 1, 2, 3 }.Select(i => spawner.transform.GetChild(i).position));
			spawner.spawnMode = Spawner.SpawnMode.LINES;

			// the pool waits for a bait when spawnForBaitsOnly; an aggressive entry attacks at once
			spawner.spawnForBaitsOnly = true;
			spawner.AddUnitToSpawn(new UnitToSpawn(GameData.GetMobPrefab("wolf"), 1f, 1, true));
			Frames(5);
			Assert.Single(spawner.enemies);
			// A new Bait releases the held entry on the next frame.
			new GameObject("Meat").AddComponent<Bait>();
			Frames(1);
			UnitBase wolf = spawner.enemies[1];
			Assert.Equal(AIAction.ATTACKING, wolf.aiAction);
			Assert.True(wolf.isAgressive);
			// With the pool cleared, the killed wolf is not replaced.
			spawner.ClearUnitsToSpawn();
			wolf.TakeDamage(10f, wolf.transform.position, Vector3.forward);
			Frames(110);
			Assert.Equal(new[] { zombie }, spawner.enemies);

			// The area check includes a unit at exactly the radius: distance 1 is inside radius 1
			// but not inside 0.5.
			Assert.Equal(new[] { zombie }, spawner.GetEnemiesInArea(zombie.transform.position + Vector3.right, 1f));
			Assert.Empty(spawner.GetEnemiesInArea(zombie.transform.position + Vector3.right, 0.5f));
			int kills = GameStatsGatherer.instance.kills;
			spawner.AddUnitToSpawn(new UnitToSpawn(GameData.GetMobPrefab("deer"), 1f, 1, false));
			// KillAllUnits removes and destroys the listed units, the pending deer never appears,
			// and the kill count does not change.
			spawner.KillAllUnits();
			Frames(110);
			Assert.Empty(spawner.enemies);
			Assert.True(zombie == null);
			Assert.Equal(kills, GameStatsGatherer.instance.kills);
		}

		/// <summary>
		/// With every attack point taken, the wolf escapes. After the escape it claims the freed
		/// point 2. Running frees that point, and the wolf reclaims it once the run ends.
		/// </summary>
		[Fact]
		public void AttackRulesEscapeRunPoisonAndTheDead()
		{
			UnitsScene.Build();
			List<UnitAttackPoint> points = PickupController.instance.pickup.attackPoints;
			foreach (UnitAttackPoint p in points) p.used = true;
			UnitBase wolf = UnitsScene.Unit("wolf", new Vector3(0f, 0f, 40f));
			wolf.BeginEnemyAttack();
			Assert.Equal(AIAction.ESCAPE, wolf.aiAction);
			points[2].used = false;
			Frames(260); // escapeDuration 5 s
			Assert.Equal(AIAction.ATTACKING, wolf.aiAction);
			Assert.True(points[2].used);
			wolf.RunForSec(1f);
			Assert.Equal(AIAction.RUNNING, wolf.aiAction);
			Assert.False(points[2].used);
			Frames(60);
			Assert.Equal(AIAction.ATTACKING, wolf.aiAction);
			Assert.True(points[2].used);

			// A deer that is not attacking hurts nobody with its attack event. Hit while
			// wandering, it goes to ESCAPE because points 0 and 1 are taken and point 2 is the
			// wolf's. A dead deer told to attack an object stays dead and leaves that point free.
			UnitBase deer = UnitsScene.Unit("deer", new Vector3(10f, 0f, 40f));
			float taken = GameStatsGatherer.instance.damageTaken;
			deer.AttackEffect(); // not attacking: the event hurts nobody
			Assert.Equal(taken, GameStatsGatherer.instance.damageTaken);
			deer.aiAction = AIAction.WANDERING;
			deer.TakeDamage(1f, deer.transform.position, Vector3.forward);
			Assert.Equal(AIAction.ESCAPE, deer.aiAction); // hit while wandering: to the attack, but no point is free
			deer.TakeDamage(5f, deer.transform.position, Vector3.forward);
			points[1].used = false;
			deer.AttackObject(points[1]);
			Assert.Equal(AIAction.DEAD, deer.aiAction);
			Assert.False(points[1].used);

			Levels.Kill(u => u == wolf);
			UnitBase lagomorph = UnitsScene.Unit("lagomorph", new Vector3(-10f, 0f, 40f));
			lagomorph.BeginEnemyAttack();
			// Poison bypasses the car: health falls from 10 to 9.8 after the hit and by another
			// 0.2 at the next tick, while healthCar stays as it was.
			float car = PlayerController.instance.healthCar;
			// the attack clip's hit poisons: damage / toxicTime each 2 s, past the car
			Assert.True(Levels.Until(() => PlayerController.instance.health < 10f, 15f));
			Assert.Equal(car, PlayerController.instance.healthCar);
			Assert.Equal(9.8f, PlayerController.instance.health, 4);
			Frames(101);
			Assert.Equal(9.6f, PlayerController.instance.health, 4);
		}

		[Fact]
		public void DeathByExplosionSurvivalPayAndRadarBlips()
		{
			UnitsScene.Build();
			// The radar shows a blip for the deer at 40 and hides the wolf's at 300. An explosion
			// kill hides the deer, pays 10 and hides its blip. Destroying the object then removes
			// the blip.
			UnitBase deer = UnitsScene.Unit("deer", new Vector3(0f, 0f, 40f));
			UnitsScene.Unit("wolf", new Vector3(0f, 0f, 300f));
			Transform radar = Radar.instance.transform;
			// a blip for each unit, shown within range (100)
			Assert.Equal(new[] { true, false }, Blips(radar));

			deer.TakeDamage(5f, deer.transform.position, Vector3.forward, Bullet.HitMode.EXPLOSION);
			Frames(1);
			Assert.Equal(AIAction.DEAD, deer.aiAction);
			Assert.False(deer.gameObject.activeSelf);
			Assert.Equal(10, GameStatsGatherer.instance.coins);
			Assert.Equal(new[] { false, false }, Blips(radar));
			Object.Destroy(deer.gameObject);
			Frames(2);
			Assert.Equal(new[] { false }, Blips(radar));

			// a survival stage pays preyValueSurvival
			GameData.levelNumber = 100;
			UnitBase survivor = UnitsScene.Unit("wolf", new Vector3(0f, 0f, 50f));
			survivor.TakeDamage(5f, survivor.transform.position, Vector3.forward);
			Assert.Equal(15, GameStatsGatherer.instance.coins);
		}

		/// <summary>
		/// Each explosion kill leaves exactly one source playing the cry, pays 10 and frees the
		/// unit's pointer. The 100 frames between rounds let the first unit's 2 s cry stop before
		/// the second unit's cry is counted.
		/// </summary>
		[Fact]
		public void UnitsBlownUpCryOutAndABloodgerPaysAndFreesItsPointerToo()
		{
			UnitsScene.Build();
			AudioClip cry = Engine.CreateAudioClip("cry", 2f);
			foreach (string id in new[] { "deer", "bloodger" })
			{
				UnitBase unit = UnitsScene.Unit(id, new Vector3(0f, 0f, 40f));
				unit.deathSounds.Add(cry);
				int coins = GameStatsGatherer.instance.coins;
				unit.TakeDamage(5f, unit.transform.position, Vector3.forward, Bullet.HitMode.EXPLOSION);
				Frames(1);
				Assert.False(unit.gameObject.activeSelf);
				// the cry plays on past the hidden body
				Assert.Single(Object.FindObjectsOfType<AudioSource>(), s => s.clip == cry && s.isPlaying);
				Assert.Equal(coins + 10, GameStatsGatherer.instance.coins);
				Assert.DoesNotContain(Pointer.instance.pointerObjects, p => p.myUnit == unit);
				Frames(100);
			}
		}

		/// <summary>
		/// Returns the visibility of each radar blip in child order, skipping the template.
		/// </summary>
		static bool[] Blips(Transform radar)
		{
			List<bool> shown = new List<bool>();
			foreach (Transform blip in radar)
				if (blip.name != "Blip") shown.Add(blip.gameObject.activeSelf); // all but the template
			return shown.ToArray();
		}

		/// <summary>
		/// The duck closes to its attackDistance of 5 within 10 s and strikes within 1.5 s. 100
		/// frames later it has struck once more, for 2 damage in all.
		/// </summary>
		[Fact]
		public void DuckFliesAtThePlayerAndStrikesEveryOneAndAHalfSeconds()
		{
			UnitsScene.Build();
			UnitBase duck = UnitsScene.Unit("duckFinal", new Vector3(0f, 0f, 40f));
			Assert.True(Levels.Until(() => duck.agent.distanceFromPlayer <= 5f, 10f)); // attackDistance
			Assert.True(Levels.Until(() => GameStatsGatherer.instance.damageTaken > 0f, 1.5f));
			Frames(100);
			Assert.Equal(2f, GameStatsGatherer.instance.damageTaken);
		}

		/// <summary>
		/// The stag starts its charge with chargeOnRun set and attackOnCharge clear. It lowers its
		/// antlers while its path still has 25 to 30 left.
		/// </summary>
		[Fact]
		public void FinalStagChargesWithLoweredAntlersAndFinishesTheChargeNearItsPoint()
		{
			UnitsScene.Build();
			UnitBase stag = UnitsScene.Unit("stagFinal", new Vector3(0f, 0f, 60f));
			Animator animator = stag.GetComponent<Animator>();
			stag.BeginEnemyAttack();
			Frames(1);
			Assert.True(animator.GetBool("chargeOnRun"));
			Assert.False(animator.GetBool("attackOnCharge"));
			Assert.True(Levels.Until(() => animator.GetBool("attackOnCharge"), 6f));
			Assert.InRange(stag.agent.remainingDistance, 25f, 30f);
		}

		/// <summary>
		/// The wind-up clip's event at 1 s calls PrepareToChargeEnded. An aggressive boar turns
		/// ANGRY on the next frame and, after the wind-up, charges and deals damage while
		/// ATTACKING.
		/// </summary>
		[Fact]
		public void AggressiveChargingUnitWindsUpThenChargesHome()
		{
			UnitsScene.Build();
			UnitBase boar = UnitsScene.Unit("boarFinal", new Vector3(0f, 0f, 20f));
			// the wind-up clip ends the wind-up, as the scene's does
			Engine.AddParameterClip(boar.GetComponent<Animator>(), "prepareToCharge", 1f).AddEvent(new AnimationEvent { time = 1f, functionName = "PrepareToChargeEnded" });
			boar.isAgressive = true;
			Frames(1);
			Assert.Equal(AIAction.ANGRY, boar.aiAction);
			Assert.True(Levels.Until(() => GameStatsGatherer.instance.damageTaken > 0f, 6f));
			Assert.Equal(AIAction.ATTACKING, boar.aiAction);
		}

		/// <summary>
		/// An empty attack point list yields null from both the pickup and a protected object.
		/// </summary>
		[Fact]
		public void NoRandomFreePointFromAnEmptyList()
		{
			UnitsScene.Build();
			Pickup pickup = PickupController.instance.pickup;
			pickup.attackPoints.Clear();
			Assert.Null(pickup.GetRandomnFreePoint());
			GameObject gate = new GameObject("Gate");
			gate.AddComponent<NavMeshAgent>().enabled = false;
			ProtectedObject guarded = gate.AddComponent<ProtectedObject>();
			guarded.attackPoints = new List<UnitAttackPoint>();
			Assert.Null(guarded.GetRandomnFreePoint());
		}

		/// <summary>
		/// The support part shown follows the equipped upgrade: with SUPPORT_LVL2 equipped, only
		/// the level 2 part is active. SetupPickup moves the pickup and the spawner to the chosen
		/// position and hands the spawner that position's spawn lines. An index past the end leaves
		/// them where they were.
		/// </summary>
		[Fact]
		public void PickupTakesItsPositionAndTheEquippedSupport()
		{
			LevelScene.Register();
			LevelScene.NewPlayerAfterTutorial();
			// the vehicle's support parts show only with their upgrade
			Pickup prefab = Resources.Load<Transform>("SniperEngine/Prefabs/Pickup/Pickup_lvl_" + GameData.GetPickupLvl()).GetComponent<Pickup>();
			// Both parts are hidden on the loaded prefab, so the part found active below comes
			// from the equipment and not from the prefab.
			prefab.supportLvl1.gameObject.SetActive(false);
			prefab.supportLvl2.gameObject.SetActive(false);
			ShopCont.Instance.FoundItem(Items.SUPPORT_LVL2).IsInEquipment = true;
			GameData.SetupItems(); // as LoadLevel does
			UnitsScene.Open();
			Pickup pickup = PickupController.instance.pickup;
			Assert.True(pickup.supportLvl2.gameObject.activeSelf);
			Assert.False(pickup.supportLvl1.gameObject.activeSelf);

			PickupController controller = PickupController.instance;
			controller.SetupPickup(5);
			Transform position5 = controller.playerPositions[5].transform;
			Assert.Equal(position5.position, controller.transform.position);
			Assert.Equal(position5.position, Spawner.instance.transform.position);
			Assert.Same(controller.playerPositions[5].spawnLines, Spawner.instance.spawnLines);
			controller.SetupPickup(6); // one past the last position: logged, the player stays
			Assert.Equal(position5.position, controller.transform.position);
		}
	}
}
