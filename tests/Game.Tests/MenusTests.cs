/*
 * Runs the menu scene's level-picking screens, built by MenusScene: the mission briefing, the
 * survival arenas, the level list and the unlock-level menu. Each test builds its windows and
 * takes one step so their components start. It then opens menus or taps buttons and asserts the
 * texts and icons shown, the menus opened, the scene loaded and GameData.levelNumber. Scenes are
 * registered with Engine.RegisterScene, so a load shows up as an entry in a seen list. The chosen
 * level passes through GameSettings' LevelName.
 */
using System.Collections.Generic;
using ParkingGame.Scoring;
using ParkingGame.Settings;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class MenusTests : EngineTest
	{
		/// <summary>
		/// Checks Level07's briefing: the mission number, arena name and objective, the gun and
		/// animal allowed, the difficulty icon and the map part. It then checks that Hunt loads the
		/// level's scene.
		/// </summary>
		[Fact]
		public void PickAMissionAndHunt()
		{
			Gui.Build();
			MenusScene.SurvivalScreen();
			MissionCheckOut check = MenusScene.MissionMap(new[] { Items.GRIZZLY, Items.SPEAR }, new[] { EnumAnimals.Bear, EnumAnimals.Wolf }, new[] { Locations.LocationF, Locations.LocationD });
			// "Loading" opens over the briefing, which stays awake to load the level
			Gui.Window("Loading", MenuWindowType.PopupWindow);
			List<string> seen = new List<string>();
			Gui.menus.MenuOpen += w => seen.Add(w.name);
			Engine.RegisterScene("DF_train_sunny", () => seen.Add("scene DF_train_sunny"));
			// One step lets the builders' components start before any menu opens.
			Engine.Step(0.02f);

			GameSettings.Instance.levelSettings.LevelName = "Level07";
			Gui.menus.OpenMenu("MissionMap", false);
			// The 100 frames let the briefing settle, so the briefing panel's x position is read
			// at its resting 0.
			Frames(100);
			Assert.Equal("MISSION 7 BRIEFING", check.missionNumber.text);
			// "ARENA F" is entry 5 of the Survival screen's arena list.
			Assert.Equal("ARENA F", check.name.text);
			Assert.StartsWith("Protect the patrol car", check.objective_describe.text);
			Assert.True(check.gunsParent.Find("GRIZZLY").gameObject.activeSelf);
			Assert.False(check.gunsParent.Find("SPEAR").gameObject.activeSelf);
			Assert.True(check.animalsParent.Find("Bear").gameObject.activeSelf);
			Assert.False(check.animalsParent.Find("Wolf").gameObject.activeSelf);
			Assert.True(check.levelsParent.Find("Level3").gameObject.activeSelf);
			Assert.False(check.levelsParent.Find("Level1").gameObject.activeSelf);
			// The mission's map part is scaled to 0.35, and the other listed part is faded to
			// alpha 0.
			Transform part = check.map.transform.Find("LocationF");
			Assert.Equal(0.35f, part.localScale.x, 3);
			Assert.Equal(0f, check.map.transform.Find("LocationD").GetComponent<exSprite>().color.a, 3);
			Assert.Equal(0f, check.missionBriefing.transform.localPosition.x, 3);

			Gui.Tap(new Vector3(3f, -3f, 0f));
			// Hunt opens Loading over the briefing, then the level's scene loads, and levelNumber
			// is 7.
			Assert.Equal(new[] { "MissionMap", "Loading", "scene DF_train_sunny" }, seen);
			Assert.Equal(7, GameData.levelNumber);
		}

		/// <summary>
		/// Taps the arena button at (-2, -3). With x = i - 4 that is entry 2, "ARENA C", whose
		/// difficulty 2 % 3 + 1 = 3 lights Level3. The briefing's start button then loads the
		/// arena's scene.
		/// </summary>
		[Fact]
		public void PickASurvivalArena()
		{
			Gui.Build();
			Survival survival = MenusScene.SurvivalScreen();
			new GameObject("MenuConnector").AddComponent<MenuConnector>();
			CurrencyStarMenus stars = new GameObject("CurrencyStarMenus").AddComponent<CurrencyStarMenus>();
			stars.EnoughCurrencyMenu = Gui.Window("EnoughCurrency", MenuWindowType.PopupWindow);
			stars.imagesParent = MenusScene.Child("Images", stars.EnoughCurrencyMenu.transform).transform;
			// the popup is closed when CurrencyStarMenus starts, so its images are listed as the inspector would
			stars.listIcons = new List<SurvivalImages>();
			for (int i = 0; i < 10; i++)
			{
				SurvivalImages image = MenusScene.Child("Image" + i, stars.imagesParent).AddComponent<SurvivalImages>();
				image.arena = (Locations)i;
				stars.listIcons.Add(image);
			}
			stars.buyButton = Gui.Button<Button>("Buy", stars.EnoughCurrencyMenu.transform, new Vector3(0f, -1f, 0f));
			List<string> seen = new List<string>();
			Engine.RegisterScene("DF_Hill", () => seen.Add("scene DF_Hill"));
			Engine.Step(0.02f);

			Gui.menus.OpenMenu("Survival", false);
			Gui.Tap(new Vector3(-2f, -3f, 0f));
			// The tap opens SurvivalBriefing and hides the arenas panel.
			Assert.Equal(MenuWindow.MenuState.Open, Gui.menus.GetMenu("SurvivalBriefing").CurrentMenuState);
			Assert.True(survival.briefingPanelIsOpen);
			Assert.False(survival.panel.activeSelf);
			Assert.Equal("ARENA C", survival.arenaName.text);
			Assert.True(survival.levelsParent.Find("Level3").gameObject.activeSelf);
			Assert.False(survival.levelsParent.Find("Level1").gameObject.activeSelf);

			// The EnoughCurrency popup shows only the image of the chosen arena, Image2, and not
			// the others.
			Gui.menus.OpenMenu("EnoughCurrency", false);
			Assert.True(stars.imagesParent.Find("Image2").gameObject.activeSelf);
			Assert.False(stars.imagesParent.Find("Image4").gameObject.activeSelf);
			Gui.menus.CloseMenu("EnoughCurrency", false);

			exSpriteFont label = Gui.menus.GetMenu("SurvivalBriefing").GetComponentInChildren<exSpriteFont>();
			// The start button's label turns to LOADING..., DF_Hill loads, and levelNumber becomes
			// 102.
			Gui.Tap(new Vector3(0f, 2f, 0f));
			Assert.Equal("LOADING...", label.text);
			Assert.Equal(new[] { "scene DF_Hill" }, seen);
			Assert.Equal(102, GameData.levelNumber);
		}

		/// <summary>
		/// Saves a record for level 1 and an unlocked level 2, then checks the list's 31 buttons. A
		/// locked button must ignore a tap, and an unlocked one sets LevelName and opens
		/// MissionMap.
		/// </summary>
		[Fact]
		public void LevelListShowsEachLevelsRecordAndPicksOnlyUnlockedOnes()
		{
			Gui.Build();
			LevelSettings mode = GameSettings.Instance.levelSettings;
			List<LevelScoreData> scores = LevelScoreDataManager.Instance.LoadModeScores(mode.GameMode, mode.GameDifficulty, mode.VehicleType);
			// Only the first two entries are replaced; the rest keep what LoadModeScores returned,
			// and the test expects level 3 locked.
			scores[0] = new LevelScoreData { LevelState = ScoreLevelState.Unlocked, StarCount = 2, ScoreBest = 900, TimeBest = 12.5f };
			scores[1] = new LevelScoreData { LevelState = ScoreLevelState.Unlocked };
			LevelScoreDataManager.Instance.SaveModeScores(scores, mode.GameMode, mode.GameDifficulty, mode.VehicleType);
			MenuWindow window = Gui.Window("Levels");
			LevelListManager list = MenusScene.Child("List", window.transform).AddComponent<LevelListManager>();
			// With the list at x = -8 and spacing 1, element k sits at x = -8 + k, so Level02 is
			// at -7 and Level03 at -6.
			list.transform.position = new Vector3(-8f, 3f, 0f);
			list.elementSpacing = new Vector3(1f, 0f, 0f);
			list.elementPrefab = MenusScene.LevelButtonPrefab();
			Gui.Window("MissionMap");
			Engine.Step(0.02f);

			Gui.menus.OpenMenu("Levels", false);
			Engine.Step(0.02f);
			LevelButton[] buttons = list.GetComponentsInChildren<LevelButton>();
			Assert.Equal(31, buttons.Length);
			LevelButton first = list.transform.Find("Level01").GetComponent<LevelButton>();
			Assert.Equal(ScoreLevelState.Unlocked, first.State);
			// Level 1 shows its score 900, its time as "12.5 s" and 2 of 3 stars.
			Assert.Equal("1", first.levelText.text);
			Assert.Equal("900", first.scoreText.text);
			Assert.Equal("12.5 s", first.timeText.text);
			Assert.Equal(new[] { true, true, false }, System.Array.ConvertAll(first.stars, s => s.activeSelf));
			Assert.False(first.lockedIcon.activeSelf);
			LevelButton third = list.transform.Find("Level03").GetComponent<LevelButton>();
			Assert.Equal(ScoreLevelState.Locked, third.State);
			Assert.True(third.lockedIcon.activeSelf);
			Assert.Equal(new Vector3(-6f, 3f, 0f), third.transform.position);

			// Tapping the locked Level03 leaves Levels current; tapping Level02 opens MissionMap
			// and sets LevelName to Level02.
			Gui.Tap(new Vector3(-6f, 3f, 0f));
			Assert.Equal("Levels", Gui.menus.CurrentMenu.name);
			Gui.Tap(new Vector3(-7f, 3f, 0f));
			Assert.Equal("MissionMap", Gui.menus.CurrentMenu.name);
			Assert.Equal("Level02", GameSettings.Instance.levelSettings.LevelName);
		}

		/// <summary>
		/// From Level07, with level 8 unlocked, the Next button opens UnlockLevel. The menu shows
		/// LEVEL 8, opens Loading and loads the level's scene.
		/// </summary>
		[Fact]
		public void UnlockLevelOpensTheNextLevelsMenuAndLoadsIt()
		{
			Gui.Build();
			LevelSettings mode = GameSettings.Instance.levelSettings;
			mode.LevelName = "Level07";
			// Calling UnlockLevel with 7 is what makes level 8 playable in these tests.
			LevelScoreDataManager.Instance.UnlockLevel(mode.GameMode, mode.GameDifficulty, mode.VehicleType, 7);
			new GameObject("GameManager").AddComponent<ParkingGame.Gameplay.GameManager>();
			UnlockLevel unlock = MenusScene.UnlockLevelMenu();
			// The Next button sits on the menu manager itself, outside any window.
			Gui.Button<Button>("Next", Gui.menus.transform, new Vector3(2f, 2f, 0f)).gameObject.AddComponent<OpenUnlockLevelMenu>();
			List<string> seen = new List<string>();
			Gui.menus.MenuOpen += w => seen.Add(w.name);
			Engine.RegisterScene("DF_lake_cloudy_v2", () => seen.Add("scene DF_lake_cloudy_v2"));
			Engine.Step(0.02f);

			Gui.Tap(new Vector3(2f, 2f, 0f));
			Assert.Equal(new[] { "UnlockLevel", "Loading", "scene DF_lake_cloudy_v2" }, seen);
			Assert.Equal("LEVEL 8", unlock.levelText.text);
			// LevelName and levelNumber both move on to level 8.
			Assert.Equal("Level08", mode.LevelName);
			Assert.Equal(8, GameData.levelNumber);
		}

		/// <summary>
		/// Checks two cases in which nothing loads: Level31, which has no level after it, and a
		/// locked level 8 until it is unlocked.
		/// </summary>
		[Fact]
		public void UnlockLevelLoadsNoLockedOrMissingLevel()
		{
			Gui.Build();
			LevelSettings mode = GameSettings.Instance.levelSettings;
			mode.LevelName = "Level07";
			new GameObject("GameManager").AddComponent<ParkingGame.Gameplay.GameManager>();
			UnlockLevel unlock = MenusScene.UnlockLevelMenu();
			Gui.Button<Button>("Next", Gui.menus.transform, new Vector3(2f, 2f, 0f)).gameObject.AddComponent<OpenUnlockLevelMenu>();
			List<string> seen = new List<string>();
			Engine.RegisterScene("DF_lake_cloudy_v2", () => seen.Add("scene DF_lake_cloudy_v2"));
			Engine.Step(0.02f);

			// after the last level there is none to load
			mode.LevelName = "Level31";
			Gui.Tap(new Vector3(2f, 2f, 0f));
			// The menu still shows LEVEL 32.
			Assert.Equal("LEVEL 32", unlock.levelText.text);
			// level 8 is locked: its menu opens, but neither the opening nor the play button loads it
			mode.LevelName = "Level07";
			Gui.Tap(new Vector3(2f, 2f, 0f));
			// Level 8's menu opens, but its play button loads nothing and LevelName stays Level07.
			Assert.Equal("LEVEL 8", unlock.levelText.text);
			Gui.Tap(new Vector3(0f, -2f, 0f));
			Assert.Empty(seen);
			Assert.Equal("Level07", mode.LevelName);
			LevelScoreDataManager.Instance.UnlockLevel(mode.GameMode, mode.GameDifficulty, mode.VehicleType, 7);
			// Once level 8 is unlocked, the same play button loads its scene.
			Gui.Tap(new Vector3(0f, -2f, 0f));
			Assert.Equal(new[] { "scene DF_lake_cloudy_v2" }, seen);
		}

		/// <summary>
		/// Opens the briefing for Level03, then for Level01, with Levels opened in between, and
		/// checks that the texts follow the chosen level. Hunting level 1 loads the scene
		/// registered as level 0 and sets levelNumber to 0.
		/// </summary>
		[Fact]
		public void BriefingFollowsThePickedLevelAndHuntingLevelOneLoadsLevelZero()
		{
			Gui.Build();
			MenusScene.SurvivalScreen();
			// No guns or animals are listed, and the map has only LocationJ.
			MissionCheckOut check = MenusScene.MissionMap(new Items[0], new EnumAnimals[0], new[] { Locations.LocationJ });
			Gui.Window("Levels");
			Gui.Window("Loading", MenuWindowType.PopupWindow);
			List<string> seen = new List<string>();
			Engine.RegisterScene("ZDH_scene_autumn_road_RACER_END", () => seen.Add("scene level 0"));
			Engine.Step(0.02f);

			GameSettings.Instance.levelSettings.LevelName = "Level03";
			Gui.menus.OpenMenu("MissionMap", false);
			Frames(100);
			Assert.Equal("Shoot 6 animals.", check.objective_describe.text);
			// Levels becomes current in between, before MissionMap is opened again for Level01.
			Gui.menus.OpenMenu("Levels", false);

			GameSettings.Instance.levelSettings.LevelName = "Level01";
			Gui.menus.OpenMenu("MissionMap", false);
			Frames(100);
			Assert.Equal("MISSION 1 BRIEFING", check.missionNumber.text);
			Assert.Equal("Last until the rescue troops arrive.", check.objective_describe.text);
			Gui.Tap(new Vector3(3f, -3f, 0f));
			Assert.Equal(new[] { "scene level 0" }, seen);
			Assert.Equal(0, GameData.levelNumber);
		}
	}
}
