/*
 * Turns menu start events into level loads: a mission loads by its level number, and survival
 * loads level 100 plus the location's enum value.
 */
using UnityEngine;

public class MenuConnector : MonoBehaviour
{

	// Use this for initialization
    void Awake()
    {
        // Removing first keeps this instance's handlers from being attached twice if Awake runs
        // again.
        GUIEvents.eventStartMission -= HandleeventStartMission;
        GUIEvents.eventStartSurvival -= HandleeventStartSurvival;

        GUIEvents.eventStartMission += HandleeventStartMission;
        GUIEvents.eventStartSurvival += HandleeventStartSurvival;
    }

    void HandleeventStartMission(int level)
    {
       GameData.LoadLevel(level);
    }


    void HandleeventStartSurvival(Locations loc)
    {
        GameData.LoadLevel(100 + (int)loc);
    }

    void OnDestroy()
    {
        GUIEvents.eventStartSurvival -= HandleeventStartSurvival;
        GUIEvents.eventStartMission -= HandleeventStartMission;
    }

}
