// Stand-in for the Unity engine's Input: the host sets mouse, keys and touches for each frame
// (Engine.SetMouseButton, SetKey, ...), axes stay at rest; a "Down" reading is true for the one
// frame in which the button went down.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Only these key codes exist in this stub, far fewer than Unity's full KeyCode list; the
	/// values they have match Unity's.
	/// </summary>
	public enum KeyCode
	{
		None = 0,
		Escape = 27,
		Space = 32,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		Menu = 319
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public TouchPhase phase { get; set; }
	}

	public static class Input
	{
		internal static Vector3 mouse;
		/// <summary>
		/// Only buttons 0 to 2 are tracked here, so GetMouseButton or GetMouseButtonDown with a
		/// higher index throws IndexOutOfRangeException, while Unity accepts buttons up to 6.
		/// </summary>
		internal static readonly bool[] buttons = new bool[3];
		static readonly bool[] buttonsBefore = new bool[3];
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> keysBefore = new HashSet<KeyCode>();
		internal static Touch[] currentTouches = new Touch[0];

		public static Vector3 mousePosition { get { return mouse; } }

		public static bool GetMouseButton(int button) { return buttons[button]; }
		public static bool GetMouseButtonDown(int button) { return buttons[button] && !buttonsBefore[button]; }

		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key) && !keysBefore.Contains(key); }

		/// <summary>By key name: "x", "escape", "space", "1".</summary>
		public static bool GetKeyDown(string name)
		{
			return GetKeyDown(KeyFromName(name));
		}

		static KeyCode KeyFromName(string name)
		{
			if (name.Length == 1 && char.IsDigit(name[0])) return KeyCode.Alpha0 + (name[0] - '0');
			KeyCode key;
			return Enum.TryParse(name, true, out key) ? key : KeyCode.None;
		}

		/// <summary>
		/// Always 0 in this stub whatever the name, unlike Unity, which reads the axis from the
		/// input settings and throws for an undefined axis name.
		/// </summary>
		public static float GetAxis(string axisName)
		{
			return 0f;
		}

		public static int touchCount { get { return currentTouches.Length; } }
		public static Touch[] touches { get { return (Touch[])currentTouches.Clone(); } }
		public static Touch GetTouch(int index) { return currentTouches[index]; }

		internal static void BeginFrame()
		{
		}

		/// <summary>OnMouseDown to the collider under the mouse, seen from the main camera.</summary>
		internal static void SendMouseMessages()
		{
			if (!GetMouseButtonDown(0) || Camera.main == null) return;
			RaycastHit hit;
			if (Physics.Raycast(Camera.main.ScreenPointToRay(mouse), out hit))
				Runtime.SendTo(hit.collider.gameObject, "OnMouseDown", null);
		}

		internal static void EndFrame()
		{
			Array.Copy(buttons, buttonsBefore, buttons.Length);
			keysBefore.Clear();
			keysBefore.UnionWith(keys);
		}

		internal static void ResetAll()
		{
			mouse = Vector3.zero;
			Array.Clear(buttons, 0, buttons.Length);
			Array.Clear(buttonsBefore, 0, buttonsBefore.Length);
			keys.Clear();
			keysBefore.Clear();
			currentTouches = new Touch[0];
		}
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1280 by 720 unless the host sets them, unlike Unity, which reports the real
		/// window size.
		/// </summary>
		public static int width { get; internal set; } = 1280;
		public static int height { get; internal set; } = 720;
	}

	public enum LogType
	{
		Error,
		Assert,
		Warning,
		Log,
		Exception
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Log(LogType.Log, message == null ? "Null" : message.ToString()); }
		public static void LogWarning(object message) { Engine.Log(LogType.Warning, message == null ? "Null" : message.ToString()); }
		public static void LogError(object message) { Engine.Log(LogType.Error, message == null ? "Null" : message.ToString()); }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
	}

	public static class Application
	{
		public static int targetFrameRate = -1;

		/// <summary>Set by Quit; a host ends its run when it sees it.</summary>
		public static bool quitRequested { get; private set; }

		/// <summary>
		/// Only raises the flag; nothing shuts down here, unlike Unity, which closes the player.
		/// </summary>
		public static void Quit()
		{
			quitRequested = true;
		}

		internal static void ResetAll()
		{
			quitRequested = false;
			targetFrameRate = -1;
		}
	}

	public static class QualitySettings
	{
		public static string[] names = { "Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic" };
		static int level = names.Length - 1;

		public static int GetQualityLevel() { return level; }
		public static void SetQualityLevel(int index) { level = Mathf.Clamp(index, 0, names.Length - 1); }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in memory for the process, unlike Unity, which keeps them across runs.
		/// </summary>
		static readonly Dictionary<string, object> store = new Dictionary<string, object>();

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { object v; return store.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue) { object v; return store.TryGetValue(key, out v) && v is float ? (float)v : defaultValue; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { object v; return store.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
		public static void SetInt(string key, int value) { store[key] = value; }
		public static void SetFloat(string key, float value) { store[key] = value; }
		public static void SetString(string key, string value) { store[key] = value; }
		public static bool HasKey(string key) { return store.ContainsKey(key); }
		public static void DeleteAll() { store.Clear(); }
		/// <summary>
		/// Writes nothing here, unlike Unity, which writes the preferences to disk.
		/// </summary>
		public static void Save() { }
	}

	public static class Resources
	{
		public static Object Load(string path)
		{
			return Load(path, typeof(Object));
		}

		public static T Load<T>(string path) where T : Object
		{
			return (T)Load(path, typeof(T));
		}

		/// <summary>The asset the host registered at the path (or the component of that type on it);
		/// for an unregistered path a blank placeholder where the type is art, else null.</summary>
		public static Object Load(string path, Type systemTypeInstance)
		{
			Object asset;
			if (Engine.resources.TryGetValue(path, out asset) && asset)
			{
				if (systemTypeInstance.IsInstanceOfType(asset)) return asset;
				GameObject go = asset as GameObject;
				if (go != null && typeof(Component).IsAssignableFrom(systemTypeInstance))
					return go.GetComponent(systemTypeInstance);
				return null;
			}
			// For an unregistered path Unity returns null for every type; this stub instead hands
			// back an empty asset of these art types, named after the last path segment.
			if (systemTypeInstance == typeof(AudioClip) || systemTypeInstance == typeof(Texture2D) || systemTypeInstance == typeof(Texture)
				|| systemTypeInstance == typeof(Sprite) || systemTypeInstance == typeof(Material) || systemTypeInstance == typeof(Mesh))
			{
				Object blank = (Object)Activator.CreateInstance(systemTypeInstance, true);
				blank.name = path.Substring(path.LastIndexOf('/') + 1);
				return blank;
			}
			return null;
		}

		/// <summary>
		/// Only live scene objects and their components are listed here, unlike Unity, which also
		/// returns loaded assets.
		/// </summary>
		public static Object[] FindObjectsOfTypeAll(Type type)
		{
			List<Object> all = new List<Object>();
			foreach (GameObject go in Runtime.objects.ToArray())
			{
				if (go.destroyed) continue;
				if (type.IsInstanceOfType(go)) all.Add(go);
				foreach (Component c in go.components)
					if (!c.destroyed && type.IsInstanceOfType(c)) all.Add(c);
			}
			return Runtime.ToArray(type, all);
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }
	}

	public enum LoadSceneMode
	{
		Single,
		Additive
	}

	public static class SceneManager
	{
		/// <summary>Raised once a loaded scene's set-up has run and its objects are awake, before their Start.</summary>
		public static event Action<Scene, LoadSceneMode> sceneLoaded;

		internal static void Loaded()
		{
			if (sceneLoaded != null) sceneLoaded(GetActiveScene(), LoadSceneMode.Single);
		}

		/// <summary>Loads at the end of the frame: the old scene's objects go, the registered set-up runs.</summary>
		public static void LoadScene(string sceneName)
		{
			Runtime.sceneToLoad = sceneName;
		}

		public static Scene GetActiveScene()
		{
			return new Scene { name = Runtime.activeScene };
		}
	}
}
