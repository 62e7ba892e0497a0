// Stand-in for the Unity engine's animation, as state holders. Animator keeps its parameters and
// current state; Animation plays the clips the host added (Engine.AddClip) for their length. The
// clips themselves, and the animation events in them, are not here: nothing raises those events.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AnimationClip : Object
	{
		internal float clipLength;

		public float length { get { return clipLength; } }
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
		}

		internal static void StepAll(float deltaTime)
		{
			foreach (Animation a in all.ToArray())
			{
				if (a.destroyed) { all.Remove(a); continue; }
				if (!a.enabled || !a.gameObject.activeInHierarchy) continue;
				foreach (AnimationState s in a.states.Values)
				{
					if (!s.playing) continue;
					s.time += deltaTime * s.speed;
					if (s.time >= s.length) s.playing = false;
				}
			}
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
		internal readonly List<string> declared = new List<string>();
		internal string state = "";
		public float speed = 1f;

		/// <summary>The parameters of the controller (those the host declared, and any set since).</summary>
		public AnimatorControllerParameter[] parameters
		{
			get
			{
				List<AnimatorControllerParameter> list = new List<AnimatorControllerParameter>();
				foreach (string n in declared)
					list.Add(new AnimatorControllerParameter { name = n });
				return list.ToArray();
			}
		}

		void Set(string name, object value)
		{
			if (!declared.Contains(name)) declared.Add(name);
			values[name] = value;
		}

		T Get<T>(string name)
		{
			object v;
			return values.TryGetValue(name, out v) && v is T ? (T)v : default(T);
		}

		public void SetTrigger(string name) { Set(name, true); }
		public void ResetTrigger(string name) { Set(name, false); }
		public void SetBool(string name, bool value) { Set(name, value); }
		public bool GetBool(string name) { return Get<bool>(name); }
		public void SetInteger(string name, int value) { Set(name, value); }
		public void SetFloat(string name, float value) { Set(name, value); }
		public float GetFloat(string name) { return Get<float>(name); }

		public void Play(string stateName) { state = stateName; }
		public void Play(string stateName, int layer) { state = stateName; }
		public void Play(string stateName, int layer, float normalizedTime) { state = stateName; }
		public void CrossFade(string stateName, float transitionDuration) { state = stateName; }
		public void SetTime(double time) { }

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
