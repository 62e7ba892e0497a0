using UnityEngine;

namespace Game.Tests
{
	/// <summary>What a menu scene holds for the GUI: an orthographic camera looking along +z from
	/// z = -10 (screen centre = world origin, 1 world unit = 72 pixels on 1280x720), the menu and
	/// button managers.</summary>
	public static class Gui
	{
		public static Camera camera;
		public static MenuManager menus;
		public static ButtonManager buttons;

		public static void Build()
		{
			GameObject cam = new GameObject("GUICamera");
			cam.tag = "MainCamera";
			camera = cam.AddComponent<Camera>();
			camera.orthographic = true;
			camera.orthographicSize = 5f;
			cam.transform.position = new Vector3(0f, 0f, -10f);
			menus = new GameObject("MenuManager").AddComponent<MenuManager>();
			buttons = new GameObject("ButtonManager").AddComponent<ButtonManager>();
			buttons.InputCameras.Add(camera);
		}

		public static Vector3 ScreenOf(Vector3 world)
		{
			Vector3 p = camera.WorldToScreenPoint(world);
			return new Vector3(p.x, p.y, 0f);
		}

		public static MenuWindow Window(string name, MenuWindowType type = MenuWindowType.NormalWindow)
		{
			GameObject go = new GameObject(name);
			go.transform.parent = menus.transform;
			MenuWindow window = go.AddComponent<MenuWindow>();
			window.windowType = type;
			go.SetActive(false);
			return window;
		}

		/// <summary>A button with a collider, under the parent, at a world position.</summary>
		public static T Button<T>(string name, Transform parent, Vector3 position) where T : Component
		{
			GameObject go = new GameObject(name);
			go.transform.parent = parent;
			go.transform.position = position;
			go.AddComponent<BoxCollider>();
			return go.AddComponent<T>();
		}

		/// <summary>Presses the mouse on the point for a frame, then releases it and lets the press
		/// animation end.</summary>
		public static void Tap(Vector3 world)
		{
			Engine.SetMousePosition(ScreenOf(world));
			Engine.SetMouseButton(0, true);
			Engine.Step(0.02f);
			Engine.SetMouseButton(0, false);
			for (int i = 0; i < 30; i++) Engine.Step(0.02f);
		}
	}
}
