using System.Collections.Generic;
using UnityEngine;
using ParkingGame.Scoring;
using ParkingGame.Settings;

/// <summary>
/// The menu of a newly reached story level: shows its number, and its play button (or, with
/// autoLoad, the opening itself) picks that level and loads it if it is unlocked.
/// </summary>
public class UnlockLevel : MonoBehaviour
{
	public string menuName = "UnlockLevel";
	public exSpriteFont levelText;
	public Button playButton;

	private int level;

	private static UnlockLevel instance;

	/// <summary>
	/// Found on first use, also while its menu is closed (inactive).
	/// </summary>
	public static UnlockLevel Instance
	{
		get
		{
			if (instance == null)
			{
				Object[] found = Resources.FindObjectsOfTypeAll(typeof(UnlockLevel));
				if (found.Length > 0)
				{
					instance = (UnlockLevel)found[0];
				}
			}
			return instance;
		}
	}

	void Awake()
	{
		playButton.ButtonUp += (obj) => LoadLevel();
	}

	/// <summary>
	/// Opens the menu for level number <paramref name="level"/> (from 1).
	/// </summary>
	public void OpenMenu(int level, bool autoLoad)
	{
		this.level = level;
		levelText.text = "LEVEL " + level;
		MenuManager.Instance.OpenMenu(menuName);

		if (autoLoad)
		{
			LoadLevel();
		}
	}

	private void LoadLevel()
	{
		LevelSettings settings = GameSettings.Instance.levelSettings;
		List<LevelScoreData> scores = LevelScoreDataManager.Instance.LoadModeScores(settings.GameMode, settings.GameDifficulty, settings.VehicleType);
		// A level past the last one, or one not yet won the way to, is not played.
		if (level < 1 || level > scores.Count || scores[level - 1].LevelState == ScoreLevelState.Locked)
		{
			return;
		}

		settings.LevelName = "Level" + level.ToString("00");
		MenuManager.Instance.OpenMenu("Loading", false);
		GameData.LoadLevel(level);
	}
}
