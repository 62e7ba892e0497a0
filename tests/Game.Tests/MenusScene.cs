using System.Collections.Generic;
using UnityEngine;

namespace Game.Tests
{
	/// <summary>The menu scene's mission and survival screens, built on the Gui fixture: objects are
	/// made inactive and filled before their window first opens, as a scene's inspector would.</summary>
	public static class MenusScene
	{
		public static GameObject Child(string name, Transform parent)
		{
			GameObject go = new GameObject(name);
			go.transform.parent = parent;
			return go;
		}

		public static exSpriteFont Text(string name, Transform parent)
		{
			return Child(name, parent).AddComponent<exSpriteFont>();
		}

		/// <summary>The "Survival" window: an arena button per location at (x, -3) for x = location - 4,
		/// each arena at difficulty location % 3 + 1, and the "SurvivalBriefing" window over it (an
		/// independent window: the back key closes it as the briefing, not as a popup) whose start
		/// button (at (0, 2)) loads the current arena.</summary>
		public static Survival SurvivalScreen()
		{
			MenuWindow window = Gui.Window("Survival");
			Survival survival = window.gameObject.AddComponent<Survival>();
			survival.panel = Child("Arenas", window.transform);
			survival.arenaName = Text("ArenaName", window.transform);
			survival.levelsParent = Child("Levels", window.transform).transform;
			for (int level = 1; level <= 3; level++)
				Child("Level" + level, survival.levelsParent).AddComponent<SurvivalLevel>().level = level;
			survival.arenas = new List<Survival.ArenaParameters>();
			for (int i = 0; i < 10; i++)
			{
				Survival.ArenaParameters arena = new Survival.ArenaParameters();
				arena.location = (Locations)i;
				arena.name = "ARENA " + (char)('A' + i);
				arena.level = i % 3 + 1;
				arena.button = Gui.Button<Button>("Arena" + i, survival.panel.transform, new Vector3(i - 4, -3f, 0f));
				survival.arenas.Add(arena);
			}

			MenuWindow briefing = Gui.Window("SurvivalBriefing", MenuWindowType.IndependentWindow);
			Button start = Gui.Button<Button>("Start", briefing.transform, new Vector3(0f, 2f, 0f));
			start.gameObject.AddComponent<LoadTestSceneButtonCommand>();
			Text("Label", start.transform);
			return survival;
		}

		/// <summary>The "MissionMap" window with its briefing: a gun icon, an animal icon and a map part
		/// for each value named, difficulty icons 1-3, and the hunt button at (3, -3).</summary>
		public static MissionCheckOut MissionMap(Items[] guns, EnumAnimals[] animals, Locations[] parts)
		{
			MenuWindow window = Gui.Window("MissionMap");
			MissionCheckOut check = window.gameObject.AddComponent<MissionCheckOut>();
			check.name = Text("Name", window.transform);
			check.missionNumber = Text("Number", window.transform);
			check.situation_describe = Child("Situation", window.transform).AddComponent<TMPro.TextMeshPro>();
			check.objective_describe = Child("Objective", window.transform).AddComponent<TMPro.TextMeshPro>();
			check.missionBriefing = Child("Briefing", window.transform);
			check.gunsParent = Child("Guns", window.transform).transform;
			foreach (Items gun in guns)
				Child(gun.ToString(), check.gunsParent).AddComponent<GUIItem>().item = gun;
			check.animalsParent = Child("Animals", window.transform).transform;
			foreach (EnumAnimals animal in animals)
				Child(animal.ToString(), check.animalsParent).AddComponent<Animals>().animalType = animal;
			check.levelsParent = Child("Levels", window.transform).transform;
			for (int level = 1; level <= 3; level++)
				Child("Level" + level, check.levelsParent).AddComponent<SurvivalLevel>().level = level;
			check.listGuns = new List<GUIItem>();
			check.listAnimals = new List<Animals>();
			check.listLevels = new List<SurvivalLevel>();
			check.map = Child("Map", window.transform).AddComponent<Map>();
			foreach (Locations location in parts)
			{
				GameObject part = Child(location.ToString(), check.map.transform);
				part.transform.localPosition = new Vector3((int)location * 10f, 0f, 0f);
				part.AddComponent<exSprite>();
				part.AddComponent<MapPart>().location = location;
			}
			check.button_hunt = Gui.Button<Button>("Hunt", window.transform, new Vector3(3f, -3f, 0f));
			return check;
		}

		/// <summary>A level list element: a button with level, score and time texts, a lock icon and
		/// three stars.</summary>
		public static LevelButton LevelButtonPrefab()
		{
			GameObject prefab = Engine.CreatePrefab("LevelButton");
			prefab.AddComponent<BoxCollider>();
			prefab.AddComponent<Button>();
			LevelButton button = prefab.AddComponent<LevelButton>();
			button.levelText = Engine.CreatePrefabChild(prefab, "Level").AddComponent<exSpriteFont>();
			button.scoreText = Engine.CreatePrefabChild(prefab, "Score").AddComponent<exSpriteFont>();
			button.timeText = Engine.CreatePrefabChild(prefab, "Time").AddComponent<exSpriteFont>();
			button.lockedIcon = Engine.CreatePrefabChild(prefab, "Locked");
			button.stars = new GameObject[3];
			for (int i = 0; i < 3; i++)
				button.stars[i] = Engine.CreatePrefabChild(prefab, "Star" + i);
			return button;
		}

		/// <summary>The "UnlockLevel" window with its play button at (0, -2), and the "Loading" popup.</summary>
		public static UnlockLevel UnlockLevelMenu()
		{
			MenuWindow window = Gui.Window("UnlockLevel");
			UnlockLevel unlock = window.gameObject.AddComponent<UnlockLevel>();
			unlock.levelText = Text("Level", window.transform);
			unlock.playButton = Gui.Button<Button>("Play", window.transform, new Vector3(0f, -2f, 0f));
			Gui.Window("Loading", MenuWindowType.PopupWindow);
			return unlock;
		}
	}
}
