using UnityEngine;

namespace Game.Tests
{
	/// <summary>A race level loaded as the start loads it: its scene, its base prefab with the race
	/// part (examples/Start RaceScene) and its set-up. Track elements are laid from the next frame on.</summary>
	public static class RaceLevel
	{
		public static void Load(int level)
		{
			Start.LevelScene.Register();
			Start.LevelScene.NewPlayerAfterTutorial();
			ParkingGame.Settings.GameSettings.Instance.levelSettings.LevelName = "Level" + level.ToString("00");
			GameData.LoadLevel(level);
			Engine.Step(0.02f);
		}

		/// <summary>The x of a lane: the road runs along z, through the vehicle's (middle) lane.</summary>
		public static float LaneX(int lane)
		{
			return PlayerVehicleController.Instance.transform.position.x + (lane - ConfRacer.numberLanes / 2) * TrackManager.Instance.laneWidth;
		}
	}
}
