/// <summary>
/// Tuning of the race levels. Speeds are in km/h: the player's vehicle (maxSpeed) stays below the
/// racer units' chase speed of 20 m/s, and the traffic is slower than the vehicle, which overtakes
/// it. Lanes are numbered from 0 on the left; the first oppositeLanesAmount of them carry oncoming
/// traffic, and roadEdge is one past the last lane.
/// </summary>
public static class ConfRacer
{
	public static float	maxSpeed					= 60f;
	public static float	minSpeedEnemyVehicle		= 30f;
	public static float	maxSpeedEnemyVehicle		= 50f;

	/// <summary>Seconds a lane change takes.</summary>
	public static float	changeLaneDuration			= 1.5f;
	/// <summary>Seconds between a car's tries to change lanes.</summary>
	public static float	minIntervalChangeLane		= 3f;
	public static float	maxIntervalChangeLane		= 8f;

	public static int	numberLanes					= 3;
	public static int	oppositeLanesAmount			= 0;
	public static int	roadEdge					= 3;

	/// <summary>Track elements laid (and taken away) at a time.</summary>
	public static int	howManyTrackToSpawn			= 3;
	/// <summary>Cars put on a track element, numberEnemyinRow side by side in each row.</summary>
	public static int	enemyNumberSpawnOnTrack		= 4;
	public static int	numberEnemyinRow			= 2;
	public static int	levelsMaxEnemiesOnTrack		= 6;
	/// <summary>No more traffic is spawned while more cars than this are in use.</summary>
	public static int	maxEnemyNumber				= 12;
}
