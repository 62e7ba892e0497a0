/*
 * Exercises the debug panel and the story screen on the scene DebugLevelScene builds, on an engine
 * EngineTest has reset. The first test gives every public field of DebugGUI its own button, one
 * world unit apart on the HUD row. It then taps the fifteen monster buttons and the god-mode
 * button. The second test opens the story to show its first page, then ends won level 5 and checks
 * the unlocked pages.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class DebugLevelTests : EngineTest
	{
		[Fact]
		public void DebugPanelSpawnsEachMonsterAndTogglesGodMode()
		{
			DebugLevelScene.Build();
			GameObject panel = new GameObject("Debug");
			// The panel is made inactive before DebugGUI is added, so Unity defers the component's
			// Awake until the panel is activated below, after every button field has been set.
			panel.SetActive(false);
			DebugGUI debug = panel.AddComponent<DebugGUI>();
			// its buttons in the order declared: the fifteen monsters as LevelScene names them, then god mode
			FieldInfo[] fields = typeof(DebugGUI).GetFields();
			for (int i = 0; i < fields.Length; i++)
				fields[i].SetValue(debug, Gui.Button<QButton>(fields[i].Name, panel.transform, DebugLevelScene.HUD(i - 7.5f, 0f)));
			// The god-mode button gets a TextMeshPro child, whose text the assertions below read
			// as the button's label.
			MenusScene.Child("Label", debug.toggleGodmode.transform).AddComponent<TMPro.TextMeshPro>();
			panel.SetActive(true);
			Engine.Step(0.02f);

			// Taps offsets -7.5 to 6.5, the fifteen monster buttons, and each tap is expected to
			// spawn one unit in the same order as Monsters.
			for (int i = 0; i < 15; i++) Gui.Tap(DebugLevelScene.HUD(i - 7.5f, 0f));
			Assert.Equal(DebugLevelScene.Monsters, Spawner.instance.enemies.ConvertAll(u => u.unitName));
			// The fifteenth unit is expected at the spawner's position.
			Assert.Equal(new Vector3(0f, 0f, 20f), Spawner.instance.enemies[14].transform.position);

			PlayerController player = PlayerController.instance;
			Gui.Tap(DebugLevelScene.HUD(7.5f, 0f));
			Assert.True(player.GODMODE);
			Assert.Equal("GODMODE\nTrue", debug.toggleGodmode.GetComponentInChildren<TMPro.TextMeshPro>().text);
			// With god mode on, 5 damage is expected to leave both health and healthCar at 10.
			player.TakeDamage(5f);
			Assert.Equal(10f, player.health);
			Assert.Equal(10f, player.healthCar);
			Gui.Tap(DebugLevelScene.HUD(7.5f, 0f));
			Assert.False(player.GODMODE);
			Assert.Equal("GODMODE\nFalse", debug.toggleGodmode.GetComponentInChildren<TMPro.TextMeshPro>().text);
		}

		[Fact]
		public void WinningALevelUnlocksItsStoryPages()
		{
			DebugLevelScene.Build();
			MenuWindow window = Gui.Window("Story");
			Story story = window.gameObject.AddComponent<Story>();
			// Next sits 2 units right of the HUD centre and 4 below it, and Back mirrors it on the
			// left.
			story.next = Gui.Button<Button>("Next", window.transform, DebugLevelScene.HUD(2f, -4f));
			story.back = Gui.Button<Button>("Back", window.transform, DebugLevelScene.HUD(-2f, -4f));
			story.listIndicators = new List<GameObject>();
			story.listStorys = new List<GameObject>();
			// Builds five dots, each with an "On" child as its indicator, and five pages.
			for (int i = 0; i < 5; i++)
			{
				GameObject dot = MenusScene.Child("Dot" + i, window.transform);
				dot.AddComponent<exSprite>();
				story.listIndicators.Add(MenusScene.Child("On", dot.transform));
				story.listStorys.Add(MenusScene.Child("Page" + i, window.transform));
			}
			Engine.Step(0.02f);
			Gui.menus.OpenMenu("Story", false);
			// Tapping Next on the freshly opened story is expected to show page 0.
			Gui.Tap(DebugLevelScene.HUD(2f, -4f));
			Assert.True(story.listStorys[0].activeSelf);
			Gui.menus.CloseMenu("Story", false);

			// level 5 is won: its finishing event ends the game (the end screen comes next frame)
			GameData.levelNumber = 5;
			GameData.GameEnd(null);
			// Ending the game is expected to raise storyUnlock and relight the indicators at once:
			// the first four at alpha 1 and the fifth at 0.4.
			Assert.Equal(3, PlayerPrefs.GetInt("storyUnlock"));
			Assert.Equal(new[] { 1f, 1f, 1f, 1f, 0.4f }, story.listUnlockedIndicators.ConvertAll(s => s.color.a));
		}
	}
}
