/*
 * Tests the GUI input path on the Gui fixture. Mouse state set through Engine is read on each
 * Engine.Step, and hits reach the colliders of buttons. Press animations, popup walls, observer
 * colliders and the picture zoom decide whether a button hears a tap. The last test checks a
 * deferred scene load.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class GuiTests : EngineTest
	{
		[Fact]
		public void TapOnAButtonRaisesDownAtOnceAndUpAfterThePressAnimation()
		{
			Gui.Build();
			Button button = Gui.Button<Button>("Play", Gui.menus.transform, new Vector3(1f, 1f, 0f));
			List<string> seen = new List<string>();
			button.ButtonDown += b => seen.Add("down");
			button.ButtonUp += b => seen.Add("up");
			// One step lets the new buttons start before any input arrives.
			Engine.Step(0.02f);

			Engine.SetMousePosition(Gui.ScreenOf(new Vector3(1f, 1f, 0f)));
			Engine.SetMouseButton(0, true);
			Engine.Step(0.02f);
			Assert.Equal(new[] { "down" }, seen);
			Engine.SetMouseButton(0, false);
			// After the release, the up event is still held back by the press animation. Thirty
			// more frames (0.6 s) let the animation end.
			Engine.Step(0.02f);
			Assert.Equal(new[] { "down" }, seen);
			Frames(30);
			Assert.Equal(new[] { "down", "up" }, seen);

			// a tap beside it reaches nothing
			Gui.Tap(new Vector3(3f, 1f, 0f));
			// The button at x = 1 has the default unit-size collider, spanning x 0.5 to 1.5, so a
			// tap at x = 3 misses it.
			Assert.Equal(2, seen.Count);
		}

		[Fact]
		public void APressCarriesItsCameraAndAPlainReciverBesideTheButtonsTakesTaps()
		{
			Gui.Build();
			Button button = Gui.Button<Button>("Play", Gui.menus.transform, Vector3.zero);
			Camera pressedBy = null;
			button.EOnPress += (name, b, cam) => pressedBy = cam;
			ButtonEventReciver plain = Gui.Button<ButtonEventReciver>("Plain", Gui.menus.transform, new Vector3(3f, 0f, 0f));
			int clicks = 0;
			plain.EOnClick += cam => clicks++;
			Engine.Step(0.02f);

			Gui.Tap(Vector3.zero);
			Assert.Same(Gui.camera, pressedBy);
			Gui.Tap(new Vector3(3f, 0f, 0f));
			Assert.Equal(1, clicks);
		}

		[Fact]
		public void AButtonAtTheSceneRootDestroyedDuringItsPressAnimationFreesTheInput()
		{
			Gui.Build();
			// A null parent puts this button at the scene root instead of under the menu manager.
			Button root = Gui.Button<Button>("Root", null, Vector3.zero);
			Button other = Gui.Button<Button>("Other", Gui.menus.transform, new Vector3(3f, 0f, 0f));
			int ups = 0;
			other.ButtonUp += b => ups++;
			Engine.Step(0.02f);

			MenuScene.QuickTap(Vector3.zero);
			// The button is destroyed before its press animation ends.
			Object.Destroy(root.gameObject);
			Engine.Step(0.02f);
			// The other button must still get its up event, so the destroyed press must not keep
			// the input held.
			Gui.Tap(new Vector3(3f, 0f, 0f));
			Assert.Equal(1, ups);
		}

		[Fact]
		public void AnOpenWallBlocksTapsUntilItCloses()
		{
			Gui.Build();
			Gui.Window("Wall", MenuWindowType.PopupWindow);
			Button button = Gui.Button<Button>("Play", Gui.menus.transform, Vector3.zero);
			int ups = 0;
			button.ButtonUp += b => ups++;
			Engine.Step(0.02f);

			// While the popup window is open, a tap on the button is expected to reach nothing.
			Gui.menus.OpenMenu("Wall", false);
			Gui.Tap(Vector3.zero);
			Assert.Equal(0, ups);
			Gui.menus.CloseMenu("Wall", false);
			Gui.Tap(Vector3.zero);
			Assert.Equal(1, ups);
		}

		[Fact]
		public void ADisabledObserverColliderMakesTheButtonDeaf()
		{
			Gui.Build();
			Button button = Gui.Button<Button>("Store", Gui.menus.transform, Vector3.zero);
			ObserverCollider observer = button.gameObject.AddComponent<ObserverCollider>();
			int ups = 0;
			button.ButtonUp += b => ups++;
			Engine.Step(0.02f);

			observer.enabled = false;
			Gui.Tap(Vector3.zero);
			Assert.Equal(0, ups);
			observer.enabled = true;
			Gui.Tap(Vector3.zero);
			Assert.Equal(1, ups);
		}

		[Fact]
		public void PictureZoomDoubleTapZoomsDragPansAndBlocksButtons()
		{
			Gui.Build();
			GameObject picture = new GameObject("Picture");
			picture.SetActive(false);
			// The picture's 4 by 4 collider covers the origin but not the Back button at (5, 3).
			picture.AddComponent<BoxCollider>().size = new Vector3(4f, 4f, 1f);
			PictureZoom zoom = picture.AddComponent<PictureZoom>();
			zoom.cam = Gui.camera;
			picture.SetActive(true);
			Button button = Gui.Button<Button>("Back", Gui.menus.transform, new Vector3(5f, 3f, 0f));
			int ups = 0;
			button.ButtonUp += b => ups++;
			Engine.Step(0.02f);

			Engine.SetMousePosition(Gui.ScreenOf(Vector3.zero));
			// Two Clicks are two frames (0.04 s) apart. The first alone does not zoom; the pair
			// does, shrinking the orthographic size from 5 to 2.
			Click();
			Assert.False(PictureZoom.zoomed);
			Click();
			Assert.True(PictureZoom.zoomed);
			Assert.Equal(2f, Gui.camera.orthographicSize, 3);

			// A touch moves 10 pixels right for one frame, and the picture is expected to move 1
			// unit along its local x.
			Engine.SetTouches(new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(10f, 0f) });
			Engine.Step(0.02f);
			Engine.SetTouches();
			Assert.Equal(1f, picture.transform.localPosition.x, 3);

			// While the picture is zoomed, the Back button gets no tap.
			Gui.Tap(new Vector3(5f, 3f, 0f));
			Assert.Equal(0, ups);

			Frames(30);
			Engine.SetMousePosition(Gui.ScreenOf(Vector3.zero));
			Click();
			Click();
			Assert.False(PictureZoom.zoomed);
			// The second pair of clicks zooms back out to size 5 and frees the button again.
			Assert.Equal(5f, Gui.camera.orthographicSize, 3);
			Gui.Tap(new Vector3(5f, 3f, 0f));
			Assert.Equal(1, ups);
		}

		/// <summary>
		/// Presses for one frame and releases for one, without Gui.Tap's 30-frame wait, so two
		/// calls can count as a double tap.
		/// </summary>
		static void Click()
		{
			Engine.SetMouseButton(0, true);
			Engine.Step(0.02f);
			Engine.SetMouseButton(0, false);
			Engine.Step(0.02f);
		}

		[Fact]
		public void LoadingTheMenuSceneRunsItsSetUpAndNamesIt()
		{
			GameObject old = new GameObject("LevelRoot");
			bool built = false;
			// Registers a builder for the menu scene name that records that it ran and creates
			// MenuRoot.
			Engine.RegisterScene(UnitySceneManager.MenuSceneName, () => { built = true; new GameObject("MenuRoot"); });

			UnitySceneManager.LoadUnityScene(UnitySceneManager.MenuSceneName);
			// The load is deferred: nothing is built until the next Step, which also destroys
			// LevelRoot from the scene left behind.
			Assert.False(built);
			Engine.Step(0.02f);

			Assert.True(built);
			Assert.True(old == null);
			Assert.NotNull(GameObject.Find("MenuRoot"));
			Assert.Equal("Menu", UnitySceneManager.CurrentSceneName);
			Assert.True(UnitySceneManager.CurrentSceneEquals(UnitySceneManager.MenuSceneName));
		}
	}
}
