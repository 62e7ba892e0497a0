// Stand-in for the publisher SDK's LeaderboardManager. No leaderboard service can be reached here:
// the best score registered for each leaderboard is kept in PlayerPrefs under
// "Leaderboard_<mode>_<difficulty>_<vehicle>_<level>".
using UnityEngine;

public class LeaderboardManager
{
	static LeaderboardManager instance;

	public static LeaderboardManager Instance
	{
		get
		{
			if (instance == null)
				instance = new LeaderboardManager();
			return instance;
		}
	}

	/// <summary>Keeps the score if it beats the best one of that leaderboard.</summary>
	public void RegisterScore(GameMode mode, GameDifficulty difficulty, VehicleType vehicleType, string levelName, int score)
	{
		string key = "Leaderboard_" + mode + "_" + difficulty + "_" + vehicleType + "_" + levelName;
		if (!PlayerPrefs.HasKey(key) || score > PlayerPrefs.GetInt(key))
			PlayerPrefs.SetInt(key, score);
	}
}
