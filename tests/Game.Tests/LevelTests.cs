/*
 * Plays whole levels from Levels.Load and checks their objectives, end screens, saved scores,
 * cash, films, music and event chains. Frames advance through Engine.Step. The tests wait with
 * Levels.Until, which takes a condition and a limit in seconds and is asserted true. They shoot
 * units with Levels.Kill, whose returned count they add up as kills. Saved results are read back
 * through Score for the current level settings.
 */
using System.Collections.Generic;
using ParkingGame.Scoring;
using ParkingGame.Settings;
using Start;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>The levels' jobs, each from GameData.LoadLevel (or the intro scene) on the start's LevelScene.</summary>
	public class LevelTests : EngineTest
	{
		/// <summary>
		/// Reads the saved scores for the mode, difficulty and vehicle in the current level
		/// settings. Slots are zero-based by level, so level 3's result is slot 2 and slot 3 is
		/// level 4.
		/// </summary>
		static LevelScoreData Score(int slot)
		{
			LevelSettings s = GameSettings.Instance.levelSettings;
			return LevelScoreDataManager.Instance.LoadModeScores(s.GameMode, s.GameDifficulty, s.VehicleType)[slot];
		}

		[Fact]
		public void StoryLevelIsWonBySixKillsOfAnimals()
		{
			Levels.Load(3);
			Assert.IsType<SniperLevelInitializer>(SniperLevelInitializer.instance);
			GameEventKillEnemies objective = (GameEventKillEnemies)GameEventsManager.instance.finishingEvents[0];
			Assert.True(Levels.Until(() => Spawner.instance.enemies.Exists(u => u.unitName == "zombie"), 5f));
			// The zombie is killed first so the objective can be seen staying at 0/6: zombies do
			// not count toward it.
			Levels.Kill(u => u.unitName == "zombie");
			Assert.Equal("Stags & Deer To Kill: 0/6", objective.GetText());

			int kills = 0;
			// Each poll adds its non-zombie kills to kills, so the wait ends once six have fallen
			// in all.
			Assert.True(Levels.Until(() => (kills += Levels.Kill(u => u.unitName != "zombie")) >= 6, 60f));
			Assert.Equal("Stags & Deer To Kill: 6/6", objective.GetText());
			// Level 4 stays locked until the end screen comes up.
			Assert.Equal(ScoreLevelState.Locked, Score(3).LevelState);
			Assert.True(Levels.Until(() => Levels.Screen() == "EndScreen", 5f));
			Assert.Equal(ScoreLevelState.Unlocked, Score(3).LevelState); // level 4 is playable
			Assert.True(EndGame.Instance.endGame.activeSelf);
			Assert.False(EndGame.Instance.failGame.activeSelf);
			Assert.Equal(0f, Time.timeScale);
			// Seven creatures are expected: the six animals and the zombie.
			Assert.Equal("7", EndGame.Instance.textCreaturesKilled.text);
		}

		[Fact]
		public void WinScreenGivesStarsBestScoreTimeAndCashThenReplaysOrGoesOn()
		{
			Levels.Load(3);
			// Four shots and two hits give the 50% accuracy checked below.
			for (int i = 0; i < 4; i++) GameStatsGatherer.instance.ShootFired();
			for (int i = 0; i < 2; i++) GameStatsGatherer.instance.ShotHitted();
			GameStatsGatherer.instance.coins = 30;
			// A hundred frames of 0.02 s make the 2 s saved as the best time.
			Frames(100);
			int cash = IAP.StoreManager.Instance.CurrencyCount;
			// Three missions are stored as won, so this win makes four.
			PlayerPrefs.SetString("Missions", "_Level01_Level02_Level04"); // three missions won before
			GameData.GameEnd(GameEventsManager.instance.finishingEvents[0]);
			Frames(1);
			EndGame end = EndGame.Instance;
			Assert.False(PluginManager.IsAchievementReached("HighFive")); // four missions are not five
			Assert.Equal("EndScreen", Levels.Screen());
			Assert.Equal(3, MenuScene.Lit(end.stars)); // won, half the shots hit, full health
			Assert.Equal(3, Score(2).StarCount);
			Assert.Equal(GameData.levelScoring[2, 3], Score(2).ScoreBest);
			Assert.Equal(2f, PlayerPrefs.GetFloat("Level03_BestTime"), 1);
			Assert.Equal("50%", end.textAccuracy.text);
			Assert.True(end.nextMission.gameObject.activeSelf); // level 4 is open now
			// Cash is not paid at the moment the end screen opens.
			Assert.Equal(cash, IAP.StoreManager.Instance.CurrencyCount);
			Frames(100); // the cash counts up, then flies into the purse
			// The expected 130 is the 30 coins gathered plus 100.
			Assert.Equal((30 + 100).ToString(), end.textCashEarned.GetComponent<exSpriteFont>().text);
			Assert.Equal(cash + 130, IAP.StoreManager.Instance.CurrencyCount);

			// Playing again reloads the level's scene at normal speed.
			Levels.Tap(end.playAgain);
			Assert.Equal("DF_cloudy", UnitySceneManager.CurrentSceneName);
			Assert.Equal(3, GameData.levelNumber);
			Assert.Equal(1f, Time.timeScale);
			// One shot without a hit and two hits of 6 damage make a worse run, which ends after
			// 250 frames (5 s) with one star.
			GameStatsGatherer.instance.ShootFired();
			PlayerController.instance.TakeDamage(6f);
			PlayerController.instance.TakeDamage(6f); // the car is gone, the player hurt
			Frames(250);
			cash = IAP.StoreManager.Instance.CurrencyCount;
			GameData.GameEnd(GameEventsManager.instance.finishingEvents[0]);
			Frames(100);
			end = EndGame.Instance;
			Assert.Equal(1, MenuScene.Lit(end.stars));
			Assert.Equal(3, Score(2).StarCount); // the best stays, the best time too
			Assert.Equal(2f, PlayerPrefs.GetFloat("Level03_BestTime"), 1);
			Assert.Equal(cash, IAP.StoreManager.Instance.CurrencyCount); // a worse result pays nothing more

			// Next mission goes to the mission map, with level 4's info popup open.
			Levels.Tap(end.nextMission);
			Assert.Equal("Level04", GameSettings.Instance.levelSettings.LevelName);
			Assert.Equal("MissionMap", Levels.Screen());
			Assert.Equal("Info4", MenuManager.Instance.CurrentPopupMenu.name);
		}

		[Fact]
		public void FailTimerLosesTheLevelAndItsCoins()
		{
			Levels.Load(16);
			int cash = IAP.StoreManager.Instance.CurrencyCount;
			int kills = 0;
			// Two kills earn coins that the failure must take back.
			Assert.True(Levels.Until(() => (kills += Levels.Kill(u => true)) >= 2, 10f));
			Assert.True(GameStatsGatherer.instance.coins > 0);
			Assert.True(Levels.Until(() => Levels.Screen() == "EndScreen", 20f));
			Assert.InRange(Time.unscaledTime, 22f, 23f);
			EndGame end = EndGame.Instance;
			Assert.True(end.failGame.activeSelf);
			Assert.False(end.endGame.activeSelf);
			Assert.Equal("MISSION FAILED", end.textMissionTime.text);
			Assert.Equal(0, MenuScene.Lit(end.stars));
			// Failure zeroes the coins, and after the count-up frames nothing has reached the
			// purse.
			Assert.Equal(0, GameStatsGatherer.instance.coins);
			Frames(100);
			Assert.Equal("0", end.textCashEarned.GetComponent<exSpriteFont>().text);
			Assert.Equal(cash, IAP.StoreManager.Instance.CurrencyCount);
			// Slot 16 is level 17, which stays locked.
			Assert.Equal(ScoreLevelState.Locked, Score(16).LevelState);
			Assert.False(end.nextMission.gameObject.activeSelf);

			// Home returns to the menu scene and restores the time scale.
			Levels.Tap(end.HomeButton);
			Assert.Equal("Menu", UnitySceneManager.CurrentSceneName);
			Assert.Equal(1f, Time.timeScale);
		}

		[Fact]
		public void SurvivalWavesComeUntilThePlayerDies()
		{
			Levels.Load(100);
			// One frame lets the survival counter start.
			Frames(1);
			GameEventSurvival counter = (GameEventSurvival)GameEventsManager.instance.ongoingEvents[0];
			Assert.True(SniperEngineGUI.instance.timeCounter.gameObject.activeSelf);
			int cash = IAP.StoreManager.Instance.CurrencyCount;
			// the deer, then their giant, then after a pause the deer again
			Assert.Equal(5, Levels.Kill(u => u.unitName == "deer"));
			Frames(1);
			// The next living unit that is not a beaver is expected to be the giant.
			Assert.Equal("Deergantua", Spawner.instance.enemies.Find(u => u.aiAction != AIAction.DEAD && u.unitName != "beaver").unitName);
			Assert.Equal(1, Levels.Kill(u => u.unitName == "Deergantua"));
			// After a pause of up to 35 s, five deer are back.
			Assert.True(Levels.Until(() => Spawner.instance.enemies.FindAll(u => u.unitName == "deer").Count == 5, 35f));
			Frames(1);
			// Eleven kills: the five deer, a new giant and five beavers.
			Assert.Equal(11, Levels.Kill(u => true)); // with a new giant and the beavers
			// 5 + 1 + 11 = 17 kills in all.
			Assert.Equal("Enemies killed: 17", counter.GetText());

			// the next wave reaches the player
			Assert.True(Levels.Until(() => Levels.Screen() == "SurvivalEndScreen", 300f));
			Assert.Equal(0f, PlayerController.instance.health);
			EndGameSurvival end = EndGameSurvival.Instance;
			Assert.Equal("17", end.textCreaturesKilled.text);
			float time = SniperEngineGUI.instance.timeFromStart;
			Assert.Equal(time.ToString("00.0") + " s", end.textMissionTime.text); // the run's result: the time survived
			Assert.Equal(time, PlayerPrefs.GetFloat("Level100_BestTime"));
			Assert.Equal(time.ToString("00.0"), end.textBestTime.text);
			// Each of the 17 kills pays 5, so 85 reach the purse.
			Assert.Equal(cash + 17 * 5, IAP.StoreManager.Instance.CurrencyCount);
			Levels.Tap(end.map); // on to the survival map
			Assert.Equal("Survival", Levels.Screen());
		}

		[Fact]
		public void IntroFilmLeadsToTheMenuOrTheFirstLevel()
		{
			LevelScene.Register();
			// The race scene is given an empty builder, since this test only checks that the intro
			// leads to it.
			Engine.RegisterScene("ZDH_scene_autumn_road_RACER_END", () => { }); // level 0's race scene is not looked at here
			// The loop runs twice: once with the tutorial still to do, once with it done.
			foreach (bool tutorialDone in new[] { false, true })
			{
				GameData.WasTutorial = tutorialDone;
				GameData.levelNumber = 3;
				Engine.LoadScene(LevelScene.IntroScene);
				// Two frames let the intro's cinematic event start.
				Frames(2);
				GameEvent film = GameEventsManager.instance.ongoingEvents[0];
				Assert.Equal(Cinematic.INTRO, ((GameEventPlayCinematic)film).cinematic);
				Assert.True(CinematicCamera.instance.cinematicCamera.enabled);
				Assert.False(CameraLook.instance.camera.enabled);
				Assert.True(CinematicCamera.instance.cinematicCamera.GetComponent<Animator>().GetBool("INTRO"));
				Frames(20);
				Assert.True(DimmManagerIntro.Instance.dimmers[(int)DimmLayer.Cinematic].dimmer.GetComponent<Renderer>().enabled);
				bool loading = false;
				MenuManager.Instance.MenuOpened += w => loading |= w.name == "Loading";
				// the intro clip ends
				Assert.True(Levels.Until(() => UnitySceneManager.CurrentSceneName != LevelScene.IntroScene, 3f));
				Assert.True(loading);
				Assert.Equal(tutorialDone ? "Menu" : "ZDH_scene_autumn_road_RACER_END", UnitySceneManager.CurrentSceneName);
				// With the tutorial done, the intro leads to the menu and keeps level 3. Otherwise
				// it leads to level 0's race scene with levelNumber reset to 0.
				Assert.Equal(tutorialDone ? 3 : 0, GameData.levelNumber);
			}
		}

		/// <summary>
		/// With the film on, the HUD's gui and crosshair are hidden, the cinematic overlay and
		/// camera are shown and the player's camera is off. With it off, each of these is the
		/// reverse.
		/// </summary>
		static void AssertFilmOn(bool on)
		{
			Assert.Equal(!on, SniperEngineGUI.instance.gui.activeSelf);
			Assert.Equal(!on, SniperEngineGUI.instance.crosshairGUI.activeSelf);
			Assert.Equal(on, SniperEngineGUI.instance.cinematicGUI.activeSelf);
			Assert.Equal(on, CinematicCamera.instance.cinematicCamera.gameObject.activeSelf);
			Assert.Equal(!on, CameraLook.instance.camera.enabled);
		}

		[Fact]
		public void CinematicsTakeTheScreenUntilTheirClipEndsOrIsSkipped()
		{
			Levels.Load(1);
			int ends = 0;
			CinematicCamera.instance.cinematicEnd += () => ends++;
			// Sixty frames (1.2 s) let the prolog film run.
			Frames(60);
			GameEvent prolog = GameEventsManager.instance.ongoingEvents[0];
			Assert.Equal(Cinematic.PROLOG, ((GameEventPlayCinematic)prolog).cinematic);
			AssertFilmOn(true);
			Assert.Single(GameEventsManager.instance.ongoingEvents);

			// Escape is held for one frame only.
			Engine.SetKey(KeyCode.Escape, true); // the back key skips the film
			Frames(1);
			Engine.SetKey(KeyCode.Escape, false);
			AssertFilmOn(false);
			Assert.True(prolog.eventCompleted);
			Assert.Equal(1, ends);
			// Skipping the film hands over to the kill and timer events.
			Assert.Equal(new[] { "GameEventKillEnemies", "GameEventTimer" }, GameEventsManager.instance.ongoingEvents.ConvertAll(e => e.GetType().Name));
			Assert.True(Levels.Until(() => Spawner.instance.enemies.Count == 1, 3f)); // the stags come

			// after the 35 s to hold out, the closing film, once
			Assert.True(Levels.Until(() => GameEventsManager.instance.ongoingEvents.Exists(e => e is GameEventPlayCinematic), 40f));
			Frames(1);
			// The closing film is started only once, even after another frame.
			Assert.Single(GameEventsManager.instance.ongoingEvents.FindAll(e => e is GameEventPlayCinematic));
			Assert.Empty(Spawner.instance.enemies);
			AssertFilmOn(true);
			// the end of the closing clip: the level is won
			Assert.True(Levels.Until(() => !CinematicCamera.instance.cinematicCameraOn, 3f));
			// cinematicEnd counts both the skipped prolog and the closing clip.
			Assert.Equal(2, ends);
			Assert.False(CinematicCamera.instance.cinematicCamera.gameObject.activeSelf);
			Assert.True(CameraLook.instance.camera.enabled);
			Assert.True(Levels.Until(() => Levels.Screen() == "EndScreen", 5f));
			Assert.True(EndGame.Instance.endGame.activeSelf);
		}

		[Fact]
		public void LevelZeroFilmEndsInASceneWithoutDimmers()
		{
			LevelScene.Register();
			LevelScene.NewPlayerAfterTutorial();
			// Every DimmManager, including those on inactive objects, is destroyed and the static
			// instance is cleared, so level 0's film runs with no dimmer.
			foreach (Object dimm in Resources.FindObjectsOfTypeAll(typeof(DimmManager)))
				Object.DestroyImmediate(((DimmManager)dimm).gameObject);
			DimmManager.Instance = null;
			Levels.Load(0);
			GameEvent film = GameEventsManager.instance.ongoingEvents[0];
			// The film must still complete within 4 s.
			Assert.True(Levels.Until(() => film.eventCompleted, 4f));
			Assert.False(CinematicCamera.instance.cinematicCameraOn);
			Assert.Contains(GameEventsManager.instance.ongoingEvents, e => e is GameEventTimer); // the race goes on
		}

		[Fact]
		public void LastKillIsFilmedInSlowMotion()
		{
			Levels.Load(18);
			int wolves = 0;
			Assert.True(Levels.Until(() => (wolves += Levels.Kill(u => u.unitName == "wolf")) >= 3, 20f));
			Assert.True(Levels.Until(() => GameEventsManager.instance.ongoingEvents.Count == 1, 8f)); // the cerberus film and a timer end
			UnitBase cerberus = null;
			Assert.True(Levels.Until(() => (cerberus = Spawner.instance.enemies.Find(u => u.unitName == "cerberus")) != null, 5f));
			Frames(10);
			// IDLE keeps the cerberus where it is placed.
			cerberus.aiAction = AIAction.IDLE; // it stands in the line of fire, 20 m ahead
			Transform view = CameraLook.instance.transform;
			// Offsets the root by the Body child's local position, so that with an unrotated,
			// unscaled root the body lies 20 m ahead on the view's forward line.
			cerberus.transform.position = view.position + view.forward * 20f - cerberus.transform.Find("Body").localPosition;
			PlayerScene.Press("FireButton");
			PlayerScene.Release();
			Assert.True(CinematicCamera.instance.cinematicCameraOn);
			Assert.False(CameraLook.instance.camera.enabled);
			// The lethal last shot slows time to 0.0005 while the film plays.
			Assert.Equal(0.0005f, Time.timeScale);
			Assert.True(Levels.Until(() => Time.timeScale == 1f, 10f));
			Assert.Equal(AIAction.DEAD, cerberus.aiAction);
			Assert.True(Levels.Until(() => !CinematicCamera.instance.cinematicCameraOn, 2f));
			Assert.True(CameraLook.instance.camera.enabled);
			Assert.True(Levels.Until(() => Levels.Screen() == "EndScreen", 5f));
		}

		[Fact]
		public void MusicTurnsToTheFightAndBackToTheCalmOfTheScene()
		{
			Levels.Load(2);
			// One frame lets the music controller pick its calm track.
			Frames(1);
			MusicController music = MusicController.instance;
			Assert.Equal(MusicMode.CALM, music.musicMode);
			Assert.True(music.calmMusicSource.isPlaying);
			Assert.StartsWith("NORMAL_", music.calmMusicSource.clip.name); // no night or car music in this scene
			music.calmMusicSource.Stop(); // the calm track ends: another follows
			Frames(1);
			Assert.True(music.calmMusicSource.isPlaying);
			Assert.StartsWith("NORMAL_", music.calmMusicSource.clip.name);

			Frames(150); // the opening clip ends
			int deer = 0;
			Assert.True(Levels.Until(() => (deer += Levels.Kill(u => u.unitName == "deer")) >= 3, 20f));
			Assert.Equal(MusicMode.ZOMBIE, music.musicMode); // the zombies' film
			Assert.True(music.zombieAttackingSource.isPlaying);
			// After 60 frames the calm track has faded out and the zombie track plays at volume
			// 0.6.
			Frames(60);
			Assert.False(music.calmMusicSource.isPlaying);
			Assert.Equal(0.6f, music.zombieAttackingSource.volume, 3);
			Assert.True(Levels.Until(() => Spawner.instance.enemies.Exists(u => u.unitName == "zombie"), 3f));
			Spawner.instance.KillAllUnits();
			Assert.True(Levels.Until(() => music.musicMode == MusicMode.CALM, 15f)); // no attack for 15 s
			// A hundred and ten frames (2.2 s) let the fade back to the calm track finish.
			Frames(110);
			Assert.True(music.calmMusicSource.isPlaying);
			Assert.False(music.zombieAttackingSource.isPlaying);

			// a boss, then a fight, each until its track ends
			music.bossAttackingSounds[0] = Engine.CreateAudioClip("boss", 3f);
			music.intensiveMusic[0] = Engine.CreateAudioClip("intensive", 4f);
			music.SetModeToBossAttack();
			Frames(60);
			Assert.True(music.bossAttackingSource.isPlaying);
			Assert.False(music.calmMusicSource.isPlaying);
			Assert.True(Levels.Until(() => music.musicMode == MusicMode.CALM, 3f));
			Frames(110);
			Assert.True(music.calmMusicSource.isPlaying);
			music.SetModeToIntensive();
			Frames(110);
			Assert.True(music.intensiveMusicSource.isPlaying);
			Assert.False(music.calmMusicSource.isPlaying);
			Assert.True(Levels.Until(() => music.musicMode == MusicMode.CALM, 3f));
			Frames(110);
			Assert.True(music.calmMusicSource.isPlaying);
			Assert.Equal(1f, music.calmMusicSource.volume);

			// the boss comes while the fight's track still fades in: the boss's track plays on
			music.SetModeToIntensive();
			// Twenty frames (0.4 s) into the fight track's fade-in.
			Frames(20);
			music.SetModeToBossAttack();
			Frames(110);
			Assert.Equal(MusicMode.BOSS, music.musicMode);
			Assert.True(music.bossAttackingSource.isPlaying);
			Assert.Equal(1f, music.bossAttackingSource.volume);
			Assert.False(music.intensiveMusicSource.isPlaying);
		}

		[Fact]
		public void GateHeldForThreeMinutesWithAggroEveryMinuteThenAllDie()
		{
			Levels.Load(21);
			Vector3 gate = PickupController.instance.protectedObject.transform.position;
			GameEventAggro pulse = GameEventsManager.instance.GetComponent<GameEventAggro>();
			List<float> pulses = new List<float>();
			int pulseEnds = 0;
			pulse.onComplete += e => pulseEnds++;
			// 1790 steps of 0.1 s run to 179 s, just before the 180 s end.
			for (int i = 0; i < 1790; i++)
			{
				bool was = GameEventsManager.instance.ongoingEvents.Contains(pulse);
				Engine.Step(0.1f);
				// A pulse is recorded, at Time.time, on the step where it enters the ongoing
				// events.
				if (!was && GameEventsManager.instance.ongoingEvents.Contains(pulse)) pulses.Add(Time.time);
				Levels.Kill(u => Vector3.Distance(u.transform.position, gate) < 15f); // what reaches the gate is shot
			}
			// Pulses are expected at 60 s and 120 s. None is recorded at 180 s because the loop
			// stops at 179 s.
			Assert.Equal(new[] { 60, 120 }, pulses.ConvertAll(t => Mathf.RoundToInt(t)));
			Assert.Equal(2, pulseEnds); // each pulse ends once, when the last it stirred up is shot
			// The units still alive are copied, so later changes to the spawner's list do not
			// affect the check.
			List<UnitBase> alive = new List<UnitBase>(Spawner.instance.enemies);
			Assert.NotEmpty(alive);
			int coins = GameStatsGatherer.instance.coins;
			// at 180 s all near the camera die, worth nothing, their blood thrown back from the camera
			Assert.True(Levels.Until(() => alive.TrueForAll(u => u.aiAction == AIAction.DEAD), 2f));
			Assert.Equal(coins, GameStatsGatherer.instance.coins);
			Vector3 camera = Camera.main.transform.position;
			// Collects the bloodstains that start at the camera's position, one per unit killed.
			List<BloodstainVelocityController> blood = new List<BloodstainVelocityController>(Object.FindObjectsOfType<BloodstainVelocityController>())
				.FindAll(b => b.transform.position == camera);
			Assert.Equal(alive.Count, blood.Count);
			foreach (BloodstainVelocityController b in blood)
				Assert.Contains(alive, u => (b.Velocity + (u.transform.position - camera).normalized).magnitude < 0.001f);
			Assert.True(Levels.Until(() => Levels.Screen() == "EndScreen", 5f));
			Assert.True(EndGame.Instance.endGame.activeSelf);
		}

		[Fact]
		public void TheStagsAfterTheFirstBringTheGateDownAndTheMissionFails()
		{
			Levels.Load(21);
			ProtectedObject gate = PickupController.instance.protectedObject;
			// Exactly one unit is there to shoot at the start.
			Assert.Equal(1, Levels.Kill(u => true)); // the first stag, sent at the player, is shot
			// Player and car health are summed so the end can show that the gate's attackers never
			// hurt the player.
			float playerHealth = PlayerController.instance.health + PlayerController.instance.healthCar;

			// the two that follow attack the gate: their attack clips' hits, each 1.5 s
			Assert.True(Levels.Until(() => Levels.Screen() == "EndScreen", 30f));
			Assert.True(gate.health <= 0f);
			Assert.True(EndGame.Instance.failGame.activeSelf);
			Assert.False(EndGame.Instance.endGame.activeSelf);
			Assert.Equal("MISSION FAILED", EndGame.Instance.textMissionTime.text);
			Assert.Equal(playerHealth, PlayerController.instance.health + PlayerController.instance.healthCar);
		}

		[Fact]
		public void EachLevelStartsWithItsOwnElementsAndBase()
		{
			string[] expected = { "4 LR BaseGameElementsPickup", "7 VAN BaseGameElements", "9 - BaseGameElements", "14 LRGas BaseGameElements",
				"17 EGG BaseGameElements", "24 - BaseGameElements", "1 - BaseGameElementsPickup", "106 - BaseGameElements" };
			foreach (string line in expected)
			{
				// The first token of each line is the level number. The second is the guarded
				// object's name, or "-" when there is none, and the third is the base elements'
				// object.
				int level = int.Parse(line.Split(' ')[0]);
				Levels.Load(level);
				ProtectedObject guarded = PickupController.instance.protectedObject;
				// Takes the name of the GameEventsManager's parent, with Unity's "(Clone)" suffix
				// removed.
				string bases = GameEventsManager.instance.transform.parent.name.Replace("(Clone)", "");
				Assert.Equal(line, level + " " + (guarded == null ? "-" : guarded.name) + " " + bases);
				if (guarded != null) // in front of the player
					Assert.Equal(PickupController.instance.transform.position + new Vector3(0f, 0f, 8f), guarded.transform.position);
			}
		}

		[Fact]
		public void KillEventsCountTheirKindAndOnlyALoneLastKillIsFilmed()
		{
			Levels.Load(3);
			GameEventsManager events = GameEventsManager.instance;
			// Events and units are cleared so only the two kill events below count.
			events.KillAllEvents();
			Spawner.instance.KillAllUnits();
			GameEventKillEnemies wolves = (GameEventKillEnemies)events.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 2, "wolf", true);
			GameEventKillEnemies butZombies = (GameEventKillEnemies)events.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ANY_ENEMY_BUT, 3, null, "zombie", true);
			wolves.StartEvent();
			butZombies.StartEvent();
			Spawner.instance.SpawnUnit("wolfWhite");
			Spawner.instance.SpawnUnit("zombie");
			UnitBase oldZombie = Spawner.instance.SpawnUnit("zombie");
			oldZombie.unitName = "zombieOld";
			UnitBase wolf = Spawner.instance.SpawnUnit("wolf");
			UnitBase cerberus = Spawner.instance.SpawnUnit("cerberusFinal");
			Frames(2);
			// Kills the white wolf and both zombies, sparing the wolf and the cerberus.
			Levels.Kill(u => u != wolf && u != cerberus);
			Assert.Equal("Wolfs To Kill: 1/2", wolves.GetText()); // a white wolf is a wolf
			Assert.Equal("Enemies To Kill: 1/3", butZombies.GetText()); // old zombies are zombies
			Assert.False(events.IsLastKill(wolf, 10f)); // another kind of kill event is on
			butZombies.EndEvent();
			// With only the wolf event on, a 10-damage shot at the wolf counts as a last kill.
			Assert.True(events.IsLastKill(wolf, 10f));
			Assert.False(events.IsLastKill(wolf, wolf.health - 1f)); // not a lethal shot
			Assert.False(events.IsLastKill(cerberus, 10f)); // not the kind counted
			events.CreateSurvivalModeEvent(5f, false).StartEvent();
			Assert.False(events.IsLastKill(wolf, 10f)); // a timer still runs
			wolves.StartEvent(); // started again while it runs, as level 10's chain does
			Levels.Kill(u => u == wolf);
			Assert.Equal("Wolfs To Kill: 1/2", wolves.GetText()); // a kill counts once
		}

		[Fact]
		public void LoopsAndWavesStartAgainOnlyOnceDone()
		{
			Levels.Load(3);
			GameEventsManager events = GameEventsManager.instance;
			events.KillAllEvents();
			Spawner.instance.KillAllUnits();
			GameEvent timer = events.CreateSurvivalModeEvent(1f, false);
			int rounds = 0;
			timer.onComplete += e => rounds++;
			events.CreateLoopingEvent(events.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ANY_ENEMY, 1), timer).StartEvent();
			timer.StartEvent();
			// A hundred and sixty frames are 3.2 s, so the 1 s timer completes three times.
			Frames(160);
			Assert.Equal(3, rounds); // a round a second
			// The loop restarts the timer without putting a second copy into ongoingEvents.
			Assert.Single(events.ongoingEvents.FindAll(e => e == timer));

			// 8 wolves in 4 waves of 2: the six first shot bring one wave, of six
			events.SpawnEnemiesGradually("wolf", 8, 20, false, 4, 1f).StartEvent();
			Assert.Equal(6, Levels.Kill(u => u.unitName == "wolf"));
			// A hundred frames (2 s) later, six wolves are expected alive again.
			Frames(100);
			Assert.Equal(6, Spawner.instance.enemies.FindAll(u => u.unitName == "wolf" && u.aiAction != AIAction.DEAD).Count);
		}

		[Fact]
		public void SurvivalLoopsComeBackOnceTheirKillsAreDone()
		{
			// Half-second fixed frames, matching the steps below.
			Time.fixedDeltaTime = 0.5f; // long frames, all shot each frame
			// stage 108: the deer come back 30 s after each three are shot
			Levels.Load(108);
			int deer = 0;
			// A hundred and thirty steps of 0.5 s cover 65 s. Deer are counted before the other
			// units are shot in the same frame.
			for (int i = 0; i < 130; i++)
			{
				deer += Levels.Kill(u => u.unitName == "deer");
				Levels.Kill(u => true);
				Engine.Step(0.5f);
			}
			// Nine deer are expected: three rounds of three.
			Assert.Equal(9, deer);

			// stage 104: the boulder after 300 s, and once it is shot the 300 s start again
			Levels.Load(104);
			int boulders = 0;
			// Up to 310 one-second steps, stopping once the boulder is shot.
			for (int i = 0; i < 310 && boulders == 0; i++)
			{
				boulders += Levels.Kill(u => u.unitName == "Boulder");
				Levels.Kill(u => true);
				Engine.Step(1f);
			}
			Assert.Equal(1, boulders);
			Assert.Contains(GameEventsManager.instance.ongoingEvents, e => e is GameEventTimer && ((GameEventTimer)e).duration == 300f);
		}

		[Fact]
		public void DeathDuringAFilmEndsItWithoutWhatFollowsAndOnlyTheFirstEndCounts()
		{
			Levels.Load(2);
			GameEvent film = GameEventsManager.instance.ongoingEvents[0];
			// Ten damage ends the car and the player together while the opening film plays.
			PlayerController.instance.TakeDamage(10f); // the car and the player at once
			Assert.True(film.eventCompleted);
			// Ending the film this way starts none of the events that follow it.
			Assert.Empty(GameEventsManager.instance.ongoingEvents); // the deer hunt never starts
			Assert.False(CinematicCamera.instance.cinematicCameraOn);
			GameData.GameEnd(film); // a later win does not replace the loss
			Frames(1);
			Assert.Equal("EndScreen", Levels.Screen());
			Assert.True(EndGame.Instance.failGame.activeSelf);
			Assert.False(EndGame.Instance.endGame.activeSelf);
		}
	}
}
