/*
 * Builds the full mission list at startup. When the briefing panel is shown, it picks the mission
 * whose number matches the level parsed from the game settings and fills in its texts. It then
 * reveals only the matching gun, animal and difficulty entries, points the map at the mission's
 * location and slides the briefing in. Missions get their numbers from a static counter in
 * Mission's constructor, so Awake resets that counter before InitMissions runs. The hunt button
 * opens the loading menu and starts a coroutine that loads Conf.level, the value ShowPanel stored,
 * and the shown mission is kept in Conf.currentMission.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class MissionCheckOut : MonoBehaviour
{
    /// <summary>
    /// Lazily finds the active scene instance with FindObjectOfType and caches it. Returns null
    /// while no such object is loaded.
    /// </summary>
    public static MissionCheckOut Ins
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType(typeof(MissionCheckOut)) as MissionCheckOut;
            }
            return instance;
        }
    }

    public exSpriteFont name;
    public exSpriteFont missionNumber;
    public TMPro.TextMeshPro situation_describe;
    public TMPro.TextMeshPro objective_describe;
    public Transform gunsParent;
    /// <summary>
    /// Filled in Awake from gunsParent's children. AddRange appends, so entries assigned in the
    /// inspector stay ahead of the found ones.
    /// </summary>
    public List<GUIItem> listGuns;
    public Transform animalsParent;
    public List<Animals> listAnimals;
    public Transform levelsParent;
    public List<SurvivalLevel> listLevels;
    /// <summary>
    /// Replaced wholesale by InitMissions in Awake, so any inspector contents are discarded.
    /// </summary>
    public List<Mission> listMissions;
    public Button button_hunt;

    public Map map;

    /// <summary>
    /// Moved toward (1000, 0, -3) to hide it and toward (0, 0, -3) to show it.
    /// </summary>
    public GameObject missionBriefing;
    
    /// <summary>
    /// Backing cache for Ins. It stays null until a lookup finds an instance.
    /// </summary>
    private static MissionCheckOut instance = null;

    private void Awake()
    {
        // This must precede InitMissions. Each Mission constructor takes the counter's current
        // value as its number, so resetting the counter makes the first mission 0 again even when
        // this component is created anew.
        Mission.counter_mission = 0;
        InitMissions();

        // The loading menu opens first. The load itself happens in a coroutine that waits two
        // frames before calling GameData.LoadLevel.
        button_hunt.ButtonUp += (obj) =>
        {
            MenuManager.Instance.OpenMenu("Loading", false);
            StartCoroutine("LoadLevelOnNextFrame");
        };

        // GetComponentsInChildren without arguments skips inactive objects, so the collection runs
        // in Awake, before any ShowProper method hides entries. Components on the parents
        // themselves are included too.
        listGuns.AddRange(gunsParent.GetComponentsInChildren<GUIItem>());
        listAnimals.AddRange(animalsParent.GetComponentsInChildren<Animals>());
        listLevels.AddRange(levelsParent.GetComponentsInChildren<SurvivalLevel>());
    }

    private IEnumerator LoadLevelOnNextFrame()
    {
        // let the frame update before calling LoadLevel
        yield return StartCoroutine(ParkingGame.Util.WaitForFrames(2));

        // Avoid loading survival_1 level in non survival mode
        if (Conf.level == 1)
        {
            Conf.level = 0;
        }

        // Conf.level comes from ShowPanel. After the remap above, a briefing for mission 1 shows
        // mission 1's texts but loads level 0.
        GameData.LoadLevel(Conf.level);

        // Waits one more frame after the load call before the coroutine ends.
        yield return StartCoroutine(ParkingGame.Util.WaitForFrames(1));
    }

    private void ShowPanel() // called by MenuManager
    {
        Conf.loadLevel = ParkingGame.Settings.GameSettings.Instance.levelSettings.LevelName;
        // Drops the first five characters of the level name and parses the rest as the level
        // number, so a seven-character name ending in "12" gives 12. A name shorter than five
        // characters makes Remove throw, and a non-numeric remainder makes int.Parse throw a
        // FormatException.
        Conf.level = int.Parse(Conf.loadLevel.Remove(0, 5));
        // The level number serves directly as the mission number, matching the Mission.mission
        // values 0 through 31 assigned in InitMissions.
        ShowMission(Conf.level);
        missionNumber.text = "MISSION " + Conf.level.ToString() + " BRIEFING";

    }
    private void HidePanel() // called by MenuManager
    {
        // Returns the map to its initial state when the briefing closes.
        map.SetInitState();
    }

    private void ShowMission(int number)
    {
        Mission mission = null;
        // A linear search for the first mission with this number. The counter only increments
        // within one InitMissions run, so at most one mission can match.
        foreach (var item in listMissions)
        {
            if (item.mission == number)
            {
                mission = item;
                break;
            }
        }

        // With no match, the texts, the shown entries and Conf.currentMission keep whatever the
        // previous call left, but the briefing animation below still plays.
        if (mission != null)
        {
            // The display name comes from the arena parameters for the mission's location (see
            // InitMissions), not from the mission texts.
            name.text = mission.name;
            situation_describe.text = mission.situation_describe;
            objective_describe.text = mission.objective_describe;
            ShowProperGun(mission);
            ShowProperAnimal(mission);
            map.ShowMapPart(mission.location, 0.5f, 1f);
            ShowProperLevel(mission);

            Conf.currentMission = mission;
        }

        // This runs on every call, found or not, so each showing restarts the hide-then-slide-in
        // sequence.
        StartCoroutine("ShowPanelCoro");
    }


    private IEnumerator ShowPanelCoro()
    {
        // Snaps the briefing away over 0.1 s and waits 0.3 s, which outlasts that move. Then it
        // slides the briefing in over 1 s.
        HideMissionBreifingPanel();
        yield return StartCoroutine(ParkingGame.Util.WaitForSecondsRealTime(0.3f));
        ShowMissionBriefingPanel();
    }

    private void ShowMissionBriefingPanel()
    {
        // Not awaited; ShowPanelCoro ends as soon as this slide has been started.
        StartCoroutine(AnimationContainers.Animator.MoveToRealTime(missionBriefing.transform, new Vector3(0, 0, -3), 1f));
    }

    private void HideMissionBreifingPanel()
    {
        // The hide target lies far along x, at the same y and z as the shown position.
        StartCoroutine(AnimationContainers.Animator.MoveToRealTime(missionBriefing.transform, new Vector3(1000, 0, -3), 0.1f));
    }

    private void ShowProperGun(Mission mission)
    {
        // Shows every gun entry whose item equals the recommended gear and hides the rest. If none
        // match, all guns end up hidden.
        foreach (var item in listGuns)
        {
            if (item.item == mission.recommendedGear)
            {
                item.gameObject.SetActive(true);
            }
            else
            {
                item.gameObject.SetActive(false);
            }
        }
    }

    private void ShowProperLevel(Mission mission)
    {
        // Same pattern, keyed on difficult_level, which InitMissions copied from the arena
        // parameters for the mission's location.
        foreach (var item in listLevels)
        {
            if (item.level == mission.difficult_level)
            {
                item.gameObject.SetActive(true);
            }
            else
            {
                item.gameObject.SetActive(false);
            }
        }
    }

    private void ShowProperAnimal(Mission mission)
    {
        // Same pattern, keyed on animal type. A mission created with EnumAnimals.NoImage shows
        // only entries of that type, if any exist.
        foreach (var item in listAnimals)
        {
            if (item.animalType == mission.animal)
            {
                item.gameObject.SetActive(true);
            }
            else
            {
                item.gameObject.SetActive(false);
            }
        }
    }

    private void InitMissions()
    {
        // A new list is built on each call. Mission's constructor numbers the entries in the order
        // they are added below, so reordering these blocks renumbers the missions and changes
        // which one each level shows.
        listMissions = new List<Mission>();

        // Mission 0. Each block creates the entry and then sets its texts through the last index,
        // which is the entry just added.
        listMissions.Add(new Mission(Locations.LocationJ, Items.ADRENALINE_SHOT, EnumAnimals.NoImage));
        listMissions[listMissions.Count - 1].situation_describe = "Your patrol car was destroyed and you're wounded and stuck in in the middle of Dead Forest. You have limited ammo and you're surrounded by hostile creatures. A rescue team will arrive soon. Try to survive by keeping the animals away from your car.";
        listMissions[listMissions.Count - 1].objective_describe = "Last until the rescue troops arrive.";

        // Mission 1. LoadLevelOnNextFrame loads level 0 in place of level 1, so this briefing can
        // be shown but level 0 is what loads.
        listMissions.Add(new Mission(Locations.LocationJ, Items.SHEPHERD_36, EnumAnimals.LandRover));
        listMissions[listMissions.Count - 1].situation_describe = "Your patrol car was destroyed and you're wounded and stuck in the middle of Dead Forest. You have limited ammo and you are surrounded by hostile creatures. A rescue team will arrive shortly. Try to survive by keeping the animals away from your car.";
        listMissions[listMissions.Count - 1].objective_describe = "Last until the rescue troops arrive.";

        listMissions.Add(new Mission(Locations.LocationJ, Items.VETERAN, EnumAnimals.Deer));
        listMissions[listMissions.Count - 1].situation_describe = "In a relatively safe zone, 3 infected deer have been spotted. The animals are in an initial transformation phase, so they can make a good sample for studying the source of the disease. Take down the infected animals and gather samples for further analysis.";
        listMissions[listMissions.Count - 1].objective_describe = "Shoot down the 3 deer.";

        listMissions.Add(new Mission(Locations.LocationJ, Items.ANGEL_KING, EnumAnimals.Stag));
        listMissions[listMissions.Count - 1].situation_describe = "It looks like there are more infected deer in this same territory, male ones also this time. Even though the transformation has already occurred, the animals are still herding. Unfortunately we need to shoot down all of them.";
        listMissions[listMissions.Count - 1].objective_describe = "Shoot 6 animals.";

        // Missions sharing a location, such as LocationF here, also share the name and difficulty
        // filled in at the end of this method.
        listMissions.Add(new Mission(Locations.LocationF, Items.BLACK_FALCON, EnumAnimals.Boar));
        listMissions[listMissions.Count - 1].situation_describe = "One of our patrol cars reports a large herd of boars. They managed to deal with most of them, but they're out of ammo and some boars are still running free attacking the car. One is exceptionally big and aggressive. We need someone to assist immediately and exterminate the remaining boars. They're way too close to the wall.";
        listMissions[listMissions.Count - 1].objective_describe = "Eliminate 5 boars, protect patrol car.";

        listMissions.Add(new Mission(Locations.LocationG, Items.SCREAMER_10, EnumAnimals.Stag));
        listMissions[listMissions.Count - 1].situation_describe = "You've received a call for help over the radio. Probably some civilian gained access to the park and got trapped in the derelict building in the gamma sector. This area is swarming with deadly creatures. Extract the civilian and get out of there ASAP!";
        listMissions[listMissions.Count - 1].objective_describe = "Kill all the creatures chasing you.";

        listMissions.Add(new Mission(Locations.LocationF, Items.SPIDER_A3, EnumAnimals.Wolf));
        listMissions[listMissions.Count - 1].situation_describe = "At the eastern gate, we've noticed a pack of wolves. They're roaming around the gate and they were trying to force it when our patrols were leaving the park. We must get rid of them asap. Nothing can go past the wall. There's a strange weather anomaly taking place at this zone so you'd better wear something warm.";
        listMissions[listMissions.Count - 1].objective_describe = "Kill 7 wolves.";

        listMissions.Add(new Mission(Locations.LocationF, Items.GRIZZLY, EnumAnimals.Bear));
        listMissions[listMissions.Count - 1].situation_describe = "We've lost contact with one of our patrol cars. In their last report, they mentioned a close encounter with a large animal - most likely a bear. Rescue team is on its way. All units in the region of the north-western gate in the FOXTROT zone report.";
        listMissions[listMissions.Count - 1].objective_describe = "Protect the patrol car for 2 minutes and eliminate all bears.";

        listMissions.Add(new Mission(Locations.LocationF, Items.SPEAR, EnumAnimals.Beaver));
        listMissions[listMissions.Count - 1].situation_describe = "We have a critical situation. A bunch of beavers is attacking our rangers. They're very combative and they're attacking in groups. We need someone to exterminate the whole gang located next to the water reservoir.";
        listMissions[listMissions.Count - 1].objective_describe = "Exterminate 10 beavers.";

        listMissions.Add(new Mission(Locations.LocationD, Items.BLACK_WIDOW, EnumAnimals.NoImage));
        listMissions[listMissions.Count - 1].situation_describe = "A stranger you saved earlier passed on an information about a place that probably contains the remainings of the lost scientific expedition.  It's most likely located in the center of the park. You don't have the necessary permissions to get into that region, so you must go under cover of darkness.  Unfortunately, halfway through, your car breaks down.";
        listMissions[listMissions.Count - 1].objective_describe = "Cover your colleague while he fixes the car.";

        listMissions.Add(new Mission(Locations.LocationD, Items.BREAKER_12, EnumAnimals.NoImage));
        listMissions[listMissions.Count - 1].situation_describe = "You found a very old car wreck in the middle of the forest. It might have something to do with the expedition.";
        listMissions[listMissions.Count - 1].objective_describe = "Cover your colleague while he searches the car wreck.";

        listMissions.Add(new Mission(Locations.LocationC, Items.BETTY_50, EnumAnimals.NoImage));
        listMissions[listMissions.Count - 1].situation_describe = "Somehow you managed to escape death by an inch. You decide to collect better gear and try once again. To do that you'll have to accept the toughest and riskiest hunting jobs available. Your new friend decided to help you as a co-driver.";
        listMissions[listMissions.Count - 1].objective_describe = "Hunt down a creature that was described by the remaining eyewitnesses as a huge white unicorn.";

        listMissions.Add(new Mission(Locations.LocationF, Items.IRON_STORM, EnumAnimals.Unicorn));
        listMissions[listMissions.Count - 1].situation_describe = "You managed to hunt and retrieve a unicorn sample, but now a huge pack of unicorns is attacking you, seeking revenge. Run for your life!";
        listMissions[listMissions.Count - 1].objective_describe = "Survive the attack.";

        listMissions.Add(new Mission(Locations.LocationH, Items.BLACK_WIDOW, EnumAnimals.Zombie));
        listMissions[listMissions.Count - 1].situation_describe = "Accidentally you found a large zombie habitat in the premises of the park. It's too late to get away. Now it's you or them...";
        listMissions[listMissions.Count - 1].objective_describe = "Kill 100 zombies.";

        listMissions.Add(new Mission(Locations.LocationB, Items.SHEPHERD_36, EnumAnimals.Lagomorph));
        listMissions[listMissions.Count - 1].situation_describe = "You got a call over the radio. Science crew working in the center of the park has been attacked by a large group of infected humans. There's also a report of some unknown venomous creature so be carefull.  Almost all bodyguards and some scientists are dead. The rest took cover in an old gas station, next to the road going across the park. Air assistance has been sent, but without your help it may be too late.";
        listMissions[listMissions.Count - 1].objective_describe = "Protect the gas station for 2 minutes.";

        listMissions.Add(new Mission(Locations.LocationG, Items.SPEAR, EnumAnimals.NoImage));
        listMissions[listMissions.Count - 1].situation_describe = "Your task is to clear the given location before the research team arrives.";
        listMissions[listMissions.Count - 1].objective_describe = "Kill all attacking creatures.";

        listMissions.Add(new Mission(Locations.LocationG, Items.IRON_STORM, EnumAnimals.Bloodger));
        listMissions[listMissions.Count - 1].situation_describe = "During a patrol, you've encountered a totally new type of beast. It attacks from the distance with a caustic substance. Don't let it get close to you.";
        listMissions[listMissions.Count - 1].objective_describe = "Kill all 5 creatures within 20 seconds.";

        listMissions.Add(new Mission(Locations.LocationC, Items.BETTY_50, EnumAnimals.Stag));
        listMissions[listMissions.Count - 1].situation_describe = "We have received an intel describing a large group of infected animals that are trying to force the north - eastern gate. Don't let it happen.";
        listMissions[listMissions.Count - 1].objective_describe = "Eliminate infected animals.";

        listMissions.Add(new Mission(Locations.LocationD, Items.BREAKER_12, EnumAnimals.Cerberus));
        listMissions[listMissions.Count - 1].situation_describe = "Our scouts have identified an enormous wolf in the delta zone. Because of its size, sheer aggression and rarity, anyone who somehow manages to get some samples of it will be paid double money.";
        listMissions[listMissions.Count - 1].objective_describe = "Hunt Cerberus down.";

        listMissions.Add(new Mission(Locations.LocationC, Items.ANGEL_KING, EnumAnimals.NoImage));
        listMissions[listMissions.Count - 1].situation_describe = "Your vehicle has broken down. You're being watched. Fend off any attacks, save your ammo and wait on the road until help arrives.";
        listMissions[listMissions.Count - 1].objective_describe = "Hold your position until the rescue team arrives.";

        listMissions.Add(new Mission(Locations.LocationE, Items.CRAWLER_A4, EnumAnimals.ManBearPig));
        listMissions[listMissions.Count - 1].situation_describe = "An unidentified creature is ravaging an area close to the center of the park. The reports of destroyed vehicles are flooding in. Anyone who can hunt it down and extract the necessary samples will be rewarded generously.";
        listMissions[listMissions.Count - 1].objective_describe = "Get rid of the mysterious creature.";

        listMissions.Add(new Mission(Locations.LocationE, Items.IRON_STORM, EnumAnimals.NoImage));
        listMissions[listMissions.Count - 1].situation_describe = "We're facing a very difficult situation. One of the gates is broken and cannot be closed. The repair team is on its way but a large group of animals is approaching the wall. You have to do everything you can to prevent their escape.";
        listMissions[listMissions.Count - 1].objective_describe = "Protect the gate against attacking animals for 3 minutes.";

        listMissions.Add(new Mission(Locations.LocationC, Items.SPEAR, EnumAnimals.Bloodger));
        listMissions[listMissions.Count - 1].situation_describe = "On your way back from the patrol, you're confronted with 5 bloodgers. You only have 5 bullets left. You need to take them down from the distance. One shot - one kill.";
        listMissions[listMissions.Count - 1].objective_describe = "Kill 5 bloodgers.";

        listMissions.Add(new Mission(Locations.LocationI, Items.BETTY_50, EnumAnimals.Wolf));
        // The \n starts a new line in the TextMeshPro field, putting the TIP on a line of its own.
        listMissions[listMissions.Count - 1].situation_describe = "This task is unusual. We managed to place geolocators on the backs of a few of the infected boars. There's also a bunch of highly mutated wolves that need to be taken care of. Make sure you don't kill the boars as we need to follow their routes in the Park.\nTIP: Use baits to keep the boars off!";
        listMissions[listMissions.Count - 1].objective_describe = "Eliminate wolves, spare the boars.";

        listMissions.Add(new Mission(Locations.LocationI, Items.HARRIS_HEAVY_50, EnumAnimals.Unicorn));
        listMissions[listMissions.Count - 1].situation_describe = "We've located a group of unicorns in one of the most dangerous parts of the Park. They're heading towards the western gate and will try to penetrate it. All units respond!";
        listMissions[listMissions.Count - 1].objective_describe = "Kill 6 unicorns, don't let them escape.";

        listMissions.Add(new Mission(Locations.LocationE, Items.JASON_45, EnumAnimals.Lagomorph));
        listMissions[listMissions.Count - 1].situation_describe = "A bunch of lagomorphs has been detected by the north gate's sensors. These are exceptionally dangerous due to their ability to perform high jumps. Take care of them before they get too close to the gate.";
        listMissions[listMissions.Count - 1].objective_describe = "Kill 10 lagomorphs within 60 seconds.";

        listMissions.Add(new Mission(Locations.LocationF, Items.HAMMER, EnumAnimals.Boulder));
        listMissions[listMissions.Count - 1].situation_describe = "In the vicinity of the eastern gate, we've noticed some extraordinary seismic activity. Whoever finds its source will be paid double rate. We treat this case as priority, as those shocks can weaken the wall's structure.\nTIP: Aim for the body, use strong baits.";
        listMissions[listMissions.Count - 1].objective_describe = "Find the source of the shocks. If possible, get some samples.";

        listMissions.Add(new Mission(Locations.LocationB, Items.HARRIS_HEAVY_50, EnumAnimals.Deergantua));
        listMissions[listMissions.Count - 1].situation_describe = "We have an emergency. A Forest Guard found one of our patrol cars wrecked next to the southern gate. The only survivor is a man that obviously must have lost his senses out of fear. We've doubled the patrols but every soul is needed to strengthen the defences and kill the mysterious monster.\nTIP: Use traps, aim for the corpse.";
        listMissions[listMissions.Count - 1].objective_describe = "Kill the mysterious animal.";

        listMissions.Add(new Mission(Locations.LocationE, Items.BETTY_50, EnumAnimals.NoImage));
        listMissions[listMissions.Count - 1].situation_describe = "Another accident in the park. A TV helicopter filming feature about the situation containment within the park, had an emergency landing in a very dangerous area. All units are asked for support.";
        listMissions[listMissions.Count - 1].objective_describe = "Protect the helicopter for 5 minutes.";

        listMissions.Add(new Mission(Locations.LocationA, Items.HARRIS_HEAVY_50, EnumAnimals.NoImage));
        listMissions[listMissions.Count - 1].situation_describe = "Under the cover of night, you're setting out for the search of the source of these mutations. On your way there, you're surrounded by a group of aggressive animals. It looks like they were desperately trying to stop you from getting to your destination.";
        listMissions[listMissions.Count - 1].objective_describe = "Kill the attacking creatures.";

        listMissions.Add(new Mission(Locations.LocationA, Items.HAMMER, EnumAnimals.NoImage));
        listMissions[listMissions.Count - 1].situation_describe = "You already know where to look for the source of mutations and you're equipped with a device that can help you solve the riddle. You better prepare your heaviest gear, because things can turn nasty.";
        listMissions[listMissions.Count - 1].objective_describe = "Switch on the device and protect it for 4 minutes.";

        // Mission 31, the last. With Items.NONE, ShowProperGun shows only gun entries whose item
        // is also NONE.
        listMissions.Add(new Mission(Locations.LocationA, Items.NONE, EnumAnimals.NoImage));
        listMissions[listMissions.Count - 1].situation_describe = "The device is active... Let's see if it was worth the effort...";
        listMissions[listMissions.Count - 1].objective_describe = "Try to survive.";

        // Name and difficulty are looked up from the mission's location, so missions with the same
        // location show the same name and level. This needs Survival.Ins to be available when
        // Awake runs.
        foreach (var item in listMissions)
        {
            item.name = Survival.Ins.FindArenaParameters(item.location).name;
            item.difficult_level = Survival.Ins.FindArenaParameters(item.location).level;
        }

    }
}

public class Mission
{
    /// <summary>
    /// Shared by all missions. It holds the number the next constructed Mission will take.
    /// </summary>
    public static int counter_mission = 0;

    public Locations location;
    public Items recommendedGear;
    public EnumAnimals animal;
    public string name;
    public int difficult_level;
    /// <summary>
    /// The initial value 1 is always overwritten by the constructor.
    /// </summary>
    public int mission = 1;
    public string situation_describe = string.Empty;
    public string objective_describe = string.Empty;

    public Mission(Locations location, Items recommendedGear, EnumAnimals animal)
    {
        this.location = location;
        this.recommendedGear = recommendedGear;
        this.animal = animal;
        // Post-increment: this mission takes the current count and the counter moves on. After a
        // reset, the first mission is therefore 0, the second 1, and so on.
        this.mission = counter_mission++;
    }
}
