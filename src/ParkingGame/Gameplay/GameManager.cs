using UnityEngine;
using ParkingGame.Settings;

namespace ParkingGame.Gameplay
{
	/// <summary>
	/// The running level: which level it is, and pausing it.
	/// </summary>
	public class GameManager : MonoBehaviour
	{
		private static GameManager instance;

		private bool paused;
		private float timeScaleBeforePause = 1f;

		/// <summary>
		/// The GameManager of the loaded scene; null when it has none.
		/// </summary>
		public static GameManager Instance
		{
			get { return instance; }
		}

		/// <summary>
		/// The level's place in the score list, from 0: level name "Level07" gives 6.
		/// </summary>
		public int LevelIndex
		{
			get { return int.Parse(GameSettings.Instance.levelSettings.LevelName.Remove(0, 5)) - 1; }
		}

		void Awake()
		{
			instance = this;
		}

		/// <summary>
		/// Stops the level's time, or gives back the time scale it had before the pause.
		/// </summary>
		public void PauseLevel(bool pause)
		{
			if (pause == paused)
			{
				return;
			}

			paused = pause;
			if (pause)
			{
				timeScaleBeforePause = Time.timeScale;
				Time.timeScale = 0f;
			}
			else
			{
				Time.timeScale = timeScaleBeforePause;
			}
		}
	}
}
