/*
 * Plays menu sounds through one AudioSource per Sound, made on first play from the clip whose name
 * matches, and cached. Stores both volumes in remote prefs, clamped to 0..1 and saved on every
 * set; setting the sound volume also sets the global listener volume.
 */
using System.Collections.Generic;
using PluginAgents;
using UnityEngine;

/// <summary>
/// Plays the menu's sounds and keeps the music and sound volumes (0..1) in the remote prefs under
/// the keys MusicController and SniperSoundController read when they start.
/// </summary>
public class AudioManager : MonoBehaviour
{
	static AudioManager instance;

	/// <summary>Clips named as the Sound they play.</summary>
	public AudioClip[] clips;

	private Dictionary<Sound, AudioSource> sources = new Dictionary<Sound, AudioSource>();

	public static AudioManager Instance
	{
		get
		{
			if (instance == null)
				instance = FindObjectOfType<AudioManager>();
			return instance;
		}
	}

	void Awake()
	{
		instance = this;
	}

	public float MusicVolume
	{
		get { return RemotePrefsAgent.GetFloat(PrefNames.Music.ToString(), 1f); }
		set
		{
			RemotePrefsAgent.SetFloat(PrefNames.Music.ToString(), Mathf.Clamp01(value));
			RemotePrefsAgent.Save();
		}
	}

	public float SoundVolume
	{
		get { return RemotePrefsAgent.GetFloat(PrefNames.Sound.ToString(), 1f); }
		set
		{
			RemotePrefsAgent.SetFloat(PrefNames.Sound.ToString(), Mathf.Clamp01(value));
			RemotePrefsAgent.Save();
			// Reads the stored value back, so the listener gets the clamped volume.
			AudioListener.volume = SoundVolume;
		}
	}

	public void Play(Sound sound)
	{
		AudioSource source = SourceFor(sound);
		if (source == null)
		{
			Debug.LogWarning("No clip for sound " + sound);
			return;
		}
		// Each play takes the current sound volume, so a change applies from the next play on.
		source.volume = SoundVolume;
		source.Play();
	}

	/// <summary>Plays both sounds together.</summary>
	public void Play(Sound first, Sound second)
	{
		Play(first);
		Play(second);
	}

	public bool IsSoundAlreadyPlaying(Sound sound)
	{
		AudioSource source;
		// False for a sound never played, since its source is made only on first play.
		return sources.TryGetValue(sound, out source) && source.isPlaying;
	}

	AudioSource SourceFor(Sound sound)
	{
		AudioSource source;
		if (sources.TryGetValue(sound, out source)) return source;
		if (clips == null) return null;
		foreach (AudioClip clip in clips)
		{
			// A sound with no matching clip returns null and is searched for again on every call.
			if (clip == null || clip.name != sound.ToString()) continue;
			source = gameObject.AddComponent<AudioSource>();
			source.playOnAwake = false;
			source.clip = clip;
			sources[sound] = source;
			return source;
		}
		return null;
	}
}
