/*
 * Pause menu that wires five QButtons in Awake and unwires them in OnDestroy. Resume, restart and
 * quit each call PauseOff before acting, and the settings button opens the SettingsGame menu.
 */
using UnityEngine;

public class PauseWindowGUI : MonoBehaviour {

		public QButton unpauseButton;
		public QButton restartButton;
		public QButton quitToMenuButton;
		public QButton helpButton;
		public QButton setupButton;

		void Awake() {
				unpauseButton.pressed += UnpauseButtonPressed;
				restartButton.pressed += RestartButtonPressed;
				quitToMenuButton.pressed += QuitToMenuButtonPressed;
				helpButton.pressed += HelpButtonPressed;
				setupButton.pressed += SetupButtonPressed;
		}

		private void OnDestroy() {
				unpauseButton.pressed -= UnpauseButtonPressed;
				restartButton.pressed -= RestartButtonPressed;
				quitToMenuButton.pressed -= QuitToMenuButtonPressed;
				helpButton.pressed -= HelpButtonPressed;
				setupButton.pressed -= SetupButtonPressed;
		}
	

		void Start() {
	
		}
	
		// Update is called once per frame
		void Update() {
	
		}

		private void UnpauseButtonPressed(QButton button) {
				SniperEngineGUI.instance.PauseOff();
		}

		private void RestartButtonPressed(QButton button) {
				SniperEngineGUI.instance.PauseOff();
				// Reloads the level whose number GameData currently holds, after the pause has
				// been lifted.
				GameData.LoadLevel(GameData.levelNumber);
		}

		private void SetupButtonPressed(QButton button) {
				MenuManager.Instance.OpenMenu("SettingsGame", true);
		}

		private void HelpButtonPressed(QButton button) {
		
		}

		private void QuitToMenuButtonPressed(QButton button) {
				SniperEngineGUI.instance.PauseOff();
				// Loads the scene named by UnitySceneManager.MenuSceneName, again only after
				// PauseOff.
				UnitySceneManager.LoadUnityScene(UnitySceneManager.MenuSceneName);
		}
}
