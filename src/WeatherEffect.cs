/// <summary>
/// A level's weather: visual effects (RAIN, SNOW, FOG, MOSCITOS, SKY_LIGHTS, CAR), ambient sounds
/// (SND_...), and RANDOM for one visual weather picked at random.
/// </summary>
public enum WeatherEffect
{
	NONE,
	RAIN,
	SND_FOREST_RAIN,
	CAR,
	SND_NIGHT,
	SNOW,
	SND_FOREST_INSECTS_BIRDS,
	MOSCITOS,
	SND_FOREST,
	FOG,
	SND_RAIN,
	SKY_LIGHTS,
	RANDOM
}
