namespace ParkingGame.Settings
{
	/// <summary>
	/// The level chosen to play: its name ("LevelNN") and the mode, difficulty and vehicle its
	/// scores are kept under.
	/// </summary>
	public class LevelSettings
	{
		public string LevelName = "Level01";
		public GameMode GameMode;
		public GameDifficulty GameDifficulty;
		public VehicleType VehicleType;
	}
}
