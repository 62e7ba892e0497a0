using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Start
{
	/// <summary>
	/// What the level scenes and their prefabs hold, written out in place of the missing scene files:
	/// each level scene's root with its SniperLevelInitializer, the "BaseGameElements" prefabs with the
	/// managers a level uses, the player's vehicle, guns and HUD, and the unit prefabs the spawn ids
	/// name. No art: objects carry the components and fields the scripts use.
	/// </summary>
	public static class LevelScene
	{
		/// <summary>Spawn id, unit class and the unitName the kill events count it by.</summary>
		public static readonly string[,] Units =
		{
			{ "zombie", "ZombieNew", "zombie" }, { "Zombie", "ZombieNew", "zombie" },
			{ "stag", "Stag", "Stag" }, { "stagFinal", "StagFinal", "Stag" }, { "stagRacer", "StagRacer", "stagRacer" },
			{ "boar", "Boar", "boar" }, { "boarFinal", "BoarFinal", "boar" },
			{ "wolf", "SeekingUnit", "wolf" }, { "wolfFinal", "SeekingUnit", "wolf" }, { "wolfWhite", "SeekingUnit", "wolfWhite" },
			{ "bear", "Bear", "bear" }, { "bearFinal1", "BearFinal", "bear" }, { "bearWhite", "BearFinal", "bearWhite" },
			{ "deer", "Dear", "deer" }, { "deerFinal", "DeerFinal", "deer" }, { "deerRacer", "DeerRacer", "deerRacer" },
			{ "unicorn", "Unicorn", "Unicorn" }, { "unicornRacer", "UnicornRacer", "unicornRacer" },
			{ "centaur", "Centaur", "Centaur" }, { "cerberusFinal", "Cerberus", "cerberus" }, { "cerberusRacer", "CerberusRacer", "cerberusRacer" },
			{ "manbearpig", "ManBearPig", "manbearpig" }, { "boulder", "Boulder", "Boulder" },
			{ "lagomorph", "Lagomorph", "Lagomorph" }, { "Lagomorph", "Lagomorph", "Lagomorph" },
			{ "deergantua", "Deergantua", "Deergantua" }, { "Deergantua", "Deergantua", "Deergantua" },
			{ "bloodger", "Bloodger", "bloodger" }, { "beaverFinal", "BeaverFinal", "beaver" }, { "beaverNew", "Beaver", "beaver" },
			{ "duckFinal", "DuckNew", "duck" }
		};

		/// <summary>The scenes GameData.LoadLevel loads.</summary>
		static readonly string[] levelScenes =
		{
			"DF_Hill", "DF_bridge_cloudy", "DF_bridge_foggy", "DF_bridge_snow", "DF_bridge_sunny",
			"DF_cloudy", "DF_foggy", "DF_hill", "DF_lake_cloudy_v2", "DF_road_cloudy", "DF_road_cloudy_v2",
			"DF_road_foggy", "DF_road_sunny", "DF_snow", "DF_sunny", "DF_train_cloudy", "DF_train_foggy",
			"DF_train_snow", "DF_train_sunny", "ZDH_scene_autumn_road_RACER",
			"ZDH_scene_autumn_road_RACER_DAY", "ZDH_scene_autumn_road_RACER_END",
			"ZDH_scene_foggy_new_CutScene_NIGHT"
		};

		/// <summary>Registers every level scene's set-up and the prefabs they load.</summary>
		public static void Register()
		{
			foreach (string scene in levelScenes)
				Engine.RegisterScene(scene, BuildLevelRoot);
			// the prologue's scene also holds the rescuers' Land Rover the closing film brings in
			Engine.RegisterScene("ZDH_scene_foggy_new_CutScene_NIGHT", () =>
			{
				BuildLevelRoot();
				GameObject rescue = new GameObject("LandroverRescu");
				rescue.SetActive(false);
				new GameObject("Prolog").AddComponent<PrologAnimator>().goLandroverRescu = rescue;
			});
			foreach (string name in new[] { "BaseGameElements", "BaseGameElementsLR", "BaseGameElementsPickup", "BaseGameElementsRacer" })
				Engine.RegisterResource("SniperEngine/Prefabs/" + name, BaseGameElements(name));
			Engine.RegisterResource("SniperEngine/Prefabs/HeadShotBar", HeadShotBarPrefab());
			Engine.RegisterResource("SniperEngine/Prefabs/HealthBar", HealthBarPrefab("HealthBar", typeof(HealthBar)));
			Engine.RegisterResource("SniperEngine/Prefabs/ProtectedHealthBar", HealthBarPrefab("ProtectedHealthBar", typeof(ProtectedHealthBar)));
			foreach (string lvl in new[] { "0", "1", "2", "3", "Pickup", "LR" })
				Engine.RegisterResource("SniperEngine/Prefabs/Pickup/Pickup_lvl_" + lvl, PickupPrefab("Pickup_lvl_" + lvl));
			foreach (WeaponType weapon in Enum.GetValues(typeof(WeaponType)))
			{
				string prefab = WeaponsDefinitions.WeaponTypeToPrefabName(weapon);
				if (!string.IsNullOrEmpty(prefab))
					Engine.RegisterResource("SniperEngine/Prefabs/Weapons/" + prefab, GunPrefab(prefab));
			}
			for (int i = 0; i < Units.GetLength(0); i++)
				Engine.RegisterResource("SniperEngine/Prefabs/NewZombies/" + Units[i, 0], UnitPrefab(Units[i, 0], Units[i, 1], Units[i, 2]));
			// the game's first scene: the intro film, with the level's elements and the intro's dimmers
			Engine.RegisterScene(IntroScene, () => new GameObject("IntroRoot").AddComponent<IntroLevelInitializer>());
			GameObject intro = BaseGameElements("IntroLevelGameElements");
			Dimmers<DimmManagerIntro>(intro).name = "DimmersIntro";
			Engine.RegisterResource("SniperEngine/Prefabs/IntroLevelGameElements", intro);
		}

		/// <summary>The scene the game starts in.</summary>
		public const string IntroScene = "Intro";

		/// <summary>
		/// A new player has no gun until the shop tutorial: levels other than 0, 1, 22 and 31 take
		/// the equipped guns. The player is past the tutorial; with no gun equipped, the player gets
		/// what the tutorial leaves: its coins, the VETERAN bought with them and equipped.
		/// </summary>
		public static void NewPlayerAfterTutorial()
		{
			GameData.WasTutorial = true;
			foreach (ItemGame item in ShopCont.Instance.FindItemsInEquipment())
				if (item.itemType == ItemsType.Guns) return;
			IAP.StoreManager.Instance.SetCurrencyCount(5500);
			IAP.StoreManager.Instance.CurrencyPurchase(IAP.IAPItemID.iap_unlock_car_19);
			ShopCont.Instance.FoundItem(Items.VETERAN).IsInEquipment = true;
		}

		/// <summary>The level scene itself: the ground, the level's extra elements (the protected van,
		/// Land Rover or egg...), and its initializer, which brings in the base prefab.</summary>
		static void BuildLevelRoot()
		{
			GameObject root = new GameObject("LevelRoot");
			root.SetActive(false);
			GameObject ground = new GameObject("Ground");
			ground.layer = LayerMask.NameToLayer("Ground");
			ground.transform.position = new Vector3(0f, -0.5f, 0f);
			ground.AddComponent<BoxCollider>().size = new Vector3(4000f, 1f, 4000f);
			List<AdditionalLevelElement> elements = new List<AdditionalLevelElement>();
			foreach (AdditionalLevelElementType type in Enum.GetValues(typeof(AdditionalLevelElementType)))
			{
				if (type == AdditionalLevelElementType.NONE) continue;
				GameObject element = new GameObject(type.ToString());
				element.transform.parent = root.transform;
				element.transform.localPosition = new Vector3(PlayerSpot(GameData.levelNumber) * 200f, 0f, 8f);
				if (type != AdditionalLevelElementType.Hood && type != AdditionalLevelElementType.NotProtected)
					Protected(element);
				elements.Add(new AdditionalLevelElement { elementType = type, objects = new[] { element.transform } });
			}
			root.AddComponent<SniperLevelInitializer>().elements = elements.ToArray();
			root.SetActive(true);
		}

		/// <summary>The player position (of the base elements' PlayerPositions, 200 m apart) where the
		/// level puts the player: its protected element stands 8 m in front of it.</summary>
		static int PlayerSpot(int level)
		{
			switch (level)
			{
				case 4: return 1;
				case 7: case 14: case 28: case 30: return 4;
				case 17: case 21: return 5;
				default: return 0;
			}
		}

		/// <summary>What the units besiege instead of the player: health and points to attack it from.</summary>
		static void Protected(GameObject element)
		{
			element.AddComponent<NavMeshAgent>().enabled = false;
			element.AddComponent<BoxCollider>().size = new Vector3(2f, 2f, 4f);
			ProtectedObject protectedObject = element.AddComponent<ProtectedObject>();
			protectedObject.unitName = element.name;
			protectedObject.health = 20f;
			protectedObject.attackPoints = new List<UnitAttackPoint>();
			for (int i = 0; i < 4; i++)
			{
				GameObject point = new GameObject("AttackPoint" + i);
				point.transform.parent = element.transform;
				point.transform.localPosition = Quaternion.Euler(0f, i * 90f, 0f) * new Vector3(0f, 0f, 3f);
				protectedObject.attackPoints.Add(point.AddComponent<UnitProtectAttackPoint>());
			}
			Fill(protectedObject, element);
		}

		// ---- the base game elements ----

		static GameObject BaseGameElements(string name)
		{
			GameObject root = Engine.CreatePrefab(name);

			Add<GameEventsManager>(Child(root, "GameEventsManager")).startingEvents = new List<GameEvent>();
			Add<GameStatsGatherer>(Child(root, "GameStatsGatherer"));

			// where the player stands, with the lines enemies come from
			GameObject positions = Child(root, "PlayerPositions");
			PlayerPosition[] playerPositions = new PlayerPosition[6];
			for (int i = 0; i < playerPositions.Length; i++)
			{
				GameObject p = Child(positions, "Position" + i);
				p.transform.localPosition = new Vector3(i * 200f, 0f, 0f);
				playerPositions[i] = Add<PlayerPosition>(p);
				playerPositions[i].spawnLines = new[] { SpawnLine(p, "LineNorth", 60f), SpawnLine(p, "LineEast", 70f) };
			}
			GameObject pickupController = Child(root, "PickupController");
			Add<PickupController>(pickupController).playerPositions = playerPositions;

			GameObject spawner = Child(root, "Spawner");
			Add<Spawner>(spawner);
			for (int i = 0; i < 4; i++)
				Child(spawner, "Point" + i).transform.localPosition = Quaternion.Euler(0f, i * 90f, 0f) * new Vector3(0f, 0f, 50f);

			// the player: health, the view and the guns
			GameObject player = Child(root, "Player");
			PlayerController pc = Add<PlayerController>(player);
			pc.takeHitsSource = Add<AudioSource>(Child(player, "TakeHits"));
			pc.carHitsSource = Add<AudioSource>(Child(player, "CarHits"));
			pc.takeHitsSounds = new List<AudioClip>();
			pc.carHitsSounds = new List<AudioClip>();
			Add<InputController>(player);
			Add<KeyboardController>(player);

			GameObject view = Child(player, "PlayerCamera");
			view.tag = "MainCamera";
			view.transform.localPosition = new Vector3(0f, 2f, 0f);
			Camera camera = Add<Camera>(view);
			CameraLook look = Add<CameraLook>(view);
			look.camera = camera;
			ZoomController zoom = Add<ZoomController>(view);
			zoom.crosshairs = new[] { Add<CrosshairBase>(Child(view, "Crosshair0")), Add<CrosshairBase>(Child(view, "Crosshair1")) };
			WeaponsController weapons = Add<WeaponsController>(Child(view, "Weapons"));
			GameObject thrower = Child(view, "BaitThrower");
			BaitThrower baitThrower = Add<BaitThrower>(thrower);
			baitThrower.bait = Child(thrower, "Hand").transform;
			baitThrower.baitPrefab = BaitPrefab();
			weapons.baitThrower = baitThrower;

			// the HUD and its menus
			GameObject hud = Child(root, "HUD");
			GameObject guiCamera = Child(hud, "GUICamera");
			guiCamera.transform.localPosition = new Vector3(0f, 0f, -10f);
			Camera guiCam = Add<Camera>(guiCamera);
			guiCam.orthographic = true;
			Add<QGUIManager>(hud).GUICamera = guiCam;
			Add<GUICamera>(guiCamera).camera = guiCam;
			Add<ButtonManager>(hud).InputCameras = new List<Camera> { guiCam };
			SniperEngineGUI gui = Add<SniperEngineGUI>(hud);
			gui.gui = Child(hud, "GUI");
			gui.crosshairGUI = Child(hud, "CrosshairGUI");
			gui.cinematicGUI = Child(hud, "CinematicGUI");
			gui.cinematicGUI.SetActive(false);
			gui.timeCounter = Add<exSpriteFont>(Child(hud, "TimeCounter"));
			gui.hpMonitor = Add<exSpriteFont>(Child(hud, "HPMonitor"));
			string[] hudButtons = { "FireButton", "AimButton", "ReloadButton", "PauseButton", "SwapButton" };
			for (int i = 0; i < hudButtons.Length; i++)
			{
				GameObject b = Child(gui.gui, hudButtons[i]);
				b.transform.localPosition = new Vector3(7f, -4f + i * 1.5f, 0f);
				Add<BoxCollider>(b);
				Add<QButton>(b);
			}
			HitView hitView = Add<HitView>(hud);
			Fill(hitView, hud);
			pc.healthText = HPBar<HPBar>(hud, "HealthBar");
			pc.healthCarText = HPBar<HPBarCar>(hud, "CarHealthBar");
			Pointer pointer = Add<Pointer>(Child(hud, "Pointer"));
			pointer.pointerObjects = new PointerObject[5];
			for (int i = 0; i < pointer.pointerObjects.Length; i++)
			{
				pointer.pointerObjects[i] = Add<PointerObject>(Child(pointer.gameObject, "Pointer" + i));
				pointer.pointerObjects[i].myIcon = Add<SpriteRenderer>(pointer.pointerObjects[i].gameObject);
			}
			Radar radar = Add<Radar>(Child(hud, "Radar"));
			radar.blipPrefab = Child(radar.gameObject, "Blip").transform;
			DialogController dialogs = Add<DialogController>(Child(hud, "Dialogs"));
			dialogs.portraits = new Sprite[0];
			dialogs.dialogsDisplay = new List<DialogDisplay>();
			for (int i = 0; i < 3; i++)
			{
				GameObject panel = Child(dialogs.gameObject, "Dialog" + i);
				panel.SetActive(false);
				dialogs.dialogsDisplay.Add(new DialogDisplay { parent = panel, text = Add<TMPro.TextMeshPro>(panel), portraitRenderer = Add<SpriteRenderer>(Child(panel, "Portrait")) });
			}

			GameObject menus = Child(hud, "Menus");
			Add<MenuManager>(menus);
			Window(menus, "Loading", MenuWindowType.IndependentWindow);
			GameObject pause = Window(menus, "Pause", MenuWindowType.PopupWindow);
			PausePanel pausePanel = Add<PausePanel>(pause);
			Fill(pausePanel, pause);
			Tappable(pausePanel.exit, pausePanel.resume, pausePanel.restart, pausePanel.help, pausePanel.setup);
			Window(menus, "SettingsGame", MenuWindowType.PopupWindow);
			// the end screens live on the menus, their parts in the windows they open
			GameObject endScreen = Window(menus, "EndScreen", MenuWindowType.NormalWindow);
			EndGame endGame = Add<EndGame>(menus);
			Fill(endGame, endScreen);
			endGame.stars = Children(endScreen, "Star", 3);
			endGame.starsAnimated = Children(endScreen, "StarAnimated", 3);
			endGame.starAnimations = Array.ConvertAll(endGame.starsAnimated, s => Add<GameObjectAnimation>(s));
			EndGameSurvival endGameSurvival = Add<EndGameSurvival>(menus);
			Fill(endGameSurvival, Window(menus, "SurvivalEndScreen", MenuWindowType.NormalWindow));
			Tappable(endGame.HomeButton, endGame.playAgain, endGame.nextMission);
			Tappable(endGameSurvival.HomeButton, endGameSurvival.playAgain, endGameSurvival.map);
			// what the end screens open next: the mission map and each level's briefing and closing info
			Window(menus, "MissionMap", MenuWindowType.NormalWindow);
			Window(menus, "Survival", MenuWindowType.NormalWindow);
			for (int i = 0; i < 32; i++)
			{
				Window(menus, "Info" + i, MenuWindowType.PopupWindow);
				Window(menus, "InfoEnd" + i, MenuWindowType.PopupWindow);
			}
			Add<BackButtonHandler>(menus);

			// music, weather and cinematics
			GameObject music = Child(root, "Music");
			MusicController mc = Add<MusicController>(music);
			mc.calmMusicSource = Add<AudioSource>(Child(music, "Calm"));
			mc.ambientSource = Add<AudioSource>(Child(music, "Ambient"));
			mc.intensiveMusicSource = Add<AudioSource>(Child(music, "Intensive"));
			mc.bossAttackingSource = Add<AudioSource>(Child(music, "Boss"));
			mc.zombieAttackingSource = Add<AudioSource>(Child(music, "Zombie"));
			mc.intensiveMusic = new List<AudioClip> { Engine.CreateAudioClip("intensive", 60f) };
			mc.bossAttackingSounds = new List<AudioClip> { Engine.CreateAudioClip("boss", 60f) };
			mc.zombieAttackingSounds = new List<AudioClip> { Engine.CreateAudioClip("zombies", 60f) };
			mc.sources = new List<AudioSource>();
			// a calm track of each kind: the three normal ones, the night's and the car's
			mc.calmMusic = Array.ConvertAll((CalmMusic[])Enum.GetValues(typeof(CalmMusic)),
				m => new MusicController.CalmClips { calmMusicSound = m, calmMusicClip = Engine.CreateAudioClip(m.ToString(), 120f) });
			SniperSoundController sounds = Add<SniperSoundController>(Child(root, "Sounds"));
			sounds.clips = new AudioClip[0];
			sounds.newClips = new AudioClip[0];
			GameObject weather = Child(root, "Weather");
			Add<WeatherEffectsController>(weather);
			foreach (string effect in new[] { "SNOW", "FOG", "MOSCITOS", "SKY_LIGHTS", "CAR" })
				Child(weather, effect);
			GameObject rain = Child(root, "Rain");
			Add<RainController>(rain);
			Child(rain, "Drops");

			GameObject cinematics = Child(root, "Cinematics");
			CinematicCamera cinematic = Add<CinematicCamera>(cinematics);
			GameObject film = Child(cinematics, "FilmCamera");
			film.tag = "MainCamera";
			cinematic.cinematicCamera = Add<Camera>(film);
			// the films' clips, each ending in the event the film waits for
			Animator filmAnimator = Add<Animator>(film);
			foreach (string trigger in filmTriggers)
				Engine.AddParameterClip(filmAnimator, trigger, 3f).AddEvent(new AnimationEvent { time = 3f, functionName = "animationEnd" });
			cinematic.blackBeltCamera = Child(cinematics, "BlackBelts");
			cinematic.cinematicBlackBelts = new[] { Child(cinematic.blackBeltCamera, "Top").transform, Child(cinematic.blackBeltCamera, "Bottom").transform };
			Add<AnimationEventReciver>(film);
			// what the last-kill film shows flying and flashing
			cinematic.slowMotionBulletPrefab = Engine.CreatePrefab("SlowMotionBullet").transform;
			cinematic.slowMotionFireEffectPrefab = Engine.CreatePrefab("SlowMotionFireEffect").transform;
			Dimmers<DimmManager>(root);

			GameObject powerUps = Child(root, "PowerUps");
			PowerUps powerUpsComponent = Add<PowerUps>(powerUps);
			powerUpsComponent.texturesReference = new List<PowerUpTextureReference>();
			powerUpsComponent.PowerUpObject = new List<PowerUpObject>();
			powerUpsComponent.mediFlash = Add<ParticleSystem>(Child(powerUps, "MediFlash"));
			// the six HUD slots, typed by the equipped items and bites
			for (int i = 0; i < 6; i++)
			{
				GameObject slot = Child(gui.gui, "PowerUp" + i);
				slot.transform.localPosition = new Vector3(-7f, -4f + i * 1.5f, 0f);
				Add<BoxCollider>(slot);
				Add<QButton>(slot);
				powerUpsComponent.PowerUpObject.Add(new PowerUpObject { button = Add<PowerUpButton>(slot), icon = Add<SpriteRenderer>(slot), count = Add<exSpriteFont>(Child(slot, "Count")) });
			}
			RaceScene.Add(root, name);
			return root;
		}

		/// <summary>The triggers of the films that wait for their clip's end.</summary>
		static readonly string[] filmTriggers =
		{
			"INTRO", "LEVEL0", "PROLOG", "PROLOG_END", "LEVEL2", "LEVEL2_ZOMBIE", "PROLOG_RACER", "UNICORN",
			"CERBERUS", "MANBEARPIG", "BOULDER", "DEERGANTUA", "MARA", "LEVEL30", "LEVEL30END"
		};

		/// <summary>A dimmer for each DimmLayer, under a manager of type T.</summary>
		static T Dimmers<T>(GameObject root) where T : DimmManager
		{
			T dimm = Add<T>(Child(root, "Dimmers"));
			dimm.dimmers = new DimmManager.DimmerSlot[Enum.GetValues(typeof(DimmLayer)).Length];
			for (int i = 0; i < dimm.dimmers.Length; i++)
			{
				GameObject d = Child(dimm.gameObject, ((DimmLayer)i).ToString());
				Add<MeshFilter>(d).sharedMesh = new Mesh { colors = new Color[2] };
				Add<MeshRenderer>(d);
				DimmerTutorial dimmer = Add<DimmerTutorial>(d);
				dimmer.animationTime = 0.3f;
				dimmer.colorsDimm = new[] { Color.black, Color.black };
				dimmer.colorsTransparent = new[] { Color.clear, Color.clear };
				dimm.dimmers[i] = new DimmManager.DimmerSlot { dimmer = dimmer };
			}
			return dimm;
		}

		static Transform SpawnLine(GameObject position, string name, float distance)
		{
			GameObject line = Child(position, name);
			line.transform.localPosition = new Vector3(0f, 0f, distance);
			Child(line, "From").transform.localPosition = new Vector3(-30f, 0f, 0f);
			Child(line, "To").transform.localPosition = new Vector3(30f, 0f, 0f);
			return line.transform;
		}

		static T HPBar<T>(GameObject parent, string name) where T : HPBar
		{
			GameObject go = Child(parent, name);
			T bar = Add<T>(go);
			bar.bar = Child(go, "Bar").transform;
			bar.barSprite = Add<exSprite>(bar.bar.gameObject);
			return bar;
		}

		static GameObject Window(GameObject menus, string name, MenuWindowType type)
		{
			GameObject go = Child(menus, name);
			Add<MenuWindow>(go).windowType = type;
			go.SetActive(false);
			return go;
		}

		/// <summary>The buttons side by side across the screen, each with a collider to tap.</summary>
		static void Tappable(params Button[] buttons)
		{
			for (int i = 0; i < buttons.Length; i++)
			{
				buttons[i].transform.localPosition = new Vector3((i - buttons.Length / 2) * 3f, -3f, 0f);
				Add<BoxCollider>(buttons[i].gameObject);
			}
		}

		// ---- the vehicle, guns, baits ----

		static GameObject PickupPrefab(string name)
		{
			GameObject root = Engine.CreatePrefab(name);
			Pickup pickup = Add<Pickup>(root);
			Fill(pickup, root, "forAnimation", "attackPoints");
			pickup.forAnimation = new List<Transform>();
			pickup.attackPoints = new List<UnitAttackPoint>();
			pickup.firePoint.localPosition = new Vector3(0f, 2f, 0f);
			for (int i = 0; i < 4; i++)
			{
				GameObject point = Child(root, "AttackPoint" + i);
				point.transform.localPosition = Quaternion.Euler(0f, i * 90f, 0f) * new Vector3(0f, 0f, 3f);
				pickup.attackPoints.Add(Add<UnitAttackPoint>(point));
			}
			Add<BoxCollider>(root).size = new Vector3(2f, 2f, 4f);
			return root;
		}

		static GameObject GunPrefab(string name)
		{
			GameObject root = Engine.CreatePrefab(name);
			Animation anim = Add<Animation>(root);
			foreach (string clip in new[] { "fire", "reload", "idle1" })
				Engine.AddClip(anim, clip, 0.5f);
			Gun gun = Add<Gun>(root);
			gun.firePoint = Child(root, "FirePoint").transform;
			gun.zoomType = Gun.ZoomType.SNIPER_ZOOM;
			gun.zoomLevels = new List<float> { 60f, 30f, 15f };
			gun.zoomPosition = new Vector3(0f, -0.1f, 0.1f);
			gun.zoomCrosshairID = 1;
			gun.fireSound = new SoundDefinition();
			gun.reloadSound = new SoundDefinition();
			// a prefab of its own, so the bullets made from it are live objects; they fly
			Bullet bullet = Add<Bullet>(Engine.CreatePrefab(name + "Bullet"));
			bullet.travelMode = Bullet.TravelMode.FLY_OVER_TIME;
			bullet.speed = 200f;
			gun.bulletPrefab = bullet;
			// a hit picks one of these by index: neither may be empty
			gun.bulletPrefab.hitGroundSounds = new List<string> { "hit_ground" };
			gun.bulletPrefab.hitObjectSounds = new List<string> { "hit_object" };
			GranadeBaitLauncher launcher = Add<GranadeBaitLauncher>(root);
			launcher.blueGranade = launcher.redGranade = launcher.greenGranade = launcher.yellowGranade = GranadePrefab(name);
			return root;
		}

		static Transform BaitPrefab()
		{
			GameObject bait = Engine.CreatePrefab("Meat");
			Add<Rigidbody>(bait);
			Add<SphereCollider>(bait).radius = 0.2f;
			Add<Bait2>(bait);
			return bait.transform;
		}

		/// <summary>The bait grenade a gun launches; it lands and lures as the meat does.</summary>
		static Ammo GranadePrefab(string gun)
		{
			GameObject granade = Engine.CreatePrefab(gun + "BaitGranade");
			Add<Rigidbody>(granade);
			Add<SphereCollider>(granade).radius = 0.1f;
			BaitGranade bait = Add<BaitGranade>(granade);
			bait.type = BaitType.GRANATE;
			return bait;
		}

		static GameObject HeadShotBarPrefab()
		{
			GameObject root = Engine.CreatePrefab("HeadShotBar");
			Add<HeadShotBar>(root).anim = Add<GameObjectAnimation>(root);
			return root;
		}

		static GameObject HealthBarPrefab(string name, Type type)
		{
			GameObject root = Engine.CreatePrefab(name);
			Fill(root.AddComponent(type), root, "myUnit");
			return root;
		}

		// ---- the creatures ----

		/// <summary>A creature, wandering: its unit class on a body with an agent, an animator, a sound
		/// source, a body collider and renderer and a head collider; bullets find the parts on the
		/// "Unit" layer.</summary>
		public static GameObject UnitPrefab(string spawnId, string className, string unitName)
		{
			GameObject root = Engine.CreatePrefab(spawnId);
			Add<NavMeshAgent>(root).speed = 6f;
			// the attack clip lands its hit half way through; the death clip ends it
			Animator animator = Add<Animator>(root);
			Engine.AddParameterClip(animator, "attack", 1f).AddEvent(new AnimationEvent { time = 0.5f, functionName = "AttackEffect" });
			Engine.AddParameterClip(animator, "death", 1f);
			Add<AudioSource>(root);
			Add<CapsuleCollider>(root);
			UnitBase unit = (UnitBase)root.AddComponent(Type.GetType(className + ", Game"));
			unit.aiAction = AIAction.WANDERING;
			unit.unitName = unitName;
			unit.health = 3f;
			unit.damage = 1f;
			unit.preyValue = 10;
			unit.preyValueSurvival = 5;
			GameObject body = Child(root, "Body");
			body.layer = LayerMask.NameToLayer("Unit");
			body.transform.localPosition = new Vector3(0f, 1f, 0f);
			Add<BoxCollider>(body).size = new Vector3(1f, 1f, 2f);
			Add<MeshRenderer>(body);
			UnitBodyPart bodyPart = Add<UnitBodyPart>(body);
			bodyPart.damageMultiplier = 1f;
			GameObject head = Child(root, "Head");
			head.layer = LayerMask.NameToLayer("Unit");
			head.transform.localPosition = new Vector3(0f, 1.8f, 1.2f);
			Add<SphereCollider>(head).radius = 0.3f;
			UnitBodyPart headPart = Add<UnitBodyPart>(head);
			headPart.damageMultiplier = 10f;
			// the blood a death throws back along the hit
			GameObject blood = Engine.CreatePrefab(spawnId + "Blood");
			Add<ParticleSystem>(blood);
			Add<BloodstainVelocityController>(blood);
			unit.unitDeathEffect = blood.transform;
			Fill(unit, root);
			return root;
		}

		// ---- building blocks ----

		/// <summary>A child object: part of the prefab, or of the scene when the parent is in it.</summary>
		public static GameObject Child(GameObject parent, string name)
		{
			if (Engine.IsPrefab(parent)) return Engine.CreatePrefabChild(parent, name);
			GameObject go = new GameObject(name);
			go.transform.SetParent(parent.transform, false);
			return go;
		}

		static GameObject[] Children(GameObject parent, string name, int count)
		{
			GameObject[] list = new GameObject[count];
			for (int i = 0; i < count; i++) list[i] = Child(parent, name + i);
			return list;
		}

		public static T Add<T>(GameObject go) where T : Component
		{
			return go.AddComponent<T>();
		}

		/// <summary>As the scene would have it wired: every public reference still empty gets an object
		/// of its own under the given parent, named after the field (with the component the field's
		/// type asks for), and every list an empty list.</summary>
		public static void Fill(Component component, GameObject under, params string[] skip)
		{
			for (Type t = component.GetType(); t != null && t.Assembly != typeof(Component).Assembly; t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
				{
					if (Array.IndexOf(skip, f.Name) >= 0 || f.GetValue(component) != null) continue;
					Type type = f.FieldType;
					if (type == typeof(GameObject))
						f.SetValue(component, Child(under, f.Name));
					else if (type == typeof(Transform))
						f.SetValue(component, Child(under, f.Name).transform);
					else if (typeof(Component).IsAssignableFrom(type) && !type.IsAbstract)
					{
						GameObject part = Child(under, f.Name);
						f.SetValue(component, part.AddComponent(type));
						// texts that count or animate show through a sprite font
						if (type == typeof(GameObjectAnimation) || typeof(DisplayItemCount).IsAssignableFrom(type))
							part.AddComponent<exSpriteFont>();
					}
					else if (type.IsArray && !type.GetElementType().IsValueType)
						f.SetValue(component, Array.CreateInstance(type.GetElementType(), 0));
					else if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
						f.SetValue(component, Activator.CreateInstance(type));
				}
			}
		}
	}
}
