/*
 * Central sound player keyed by clip name. Awake builds one ClipController per clip, all parented
 * to this object. Entries in clips get one source each, and entries in newClips get sourcesCount
 * sources each; AddClipToList registers more clips later. The PlaySound overloads silently ignore
 * unknown names. An optional person key keeps one speaker from overlapping itself: while any
 * source of that person's last clip is playing, new requests for that person are dropped.
 */
using System.Collections.Generic;
using UnityEngine;

public class SniperSoundController : MonoBehaviour
{
	public static SniperSoundController instance;

	public AudioClip[] clips;

	public AudioClip[] newClips;

	private Dictionary<string, ClipController> clipsDictionary;

	/// <summary>
	/// Maps a speaker to the ClipController it last used. An entry is replaced only once none of
	/// its sources is playing.
	/// </summary>
	private Dictionary<string, ClipController> personDictionary;

	/// <summary>
	/// The name the array overload picked last time, used to avoid an immediate repeat.
	/// </summary>
	private string lastSound;

	public int sourcesCount = 5;

	public void PlaySound(string soundName, string person = "")
	{
		PlaySound(soundName, 1f, false, person);
	}

	public void PlaySound(string soundName, bool loop)
	{
		PlaySound(soundName, 1f, loop);
	}

	public void PlaySound(string[] soundNameTab, string person = "")
	{
		// Picks at random but steps to the next entry on a repeat. With three names and index 2
		// repeating, it wraps to 0. With a single name, the same sound still replays.
		int index = Random.Range(0, soundNameTab.Length);
		if (lastSound != soundNameTab[index])
		{
			lastSound = soundNameTab[index];
		}
		else
		{
			index = (index + 1) % soundNameTab.Length;
			lastSound = soundNameTab[index];
		}
		PlaySound(soundNameTab[index], 1f, false, person);
	}

	public void PlaySound(string soundName, float pitch, bool loop, string person = "")
	{
		if (!clipsDictionary.ContainsKey(soundName))
		{
			return;
		}
		if (person != string.Empty && personDictionary.ContainsKey(person))
		{
			// Any busy source of the person's previous clip blocks the new sound, even if a
			// different clip is requested.
			for (int i = 0; i < personDictionary[person].audioSources.Count; i++)
			{
				if (personDictionary[person].audioSources[i].isPlaying)
				{
					return;
				}
			}
			// The entry is removed first because Dictionary.Add below throws on an existing key.
			personDictionary.Remove(person);
		}
		// The person is recorded even when every source was busy and nothing played.
		clipsDictionary[soundName].PlaySound(pitch, loop);
		if (person != string.Empty)
		{
			personDictionary.Add(person, clipsDictionary[soundName]);
		}
	}

	/// <summary>
	/// This overload skips the person check and always passes loop through.
	/// </summary>
	public void PlaySound(string soundName, float pitch, float volume, bool loop)
	{
		if (clipsDictionary.ContainsKey(soundName))
		{
			clipsDictionary[soundName].PlaySound(pitch, volume, loop);
		}
	}

	public void PlaySound(string soundName, float pitch, float volume, string person = "")
	{
		if (!clipsDictionary.ContainsKey(soundName))
		{
			return;
		}
		if (person != string.Empty && personDictionary.ContainsKey(person))
		{
			for (int i = 0; i < personDictionary[person].audioSources.Count; i++)
			{
				if (personDictionary[person].audioSources[i].isPlaying)
				{
					return;
				}
			}
			personDictionary.Remove(person);
		}
		clipsDictionary[soundName].PlaySound(pitch, volume);
		if (person != string.Empty)
		{
			personDictionary.Add(person, clipsDictionary[soundName]);
		}
	}

	public void StopSound(string soundName)
	{
		if (clipsDictionary.ContainsKey(soundName))
		{
			clipsDictionary[soundName].StopSound();
		}
	}

	private void Awake()
	{
		lastSound = string.Empty;
		instance = this;
		FillClipsList();
		// Global listener volume comes from remote prefs and defaults to 1, full volume.
		AudioListener.volume = PluginAgents.RemotePrefsAgent.GetFloat(PrefNames.Sound.ToString(), 1f);
	}

	private void Start()
	{
		lastSound = string.Empty;
	}

	private void FillClipsList()
	{
		clipsDictionary = new Dictionary<string, ClipController>();
		personDictionary = new Dictionary<string, ClipController>();
		foreach (AudioClip audioClip in clips)
		{
			ClipController clipController = new ClipController();
			if (audioClip == null)
			{
				continue;
			}
			// Dictionary.Add throws on a duplicate, so clip names must be unique across both
			// arrays.
			clipsDictionary.Add(audioClip.name, clipController);
			// Clips in this array get exactly one source, so a request made while it plays is
			// dropped.
			GameObject sourceObject = new GameObject(audioClip.name);
			sourceObject.transform.parent = base.transform;
			AudioSource audioSource = sourceObject.AddComponent<AudioSource>();
			audioSource.clip = audioClip;
			audioSource.playOnAwake = false;
			clipController.audioSources.Add(audioSource);
		}
		foreach (AudioClip audioClip in newClips)
		{
			ClipController clipController = new ClipController();
			if (audioClip == null)
			{
				continue;
			}
			clipsDictionary.Add(audioClip.name, clipController);
			// Uses the sourcesCount field, which defaults to 5. Five sources let five copies of
			// the clip overlap.
			for (int j = 0; j < sourcesCount; j++)
			{
				GameObject sourceObject = new GameObject(audioClip.name);
				sourceObject.transform.parent = base.transform;
				AudioSource audioSource = sourceObject.AddComponent<AudioSource>();
				audioSource.clip = audioClip;
				audioSource.playOnAwake = false;
				clipController.audioSources.Add(audioSource);
			}
		}
	}

	public void AddClipToList(AudioClip clip, int sourcesCount)
	{
		// An already registered name keeps its existing sources, and the sourcesCount argument is
		// ignored.
		if (clipsDictionary.ContainsKey(clip.name))
		{
			return;
		}
		ClipController clipController = new ClipController();
		clipsDictionary.Add(clip.name, clipController);
		for (int i = 0; i < sourcesCount; i++)
		{
			GameObject sourceObject = new GameObject(clip.name);
			sourceObject.transform.parent = base.transform;
			AudioSource audioSource = sourceObject.AddComponent<AudioSource>();
			audioSource.clip = clip;
			audioSource.playOnAwake = false;
			clipController.audioSources.Add(audioSource);
		}
	}
}
