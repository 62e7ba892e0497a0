/*
 * Survival version of the end screen: ShowEndScreenPanel records the run, reports time and
 * headshot achievements, credits the reward to the store at once and opens the "SurvivalEndScreen"
 * menu. Start wires the home, replay and survival-map buttons. The menu-opened handler only
 * unsubscribes itself, and GameFinished is raised last.
 */
using UnityEngine;
using ParkingGame;
using PluginAgents;
using ParkingGame.Scoring;
using System;
using ParkingGame.Settings;
using IAP;

public class EndGameSurvival : MonoBehaviour {
	/// <summary>
	/// Cached singleton, found in the scene with FindObjectOfType on first access through Instance.
	/// </summary>
	private static EndGameSurvival ins;
	public Button HomeButton;
	public Button playAgain;
	public Button map;
	
	public exSpriteFont textMission;
	public exSpriteFont textMissionTime;
	public exSpriteFont textBestTime;
	public exSpriteFont textCreaturesKilled;
	public exSpriteFont textHeadshots;
	public exSpriteFont textRoundsFired;
	public exSpriteFont textAccuracy;
	public exSpriteFont textHealthLost;
	public DisplayLevelRewardCash textCashEarned;
	public GameObjectAnimation cashEarnedEx;
	public ParticleSystem particles;
	private int cash;
	public GameObject endGame;
	public GameObject failGame;
	public static EndGameSurvival Instance {
		get {
			if (ins == null) {
				ins = FindObjectOfType(typeof(EndGameSurvival)) as EndGameSurvival;
			}
			return ins;
		}
	}
	public event Action GameRestart;
	public event Action<bool> GameFinished;
	void Start () {
		HomeButton.ButtonUp += (obj) => {
			Time.timeScale = 1f;
			MenuManager.Instance.OpenMenu("Loading", false);
			UnitySceneManager.LoadUnityScene(UnitySceneManager.MenuSceneName);
		};
		
		playAgain.ButtonUp += (obj) => {
			Time.timeScale = 1f;
			MenuManager.Instance.OpenMenu("Loading", false);
			GameData.LoadLevel(GameData.levelNumber);
		};

		// Opens the survival menu in this scene instead of loading another scene.
		map.ButtonUp += (obj) => {
			MenuManager.Instance.OpenMenu("Survival");
		};
	}
	
	public void ShowEndScreenPanel(bool win, string mission, float missionTime, int creaturesKilled, int headShots, float accuracy, int healthLost, int roundsFired, int missionReward)
	{
		
		if (win) {
			endGame.SetActive(true);
			failGame.SetActive(false);
			if (!RemotePrefsAgent.HasKey (StatsTrackingController.ActivityEvent.LEVEL_WON_FUNNEL_.ToString () + GameData.levelNumber)) {
				RemotePrefsAgent.SetInt (StatsTrackingController.ActivityEvent.LEVEL_WON_FUNNEL_.ToString () + GameData.levelNumber, 1);
				PluginManager.LogEvent (StatsTrackingController.ActivityEvent.LEVEL_WON_FUNNEL_.ToString () + GameData.levelNumber);
			}
			PluginManager.LogEvent (StatsTrackingController.ActivityEvent.LEVEL_WON_.ToString () + GameData.levelNumber);
			// Longer is better in survival, so the saved time is replaced when the run is longer
			// or when none is stored yet (a missing key reads as 0).
			if (missionTime > PlayerPrefs.GetFloat (mission + "_BestTime")  || PlayerPrefs.GetFloat (mission + "_BestTime") == 0) {
				PlayerPrefs.SetFloat (mission + "_BestTime", missionTime);
			}
			textMissionTime.text = missionTime.ToString ("00.0") + " s";
		} else {
			endGame.SetActive(false);
			failGame.SetActive(true);
			textMissionTime.text = "FAILED";
		}
		// The time achievements are checked on wins and losses alike; a 1000-second run passes the
		// 300 and 900 thresholds but not 1800.
		if(missionTime >= 300 && !PluginManager.IsAchievementReached("BeginnersLuck")){
			PluginManager.ReportAchievement("BeginnersLuck",100);
		}
		if(missionTime >= 900 && !PluginManager.IsAchievementReached("ToughGirl")){
			PluginManager.ReportAchievement("ToughGirl",100);
		}
		if(missionTime >= 1800 && !PluginManager.IsAchievementReached("InvincibleHunter")){
			PluginManager.ReportAchievement("InvincibleHunter",100);
		}
		Debug.Log ("<color=orange>Mission: </color>" + mission);
		textBestTime.text = PlayerPrefs.GetFloat (mission + "_BestTime").ToString ("00.0");
		textCreaturesKilled.text = creaturesKilled + string.Empty;
		textHeadshots.text = headShots + string.Empty;
		if (headShots >= 5 && !PluginManager.IsAchievementReached("SharpShooter")) {
			PluginManager.ReportAchievement("SharpShooter",100);
		}
		if (headShots >= 10 && !PluginManager.IsAchievementReached("MadSniper")) {
			PluginManager.ReportAchievement("MadSniper",100);
		}
		textAccuracy.text = accuracy + "%";
		textHealthLost.text = healthLost + " HP";
		textRoundsFired.text = roundsFired + string.Empty;
		
		cashEarnedEx.GetComponent<exSpriteFont> ().text = missionReward + string.Empty;
		textCashEarned.Count = missionReward;
		// The reward goes into the store balance here, before the end menu opens and without any
		// animation.
		StoreManager.Instance.SetCurrencyCount (StoreManager.Instance.CurrencyCount + missionReward);
		
		MenuManager.Instance.MenuOpened += HandleMenuOpened;
		MenuManager.Instance.OpenMenu ("SurvivalEndScreen");

		OnGameFinished (win);
	}
	
	public void  AnimateGainedCash(){
		// cash is read here and in the finish handler; nothing in ShowEndScreenPanel assigns it.
		if(cash > 0) {
			cashEarnedEx.gameObject.SetActive(true);
			cashEarnedEx.Play();
			cashEarnedEx.AnimationFinished += HandleAnimationFinished;
		}
	}
	
	void HandleAnimationFinished (GameObjectAnimation obj)
	{
		StoreManager.Instance.SetCurrencyCount (StoreManager.Instance.CurrencyCount + cash);
		SniperSoundController.instance.PlaySound ("cash_earned", string.Empty);
		particles.gameObject.SetActive(true);
	}

	void HandleMenuOpened (MenuWindow obj)
	{
		// Only unsubscribes, so the handler runs once per ShowEndScreenPanel call.
		MenuManager.Instance.MenuOpened -= HandleMenuOpened;
		
	}

	void OnGameRestart() {
		if (GameRestart != null) GameRestart();
	}
	
	void OnGameFinished(bool win) {
		if (GameFinished != null) GameFinished(win);
	}
	
	
}
