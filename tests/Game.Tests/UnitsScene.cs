using Start;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Game.Tests
{
	/// <summary>A level's base elements without a level script (story level 2's numbers): the ground,
	/// the managers, the player standing at position 0 in the pickup, and the unit prefabs of
	/// LevelScene; nothing spawns on its own.</summary>
	public static class UnitsScene
	{
		public static void Build()
		{
			LevelScene.Register();
			Open();
		}

		/// <summary>The scene on prefabs already registered.</summary>
		public static void Open()
		{
			LevelScene.NewPlayerAfterTutorial();
			GameData.levelNumber = 2;
			GameData.SetupItems();
			GameObject ground = new GameObject("Ground");
			ground.layer = LayerMask.NameToLayer("Ground");
			ground.transform.position = new Vector3(0f, -0.5f, 0f);
			ground.AddComponent<BoxCollider>().size = new Vector3(4000f, 1f, 4000f);
			Object.Instantiate(Resources.Load("SniperEngine/Prefabs/BaseGameElements"));
			PickupController.instance.SetupPickup(0);
			Engine.Step(0.02f);
		}

		/// <summary>A unit of that spawn id, started, standing at the point.</summary>
		public static UnitBase Unit(string spawnId, Vector3 at)
		{
			UnitBase unit = Spawner.instance.SpawnUnit(spawnId);
			unit.transform.position = at;
			Engine.Step(0.02f);
			return unit;
		}
	}
}
