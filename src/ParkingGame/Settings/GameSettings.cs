/*
 * Lazily created single holder of the level settings that level buttons write and the running
 * level reads.
 */
namespace ParkingGame.Settings
{
	public class GameSettings
	{
		static GameSettings instance;

		public LevelSettings levelSettings = new LevelSettings();

		public static GameSettings Instance
		{
			get
			{
				if (instance == null)
					instance = new GameSettings();
				return instance;
			}
		}
	}
}
