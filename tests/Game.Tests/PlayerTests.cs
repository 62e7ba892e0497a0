/*
 * Each test loads level 3 through PlayerScene, drives it with simulated mouse, keys and time from
 * Engine, and then checks the gun, the player, the HUD, the store counts and the GameStatsGatherer
 * totals. Actions go through the same HUD buttons and keys a player uses. Results are read back
 * from the game's singletons. Some tests reach into objects to force a state first, such as a
 * gun's ammo mode, a unit's AI action, or a prefab's bullet travel mode. Time advances only
 * through Engine.Step, Engine.Run and Frames, so every wait in a test is explicit.
 */
using System;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class PlayerTests : EngineTest
	{
		[Fact]
		public void HoldingFireShootsAFlyingBulletIntoAHeadForTenfoldDamageAndAHeadshot()
		{
			PlayerScene.Load();
			Gun gun = PlayerScene.Gun;
			WeaponType type = GameData.choosedWeapons[0];
			// The gun's damage must equal the storePower in the weapon's stats for the first
			// chosen weapon, looked up at the level saved in PlayerPrefs under "<type>_level".
			Assert.Equal(WeaponsDefinitions.GetWeaponStats(type.ToString(), PlayerPrefs.GetInt(type + "_level")).storePower, gun.damage);
			// In clip-size mode each shot takes one round from the clip, which the clipSize - 1
			// check below relies on.
			gun.ammoMode = Gun.AmmoMode.LIMITED_CLIP_SIZE;
			UnitBase stag = PlayerScene.UnitAhead("stag", 20f);
			int barPlayed = 0;
			// The headshot bar's animation is expected to finish twice during this one kill.
			stag.hsBar.anim.AnimationFinished += a => barPlayed++;

			// Fire is held for ten frames, yet the stats below show only one shot. The thirty
			// frames after release give the flying bullet time to cover the 20 m.
			PlayerScene.Press("FireButton");
			Frames(10);
			PlayerScene.Release();
			Frames(30);

			// The stag starts with 3 health, and a head hit takes ten times the gun's damage. For
			// example, a damage of 2 leaves 3 - 20 = -17.
			Assert.Equal(3f - gun.damage * 10f, stag.health);
			Assert.Equal(AIAction.DEAD, stag.aiAction);
			Assert.Equal(2, barPlayed);
			Assert.Equal(gun.clipSize - 1, gun.currentAmmo);
			GameStatsGatherer stats = GameStatsGatherer.instance;
			// Shots fired, shots hit and headshots, in that order, are each 1.
			Assert.Equal(new[] { 1, 1, 1 }, new[] { stats.shotsFired, stats.shotsHitted, stats.hs });
		}

		[Fact]
		public void TheReloadButtonFillsTheClipFromThePocketInTheReloadTime()
		{
			PlayerScene.Load();
			Gun gun = PlayerScene.Gun;
			// In this mode a reload draws rounds from the pocket: 3 in the clip plus the pocket's
			// 5 gives 8, and the pocket is left empty.
			gun.ammoMode = Gun.AmmoMode.LIMITED_AMMO_AMOUNT;
			gun.currentAmmo = 3f;
			gun.currentPocketAmmo = 5f;

			PlayerScene.Tap("ReloadButton");
			// The tap only starts the reload. The clip keeps its 3 rounds until reloadTime has
			// passed.
			Assert.True(gun.isReloading);
			Assert.Equal(3f, gun.currentAmmo);
			Engine.Run(gun.reloadTime);

			Assert.False(gun.isReloading);
			Assert.Equal(8f, gun.currentAmmo);
			Assert.Equal(0f, gun.currentPocketAmmo);
		}

		[Fact]
		public void TheAimButtonZoomsInAndOut()
		{
			PlayerScene.Load();
			Gun gun = PlayerScene.Gun;
			Camera view = CameraLook.instance.camera;
			CrosshairBase[] crosshairs = ZoomController.instnace.crosshairs;

			PlayerScene.Tap("AimButton");
			// Zoomed in, the field of view is 30, the gun sits at its zoom position, and only the
			// second crosshair is active. Zoomed out, these go back to 60, the normal position and
			// the first crosshair.
			Assert.Equal(30f, view.fieldOfView);
			Assert.Equal(gun.zoomPosition, gun.transform.localPosition);
			Assert.Equal(new[] { false, true }, Array.ConvertAll(crosshairs, c => c.gameObject.activeSelf));

			PlayerScene.Tap("AimButton");
			Frames(10);
			Assert.Equal(60f, view.fieldOfView);
			Assert.Equal(gun.normalPosition, gun.transform.localPosition);
			Assert.Equal(new[] { true, false }, Array.ConvertAll(crosshairs, c => c.gameObject.activeSelf));
		}

		[Fact]
		public void ADragTurnsTheViewFasterWithAHigherAimingSensitivity()
		{
			PlayerScene.Load();
			// The same 100 px drag is made at sensitivity 0.2 and then at 0.9. The slow turn must
			// exceed one degree and the fast turn must be more than twice the slow one.
			Conf.AimingSensitive = 0.2f;
			float slow = Drag(100f);
			Conf.AimingSensitive = 0.9f;
			float fast = Drag(100f);

			Assert.True(slow > 1f);
			Assert.True(fast > 2f * slow);
		}

		static float Drag(float dx)
		{
			float before = CameraLook.instance.transform.eulerAngles.y;
			Engine.SetMousePosition(new Vector3(400f, 300f, 0f));
			Engine.SetMouseButton(0, true);
			Frames(2);
			Engine.SetMousePosition(new Vector3(400f + dx, 300f, 0f));
			Frames(2);
			Engine.SetMouseButton(0, false);
			Frames(2);
			// The yaw change is wrapped into -180..180 so that crossing 0/360 still gives a small
			// angle. For example, from 359 to 3: (3 - 359 + 540) % 360 - 180 = 4.
			return (CameraLook.instance.transform.eulerAngles.y - before + 540f) % 360f - 180f;
		}

		[Fact]
		public void PowerUpsHealThrowMeatAndLaunchABaitThatLures()
		{
			// a medpack in the first item slot and a bite in the first bite slot, as the equipment
			// menu saves them, one of each and one meat in stock
			PlayerPrefs.SetString("Equip_Items_0", "HEALTHSMALL");
			PlayerPrefs.SetString("Equip_Bites_0", "SMALLPOWERBAIT");
			// Each item is added both to the shop's stock and to the IAP store's game items, one
			// of each. The checks at the end expect both counts to reach 0.
			foreach (Items item in new[] { Items.HEALTHSMALL, Items.SMALLPOWERBAIT, Items.MEATBOX })
			{
				ShopCont.Instance.FoundItem(item).BuyOne(1);
				IAP.StoreManager.Instance.AddGameItems((IAP.GameItemID)Enum.Parse(typeof(IAP.GameItemID), item.ToString()), 1);
			}
			PlayerScene.Load();
			// Health is set to 2 so the medpack's heal can be seen: the tap below brings it to 5.
			PlayerController.instance.health = 2f;

			// the medpack through its HUD slot, the meat and the bite by their keys
			PlayerScene.Tap("PowerUp0");
			Assert.Equal(5f, PlayerController.instance.health);
			// Once its only medpack is used, the PowerUp0 slot no longer exists.
			Assert.False(GameObject.Find("PowerUp0") != null);

			// The Z key throws the meat. After 50 frames it must have landed beyond z = 3.
			Engine.SetKey(KeyCode.Z, true);
			Frames(1);
			Engine.SetKey(KeyCode.Z, false);
			Bait2 meat = UnityEngine.Object.FindObjectOfType<Bait2>();
			Frames(50);
			Assert.True(meat.transform.position.z > 3f);
			Assert.True(meat.onLand);

			// A stag stands 8 m ahead before the X key launches the bait. After 5 s the grenade
			// has landed and the stag is heading to it.
			UnitBase stag = PlayerScene.UnitAhead("stag", 8f);
			Engine.SetKey(KeyCode.X, true);
			Frames(1);
			Engine.SetKey(KeyCode.X, false);
			Engine.Run(5f);
			BaitGranade granade = UnityEngine.Object.FindObjectOfType<BaitGranade>();
			Assert.True(granade.onLand);
			Assert.Equal(AIAction.GO_TO_BAIT, stag.aiAction);

			// All three items must now be at zero in the shop, in PlayerPrefs under
			// "<item>_amount", and in the IAP store.
			foreach (Items item in new[] { Items.HEALTHSMALL, Items.SMALLPOWERBAIT, Items.MEATBOX })
			{
				Assert.Equal(0, ShopCont.Instance.GetAmountCount(item));
				Assert.Equal(0, PlayerPrefs.GetInt(item + "_amount"));
				Assert.Equal(0, IAP.StoreManager.Instance.GetGameItemCount((IAP.GameItemID)Enum.Parse(typeof(IAP.GameItemID), item.ToString())));
			}
			// with none left, a key launches nothing
			Engine.SetKey(KeyCode.X, true);
			Frames(1);
			Engine.SetKey(KeyCode.X, false);
			// Only the earlier grenade exists, so the key press with no stock launched nothing.
			Assert.Single(UnityEngine.Object.FindObjectsOfType<BaitGranade>());

			// a meat thrown just before a restart blocks its slot for three seconds only
			PlayerPrefs.SetString("Equip_Items_1", "MEATBOX");
			// Two meats are stocked for slot 1. One is thrown before the restart, and the other is
			// thrown 5 s into the new run, after which the count is 0 and a meat exists.
			ShopCont.Instance.FoundItem(Items.MEATBOX).BuyOne(2);
			IAP.StoreManager.Instance.AddGameItems(IAP.GameItemID.MEATBOX, 2);
			PlayerScene.Load();
			PlayerScene.Tap("PowerUp1");
			PlayerScene.Tap("PauseButton");
			PlayerScene.Tap(MenuManager.Instance.transform.Find("Pause").GetComponent<PausePanel>().restart.transform);
			Engine.Run(5f);
			PlayerScene.Tap("PowerUp1");
			Assert.Equal(0, ShopCont.Instance.GetAmountCount(Items.MEATBOX));
			Assert.NotNull(UnityEngine.Object.FindObjectOfType<Bait2>());
		}

		[Fact]
		public void HitsDrainTheCarThenThePlayerAndDeathShowsTheFailScreen()
		{
			PlayerScene.Load();
			PlayerController player = PlayerController.instance;
			int died = 0;
			player.PlayerDied += p => died++;

			// Damage goes to the car first. 4 takes it from 10 to 6 while the player stays at 10,
			// and the car bar's scale is 6/10 = 0.6.
			player.TakeDamage(4f);
			Assert.Equal(new[] { 6f, 10f }, new[] { player.healthCar, player.health });
			Assert.Equal(0.6f, player.healthCarText.bar.localScale.x, 3);
			Assert.True(HitView.instance.hitCar.activeSelf);
			// The car's hit flash is gone after 30 frames.
			Frames(30);
			Assert.False(HitView.instance.hitCar.activeSelf);

			// The traced numbers: 8 more damage leaves the car at 0 and the player at 2, with the
			// health bar at 2/10 = 0.2. The player is not dead yet.
			player.TakeDamage(8f);
			Assert.Equal(new[] { 0f, 2f }, new[] { player.healthCar, player.health });
			Assert.Equal(0.2f, player.healthText.bar.localScale.x, 3);
			Assert.True(HitView.instance.hit.activeSelf);
			Assert.Equal(0, died);

			GameStatsGatherer.instance.coins = 30;
			// The last 3 damage kills the player. PlayerDied fires once, time stops, and the fail
			// screen shows 15 HP lost, which is 4 + 8 + 3.
			player.TakeDamage(3f);
			Frames(2);
			Assert.Equal(1, died);
			Assert.Equal(0f, Time.timeScale);
			EndGame end = EndGame.Instance;
			Assert.True(end.failGame.activeSelf);
			Assert.Equal("15 HP", end.textHealthLost.text);
			// a lost level pays nothing
			Assert.Equal(0, GameStatsGatherer.instance.coins);
		}

		[Fact]
		public void ThePauseButtonStopsTimeAndTheResumeButtonStartsItAgain()
		{
			PlayerScene.Load();
			int pauses = 0;
			// The handler is kept in a variable because only that same delegate instance can be
			// removed again from the static event.
			Action counted = () => pauses++;
			GUIEvents.eventPauseOn += counted;
			GameObject pause = MenuManager.Instance.transform.Find("Pause").gameObject;
			PausePanel panel = pause.GetComponent<PausePanel>();

			PlayerScene.Tap("PauseButton");
			GUIEvents.eventPauseOn -= counted;
			Assert.Equal(0f, Time.timeScale);
			Assert.True(pause.activeSelf);
			Assert.Equal(1, pauses);

			PlayerScene.Tap(panel.resume.transform);
			Assert.Equal(1f, Time.timeScale);
			Assert.False(SniperEngineGUI.instance.IsGamePaused);
			Assert.False(pause.activeSelf);
		}

		[Fact]
		public void InstantBulletsHitAlongTheViewCountOnlyHitsAndTheEndScreenGetsTheNumbers()
		{
			PlayerScene.Load();
			Gun gun = PlayerScene.Gun;
			((Bullet)gun.bulletPrefab).travelMode = Bullet.TravelMode.INSTANT;
			UnitBase stag = PlayerScene.UnitAhead("stag", 20f, false);
			// These components are added to the stag's hit effect so that the blood instances
			// spawned from it carry a BloodstainVelocityController to inspect.
			stag.unitHitEffect.gameObject.AddComponent<ParticleSystem>();
			stag.unitHitEffect.gameObject.AddComponent<BloodstainVelocityController>();

			Vector3 shot = CameraLook.instance.transform.forward;
			PlayerScene.Press("FireButton");
			PlayerScene.Release();
			// A body hit takes plain damage with no multiplier: 3 minus damage.
			Assert.Equal(3f - gun.damage, stag.health);
			// the hit's blood and the death's are thrown back along the shot (give or take its spread)
			BloodstainVelocityController[] blood = Array.FindAll(UnityEngine.Object.FindObjectsOfType<BloodstainVelocityController>(), b => b.transform.parent == null);
			Assert.Equal(2, blood.Length);
			foreach (BloodstainVelocityController b in blood)
				Assert.True((b.Velocity + shot).magnitude < 0.03f);

			// a shot into the ground counts, but as no hit
			Engine.SetMousePosition(new Vector3(400f, 300f, 0f));
			Engine.SetMouseButton(0, true);
			Frames(1);
			Engine.SetMousePosition(new Vector3(400f, 200f, 0f));
			Frames(2);
			Engine.SetMouseButton(0, false);
			Engine.Run(1f);
			PlayerScene.Press("FireButton");
			PlayerScene.Release();
			GameStatsGatherer stats = GameStatsGatherer.instance;
			// Two shots fired, one hit, no headshot.
			Assert.Equal(new[] { 2, 1, 0 }, new[] { stats.shotsFired, stats.shotsHitted, stats.hs });

			// the end screen shows once, with the level's numbers
			SniperEngineGUI.instance.ShowEndGameScreen(false);
			SniperEngineGUI.instance.ShowEndGameScreen(true);
			Frames(2);
			EndGame end = EndGame.Instance;
			Assert.True(end.failGame.activeSelf);
			// Accuracy is 1 hit of 2 shots, 50%, and one creature was killed.
			Assert.Equal(new[] { "50%", "2", "1", "0" }, new[] { end.textAccuracy.text, end.textRoundsFired.text, end.textCreaturesKilled.text, end.textHeadshots.text });
		}

		[Fact]
		public void AnEmptyClipReloadsByItselfAndEachAmmoModeTakesItsOwnRounds()
		{
			PlayerScene.Load();
			Gun gun = PlayerScene.Gun;
			// A short reload time keeps each one well inside the one-second runs below.
			gun.reloadTime = 0.5f;

			// the last round fired starts the reload; a full pocket gives a whole clip
			gun.ammoMode = Gun.AmmoMode.LIMITED_AMMO_AMOUNT;
			gun.currentAmmo = 1f;
			gun.currentPocketAmmo = 20f;
			PlayerScene.Press("FireButton");
			PlayerScene.Release();
			Assert.True(gun.isReloading);
			Engine.Run(1f);
			// Firing the last round empties the clip and starts the reload. The pocket's 20 then
			// fills the clip to 10 and keeps 10.
			Assert.Equal(new[] { 10f, 10f }, new[] { gun.currentAmmo, gun.currentPocketAmmo });

			// clips mode: a reload takes one of the clips, not the pocket's rounds; the zoom drops
			// for the reload and comes back
			gun.ammoMode = Gun.AmmoMode.LIMITED_CLIP_AMOUNT;
			gun.currentAmmo = 3f;
			gun.currentPocketAmmo = 5f;
			gun.currentClips = 1f;
			// Zoomed in before the reload, the view drops to 60 while reloading. Afterwards it is
			// back at 30, with the clip at 10, the pocket untouched at 5, and the clips count at
			// 0.
			PlayerScene.Tap("AimButton");
			PlayerScene.Tap("ReloadButton");
			Assert.Equal(60f, CameraLook.instance.camera.fieldOfView);
			Engine.Run(1f);
			Assert.Equal(new[] { 10f, 5f, 0f }, new[] { gun.currentAmmo, gun.currentPocketAmmo, gun.currentClips });
			Assert.Equal(30f, CameraLook.instance.camera.fieldOfView);

			// no clips left: no reload
			PlayerScene.Tap("ReloadButton");
			Assert.False(gun.isReloading);
		}

		[Fact]
		public void ARoundByRoundReloadLoadsARoundPerReloadClipAndEndsOnce()
		{
			PlayerScene.Load();
			Gun gun = PlayerScene.Gun;
			gun.reloadMode = Gun.ReloadMode.BULLET_BY_BULLET;
			// the start's gun: unlimited ammo and no before- or after-reload clip; its clip is full
			PlayerScene.Tap("ReloadButton");
			Assert.False(gun.isReloading);

			// from the pocket, with an after-reload clip; the aim taken once it ends stays
			Engine.AddClip(gun.GetComponent<Animation>(), "reload_after", 0.5f);
			gun.ammoMode = Gun.AmmoMode.LIMITED_AMMO_AMOUNT;
			// Round by round, 8 plus two rounds fills the clip to 10, taking two of the pocket's
			// 5.
			gun.currentAmmo = 8f;
			gun.currentPocketAmmo = 5f;
			PlayerScene.Tap("ReloadButton");
			Assert.True(gun.isReloading);
			// Levels.Until waits up to 3 s for the reload to end and reports whether it did.
			Assert.True(Levels.Until(() => !gun.isReloading, 3f));
			Assert.Equal(new[] { 10f, 3f }, new[] { gun.currentAmmo, gun.currentPocketAmmo });
			// An aim taken after the reload has ended must hold at 30.
			PlayerScene.Tap("AimButton");
			Assert.Equal(30f, CameraLook.instance.camera.fieldOfView);
		}

		[Fact]
		public void AnInstantBulletHurtsAUnitStruckOnItsOwnCollider()
		{
			PlayerScene.Load();
			Gun gun = PlayerScene.Gun;
			((Bullet)gun.bulletPrefab).travelMode = Bullet.TravelMode.INSTANT;
			// the unit's own collider, before its body and with no body part, on the units' layer
			UnitBase stag = PlayerScene.UnitAhead("stag", 20f, false);
			// On the Unit layer, with its capsule centre moved ahead of the body, the unit's own
			// collider is what the instant bullet meets.
			stag.gameObject.layer = LayerMask.NameToLayer("Unit");
			stag.GetComponent<CapsuleCollider>().center = new Vector3(0f, 1f, -1.5f);

			PlayerScene.Press("FireButton");
			PlayerScene.Release();
			Assert.Equal(3f - gun.damage, stag.health);
		}

		[Fact]
		public void PointersShowOnlyOverUnitsInViewWhenThePointerRunsAfterItsSlots()
		{
			PlayerScene.Load();
			PointerObject[] slots = Pointer.instance.pointerObjects;
			// A second Pointer, created later and sharing the first one's slots, decides the icons
			// last.
			new GameObject("LatePointer").AddComponent<Pointer>().pointerObjects = slots;
			UnitBase ahead = PlayerScene.UnitAhead("stag", 20f);
			// The second stag stands 20 m behind the view, so its icon must stay off while the one
			// ahead shows.
			UnitBase behind = PlayerScene.UnitAhead("stag", -20f);
			Frames(2);

			Assert.True(Array.Find(slots, p => p.myUnit == ahead).myIcon.enabled);
			Assert.False(Array.Find(slots, p => p.myUnit == behind).myIcon.enabled);
		}

		[Fact]
		public void HitsAndPoisonPickOnlyTheHitClipsTheListHas()
		{
			PlayerScene.Load();
			PlayerController player = PlayerController.instance;
			// a direct hit (a lagomorph's) with one hit clip
			player.takeHitsSounds.Add(new AudioClip());
			for (int i = 0; i < 3; i++) player.TakeDamageLagomorph(1f);
			Assert.Equal(0.7f, player.healthText.bar.localScale.x, 3);

			// poison, timed then endless, with five clips: none of them is poison's, it ticks on
			for (int i = 0; i < 4; i++) player.takeHitsSounds.Add(new AudioClip());
			// With five clips in the list, the timed poison takes health from 7 to 5 over three
			// seconds, and the endless poison then takes it from 5 to 3 over the next three.
			player.TakeDamageOverTime(2f, 2f);
			Engine.Run(3f);
			Assert.Equal(5f, player.health);
			player.TakeDamageOverTimeInfinite(10f);
			Engine.Run(3f);
			Assert.Equal(3f, player.health);
		}

		[Fact]
		public void AnEndingBaitSendsItsUnitsBackAndItsGasFadesOutBeforeItGoes()
		{
			ShopCont.Instance.FoundItem(Items.MEATBOX).BuyOne(1);
			IAP.StoreManager.Instance.AddGameItems(IAP.GameItemID.MEATBOX, 1);
			PlayerScene.Load();
			// The gas prefab gets a particle system and a BaitParticleController and is set on the
			// bait prefab's Bait2, so a thrown meat spawns it.
			GameObject gas = Engine.CreatePrefab("Gas");
			gas.AddComponent<ParticleSystem>();
			gas.AddComponent<BaitParticleController>();
			WeaponsController.instance.baitThrower.baitPrefab.GetComponent<Bait2>().baitGasParticlePrefab = gas;
			UnitBase stag = PlayerScene.UnitAhead("stag", 8f);

			// The meat power-up is used directly, not through a key or slot.
			PowerUps.powerups[PowerUpType.MEAT].Use();
			Engine.Run(1f);
			Assert.Equal(AIAction.GO_TO_BAIT, stag.aiAction);
			BaitParticleController cloud = UnityEngine.Object.FindObjectOfType<BaitParticleController>();
			Assert.True(cloud.GetComponent<ParticleSystem>().enableEmission);

			Engine.Run(5f);
			Assert.Equal(AIAction.ATTACKING, stag.aiAction);
			// Unity's == against null is used because it also reports destroyed objects as null.
			// After 5 s the cloud still exists but has stopped emitting, and 8 s later it is
			// destroyed.
			Assert.True(cloud != null);
			Assert.False(cloud.GetComponent<ParticleSystem>().enableEmission);
			Engine.Run(8f);
			Assert.True(cloud == null);
			Assert.Null(UnityEngine.Object.FindObjectOfType<Bait2>());
		}

		[Fact]
		public void PausedTheGunIsSilentAndThePauseMenusRestartOpenTheSettingsAndQuit()
		{
			// Registering the menu scene lets "quit to menu" load a scene that holds a MenuRoot
			// object.
			Engine.RegisterScene(UnitySceneManager.MenuSceneName, () => new GameObject("MenuRoot"));
			PlayerScene.Load();
			GameObject pause = MenuManager.Instance.transform.Find("Pause").gameObject;
			PausePanel panel = pause.GetComponent<PausePanel>();

			// after the tutorial, the back key pauses from two seconds in; a paused gun does not fire
			Engine.Run(1f);
			Key(KeyCode.Escape);
			Assert.True(SniperEngineGUI.instance.IsGamePaused);
			// While paused, pressing fire adds no shot to the stats.
			PlayerScene.Press("FireButton");
			PlayerScene.Release();
			Assert.Equal(0, GameStatsGatherer.instance.shotsFired);
			Engine.Run(1f);
			Key(KeyCode.Escape);
			Assert.False(SniperEngineGUI.instance.IsGamePaused);
			Assert.Equal(1f, Time.timeScale);

			PlayerScene.Tap("PauseButton");
			PlayerScene.Tap(panel.setup.transform);
			Assert.True(MenuManager.Instance.transform.Find("SettingsGame").gameObject.activeSelf);
			MenuManager.Instance.CloseMenu("SettingsGame");
			// After the restart, the old HUD reads as destroyed, level 3 is loaded again, and time
			// runs at 1.
			SniperEngineGUI oldHud = SniperEngineGUI.instance;
			PlayerScene.Tap(panel.restart.transform);
			Frames(5);
			Assert.True(oldHud == null);
			Assert.Equal(3, GameData.levelNumber);
			Assert.Equal(1f, Time.timeScale);

			// the QButton pause window: resume, then quit to the menu
			Engine.Run(1f);
			PlayerScene.Tap("PauseButton");
			// The window stays inactive while its buttons are assigned. Unity runs Awake on an
			// inactive object's components only once it is activated, so the component starts with
			// its buttons in place.
			GameObject window = new GameObject("PauseWindow");
			window.SetActive(false);
			window.transform.parent = SniperEngineGUI.instance.gui.transform;
			PauseWindowGUI windowGui = window.AddComponent<PauseWindowGUI>();
			QButton[] buttons = new QButton[5];
			for (int i = 0; i < 5; i++)
			{
				buttons[i] = Gui.Button<QButton>("PauseWindowButton" + i, window.transform, new Vector3(-2f + i, 2f, 0f));
			}
			windowGui.unpauseButton = buttons[0];
			windowGui.restartButton = buttons[1];
			windowGui.quitToMenuButton = buttons[2];
			windowGui.helpButton = buttons[3];
			windowGui.setupButton = buttons[4];
			window.SetActive(true);
			Frames(1);
			// Button 0 resumes the game, and button 2 quits to the Menu scene.
			PlayerScene.Tap(buttons[0].transform);
			Assert.False(SniperEngineGUI.instance.IsGamePaused);
			PlayerScene.Tap(buttons[2].transform);
			Assert.Equal("Menu", UnitySceneManager.CurrentSceneName);
			Assert.NotNull(GameObject.Find("MenuRoot"));
		}

		/// <summary>
		/// A key is held for one frame and then released for one frame.
		/// </summary>
		static void Key(KeyCode key)
		{
			Engine.SetKey(key, true);
			Frames(1);
			Engine.SetKey(key, false);
			Frames(1);
		}
	}
}
