/*
 * Turns the Escape key, the Menu key and the active input device's Action2 or Command press into a
 * single "back" action, handled at most once per second. HandleBackButton reads the current menu,
 * popup, scene, tutorial flag and gameplay events from shared singletons and picks one response:
 * ignore the press, go back a menu, close a popup or the pause menu, skip a cinematic, toggle
 * pause, or ask to exit. The exit question goes through PluginManager's native popup. Its click
 * event is subscribed just before the popup is shown and removed on the first click, which either
 * quits or unpauses the level. RemotePrefs are saved when the app is paused and after each
 * exit-popup answer.
 */
using System.Linq;
using InputManagement;
using PluginAgents;
using UnityEngine;
using ParkingGame.Gameplay;

public class BackButtonHandler : MonoBehaviour
{
    private readonly string closeGamePopupTitle = "Exit Game";
    private readonly string closeGamePopupText = "Do you want to exit the game?";
    private readonly string[] closeGamePopupButtons = new string[] { "YES", "NO" };
    private readonly string pauseMenuName = "Pause";
    private readonly string settingsMenuName = "Settings";
    /// <summary>
    /// Popups whose names appear here stay open when back is pressed over them.
    /// </summary>
    private readonly string[] ignoredPopups = new string[] { "DrivePopup", "BackgroundMenu" };

    /// <summary>
    /// Minimum gap in seconds between two handled back presses.
    /// </summary>
    float timeBetweenTaps = 1f;
    /// <summary>
    /// Time of the last handled press. It starts at zero, so presses in the first second after
    /// startup are also ignored.
    /// </summary>
    float lastKeyDownTime;
    Animator cameraAnim;

