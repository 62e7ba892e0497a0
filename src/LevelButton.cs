using UnityEngine;
using ParkingGame.Scoring;
using ParkingGame.Settings;

/// <summary>
/// A story level in the level list: shows its record, and picks the level when pressed. A picked
/// level becomes the level settings' LevelName and the "MissionMap" briefing opens for it; a
/// locked level cannot be picked.
/// </summary>
public class LevelButton : ButtonCommand
{
	public ScoreLevelState State;
	/// <summary>"Level" and two digits, e.g. "Level07".</summary>
	public string LevelName;
	public int Score;
	public int StarCount;
	public float Time;

	public exSpriteFont levelText;
	public exSpriteFont scoreText;
	public exSpriteFont timeText;
	public GameObject lockedIcon;
	/// <summary>The first StarCount of them are shown.</summary>
	public GameObject[] stars;

	void Start()
	{
		levelText.text = int.Parse(LevelName.Remove(0, 5)).ToString();
		scoreText.text = Score.ToString();
		timeText.text = Time.ToString("00.0") + " s";
		lockedIcon.SetActive(State == ScoreLevelState.Locked);
		for (int i = 0; i < stars.Length; i++)
		{
			stars[i].SetActive(i < StarCount);
		}
	}

	protected override void HandlePressed(Button button)
	{
		base.HandlePressed(button);

		if (State == ScoreLevelState.Locked)
		{
			return;
		}

		GameSettings.Instance.levelSettings.LevelName = LevelName;
		MenuManager.Instance.OpenMenu("MissionMap");
	}
}
