/*
 * Whether a story level can be picked and played.
 */
namespace ParkingGame.Scoring
{
	public enum ScoreLevelState
	{
		Locked,
		Unlocked
	}
}
