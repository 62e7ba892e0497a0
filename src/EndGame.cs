/*
 * Closes out a mission: when play ends, ShowEndScreenPanel works out stars, cash, best time,
 * achievements and saved scores, fills the result labels and opens the "EndScreen" menu. Later
 * calls to AnimateGainedStars and AnimateGainedCash play the reward animations, and the cash
 * animation's finish handler credits the cash stored in the cash field. Menu handlers attach to
 * MenuManager.MenuOpened, remove themselves on the first event they get, and then choose the next
 * popup from the level number parsed out of LevelSettings.LevelName. The button handlers wired in
 * Start leave the screen for the menu scene, replay the level, or go to the mission map.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using ParkingGame;
using PluginAgents;
using ParkingGame.Scoring;
using System;
using ParkingGame.Settings;
using IAP;

public class EndGame : MonoBehaviour {
	/// <summary>
	/// Cached singleton; the Instance getter fills it from the scene with FindObjectOfType on first
	/// use.
	/// </summary>
	private static EndGame ins;
	public Button HomeButton;
	public Button playAgain;
	public Button nextMission;

	public exSpriteFont textMission;
	public exSpriteFont textMissionTime;
	public exSpriteFont textBestTime;
	public exSpriteFont textCreaturesKilled;
	public exSpriteFont textHeadshots;
	public exSpriteFont textRoundsFired;
	public exSpriteFont textAccuracy;
	public exSpriteFont textHealthLost;
	public exSpriteFont experienceGained;
	public DisplayLevelRewardCash textCashEarned;
	public GameObject[] stars;
	public GameObject[] starsAnimated;
	public GameObjectAnimation cashEarnedText;
	[HideInInspector]
	public GameObject endGame;
	[HideInInspector]
	public GameObject failGame;
	public GameObjectAnimation[] starAnimations;
	public ParticleSystem particlesStars;
	public ParticleSystem particlesCash;
	private int cash;
	/// <summary>
	/// -1 means the next level has not been worked out yet; the first press of nextMission computes
	/// it and later presses reuse it.
	/// </summary>
	private int nextLevel = -1;
	public static EndGame Instance {
		get {
			if (ins == null) {
				ins = FindObjectOfType(typeof(EndGame)) as EndGame;
			}
			return ins;
		}
	}
	public event Action GameRestart;
	public event Action<bool> GameFinished;
	/// <summary>
	/// Score rows for the current mode, difficulty and vehicle type, indexed by level number minus
	/// one; ShowEndScreenPanel reloads and saves them.
	/// </summary>
	public List<LevelScoreData> CurrentModeScoreData { get; private set; }
	public LevelSettings CurrentLevelSettings { get; private set; }

	void Start () {
		nextLevel = -1;
		experienceGained.enabled = false;
		foreach (var star in starsAnimated) star.SetActive(false);

		HomeButton.ButtonUp += (obj) => {
			// Resets the time scale to normal before opening the loading menu and leaving the
			// screen.
			Time.timeScale = 1f;
			MenuManager.Instance.OpenMenu("Loading", false);
			UnitySceneManager.LoadUnityScene(UnitySceneManager.MenuSceneName);
		};

		playAgain.ButtonUp += (obj) => {
			Time.timeScale = 1f;
			// Level 1 is reloaded as level 0.
			if(GameData.levelNumber == 1){ GameData.levelNumber = 0; }
			MenuManager.Instance.OpenMenu("Loading", false);
			GameData.LoadLevel(GameData.levelNumber);
		};

		nextMission.ButtonUp += (obj) => {
			if(nextLevel == -1) {
				// Remove(0,5) drops the first five characters of the name before parsing, so
				// "Level07" gives 7 and the name becomes "Level08"; ToString("00") pads to two
				// digits.
				nextLevel = int.Parse(GameSettings.Instance.levelSettings.LevelName.Remove(0,5)) + 1;
				GameSettings.Instance.levelSettings.LevelName = "Level"+ nextLevel.ToString("00");
			} else {
				GameSettings.Instance.levelSettings.LevelName = "Level"+ nextLevel.ToString("00");
			}
			// The handler unsubscribes itself on the next MenuOpened event, so each press gets one
			// follow-up.
			MenuManager.Instance.MenuOpened += HandleMenuOpenedMissionMap;
			MenuManager.Instance.OpenMenu("MissionMap");
		};
	}

	void HandleMenuOpenedMissionMap (MenuWindow obj)
	{
		MenuManager.Instance.MenuOpened -= HandleMenuOpenedMissionMap;
		int level;
		// Accepts either "level" or "Level" prefix; if both parses fail level stays 0 and "Info0" is
		// requested.
		if (!int.TryParse (GameSettings.Instance.levelSettings.LevelName.Replace ("level", string.Empty), out level)) {
			if(!int.TryParse (GameSettings.Instance.levelSettings.LevelName.Replace ("Level", string.Empty), out level)){
				Debug.Log ("Wrong level number");
			}
		}

		if(obj.name == "MissionMap"){
			MenuManager.Instance.OpenMenu("Info"+level);
		}
	}
		
	/// <summary>
	/// Only the win branch touches saved progress; a loss just shows the fail panel. starCount
	/// stays 0 on a loss, so every star is hidden.
	/// </summary>
	public void ShowEndScreenPanel(bool win, string mission, float missionTime, int creaturesKilled, int headShots, float accuracy, int healthLost, int roundsFired, int missionReward)
	{
		int starCount = 0; 
		if (GameObject.Find ("PickupRacer") != null || GameObject.Find ("LandRoverRacer") != null) { PlayerVehicleController.Instance.audioSource.Stop (); }
		// Level 0 skips the whole screen, after the vehicle audio has already been stopped.
		if (GameData.levelNumber == 0) { return; }
		CurrentModeScoreData = LevelScoreDataManager.Instance.LoadModeScores (GameSettings.Instance.levelSettings.GameMode, GameSettings.Instance.levelSettings.GameDifficulty, GameSettings.Instance.levelSettings.VehicleType);
		if (win) {
			// The funnel event is logged once per level, guarded by a remote pref key; the plain
			// LEVEL_WON_ event is logged on every win.
			if (!RemotePrefsAgent.HasKey (StatsTrackingController.ActivityEvent.LEVEL_WON_FUNNEL_.ToString () + GameData.levelNumber)) {
				RemotePrefsAgent.SetInt (StatsTrackingController.ActivityEvent.LEVEL_WON_FUNNEL_.ToString () + GameData.levelNumber, 1);
				PluginManager.LogEvent (StatsTrackingController.ActivityEvent.LEVEL_WON_FUNNEL_.ToString () + GameData.levelNumber);
			}
			if (!PluginManager.IsAchievementReached ("GameMaster")) { PluginManager.ReportAchievementStep ("GameMaster", GameData.levelNumber); }
			PluginManager.LogEvent (StatsTrackingController.ActivityEvent.LEVEL_WON_.ToString () + GameData.levelNumber);
			SniperSoundController.instance.PlaySound (new string[] { "thatwasatoughone_v1", "imgettingtooldforthis_v2" }, "woman");
			if(!RemotePrefsAgent.HasKey ("WelcomeOfferOffered") && GameData.levelNumber >= 1) {
				WelcomeOfferHelper.Instance.StartWelcomeOffer ();
			}
			// Completed missions are kept as one string, each with a "_" before it. The empty
			// pieces of the split are dropped, so only recorded missions are counted.
			string indexMissionString = PlayerPrefs.GetString ("Missions", string.Empty);
			string[] indexMissionArray = indexMissionString.Split (new char[] { '_' }, StringSplitOptions.RemoveEmptyEntries);
			List<string> listOfMissions = new List<string> ();
			int missionsCompletedNumber = 0;
			for (int i = 0; i < indexMissionArray.Length; i++) {
				missionsCompletedNumber++;
				listOfMissions.Add (indexMissionArray [i]);
			}
			// A mission adds to the count only the first time it is won, so the HighFive (5) and
			// Workhorse (10) checks count distinct missions.
			if(!listOfMissions.Exists(x => x.Equals(mission))){
				PlayerPrefs.SetString ("Missions", PlayerPrefs.GetString ("Missions", string.Empty) + "_" + mission);
				missionsCompletedNumber++;
			}
			if (missionsCompletedNumber >= 5) {
				Debug.Log ("IsAchievementReached  HighFive ");
				if (!PluginManager.IsAchievementReached("HighFive")) {
					PluginManager.ReportAchievement("HighFive", 100);
				}
			}
			if (missionsCompletedNumber >= 10 && !PluginManager.IsAchievementReached("Workhorse")) {
				PluginManager.ReportAchievement("Workhorse", 100);
			}
			Debug.Log ("Missions   " + PlayerPrefs.GetString ("Missions", string.Empty));

			// One star for winning, one for accuracy of at least 50, one for ending at full
			// health. Example: accuracy 62 with some health lost gives 2.
			starCount++;
			if (accuracy >= 50f) { starCount++; }
			if (PlayerController.instance.health >= PlayerController.instance.maxHealth) { starCount++; }
			LevelsCont.Ins.SetStars (mission, starCount);
			endGame.SetActive (true);
			failGame.SetActive (false);
			LevelScoreData levelScoreData = CurrentModeScoreData[GameData.levelNumber - 1];
			// Only a better star count changes the saved row, and the reward is topped up by just
			// the difference. Example: stored best 100, new table score 250, so 150 is added to
			// missionReward.
			if (levelScoreData.StarCount < starCount) {
				levelScoreData.StarCount = starCount;
				missionReward += GameData.levelScoring [GameData.levelNumber - 1, starCount] - levelScoreData.ScoreBest;
				levelScoreData.ScoreBest = GameData.levelScoring [GameData.levelNumber - 1, starCount];
				CurrentModeScoreData [GameData.levelNumber - 1] = levelScoreData;
			}
			LevelScoreDataManager.Instance.SaveModeScores (CurrentModeScoreData, GameSettings.Instance.levelSettings.GameMode,
				GameSettings.Instance.levelSettings.GameDifficulty, GameSettings.Instance.levelSettings.VehicleType);
			// Sums the best scores of every game mode at the current difficulty and vehicle type,
			// and registers that total on the leaderboard instead of this level's score.
			int totalModeScore = 0;
			List<LevelScoreData> allLevelScoreData = new List<LevelScoreData>();
			foreach (GameMode mode in Enum.GetValues(typeof(GameMode))) {
				allLevelScoreData.AddRange(LevelScoreDataManager.Instance.LoadModeScores(mode, GameSettings.Instance.levelSettings.GameDifficulty, GameSettings.Instance.levelSettings.VehicleType));
			}
			for (int i = 0; i < allLevelScoreData.Count; i++) {
				totalModeScore += allLevelScoreData[i].ScoreBest;
			}

			LeaderboardManager.Instance.RegisterScore(GameSettings.Instance.levelSettings.GameMode, 
				GameSettings.Instance.levelSettings.GameDifficulty, 
				GameSettings.Instance.levelSettings.VehicleType, 
				GameSettings.Instance.levelSettings.LevelName, 
				totalModeScore);
	
			textMissionTime.text = missionTime.ToString ("00.0") + " s";
			// Lower is better here; a stored 0 means no time has been recorded yet, and
			// PlayerPrefs.GetFloat returns 0 for a missing key.
			if (missionTime < PlayerPrefs.GetFloat (mission + "_BestTime") || PlayerPrefs.GetFloat (mission + "_BestTime") == 0) {
				PlayerPrefs.SetFloat (mission + "_BestTime", missionTime);
			}
		} else {
			endGame.SetActive(false);
			failGame.SetActive(true);
			textMissionTime.text = "MISSION FAILED";
		}

		// Subscribers are told the result before the labels are filled.
		OnGameFinished (win);
		// stars[i] is shown when starCount is greater than i, so two stars shows stars[0] and
		// stars[1].
		if (starCount > 2) {
			stars[2].SetActive(true);
		} else {
			stars[2].SetActive(false);
		}

		if (starCount > 1) {
			stars[1].SetActive(true);
		} else {
			stars[1].SetActive(false);
		}

		if (starCount > 0) {
			stars[0].SetActive(true);
		} else {
			stars[0].SetActive(false);
		}
		
		textMission.text = mission;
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

		cashEarnedText.GetComponent<exSpriteFont> ().text = missionReward + string.Empty;
		textCashEarned.Count = missionReward;
		// Level number of the next mission, read from the name as in the nextMission handler.
		// Example: "Level07" gives 8, and its score row is at index 7. The button is hidden when
		// the index is 32 or when that row is Locked.
		int index = int.Parse (GameSettings.Instance.levelSettings.LevelName.Remove (0, 5)) + 1;
		if (index == 32) {
			nextMission.gameObject.SetActive (false);
		} else {
			if (CurrentModeScoreData [index - 1].LevelState == ParkingGame.Scoring.ScoreLevelState.Locked) {
				nextMission.gameObject.SetActive (false);
			} else {
				nextMission.gameObject.SetActive (true);
			}
		}

		MenuManager.Instance.MenuOpened += HandleMenuOpened;
		MenuManager.Instance.OpenMenu ("EndScreen");
		// Stored for AnimateGainedCash, which shows the animation only when this is positive, and
		// for its finish handler, which adds it to the currency.
		cash = missionReward;
	}

	/// <summary>
	/// Lights addedStars stars from position starsTotal downward. Example: starsTotal 3 and
	/// addedStars 2 activate indices 2 and 1. Runs only when both arrays are the same length and
	/// large enough; each animation's finish turns on the star particles.
	/// </summary>
	public void AnimateGainedStars(int starsTotal , int addedStars){
		if(addedStars >= 1 && starsAnimated.Count() >= starsTotal && starsAnimated.Count() >= addedStars && starsAnimated.Count() == starAnimations.Count()){
			for(int i = addedStars; i > 0; i--){
				starsAnimated[starsTotal -1].SetActive(true);
				starAnimations[starsTotal-1].Play();
				starAnimations[starsTotal-1].AnimationFinished += HandleAnimationStarsFinished;
				starsTotal --;
			}
			SniperSoundController.instance.PlaySound ("stars_gain", string.Empty);
		}
	}
	public void AnimateGainedCash(){
		if(cash > 0) {
			cashEarnedText.gameObject.SetActive(true);
			cashEarnedText.Play();
			// A handler is added on every call, so each call can add another credit when the
			// animation finishes.
			cashEarnedText.AnimationFinished += HandleAnimationFinished;
		}
	}
	
	void HandleAnimationFinished (GameObjectAnimation obj)
	{
		// Cash is added to the stored currency only here, after the animation ends.
		StoreManager.Instance.SetCurrencyCount (StoreManager.Instance.CurrencyCount + cash);
		SniperSoundController.instance.PlaySound ("cash_earned", string.Empty);
		particlesCash.gameObject.SetActive(true);
	}
	void HandleAnimationStarsFinished (GameObjectAnimation obj){
		particlesStars.gameObject.SetActive(true);
	}
	void HandleMenuOpened (MenuWindow obj)
	{
		// Removes itself so it runs once per ShowEndScreenPanel call.
		MenuManager.Instance.MenuOpened -= HandleMenuOpened;
		
		int level;
		if (!int.TryParse (GameSettings.Instance.levelSettings.LevelName.Replace ("Level", string.Empty), out level)) {
			if(!int.TryParse (GameSettings.Instance.levelSettings.LevelName.Replace ("level", string.Empty), out level)){
				Debug.Log ("Wrong level number");
			}
		}

		// An unlockable level takes priority over every mission popup.
		if(LevelsCont.Ins.CanUnlockLevel()) {
			LevelsCont.Ins.UnlockLevel();
			MenuManager.Instance.OpenMenu(CurrencyMenus.CommonCurrencyAreaEnoughMenu);
		} else {
			// Runs only when the window just opened is the end screen and it shows the win panel.
			if(obj.name == "EndScreen" && endGame.activeSelf) {
				if(level == 1 && !GameData.WasTutorial) {
					MenuManager.Instance.OpenMenu("InfoTutorial");
				}else{
					// Levels 6, 11, 13 and 30 each grant a store item while it is still unowned,
					// and show their popup only then; 11 and 30 also add a shop item.
					switch (level) {
					case 6:	
						if(!StoreManager.Instance.ItemPurchuaseCheck(IAPItemID.iap_BAITLAUNCHER)) {
							StoreManager.Instance.ForceUnlockIAP(IAPItemID.iap_BAITLAUNCHER.ToString());
							MenuManager.Instance.OpenMenu("InfoEnd" + level);
						}
						break;
					case 11:	
						if(!StoreManager.Instance.ItemPurchuaseCheck(IAPItemID.iap_unlock_car_16)) {
							StoreManager.Instance.ForceUnlockIAP(IAPItemID.iap_unlock_car_16.ToString());
							ShopCont.Instance.FoundItem(Items.CROSSBOLT).BuyOne();
							MenuManager.Instance.OpenMenu("InfoEnd" + level);
						}
						break;
					case 13:	
						if(!StoreManager.Instance.ItemPurchuaseCheck(IAPItemID.iap_GUN_MONOPOD)) {
							StoreManager.Instance.ForceUnlockIAP(IAPItemID.iap_GUN_MONOPOD.ToString());
							MenuManager.Instance.OpenMenu("InfoEnd" + level);
						}
						break;
					case 30:	
						if(!StoreManager.Instance.ItemPurchuaseCheck(IAPItemID.iap_unlock_car_17)) {
							StoreManager.Instance.ForceUnlockIAP(IAPItemID.iap_unlock_car_17.ToString());
							ShopCont.Instance.FoundItem(Items.THUNDERBOLT).BuyOne();
							MenuManager.Instance.OpenMenu("InfoEnd" + level);
						}
						break;
					default:	MenuManager.Instance.OpenMenu("InfoEnd" + level);	break;
					}
					// GunCollector is reported once all four items granted above are owned.
					if(StoreManager.Instance.ItemPurchuaseCheck(IAPItemID.iap_BAITLAUNCHER) &&
					   StoreManager.Instance.ItemPurchuaseCheck(IAPItemID.iap_unlock_car_16) &&
					   StoreManager.Instance.ItemPurchuaseCheck(IAPItemID.iap_GUN_MONOPOD) &&
					   StoreManager.Instance.ItemPurchuaseCheck(IAPItemID.iap_unlock_car_17) &&
					   !PluginManager.IsAchievementReached("GunCollector")) { PluginManager.ReportAchievement("GunCollector", 100);}
				}
			}
		}


	}
	
	void OnGameRestart() {
		if (GameRestart != null) GameRestart();
	}
	
	void OnGameFinished(bool win) {
		if (GameFinished != null) GameFinished(win);
	}


}
