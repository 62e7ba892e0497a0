/*
 * Keeps each mode, difficulty and vehicle's records as one PlayerPrefs string of LevelCount
 * entries "state,stars,score,time" joined by ";". LoadModeScores rebuilds every record from it,
 * with defaults where an entry is missing or lacks four fields. SaveModeScores writes a list back
 * and saves at once. UnlockLevel loads, changes one state and saves.
 */
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace ParkingGame.Scoring
{
	/// <summary>
	/// Keeps the records of the story levels (1 to LevelCount) for each mode, difficulty and vehicle
	/// in PlayerPrefs. The first level starts unlocked, the others locked.
	/// </summary>
	public class LevelScoreDataManager
	{
		public const int LevelCount = 31;

		static LevelScoreDataManager instance;

		public static LevelScoreDataManager Instance
		{
			get
			{
				if (instance == null)
					instance = new LevelScoreDataManager();
				return instance;
			}
		}

		static string Key(GameMode mode, GameDifficulty difficulty, VehicleType vehicle)
		{
			return "Scores_" + mode + "_" + difficulty + "_" + vehicle;
		}

		public List<LevelScoreData> LoadModeScores(GameMode mode, GameDifficulty difficulty, VehicleType vehicle)
		{
			List<LevelScoreData> scores = new List<LevelScoreData>();
			// With no saved key, the empty string splits into one empty entry, so every level
			// keeps its default state.
			string[] saved = PlayerPrefs.GetString(Key(mode, difficulty, vehicle), string.Empty).Split(';');
			for (int i = 0; i < LevelCount; i++)
			{
				LevelScoreData data = new LevelScoreData { LevelState = i == 0 ? ScoreLevelState.Unlocked : ScoreLevelState.Locked };
				string[] fields = i < saved.Length ? saved[i].Split(',') : new string[0];
				// An entry without exactly four fields keeps the defaults, while a field that is
				// not a number makes Parse throw.
				if (fields.Length == 4)
				{
					data.LevelState = (ScoreLevelState)int.Parse(fields[0]);
					data.StarCount = int.Parse(fields[1]);
					data.ScoreBest = int.Parse(fields[2]);
					data.TimeBest = float.Parse(fields[3], CultureInfo.InvariantCulture);
				}
				scores.Add(data);
			}
			return scores;
		}

		public void SaveModeScores(List<LevelScoreData> scores, GameMode mode, GameDifficulty difficulty, VehicleType vehicle)
		{
			List<string> entries = new List<string>();
			// Invariant culture keeps the time's decimal point a dot, so a time such as 12.5 adds
			// no comma to the comma-split fields.
			foreach (LevelScoreData data in scores)
				entries.Add((int)data.LevelState + "," + data.StarCount + "," + data.ScoreBest + "," + data.TimeBest.ToString(CultureInfo.InvariantCulture));
			PlayerPrefs.SetString(Key(mode, difficulty, vehicle), string.Join(";", entries.ToArray()));
			PlayerPrefs.Save();
		}

		/// <summary>After level number <paramref name="level"/> is won, the level after it is playable.</summary>
		public void UnlockLevel(GameMode mode, GameDifficulty difficulty, VehicleType vehicle, int level)
		{
			List<LevelScoreData> scores = LoadModeScores(mode, difficulty, vehicle);
			// Winning level 1 passes 1, which is level 2's index. Winning level 31 passes 31,
			// which is out of range, so nothing changes.
			if (level < 0 || level >= scores.Count) return;
			LevelScoreData next = scores[level];
			next.LevelState = ScoreLevelState.Unlocked;
			scores[level] = next;
			SaveModeScores(scores, mode, difficulty, vehicle);
		}
	}
}
