/*
 * Holds the game's static level state and the player's loadout, and scripts every story level as a
 * graph of GameEvent objects. LoadLevel sets levelNumber, builds the weapon and truck-part loadout
 * and loads the scene for that id. The parameterless SetupLevel reads the same levelNumber and
 * sets up pickup, spawner, zoom and weather through the four-argument overload. It then creates
 * events, links them through eventsToStartAtComplete so that finishing one starts the next, and
 * starts the root events. Wins go through GameEnd, which the endGame latch guards, and losses go
 * through the two GameEndFail overloads. Power-up slots, fence and support levels and the bought
 * truck defences are kept in PlayerPrefs through small getter and setter pairs, and SetupItems
 * rewrites them from the shop's equipment.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Every member is static, so this state lives for the whole run and is not reset when Unity loads
/// another scene.
/// </summary>
public class GameData
{
	private static int levelReward;

	/// <summary>
	/// Current level id. Ids 0 to 31 are story levels built by the switch in SetupLevel, and 100
	/// and up are survival levels handed to GameDataSurvival. It starts at 3 and keeps that value
	/// until LoadLevel assigns another.
	/// </summary>
	public static int levelNumber = 3;

	/// <summary>
	/// Three weather names, at indices 0 to 2.
	/// </summary>
	public static string[] sceneWeather = new string[] {
		"cloudy",
		"sunny",
		"foggy"
	};

	/// <summary>
	/// 31 rows of four values. Column 0 is 0 in every row, and the other three rise within a row;
	/// row 0, for example, is 25, 40, 65. The rows do not rise steadily from one to the next: row
	/// 21 starts at 900, after row 20 starts at 1900.
	/// </summary>
	public static int[,] levelScoring = new int[,] {
		{ 0, 25, 40, 65 },
		{ 0, 35, 55, 80 },
		{ 0, 45, 70, 100 },
		{ 0, 55, 85, 115 },
		{ 0, 65, 100, 135 },
		{ 0, 75, 110, 155 },
		{ 0, 85, 125, 170 },
		{ 0, 95, 140, 190 },
		{ 0, 105, 155, 205 },

		{ 0, 250, 355, 470 },
		{ 0, 265, 380, 495 },
		{ 0, 280, 405, 540 },
		{ 0, 315, 460, 630 },
		{ 0, 365, 525, 700 },
		{ 0, 400, 595, 810 },
		{ 0, 500, 910, 1350 },
		{ 0, 800, 1330, 1980 },

		{ 0, 1250, 1820, 2700 },
		{ 0, 1600, 2450, 3420 },
		{ 0, 1750, 2660, 3600 },
		{ 0, 1900, 2800, 3870 },
		{ 0, 900, 1400, 2070 },
		{ 0, 1750, 2660, 3600 },
		{ 0, 2500, 3850, 5400 },
		{ 0, 2000, 3150, 4500 },
		{ 0, 2750, 4200, 5850 },
		{ 0, 3250, 4900, 6750 },
		{ 0, 2000, 3150, 4500 },
		{ 0, 3250, 4900, 6750 },
		{ 0, 4500, 6650, 9000 },
		{ 0, 6000, 10500, 18000 },

	};

	private static bool wasTutorial = true;

	/// <summary>
	/// The flag is stored as the string "YES" or "NO" under the key WASTUTORIAL. A missing key
	/// reads as "NO", and any stored text other than exactly "YES" reads as false.
	/// </summary>
	public static bool WasTutorial {
		get {
			return PlayerPrefs.GetString ("WASTUTORIAL", "NO") == "YES" ? true : false;
		}
		// Unlike the other setters in this class, this one does not call PlayerPrefs.Save after
		// writing.
		set {
			PlayerPrefs.SetString ("WASTUTORIAL", value ? "YES" : "NO");
		}
	}


	/// <summary>
	/// Protected, so a derived class can read or reset it. Neither GameEndFail overload changes it.
	/// </summary>
	protected static bool endGame = false;

	/// <summary>
	/// Weapons for the next level. The four entries from the initializer only last until LoadLevel
	/// runs. LoadLevel replaces or refills this list for every level id, unknown ones included,
	/// because any id not handled explicitly goes through SetupItems.
	/// </summary>
	public static List<WeaponType> choosedWeapons = new List<WeaponType> (){
		WeaponType.THUNDERBOLT,
		WeaponType.TIMBERMAN_20,
		WeaponType.VETERAN,
		WeaponType.WOODPECKER
	};

	/// <summary>
	/// Stores each pick as its enum's integer value under the keys ChoosedPowerup1 to
	/// ChoosedPowerup6, then saves at once. The slot order is kept, so GetChoosedPowerups returns
	/// each pick in the same position it was given.
	/// </summary>
	public static void SetChoosedPowerups (PowerUpType powerup1, PowerUpType powerup2, PowerUpType powerup3, 
		PowerUpType powerup4, PowerUpType powerup5, PowerUpType powerup6)
	{
		PlayerPrefs.SetInt ("ChoosedPowerup1", (int)powerup1);
		PlayerPrefs.SetInt ("ChoosedPowerup2", (int)powerup2);
		PlayerPrefs.SetInt ("ChoosedPowerup3", (int)powerup3);
		PlayerPrefs.SetInt ("ChoosedPowerup4", (int)powerup4);
		PlayerPrefs.SetInt ("ChoosedPowerup5", (int)powerup5);
		PlayerPrefs.SetInt ("ChoosedPowerup6", (int)powerup6);
		
		PlayerPrefs.Save ();
	}

	/// <summary>
	/// Reads the six slots back in order, so the list always has exactly six entries. A slot that
	/// was never written reads 0 and becomes whatever PowerUpType has the value 0.
	/// </summary>
	public static List<PowerUpType> GetChoosedPowerups ()
	{
		return new List<PowerUpType> () {
			(PowerUpType)PlayerPrefs.GetInt ("ChoosedPowerup1", 0),
			(PowerUpType)PlayerPrefs.GetInt ("ChoosedPowerup2", 0),
			(PowerUpType)PlayerPrefs.GetInt ("ChoosedPowerup3", 0),
			(PowerUpType)PlayerPrefs.GetInt ("ChoosedPowerup4", 0),
			(PowerUpType)PlayerPrefs.GetInt ("ChoosedPowerup5", 0),
			(PowerUpType)PlayerPrefs.GetInt ("ChoosedPowerup6", 0)
		};
	}

	/// <summary>
	/// The pickup level defaults to 1 when it was never saved, while the fence and support levels
	/// below default to 0.
	/// </summary>
	public static int GetPickupLvl ()
	{
		return PlayerPrefs.GetInt ("PickupLvl", 1);
	}
	
	/// <summary>
	/// Writes and saves at once. There is no range check, so any int is stored as given.
	/// </summary>
	public static void SetPickupLvl (int lvl)
	{
		PlayerPrefs.SetInt ("PickupLvl", lvl);
		PlayerPrefs.Save ();  
	}
	
	/// <summary>
	/// Fence level. SetupItems writes 1 to 3 here from the FENCE_LVL items, after first resetting
	/// it to 0, and LoadLevel resets it to 0 for level 1.
	/// </summary>
	public static int GetFenceLvl ()
	{
		return PlayerPrefs.GetInt ("FenceLvl", 0);
	}
	
	public static void SetFenceLvl (int lvl)
	{
		PlayerPrefs.SetInt ("FenceLvl", lvl);
		PlayerPrefs.Save ();  
	}
	
	/// <summary>
	/// Support level. SetupItems writes 1 or 2 here from SUPPORT_LVL1 and SUPPORT_LVL2, after first
	/// resetting it to 0.
	/// </summary>
	public static int GetSupportLvl ()
	{
		return PlayerPrefs.GetInt ("SupportLvl", 0);
	}
	
	public static void SetSupportLvl (int lvl)
	{
		PlayerPrefs.SetInt ("SupportLvl", lvl);
		PlayerPrefs.Save ();  
	}

	/// <summary>
	/// The bought flags are stored as ints. Convert.ToInt32 writes true as 1 and false as 0,
	/// Convert.ToBoolean reads any nonzero value as true, and a missing key reads as 0, which is
	/// false. High voltage and spikes below use the same scheme.
	/// </summary>
	public static bool GetFlamethrower ()
	{
		return System.Convert.ToBoolean (PlayerPrefs.GetInt ("Flamethrower", 0));
	}
	
	/// <summary>
	/// Saves at once, so each reset in SetupItems and LoadLevel triggers its own PlayerPrefs.Save.
	/// </summary>
	public static void SetFlamethrower (bool bought)
	{
		PlayerPrefs.SetInt ("Flamethrower", System.Convert.ToInt32 (bought));
		PlayerPrefs.Save ();    
	}
	
	public static bool GetHighVoltage ()
	{
		return System.Convert.ToBoolean (PlayerPrefs.GetInt ("HighVoltage", 0));
	}
	
	public static void SetHighVoltage (bool bought)
	{
		PlayerPrefs.SetInt ("HighVoltage", System.Convert.ToInt32 (bought));
		PlayerPrefs.Save ();    
	}
	
	public static bool GetSpikes ()
	{
		return System.Convert.ToBoolean (PlayerPrefs.GetInt ("Spikes", 0));
	}
	
	public static void SetSpikes (bool bought)
	{
		
		PlayerPrefs.SetInt ("Spikes", System.Convert.ToInt32 (bought));
		PlayerPrefs.Save ();    
	}




	/// <summary>
	/// Builds the running level from levelNumber. Each story case first calls the four-argument
	/// SetupLevel, which clears the spawner's unit list, so any direct
	/// Spawner.instance.AddUnitToSpawn in a case must come after that call. The case then creates
	/// its events and links them. When an event completes, every event in its
	/// eventsToStartAtComplete list starts. Events that list each other form loops, which is how
	/// enemy waves repeat. The case then hooks GameEnd or GameEndFail onto one event's onComplete
	/// and starts the root events by hand.
	/// </summary>
	public static void SetupLevel ()
	{
		// The latch is cleared before the survival branch too, so survival levels also begin with
		// GameEnd able to act.
		endGame = false;

		// Ids 100 and up are survival levels. Returning here also skips the PlayerDied
		// subscription below, so survival setup handles player death on its own.
		if (levelNumber >= 100) {
			GameDataSurvival.SetupSurvivalLevel ();
			return;
		}
		// A story level the player dies in is lost.
		PlayerController.instance.PlayerDied += player => GameEndFail ();

		switch (levelNumber) {
		case 0:
			// Racer intro level. Position 5 selects PickupController.SetupLRRacer, and the spawner
			// runs in RACER mode.
			SetupLevel (5, 4f, Spawner.SpawnMode.RACER, new WeatherEffect[] {
				WeatherEffect.RAIN,
				WeatherEffect.SND_FOREST_RAIN,
				WeatherEffect.CAR
			});
			// The Cinematic.NONE event is the only root. When it completes, it starts the voice
			// line, the kill loop, the first racer spawn, the race car and the 35-second timer all
			// at once.
			GameEvent level0_0 = GameEventsManager.instance.CreatePlayCinematic (Cinematic.NONE);
			GameEvent level0_1 = GameEventsManager.instance.CreatePlaySound ("their_everywhere1", "woman");
			GameEvent level0_2 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ANY_ENEMY, 1);
			GameEvent level0_3 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ANY_ENEMY, 2);
			GameEvent level0_11 = GameEventsManager.instance.CreateSpawnEnemiesEvent ("stagRacer", 1);
			GameEvent level0_12 = GameEventsManager.instance.CreateSpawnEnemiesEvent ("stagRacer", 2);
			GameEvent level0_13 = GameEventsManager.instance.CreateSpawnRaceCarEvent ();

			GameEvent level0_4 = GameEventsManager.instance.CreateSurvivalModeEvent (35, true, "Survive");
			// Kill loop with matched counts. level0_11 puts one stagRacer on the road while
			// level0_2 waits for one kill. That kill spawns two and starts level0_3, which waits
			// for two kills. Those two kills spawn one more and restart level0_2. The counts go 1
			// then 2 then 1, and so on.
			level0_2.eventsToStartAtComplete.Add (level0_12);
			level0_2.eventsToStartAtComplete.Add (level0_3);
			level0_3.eventsToStartAtComplete.Add (level0_2);
			level0_3.eventsToStartAtComplete.Add (level0_11);
			
			// Only outlasting the timer wins. No event here is added to finishingEvents, and
			// GameEnd's level-0 branch moves straight on to level 1 without a win screen.
			level0_4.onComplete += GameEnd;

			
			level0_0.eventsToStartAtComplete.Add (level0_1);
			level0_0.eventsToStartAtComplete.Add (level0_2);
			level0_0.eventsToStartAtComplete.Add (level0_11);
			level0_0.eventsToStartAtComplete.Add (level0_13);
			level0_0.eventsToStartAtComplete.Add (level0_4);
			level0_0.StartEvent ();
			break;
		case 1:
			// Position 3 selects PickupController.SetupNoPickup, so this level has no pickup.
			SetupLevel (3, 4f, Spawner.SpawnMode.POINTS, new WeatherEffect[] {
				WeatherEffect.RAIN,
				WeatherEffect.SND_FOREST_RAIN
			});
			GameEvent level1_4 = GameEventsManager.instance.CreateSurvivalModeEvent (35, true, "Survive until help arrives.");
			GameEvent level1_1 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ANY_ENEMY, 1);
			GameEvent level1_2 = GameEventsManager.instance.CreateAddUnitsToSpawn (new UnitToSpawn (GetMobPrefab ("stagFinal"), 1f, 1, true));
			GameEvent level1_0 = GameEventsManager.instance.CreatePlayCinematic (Cinematic.PROLOG);
			GameEvent level1_3 = GameEventsManager.instance.CreatePlayCinematic (Cinematic.PROLOG_END);
			GameEvent level1_5 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ANY_ENEMY, 1);
			GameEvent level1_6 = GameEventsManager.instance.CreateSpawnEnemiesEvent ("stagFinal", 1);
			GameEvent level1_7 = GameEventsManager.instance.CreateSurvivalModeEvent (2f, false);

			// The PROLOG cinematic starts the first kill wait, adds a stagFinal unit to the
			// spawner and starts the 35-second timer.
			level1_0.eventsToStartAtComplete.Add (level1_1);
			level1_0.eventsToStartAtComplete.Add (level1_2);
			level1_0.eventsToStartAtComplete.Add (level1_4);
			// After the first kill, level1_5 and level1_7 alternate. Each kill starts a 2-second
			// pause, and after the pause another stagFinal spawns and the one-kill wait starts
			// again. The first kill also spawns one stagFinal directly through level1_6, so
			// another stagFinal follows every kill.
			level1_1.eventsToStartAtComplete.Add (level1_5);
			level1_1.eventsToStartAtComplete.Add (level1_6);
			level1_5.eventsToStartAtComplete.Add (level1_7);
			level1_7.eventsToStartAtComplete.Add (level1_5);
			level1_7.eventsToStartAtComplete.Add (level1_6);
			
			// The timer running out plays PROLOG_END, and the win fires only when that cinematic
			// completes. The timer, not the cinematic, is the event added to finishingEvents.
			level1_4.eventsToStartAtComplete.Add (level1_3);
			level1_3.onComplete += GameEnd;
			level1_0.StartEvent ();
			GameEventsManager.instance.finishingEvents.Add (level1_4);

			break;
		case 2:
			// Night level. It runs in LINES mode with a regular pickup at position 0.
			SetupLevel (0, 4f, Spawner.SpawnMode.LINES, new WeatherEffect[] {
				WeatherEffect.SND_NIGHT
			});
			GameEvent level2_1 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ENEMY_TYPE, 3, "deer", true);
			GameEvent level2_2 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ENEMY_TYPE, 2, "deer");
			GameEvent level2_3 = GameEventsManager.instance.CreateAddUnitsToSpawn (new UnitToSpawn (GetMobPrefab ("deer"), 1f, 2, false));
			GameEvent level2_4 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ENEMY_TYPE, 1, "deer");
			GameEvent level2_5 = GameEventsManager.instance.CreateSpawnEnemiesEvent ("deerFinal", 1);
			GameEvent level2_6 = GameEventsManager.instance.CreateSpawnEnemiesEvent ("zombie", 5);
			GameEvent level2_7 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ENEMY_TYPE, 2, "zombie");
			GameEvent level2_8 = GameEventsManager.instance.CreateSpawnEnemiesEvent ("zombie", 3);
			GameEvent level2_9 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ENEMY_TYPE, 2, "zombie");
			GameEvent level2_10 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ENEMY_TYPE, 10, "zombie");
			GameEvent level2_11 = GameEventsManager.instance.CreateSpawnEnemiesEvent ("zombie", 2);
			GameEvent level2_0 = GameEventsManager.instance.CreatePlayCinematic (Cinematic.LEVEL2);
			GameEvent level2_12 = GameEventsManager.instance.CreatePlayCinematic (Cinematic.LEVEL2_ZOMBIE);
			// Deer phase. level2_1 waits for three deer. level2_2 waits for two deer, then starts
			// a further one-deer wait and spawns a deerFinal. level2_3 adds deer to the spawner.
			level2_0.eventsToStartAtComplete.Add (level2_1);
			level2_0.eventsToStartAtComplete.Add (level2_2);
			level2_0.eventsToStartAtComplete.Add (level2_3);
			level2_2.eventsToStartAtComplete.Add (level2_4);
			level2_2.eventsToStartAtComplete.Add (level2_5);
			// Three deer kills play the zombie cinematic, which opens the zombie phase. The level
			// is won by ten zombie kills through level2_10, not by the deer count.
			level2_1.eventsToStartAtComplete.Add (level2_12);
			level2_12.eventsToStartAtComplete.Add (level2_6);
			level2_12.eventsToStartAtComplete.Add (level2_10);

			// The zombie waves run once: 5 zombies at the start of the phase, 3 more after two
			// kills and 2 more after two further kills. That makes 5 + 3 + 2 = 10 zombies in all,
			// the same as level2_10's target.
			level2_12.eventsToStartAtComplete.Add (level2_7);
			level2_7.eventsToStartAtComplete.Add (level2_8);
			level2_7.eventsToStartAtComplete.Add (level2_9);
			level2_9.eventsToStartAtComplete.Add (level2_11);

			level2_10.onComplete += GameEnd;



			level2_0.StartEvent ();
			// Both the deer gate and the zombie goal are added to finishingEvents.
			GameEventsManager.instance.finishingEvents.Add (level2_1);
			GameEventsManager.instance.finishingEvents.Add (level2_10);
			break;
		case 3:
			// A regular pickup at position 0. The zombie unit is added after SetupLevel, because
			// that call clears the spawner's list.
			SetupLevel (0, 4f, Spawner.SpawnMode.LINES, new WeatherEffect[] {
				WeatherEffect.NONE
			});
			Spawner.instance.AddUnitToSpawn (new UnitToSpawn (GetMobPrefab ("Zombie"), 1f, 1, false));
			// Win condition: six kills of any enemy except zombies.
			GameEvent level3_1 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ANY_ENEMY_BUT, 6, "Stags & Deer", "zombie", true);
			GameEvent level3_2 = GameEventsManager.instance.CreateAddUnitsToSpawn (new UnitToSpawn (GetMobPrefab ("deer"), 1f, 1, false));
			GameEvent level3_3 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ANY_ENEMY_BUT, 1, "zombie");

			GameEvent level3_6 = GameEventsManager.instance.CreateSpawnEnemiesEvent ("deerFinal", 1);
			GameEvent level3_4 = GameEventsManager.instance.CreateAddUnitsToSpawn (new UnitToSpawn (GetMobPrefab ("deerFinal"), 1f, 1, false));
			GameEvent level3_5 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ANY_ENEMY_BUT, 2, "zombie");
			GameEvent level3_7 = GameEventsManager.instance.CreateAddUnitsToSpawn (new UnitToSpawn (GetMobPrefab ("stag"), 1f, 2, false));
			GameEvent level3_8 = GameEventsManager.instance.CreateAddUnitsToSpawn (new UnitToSpawn (GetMobPrefab ("stagFinal"), 1f, 1, true));
			GameEvent level3_9 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ANY_ENEMY_BUT, 2, "zombie");
			

			GameEvent level3_10 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ENEMY_TYPE, 1, "zombie");
			GameEvent level3_11 = GameEventsManager.instance.CreateSpawnEnemiesEvent ("zombie", 4);
			GameEvent level3_12 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ENEMY_TYPE, 2, "zombie");
			GameEvent level3_13 = GameEventsManager.instance.CreateSpawnEnemiesEvent ("zombie", 3);
			GameEvent level3_14 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ENEMY_TYPE, 2, "zombie");

			// Animal escalation. The first non-zombie kill spawns a deerFinal, adds deerFinal to
			// the spawner and starts a two-kill wait. That wait adds two stags and starts another
			// two-kill wait, which finally adds a stagFinal.
			level3_3.eventsToStartAtComplete.Add (level3_6);
			level3_3.eventsToStartAtComplete.Add (level3_4);
			level3_3.eventsToStartAtComplete.Add (level3_5);
			level3_5.eventsToStartAtComplete.Add (level3_7);
			level3_5.eventsToStartAtComplete.Add (level3_9);
			level3_9.eventsToStartAtComplete.Add (level3_8);

			// The zombie waves run alongside. One zombie kill spawns 4, two more kills spawn 3,
			// and two more after that spawn 3 again. level3_14 does not restart itself, so the
			// waves stop after 4 + 3 + 3 zombies.
			level3_10.eventsToStartAtComplete.Add (level3_11);
			level3_10.eventsToStartAtComplete.Add (level3_12);
			level3_12.eventsToStartAtComplete.Add (level3_13);
			level3_12.eventsToStartAtComplete.Add (level3_14);
			level3_14.eventsToStartAtComplete.Add (level3_13);

			level3_1.onComplete += GameEnd;

			
			// Four roots start at once. No cinematic gates this level.
			level3_1.StartEvent ();
			level3_2.StartEvent ();
			level3_3.StartEvent ();
			level3_10.StartEvent ();
			GameEventsManager.instance.finishingEvents.Add (level3_1);
			
			break;
		case 4:
			// A regular pickup at position 1, and a voice line plays at the start.
			SetupLevel (1, 4f, Spawner.SpawnMode.LINES, new WeatherEffect[] {
				WeatherEffect.NONE
			});
			GameEvent level4_0 = GameEventsManager.instance.CreatePlaySound ("hold_tight_ill_get_you_out_of_here3", "woman");
			Spawner.instance.AddUnitToSpawn (new UnitToSpawn (GetMobPrefab ("Zombie"), 1f, 1, false));
			GameEvent level4_1 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ANY_ENEMY_BUT, 5, "Boars", "zombie", true);
			GameEvent level4_2 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ANY_ENEMY_BUT, 2, "zombie");
			GameEvent level4_3 = GameEventsManager.instance.CreateAddUnitsToSpawn (new UnitToSpawn (GetMobPrefab ("boar"), 1f, 2, true));
			GameEvent level4_4 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ANY_ENEMY_BUT, 2, "zombie");
			GameEvent level4_5 = GameEventsManager.instance.CreateAddUnitsToSpawn (new UnitToSpawn (GetMobPrefab ("boar"), 1f, 2, true));
			GameEvent level4_6 = GameEventsManager.instance.CreateAddUnitsToSpawn (new UnitToSpawn (GetMobPrefab ("boarFinal"), 1f, 1, true));
			GameEvent level4_7 = GameEventsManager.instance.CreateSurvivalModeEvent (5, false);
			
			GameEvent level4_8 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ENEMY_TYPE, 1, "zombie");
			GameEvent level4_10 = GameEventsManager.instance.CreateSpawnEnemiesEvent ("zombie", 4);
			GameEvent level4_11 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ENEMY_TYPE, 2, "zombie");
			GameEvent level4_12 = GameEventsManager.instance.CreateSpawnEnemiesEvent ("zombie", 3);
			GameEvent level4_13 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ENEMY_TYPE, 2, "zombie");
			level4_1.onComplete += GameEnd;

			// Boar waves. level4_7 holds back the first two boars until its 5-second timer ends.
			// level4_2 and level4_4 each wait for two non-zombie kills and add more boars, and the
			// last step adds a boarFinal. The win (level4_1) needs five non-zombie kills.
			level4_7.eventsToStartAtComplete.Add (level4_3);
			level4_2.eventsToStartAtComplete.Add (level4_5);
			level4_2.eventsToStartAtComplete.Add (level4_4);
			level4_4.eventsToStartAtComplete.Add (level4_6);
			// Zombie waves with the same shape as level 3: 4 zombies, then 3, then 3, after which
			// they stop.
			level4_8.eventsToStartAtComplete.Add (level4_10);
			level4_8.eventsToStartAtComplete.Add (level4_11);
			level4_11.eventsToStartAtComplete.Add (level4_12);
			level4_11.eventsToStartAtComplete.Add (level4_13);
			level4_13.eventsToStartAtComplete.Add (level4_12);

			// Five roots start together.
			level4_0.StartEvent ();
			level4_2.StartEvent ();
			level4_1.StartEvent (); 
			level4_7.StartEvent ();
			level4_8.StartEvent ();
			GameEventsManager.instance.finishingEvents.Add (level4_1);
			break;
		case 5:
			// Racer level. Position 4 selects PickupController.SetupPickupRacer.
			SetupLevel (4, 4f, Spawner.SpawnMode.RACER, new WeatherEffect[] {
				WeatherEffect.CAR
			});
			GameEvent level5_0 = GameEventsManager.instance.CreatePlayCinematic (Cinematic.LEVEL5_RACER);
			GameEvent level5_1 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ANY_ENEMY, 1);
			GameEvent level5_2 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ANY_ENEMY, 1);

			GameEvent level5_3 = GameEventsManager.instance.CreateSpawnEnemiesEvent ("stagRacer", 1);
			GameEvent level5_4 = GameEventsManager.instance.CreateSpawnEnemiesEvent ("deerRacer", 1);
			GameEvent level5_5 = GameEventsManager.instance.CreateAddUnitsToSpawn (new UnitToSpawn (GetMobPrefab ("stagRacer"), 1f, 1, true));
			GameEvent level5_6 = GameEventsManager.instance.CreateAddUnitsToSpawn (new UnitToSpawn (GetMobPrefab ("deerRacer"), 1f, 1, true));
			GameEvent level5_7 = GameEventsManager.instance.CreateSpawnRaceCarEvent ();
			
			GameEvent level5_8 = GameEventsManager.instance.CreateSurvivalModeEvent (90, true);
			// The LEVEL5_RACER cinematic starts the kill loop, the race car, the 90-second timer
			// and two racer units for the spawner.
			level5_0.eventsToStartAtComplete.Add (level5_1);
			level5_0.eventsToStartAtComplete.Add (level5_7);
			level5_0.eventsToStartAtComplete.Add (level5_8);
			level5_0.eventsToStartAtComplete.Add (level5_5);
			level5_0.eventsToStartAtComplete.Add (level5_6);
			// level5_1 and level5_2 each wait for one kill and then restart the other. level5_1
			// spawns a stagRacer and level5_2 spawns a deerRacer, so the spawned type alternates:
			// the first kill brings a stag, the second a deer, the third a stag.
			level5_1.eventsToStartAtComplete.Add (level5_2);
			level5_1.eventsToStartAtComplete.Add (level5_3);
			level5_2.eventsToStartAtComplete.Add (level5_1);
			level5_2.eventsToStartAtComplete.Add (level5_4);
			
			// Outlasting the 90-second timer is the only way to win.
			level5_8.onComplete += GameEnd;
			
			level5_0.StartEvent ();
			GameEventsManager.instance.finishingEvents.Add (level5_8);
			break;
		case 6:
			// A snowy level with a regular pickup at position 0. The wolf unit is added right
			// after SetupLevel's clear.
			SetupLevel (0, 4f, Spawner.SpawnMode.LINES, new WeatherEffect[] {
				WeatherEffect.SNOW
			});
			// Win condition: seven kills of any enemy except zombies.
			GameEvent level6_1 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ANY_ENEMY_BUT, 7, "Wolves", "zombie", true);
			GameEvent level6_2 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ANY_ENEMY_BUT, 1, "zombie");
			Spawner.instance.AddUnitToSpawn (new UnitToSpawn (GetMobPrefab ("wolf"), 1f, 1, false));
			GameEvent level6_4 = GameEventsManager.instance.CreateSurvivalModeEvent (4, false);
			GameEvent level6_5 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ANY_ENEMY_BUT, 3, "zombie");
			GameEvent level6_6 = GameEventsManager.instance.CreateAddUnitsToSpawn (new UnitToSpawn (GetMobPrefab ("wolf"), 1f, 1, true));
			GameEvent level6_7 = GameEventsManager.instance.CreateSurvivalModeEvent (4, false);
			GameEvent level6_8 = GameEventsManager.instance.CreateAddUnitsToSpawn (new UnitToSpawn (GetMobPrefab ("wolf"), 1f, 1, true));
			GameEvent level6_9 = GameEventsManager.instance.CreateSurvivalModeEvent (6, false);
			GameEvent level6_10 = GameEventsManager.instance.CreateAddUnitsToSpawn (new UnitToSpawn (GetMobPrefab ("wolf"), 1f, 1, true));
			GameEvent level6_11 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ANY_ENEMY_BUT, 1, "zombie");
			GameEvent level6_12 = GameEventsManager.instance.CreateSurvivalModeEvent (4, false);
			GameEvent level6_13 = GameEventsManager.instance.CreateAddUnitsToSpawn (new UnitToSpawn (GetMobPrefab ("wolfWhite"), 1f, 1, true));
			GameEvent level6_14 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ANY_ENEMY_BUT, 2, "zombie");
			GameEvent level6_15 = GameEventsManager.instance.CreateAddUnitsToSpawn (new UnitToSpawn (GetMobPrefab ("wolfWhite"), 1f, 2, true));
			

			GameEvent level6_20 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ENEMY_TYPE, 1, "zombie");
			GameEvent level6_21 = GameEventsManager.instance.CreateSpawnEnemiesEvent ("zombie", 5);
			GameEvent level6_22 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ENEMY_TYPE, 3, "zombie");
			GameEvent level6_23 = GameEventsManager.instance.CreateSpawnEnemiesEvent ("zombie", 2);
			GameEvent level6_24 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ENEMY_TYPE, 2, "zombie");
			GameEvent level6_25 = GameEventsManager.instance.CreateSpawnEnemiesEvent ("zombie", 3);
			GameEvent level6_26 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ENEMY_TYPE, 10, "zombie");
			GameEvent level6_27 = GameEventsManager.instance.CreateSpawnEnemiesEvent ("zombie", 1, false);


			// The first non-zombie kill (level6_2) starts three things at once: a three-kill wait,
			// a 4-second timer that starts nothing, and a wolf unit. The wolf unit's completion
			// leads through timers of 4 and 6 seconds, each followed by another wolf unit.
			level6_2.eventsToStartAtComplete.Add (level6_5);
			level6_2.eventsToStartAtComplete.Add (level6_4);
			level6_2.eventsToStartAtComplete.Add (level6_6);
			level6_6.eventsToStartAtComplete.Add (level6_7);
			level6_7.eventsToStartAtComplete.Add (level6_8);
			level6_8.eventsToStartAtComplete.Add (level6_9);
			level6_9.eventsToStartAtComplete.Add (level6_10);
			// After three more kills, a wolfWhite is added. One more kill then starts a 4-second
			// timer, after which two more wolfWhite are added. level6_14's wait for two kills
			// leads nowhere.
			level6_5.eventsToStartAtComplete.Add (level6_11);
			level6_5.eventsToStartAtComplete.Add (level6_13);
			level6_11.eventsToStartAtComplete.Add (level6_12);
			level6_12.eventsToStartAtComplete.Add (level6_14);
			level6_12.eventsToStartAtComplete.Add (level6_15);

			

			
			
			// Repeating zombie wave. One zombie kill spawns 5 and starts level6_26, which counts
			// ten zombie kills. Along the way, 3 kills bring 2 more zombies and then 2 kills bring
			// 3 more. When level6_26 reaches ten, it restarts level6_20 and spawns one zombie, so
			// the cycle begins again.
			level6_20.eventsToStartAtComplete.Add (level6_21);
			level6_20.eventsToStartAtComplete.Add (level6_26);
			level6_20.eventsToStartAtComplete.Add (level6_22);
			level6_22.eventsToStartAtComplete.Add (level6_23);
			level6_22.eventsToStartAtComplete.Add (level6_24);
			level6_24.eventsToStartAtComplete.Add (level6_25);

			level6_26.eventsToStartAtComplete.Add (level6_20);
			level6_26.eventsToStartAtComplete.Add (level6_27);
			level6_1.onComplete += GameEnd;
			level6_2.StartEvent ();
			level6_1.StartEvent ();
			level6_20.StartEvent ();
			// level6_27 also runs at setup, spawning the single zombie that level6_20's first kill
			// can count.
			level6_27.StartEvent ();
			
			GameEventsManager.instance.finishingEvents.Add (level6_1);
			break;
		case 7:
			// Position 6 maps to SetupPickup(4). This is the only story level with a view distance
			// multiplier of 3 instead of 4.
			SetupLevel (6, 3f, Spawner.SpawnMode.LINES, new WeatherEffect[] {
				WeatherEffect.SND_FOREST_INSECTS_BIRDS
			});
			GameEvent level7_0 = GameEventsManager.instance.CreatePlaySound ("hold_tight_ill_get_you_out_of_here3", "woman");
			// Win by outlasting this 120-second timer; the level has no kill goal.
			GameEvent level7_1 = GameEventsManager.instance.CreateSurvivalModeEvent (120, true, "Protect the car.");
			GameEvent level7_2 = GameEventsManager.instance.CreateSurvivalModeEvent (6, false);
			GameEvent level7_3 = GameEventsManager.instance.CreateSpawnEnemiesEvent ("bear", 1);
			GameEvent level7_4 = GameEventsManager.instance.CreateSurvivalModeEvent (20, false);
			GameEvent level7_5 = GameEventsManager.instance.CreateSpawnEnemiesEvent ("bearFinal1", 1);
			GameEvent level7_6 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ANY_ENEMY_BUT, 1, "zombie");
			GameEvent level7_7 = GameEventsManager.instance.CreateSpawnEnemiesEvent ("bear", 1);
			GameEvent level7_8 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ANY_ENEMY_BUT, 1, "zombie");
			
			GameEvent level7_9 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ENEMY_TYPE, 1, "zombie");
			GameEvent level7_10 = GameEventsManager.instance.CreateSpawnEnemiesEvent ("zombie", 5);
			GameEvent level7_11 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ENEMY_TYPE, 3, "zombie");
			GameEvent level7_12 = GameEventsManager.instance.CreateSpawnEnemiesEvent ("zombie", 2);
			GameEvent level7_13 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ENEMY_TYPE, 2, "zombie");
			GameEvent level7_14 = GameEventsManager.instance.CreateSpawnEnemiesEvent ("zombie", 3);
			GameEvent level7_15 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ENEMY_TYPE, 10, "zombie");
			GameEvent level7_16 = GameEventsManager.instance.CreateSpawnEnemiesEvent ("zombie", 1, false);
			
			

			// Bears come on timers: a bear after 6 seconds and a bearFinal1 after 20.
			level7_2.eventsToStartAtComplete.Add (level7_3);
			level7_4.eventsToStartAtComplete.Add (level7_5);
			// Kill loop. level7_6 and level7_8 each wait for one non-zombie kill. level7_6 spawns
			// a bear and starts level7_8, and level7_8 spawns a bearFinal1 and restarts level7_6.
			// So odd-numbered kills bring a bear and even-numbered kills bring a bearFinal1.
			level7_6.eventsToStartAtComplete.Add (level7_8);
			level7_6.eventsToStartAtComplete.Add (level7_7);
			level7_8.eventsToStartAtComplete.Add (level7_5);
			level7_8.eventsToStartAtComplete.Add (level7_6);


			// The same repeating zombie cycle as level 6, with level7_15 as the ten-kill counter
			// that restarts level7_9.
			level7_9.eventsToStartAtComplete.Add (level7_10);
			level7_9.eventsToStartAtComplete.Add (level7_15);
			level7_9.eventsToStartAtComplete.Add (level7_11);
			level7_11.eventsToStartAtComplete.Add (level7_12);
			level7_11.eventsToStartAtComplete.Add (level7_13);
			level7_13.eventsToStartAtComplete.Add (level7_14);
			level7_15.eventsToStartAtComplete.Add (level7_9);
			level7_15.eventsToStartAtComplete.Add (level7_16);
			
			level7_1.onComplete += GameEnd;
			level7_0.StartEvent ();
			level7_1.StartEvent ();
			level7_4.StartEvent ();
			level7_6.StartEvent ();
			level7_2.StartEvent ();
			level7_9.StartEvent ();
			level7_16.StartEvent ();
			
			GameEventsManager.instance.finishingEvents.Add (level7_1);
			
			break;
		case 8:
			// Position 7 maps to SetupPickup(5).
			SetupLevel (7, 4f, Spawner.SpawnMode.LINES, new WeatherEffect[] {
				WeatherEffect.MOSCITOS,
				WeatherEffect.SND_FOREST
			});
			// Win condition: ten kills of any enemy except zombies.
			GameEvent level8_1 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ANY_ENEMY_BUT, 10, "Beavers", "zombie", true);
			GameEvent level8_2 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ANY_ENEMY_BUT, 4, "zombie");
			GameEvent level8_3 = GameEventsManager.instance.CreateAddUnitsToSpawn (new UnitToSpawn (GetMobPrefab ("beaverFinal"), 1f, 3, false));
			GameEvent level8_4 = GameEventsManager.instance.CreateAddUnitsToSpawn (new UnitToSpawn (GetMobPrefab ("beaverNew"), 1f, 2, false));
			GameEvent level8_5 = GameEventsManager.instance.CreateAddUnitsToSpawn (new UnitToSpawn (GetMobPrefab ("beaverFinal"), 1f, 3, false));
			GameEvent level8_6 = GameEventsManager.instance.CreateAddUnitsToSpawn (new UnitToSpawn (GetMobPrefab ("beaverNew"), 1f, 2, false));

			GameEvent level8_9 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ENEMY_TYPE, 1, "zombie");
			GameEvent level8_10 = GameEventsManager.instance.CreateSpawnEnemiesEvent ("zombie", 5);
			GameEvent level8_14 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ENEMY_TYPE, 3, "zombie");
			GameEvent level8_11 = GameEventsManager.instance.CreateSpawnEnemiesEvent ("zombie", 2);
			GameEvent level8_12 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ENEMY_TYPE, 2, "zombie");
			GameEvent level8_13 = GameEventsManager.instance.CreateSpawnEnemiesEvent ("zombie", 3);
			GameEvent level8_15 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ENEMY_TYPE, 10, "zombie");
			GameEvent level8_16 = GameEventsManager.instance.CreateSpawnEnemiesEvent ("zombie", 1, false);
			
			// Beaver units are added twice: at the start through level8_3 and level8_4, and again
			// after four non-zombie kills through level8_5 and level8_6. The second batch has the
			// same types and counts as the first.
			level8_2.eventsToStartAtComplete.Add (level8_5);
			level8_2.eventsToStartAtComplete.Add (level8_6);
			
			// The zombie cycle of level 6. level8_15 is the ten-kill counter that restarts
			// level8_9, and level8_14 is the three-kill step.
			level8_9.eventsToStartAtComplete.Add (level8_10);
			level8_9.eventsToStartAtComplete.Add (level8_15);
			level8_9.eventsToStartAtComplete.Add (level8_14);
			level8_14.eventsToStartAtComplete.Add (level8_11);
			level8_14.eventsToStartAtComplete.Add (level8_12);
			level8_12.eventsToStartAtComplete.Add (level8_13);

			level8_15.eventsToStartAtComplete.Add (level8_9);
			level8_15.eventsToStartAtComplete.Add (level8_16);
			
			level8_1.onComplete += GameEnd;
			level8_4.StartEvent ();
			level8_3.StartEvent ();
			level8_2.StartEvent ();
			level8_1.StartEvent ();
			level8_9.StartEvent ();
			level8_16.StartEvent ();
		
			GameEventsManager.instance.finishingEvents.Add (level8_1);
			break;
		case 9:
			SetupLevel (0, 4f, Spawner.SpawnMode.LINES, new WeatherEffect[] {
				WeatherEffect.SND_NIGHT,
				WeatherEffect.FOG
			});
			// Two voice lines: level9_0 plays at once, and level9_14 plays when the 2.5-second
			// timer ends.
			GameEvent level9_0 = GameEventsManager.instance.CreatePlaySound ("fix_the_truck_ill_cover_you2", "woman");
			GameEvent level9_14 = GameEventsManager.instance.CreatePlaySound ("one_moment_i_almost_got_it4", "man");
			GameEvent level9_1 = GameEventsManager.instance.CreateSurvivalModeEvent (2.5f, false);
			GameEvent level9_2 = GameEventsManager.instance.CreateSurvivalModeEvent (120, true, "Survive until the car is fixed.");
			GameEvent level9_3 = GameEventsManager.instance.CreateSurvivalModeEvent (10, false);
			GameEvent level9_4 = GameEventsManager.instance.CreateSpawnEnemiesEvent ("deerFinal", 2);
			GameEvent level9_5 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ANY_ENEMY_BUT, 2, "zombie");
			GameEvent level9_6 = GameEventsManager.instance.CreateSpawnEnemiesEvent ("stagFinal", 1);
			GameEvent level9_7 = GameEventsManager.instance.CreateSurvivalModeEvent (10, false);
			GameEvent level9_8 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ANY_ENEMY_BUT, 2, "zombie");
			GameEvent level9_9 = GameEventsManager.instance.CreateSpawnEnemiesEvent ("centaur", 1);
			
			GameEvent level9_10 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ANY_ENEMY_BUT, 1, "zombie");
			GameEvent level9_11 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ENEMY_TYPE, 11, "zombie");
			GameEvent level9_12 = GameEventsManager.instance.CreateSpawnEnemiesEvent ("zombie", 5);
			GameEvent level9_13 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ENEMY_TYPE, 3, "zombie");
			GameEvent level9_15 = GameEventsManager.instance.CreateSpawnEnemiesEvent ("zombie", 3);
			GameEvent level9_16 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ENEMY_TYPE, 3, "zombie");
			GameEvent level9_17 = GameEventsManager.instance.InstantEnemiesKillEvent ();
			
			level9_1.eventsToStartAtComplete.Add (level9_14);
			// Animal wave. After 10 seconds, two deerFinal spawn and level9_5 waits for two kills.
			// That spawns a stagFinal at once, another after a 10-second timer, and starts
			// level9_8. level9_8's two kills spawn a centaur and start level9_10.
			level9_3.eventsToStartAtComplete.Add (level9_4);
			level9_3.eventsToStartAtComplete.Add (level9_5);
			level9_5.eventsToStartAtComplete.Add (level9_6);
			level9_5.eventsToStartAtComplete.Add (level9_7);
			level9_7.eventsToStartAtComplete.Add (level9_6);
			level9_5.eventsToStartAtComplete.Add (level9_8);
			level9_8.eventsToStartAtComplete.Add (level9_9);
			level9_8.eventsToStartAtComplete.Add (level9_10);
			
			// One more non-zombie kill opens the zombie phase. 5 zombies spawn, then 3 more after
			// three zombie kills and 3 more after three further kills: 5 + 3 + 3 = 11, the same as
			// level9_11's target.
			level9_10.eventsToStartAtComplete.Add (level9_11);
			level9_10.eventsToStartAtComplete.Add (level9_12);
			level9_10.eventsToStartAtComplete.Add (level9_13);
			level9_13.eventsToStartAtComplete.Add (level9_15);
			level9_13.eventsToStartAtComplete.Add (level9_16);
			level9_16.eventsToStartAtComplete.Add (level9_15);
			// At 11 zombie kills, the animal wave starts again with two deerFinal and level9_5, so
			// the animal and zombie phases alternate until the 120-second timer ends.
			level9_11.eventsToStartAtComplete.Add (level9_4);
			level9_11.eventsToStartAtComplete.Add (level9_5);

			// When the 120-second timer ends, the instant-kill event runs. GameEnd is hooked to
			// that event's completion, not the timer's.
			level9_2.eventsToStartAtComplete.Add (level9_17);
			level9_17.onComplete += GameEnd;
			level9_1.StartEvent ();
			level9_0.StartEvent ();
			level9_2.StartEvent ();
			level9_3.StartEvent ();
			GameEventsManager.instance.finishingEvents.Add (level9_17);
			break;
		case 10:
			SetupLevel (0, 4f, Spawner.SpawnMode.LINES, new WeatherEffect[] {
				WeatherEffect.SND_RAIN,
				WeatherEffect.RAIN
			});
			// A voice line plays at the start, next to the 100-second timer that decides the win.
			GameEvent level10_0 = GameEventsManager.instance.CreatePlaySound ("make_it_fast_its_not_safe_here5", "woman");
			GameEvent level10_1 = GameEventsManager.instance.CreateSurvivalModeEvent (100, true, "Cover your colleague.");
			GameEvent level10_2 = GameEventsManager.instance.CreateSurvivalModeEvent (10, false);
			GameEvent level10_3 = GameEventsManager.instance.CreateSurvivalModeEvent (50, false);
			GameEvent level10_4 = GameEventsManager.instance.CreateSurvivalModeEvent (10, false);
			GameEvent level10_5 = GameEventsManager.instance.CreateAddUnitsToSpawn (new UnitToSpawn (GetMobPrefab ("stagFinal"), 1f, 1, true));
			GameEvent level10_6 = GameEventsManager.instance.CreateAddUnitsToSpawn (new UnitToSpawn (GetMobPrefab ("bearFinal1"), 1f, 2, true));
			GameEvent level10_7 = GameEventsManager.instance.CreateSurvivalModeEvent (10, false);
			GameEvent level10_8 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ANY_ENEMY_BUT, 2, "zombie");
			GameEvent level10_9 = GameEventsManager.instance.CreateSpawnEnemiesEvent ("boarFinal", 1);
			GameEvent level10_10 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ANY_ENEMY_BUT, 1, "zombie");
			GameEvent level10_11 = GameEventsManager.instance.CreateSpawnEnemiesEvent ("bearFinal1", 1);
			GameEvent level10_12 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ANY_ENEMY_BUT, 1, "zombie");
			GameEvent level10_13 = GameEventsManager.instance.CreateSpawnEnemiesEvent ("stagFinal", 1);
			GameEvent level10_14 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ANY_ENEMY_BUT, 1, "zombie");
			
			GameEvent level10_15 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ANY_ENEMY_BUT, 1, "zombie");
			GameEvent level10_16 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ANY_ENEMY_BUT, 1, "zombie");
			GameEvent level10_17 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ANY_ENEMY_BUT, 1, "zombie");
			GameEvent level10_19 = GameEventsManager.instance.CreateSpawnEnemiesEvent ("zombie", 5);
			GameEvent level10_20 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ANY_ENEMY_BUT, 2, "zombie");
			GameEvent level10_21 = GameEventsManager.instance.CreateSpawnEnemiesEvent ("zombie", 2);
			GameEvent level10_22 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ANY_ENEMY_BUT, 2, "zombie");
			GameEvent level10_23 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ANY_ENEMY_BUT, 2, "zombie");
			GameEvent level10_24 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ANY_ENEMY_BUT, 2, "zombie");
			GameEvent level10_25 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ANY_ENEMY_BUT, 2, "zombie");
			GameEvent level10_26 = GameEventsManager.instance.InstantEnemiesKillEvent ();

			// A chain of three 10-second timers. A stagFinal unit is added after the first, two
			// bearFinal1 units after the second, and after the third a boarFinal spawns and the
			// kill chain begins.
			level10_2.eventsToStartAtComplete.Add (level10_4);
			level10_2.eventsToStartAtComplete.Add (level10_5);
			level10_4.eventsToStartAtComplete.Add (level10_6);
			level10_4.eventsToStartAtComplete.Add (level10_7);
			level10_7.eventsToStartAtComplete.Add (level10_8);
			level10_7.eventsToStartAtComplete.Add (level10_9);
			// Kill chain. Each step waits for kills and spawns one large animal: level10_8 (two
			// kills) brings a bearFinal1, level10_10 a stagFinal, level10_12 a bearFinal1,
			// level10_14 a boarFinal and level10_15 a bearFinal1. level10_16 starts both
			// level10_15 and level10_17, and level10_17 goes back to level10_8 with a boarFinal,
			// so from there on more than one kill wait is active.
			level10_8.eventsToStartAtComplete.Add (level10_10);
			level10_8.eventsToStartAtComplete.Add (level10_11);
			level10_10.eventsToStartAtComplete.Add (level10_12);
			level10_10.eventsToStartAtComplete.Add (level10_13);
			level10_12.eventsToStartAtComplete.Add (level10_11);
			level10_12.eventsToStartAtComplete.Add (level10_14);
			level10_14.eventsToStartAtComplete.Add (level10_9);
			level10_14.eventsToStartAtComplete.Add (level10_15);
			level10_15.eventsToStartAtComplete.Add (level10_11);
			level10_15.eventsToStartAtComplete.Add (level10_16);
			level10_16.eventsToStartAtComplete.Add (level10_15);
			level10_16.eventsToStartAtComplete.Add (level10_17);
			level10_17.eventsToStartAtComplete.Add (level10_8);
			level10_17.eventsToStartAtComplete.Add (level10_9);
			
			// Zombie side. After a 50-second timer, 5 zombies spawn. Then five waits for two
			// non-zombie kills each spawn 2 zombies. level10_25 spawns and starts nothing else,
			// which ends the chain at 5 + 10 zombies.
			level10_3.eventsToStartAtComplete.Add (level10_19);
			level10_3.eventsToStartAtComplete.Add (level10_20);
			level10_20.eventsToStartAtComplete.Add (level10_21);
			level10_20.eventsToStartAtComplete.Add (level10_22);

			level10_22.eventsToStartAtComplete.Add (level10_21);
			level10_22.eventsToStartAtComplete.Add (level10_23);
			level10_23.eventsToStartAtComplete.Add (level10_21);
			level10_23.eventsToStartAtComplete.Add (level10_24);
			
			level10_24.eventsToStartAtComplete.Add (level10_21);
			level10_24.eventsToStartAtComplete.Add (level10_25);
			level10_25.eventsToStartAtComplete.Add (level10_21);
			
			
			// Outlasting the 100-second timer runs the instant kill, whose completion wins.
			level10_1.eventsToStartAtComplete.Add (level10_26);
			level10_26.onComplete += GameEnd;
			
			level10_0.StartEvent ();
			level10_1.StartEvent ();
			level10_2.StartEvent ();
			level10_3.StartEvent ();
			GameEventsManager.instance.finishingEvents.Add (level10_26);
			break;
		case 11:
			SetupLevel (0, 4f, Spawner.SpawnMode.LINES, new WeatherEffect[] {
				WeatherEffect.NONE
			});
			
			// The cinematic is created first but started last, after the kill goals are already
			// active.
			GameEvent level11_0 = GameEventsManager.instance.CreatePlayCinematic (Cinematic.LEVEL11_UNICORN);
			GameEvent level11_1 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ANY_ENEMY_BUT, 3, "Unicorns", "zombie", true);
			GameEvent level11_2 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ANY_ENEMY_BUT, 1, "zombie");
			GameEvent level11_3 = GameEventsManager.instance.CreateAddUnitsToSpawn (new UnitToSpawn (GetMobPrefab ("unicorn"), 1f, 1, false));
			GameEvent level11_4 = GameEventsManager.instance.CreateAddUnitsToSpawn (new UnitToSpawn (GetMobPrefab ("unicorn"), 1f, 2, true));
			
			GameEvent level11_5 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ENEMY_TYPE, 1, "zombie");
			GameEvent level11_6 = GameEventsManager.instance.CreateSpawnEnemiesEvent ("zombie", 5);
			GameEvent level11_7 = GameEventsManager.instance.CreateSpawnEnemiesEvent ("zombie", 1, false);
			GameEvent level11_8 = GameEventsManager.instance.CreatePlaySound ("what_the_hell_are_you1", "woman");
			
			// Unicorns. One is added at the start and two more after the first non-zombie kill.
			// Three non-zombie kills win.
			level11_2.eventsToStartAtComplete.Add (level11_4);
			// One zombie spawns at once through level11_7. Its kill brings five more, and no
			// further zombie waves follow.
			level11_5.eventsToStartAtComplete.Add (level11_6);
			
			level11_1.onComplete += GameEnd;
			level11_3.StartEvent ();
			level11_2.StartEvent ();
			level11_1.StartEvent ();
			level11_5.StartEvent ();
			level11_7.StartEvent ();
			level11_0.StartEvent ();
			GameEventsManager.instance.finishingEvents.Add (level11_1);
			break;
		case 12:
			// Racer level with the racer pickup setup of position 4.
			SetupLevel (4, 4f, Spawner.SpawnMode.RACER, new WeatherEffect[] {
				WeatherEffect.CAR
			});
			GameEvent level12_0 = GameEventsManager.instance.CreateSpawnRaceCarEvent ();
			GameEvent level12_1 = GameEventsManager.instance.CreateSurvivalModeEvent (100, true);
			GameEvent level12_2 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ANY_ENEMY, 2);

			GameEvent level12_3 = GameEventsManager.instance.CreateSpawnEnemiesEvent ("unicornRacer", 2);
			GameEvent level12_4 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ANY_ENEMY, 1);
			GameEvent level12_5 = GameEventsManager.instance.CreateSpawnEnemiesEvent ("unicornRacer", 1);
			
			GameEvent level12_6 = GameEventsManager.instance.InstantEnemiesKillEvent ();
			// Loop with matched counts. level12_3 spawns two unicornRacers while level12_2 waits
			// for two kills. That spawns one and starts level12_4, which waits for one kill.
			// level12_4 then spawns two and restarts level12_2.
			level12_2.eventsToStartAtComplete.Add (level12_4);
			level12_2.eventsToStartAtComplete.Add (level12_5);
			level12_4.eventsToStartAtComplete.Add (level12_2);
			level12_4.eventsToStartAtComplete.Add (level12_3);

			// The 100-second timer leads to the instant kill, and the instant kill's completion
			// wins.
			level12_1.eventsToStartAtComplete.Add (level12_6);
			
			level12_6.onComplete += GameEnd;

			level12_0.StartEvent ();
			level12_1.StartEvent ();
			level12_2.StartEvent ();
			level12_3.StartEvent ();
			GameEventsManager.instance.finishingEvents.Add (level12_6);
			break;
		case 13:
			// One-phase level. After a 5-second timer, SpawnEnemiesGradually runs for zombies, and
			// its completion is the win.
			SetupLevel (6, 4f, Spawner.SpawnMode.LINES, new WeatherEffect[] {
				WeatherEffect.RAIN,
				WeatherEffect.SND_RAIN
			});
			GameEvent level13_1 = GameEventsManager.instance.CreateSurvivalModeEvent (5, false);
			GameEvent level13_2 = GameEventsManager.instance.SpawnEnemiesGradually ("zombie", 100, 100, true, 4, 7);
			level13_1.eventsToStartAtComplete.Add (level13_2);
			
			level13_2.onComplete += GameEnd;
			
			level13_1.StartEvent ();
			GameEventsManager.instance.finishingEvents.Add (level13_2);
			break;
		case 14:
			SetupLevel (6, 4f, Spawner.SpawnMode.LINES, new WeatherEffect[] {
				WeatherEffect.RAIN,
				WeatherEffect.SND_RAIN
			});
			// Win by outlasting this 120-second timer, which leads to the instant-kill event.
			GameEvent level14_0 = GameEventsManager.instance.CreateSurvivalModeEvent (120, true, "Protect the people in the gas station.", true);
			GameEvent level14_1 = GameEventsManager.instance.CreateSurvivalModeEvent (8, false);
			GameEvent level14_2 = GameEventsManager.instance.CreateSpawnEnemiesEvent ("zombie", 2);
			GameEvent level14_3 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ENEMY_TYPE, 1, "zombie");
			GameEvent level14_4 = GameEventsManager.instance.CreateSpawnEnemiesEvent ("zombie", 1);
			GameEvent level14_5 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ENEMY_TYPE, 2, "zombie");
			GameEvent level14_6 = GameEventsManager.instance.CreateSpawnEnemiesEvent ("Lagomorph", 2);
			GameEvent level14_7 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ENEMY_TYPE, 1, "Lagomorph");
			GameEvent level14_8 = GameEventsManager.instance.CreateSpawnEnemiesEvent ("Lagomorph", 1);
			GameEvent level14_9 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ENEMY_TYPE, 2, "Lagomorph");
			GameEvent level14_10 = GameEventsManager.instance.InstantEnemiesKillEvent ();
			
			// After 8 seconds, two independent loops start: one for zombies and one for
			// Lagomorphs. Each spawns two, waits for one kill, spawns one more, waits for two
			// kills, then spawns two again and restarts. Each cycle therefore spawns 3 and waits
			// for 3 kills.
			level14_1.eventsToStartAtComplete.Add (level14_2);
			level14_1.eventsToStartAtComplete.Add (level14_3);
			level14_1.eventsToStartAtComplete.Add (level14_6);
			level14_1.eventsToStartAtComplete.Add (level14_7);
			
			level14_3.eventsToStartAtComplete.Add (level14_4);
			level14_3.eventsToStartAtComplete.Add (level14_5);
			level14_5.eventsToStartAtComplete.Add (level14_2);
			level14_5.eventsToStartAtComplete.Add (level14_3);
			
			level14_7.eventsToStartAtComplete.Add (level14_8);
			level14_7.eventsToStartAtComplete.Add (level14_9);
			level14_9.eventsToStartAtComplete.Add (level14_6);
			level14_9.eventsToStartAtComplete.Add (level14_7);
			
			level14_0.eventsToStartAtComplete.Add (level14_10);
			level14_10.onComplete += GameEnd;
			
			level14_0.StartEvent ();
			level14_1.StartEvent ();
			GameEventsManager.instance.finishingEvents.Add (level14_10);
			break;
		case 15:
			// Mosquito weather with a regular pickup at position 0.
			SetupLevel (0, 4f, Spawner.SpawnMode.LINES, new WeatherEffect[] {
				WeatherEffect.MOSCITOS
			});
			// Win condition: eight kills of any enemy except zombies.
			GameEvent level15_1 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ANY_ENEMY_BUT, 8, "Creatures", "zombie", true);
			GameEvent level15_2 = GameEventsManager.instance.CreateSpawnEnemiesEvent ("zombie", 1, false);
			GameEvent level15_3 = GameEventsManager.instance.CreateAddUnitsToSpawn (new UnitToSpawn (GetMobPrefab ("stagFinal"), 1f, 1, false));
			GameEvent level15_4 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ENEMY_TYPE, 1, "Stag");
			GameEvent level15_5 = GameEventsManager.instance.CreateAddUnitsToSpawn (new UnitToSpawn (GetMobPrefab ("stagFinal"), 1f, 1, true));
			GameEvent level15_6 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ENEMY_TYPE, 1, "Stag");
			GameEvent level15_7 = GameEventsManager.instance.CreateAddUnitsToSpawn (new UnitToSpawn (GetMobPrefab ("boarFinal"), 1f, 1, false));
			GameEvent level15_8 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ENEMY_TYPE, 1, "boar");
			GameEvent level15_9 = GameEventsManager.instance.CreateAddUnitsToSpawn (new UnitToSpawn (GetMobPrefab ("boarFinal"), 1f, 1, true));
			GameEvent level15_10 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ENEMY_TYPE, 1, "boar");
			GameEvent level15_11 = GameEventsManager.instance.CreateAddUnitsToSpawn (new UnitToSpawn (GetMobPrefab ("wolfFinal"), 1f, 1, false));
			GameEvent level15_12 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ENEMY_TYPE, 1, "wolf");
			GameEvent level15_13 = GameEventsManager.instance.CreateAddUnitsToSpawn (new UnitToSpawn (GetMobPrefab ("wolfFinal"), 1f, 1, true));
			GameEvent level15_14 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ENEMY_TYPE, 1, "wolf");
			GameEvent level15_15 = GameEventsManager.instance.CreateAddUnitsToSpawn (new UnitToSpawn (GetMobPrefab ("bearFinal1"), 1f, 1, false));
			GameEvent level15_16 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ENEMY_TYPE, 1, "bear");
			GameEvent level15_17 = GameEventsManager.instance.CreateAddUnitsToSpawn (new UnitToSpawn (GetMobPrefab ("bearFinal1"), 1f, 1, true));
			
			GameEvent level15_18 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ENEMY_TYPE, 11, "zombie");
			GameEvent level15_19 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ENEMY_TYPE, 1, "zombie");
			GameEvent level15_20 = GameEventsManager.instance.CreateSpawnEnemiesEvent ("zombie", 5);
			GameEvent level15_21 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ENEMY_TYPE, 3, "zombie");
			GameEvent level15_22 = GameEventsManager.instance.CreateSpawnEnemiesEvent ("zombie", 3);
			GameEvent level15_23 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ENEMY_TYPE, 3, "zombie");

			
			GameEvent level15_24 = GameEventsManager.instance.CreateSurvivalModeEvent (30);
			GameEvent level15_25 = GameEventsManager.instance.CreateAggroEvent (GameEventAggro.AggroMode.SELECTED_TYPE, "Stag");
			
			GameEvent level15_29 = GameEventsManager.instance.CreateSurvivalModeEvent (40);
			GameEvent level15_26 = GameEventsManager.instance.CreateAggroEvent (GameEventAggro.AggroMode.SELECTED_TYPE, "boar");
			
			GameEvent level15_27 = GameEventsManager.instance.CreateSurvivalModeEvent (30);
			GameEvent level15_28 = GameEventsManager.instance.CreateAggroEvent (GameEventAggro.AggroMode.SELECTED_TYPE, "wolf");
			
			GameEvent level15_30 = GameEventsManager.instance.CreateSurvivalModeEvent (40);
			GameEvent level15_31 = GameEventsManager.instance.CreateAggroEvent (GameEventAggro.AggroMode.SELECTED_TYPE, "bear");
			
			
			// Each animal type starts with one unit and a kill wait. The first stag kill adds a
			// second stagFinal. The first boar kill adds a second boarFinal and opens the wolf
			// stage and its aggro timer. The first wolf kill adds a second wolfFinal and opens the
			// bear stage. The first bear kill adds a second bearFinal1.
			level15_4.eventsToStartAtComplete.Add (level15_5);
			level15_4.eventsToStartAtComplete.Add (level15_6);
			level15_8.eventsToStartAtComplete.Add (level15_9);
			level15_8.eventsToStartAtComplete.Add (level15_10);
			level15_8.eventsToStartAtComplete.Add (level15_11);
			level15_8.eventsToStartAtComplete.Add (level15_12);
			level15_8.eventsToStartAtComplete.Add (level15_27);
			level15_12.eventsToStartAtComplete.Add (level15_13);
			level15_12.eventsToStartAtComplete.Add (level15_14);
			level15_12.eventsToStartAtComplete.Add (level15_15);
			level15_12.eventsToStartAtComplete.Add (level15_16);
			level15_12.eventsToStartAtComplete.Add (level15_30);

			level15_16.eventsToStartAtComplete.Add (level15_17);


			// Zombie cycle. One kill spawns 5, and then two three-kill steps spawn 3 each: 5 + 3 +
			// 3 = 11, the same as level15_18's target. level15_18 then spawns one zombie and
			// restarts level15_19.
			level15_19.eventsToStartAtComplete.Add (level15_18);
			level15_19.eventsToStartAtComplete.Add (level15_20);
			level15_19.eventsToStartAtComplete.Add (level15_21);
			level15_21.eventsToStartAtComplete.Add (level15_22);
			level15_21.eventsToStartAtComplete.Add (level15_23);
			level15_23.eventsToStartAtComplete.Add (level15_22);

			level15_18.eventsToStartAtComplete.Add (level15_2);
			level15_18.eventsToStartAtComplete.Add (level15_19);
			

			// Each timer leads to an aggro event for one type: 30 seconds for stags, 40 for boars,
			// 30 for wolves and 40 for bears.
			level15_24.eventsToStartAtComplete.Add (level15_25);

			level15_29.eventsToStartAtComplete.Add (level15_26);

			level15_27.eventsToStartAtComplete.Add (level15_28);

			level15_30.eventsToStartAtComplete.Add (level15_31);

			// eventsToEndAtComplete pairs each type's first kill with that type's aggro timer, so
			// killing one animal of a type ends the timer that leads to its aggro event.
			level15_4.eventsToEndAtComplete.Add (level15_24);
			level15_8.eventsToEndAtComplete.Add (level15_29);
			level15_12.eventsToEndAtComplete.Add (level15_27);
			level15_16.eventsToEndAtComplete.Add (level15_30);

			level15_1.onComplete += GameEnd;

			// The wolf and bear stages and their timers are not started here. They open only from
			// the first boar and first wolf kills.
			level15_1.StartEvent ();
			level15_2.StartEvent ();
			level15_3.StartEvent ();
			level15_4.StartEvent ();
			level15_7.StartEvent ();
			level15_8.StartEvent ();
			level15_19.StartEvent ();
			level15_24.StartEvent ();
			level15_29.StartEvent ();
			GameEventsManager.instance.finishingEvents.Add (level15_1);
			break;
		case 16:
			SetupLevel (6, 4f, Spawner.SpawnMode.LINES, new WeatherEffect[] {
				WeatherEffect.MOSCITOS,
				WeatherEffect.SND_FOREST_INSECTS_BIRDS
			});
			// The 22-second timer is a deadline: its completion calls GameEndFail. Five kills of
			// any enemy call GameEnd. No event from this level is added to finishingEvents.
			GameEvent level16_1 = GameEventsManager.instance.CreateSurvivalModeEvent (22, true);
			GameEvent level16_2 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ANY_ENEMY, 5, "Bloodgers", true);
			GameEvent level16_3 = GameEventsManager.instance.CreateAddUnitsToSpawn (new UnitToSpawn (GetMobPrefab ("bloodger"), 1f, 5, false));
			GameEvent level16_4 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ANY_ENEMY, 1);
			GameEvent level16_5 = GameEventsManager.instance.CreateAggroEvent (GameEventAggro.AggroMode.SELECTED_TYPE, "bloodger");
			
			// The first kill makes every bloodger aggressive.
			level16_4.eventsToStartAtComplete.Add (level16_5);
			
			level16_2.onComplete += GameEnd;
			// A method group whose method has an optional parameter does not convert to a
			// one-parameter delegate, so the lambda is needed. It calls GameEndFail with the
			// default endScreenType of 1.
			level16_1.onComplete += e => GameEndFail(e);
			level16_2.StartEvent ();
			level16_3.StartEvent ();
			level16_4.StartEvent ();
			level16_1.StartEvent ();
			break;
		
		case 17:
			SetupLevel (7, 4f, Spawner.SpawnMode.LINES, new WeatherEffect[] {
				WeatherEffect.NONE
			});
			
			// Unlike level 21, outlasting this gate timer loses, because its completion calls
			// GameEndFail. The win is eight non-zombie kills.
			GameEvent level17_1 = GameEventsManager.instance.CreateSurvivalModeEvent (120, true, "Protect the gate.", true);
			GameEvent level17_2 = GameEventsManager.instance.CreateSurvivalModeEvent (4, false);
			GameEvent level17_3 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ANY_ENEMY_BUT, 8, "Stags", "zombie", true);
			GameEvent level17_4 = GameEventsManager.instance.CreateSpawnEnemiesEvent ("stagFinal", 3);
			
			GameEvent level17_5 = GameEventsManager.instance.CreateSpawnEnemiesEvent ("stagFinal", 1);
			GameEvent level17_6 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ANY_ENEMY_BUT, 1, "zombie");
			GameEvent level17_7 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ANY_ENEMY_BUT, 1, "zombie");
			GameEvent level17_8 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ANY_ENEMY_BUT, 1, "zombie");
			GameEvent level17_9 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ANY_ENEMY_BUT, 1, "zombie");
			
			GameEvent level17_10 = GameEventsManager.instance.CreateSpawnEnemiesEvent ("stagFinal", 2);
			
			// Spawns add up to the win target: 3 stagFinal after the 4-second timer, then one
			// after each of the next three kills, then 2 after a fourth. That is 3 + 1 + 1 + 1 + 2
			// = 8, the same as level17_3's eight kills.
			level17_2.eventsToStartAtComplete.Add (level17_4);
			level17_2.eventsToStartAtComplete.Add (level17_6);
			level17_6.eventsToStartAtComplete.Add (level17_5);
			level17_6.eventsToStartAtComplete.Add (level17_7);
			level17_7.eventsToStartAtComplete.Add (level17_5);
			level17_7.eventsToStartAtComplete.Add (level17_8);
			level17_8.eventsToStartAtComplete.Add (level17_5);
			level17_8.eventsToStartAtComplete.Add (level17_9);
			level17_9.eventsToStartAtComplete.Add (level17_10);

			level17_3.onComplete += GameEnd;
			
			level17_1.onComplete += e => GameEndFail(e);
			
			level17_1.StartEvent ();
			level17_3.StartEvent ();
			level17_2.StartEvent ();
			
			GameEventsManager.instance.finishingEvents.Add (level17_3);
			break;
		case 18:
			SetupLevel (0, 4f, Spawner.SpawnMode.LINES, new WeatherEffect[] {
				WeatherEffect.SND_NIGHT
			});
			// Win condition: a single cerberus kill.
			GameEvent level18_1 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ENEMY_TYPE, 1, "cerberus", true);
			GameEvent level18_2 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ENEMY_TYPE, 3, "wolf");
			GameEvent level18_3 = GameEventsManager.instance.CreateAddUnitsToSpawn (new UnitToSpawn (GetMobPrefab ("wolfFinal"), 1f, 3, false));
			GameEvent level18_4 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ENEMY_TYPE, 1, "wolf");
			GameEvent level18_5 = GameEventsManager.instance.CreateAggroEvent (GameEventAggro.AggroMode.ALL);
			GameEvent level18_6 = GameEventsManager.instance.CreateAddUnitsToSpawn (new UnitToSpawn (GetMobPrefab ("cerberusFinal"), 1f, 1, true));
			GameEvent level18_7 = GameEventsManager.instance.CreateSurvivalModeEvent (3.0f);
			GameEvent level18_8 = GameEventsManager.instance.CreateSpawnEnemiesEvent ("zombie", 5);
			GameEvent level18_9 = GameEventsManager.instance.CreatePlayCinematic (Cinematic.LEVEL18_CERBERUS);
			GameEvent level18_10 = GameEventsManager.instance.CreatePlaySound ("oho_your_a_nasty_one1", "woman");

		
			
			// The first wolf kill makes all enemies aggressive.
			level18_4.eventsToStartAtComplete.Add (level18_5);

			// Three wolf kills play the cerberus cinematic. The cinematic adds a cerberusFinal to
			// the spawner and, after a 3-second timer, spawns five zombies.
			level18_2.eventsToStartAtComplete.Add (level18_9);

			level18_9.eventsToStartAtComplete.Add (level18_6);
			level18_9.eventsToStartAtComplete.Add (level18_7);

			level18_7.eventsToStartAtComplete.Add (level18_8);

			level18_1.onComplete += GameEnd;
			
			level18_1.StartEvent ();
			level18_3.StartEvent ();
			level18_4.StartEvent ();
			level18_2.StartEvent ();
			
			GameEventsManager.instance.finishingEvents.Add (level18_1);
			break;
		
		case 19:
			SetupLevel (0, 4f, Spawner.SpawnMode.LINES, new WeatherEffect[] {
				WeatherEffect.SND_FOREST
			});
			// Win by outlasting this 180-second timer, which leads to the instant-kill event.
			GameEvent level19_1 = GameEventsManager.instance.CreateSurvivalModeEvent (180, true, "Last until help arrives.");
			GameEvent level19_2 = GameEventsManager.instance.CreateSurvivalModeEvent (9, false);
			GameEvent level19_3 = GameEventsManager.instance.CreateSurvivalModeEvent (5, false);
			GameEvent level19_4 = GameEventsManager.instance.CreateSurvivalModeEvent (5, false);
			GameEvent level19_5 = GameEventsManager.instance.CreateSurvivalModeEvent (5, false);
			GameEvent level19_6 = GameEventsManager.instance.CreateSurvivalModeEvent (5, false);
			
			GameEvent level19_7 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ENEMY_TYPE, 2, "Stag");
			GameEvent level19_8 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ENEMY_TYPE, 3, "wolf");
			GameEvent level19_9 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ENEMY_TYPE, 4, "Lagomorph");
			GameEvent level19_10 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ENEMY_TYPE, 2, "bear");
			GameEvent level19_11 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ENEMY_TYPE, 2, "boar");
			GameEvent level19_12 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ENEMY_TYPE, 3, "zombie");
			
			GameEvent level19_13 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ENEMY_TYPE, 3, "zombie");
			GameEvent level19_18 = GameEventsManager.instance.CreateSpawnEnemiesEvent ("stagFinal", 2);
			
			GameEvent level19_14 = GameEventsManager.instance.CreateSpawnEnemiesEvent ("wolfFinal", 2);
			
			
			GameEvent level19_16 = GameEventsManager.instance.CreateSpawnEnemiesEvent ("lagomorph", 2);
			
			
			
			GameEvent level19_15 = GameEventsManager.instance.CreateSpawnEnemiesEvent ("boarFinal", 1);
			
			
			GameEvent level19_17 = GameEventsManager.instance.CreateSpawnEnemiesEvent ("bearFinal1", 1);
			GameEvent level19_19 = GameEventsManager.instance.CreateSpawnEnemiesEvent ("wolfFinal", 1);
			GameEvent level19_20 = GameEventsManager.instance.CreateSpawnEnemiesEvent ("lagomorph", 1);
			GameEvent level19_21 = GameEventsManager.instance.CreateSpawnEnemiesEvent ("zombie", 5);
			GameEvent level19_22 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ENEMY_TYPE, 1, "wolf");
			GameEvent level19_23 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ENEMY_TYPE, 1, "Lagomorph");
			GameEvent level19_24 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ENEMY_TYPE, 1, "bear");
			GameEvent level19_25 = GameEventsManager.instance.CreateSurvivalModeEvent (5f);
			GameEvent level19_26 = GameEventsManager.instance.CreateSpawnEnemiesEvent ("zombie", 3);
			GameEvent level19_27 = GameEventsManager.instance.CreateSurvivalModeEvent (15f);
			GameEvent level19_28 = GameEventsManager.instance.InstantEnemiesKillEvent ();
			
			
			// Repeating gauntlet driven by level19_2. Two stagFinal spawn against a two-stag wait.
			// That wait spawns 2 wolfFinal, and one more wolfFinal comes after a wolf kill and a
			// 5-second timer, making 3 for level19_8's three-wolf wait.
			level19_2.eventsToStartAtComplete.Add (level19_18);
			level19_2.eventsToStartAtComplete.Add (level19_7);
			level19_7.eventsToStartAtComplete.Add (level19_14);
			level19_7.eventsToStartAtComplete.Add (level19_8);
			level19_7.eventsToStartAtComplete.Add (level19_22);
			level19_22.eventsToStartAtComplete.Add (level19_3);
			level19_3.eventsToStartAtComplete.Add (level19_19);

			// Lagomorphs: 2 spawn, and 2 more after the first Lagomorph kill, making 4 for
			// level19_9's four-kill wait.
			level19_8.eventsToStartAtComplete.Add (level19_16);
			level19_8.eventsToStartAtComplete.Add (level19_9);
			level19_8.eventsToStartAtComplete.Add (level19_23);
			level19_23.eventsToStartAtComplete.Add (level19_16);

			// Boars: after a 5-second timer one boarFinal spawns, and another spawns after a
			// further 5 seconds, making 2 for level19_11's two-boar wait.
			level19_9.eventsToStartAtComplete.Add (level19_4);
			level19_4.eventsToStartAtComplete.Add (level19_15);
			level19_4.eventsToStartAtComplete.Add (level19_11);
			level19_4.eventsToStartAtComplete.Add (level19_5);
			level19_5.eventsToStartAtComplete.Add (level19_15);

			// Bears: one bearFinal1 spawns, and another after the first bear kill. level19_10's
			// two-bear wait starts nothing; the chain continues through level19_24 instead.
			level19_11.eventsToStartAtComplete.Add (level19_17);
			level19_11.eventsToStartAtComplete.Add (level19_10);
			level19_11.eventsToStartAtComplete.Add (level19_24);
			
			level19_24.eventsToStartAtComplete.Add (level19_17);
			level19_24.eventsToStartAtComplete.Add (level19_25);
			
			// Zombies: 5 spawn against a three-kill wait, then 3 more against another three-kill
			// wait, then 3 more. A 15-second timer then restarts the whole gauntlet from
			// level19_2.
			level19_25.eventsToStartAtComplete.Add (level19_21);
			level19_25.eventsToStartAtComplete.Add (level19_12);

			level19_12.eventsToStartAtComplete.Add (level19_26);
			level19_12.eventsToStartAtComplete.Add (level19_13);
			level19_13.eventsToStartAtComplete.Add (level19_26);
			level19_13.eventsToStartAtComplete.Add (level19_27);
			level19_27.eventsToStartAtComplete.Add (level19_2);

			level19_1.eventsToStartAtComplete.Add (level19_28);

			
			level19_28.onComplete += GameEnd;
			level19_1.StartEvent ();
			level19_2.StartEvent ();
			
			GameEventsManager.instance.finishingEvents.Add (level19_28);
			break;
		case 20:
			SetupLevel (0, 4f, Spawner.SpawnMode.LINES, new WeatherEffect[] {
				WeatherEffect.RAIN,
				WeatherEffect.SND_FOREST_RAIN
			});
			// Boss level. Four boarFinal units are added after a 10-second timer.
			GameEvent level20_0 = GameEventsManager.instance.CreateSurvivalModeEvent (10);
			GameEvent level20_1 = GameEventsManager.instance.CreateAddUnitsToSpawn (new UnitToSpawn (GetMobPrefab ("boarFinal"), 1f, 4, false));
			GameEvent level20_2 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ENEMY_TYPE, 4, "boar");
			GameEvent level20_3 = GameEventsManager.instance.CreatePlayCinematic (Cinematic.LEVEL_20_MANBEARPIG);
			GameEvent level20_4 = GameEventsManager.instance.CreateAddUnitsToSpawn (new UnitToSpawn (GetMobPrefab ("manbearpig"), 1f, 1, true));
			GameEvent level20_5 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ENEMY_TYPE, 1, "manbearpig", true);
			
			GameEvent level20_6 = GameEventsManager.instance.CreateSurvivalModeEvent (20);
			GameEvent level20_7 = GameEventsManager.instance.CreateSpawnEnemiesEvent ("zombie", 4);
			GameEvent level20_8 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ENEMY_TYPE, 1, "zombie");
			GameEvent level20_9 = GameEventsManager.instance.CreateSpawnEnemiesEvent ("zombie", 2);
			
			GameEvent level20_10 = GameEventsManager.instance.CreateSurvivalModeEvent (75);
			GameEvent level20_11 = GameEventsManager.instance.CreateAggroEvent (GameEventAggro.AggroMode.SELECTED_TYPE, "boar");
			
			// Four boar kills play the manbearpig cinematic, which adds the manbearpig to the
			// spawner.
			level20_0.eventsToStartAtComplete.Add (level20_1);
			// After 75 seconds, every boar is made aggressive.
			level20_10.eventsToStartAtComplete.Add (level20_11);
			level20_2.eventsToStartAtComplete.Add (level20_3);
			level20_3.eventsToStartAtComplete.Add (level20_4);
			
			// Zombies: after 20 seconds four spawn, and one zombie kill brings two more, once.
			level20_6.eventsToStartAtComplete.Add (level20_7);
			level20_6.eventsToStartAtComplete.Add (level20_8);
			level20_8.eventsToStartAtComplete.Add (level20_9);
			
			// level20_5 is started at setup, so the one manbearpig kill that wins is already being
			// waited for before the boss appears.
			level20_5.onComplete += GameEnd;
			level20_0.StartEvent ();
			level20_5.StartEvent ();
			level20_6.StartEvent ();
			level20_2.StartEvent ();
			level20_10.StartEvent ();
			
			GameEventsManager.instance.finishingEvents.Add (level20_5);
			break;
		
		case 21:
			SetupLevel (7, 4f, Spawner.SpawnMode.LINES, new WeatherEffect[] {
				WeatherEffect.NONE
			});
			// Unlike level 17, outlasting this gate timer wins, through the instant-kill event
			// level21_17.
			GameEvent level21_18 = GameEventsManager.instance.CreateSurvivalModeEvent (180, true, "Protect the gate.", true);
			
			GameEvent level21_6 = GameEventsManager.instance.CreateSpawnEnemiesEvent ("stagFinal", 2);
			GameEvent level21_1 = GameEventsManager.instance.CreateSpawnEnemiesEvent ("stagFinal", 1);
			GameEvent level21_2 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ENEMY_TYPE, 1, "Stag");
			
			GameEvent level21_4 = GameEventsManager.instance.CreateSpawnEnemiesEvent ("cerberusFinal", 1);
			GameEvent level21_5 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ENEMY_TYPE, 2, "Stag");
			
			GameEvent level21_3 = GameEventsManager.instance.CreateSpawnEnemiesEvent ("boarFinal", 2);
			GameEvent level21_12 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ENEMY_TYPE, 2, "boar");
			
			GameEvent level21_7 = GameEventsManager.instance.CreateSpawnEnemiesEvent ("wolfFinal", 2);
			GameEvent level21_8 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ENEMY_TYPE, 2, "wolf");
			
			GameEvent level21_14 = GameEventsManager.instance.CreateSurvivalModeEvent (15);
			GameEvent level21_15 = GameEventsManager.instance.CreateAggroEvent (GameEventAggro.AggroMode.ALL);
			GameEvent level21_16 = GameEventsManager.instance.CreateSurvivalModeEvent (60);
			
			GameEvent level21_17 = GameEventsManager.instance.InstantEnemiesKillEvent ();
			
			// Escalating loop in which each spawn matches the next kill target: 1 stag (one kill),
			// 2 stags (two kills), 2 boars (two kills), 2 wolves (two kills). Then a cerberusFinal
			// spawns and a 15-second timer spawns 1 stag and restarts level21_2. The cerberus is
			// not part of any kill wait.
			level21_2.eventsToStartAtComplete.Add (level21_6);
			level21_2.eventsToStartAtComplete.Add (level21_5);

			level21_5.eventsToStartAtComplete.Add (level21_3);
			level21_5.eventsToStartAtComplete.Add (level21_12);
			
			level21_12.eventsToStartAtComplete.Add (level21_7);
			level21_12.eventsToStartAtComplete.Add (level21_8);
			
			level21_8.eventsToStartAtComplete.Add (level21_4);
			level21_8.eventsToStartAtComplete.Add (level21_14);
			
			level21_14.eventsToStartAtComplete.Add (level21_1);
			level21_14.eventsToStartAtComplete.Add (level21_2);
			
			level21_16.eventsToStartAtComplete.Add (level21_15);
			// Event 16 restarts itself once it has completed, so the 60-second aggro pulse
			// repeats for as long as the level runs.
			level21_16.onComplete += e => e.StartEvent ();

			level21_18.eventsToStartAtComplete.Add (level21_17);

			
			level21_17.onComplete += GameEnd;
			level21_18.StartEvent ();
			level21_1.StartEvent ();
			level21_2.StartEvent ();
			level21_16.StartEvent ();
			
			GameEventsManager.instance.finishingEvents.Add (level21_17);
			break;
		
		case 22:
			SetupLevel (6, 4f, Spawner.SpawnMode.LINES, new WeatherEffect[] {
				WeatherEffect.NONE
			});
			// LoadLevel gives this level only SPEAR2. Five bloodger units are queued at the start.
			GameEvent level22_0 = GameEventsManager.instance.CreateAddUnitsToSpawn (new UnitToSpawn (GetMobPrefab ("bloodger"), 1f, 5, false));
			GameEvent level22_1 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ANY_ENEMY, 5, "Bloodgers", true);
			GameEvent level22_2 = GameEventsManager.instance.CreateSurvivalModeEvent (30, true);
			GameEvent level22_3 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ANY_ENEMY, 1);
			GameEvent level22_4 = GameEventsManager.instance.CreateAggroEvent (GameEventAggro.AggroMode.ALL);
			
			// The first kill makes every enemy aggressive and starts a 30-second deadline whose
			// completion loses. Five kills of any enemy win.
			level22_3.eventsToStartAtComplete.Add (level22_4);
			level22_3.eventsToStartAtComplete.Add (level22_2);
			
			level22_1.onComplete += GameEnd;
			level22_2.onComplete += e => GameEndFail(e);
			level22_0.StartEvent ();
			level22_1.StartEvent ();
			level22_3.StartEvent ();
			
			GameEventsManager.instance.finishingEvents.Add (level22_1);
			
			break;
		case 23:
			SetupLevel (1, 4f, Spawner.SpawnMode.LINES, new WeatherEffect[] {
				WeatherEffect.NONE
			});
			// Boar units come in at the start and again after wolf kills, but killing any boar
			// loses the level.
			GameEvent level23_1 = GameEventsManager.instance.CreateAddUnitsToSpawn (new UnitToSpawn (GetMobPrefab ("boarFinal"), 1f, 1, true));
			GameEvent level23_2 = GameEventsManager.instance.CreateAddUnitsToSpawn (new UnitToSpawn (GetMobPrefab ("boarFinal"), 1f, 1, false));
			GameEvent level23_3 = GameEventsManager.instance.CreateAddUnitsToSpawn (new UnitToSpawn (GetMobPrefab ("boarFinal"), 1f, 1, true));
			
			GameEvent level23_4 = GameEventsManager.instance.CreateAddUnitsToSpawn (new UnitToSpawn (GetMobPrefab ("wolfFinal"), 1f, 2, false));
			GameEvent level23_5 = GameEventsManager.instance.CreateAddUnitsToSpawn (new UnitToSpawn (GetMobPrefab ("wolfFinal"), 1f, 2, false));
			
			GameEvent level23_6 = GameEventsManager.instance.CreateSpawnEnemiesEvent ("wolfFinal", 1);
			
			GameEvent level23_8 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ENEMY_TYPE, 1, "boar");
			GameEvent level23_9 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ENEMY_TYPE, 6, "wolf", true);
			GameEvent level23_10 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ENEMY_TYPE, 2, "wolf");
			GameEvent level23_11 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ENEMY_TYPE, 1, "wolf");
			GameEvent level23_12 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ENEMY_TYPE, 2, "wolf");
			
			// Wolf chain. Two wolf kills spawn one wolfFinal. One more wolf kill adds two
			// boarFinal units and two wolfFinal units. Two more wolf kills after that spawn one
			// last wolfFinal.
			level23_10.eventsToStartAtComplete.Add (level23_6);
			level23_10.eventsToStartAtComplete.Add (level23_11);
			level23_11.eventsToStartAtComplete.Add (level23_2);
			level23_11.eventsToStartAtComplete.Add (level23_3);
			level23_11.eventsToStartAtComplete.Add (level23_5);
			level23_11.eventsToStartAtComplete.Add (level23_12);
			level23_12.eventsToStartAtComplete.Add (level23_6);
			
			// level23_8's single boar kill ends in GameEndFail, while six wolf kills (level23_9)
			// win.
			level23_8.onComplete += e => GameEndFail(e);	
			level23_9.onComplete += GameEnd;
			level23_9.StartEvent ();
			level23_8.StartEvent ();
			level23_1.StartEvent ();
			level23_4.StartEvent ();
			level23_10.StartEvent ();
			
			GameEventsManager.instance.finishingEvents.Add (level23_9);
			break;
		case 24:
			SetupLevel (7, 4f, Spawner.SpawnMode.LINES, new WeatherEffect[] {
				WeatherEffect.SKY_LIGHTS,
				WeatherEffect.NONE
			});
			// Win condition: six unicorn kills.
			GameEvent level24_1 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ENEMY_TYPE, 6, "Unicorn", true);
			GameEvent level24_2 = GameEventsManager.instance.CreateSurvivalModeEvent (5f);
			GameEvent level24_3 = GameEventsManager.instance.CreateSpawnEnemiesEvent ("unicorn", 1);
			
			GameEvent level24_7 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ENEMY_TYPE, 1, "Unicorn");
			GameEvent level24_12 = GameEventsManager.instance.CreateSurvivalModeEvent (5f);
			GameEvent level24_8 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ENEMY_TYPE, 1, "Unicorn");
			
			GameEvent level24_9 = GameEventsManager.instance.CreateSurvivalModeEvent (10);
			GameEvent level24_5 = GameEventsManager.instance.CreateSpawnEnemiesEvent ("unicorn", 2);
			
			GameEvent level24_4 = GameEventsManager.instance.CreateSpawnEnemiesEvent ("zombie", 1, false);
			
			GameEvent level24_6 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ENEMY_TYPE, 1, "zombie");
			GameEvent level24_10 = GameEventsManager.instance.CreateSpawnEnemiesEvent ("zombie", 4);
			GameEvent level24_11 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ENEMY_TYPE, 2, "zombie");
			GameEvent level24_13 = GameEventsManager.instance.CreateSpawnEnemiesEvent ("zombie", 2);
			
			// Spawns add up to the win target. One unicorn after the first 5-second timer, one
			// after level24_8's kill, one after the next 5-second timer, one after level24_7's
			// kill and two after the 10-second timer: 1 + 1 + 1 + 1 + 2 = 6.
			level24_12.eventsToStartAtComplete.Add (level24_3);
			level24_12.eventsToStartAtComplete.Add (level24_8);
			
			level24_8.eventsToStartAtComplete.Add (level24_3);
			level24_8.eventsToStartAtComplete.Add (level24_2);
			level24_8.eventsToStartAtComplete.Add (level24_7);
			
			
			level24_2.eventsToStartAtComplete.Add (level24_3);
			level24_7.eventsToStartAtComplete.Add (level24_3);
			level24_7.eventsToStartAtComplete.Add (level24_9);
			level24_9.eventsToStartAtComplete.Add (level24_5);
			
			// One zombie spawns at the start. Its kill spawns four and starts a two-kill wait,
			// which spawns two more.
			level24_6.eventsToStartAtComplete.Add (level24_10);
			level24_6.eventsToStartAtComplete.Add (level24_11);
			level24_11.eventsToStartAtComplete.Add (level24_11);
			level24_11.eventsToStartAtComplete.Add (level24_13);
			
			level24_1.onComplete += GameEnd;
			level24_1.StartEvent ();
			level24_12.StartEvent ();
			level24_4.StartEvent ();
			level24_6.StartEvent ();
			GameEventsManager.instance.finishingEvents.Add (level24_1);
			break;	

		case 25:
			SetupLevel (1, 4f, Spawner.SpawnMode.LINES, new WeatherEffect[] {
				WeatherEffect.SKY_LIGHTS
			});
			// Seven zombie units are added directly, after SetupLevel's clear.
			Spawner.instance.AddUnitToSpawn (new UnitToSpawn (GetMobPrefab ("zombie"), 1f, 7, false));
			GameEvent level25_1 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ENEMY_TYPE, 10, "Lagomorph", true);
			GameEvent level25_2 = GameEventsManager.instance.CreateAddUnitsToSpawn (new UnitToSpawn (GetMobPrefab ("Lagomorph"), 1f, 3, false));
			GameEvent level25_3 = GameEventsManager.instance.CreateSurvivalModeEvent (13);
			GameEvent level25_4 = GameEventsManager.instance.CreateSpawnEnemiesEvent ("Lagomorph", 2);
			GameEvent level25_5 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ANY_ENEMY_BUT, 2, "Lagomorph", "zombie");
			
			GameEvent level25_6 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ANY_ENEMY_BUT, 2, "Lagomorph", "zombie");
			GameEvent level25_7 = GameEventsManager.instance.CreateSpawnEnemiesEvent ("Lagomorph", 3);
			
			GameEvent level25_10 = GameEventsManager.instance.CreateSurvivalModeEvent (60, true);
			GameEvent level25_11 = GameEventsManager.instance.CreateSurvivalModeEvent (50);
			GameEvent level25_12 = GameEventsManager.instance.CreateAggroEvent (GameEventAggro.AggroMode.SELECTED_TYPE, "Lagomorph");
			
			// Lagomorph spawns. After 13 seconds two spawn. Two non-zombie kills spawn two more,
			// and two kills after that spawn three.
			level25_3.eventsToStartAtComplete.Add (level25_4);
			level25_3.eventsToStartAtComplete.Add (level25_5);
			level25_5.eventsToStartAtComplete.Add (level25_4);
			level25_5.eventsToStartAtComplete.Add (level25_6);
			level25_6.eventsToStartAtComplete.Add (level25_7);
			
			
			level25_11.eventsToStartAtComplete.Add (level25_12);
			
			
			// Ten Lagomorph kills win. The 60-second timer is a deadline that loses, and at 50
			// seconds every Lagomorph is made aggressive.
			level25_1.onComplete += GameEnd;
			level25_10.onComplete += e => GameEndFail(e);
			level25_1.StartEvent ();
			level25_2.StartEvent ();
			level25_3.StartEvent ();
			level25_10.StartEvent ();
			level25_11.StartEvent ();
			GameEventsManager.instance.finishingEvents.Add (level25_1);
			break;
		
		case 26:
			SetupLevel (0, 4f, Spawner.SpawnMode.LINES, new WeatherEffect[] {
				WeatherEffect.RAIN,
				WeatherEffect.SND_RAIN
			});
			GameEvent level26_1 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ENEMY_TYPE, 1, "Boulder", true);
			GameEvent level26_2 = GameEventsManager.instance.CreateSurvivalModeEvent (60);
			GameEvent level26_3 = GameEventsManager.instance.CreateSurvivalModeEvent (3);
			GameEvent level26_4 = GameEventsManager.instance.CreateSpawnEnemiesEvent ("zombie", 5);
			
			GameEvent level26_5 = GameEventsManager.instance.CreateSurvivalModeEvent (10);
			GameEvent level26_6 = GameEventsManager.instance.CreateSurvivalModeEvent (10);
			GameEvent level26_7 = GameEventsManager.instance.CreateSurvivalModeEvent (10);
			GameEvent level26_8 = GameEventsManager.instance.CreateSurvivalModeEvent (10);
			GameEvent level26_9 = GameEventsManager.instance.CreateSurvivalModeEvent (10);
			GameEvent level26_10 = GameEventsManager.instance.InstantEnemiesKillEvent ();
			
			GameEvent level26_11 = GameEventsManager.instance.CreateSurvivalModeEvent (2);
			GameEvent level26_12 = GameEventsManager.instance.CreatePlayCinematic (Cinematic.LEVEL_26_BOULDER);
			GameEvent level26_13 = GameEventsManager.instance.CreateSpawnEnemiesEvent ("boulder", 1);
			GameEvent level26_14 = GameEventsManager.instance.CreateAggroEvent (GameEventAggro.AggroMode.SELECTED_TYPE, "zombie");
			GameEvent level26_15 = GameEventsManager.instance.CreatePlaySound ("you_are_way_too_big_you_shouldnt_be_that_big1", "woman");
			
			// Zombie waves. level26_3 runs for 3 seconds, then five 10-second timers (level26_5 to
			// level26_9) follow. Each of the six spawns 5 zombies, and the last also makes zombies
			// aggressive. That gives six waves, 30 zombies, within 3 + 5 × 10 = 53 seconds.
			level26_3.eventsToStartAtComplete.Add (level26_4);
			level26_3.eventsToStartAtComplete.Add (level26_5);
			level26_5.eventsToStartAtComplete.Add (level26_4);
			level26_5.eventsToStartAtComplete.Add (level26_6);
			level26_6.eventsToStartAtComplete.Add (level26_4);
			level26_6.eventsToStartAtComplete.Add (level26_7);
			level26_7.eventsToStartAtComplete.Add (level26_4);
			level26_7.eventsToStartAtComplete.Add (level26_8);
			level26_8.eventsToStartAtComplete.Add (level26_4);
			level26_8.eventsToStartAtComplete.Add (level26_9);
			level26_9.eventsToStartAtComplete.Add (level26_14);
			level26_9.eventsToStartAtComplete.Add (level26_4);
			// At 60 seconds the instant kill runs. It starts level26_9 again for one more
			// aggressive wave, and after a 2-second timer the boulder cinematic spawns the boulder
			// and plays the voice line. One boulder kill wins.
			level26_2.eventsToStartAtComplete.Add (level26_10);
			level26_10.eventsToStartAtComplete.Add (level26_11);
			level26_11.eventsToStartAtComplete.Add (level26_12);
			level26_12.eventsToStartAtComplete.Add (level26_13);
			level26_12.eventsToStartAtComplete.Add (level26_15);
			level26_10.eventsToStartAtComplete.Add (level26_9);
			
			level26_1.onComplete += GameEnd;
			level26_1.StartEvent ();
			level26_2.StartEvent ();
			level26_3.StartEvent ();
			GameEventsManager.instance.finishingEvents.Add (level26_1);
			break;
		
		case 27:
			SetupLevel (1, 4f, Spawner.SpawnMode.LINES, new WeatherEffect[] {
				WeatherEffect.RAIN,
				WeatherEffect.SND_RAIN
			});
			GameEvent level27_1 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ENEMY_TYPE, 1, "Deergantua", true);
			GameEvent level27_2 = GameEventsManager.instance.CreateSurvivalModeEvent (60);
			GameEvent level27_3 = GameEventsManager.instance.CreateSurvivalModeEvent (3);
			GameEvent level27_4 = GameEventsManager.instance.CreateSpawnEnemiesEvent ("zombie", 5);
			
			GameEvent level27_5 = GameEventsManager.instance.CreateSurvivalModeEvent (10);
			GameEvent level27_6 = GameEventsManager.instance.CreateSurvivalModeEvent (10);
			GameEvent level27_7 = GameEventsManager.instance.CreateSurvivalModeEvent (10);
			GameEvent level27_8 = GameEventsManager.instance.CreateSurvivalModeEvent (10);
			GameEvent level27_9 = GameEventsManager.instance.CreateSurvivalModeEvent (10);
			GameEvent level27_10 = GameEventsManager.instance.InstantEnemiesKillEvent ();
			
			GameEvent level27_11 = GameEventsManager.instance.CreateSurvivalModeEvent (2);
			GameEvent level27_12 = GameEventsManager.instance.CreatePlayCinematic (Cinematic.LEVEL_27_DEERGANTUA);
			GameEvent level27_13 = GameEventsManager.instance.CreateSpawnEnemiesEvent ("deergantua", 1);
			GameEvent level27_14 = GameEventsManager.instance.CreateAggroEvent (GameEventAggro.AggroMode.SELECTED_TYPE, "zombie");
			
			// The same wave schedule as level 26, with Deergantua as the boss. level27_10 does not
			// restart level27_9, and this version has no voice line.
			level27_3.eventsToStartAtComplete.Add (level27_4);
			level27_3.eventsToStartAtComplete.Add (level27_5);
			level27_5.eventsToStartAtComplete.Add (level27_4);
			level27_5.eventsToStartAtComplete.Add (level27_6);
			level27_6.eventsToStartAtComplete.Add (level27_4);
			level27_6.eventsToStartAtComplete.Add (level27_7);
			level27_7.eventsToStartAtComplete.Add (level27_4);
			level27_7.eventsToStartAtComplete.Add (level27_8);
			level27_8.eventsToStartAtComplete.Add (level27_4);
			level27_8.eventsToStartAtComplete.Add (level27_9);
			level27_9.eventsToStartAtComplete.Add (level27_14);
			level27_9.eventsToStartAtComplete.Add (level27_4);
			level27_2.eventsToStartAtComplete.Add (level27_10);
			level27_10.eventsToStartAtComplete.Add (level27_11);
			level27_11.eventsToStartAtComplete.Add (level27_12);
			level27_12.eventsToStartAtComplete.Add (level27_13);
			
			
			level27_1.onComplete += GameEnd;
			level27_1.StartEvent ();
			level27_2.StartEvent ();
			level27_3.StartEvent ();
			GameEventsManager.instance.finishingEvents.Add (level27_1);
			break;
		case 28:
			SetupLevel (6, 4f, Spawner.SpawnMode.LINES, new WeatherEffect[] {
				WeatherEffect.NONE
			});
			
			GameEvent level28_0 = GameEventsManager.instance.CreateSurvivalModeEvent (300, true, "Protect the helicopter.");
			GameEvent level28_1 = GameEventsManager.instance.CreateSurvivalModeEvent (5);
			GameEvent level28_2 = GameEventsManager.instance.CreateSpawnEnemiesEvent ("stagFinal", 2);
			GameEvent level28_3 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ENEMY_TYPE, 2, "Stag");
			
			GameEvent level28_4 = GameEventsManager.instance.CreateSpawnEnemiesEvent ("stagFinal", 3);
			GameEvent level28_5 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ENEMY_TYPE, 5, "Stag");
			
			GameEvent level28_6 = GameEventsManager.instance.CreateSpawnEnemiesEvent ("wolfFinal", 2);
			GameEvent level28_7 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ENEMY_TYPE, 2, "wolf");
			
			GameEvent level28_8 = GameEventsManager.instance.CreateSpawnEnemiesEvent ("wolfFinal", 3);
			GameEvent level28_9 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ENEMY_TYPE, 5, "wolf");
			
			GameEvent level28_10 = GameEventsManager.instance.CreateSpawnEnemiesEvent ("boarFinal", 2);
			GameEvent level28_11 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ENEMY_TYPE, 2, "boar");
			
			GameEvent level28_12 = GameEventsManager.instance.CreateSpawnEnemiesEvent ("boarFinal", 3);
			GameEvent level28_13 = GameEventsManager.instance.CreateSpawnEnemiesEvent ("zombie", 6);
			GameEvent level28_14 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ENEMY_TYPE, 2, "zombie");
			GameEvent level28_15 = GameEventsManager.instance.CreateSpawnEnemiesEvent ("zombie", 2);
			GameEvent level28_16 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ENEMY_TYPE, 2, "zombie");
			GameEvent level28_17 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ENEMY_TYPE, 2, "zombie");
			GameEvent level28_18 = GameEventsManager.instance.CreateSpawnEnemiesEvent ("unicorn", 2);
			GameEvent level28_19 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ENEMY_TYPE, 2, "Unicorn");
			
			GameEvent level28_21 = GameEventsManager.instance.CreateSurvivalModeEvent (8);
			GameEvent level28_22 = GameEventsManager.instance.CreateSurvivalModeEvent (8);
			GameEvent level28_23 = GameEventsManager.instance.CreateSurvivalModeEvent (8);
			GameEvent level28_24 = GameEventsManager.instance.CreateSurvivalModeEvent (8);
			GameEvent level28_25 = GameEventsManager.instance.CreateSurvivalModeEvent (8);
			GameEvent level28_26 = GameEventsManager.instance.CreateSurvivalModeEvent (8);
			
			GameEvent level28_20 = GameEventsManager.instance.InstantEnemiesKillEvent ();
			
			// After the 5-second opener, all five kill waits start together: two and five stags,
			// two and five wolves, and two boars.
			level28_1.eventsToStartAtComplete.Add (level28_21);
			level28_1.eventsToStartAtComplete.Add (level28_2);
			level28_1.eventsToStartAtComplete.Add (level28_3);
			level28_1.eventsToStartAtComplete.Add (level28_5);
			
			// Stags spawn 2 at once and 3 after an 8-second timer. Two stag kills bring 2
			// wolfFinal after 8 seconds, and five stag kills bring 3 more. In the same way, two
			// and five wolf kills bring 2 and then 3 boarFinal, so each five-kill wait has exactly
			// 2 + 3 targets.
			level28_21.eventsToStartAtComplete.Add (level28_4);
			level28_3.eventsToStartAtComplete.Add (level28_22);
			level28_5.eventsToStartAtComplete.Add (level28_23);
			
			level28_1.eventsToStartAtComplete.Add (level28_7);
			level28_1.eventsToStartAtComplete.Add (level28_9);
			
			level28_22.eventsToStartAtComplete.Add (level28_6);
			level28_23.eventsToStartAtComplete.Add (level28_8);
			
			level28_7.eventsToStartAtComplete.Add (level28_24);
			level28_9.eventsToStartAtComplete.Add (level28_25);
			
			level28_1.eventsToStartAtComplete.Add (level28_11);
			
			level28_24.eventsToStartAtComplete.Add (level28_10);
			level28_25.eventsToStartAtComplete.Add (level28_12);
			// Two boar kills open the zombie phase after 8 seconds. Six zombies spawn, then three
			// waits of two kills each spawn two more. The last wait also spawns two unicorns, and
			// two unicorn kills restart the whole cycle from level28_1.
			level28_11.eventsToStartAtComplete.Add (level28_26);
			level28_26.eventsToStartAtComplete.Add (level28_13);
			level28_26.eventsToStartAtComplete.Add (level28_14);
			level28_14.eventsToStartAtComplete.Add (level28_15);
			level28_14.eventsToStartAtComplete.Add (level28_16);
			level28_16.eventsToStartAtComplete.Add (level28_15);
			level28_16.eventsToStartAtComplete.Add (level28_17);
			level28_17.eventsToStartAtComplete.Add (level28_15);
			level28_17.eventsToStartAtComplete.Add (level28_18);
			level28_17.eventsToStartAtComplete.Add (level28_19);
			level28_19.eventsToStartAtComplete.Add (level28_1);
			
			// Win by outlasting the 300-second timer, which leads to the instant kill.
			level28_0.eventsToStartAtComplete.Add (level28_20);
			level28_20.onComplete += GameEnd;
			
			level28_0.StartEvent ();
			level28_1.StartEvent ();
			GameEventsManager.instance.finishingEvents.Add (level28_20);
			break;	
		case 29:
			SetupLevel (0, 4f, Spawner.SpawnMode.LINES, new WeatherEffect[] {
				WeatherEffect.SKY_LIGHTS
			});
			// Win condition: ten kills of any enemy. Two centaur units are queued from the start.
			GameEvent level29_1 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ANY_ENEMY, 10, "Animals", true);
			GameEvent level29_10 = GameEventsManager.instance.CreateAddUnitsToSpawn (new UnitToSpawn (GetMobPrefab ("centaur"), 1f, 2, false));
			
			GameEvent level29_2 = GameEventsManager.instance.CreateSpawnEnemiesEvent ("cerberusFinal", 1);
			GameEvent level29_3 = GameEventsManager.instance.CreateSpawnEnemiesEvent ("manbearpig", 1);
			GameEvent level29_4 = GameEventsManager.instance.CreateSpawnEnemiesEvent ("unicorn", 1);
			GameEvent level29_5 = GameEventsManager.instance.CreateSpawnEnemiesEvent ("centaur", 1);
			GameEvent level29_6 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ANY_ENEMY, 2);
			GameEvent level29_7 = GameEventsManager.instance.CreateSurvivalModeEvent (10);
			GameEvent level29_8 = GameEventsManager.instance.CreateSurvivalModeEvent (10);
			GameEvent level29_9 = GameEventsManager.instance.CreateSurvivalModeEvent (10);
			GameEvent level29_11 = GameEventsManager.instance.CreateSurvivalModeEvent (10);
			GameEvent level29_12 = GameEventsManager.instance.CreateSurvivalModeEvent (15);
			GameEvent level29_13 = GameEventsManager.instance.CreateSurvivalModeEvent (10);
			GameEvent level29_14 = GameEventsManager.instance.CreateSurvivalModeEvent (10);
			GameEvent level29_15 = GameEventsManager.instance.CreatePlayCinematic (Cinematic.LEVEL_29_MARASLENDER);
			
			GameEvent level29_16 = GameEventsManager.instance.InstantEnemiesKillEvent ();
			
			// After two kills of any type, a fixed chain of timers (10, 10, 10, 10, 15, 10, 10
			// seconds: 75 in all) spawns one boss animal at each step: cerberusFinal at 0, then
			// manbearpig, centaur, manbearpig, centaur, manbearpig, cerberusFinal and finally a
			// unicorn. The chain does not loop.
			level29_6.eventsToStartAtComplete.Add (level29_2);
			
			level29_6.eventsToStartAtComplete.Add (level29_7);
			level29_7.eventsToStartAtComplete.Add (level29_3);
			level29_7.eventsToStartAtComplete.Add (level29_8);
			level29_8.eventsToStartAtComplete.Add (level29_5);
			level29_8.eventsToStartAtComplete.Add (level29_9);
			level29_9.eventsToStartAtComplete.Add (level29_3);
			level29_9.eventsToStartAtComplete.Add (level29_11);
			level29_11.eventsToStartAtComplete.Add (level29_5);
			level29_11.eventsToStartAtComplete.Add (level29_12);
			level29_12.eventsToStartAtComplete.Add (level29_3);
			level29_12.eventsToStartAtComplete.Add (level29_13);
			level29_13.eventsToStartAtComplete.Add (level29_2);
			level29_13.eventsToStartAtComplete.Add (level29_14);
			level29_14.eventsToStartAtComplete.Add (level29_4);
			// Ten kills start the final cinematic and the instant kill at the same time. GameEnd
			// is hooked to the cinematic's completion.
			level29_1.eventsToStartAtComplete.Add (level29_15);
			level29_1.eventsToStartAtComplete.Add (level29_16);
			
			
			level29_15.onComplete += GameEnd;
			level29_1.StartEvent ();
			level29_10.StartEvent ();
			level29_6.StartEvent ();
			GameEventsManager.instance.finishingEvents.Add (level29_1);
			break;
		case 30:
			SetupLevel (6, 4f, Spawner.SpawnMode.LINES, new WeatherEffect[] {
				WeatherEffect.RAIN,
				WeatherEffect.SND_FOREST_RAIN
			});
			// Win by outlasting this 240-second timer; its completion plays LEVEL_30END.
			GameEvent level30_1 = GameEventsManager.instance.CreateSurvivalModeEvent (240, true, "Protect the device.", true);
			GameEvent level30_2 = GameEventsManager.instance.CreateSurvivalModeEvent (10);
			
			GameEvent level30_3 = GameEventsManager.instance.CreateSpawnEnemiesEvent ("centaur", 1);
			GameEvent level30_4 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ENEMY_TYPE, 1, "Centaur");
			
			GameEvent level30_5 = GameEventsManager.instance.CreateSpawnEnemiesEvent ("centaur", 2);
			GameEvent level30_6 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ENEMY_TYPE, 2, "Centaur");
			GameEvent level30_7 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ENEMY_TYPE, 3, "Centaur");
			GameEvent level30_8 = GameEventsManager.instance.CreateSurvivalModeEvent (6);
			
			GameEvent level30_9 = GameEventsManager.instance.CreateSpawnEnemiesEvent ("cerberusFinal", 1);
			GameEvent level30_10 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ENEMY_TYPE, 1, "cerberus");
			
			
			GameEvent level30_11 = GameEventsManager.instance.CreateSpawnEnemiesEvent ("cerberusFinal", 2);
			GameEvent level30_12 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ENEMY_TYPE, 2, "cerberus");
			GameEvent level30_13 = GameEventsManager.instance.CreateSurvivalModeEvent (6);
			
			
			GameEvent level30_14 = GameEventsManager.instance.CreateSpawnEnemiesEvent ("manbearpig", 1);
			GameEvent level30_15 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ENEMY_TYPE, 1, "manbearpig");
			GameEvent level30_16 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ENEMY_TYPE, 1, "manbearpig");
			GameEvent level30_17 = GameEventsManager.instance.CreateSurvivalModeEvent (6);
			
			
			GameEvent level30_18 = GameEventsManager.instance.CreateSpawnEnemiesEvent ("zombie", 6);
			GameEvent level30_19 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ENEMY_TYPE, 6, "zombie");
			
			GameEvent level30_20 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ENEMY_TYPE, 12, "zombie");
			GameEvent level30_21 = GameEventsManager.instance.CreateSurvivalModeEvent (6);
			
			
			GameEvent level30_22 = GameEventsManager.instance.CreateSpawnEnemiesEvent ("unicorn", 1);
			GameEvent level30_23 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ENEMY_TYPE, 1, "Unicorn");
			GameEvent level30_24 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ENEMY_TYPE, 1, "Unicorn");
			GameEvent level30_25 = GameEventsManager.instance.CreateSurvivalModeEvent (6);
			
			
			GameEvent level30_26 = GameEventsManager.instance.CreateSpawnEnemiesEvent ("boulder", 1);
			GameEvent level30_27 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ENEMY_TYPE, 1, "Boulder");
			
			GameEvent level30_28 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ENEMY_TYPE, 1, "Boulder");
			
			GameEvent level30_29 = GameEventsManager.instance.CreateSurvivalModeEvent (7);
			GameEvent level30_30 = GameEventsManager.instance.CreateSpawnEnemiesEvent ("boulder", 1);
			
			GameEvent level30_31 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ENEMY_TYPE, 1, "Boulder");
			
			GameEvent level30_32 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ENEMY_TYPE, 1, "Boulder");
			
			GameEvent level30_33 = GameEventsManager.instance.CreatePlayCinematic (Cinematic.LEVEL_30);
			GameEvent level30_34 = GameEventsManager.instance.CreatePlayCinematic (Cinematic.LEVEL_30END);

			// Centaur stage with matched counts. One centaur spawns against a one-kill wait, then
			// two spawn against a two-kill wait, then 1 + 2 more spawn against a three-kill wait.
			level30_2.eventsToStartAtComplete.Add (level30_3);
			
			level30_2.eventsToStartAtComplete.Add (level30_4);
			
			level30_4.eventsToStartAtComplete.Add (level30_5);
			
			level30_4.eventsToStartAtComplete.Add (level30_6);
			
			level30_6.eventsToStartAtComplete.Add (level30_3);
			
			level30_6.eventsToStartAtComplete.Add (level30_5);
			
			level30_6.eventsToStartAtComplete.Add (level30_7);
			
			level30_7.eventsToStartAtComplete.Add (level30_8);
			
			// Cerberus stage, after a 6-second timer: one cerberusFinal spawns against one kill,
			// then two against two kills.
			level30_8.eventsToStartAtComplete.Add (level30_9);
			
			level30_8.eventsToStartAtComplete.Add (level30_10);
			
			level30_10.eventsToStartAtComplete.Add (level30_11);
			
			level30_10.eventsToStartAtComplete.Add (level30_12);
			
			level30_12.eventsToStartAtComplete.Add (level30_13);
			
			// Manbearpig stage, after 6 seconds: one spawns, its kill spawns another, and one more
			// kill moves on.
			level30_13.eventsToStartAtComplete.Add (level30_14);
			
			level30_13.eventsToStartAtComplete.Add (level30_15);
			
			level30_15.eventsToStartAtComplete.Add (level30_14);
			
			level30_15.eventsToStartAtComplete.Add (level30_16);
			
			level30_16.eventsToStartAtComplete.Add (level30_17);
			
			// Zombie stage, after 6 seconds. Six zombies spawn, and level30_19 and level30_20
			// start together. level30_19 waits for six zombie kills and then spawns six more,
			// while level30_20 waits for twelve before moving on.
			level30_17.eventsToStartAtComplete.Add (level30_18);
			
			level30_17.eventsToStartAtComplete.Add (level30_19);
			
			level30_17.eventsToStartAtComplete.Add (level30_20);
			
			level30_19.eventsToStartAtComplete.Add (level30_18);
			
			level30_20.eventsToStartAtComplete.Add (level30_21);
			
			// Unicorn stage, after 6 seconds: one unicorn spawns, and its kill spawns one more
			// before the final kill moves on.
			level30_21.eventsToStartAtComplete.Add (level30_22);
			
			level30_21.eventsToStartAtComplete.Add (level30_23);
			
			level30_23.eventsToStartAtComplete.Add (level30_22);
			
			level30_23.eventsToStartAtComplete.Add (level30_24);
			
			level30_24.eventsToStartAtComplete.Add (level30_25);
			
			// Boulder stage, after 6 seconds: a boulder spawns, and its kill spawns another. That
			// kill starts a 7-second timer, after which the same two-boulder step repeats. The
			// last kill restarts the whole cycle from level30_2.
			level30_25.eventsToStartAtComplete.Add (level30_26);
			
			level30_25.eventsToStartAtComplete.Add (level30_27);
			
			level30_27.eventsToStartAtComplete.Add (level30_26);
			
			level30_27.eventsToStartAtComplete.Add (level30_28);
			
			level30_28.eventsToStartAtComplete.Add (level30_29);
			
			level30_29.eventsToStartAtComplete.Add (level30_30);
			level30_29.eventsToStartAtComplete.Add (level30_31);
			
			
			level30_31.eventsToStartAtComplete.Add (level30_30);
			
			level30_31.eventsToStartAtComplete.Add (level30_32);
			level30_32.eventsToStartAtComplete.Add (level30_2);

			level30_34.onComplete += GameEnd;


			// Only the LEVEL_30 cinematic starts at setup, and it launches both the 240-second
			// timer and the wave cycle. No event from this level is added to finishingEvents.
			level30_1.eventsToStartAtComplete.Add (level30_34);

			level30_33.eventsToStartAtComplete.Add (level30_1);
			level30_33.eventsToStartAtComplete.Add (level30_2);
		
			level30_33.StartEvent ();
			break;
		
		case 31:
			// Final racer level. Position 5 selects the LR racer setup, and LoadLevel gives only
			// LR_WEAPON.
			SetupLevel (5, 4f, Spawner.SpawnMode.RACER, new WeatherEffect[] {
				WeatherEffect.CAR
			});
			
			GameEvent level31_1 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ANY_ENEMY, 1);
			GameEvent level31_2 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ANY_ENEMY, 2);
			GameEvent level31_3 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ANY_ENEMY, 2);
			GameEvent level31_4 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ANY_ENEMY, 3);
			GameEvent level31_5 = GameEventsManager.instance.CreateKillEnemiesEvent (GameEventKillEnemies.KillMode.ANY_ENEMY, 2);
			
			GameEvent level31_6 = GameEventsManager.instance.CreateSpawnEnemiesEvent ("stagRacer", 2);
			GameEvent level31_7 = GameEventsManager.instance.CreateSpawnEnemiesEvent ("deerRacer", 2);
			GameEvent level31_8 = GameEventsManager.instance.CreateSpawnEnemiesEvent ("cerberusRacer", 2);
			GameEvent level31_9 = GameEventsManager.instance.CreateSpawnEnemiesEvent ("unicornRacer", 2);
			
			GameEvent level31_10 = GameEventsManager.instance.CreateSurvivalModeEvent (50);
			// level31_11 wraps the four racer spawn events level31_6 to level31_9. Each time
			// level31_10's timer completes, level31_11 is started.
			GameEvent level31_11 = GameEventsManager.instance.StartRandomEventFromList (new List<GameEvent>() {
				level31_6,
				level31_7,
				level31_8,
				level31_9
			}, 1);
			
			
			// Racer units are added directly, after SetupLevel's clear.
			Spawner.instance.AddUnitToSpawn (new UnitToSpawn (GetMobPrefab ("stagRacer"), 1f, 1, true));
			Spawner.instance.AddUnitToSpawn (new UnitToSpawn (GetMobPrefab ("deerRacer"), 1f, 1, true));
			
			GameEvent level31_12 = GameEventsManager.instance.CreateSpawnRaceCarEvent ();
			
			GameEvent level31_13 = GameEventsManager.instance.CreateSurvivalModeEvent (120, true);
			
			// Kill loop. One kill spawns 2 stagRacers and starts a two-kill wait. That spawns 2
			// deerRacers and another two-kill wait, then 2 cerberusRacers and a three-kill wait,
			// then 2 unicornRacers and a two-kill wait. After that it goes back to 2 stagRacers
			// and level31_2.
			level31_1.eventsToStartAtComplete.Add (level31_6);
			level31_1.eventsToStartAtComplete.Add (level31_2);
			
			
			level31_2.eventsToStartAtComplete.Add (level31_7);
			level31_2.eventsToStartAtComplete.Add (level31_3);
			
			level31_3.eventsToStartAtComplete.Add (level31_8);
			level31_3.eventsToStartAtComplete.Add (level31_4);
			
			level31_4.eventsToStartAtComplete.Add (level31_9);
			level31_4.eventsToStartAtComplete.Add (level31_5);
			
			level31_5.eventsToStartAtComplete.Add (level31_6);
			level31_5.eventsToStartAtComplete.Add (level31_2);
			level31_10.eventsToStartAtComplete.Add (level31_11);
			// Event 10 restarts itself once it has completed, so random spawns keep coming every
			// 50 seconds.
			level31_10.onComplete += e => e.StartEvent ();
			
			
			// Outlasting the 120-second timer wins.
			level31_13.onComplete += GameEnd;
			level31_1.StartEvent ();
			level31_12.StartEvent ();
			level31_13.StartEvent ();
			level31_10.StartEvent ();
			
			GameEventsManager.instance.finishingEvents.Add (level31_13);
			break;
		
		
		// An unknown id only logs an error. The PlayerDied handler is already attached, and no
		// events start.
		default:
			Debug.LogError ("wrong levelid");
			break;
		}
	}

	/// <summary>
	/// Plays the intro cinematic and sends its completion to IntroEnd. It does not call the
	/// four-argument SetupLevel, so pickup, spawner, zoom and weather are left as they are.
	/// </summary>
	public static void SetupIntroLevel ()
	{
		GameEvent intro = GameEventsManager.instance.CreatePlayCinematic (Cinematic.INTRO);
		intro.onComplete += IntroEnd;
		intro.StartEvent ();
	}

	/// <summary>
	/// The three-argument form passes SpawnMode.NONE, which the four-argument form turns into
	/// LINES.
	/// </summary>
	public static void SetupLevel (int levelPosition, float viewDistanceMultiplier, WeatherEffect[] weatherEffects)
	{
		SetupLevel (levelPosition, viewDistanceMultiplier, Spawner.SpawnMode.NONE, weatherEffects);
	}

	/// <summary>
	/// Sets up the scene for a level. levelPosition picks the PickupController setup: 3 means no
	/// pickup, 4 the pickup racer, 5 the LR racer, and 6 and 7 a regular pickup at positions 4 and
	/// 5. Any other non-negative value gets a regular pickup at that position, and a negative value
	/// the parameterless SetupPickup. For example, level 7 passes 6 and gets SetupPickup(4).
	/// </summary>
	public static void SetupLevel (int levelPosition, float viewDistanceMultiplier, Spawner.SpawnMode spawnerMode, WeatherEffect[] weatherEffects)
	{
		if (levelPosition == 3) {
			PickupController.instance.SetupNoPickup (levelPosition);
		} else if (levelPosition == 4) {
			PickupController.instance.SetupPickupRacer (levelPosition);
		} else if (levelPosition == 5) {
			PickupController.instance.SetupLRRacer (levelPosition);
		} else if (levelPosition == 6) {
			PickupController.instance.SetupPickup (4);
		} else if (levelPosition == 7) {
			PickupController.instance.SetupPickup (5);
		} else if (levelPosition >= 0) {
			PickupController.instance.SetupPickup (levelPosition);
		} else {
			PickupController.instance.SetupPickup ();
		}

		// SpawnMode.NONE is never stored; it falls back to LINES.
		if (spawnerMode != Spawner.SpawnMode.NONE) {
			Spawner.instance.spawnMode = spawnerMode;
		} else {
			Spawner.instance.spawnMode = Spawner.SpawnMode.LINES;
		}
		// Bait-only spawning is switched off and queued units are cleared on every level, so units
		// a level wants must be added after this call.
		Spawner.instance.spawnForBaitsOnly = false;
		Spawner.instance.ClearUnitsToSpawn ();
		ZoomController.instnace.viewDistanceMultiplier = viewDistanceMultiplier;
		WeatherEffectsController.instance.SetEffects (weatherEffects);
	}
	
	/// <summary>
	/// Closes all dialogs and shows the Loading menu in both branches. A player who has done the
	/// tutorial goes to the Menu scene; otherwise LoadLevel(0) starts the racer intro level.
	/// </summary>
	public static void IntroEnd (GameEvent gameEvent)
	{
		DialogController.instance.DialogHideAll ();
		if (WasTutorial) {
			MenuManager.Instance.OpenMenu("Loading");
			UnitySceneManager.LoadUnityScene ("Menu");
		} else {
			MenuManager.Instance.OpenMenu("Loading");
			LoadLevel (0);
		}
		
	}
	
	/// <summary>
	/// Runs when a level's finishing event completes. The endGame latch makes it act only once per
	/// level, because several event chains can end in GameEnd. SetupLevel clears the latch again.
	/// Level 0 does not show a win screen. It freezes time, shuts down the HUD, music and enemies,
	/// then loads level 1. Every other level unlocks the current level number and its story pages
	/// (on the scene's Story) and shows the win screen.
	/// </summary>
	public static void GameEnd (GameEvent gameEvent)
	{
		if (endGame) {
			return;
		}
		endGame = true;
		if (levelNumber == 0) {
			Debug.LogWarning ("Game End 0");
			// Level-0 branch. Screen shake, rain and time are all stopped while the next scene
			// loads. LoadLevel sets timeScale back to 1.
			CameraLook.instance.ShakeScreen (0f);
			RainController.instance.Disable ();
			Time.timeScale = 0f;
			
			HitView.instance.HideAllForce ();
		
			
			SniperEngineGUI.instance.PauseOff ();
			SniperEngineGUI.instance.DisableGUI ();
			SniperEngineGUI.instance.DisableCrosshairGUI ();

			MusicController.instance.musicMode = MusicMode.NONE;
			MusicController.instance.StopAll ();
			// Vehicle audio is stopped only when an object named PickupRacer or LandRoverRacer is
			// in the scene. GameObject.Find returns null when no object has that name.
			if(GameObject.Find("PickupRacer") != null || GameObject.Find("LandRoverRacer")!= null)
				PlayerVehicleController.Instance.audioSource.Stop();

			foreach (UnitBase unit in Spawner.instance.enemies) {
				unit.StopAttack ();
			}			
		
			MenuManager.Instance.OpenMenu("Loading");
			// levelNumber is set before LoadLevel, which assigns the same value again and then
			// replaces the loadout with the level-1 starting weapons.
			levelNumber = 1;
			LoadLevel (levelNumber);
			
		} else {
			Debug.LogWarning ("Game End");
			// The unlock is filed under the game mode, difficulty and vehicle type that
			// GameSettings holds at this moment, together with levelNumber.
			ParkingGame.Scoring.LevelScoreDataManager.Instance.UnlockLevel(ParkingGame.Settings.GameSettings.Instance.levelSettings.GameMode, ParkingGame.Settings.GameSettings.Instance.levelSettings.GameDifficulty, ParkingGame.Settings.GameSettings.Instance.levelSettings.VehicleType , levelNumber);
			// The scene may have no Story, in which case unlocking the story pages is skipped.
			if (Story.instance != null)
				Story.instance.UnlockStory (levelNumber);
			SniperEngineGUI.instance.ShowEndGameScreen (true);
			// The win screen is shown first, and then every enemy in the spawner stops attacking.
			foreach (UnitBase unit in Spawner.instance.enemies) {
				unit.StopAttack ();
			}
		}
		
	}
	
	/// <summary>
	/// Loss path used from event completions: the deadline timers and the boar kill in level 23. It
	/// shows the lose screen with endScreenType (default 1), stops every enemy's attack and sets
	/// the gathered coins to 0. Unlike the parameterless overload, it leaves startingEvents as they
	/// are.
	/// </summary>
	public static void GameEndFail (GameEvent gameEvent, int endScreenType = 1)
	{
		SniperEngineGUI.instance.ShowEndGameScreen (false, endScreenType);
		foreach (UnitBase unit in Spawner.instance.enemies) {
			unit.StopAttack ();
		}
		GameStatsGatherer.instance.coins = 0;
		
	}
	
	/// <summary>
	/// Loss path for player death. It first clears the manager's startingEvents list, then shows
	/// the default lose screen, stops every enemy's attack and sets the coins to 0.
	/// </summary>
	public static void GameEndFail ()
	{
		GameEventsManager.instance.startingEvents.Clear ();
		SniperEngineGUI.instance.ShowEndGameScreen (false);
		foreach (UnitBase unit in Spawner.instance.enemies) {
			unit.StopAttack ();
		}
		GameStatsGatherer.instance.coins = 0;
		
	}

	/// <summary>
	/// Looks up a prefab by name under SniperEngine/Prefabs/NewZombies in Resources, then under its
	/// oldPrefabs subfolder. Resources.Load returns null when nothing matches, so the result is
	/// null if neither path holds the name.
	/// </summary>
	public static Transform GetMobPrefab (string name)
	{
		return Resources.Load<Transform> ("SniperEngine/Prefabs/NewZombies/" + name) ?? Resources.Load<Transform> ("SniperEngine/Prefabs/NewZombies/oldPrefabs/" + name);
	}
	
	

	/// <summary>
	/// Sets levelNumber, prepares the loadout, restores normal time and loads the scene for the id.
	/// Level 1 resets the truck parts and gives the two starting weapons, 22 gives only SPEAR2, and
	/// 0 and 31 give only LR_WEAPON. Every other id, survival and unknown ones included, rebuilds
	/// the loadout from the shop through SetupItems. An unknown id still changes levelNumber and
	/// the loadout but loads no scene.
	/// </summary>
	public static void LoadLevel (int level)
	{
		levelNumber = level;
		
		if (levelNumber == 1) {
			// Clear empties the old list object before the field points to a new one, so any code
			// still holding the old list sees it empty.
			choosedWeapons.Clear ();
			SetFlamethrower (false);
			SetSpikes (false);
			SetHighVoltage (false);
			SetFenceLvl(0);
			SetSupportLvl(0);
			
			choosedWeapons = new List<WeaponType> () {
				WeaponType.SHEPHERD_36,
				WeaponType.SPEAR
			};	
		} 
		else if (levelNumber == 22) {
			// Level 22 keeps whatever truck-part values PlayerPrefs already holds; only the weapon
			// list is replaced.
			choosedWeapons.Clear ();
			choosedWeapons = new List<WeaponType> () {
				WeaponType.SPEAR2
			};
		}
		else if (levelNumber == 31 || levelNumber == 0)
		{
			choosedWeapons.Clear ();
			choosedWeapons = new List<WeaponType> () {
				WeaponType.LR_WEAPON
			};
		}
		else {
			SetupItems();
		}
		// Undoes the timeScale of 0 set by GameEnd's level-0 branch, before the new scene loads.
		Time.timeScale = 1f;
		// Several ids share a scene. For example, 10, 18, 25 and 27 all load DF_foggy, so what
		// differs between them is what SetupLevel builds.
		switch (levelNumber) {
		case 0:
			UnitySceneManager.LoadUnityScene ("ZDH_scene_autumn_road_RACER_END");
			break;
		case 1:
			UnitySceneManager.LoadUnityScene ("ZDH_scene_foggy_new_CutScene_NIGHT");
			break;
		case 2:
			UnitySceneManager.LoadUnityScene ("ZDH_scene_foggy_new_CutScene_NIGHT");
			break;
		case 3:
			UnitySceneManager.LoadUnityScene ("DF_cloudy");
			break;
		case 4:
			UnitySceneManager.LoadUnityScene ("DF_train_cloudy");
			break;
		case 5:
			UnitySceneManager.LoadUnityScene ("ZDH_scene_autumn_road_RACER");

			break;
		case 6:
			UnitySceneManager.LoadUnityScene ("DF_snow");
			break;
		case 7:
			UnitySceneManager.LoadUnityScene ("DF_train_sunny");
			break;
		case 8:
			UnitySceneManager.LoadUnityScene ("DF_lake_cloudy_v2");
			break;
		case 9:
			UnitySceneManager.LoadUnityScene ("DF_road_foggy");
			break;
		case 10:
			UnitySceneManager.LoadUnityScene ("DF_foggy");
			break;
		case 11:
			UnitySceneManager.LoadUnityScene ("DF_hill");
			break;
		case 12:
			UnitySceneManager.LoadUnityScene ("ZDH_scene_autumn_road_RACER_DAY");
			break;
		case 13:
			UnitySceneManager.LoadUnityScene ("DF_train_foggy");
			break;
		case 14:
			UnitySceneManager.LoadUnityScene ("DF_road_cloudy_v2");
			break;
		case 15:
			UnitySceneManager.LoadUnityScene ("DF_bridge_cloudy");
			break;
		case 16:
			UnitySceneManager.LoadUnityScene ("DF_road_sunny");
			break;
		case 17:
			UnitySceneManager.LoadUnityScene ("DF_road_cloudy");
			break;
		case 18:
			UnitySceneManager.LoadUnityScene ("DF_foggy");
			break;
		case 19:
			UnitySceneManager.LoadUnityScene ("DF_road_sunny");
			break;
		case 20:
			UnitySceneManager.LoadUnityScene ("DF_train_foggy");
			break;
		case 21:
			UnitySceneManager.LoadUnityScene ("DF_road_foggy");
			break;
		case 22:
			UnitySceneManager.LoadUnityScene ("DF_road_sunny");
			break;
		case 23:
			UnitySceneManager.LoadUnityScene ("DF_train_cloudy");
			break;
		case 24:
			UnitySceneManager.LoadUnityScene ("DF_road_sunny");
			break;
		case 25:
			UnitySceneManager.LoadUnityScene ("DF_foggy");
			break;
		case 26:
			UnitySceneManager.LoadUnityScene ("DF_cloudy");
			break;
		case 27:
			UnitySceneManager.LoadUnityScene ("DF_foggy");
			break;
		case 28:
			UnitySceneManager.LoadUnityScene ("DF_Hill");
			break;
		case 29:
			UnitySceneManager.LoadUnityScene ("DF_train_foggy");
			break;
		case 30:
			UnitySceneManager.LoadUnityScene ("DF_road_foggy");
			break;
		case 31:
			UnitySceneManager.LoadUnityScene ("ZDH_scene_autumn_road_RACER_END");
			break;
		// Survival ids: 100 and 102 load a fixed scene, and the others pick one of a few scenes at
		// random.
		case 100:
			UnitySceneManager.LoadUnityScene ("DF_lake_cloudy_v2");
			break;
		case 101:
			// Random.Range with int arguments excludes the upper bound, so (0, 3) yields 0, 1 or 2
			// and the default branch cannot be reached. The later cases use (0, 4) for four
			// scenes.
			int rand = Random.Range (0, 3);
			
			switch (rand)
			{
			case 0:
				UnitySceneManager.LoadUnityScene ("DF_road_cloudy");
				break;
			case 1:
				UnitySceneManager.LoadUnityScene ("DF_road_foggy");
				break;
			case 2:
				UnitySceneManager.LoadUnityScene ("DF_road_sunny");
				break;
			default:
				Debug.Log ("wrong random");
				break;
			}
			break;
		case 102:
			UnitySceneManager.LoadUnityScene ("DF_Hill");
			break;
		case 103:
			// rand is reused from case 101. C# switch sections share one scope, so the variable is
			// assigned here rather than declared again.
			rand = Random.Range (0, 4);
			
			switch (rand)
			{
			case 0:
				UnitySceneManager.LoadUnityScene ("DF_bridge_cloudy");
				break;
			case 1:
				UnitySceneManager.LoadUnityScene ("DF_bridge_foggy");
				break;
			case 2:
				UnitySceneManager.LoadUnityScene ("DF_bridge_sunny");
				break;
			case 3:
				UnitySceneManager.LoadUnityScene ("DF_bridge_snow");
				break;
			default:
				Debug.Log ("wrong random");
				break;
			}
			break;
		case 104:
			rand = Random.Range (0, 4);
			
			switch (rand)
			{
			case 0:
				UnitySceneManager.LoadUnityScene ("DF_bridge_cloudy");
				break;
			case 1:
				UnitySceneManager.LoadUnityScene ("DF_bridge_foggy");
				break;
			case 2:
				UnitySceneManager.LoadUnityScene ("DF_bridge_sunny");
				break;
			case 3:
				UnitySceneManager.LoadUnityScene ("DF_bridge_snow");
				break;
			default:
				Debug.Log ("wrong random");
				break;
			}
			break;
		case 105:
			rand = Random.Range (0, 3);
			switch (rand)
			{
			case 0:
				UnitySceneManager.LoadUnityScene ("DF_road_cloudy");
				break;
			case 1:
				UnitySceneManager.LoadUnityScene ("DF_road_foggy");
				break;
			case 2:
				UnitySceneManager.LoadUnityScene ("DF_road_sunny");
				break;
			default:
				Debug.LogError ("wrong random");
				break;
			}
			break;
		case 106:
			rand = Random.Range (0, 4);
			
			switch (rand)
			{
			case 0:
				UnitySceneManager.LoadUnityScene ("DF_foggy");
				break;
			case 1:
				UnitySceneManager.LoadUnityScene ("DF_sunny");
				break;
			case 2:
				UnitySceneManager.LoadUnityScene ("DF_cloudy");
				break;
			case 3:
				UnitySceneManager.LoadUnityScene ("DF_snow");
				break;
			default:
				Debug.LogError ("wrong random");
				break;
			}
			break;
		case 107:
			rand = Random.Range (0, 4);
			
			switch (rand)
			{
			case 0:
				UnitySceneManager.LoadUnityScene ("DF_train_cloudy");
				break;
			case 1:
				UnitySceneManager.LoadUnityScene ("DF_train_sunny");
				break;
			case 2:
				UnitySceneManager.LoadUnityScene ("DF_train_foggy");
				break;
			case 3:
				UnitySceneManager.LoadUnityScene ("DF_train_snow");
				break;
			default:
				Debug.LogError ("wrong random");
				break;
			}
			break;
		case 108:
			rand = Random.Range (0, 4);
			
			switch (rand)
			{
			case 0:
				UnitySceneManager.LoadUnityScene ("DF_train_cloudy");
				break;
			case 1:
				UnitySceneManager.LoadUnityScene ("DF_train_sunny");
				break;
			case 2:
				UnitySceneManager.LoadUnityScene ("DF_train_foggy");
				break;
			case 3:
				UnitySceneManager.LoadUnityScene ("DF_train_snow");
				break;
			default:
				Debug.LogError ("wrong random");
				break;
			}
			break;
		case 109:
			rand = Random.Range (0, 4);
			
			switch (rand)
			{
			case 0:
				UnitySceneManager.LoadUnityScene ("DF_foggy");
				break;
			case 1:
				UnitySceneManager.LoadUnityScene ("DF_sunny");
				break;
			case 2:
				UnitySceneManager.LoadUnityScene ("DF_cloudy");
				break;
			case 3:
				UnitySceneManager.LoadUnityScene ("DF_snow");
				break;
			}
			break;
		default:
			Debug.LogError ("wrong levelid");
			break;
		}
	}

	/// <summary>
	/// Rebuilds the loadout from the shop's equipped items. It first clears the weapons and resets
	/// flamethrower, spikes, high voltage, fence and support to off or 0, so anything not equipped
	/// ends up off. When several fence or support items are equipped, the one later in the array
	/// sets the final level. Item types other than Guns and TruckPart are ignored.
	/// </summary>
	public static void SetupItems()
	{
		choosedWeapons.Clear ();
		SetFlamethrower (false);
		SetSpikes (false);
		SetHighVoltage (false);
		SetFenceLvl(0);
		SetSupportLvl(0);
		ItemGame[] equipedItems = ShopCont.Instance.FindItemsInEquipment();
		foreach (ItemGame eq in equipedItems)
		{
			switch(eq.itemType)
			{
			case ItemsType.Guns:
				// A gun maps to the WeaponType with the same name as its item. Enum.Parse compares
				// names case-sensitively by default and throws ArgumentException when no
				// WeaponType has that name.
				choosedWeapons.Add((WeaponType) System.Enum.Parse(typeof(WeaponType), eq.item.ToString ()) );
				break;
			case ItemsType.TruckPart:
				switch(eq.item)
				{
				case Items.DEFENCE_FLAMETHROWER:
					SetFlamethrower (true);
					break;
				case Items.DEFENCE_SPIKES:
					SetSpikes (true);
					break;
				case Items.DEFENCE_HIGH_VOLTAGE:
					SetHighVoltage (true);
					break;
				case Items.FENCE_LVL_1:
					SetFenceLvl (1);
					break;
				case Items.FENCE_LVL_2:
					SetFenceLvl (2);
					break;
				case Items.FENCE_LVL_3:
					SetFenceLvl (3);
					break;
				case Items.SUPPORT_LVL1:
					SetSupportLvl (1);
					break;
				case Items.SUPPORT_LVL2:
					SetSupportLvl (2);
					break;
				default:
					// An unrecognised truck part is only logged and leaves the reset values in
					// place.
					Debug.LogWarning("NOT RECOGNIZED TRUCK PART: " + eq.item);
					break;
				}
				break;
			}
		}
	}
}
