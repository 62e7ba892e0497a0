// Stand-in for the Unity engine's animation, as state holders. Animator keeps its parameters and
// current state; Animation plays the clips the host added (Engine.AddClip) for their length, and an
// Animator plays the clip the host gave a trigger or bool (Engine.AddParameterClip), in place of the
// one playing, when that trigger is set or that bool is set true.
// A playing clip sends each of its animation events (AnimationClip.AddEvent) to its object as the
// clip's time passes the event's time. Nothing is drawn or moved.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AnimationEvent
	{
		public float time;
		public string functionName;
	}

	public class AnimationClip : Object
	{
		internal float clipLength;
		readonly List<AnimationEvent> events = new List<AnimationEvent>();

		public float length { get { return clipLength; } }

		public void AddEvent(AnimationEvent evt)
		{
			events.Add(evt);
		}

		/// <summary>Plays the clip on from one time to the next: the events in between go to the
		/// object. Returns the new time; at the end, where the events left go too, the clip stops.</summary>
		internal float Advance(GameObject go, float from, float deltaTime, out bool ended)
		{
			float to = from + deltaTime;
			ended = to >= clipLength;
			foreach (AnimationEvent e in events.ToArray())
				if (e.time >= from && (e.time < to || ended) && go.activeInHierarchy)
					go.SendMessage(e.functionName);
			return to;
		}
	}

	public class AnimationState
	{
		public AnimationClip clip;
		public string name;
		public float speed = 1f;
		public int layer;
		public float time;
		internal bool playing;

		public float length { get { return clip == null ? 0f : clip.length; } }
	}

	public class Animation : Behaviour, IEnumerable
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		static readonly List<Animation> all = new List<Animation>();
		public AnimationClip clip;

		public AnimationState this[string name]
		{
			get { AnimationState s; return states.TryGetValue(name, out s) ? s : null; }
		}

		public IEnumerator GetEnumerator()
		{
			return states.Values.GetEnumerator();
		}

		internal void AddClip(AnimationClip added, string newName)
		{
			states[newName] = new AnimationState { clip = added, name = newName };
			if (clip == null) clip = added;
		}

		public bool isPlaying
		{
			get { foreach (AnimationState s in states.Values) if (s.playing) return true; return false; }
		}

		public bool IsPlaying(string name)
		{
			AnimationState s = this[name];
			return s != null && s.playing;
		}

		public bool Play()
		{
			return clip != null && Play(clip.name);
		}

		/// <summary>Plays the clip from its start, stopping the others of its layer.</summary>
		public bool Play(string animation)
		{
			AnimationState s = this[animation];
			if (s == null) return false;
			foreach (AnimationState other in states.Values)
				if (other.layer == s.layer) other.playing = false;
			s.time = 0f;
			s.playing = true;
			if (!all.Contains(this)) all.Add(this);
			return true;
		}

		public void CrossFade(string animation)
		{
			Play(animation);
		}

		public void CrossFade(string animation, float fadeLength)
		{
			Play(animation);
		}

		public void Stop()
		{
			foreach (AnimationState s in states.Values) s.playing = false;
		}

		public void Stop(string name)
		{
			AnimationState s = this[name];
			if (s != null) s.playing = false;
		}

		internal static void ResetAll()
		{
			all.Clear();
			Animator.playing.Clear();
		}

		internal static void StepAll(float deltaTime)
		{
			foreach (Animation a in all.ToArray())
			{
				if (a.destroyed) { all.Remove(a); continue; }
				if (!a.enabled || !a.gameObject.activeInHierarchy) continue;
				foreach (AnimationState s in new List<AnimationState>(a.states.Values))
				{
					if (!s.playing) continue;
					float from = s.time, to = from;
					bool ended = true;
					if (s.clip != null) to = s.clip.Advance(a.gameObject, from, deltaTime * s.speed, out ended);
					// an event may have played the clip again
					if (s.time != from) continue;
					s.time = to;
					if (ended) s.playing = false;
				}
			}
			Animator.StepAll(deltaTime);
		}
	}

	public class AnimatorControllerParameter
	{
		public string name { get; internal set; }
	}

	public struct AnimatorStateInfo
	{
		internal string stateName;

		/// <summary>The missing clips have no length.</summary>
		public float length { get { return 0f; } }
	}

	public class Animator : Behaviour
	{
		internal readonly Dictionary<string, object> values = new Dictionary<string, object>();
		internal readonly Dictionary<string, AnimationClip> parameterClips = new Dictionary<string, AnimationClip>();
		internal static readonly List<Animator> playing = new List<Animator>();
		internal string state = "";
		AnimationClip clip;
		float clipTime;
		public float speed = 1f;

		/// <summary>The parameters of the controller: those set so far.</summary>
		public AnimatorControllerParameter[] parameters
		{
			get
			{
				List<AnimatorControllerParameter> list = new List<AnimatorControllerParameter>();
				foreach (string n in values.Keys)
					list.Add(new AnimatorControllerParameter { name = n });
				return list.ToArray();
			}
		}

		void Set(string name, object value)
		{
			values[name] = value;
		}

		T Get<T>(string name)
		{
			object v;
			return values.TryGetValue(name, out v) && v is T ? (T)v : default(T);
		}

		/// <summary>Sets the trigger; a trigger the host gave a clip plays that clip from its start.</summary>
		public void SetTrigger(string name)
		{
			SetBool(name, true);
		}

		public void ResetTrigger(string name) { Set(name, false); }

		/// <summary>Sets the bool; set true, one the host gave a clip plays that clip from its start.</summary>
		public void SetBool(string name, bool value)
		{
			Set(name, value);
			AnimationClip started;
			if (!value || !parameterClips.TryGetValue(name, out started)) return;
			state = name;
			clip = started;
			clipTime = 0f;
			if (!playing.Contains(this)) playing.Add(this);
		}

		public bool GetBool(string name) { return Get<bool>(name); }
		public void SetInteger(string name, int value) { Set(name, value); }
		public void SetFloat(string name, float value) { Set(name, value); }
		public float GetFloat(string name) { return Get<float>(name); }

		public void Play(string stateName) { state = stateName; }
		public void Play(string stateName, int layer) { state = stateName; }
		public void Play(string stateName, int layer, float normalizedTime) { state = stateName; }
		public void CrossFade(string stateName, float transitionDuration) { state = stateName; }
		public void SetTime(double time) { }

		internal static void StepAll(float deltaTime)
		{
			foreach (Animator a in playing.ToArray())
			{
				// as in the engine, an animator turned off goes back to its default state
				if (a.destroyed || a.clip == null || !a.enabled || !a.gameObject.activeInHierarchy)
				{
					a.clip = null;
					playing.Remove(a);
					continue;
				}
				AnimationClip current = a.clip;
				float from = a.clipTime;
				bool ended;
				float time = current.Advance(a.gameObject, from, deltaTime * a.speed, out ended);
				// an event may have started a clip
				if (a.clip != current || a.clipTime != from) continue;
				a.clipTime = time;
				if (ended) a.clip = null;
			}
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			return new AnimatorStateInfo { stateName = state };
		}
	}

	public abstract class StateMachineBehaviour : Object
	{
		public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
		{
		}
	}
}
