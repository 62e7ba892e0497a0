/*
 * Drives BackButtonHandler through the engine host by pressing Escape and checking which menu,
 * popup or game state each press changes. The first test walks from a popup through the survival
 * briefing, Survival and Help back to Play and the quit prompt. The second plays a level's intro
 * cinematic and checks skip, pause, resume and quit against Time.timeScale. The third covers the
 * cases where a press only asks to quit or is not taken. Quit prompts are caught from
 * Engine.Logged lines that start with "Popup: " and are answered through
 * PluginManager.PopupButtonClickEvent.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class BackKeyTests : EngineTest
	{
		/// <summary>Escape for a frame, then 1.2 s (the handler takes one press a second).</summary>
		static void Escape()
		{
			Engine.SetKey(KeyCode.Escape, true);
			Engine.Step(0.02f);
			Engine.SetKey(KeyCode.Escape, false);
			Frames(60);
		}

		[Fact]
		public void BackKeyClosesAPopupThenTheBriefingThenGoesBackFromSurvivalAndHelpThenAsksToQuit()
		{
			// Marks the tutorial as done; the third test shows that before the tutorial a press
			// only asks to quit instead of navigating.
			GameData.WasTutorial = true;
			Gui.Build();
			Gui.Window("Play");
			Survival survival = MenusScene.SurvivalScreen();
			Gui.Window("Settings", MenuWindowType.PopupWindow);
			MenuWindow help = Gui.Window("Help");
			MenusScene.Child("Picture", help.transform).AddComponent<PictureZoom>().cam = Gui.camera;
			new GameObject("Back").AddComponent<BackButtonHandler>();
			List<string> popups = new List<string>();
			// Collects every quit or other prompt text, so the test can assert exactly how many
			// prompts appeared and what they said.
			Engine.Logged += (type, message) => { if (message.StartsWith("Popup: ")) popups.Add(message); };
			Frames(60);

			Gui.menus.OpenMenu("Play", false);
			Gui.menus.OpenMenu("Survival", false);
			// The tap must open the survival briefing, which the first press below leaves open and
			// the second one closes.
			Gui.Tap(new Vector3(-2f, -3f, 0f));
			Gui.menus.OpenMenu("Settings", false);
			// With Settings open on top, the first press closes only that popup and leaves the
			// briefing open.
			Escape();
			Assert.Null(Gui.menus.CurrentPopupMenu);
			Assert.True(survival.briefingPanelIsOpen);
			// The second press closes the briefing while Survival stays the current menu with its
			// panel still shown.
			Escape();
			Assert.Equal(MenuWindow.MenuState.Closed, Gui.menus.GetMenu("SurvivalBriefing").CurrentMenuState);
			Assert.True(survival.panel.activeSelf);
			Assert.Equal("Survival", Gui.menus.CurrentMenu.name);
			Escape();
			Assert.Equal("Play", Gui.menus.CurrentMenu.name);
			Gui.menus.OpenMenu("Help", false);
			// From Help the press returns to Play and makes its object active again, still without
			// any prompt.
			Escape();
			Assert.Equal("Play", Gui.menus.CurrentMenu.name);
			Assert.True(Gui.menus.GetMenu("Play").gameObject.activeSelf);
			Assert.Empty(popups);
			// Only once Play has nothing to go back to does a press raise the exit prompt, and
			// quitting waits for the YES answer.
			Escape();
			Assert.Equal(new[] { "Popup: Exit Game - Do you want to exit the game? [YES, NO]" }, popups);
			Assert.False(Application.quitRequested);
			PluginManager.PopupButtonClickEvent("YES");
			Assert.True(Application.quitRequested);
		}

		[Fact]
		public void InALevelBackKeySkipsTheCinematicThenPausesAndResumesThenAsksToQuit()
		{
			GameData.WasTutorial = true;
			DebugLevelScene.Build();
			new GameObject("GameManager").AddComponent<ParkingGame.Gameplay.GameManager>();
			new GameObject("Back").AddComponent<BackButtonHandler>();
			// the intro cinematic: its camera, the black belts' camera, the dimmer and the dialogs
			new GameObject("Receiver").AddComponent<AnimationEventReciver>();
			GameObject film = new GameObject("Cinematic");
			// Built inactive and activated only after its fields are filled, so its start-up code
			// already sees them; the dimmer and the events below use the same order.
			film.SetActive(false);
			CinematicCamera cinematic = film.AddComponent<CinematicCamera>();
			cinematic.cinematicCamera = MenusScene.Child("Camera", film.transform).AddComponent<Camera>();
			cinematic.cinematicCamera.tag = "MainCamera";
			cinematic.cinematicCamera.gameObject.AddComponent<Animator>();
			cinematic.blackBeltCamera = MenusScene.Child("Belts", film.transform);
			cinematic.cinematicBlackBelts = new Transform[0];
			film.SetActive(true);
			GameObject dimm = new GameObject("Dimm");
			dimm.SetActive(false);
			dimm.AddComponent<MeshFilter>().sharedMesh = new Mesh();
			dimm.AddComponent<MeshRenderer>();
			DimmerTutorial dimmer = dimm.AddComponent<DimmerTutorial>();
			dimmer.colorsDimm = new[] { Color.black };
			dimmer.colorsTransparent = new[] { Color.clear };
			dimm.SetActive(true);
			DimmManagerIntro dimms = new GameObject("Dimms").AddComponent<DimmManagerIntro>();
			// Sized so that the Cinematic layer is a valid index; every lower slot stays null.
			dimms.dimmers = new DimmManager.DimmerSlot[(int)DimmLayer.Cinematic + 1];
			dimms.dimmers[(int)DimmLayer.Cinematic] = new DimmManager.DimmerSlot { dimmer = dimmer };
			new GameObject("Dialogs").AddComponent<DialogController>().dialogsDisplay = new List<DialogDisplay>();
			// the level's events: the intro and one that goes on
			GameObject events = new GameObject("Events");
			events.SetActive(false);
			GameEventsManager manager = events.AddComponent<GameEventsManager>();
			GameEventPlayCinematic intro = events.AddComponent<GameEventPlayCinematic>();
			intro.cinematic = Cinematic.INTRO;
			GameEvent hunt = events.AddComponent<GameEvent>();
			// The intro runs first and hunt stays unfinished, so the level has an event going on
			// until hunt.EndEvent is called below.
			manager.startingEvents = new List<GameEvent> { intro, hunt };
			events.SetActive(true);
			Frames(60);
			Assert.True(cinematic.cinematicCameraOn);

			// The first press ends the intro event and turns the cinematic camera off without
			// pausing the game.
			Escape();
			Assert.True(intro.eventCompleted);
			Assert.False(cinematic.cinematicCameraOn);
			Assert.False(DebugLevelScene.hud.IsGamePaused);
			// The second press opens the Pause popup and stops time; the third closes it and
			// restores timeScale to 1.
			Escape();
			Assert.True(DebugLevelScene.hud.IsGamePaused);
			Assert.Equal("Pause", Gui.menus.CurrentPopupMenu.name);
			Assert.Equal(0f, Time.timeScale);
			Escape();
			Assert.False(DebugLevelScene.hud.IsGamePaused);
			Assert.Null(Gui.menus.CurrentPopupMenu);
			Assert.Equal(1f, Time.timeScale);

			// with nothing going on it asks to quit, the level stopped until the answer
			hunt.EndEvent();
			Escape();
			// The quit prompt also sets timeScale to 0, and answering NO restores it without
			// requesting a quit.
			Assert.Equal(0f, Time.timeScale);
			PluginManager.PopupButtonClickEvent("NO");
			Assert.Equal(1f, Time.timeScale);
			Assert.False(Application.quitRequested);
		}

		[Fact]
		public void BackKeyAsksToQuitBeforeTheTutorialAndLeavesResultScreensIgnoredPopupsAndCrashReports()
		{
			// The menus are built through a scene registered and loaded under the menu scene's
			// name, not directly as in the first test.
			Engine.RegisterScene(UnitySceneManager.MenuSceneName, () =>
			{
				Gui.Build();
				Gui.Window("Play");
				Gui.Window("EndScreen");
				Gui.Window("DrivePopup", MenuWindowType.PopupWindow);
				Gui.Window("Settings", MenuWindowType.PopupWindow);
				new GameObject("Back").AddComponent<BackButtonHandler>();
			});
			Engine.LoadScene(UnitySceneManager.MenuSceneName);
			List<string> popups = new List<string>();
			Engine.Logged += (type, message) => { if (message.StartsWith("Popup: ")) popups.Add(message); };
			Frames(60);
			Gui.menus.OpenMenu("Play", false);
			Gui.menus.OpenMenu("Settings", false);

			// before the tutorial the menu only asks to quit
			Escape();
			Assert.Single(popups);
			Assert.Equal("Settings", Gui.menus.CurrentPopupMenu.name);
			// Answers the prompt so it is gone; the tutorial flag is then set so the next presses
			// navigate.
			PluginManager.PopupButtonClickEvent("NO");
			GameData.WasTutorial = true;

			// one press a second: this one closes the popup, the next at once is not taken
			Engine.SetKey(KeyCode.Escape, true);
			Engine.Step(0.02f);
			Engine.SetKey(KeyCode.Escape, false);
			Assert.Null(Gui.menus.CurrentPopupMenu);
			Gui.menus.OpenMenu("Settings", false);
			// Ignored because it comes too soon, so Settings stays open; the 60 frames inside
			// Escape then let the next checks start with the wait passed.
			Escape();
			Assert.Equal("Settings", Gui.menus.CurrentPopupMenu.name);

			// nor while the crash reporter is up, nor for an ignored popup
			CrashHandling crash = new GameObject("Crash").AddComponent<CrashHandling>();
			crash.IsHandlingCrash = true;
			Escape();
			Assert.Equal("Settings", Gui.menus.CurrentPopupMenu.name);
			crash.IsHandlingCrash = false;
			Gui.menus.CloseMenu("Settings", false);
			Gui.menus.OpenMenu("DrivePopup", false);
			Escape();
			Assert.Equal("DrivePopup", Gui.menus.CurrentPopupMenu.name);

			// a result screen keeps it
			Gui.menus.OpenMenu("EndScreen", false);
			// An open result screen stays current, and the count shows that only the first quit
			// prompt of this test was ever raised.
			Escape();
			Assert.Equal("EndScreen", Gui.menus.CurrentMenu.name);
			Assert.Single(popups);
		}
	}
}
