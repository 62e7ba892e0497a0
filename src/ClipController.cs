/*
 * Pools audio sources for one clip and plays each request on the first source that is not playing.
 * When every source is busy, the request is dropped silently. The owner fills audioSources after
 * construction.
 */
using System.Collections.Generic;
using UnityEngine;

public class ClipController
{
	public List<AudioSource> audioSources;

	public ClipController()
	{
		audioSources = new List<AudioSource>();
	}

	public void PlaySound(float pitch, bool loop)
	{
		AudioSource freeAudioSource = GetFreeAudioSource();
		if (freeAudioSource != null)
		{
			freeAudioSource.loop = loop;
			freeAudioSource.pitch = pitch;
			freeAudioSource.Play();
		}
	}

	public void PlaySound(float pitch, float volume, bool loop)
	{
		AudioSource freeAudioSource = GetFreeAudioSource();
		if (freeAudioSource != null)
		{
			freeAudioSource.pitch = pitch;
			freeAudioSource.loop = loop;
			freeAudioSource.volume = volume;
			freeAudioSource.Play();
		}
	}

	public void StopSound()
	{
		foreach (AudioSource audioSource in audioSources)
		{
			if (audioSource.isPlaying)
			{
				audioSource.Stop();
			}
		}
	}

	/// <summary>
	/// Unlike the other overloads, loop keeps whatever value this source last had.
	/// </summary>
	public void PlaySound(float pitch, float volume)
	{
		AudioSource freeAudioSource = GetFreeAudioSource();
		if (freeAudioSource != null)
		{
			freeAudioSource.pitch = pitch;
			freeAudioSource.volume = volume;
			freeAudioSource.Play();
		}
	}

	/// <summary>
	/// Scans in list order, so earlier sources are reused first. An empty list returns null.
	/// </summary>
	public AudioSource GetFreeAudioSource()
	{
		foreach (AudioSource audioSource in audioSources)
		{
			if (!audioSource.isPlaying)
			{
				return audioSource;
			}
		}
		return null;
	}
}
