// Stand-in for the Unity engine's audio, as state holders: AudioSource.Play plays for its clip's
// length (a blank clip has length 0), PlayClipAtPoint on an object of its own that goes when the
// clip ends; nothing is heard.
namespace UnityEngine
{
	public class AudioClip : Object
	{
		internal float clipLength;

		public float length { get { return clipLength; } }
	}

	public class AudioListener : Behaviour
	{
		public static float volume = 1f;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		public bool loop;
		public bool playOnAwake = true;
		public bool ignoreListenerVolume;
		float startedAt = float.NegativeInfinity;
		float playLength;
		bool playing;

		/// <summary>Playing from Play until the clip's length has passed, or for ever when looping.</summary>
		public bool isPlaying
		{
			get
			{
				if (!playing) return false;
				if (loop && playLength > 0f) return true;
				return Time.unscaledTime < startedAt + playLength / Mathf.Max(Mathf.Abs(pitch), 0.01f);
			}
		}

		public float time
		{
			get { return playing ? Time.unscaledTime - startedAt : 0f; }
		}

		public void Play()
		{
			if (clip == null) return;
			playing = true;
			startedAt = Time.unscaledTime;
			playLength = clip.length;
		}

		public void Stop()
		{
			playing = false;
		}

		public void PlayOneShot(AudioClip oneShot)
		{
			PlayOneShot(oneShot, 1f);
		}

		public void PlayOneShot(AudioClip oneShot, float volumeScale)
		{
			if (oneShot == null) return;
			if (!isPlaying)
			{
				playing = true;
				startedAt = Time.unscaledTime;
				playLength = oneShot.length;
			}
		}

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
			GameObject go = new GameObject("One shot audio");
			go.transform.position = position;
			AudioSource source = go.AddComponent<AudioSource>();
			source.clip = clip;
			source.Play();
			Destroy(go, clip.length);
		}
	}
}
