/*
 * Turns on the listed weather effects. Each child object stays active only while an effect in the
 * list carries its name, rain is also switched through RainController when there is one, and each
 * listed sound effect is handed to MusicController as an ambient sound.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Switches the level's weather: each visual effect is a child named after it, rain also goes
/// through RainController, and the sound effects set the ambient sound of MusicController.
/// </summary>
public class WeatherEffectsController : MonoBehaviour
{
	public static WeatherEffectsController instance;

	static readonly WeatherEffect[] randomWeather = { WeatherEffect.NONE, WeatherEffect.RAIN, WeatherEffect.SNOW, WeatherEffect.FOG };

	void Awake()
	{
		instance = this;
	}

	public void SetEffects(WeatherEffect[] effects)
	{
		List<WeatherEffect> on = new List<WeatherEffect>(effects);
		if (on.Contains(WeatherEffect.RANDOM))
			on.Add(randomWeather[Random.Range(0, randomWeather.Length)]);

		// A child named after no listed effect is switched off, so each call replaces the previous
		// weather rather than adding to it.
		foreach (Transform child in transform)
			child.gameObject.SetActive(on.Exists(effect => effect.ToString() == child.name));

		if (RainController.instance != null)
		{
			if (on.Contains(WeatherEffect.RAIN)) RainController.instance.Enable();
			else RainController.instance.Disable();
		}

		if (MusicController.instance == null) return;
		foreach (WeatherEffect effect in on)
		{
			// Visual effects, NONE and RANDOM match no case and leave the ambient sound alone.
			switch (effect)
			{
				case WeatherEffect.SND_FOREST_RAIN:
				case WeatherEffect.SND_RAIN:
					MusicController.instance.SetNewAmbient(AmbientSound.RAIN);
					break;
				case WeatherEffect.SND_NIGHT:
					MusicController.instance.SetNewAmbient(AmbientSound.NIGHT);
					break;
				case WeatherEffect.SND_FOREST_INSECTS_BIRDS:
					MusicController.instance.SetNewAmbient(AmbientSound.SUNNY_DAY);
					break;
				case WeatherEffect.SND_FOREST:
					MusicController.instance.SetNewAmbient(AmbientSound.FOREST);
					break;
			}
		}
	}
}
