using UnityEngine;

namespace Game.Tests
{
	/// <summary>The least of a level scene the debug panel, the back key and the level's end need:
	/// the player's view at the origin looking along +z (Camera.main), the HUD under the Gui
	/// fixture's camera moved to x = 1000 (HUD(x, y) is a point on it), the HUD script, the player,
	/// the pickup, the spawner (units appear at (0, 0, 20)), the radar and the monster prefabs the
	/// debug panel spawns by name.</summary>
	public static class DebugLevelScene
	{
		public static readonly string[] Monsters = { "deerFinal", "stagFinal", "boarFinal", "cerberusFinal", "wolfFinal",
			"duckFinal", "bearFinal1", "beaverFinal", "bloodger", "boulder", "centaur", "lagomorph", "unicorn", "Deergantua", "manbearpig" };

		public static SniperEngineGUI hud;

		public static Vector3 HUD(float x, float y)
		{
			return new Vector3(1000f + x, y, 0f);
		}

		public static void Build()
		{
			Gui.Build();
			Gui.camera.tag = "Untagged";
			Gui.camera.transform.position = new Vector3(1000f, 0f, -10f);
			new GameObject("QGUIManager").AddComponent<QGUIManager>().GUICamera = Gui.camera;

			GameObject eye = new GameObject("Main Camera");
			eye.tag = "MainCamera";
			eye.AddComponent<Camera>();
			eye.AddComponent<CameraLook>();
			new GameObject("Input").AddComponent<InputController>();

			new GameObject("Stats").AddComponent<GameStatsGatherer>();
			GameObject hudRoot = MenusScene.Child("HUD", Gui.menus.transform);
			hudRoot.SetActive(false);
			hud = hudRoot.AddComponent<SniperEngineGUI>();
			hud.gui = MenusScene.Child("Gui", hudRoot.transform);
			hud.crosshairGUI = MenusScene.Child("Crosshair", hudRoot.transform);
			hud.cinematicGUI = MenusScene.Child("Cinematic", hudRoot.transform);
			hud.timeCounter = MenusScene.Text("Time", hudRoot.transform);
			hud.hpMonitor = MenusScene.Text("HP", hudRoot.transform);
			hudRoot.SetActive(true);
			Gui.Window("Pause", MenuWindowType.PopupWindow);

			new GameObject("Player").AddComponent<PlayerController>();
			new GameObject("PickupController").AddComponent<PickupController>().pickup = new GameObject("Pickup").AddComponent<Pickup>();
			GameObject spawner = new GameObject("Spawner");
			spawner.transform.position = new Vector3(0f, 0f, 20f);
			spawner.AddComponent<Spawner>().spawnMode = Spawner.SpawnMode.NONE;

			GameObject radar = new GameObject("Radar");
			radar.SetActive(false);
			radar.AddComponent<Radar>().blipPrefab = Engine.CreatePrefab("Blip").transform;
			radar.SetActive(true);

			GameObject bar = Engine.CreatePrefab("HeadShotBar");
			bar.AddComponent<HeadShotBar>();
			Engine.RegisterResource("SniperEngine/Prefabs/HeadShotBar", bar);
			foreach (string name in Monsters)
			{
				GameObject prefab = Engine.CreatePrefab(name);
				prefab.AddComponent<NavMeshAgent>();
				prefab.AddComponent<BoxCollider>();
				prefab.AddComponent<AudioSource>();
				prefab.AddComponent<UnitBase>().unitName = name;
				Engine.RegisterResource("SniperEngine/Prefabs/NewZombies/" + name, prefab);
			}
		}
	}
}
