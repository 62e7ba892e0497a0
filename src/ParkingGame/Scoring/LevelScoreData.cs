namespace ParkingGame.Scoring
{
	/// <summary>
	/// One level's record: its state, best star count, best score and best time.
	/// </summary>
	public struct LevelScoreData
	{
		public ScoreLevelState LevelState;
		public int StarCount;
		public int ScoreBest;
		public float TimeBest;
	}
}
