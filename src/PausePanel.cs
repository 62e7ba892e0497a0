/*
 * Pause-menu buttons. Exit and restart both unpause, hide the game and crosshair GUI and show the
 * loading menu, then load either the menu scene or the current level again. Resume unpauses,
 * restores the crosshair and raises the pause-off event. Setup opens the game settings menu.
 */
using UnityEngine;

public class PausePanel : MonoBehaviour
{
    public Button exit;
    public Button resume;
    public Button restart;
    public Button help;
    public Button setup;

	// Use this for initialization
	void Start ()
	{
        // The handlers are attached in Start rather than Awake, so presses count only after this
        // object has been enabled and run its first frame.
        exit.ButtonUp += (Button obj) => {
            SniperEngineGUI.instance.PauseOff();
            SniperEngineGUI.instance.DisableGUI();
            SniperEngineGUI.instance.DisableCrosshairGUI();
            MenuManager.Instance.OpenMenu("Loading", false);
            UnitySceneManager.LoadUnityScene(UnitySceneManager.MenuSceneName);
        };

        resume.ButtonUp += (Button obj) => {
            SniperEngineGUI.instance.PauseOff();
            SniperEngineGUI.instance.EnableCrosshairGUI();
            GUIEvents.OnPauseOff();
        };

        // Same teardown as exit, but it reloads GameData.levelNumber instead of returning to the
        // menu scene.
        restart.ButtonUp += (Button obj) => {
            SniperEngineGUI.instance.PauseOff();
            SniperEngineGUI.instance.DisableGUI();
            SniperEngineGUI.instance.DisableCrosshairGUI();
            MenuManager.Instance.OpenMenu("Loading", false);
            GameData.LoadLevel(GameData.levelNumber);
        };

        help.ButtonUp += (Button obj) => {
        };

        setup.ButtonUp += (Button obj) => {
            MenuManager.Instance.OpenMenu("SettingsGame", true);
        };
    }

    public void ShowPanel()
    {
        // Raises the pause-on event whenever the panel is shown; resume raises the matching
        // pause-off event.
        GUIEvents.OnPauseOn();
    }
}
