using System.Collections;
using UnityEngine;

/// <summary>
/// The level's HUD: the buttons, the crosshairs, the cinematic overlay, the time counter and the HP
/// monitor. It pauses the game (the "PauseButton" HUD button, the back key) and hands the level's
/// numbers from GameStatsGatherer to the end screen.
/// </summary>
public class SniperEngineGUI : MonoBehaviour
{
	public static SniperEngineGUI instance;

	public GameObject gui;

	public GameObject crosshairGUI;

	public GameObject cinematicGUI;

	public exSpriteFont timeCounter;

	public exSpriteFont hpMonitor;

	/// <summary>
	/// The time counter counts down the eventStartTime + duration of a timed event instead of up
	/// from the start.
	/// </summary>
	public bool reverseTime;

	public float duration;

	public float eventStartTime;

	/// <summary>
	/// The HP monitor shows the protected object's health instead of the player's.
	/// </summary>
	public bool showProtectedObjectHP;

	/// <summary>
	/// Game time since the level started; pauses do not count.
	/// </summary>
	public float timeFromStart;

	private int creaturesKilled;

	private bool endGameScreenShown;

	public bool IsGamePaused { get; private set; }

	private void Awake()
	{
		instance = this;
		timeCounter.gameObject.SetActive(false);
		hpMonitor.gameObject.SetActive(false);
	}

	private void Start()
	{
		QGUIManager.E_ButtonPressed += new QGUIManager.ButtonPressed(ButtonPressed);
		GameStatsGatherer.instance.EventEnemyKilled += EnemyKilled;
	}

	private void OnDestroy()
	{
		QGUIManager.E_ButtonPressed -= new QGUIManager.ButtonPressed(ButtonPressed);
	}

	private void Update()
	{
		timeFromStart += Time.deltaTime;
		if (timeCounter.gameObject.activeSelf)
		{
			float time = reverseTime ? Mathf.Max(0f, eventStartTime + duration - Time.time) : timeFromStart;
			timeCounter.text = string.Format("{0}:{1:00}", (int)time / 60, (int)time % 60);
		}
		if (hpMonitor.gameObject.activeSelf)
		{
			UnitBase unit = PickupController.instance.protectedObject;
			float health = showProtectedObjectHP ? unit.health / unit.maxHealth : PlayerController.instance.health / PlayerController.instance.maxHealth;
			hpMonitor.text = Mathf.Max(0, Mathf.RoundToInt(health * 100f)) + "%";
		}
	}

	private void ButtonPressed(QButton button)
	{
		if (button.name == "PauseButton")
		{
			Pause();
		}
	}

	private void EnemyKilled(UnitBase unit)
	{
		creaturesKilled++;
	}

	/// <summary>
	/// Stops time and opens the "Pause" menu (its PausePanel raises GUIEvents.OnPauseOn).
	/// </summary>
	private void Pause()
	{
		IsGamePaused = true;
		Time.timeScale = 0f;
		MenuManager.Instance.OpenMenu("Pause", true);
	}

	/// <summary>
	/// Ends a pause: time runs again and the "Pause" menu closes. Without a pause it does nothing,
	/// so time a caller has stopped stays stopped.
	/// </summary>
	public void PauseOff()
	{
		if (IsGamePaused)
		{
			IsGamePaused = false;
			Time.timeScale = 1f;
			MenuManager.Instance.CloseMenu("Pause");
		}
	}

	/// <summary>
	/// The back key in play: pauses, or resumes as the pause menu's resume button does.
	/// </summary>
	public void PauseButtonPressedBackButton()
	{
		if (IsGamePaused)
		{
			PauseOff();
			EnableCrosshairGUI();
			GUIEvents.OnPauseOff();
		}
		else
		{
			Pause();
		}
	}

	public void EnableGUI()
	{
		gui.SetActive(true);
	}

	public void DisableGUI()
	{
		gui.SetActive(false);
	}

	public void EnableCrosshairGUI()
	{
		crosshairGUI.SetActive(true);
	}

	public void DisableCrosshairGUI()
	{
		crosshairGUI.SetActive(false);
	}

	public void EnableCinematicGUI()
	{
		cinematicGUI.SetActive(true);
	}

	public void DisableCinematicGUI()
	{
		cinematicGUI.SetActive(false);
	}

	public void EnableHPMonitor()
	{
		hpMonitor.gameObject.SetActive(true);
	}

	public void EnableTimeCounter()
	{
		timeCounter.gameObject.SetActive(true);
	}

	/// <summary>
	/// The end of the level, won or lost; only the first call counts. The HUD goes away at once;
	/// the end screen comes the next frame, once the caller has finished the level (GameEndFail
	/// zeroes the coins of a lost level after this call), and time stops under it. Survival stages
	/// (100 and up) use EndGameSurvival, the story levels EndGame. A survival stage has no win: the
	/// player's death ends the run, which its end screen records by the time survived. endScreenType
	/// 1, the only one the levels pass, is that end screen.
	/// </summary>
	public void ShowEndGameScreen(bool win, int endScreenType = 1)
	{
		if (endGameScreenShown)
		{
			return;
		}
		endGameScreenShown = true;
		DisableGUI();
		DisableCrosshairGUI();
		StartCoroutine(ShowEndScreenPanel(win));
	}

	private IEnumerator ShowEndScreenPanel(bool win)
	{
		yield return null;
		Time.timeScale = 0f;
		GameStatsGatherer stats = GameStatsGatherer.instance;
		string mission = "Level" + GameData.levelNumber.ToString("00");
		// Accuracy in whole percent of the shots fired that hit.
		float accuracy = stats.shotsFired == 0 ? 0f : Mathf.RoundToInt(100f * stats.shotsHitted / stats.shotsFired);
		int healthLost = Mathf.RoundToInt(stats.damageTaken);
		if (GameData.levelNumber >= 100)
		{
			EndGameSurvival.Instance.ShowEndScreenPanel(true, mission, timeFromStart, creaturesKilled, stats.hs, accuracy, healthLost, stats.shotsFired, stats.coins);
		}
		else
		{
			EndGame.Instance.ShowEndScreenPanel(win, mission, timeFromStart, creaturesKilled, stats.hs, accuracy, healthLost, stats.shotsFired, stats.coins);
		}
	}
}
