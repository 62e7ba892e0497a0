/*
 * Runs a story panel where the player pages through story entries up to an unlocked index saved in
 * PlayerPrefs under "storyUnlock". Awake stores the component in the static instance field. Start
 * reads the saved index, tints the indicators and wires next/back buttons that move a current page
 * within zero and that index. UnlockStory maps a finished level to a story number, raises the
 * saved index only when it grows, and retints the indicators. ShowStory activates the matching
 * indicator and story object and hides the back or next button at either end.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;


public class Story : MonoBehaviour
{
    public Button next;
    public Button back;
    public List<GameObject> listIndicators;
    public List<exSprite> listUnlockedIndicators;
    public List<GameObject> listStorys;
    /// <summary>
    /// Highest unlocked story index; it sets which indicators show full opacity and caps paging.
    /// </summary>
    int counterUnlock;


    public static Story instance;
    /// <summary>
    /// Current page index, starting at 0.
    /// </summary>
    private int story;

    /// <summary>
    /// Zuordnung der Leven Nummer zur unlock story nummer
    /// </summary>
    private Dictionary<int, int> levelNumberToStoryNumber = new Dictionary<int, int>()
    {
        {1,1},
        {2,1},
        {3,1},
        {4,2},
        {5,3},
        {6,3},
        {7,3},
        {8,3},
        {9,4},
        {10,5},
        {11,5},
        {12,6},
        {13,6},
        {14,7},
        {15,7},
        {16,7},
        {17,7},
        {18,7},
        {19,7},
        {20,8},
        {21,8},
        {22,8},
        {23,8},
        {24,8},
        {25,8},
        {26,9},
        {27,9},
        {28,10},
        {29,11},
        {30,11},
        {31,12},

    };


    /// <summary>
    /// Defaults to 0 when nothing is saved, so index 0 always counts as unlocked.
    /// </summary>
    private int GetUnlockStory()
    {
        return PlayerPrefs.GetInt("storyUnlock", 0);
    }

    private void Awake()
    {
        instance = this;
    }

    private void Start()
    {
        counterUnlock = GetUnlockStory();



        listUnlockedIndicators = new List<exSprite>();
        for (int i = 0; i < listIndicators.Count; i++)
        {
            // The tint goes on the exSprite of each indicator's parent, not on the indicator
            // itself.
            listUnlockedIndicators.Add(listIndicators[i].transform.parent.GetComponent<exSprite>());
            // With counterUnlock 2, indices 0 to 2 are opaque and the rest drop to 0.4 alpha.
            if (i <= counterUnlock)
            {
                listUnlockedIndicators[i].color = new Color(1, 1, 1, 1f);
            }
            else
            {
                listUnlockedIndicators[i].color = new Color(1, 1, 1, 0.4f);
            }
        }
        next.ButtonUp += delegate
        {
            story += 1;
            // At story 2 with counterUnlock 2, pressing next leaves story at 2 and just redraws
            // it.
            story = Mathf.Clamp(story, 0, counterUnlock);
            ShowStory(story);
        };
        back.ButtonUp += delegate
        {
            story -= 1;
            story = Mathf.Clamp(story, 0, counterUnlock);
            ShowStory(story);
        };
    }

    /// <summary>
    /// Redraws the current page without moving it.
    /// </summary>
    void ShowPanel()
    {
        ShowStory(story);
    }

    /// <summary>
    /// Schaltet die Story für jedes Erreichte Level frei
    /// </summary>
    public void UnlockStory(int levelNumber)
    {
        // Reported only for level 31, before the map lookup.
        if (levelNumber == 31 && !PluginManager.IsAchievementReached("Storyteller"))
        {
            PluginManager.ReportAchievement("Storyteller", 100);
        }

        if (levelNumberToStoryNumber.ContainsKey(levelNumber))
        {
            counterUnlock = levelNumberToStoryNumber[levelNumber];
            // Keeps the stored value from going down: replaying level 4 after reaching story 7
            // leaves 7 saved.
            if (GetUnlockStory() < counterUnlock)
                PlayerPrefs.SetInt("storyUnlock", counterUnlock);
        }

        // Reread the saved value, because the map lookup may have lowered counterUnlock when an earlier
        // level is replayed. Only the stored maximum should drive the indicators.
        counterUnlock = GetUnlockStory();
        // Start filled this list already, so it is emptied before refilling to avoid duplicates.
        listUnlockedIndicators.Clear();
        for (int i = 0; i < listIndicators.Count; i++)
        {
            listUnlockedIndicators.Add(listIndicators[i].transform.parent.GetComponent<exSprite>());
            if (i <= counterUnlock)
            {
                listUnlockedIndicators[i].color = new Color(1, 1, 1, 1f);
            }
            else
            {
                listUnlockedIndicators[i].color = new Color(1, 1, 1, 0.4f);
            }
        }
    }

    private void ShowStory(int storyNumber)
    {
        for (int i = 0; i < listIndicators.Count; i++)
        {
            if (i == storyNumber)
            {
                listIndicators[i].SetActive(true);
            }
            else
            {
                listIndicators[i].SetActive(false);
            }
            // Story 0 hides back; the last index of listStorys hides next; other pages show both.
            if (storyNumber == 0)
            {
                back.gameObject.SetActive(false);
            }
            else if (storyNumber == listStorys.Count - 1)
            {
                next.gameObject.SetActive(false);
            }
            else
            {
                back.gameObject.SetActive(true);
                next.gameObject.SetActive(true);
            }
        }


        // Only the entry at storyNumber stays active; every other story object is hidden.
        for (int i = 0; i < listStorys.Count; i++)
        {
            if (i == storyNumber)
            {
                listStorys[i].SetActive(true);
            }
            else
            {
                listStorys[i].SetActive(false);
            }
        }
    }
}
