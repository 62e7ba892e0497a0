using System;
using System.Collections.Generic;
using ParkingGame.Settings;
using Start;
using UnityEngine;

namespace Game.Tests
{
	/// <summary>A level as the start runs it: the scenes and prefabs of LevelScene, a player past the
	/// tutorial, the level chosen in the level list and loaded through GameData.LoadLevel.</summary>
	public static class Levels
	{
		public static void Load(int level)
		{
			if (Resources.Load("SniperEngine/Prefabs/BaseGameElements") == null)
			{
				LevelScene.Register();
				LevelScene.NewPlayerAfterTutorial();
			}
			GameSettings.Instance.levelSettings.LevelName = "Level" + level.ToString("00");
			GameData.LoadLevel(level);
			Engine.Step(0.02f);
		}

		/// <summary>Steps frames until the condition holds or the game seconds run out.</summary>
		public static bool Until(Func<bool> done, float seconds)
		{
			for (float t = 0f; t < seconds; t += 0.02f)
			{
				if (done()) return true;
				Engine.Step(0.02f);
			}
			return done();
		}

		/// <summary>A tap on the button through the level's GUI camera.</summary>
		public static void Tap(Component button)
		{
			Gui.camera = QGUIManager.instance.GUICamera;
			Gui.Tap(button.transform.position);
		}

		/// <summary>The name of the open menu, or null.</summary>
		public static string Screen()
		{
			MenuWindow menu = MenuManager.Instance == null ? null : MenuManager.Instance.CurrentMenu;
			return menu == null ? null : menu.name;
		}

		/// <summary>Kills the living enemies that match by their own TakeDamage, as a lethal shot would.</summary>
		public static int Kill(Func<UnitBase, bool> which)
		{
			int killed = 0;
			foreach (UnitBase unit in new List<UnitBase>(Spawner.instance.enemies))
				if (unit != null && unit.aiAction != AIAction.DEAD && which(unit))
				{
					unit.TakeDamage(unit.health, unit.transform.position, Vector3.forward);
					killed++;
				}
			return killed;
		}
	}
}
