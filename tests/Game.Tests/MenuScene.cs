using System.Collections.Generic;
using UnityEngine;

namespace Game.Tests
{
	/// <summary>Records the ShowPanel / HidePanel messages a window sends into its children.</summary>
	public class PanelProbe : MonoBehaviour
	{
		public List<string> seen = new List<string>();
		void ShowPanel() { seen.Add("ShowPanel"); }
		void HidePanel() { seen.Add("HidePanel"); }
	}

	/// <summary>Menu-scene pieces on top of Gui: buttons that carry a ButtonCommand or a widget.</summary>
	public static class MenuScene
	{
		/// <summary>A Button (raising ButtonUp on release, without the press animation) with a T beside it,
		/// under the window; the window stays closed, so T wakes when the window first opens.</summary>
		public static T Command<T>(Component window, string name, Vector3 position) where T : Component
		{
			Button button = Gui.Button<Button>(name, window.transform, position);
			button.animate = false;
			return button.gameObject.AddComponent<T>();
		}

		/// <summary>A T on a new object under the closed window: it wakes when the window first opens.</summary>
		public static T Widget<T>(Component window, string name) where T : Component
		{
			GameObject go = new GameObject(name);
			go.transform.parent = window.transform;
			return go.AddComponent<T>();
		}

		/// <summary>A Button without the press animation under the parent.</summary>
		public static Button QuickButton(string name, Transform parent, Vector3 position)
		{
			Button button = Gui.Button<Button>(name, parent, position);
			button.animate = false;
			return button;
		}

		/// <summary>A press and a release on the point, two frames.</summary>
		public static void QuickTap(Vector3 world)
		{
			Engine.SetMousePosition(Gui.ScreenOf(world));
			Engine.SetMouseButton(0, true);
			Engine.Step(0.02f);
			Engine.SetMouseButton(0, false);
			Engine.Step(0.02f);
		}

		public static GameObject[] Indicators(Transform parent, int count)
		{
			GameObject[] list = new GameObject[count];
			for (int i = 0; i < count; i++)
			{
				list[i] = new GameObject("Indicator" + i);
				list[i].transform.parent = parent;
			}
			return list;
		}

		public static int Lit(IEnumerable<GameObject> list)
		{
			int n = 0;
			foreach (GameObject go in list) if (go.activeSelf) n++;
			return n;
		}
	}
}
