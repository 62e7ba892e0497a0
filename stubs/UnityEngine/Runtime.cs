// Stand-in for the Unity engine's player loop: keeps the live objects, sends the messages (Awake,
// OnEnable, Start, Update, ...) to the most-derived method of that name, runs coroutines and
// Invoke timers, destroys at the end of the frame and loads scenes. Driven by Engine.Step.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal sealed class CoroutineState
	{
		public MonoBehaviour owner;
		public IEnumerator routine;
		public string methodName;
		public Coroutine handle;
		public object waitingOn;
		public float resumeAt;
		public int advancedFrame;
		public bool done;
	}

	internal sealed class InvokeState
	{
		public MonoBehaviour owner;
		public string methodName;
		public float at;
		public bool cancelled;
	}

	internal static class Runtime
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<CoroutineState> coroutines = new List<CoroutineState>();
		static readonly List<InvokeState> invokes = new List<InvokeState>();
		static readonly List<KeyValuePair<Object, float>> pendingDestroy = new List<KeyValuePair<Object, float>>();
		static readonly List<Behaviour> pendingStart = new List<Behaviour>();
		static readonly Dictionary<string, MethodInfo> methodCache = new Dictionary<string, MethodInfo>();
		internal static bool creatingAsset;
		internal static string sceneToLoad;
		internal static string activeScene = "";
		internal static float fixedAccumulator;

		/// <summary>Destroys every object of the scene, as unloading it would.</summary>
		internal static void DestroyAll()
		{
			foreach (GameObject go in objects.ToArray())
			{
				if (go.destroyed || go.transform.parent != null && !go.transform.parent.gameObject.destroyed) continue;
				try
				{
					DestroyNow(go);
				}
				catch (Exception e)
				{
					Engine.Log(LogType.Exception, e.ToString());
				}
			}
		}

		internal static void ResetAll()
		{
			objects.Clear();
			coroutines.Clear();
			invokes.Clear();
			pendingDestroy.Clear();
			pendingStart.Clear();
			sceneToLoad = null;
			activeScene = "";
			fixedAccumulator = 0f;
			creatingAsset = false;
		}

		internal static void Register(GameObject go)
		{
			objects.Add(go);
		}

		internal static IEnumerable<GameObject> LiveObjects()
		{
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && !go.isAsset)
					yield return go;
		}

		internal static GameObject GameObjectOf(Object o)
		{
			GameObject go = o as GameObject;
			if (go != null) return go;
			Component c = o as Component;
			return c == null ? null : c.gameObject;
		}

		internal static IEnumerable<GameObject> Hierarchy(GameObject root)
		{
			yield return root;
			foreach (Transform child in root.transform.children.ToArray())
				foreach (GameObject go in Hierarchy(child.gameObject))
					yield return go;
		}

		internal static IEnumerable<Component> ComponentsBelow(GameObject root, Type type, bool includeInactive)
		{
			foreach (GameObject go in Hierarchy(root))
			{
				if (!includeInactive && !go.activeInHierarchy) continue;
				foreach (Component c in go.components.ToArray())
					if (!c.destroyed && type.IsInstanceOfType(c))
						yield return c;
			}
		}

		/// <summary>Objects of a type in the scene (active ones, or all with includeInactive), assets left out.</summary>
		internal static IEnumerable<Object> SceneObjects(Type type, bool includeInactive)
		{
			foreach (GameObject go in LiveObjects())
			{
				if (!includeInactive && !go.activeInHierarchy) continue;
				if (type.IsInstanceOfType(go)) yield return go;
				foreach (Component c in go.components.ToArray())
				{
					if (c.destroyed || !type.IsInstanceOfType(c)) continue;
					Behaviour b = c as Behaviour;
					if (!includeInactive && b != null && !b.enabled) continue;
					yield return c;
				}
			}
		}

		internal static Object[] ToArray(Type type, IEnumerable<Object> items)
		{
			List<Object> list = new List<Object>(items);
			Array array = Array.CreateInstance(type, list.Count);
			for (int i = 0; i < list.Count; i++) array.SetValue(list[i], i);
			return (Object[])array;
		}

		// ---- messages ----

		static MethodInfo FindMethod(Type type, string name)
		{
			string key = type.AssemblyQualifiedName + ":" + name;
			MethodInfo found;
			if (methodCache.TryGetValue(key, out found)) return found;
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Object); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethodDefinition)
					{
						found = m;
						break;
					}
				if (found != null) break;
			}
			methodCache[key] = found;
			return found;
		}

		/// <summary>Calls the most-derived method of that name; a returned IEnumerator runs as a coroutine
		/// unless the caller wants it back.</summary>
		internal static object Call(Component c, string name, object arg, bool returnRoutine = false)
		{
			MethodInfo m = FindMethod(c.GetType(), name);
			if (m == null) return null;
			object[] args = m.GetParameters().Length == 0 ? new object[0] : new[] { arg };
			object result;
			try
			{
				result = m.Invoke(c, args);
			}
			catch (TargetInvocationException e)
			{
				// As in the engine, a message that throws is logged and the frame goes on.
				Engine.Log(LogType.Exception, "in " + name + " of '" + c.name + "': " + e.InnerException);
				return null;
			}
			IEnumerator routine = result as IEnumerator;
			if (routine != null && !returnRoutine && c is MonoBehaviour)
				StartCoroutine((MonoBehaviour)c, routine, name);
			return result;
		}

		internal static bool HasMethod(Component c, string name)
		{
			return FindMethod(c.GetType(), name) != null;
		}

		/// <summary>Sends a message to every component of the object; true if one had the method.</summary>
		internal static bool SendTo(GameObject go, string name, object arg)
		{
			bool received = false;
			foreach (Component c in go.components.ToArray())
			{
				if (c.destroyed || !HasMethod(c, name)) continue;
				received = true;
				Call(c, name, arg);
			}
			return received;
		}

		static bool Live(Behaviour b)
		{
			return !b.destroyed && b.gameObject != null && !b.gameObject.isAsset && b.enabled && b.gameObject.activeInHierarchy;
		}

		/// <summary>Sends a frame message to every enabled behaviour of every active object.</summary>
		internal static void Broadcast(string name)
		{
			foreach (GameObject go in LiveObjects())
			{
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.components.ToArray())
				{
					Behaviour b = c as Behaviour;
					if (b != null && b.started && Live(b)) Call(b, name, null);
				}
			}
		}

		// ---- life cycle ----

		internal static void ComponentAdded(Component c)
		{
			GameObject go = c.gameObject;
			if (go.isAsset || !go.activeInHierarchy) return;
			Wake(c);
		}

		static void Wake(Component c)
		{
			if (c.destroyed) return;
			if (!c.awoken)
			{
				c.awoken = true;
				Call(c, "Awake", null);
			}
			Behaviour b = c as Behaviour;
			if (b != null && !c.destroyed && b.enabled && !c.enabledCalled && c.gameObject.activeInHierarchy)
			{
				c.enabledCalled = true;
				Call(b, "OnEnable", null);
				if (!b.started && !pendingStart.Contains(b)) pendingStart.Add(b);
			}
		}

		static void Sleep(Component c)
		{
			Behaviour b = c as Behaviour;
			if (b != null && c.enabledCalled)
			{
				c.enabledCalled = false;
				Call(b, "OnDisable", null);
			}
		}

		internal static void EnabledChanged(Behaviour b)
		{
			if (b.gameObject == null || b.gameObject.isAsset || !b.gameObject.activeInHierarchy || !b.awoken) return;
			if (b.enabled) Wake(b);
			else Sleep(b);
		}

		/// <summary>Brings the messages of an object and its children in line with their active state.</summary>
		internal static void RefreshActive(GameObject root)
		{
			if (root.isAsset) return;
			foreach (GameObject go in Hierarchy(root))
			{
				bool now = go.activeInHierarchy;
				if (now == go.wasActive) continue;
				go.wasActive = now;
				if (now)
				{
					foreach (Component c in go.components.ToArray())
						if (c.gameObject.activeInHierarchy) Wake(c);
				}
				else
				{
					foreach (Component c in go.components.ToArray())
						Sleep(c);
					coroutines.RemoveAll(cr => cr.owner.gameObject == go);
				}
			}
		}

		internal static void Activate(GameObject root)
		{
			RefreshActive(root);
		}

		internal static void RunPendingStarts()
		{
			while (pendingStart.Count > 0)
			{
				Behaviour b = pendingStart[0];
				pendingStart.RemoveAt(0);
				if (b.started || !Live(b)) continue;
				b.started = true;
				Call(b, "Start", null);
			}
		}

		// ---- destruction ----

		internal static void ScheduleDestroy(Object obj, float delay)
		{
			pendingDestroy.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			GameObject go = obj as GameObject;
			Component comp = obj as Component;
			if (go != null)
			{
				foreach (Transform child in go.transform.children.ToArray())
					DestroyNow(child.gameObject);
				foreach (Component c in go.components.ToArray())
					Sleep(c);
				foreach (Component c in go.components.ToArray())
				{
					if (c.awoken) Call(c, "OnDestroy", null);
					c.destroyed = true;
				}
				go.destroyed = true;
				Transform p = go.transform.parentTransform;
				if (p != null) p.children.Remove(go.transform);
				objects.Remove(go);
				coroutines.RemoveAll(cr => cr.owner.gameObject == go);
				invokes.RemoveAll(i => i.owner.gameObject == go);
				Physics.Forget(go);
			}
			else if (comp is Transform)
			{
				// Destroying a Transform destroys its whole object here. Unity refuses to destroy
				// a Transform and logs an error instead.
				DestroyNow(comp.gameObject);
			}
			else if (comp != null)
			{
				Sleep(comp);
				if (comp.awoken) Call(comp, "OnDestroy", null);
				comp.destroyed = true;
				if (comp.gameObject != null) comp.gameObject.components.Remove(comp);
				coroutines.RemoveAll(cr => cr.owner == comp);
				invokes.RemoveAll(i => i.owner == comp);
			}
			else
			{
				obj.destroyed = true;
			}
		}

		// ---- coroutines ----

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			if (owner.gameObject == null || !owner.gameObject.activeInHierarchy)
			{
				Debug.LogWarning("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			CoroutineState state = new CoroutineState { owner = owner, routine = routine, methodName = methodName };
			state.handle = new Coroutine(state);
			coroutines.Add(state);
			Advance(state);
			return state.handle;
		}

		internal static void StopCoroutines(MonoBehaviour owner, Predicate<CoroutineState> match)
		{
			foreach (CoroutineState c in coroutines.ToArray())
				if (c.owner == owner && match(c))
				{
					c.done = true;
					coroutines.Remove(c);
				}
		}

		static void Advance(CoroutineState state)
		{
			bool more;
			try
			{
				more = state.routine.MoveNext();
			}
			catch (Exception e)
			{
				Engine.Log(LogType.Exception, e.ToString());
				more = false;
			}
			if (!more || state.done)
			{
				Finish(state);
				return;
			}
			state.advancedFrame = Time.frameCount;
			object y = state.routine.Current;
			state.waitingOn = y;
			WaitForSeconds wait = y as WaitForSeconds;
			if (wait != null) state.resumeAt = Time.time + wait.seconds;
			IEnumerator nested = y as IEnumerator;
			if (nested != null)
				state.waitingOn = StartCoroutine(state.owner, nested, null);
		}

		static void Finish(CoroutineState state)
		{
			state.done = true;
			coroutines.Remove(state);
		}

		/// <summary>Resumes the coroutines whose wait of the given kind is over.</summary>
		internal static void ResumeCoroutines(Type phase)
		{
			foreach (CoroutineState c in coroutines.ToArray())
			{
				if (c.done || !coroutines.Contains(c)) continue;
				if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) continue;
				object w = c.waitingOn;
				bool ready;
				if (w is WaitForEndOfFrame) ready = phase == typeof(WaitForEndOfFrame);
				else if (w is WaitForFixedUpdate) ready = phase == typeof(WaitForFixedUpdate);
				else if (phase != null || c.advancedFrame == Time.frameCount) ready = false;
				else if (w is WaitForSeconds) ready = Time.time >= c.resumeAt;
				else if (w is Coroutine) ready = ((Coroutine)w).state.done;
				else if (w is IWaitable) ready = ((IWaitable)w).IsDone;
				else ready = true;
				if (ready) Advance(c);
			}
		}

		// ---- Invoke ----

		internal static void AddInvoke(MonoBehaviour owner, string name, float time)
		{
			invokes.Add(new InvokeState { owner = owner, methodName = name, at = Time.time + time });
		}

		internal static void CancelInvoke(MonoBehaviour owner, string name)
		{
			foreach (InvokeState i in invokes)
				if (i.owner == owner && (name == null || i.methodName == name))
					i.cancelled = true;
			invokes.RemoveAll(i => i.cancelled);
		}

		static void RunInvokes()
		{
			foreach (InvokeState i in invokes.ToArray())
			{
				if (i.cancelled || Time.time < i.at) continue;
				if (i.owner.destroyed) { i.cancelled = true; continue; }
				i.cancelled = true;
				if (i.owner.gameObject.activeInHierarchy) Call(i.owner, i.methodName, null);
			}
			invokes.RemoveAll(i => i.cancelled);
		}

		// ---- the frame ----

		internal static void Frame(float deltaTime)
		{
			Time.BeginFrame(deltaTime);
			Input.BeginFrame();
			RunPendingStarts();

			fixedAccumulator += Time.deltaTime;
			// The fixed steps run per frame have no cap: a long frame runs as many as its time
			// allows. Unity limits a frame's fixed time to Time.maximumDeltaTime.
			while (Time.fixedDeltaTime > 0f && fixedAccumulator >= Time.fixedDeltaTime - 1e-6f)
			{
				fixedAccumulator -= Time.fixedDeltaTime;
				Time.BeginFixedStep();
				Broadcast("FixedUpdate");
				Physics.Simulate(Time.fixedDeltaTime);
				ResumeCoroutines(typeof(WaitForFixedUpdate));
				Time.inFixedStep = false;
			}

			RunPendingStarts();
			Input.SendMouseMessages();
			Broadcast("Update");
			RunInvokes();
			ResumeCoroutines(null);
			Navigation.Step(Time.deltaTime);
			Animation.StepAll(Time.deltaTime);
			RunPendingStarts();
			Broadcast("LateUpdate");
			ResumeCoroutines(typeof(WaitForEndOfFrame));
			EndOfFrame();
			Input.EndFrame();
		}

		static void EndOfFrame()
		{
			foreach (KeyValuePair<Object, float> d in pendingDestroy.ToArray())
			{
				if (d.Value > Time.time) continue;
				pendingDestroy.Remove(d);
				DestroyNow(d.Key);
			}
			if (sceneToLoad != null)
			{
				string scene = sceneToLoad;
				sceneToLoad = null;
				LoadScene(scene);
			}
		}

		static void LoadScene(string scene)
		{
			foreach (GameObject go in LiveObjects())
				if (go.transform.parent == null && !go.keepOnLoad)
					DestroyNow(go);
			pendingDestroy.RemoveAll(d => d.Key.destroyed);
			activeScene = scene;
			Time.LevelLoaded();
			Action setup;
			// A scene's content comes from a set-up action registered under its name, not from
			// scene data. An unregistered name only logs a warning and still becomes the active
			// scene, where Unity logs an error for a scene not in the build.
			if (Engine.scenes.TryGetValue(scene, out setup)) setup();
			else Debug.LogWarning("Scene '" + scene + "' has no set-up registered");
			SceneManagement.SceneManager.Loaded();
		}
	}

	/// <summary>A yielded object that says when the waiting coroutine may go on.</summary>
	internal interface IWaitable
	{
		bool IsDone { get; }
	}

	public class YieldInstruction
	{
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal readonly CoroutineState state;

		internal Coroutine(CoroutineState state)
		{
			this.state = state;
		}
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public sealed class WaitForEndOfFrame : YieldInstruction
	{
	}

	public sealed class WaitForFixedUpdate : YieldInstruction
	{
	}
}
