using System;
using System.Collections.Generic;
using System.Globalization;
using IAP;
using UnityEngine;

namespace Start
{
	/// <summary>
	/// The start: does the engine's part for one level. Usage: Start &lt;level&gt; [seconds]. It registers
	/// what the level's scene and prefabs hold, loads the level through GameData.LoadLevel, steps the
	/// engine for the given seconds (20 by default) and prints the level's course: events started and
	/// ended, units spawned and killed, the health lost to attacks, the race vehicle's speed, the end
	/// screen and the coins. It exits with 1 if a script threw.
	/// </summary>
	public static class Program
	{
		public static int Main(string[] args)
		{
			int level;
			if (args.Length < 1 || !int.TryParse(args[0], out level))
			{
				Console.Error.WriteLine("usage: Start <level> [seconds]");
				return 2;
			}
			float seconds = args.Length > 1 ? float.Parse(args[1], CultureInfo.InvariantCulture) : 20f;

			Engine.Reset();
			int exceptions = 0;
			Engine.Logged += (type, message) =>
			{
				if (type == LogType.Exception) exceptions++;
				if (type != LogType.Log) Print(type + ": " + message);
			};
			LevelScene.Register();
			LevelScene.NewPlayerAfterTutorial();
			int coinsBefore = StoreManager.Instance.CurrencyCount;
			Print("load level " + level);
			// the level list sets the level's name before it loads it
			ParkingGame.Settings.GameSettings.Instance.levelSettings.LevelName = "Level" + level.ToString("00");
			GameData.LoadLevel(level);

			LevelLog log = new LevelLog();
			while (Time.realtimeSinceStartup < seconds && !Application.quitRequested)
			{
				Engine.Step(0.02f);
				log.Frame();
			}
			Print("end: " + log.Summary() + ", coins " + coinsBefore + " -> " + StoreManager.Instance.CurrencyCount);
			// a script that threw fails the run
			return exceptions == 0 ? 0 : 1;
		}

		internal static void Print(string line)
		{
			Console.WriteLine(Time.realtimeSinceStartup.ToString("0.00", CultureInfo.InvariantCulture).PadLeft(7) + "  " + line);
		}
	}

	/// <summary>Watches the level each frame and prints what changed.</summary>
	class LevelLog
	{
		readonly HashSet<GameEvent> ongoing = new HashSet<GameEvent>();
		readonly HashSet<UnitBase> units = new HashSet<UnitBase>();
		GameStatsGatherer stats;
		MenuManager menus;
		int kills;
		string endScreen = "none";
		string health = "";
		int vehicleSpeed;

		public void Frame()
		{
			if (GameStatsGatherer.instance != null && stats != GameStatsGatherer.instance)
			{
				stats = GameStatsGatherer.instance;
				stats.EventEnemyKilled += unit => { kills++; Program.Print("killed " + unit.unitName); };
			}
			if (MenuManager.Instance != null && menus != MenuManager.Instance)
			{
				menus = MenuManager.Instance;
				menus.MenuOpened += window =>
				{
					Program.Print("menu " + window.name + " opened");
					if (window.name.EndsWith("EndScreen")) endScreen = window.name;
				};
			}
			if (GameEventsManager.instance != null)
			{
				foreach (GameEvent e in GameEventsManager.instance.ongoingEvents)
					if (ongoing.Add(e)) Program.Print("event started: " + Describe(e));
				ongoing.RemoveWhere(e =>
				{
					if (e != null && GameEventsManager.instance.ongoingEvents.Contains(e)) return false;
					if (e != null) Program.Print("event ended: " + Describe(e));
					return true;
				});
			}
			string now = Health();
			if (now != health && health != "" && now != "") Program.Print(now);
			health = now;
			int speed = PlayerVehicleController.Instance == null ? 0 : Mathf.RoundToInt(PlayerVehicleController.Instance.speed);
			if (speed != vehicleSpeed) Program.Print("vehicle speed " + speed);
			vehicleSpeed = speed;
			if (Spawner.instance != null)
			{
				foreach (UnitBase unit in Spawner.instance.enemies)
					if (unit != null && units.Add(unit)) Program.Print("spawned " + unit.unitName);
				units.RemoveWhere(unit => unit == null);
			}
		}

		/// <summary>The health of the player, the car and what the player guards.</summary>
		static string Health()
		{
			PlayerController player = PlayerController.instance;
			if (player == null || PickupController.instance == null) return "";
			ProtectedObject guarded = PickupController.instance.protectedObject;
			return "health: player " + player.health.ToString("0.#") + ", car " + player.healthCar.ToString("0.#")
				+ (guarded == null ? "" : ", " + guarded.name + " " + guarded.health.ToString("0.#"));
		}

		static string Describe(GameEvent e)
		{
			string text = e.GetText();
			return e.GetType().Name + (string.IsNullOrEmpty(text) ? "" : " \"" + text + "\"");
		}

		public string Summary()
		{
			return kills + " killed, end screen " + endScreen;
		}
	}
}
