/*
 * Inspector-configured sound. On first play it registers its clip with the global sound controller
 * using maxSources sources, then plays it without looping.
 */
using System;
using UnityEngine;

[Serializable]
public class SoundDefinition
{
	public AudioClip clip;

	public int maxSources;

	private bool registered;

	public void Play()
	{
		Play(1f);
	}

	public void Play(float pitch)
	{
		if (clip != null)
		{
			if (!registered)
			{
				Register();
			}
			SniperSoundController.instance.PlaySound(clip.name, pitch, false);
		}
	}

	public void Register()
	{
		registered = true;
		SniperSoundController.instance.AddClipToList(clip, maxSources);
	}
}
