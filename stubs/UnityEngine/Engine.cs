// Host API of the engine stand-in: the only members no game file calls. A host (the start program,
// the tests) steps frames, registers scene set-ups and Resources assets, sets the input and resets.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();

		/// <summary>Raised for every Debug.Log, LogWarning and LogError.</summary>
		public static event Action<LogType, string> Logged;

		internal static void Log(LogType type, string message)
		{
			if (Logged != null) Logged(type, message);
		}

		/// <summary>One frame: fixed steps, Update, coroutines, LateUpdate, end of frame.</summary>
		public static void Step(float deltaTime)
		{
			Runtime.Frame(deltaTime);
		}

		/// <summary>Steps frames of the given length until the given time (unscaled) has passed, or
		/// at most maxFrames frames.</summary>
		public static void Run(float seconds, float deltaTime = 0.02f, int maxFrames = 100000)
		{
			float end = Time.realtimeSinceStartup + seconds;
			for (int i = 0; i < maxFrames && Time.realtimeSinceStartup < end - 1e-5f; i++)
				Step(deltaTime);
		}

		/// <summary>What loading the scene of that name builds.</summary>
		public static void RegisterScene(string name, Action setup)
		{
			scenes[name] = setup;
		}

		/// <summary>An asset Resources.Load returns at that path. A GameObject becomes a prefab: it leaves
		/// the scene and gets no messages.</summary>
		public static void RegisterResource(string path, Object asset)
		{
			GameObject go = Runtime.GameObjectOf(asset);
			if (go != null) MakeAsset(go);
			resources[path] = asset;
		}

		/// <summary>A new prefab: an object outside the scene whose components get no messages.</summary>
		public static GameObject CreatePrefab(string name)
		{
			Runtime.creatingAsset = true;
			try
			{
				return new GameObject(name);
			}
			finally
			{
				Runtime.creatingAsset = false;
			}
		}

		static void MakeAsset(GameObject go)
		{
			foreach (GameObject g in Runtime.Hierarchy(go))
			{
				g.isAsset = true;
				g.wasActive = false;
			}
		}

		public static bool IsPrefab(GameObject go)
		{
			return go.isAsset;
		}

		/// <summary>Adds a prefab child under a prefab, outside the scene as well.</summary>
		public static GameObject CreatePrefabChild(GameObject parent, string name)
		{
			GameObject child = CreatePrefab(name);
			child.transform.SetParent(parent.transform, false);
			return child;
		}

		public static void LoadScene(string name)
		{
			SceneManagement.SceneManager.LoadScene(name);
			Step(0f);
		}

		// ---- what the missing clips and controllers would hold ----

		/// <summary>A clip of that length on the Animation, played by name.</summary>
		public static AnimationClip AddClip(Animation animation, string name, float length)
		{
			AnimationClip clip = new AnimationClip { name = name, clipLength = length };
			animation.AddClip(clip, name);
			return clip;
		}

		/// <summary>The clip of the state that the trigger or bool leads to: setting the trigger, or the
		/// bool true, plays it.</summary>
		public static AnimationClip AddParameterClip(Animator animator, string parameter, float length)
		{
			AnimationClip clip = new AnimationClip { name = parameter, clipLength = length };
			animator.parameterClips[parameter] = clip;
			return clip;
		}

		public static AudioClip CreateAudioClip(string name, float length)
		{
			return new AudioClip { name = name, clipLength = length };
		}

		// ---- input ----

		public static void SetMousePosition(Vector3 position) { Input.mouse = position; }
		public static void SetMouseButton(int button, bool down) { Input.buttons[button] = down; }
		public static void SetKey(KeyCode key, bool down) { if (down) Input.keys.Add(key); else Input.keys.Remove(key); }
		public static void SetTouches(params Touch[] touches) { Input.currentTouches = touches; }

		/// <summary>All objects, time, prefs, input, registrations and the random seed back to new.</summary>
		public static void Reset()
		{
			// OnDestroy handlers that ask for a singleton create it anew: what they create goes too.
			while (Runtime.objects.Count > 0)
				Runtime.DestroyAll();
			Runtime.ResetAll();
			scenes.Clear();
			resources.Clear();
			Time.ResetAll();
			PlayerPrefs.DeleteAll();
			Input.ResetAll();
			Physics.ResetAll();
			Animation.ResetAll();
			Application.ResetAll();
			AudioListener.volume = 1f;
			QualitySettings.SetQualityLevel(QualitySettings.names.Length - 1);
			Screen.width = 1280;
			Screen.height = 720;
			Random.InitState(0);
			Logged = null;
		}
	}
}