    void Start()
    {
        // The animator is optional; without a "CameraAnim" object, the "Menu" trigger steps below
        // are skipped.
        GameObject cameraGO = GameObject.Find("CameraAnim");
        if (cameraGO != null)
        {
            cameraAnim = cameraGO.GetComponent<Animator>();
        }
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape) ||
            Input.GetKeyDown(KeyCode.Menu) ||
            ((InputManager.ActiveDevice != null) && (InputManager.ActiveDevice.Action2WasPressed || InputManager.ActiveDevice.CommandWasPressed)))
        {
            // Real time keeps counting regardless of Time.timeScale, so the debounce also works
            // while gameplay is paused. For example, a press handled at 10.0 s blocks one at 10.6
            // s (a gap of 0.6) but allows one at 11.2 s.
            if (Time.realtimeSinceStartup - lastKeyDownTime < timeBetweenTaps)
            {
                return;
            }

            HandleBackButton();
        }
    }

    void OnApplicationPause(bool pause)
    {
        // save RemotePrefs on every pause
        if (pause)
        {
            RemotePrefsAgent.Save();
        }
    }

    void HandleBackButton()
    {
        // The time is stamped before any early return below, so even a press that is ignored on an
        // end screen restarts the one-second window.
        lastKeyDownTime = Time.realtimeSinceStartup;

        if (MenuManager.Instance.CurrentMenu != null)
        {
            // Result and death screens swallow the back press entirely.
            if (MenuManager.Instance.CurrentMenu.name == "EndScreen" ||
                MenuManager.Instance.CurrentMenu.name == "SurvivalEndScreen" ||
                MenuManager.Instance.CurrentMenu.name == "MissionSuccess" ||
                MenuManager.Instance.CurrentMenu.name == "DiedScreen" ||
                MenuManager.Instance.CurrentMenu.name == "DiedScreen2")
            {
                return;
            }
        }
        if (MenuManager.Instance.CurrentMenu != null && MenuManager.Instance.CurrentMenu.name == "Help" && PictureZoom.instance != null)
        {
            // While a help picture is zoomed, the press does nothing; otherwise it closes Help.
            if (PictureZoom.zoomed)
                return;
            else
            {
                MenuManager.Instance.CloseMenu("Help");
                return;
            }
        }
        // With WasTutorial false, back asks to exit in the menu scene and does nothing in any
        // other scene. With it true, the navigation rules below apply in every scene.
        if (UnitySceneManager.CurrentSceneEquals(UnitySceneManager.MenuSceneName) && !GameData.WasTutorial)
        {
            OpenCloseGamePopup();
        }
        else
        {
            if (!GameData.WasTutorial)
                return;

            // Menu-stack navigation applies only when no popup is on top or the popup is an
            // independent window. It also needs more than one window in the cycle and a current
            // menu other than pause.
            if (MenuManager.Instance.CurrentPopupMenu == null || MenuManager.Instance.CurrentPopupMenu.windowType == MenuWindowType.IndependentWindow)
            {
                if (MenuManager.Instance.WindowsInCycle > 1 && MenuManager.Instance.CurrentMenu.name != pauseMenuName)
                {
                    // In Survival, an open briefing panel is closed back to the main survival
                    // panel instead of leaving the menu.
                    if (MenuManager.Instance.CurrentMenu.name == "Survival" && Survival.Ins.briefingPanelIsOpen)
                    {
                        MenuManager.Instance.CloseMenu("SurvivalBriefing");
                        Survival.Ins.ShowPanel();
                    }
                    else
                    {
                        if (cameraAnim != null)
                        {
                            cameraAnim.SetTrigger("Menu");
                        }

                        MenuManager.Instance.GoBack();
                    }
                    return;
                }
            }

            // A non-pause popup is closed. Store and Equip popups, matched by substring, are
            // instead left with GoBack and the camera's "Menu" trigger.
            if (MenuManager.Instance.CurrentPopupMenu != null && MenuManager.Instance.CurrentPopupMenu.name != pauseMenuName)
            {
                if (MenuManager.Instance.CurrentPopupMenu != null && MenuManager.Instance.CurrentPopupMenu.name == "CommonEmergencyEvacuation")
                {
                    SniperEngineGUI.instance.PauseOff();
                    SniperEngineGUI.instance.EnableCrosshairGUI();
                    GUIEvents.OnPauseOff();
                    MenuManager.Instance.CloseMenu("CommonEmergencyEvacuation");
                    return;
                }
                if (MenuManager.Instance.CurrentPopupMenu.name.Contains("Store") || MenuManager.Instance.CurrentPopupMenu.name.Contains("Equip"))
                {
                    if (cameraAnim != null)
                    {
                        cameraAnim.SetTrigger("Menu");
                    }

                    MenuManager.Instance.GoBack();
                }
                else if (CrashHandling.Instance == null || !CrashHandling.Instance.IsHandlingCrash)
                {
                    if (!ignoredPopups.Any(x => x == MenuManager.Instance.CurrentPopupMenu.name))
                    {
                        MenuManager.Instance.CloseMenu(MenuManager.Instance.CurrentPopupMenu);
                    }
                }
            }
            else
            {
                // Reached with no popup open or with the pause popup on top.
                var pauseMenu = MenuManager.Instance.GetMenu(pauseMenuName);
                if (GameEventsManager.instance != null && GameEventsManager.instance.ongoingEvents.Count > 0)
                {
                    foreach (var ev in GameEventsManager.instance.ongoingEvents)
                    {
                        // A running cinematic event is skipped by ending its animation, and
                        // nothing else happens for that press.
                        if (ev.GetType() == typeof(GameEventPlayCinematic))
                        {
                            AnimationEventReciver.Instance.animationEnd();
                            return;
                        }
                    }
                    // While events are ongoing, back is ignored until timeFromStart passes two
                    // seconds.
                    if (SniperEngineGUI.instance.timeFromStart > 2.0f)
                    {
                        if (MenuManager.Instance.CurrentMenu != null && MenuManager.Instance.CurrentMenu.name == "CommonEmergencyEvacuation")
                        {
                            SniperEngineGUI.instance.PauseOff();
                            SniperEngineGUI.instance.EnableCrosshairGUI();
                            GUIEvents.OnPauseOff();
                            MenuManager.Instance.CloseMenu("CommonEmergencyEvacuation");
                        }
                        else if (MenuManager.Instance.CurrentPopupMenu != null && MenuManager.Instance.CurrentPopupMenu.name == "CommonEmergencyEvacuation")
                        {
                            SniperEngineGUI.instance.PauseOff();
                            SniperEngineGUI.instance.EnableCrosshairGUI();
                            GUIEvents.OnPauseOff();
                            MenuManager.Instance.CloseMenu("CommonEmergencyEvacuation");
                        }
                        else
                        {
                            // With no evacuation window open, back goes to the game's pause
                            // toggle.
                            SniperEngineGUI.instance.PauseButtonPressedBackButton();
                        }

                    }
                }
                else
                {
                    var pauseMenu2 = MenuManager.Instance.GetMenu(pauseMenuName);
                    // Opening counts as open, so a press during the pause menu's open animation
                    // closes it.
                    if (pauseMenu2 != null && (pauseMenu2.CurrentMenuState == MenuWindow.MenuState.Open || pauseMenu2.CurrentMenuState == MenuWindow.MenuState.Opening))
                    {
                        MenuManager.Instance.CloseMenu(pauseMenuName);
                    }
                    else
                    {
                        // Without ongoing events and without the pause menu, back asks to exit.
                        OpenCloseGamePopup();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Opens the pause menu in the game scene if it is closed, or the settings menu in the menu
    /// scene.
    /// </summary>
    void HandleMenuButton()
    {
        if (UnitySceneManager.CurrentSceneEquals(UnitySceneManager.GameSceneName))
        {
            var pauseMenu = MenuManager.Instance.GetMenu(pauseMenuName);
            if (pauseMenu.CurrentMenuState == MenuWindow.MenuState.Closed)
            {
                MenuManager.Instance.OpenMenu(pauseMenuName, true);
            }
        }
        else if (UnitySceneManager.CurrentSceneEquals(UnitySceneManager.MenuSceneName))
        {
            MenuManager.Instance.OpenMenu(settingsMenuName, true);
        }
    }

    void OpenCloseGamePopup()
    {
        // Subscribed per popup and removed by the handler on the first click, so one answer runs
        // one callback.
        PluginManager.PopupButtonClickEvent += HandlePluginManagerPopupButtonClickEvent;

        if (ParkingGame.Gameplay.GameManager.Instance != null)
        {
            // The level is paused while the question is shown; any answer other than the first
            // button resumes it.
            ParkingGame.Gameplay.GameManager.Instance.PauseLevel(true);
        }

        PluginManager.ShowPopup(closeGamePopupTitle, closeGamePopupText, closeGamePopupButtons);
    }

    void HandlePluginManagerPopupButtonClickEvent(string value)
    {
        PluginManager.PopupButtonClickEvent -= HandlePluginManagerPopupButtonClickEvent;

        // Saved before quitting or resuming, so prefs are persisted whichever button is clicked.
        RemotePrefsAgent.Save();

        // Only the first button label, "YES", quits.
        if (value == closeGamePopupButtons[0])
        {
            Application.Quit();
        }
        else if (ParkingGame.Gameplay.GameManager.Instance != null)
        {
            ParkingGame.Gameplay.GameManager.Instance.PauseLevel(false);
        }
    }
}
