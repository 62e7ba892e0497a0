using ParkingGame.Settings;
using Start;
using UnityEngine;

namespace Game.Tests
{
	/// <summary>A level loaded as the start loads it (level 3 by default) and run until the gun is
	/// in and may fire, the HUD's buttons pressed through its GUI camera, and creatures put in
	/// the line of fire.</summary>
	public static class PlayerScene
	{
		public static Gun Gun { get { return WeaponsController.instance.currentWeapon; } }

		public static void Load(int level = 3)
		{
			LevelScene.Register();
			LevelScene.NewPlayerAfterTutorial();
			GameSettings.Instance.levelSettings.LevelName = "Level" + level.ToString("00");
			GameData.LoadLevel(level);
			// the gun comes in; the first shot waits a shoot delay from the start
			Engine.Run(1.2f);
		}

		/// <summary>The mouse pressed on a HUD button (and held until Release).</summary>
		public static void Press(string button)
		{
			Press(GameObject.Find(button).transform);
		}

		public static void Press(Transform b)
		{
			Vector3 p = QGUIManager.instance.GUICamera.WorldToScreenPoint(b.position);
			Engine.SetMousePosition(new Vector3(p.x, p.y, 0f));
			Engine.SetMouseButton(0, true);
			Engine.Step(0.02f);
		}

		public static void Release()
		{
			Engine.SetMouseButton(0, false);
			Engine.Step(0.02f);
		}

		/// <summary>A tap on a HUD button and the frames of its press animation.</summary>
		public static void Tap(string button)
		{
			Tap(GameObject.Find(button).transform);
		}

		public static void Tap(Transform button)
		{
			Press(button);
			Release();
			for (int i = 0; i < 20; i++) Engine.Step(0.02f);
		}

		/// <summary>A creature of the spawn id standing still so that the view's centre meets its
		/// head at the distance (or its body, lowered by the head's height above it).</summary>
		public static UnitBase UnitAhead(string spawnId, float distance, bool head = true)
		{
			Transform view = CameraLook.instance.transform;
			GameObject go = (GameObject)Object.Instantiate(Resources.Load("SniperEngine/Prefabs/NewZombies/" + spawnId));
			Transform part = go.transform.Find(head ? "Head" : "Body");
			go.transform.position = view.position + view.forward * distance - view.rotation * part.localPosition;
			go.transform.rotation = view.rotation;
			UnitBase unit = go.GetComponent<UnitBase>();
			unit.aiAction = AIAction.IDLE;
			Engine.Step(0.02f);
			return unit;
		}
	}
}
