/*
 * Builds the scripted enemy waves for survival levels 100 to 109, picked by the static
 * GameData.levelNumber. For each level, SetupSurvivalLevel calls SetupLevel, asks
 * GameEventsManager.instance for spawn, kill-goal, aggro and survival events, and wires them into
 * a graph by adding events to other events' eventsToStartAtComplete lists. Many chains close into
 * loops, where the last event of a wave lists the events that began it. All creation and wiring
 * happens before the first StartEvent call. A few events per level are started directly, and the
 * others wait in the lists of earlier events. Any other level number logs an error and builds
 * nothing.
 */
using UnityEngine;

/// <summary>
/// Adds no fields of its own; its one method is static and reads the level number that GameData
/// holds, so no instance is needed to build a level.
/// </summary>
public class GameDataSurvival : GameData
{
    /// <summary>
    /// Empty constructor. SetupSurvivalLevel is static, so nothing here has to run before a level
    /// is built.
    /// </summary>
    public GameDataSurvival()
    {
    }
    /// <summary>
    /// Every case follows the same order: SetupLevel, create eventStart, create the numbered
    /// events, fill the eventsToStartAtComplete lists, then call StartEvent on eventStart and on
    /// the chain heads. If an event were started before its list was filled, it would begin with
    /// some of its follow-ups missing, so new links belong above the StartEvent block of their
    /// case.
    /// </summary>
    public static void SetupSurvivalLevel()
    {
        // Only 100 through 109 have scripts. Any other value falls to default, which logs and
        // returns without calling SetupLevel or creating events.
        switch (GameData.levelNumber)
        {
            // Level 100 runs four loops side by side: zombies alternating with ducks, deer leading
            // to Deergantua, beavers, and a boulder tied to kills of anything but zombies.
            case 100:
                // Unity's Random.Range with int arguments excludes the upper bound, so the first
                // SetupLevel argument is 0, 1 or 2, drawn anew each time a level is set up. All
                // ten cases open with this same call, including the 4f and the one-element
                // WeatherEffect.RANDOM array.
                SetupLevel(UnityEngine.Random.Range(0, 3), 4f, new[] { WeatherEffect.RANDOM});
                {
                    // The braces after SetupLevel give each case its own scope; all switch
                    // sections share one block, so without them eventStart and the ge_t names
                    // declared here would clash with the same names in the other cases. eventStart
                    // takes no arguments, is started first and is never added to or given any
                    // list, here or in the other cases.
                    GameEvent eventStart = GameEventsManager.instance.CreateSurvivalModeEvent();
                    // ge_t0 is the zombie-phase gate. It is started directly and listed again by
                    // ge_t9, so each pass of the zombie and duck loop begins with this 70f
                    // survival event.
                    GameEvent ge_t0 = GameEventsManager.instance.CreateSurvivalModeEvent(70f, false);

                    #region first batch
                    // ge_t1 waits for 15 zombie kills and is the only event that lists ge_t8, the
                    // 60f survival event that opens the duck phase, so the duck phase depends on
                    // this count alone.
                    GameEvent ge_t1 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 15, "zombie", false);
                    GameEvent ge_t2 = GameEventsManager.instance.CreateSpawnEnemiesEvent("zombie", 4, true);

                    // The zombie supply is topped up by kill goals. ge_t2 spawns 4, then ge_t3 (2
                    // kills) and ge_t5, ge_t6 and ge_t7 (3 kills each) each list ge_t4, which
                    // spawns 3 more. If every listed spawn runs, 4 + 4 × 3 = 16 zombies appear
                    // against ge_t1's 15.
                    GameEvent ge_t3 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 2, "zombie", false);
                    GameEvent ge_t4 = GameEventsManager.instance.CreateSpawnEnemiesEvent("zombie", 3, true);

                    // ge_t5 to ge_t7 are separate objects with identical arguments. Each is listed
                    // only by the goal before it (ge_t3 to ge_t5 to ge_t6 to ge_t7), so they form
                    // a chain of 3-kill steps rather than one shared goal.
                    GameEvent ge_t5 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 3, "zombie", false);
                    GameEvent ge_t6 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 3, "zombie", false);
                    GameEvent ge_t7 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 3, "zombie", false);

                    // ge_t8 sits between the zombie and duck phases and lists three duck events at
                    // once: the 8-kill goal, the first spawn and the 4-kill goal.
                    GameEvent ge_t8 = GameEventsManager.instance.CreateSurvivalModeEvent(60f, false);

                    // Duck phase: ge_t9 needs 8 duck kills and lists ge_t0, closing the loop back
                    // to zombies. ge_t10 spawns 4 duckFinal and is listed by both ge_t8 and
                    // ge_t11, so 4 + 4 = 8 ducks can appear for ge_t9's 8.
                    GameEvent ge_t9 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 8, "duck", false);
                    GameEvent ge_t10 = GameEventsManager.instance.CreateSpawnEnemiesEvent("duckFinal", 4, true);

                    GameEvent ge_t11 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 4, "duck", false);
                    // Deer loop: ge_t12 spawns 5 deerFinal. It is started directly on the first
                    // pass and listed by ge_t18 on later passes, together with both deer goals.
                    GameEvent ge_t12 = GameEventsManager.instance.CreateSpawnEnemiesEvent("deerFinal", 5, false);

                    // ge_t13 (1 deer) leads to ge_t15, the aggro event for deer. ge_t14 (5 deer)
                    // leads to the first Deergantua spawn ge_t16 and its kill goal ge_t17.
                    GameEvent ge_t13 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 1, "deer", false);
                    GameEvent ge_t14 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 5, "deer", false);

                    GameEvent ge_t15 = GameEventsManager.instance.CreateAggroEvent(GameEventAggro.AggroMode.SELECTED_TYPE, "deer");

                    // ge_t16 and ge_t19 spawn with the same key but are reached by different
                    // paths. ge_t16 follows 5 deer kills, while ge_t19 follows the 30f event
                    // ge_t18 along with a fresh deer set.
                    GameEvent ge_t16 = GameEventsManager.instance.CreateSpawnEnemiesEvent("deergantua", 1, true);
                    GameEvent ge_t17 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 1, "Deergantua", false);

                    // ge_t18 follows ge_t17's Deergantua kill and lists five events at once: the
                    // deer spawn, both deer goals, and the ge_t19 and ge_t20 Deergantua pair.
                    GameEvent ge_t18 = GameEventsManager.instance.CreateSurvivalModeEvent(30f, false);

                    GameEvent ge_t19 = GameEventsManager.instance.CreateSpawnEnemiesEvent("deergantua", 1, false);
                    // ge_t20 lists ge_t15, so the second Deergantua kill also raises deer aggro,
                    // the same follow-up that ge_t13 gives after one deer kill.
                    GameEvent ge_t20 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 1, "Deergantua", false);
                    #endregion

                    #region second batch
                    // Beaver loop: 5 beaverFinal spawn. One kill leads to beaver aggro (ge_t24),
                    // and 5 kills lead to the 40f event ge_t25, which lists the spawn and both
                    // goals again for the next round.
                    GameEvent ge_t21 = GameEventsManager.instance.CreateSpawnEnemiesEvent("beaverFinal", 5, false);
                    GameEvent ge_t22 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 1, "beaver", false);
                    GameEvent ge_t23 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 5, "beaver", false);
                    GameEvent ge_t24 = GameEventsManager.instance.CreateAggroEvent(GameEventAggro.AggroMode.SELECTED_TYPE, "beaver");
                    GameEvent ge_t25 = GameEventsManager.instance.CreateSurvivalModeEvent(40f, false);
                    #endregion

                    #region third batch
                    // ANY_ENEMY_BUT takes "zombie" as the excluded type. After 17 counted kills,
                    // ge_t26 lists one boulder spawn and ge_t30 (10f), and ge_t30 lists ge_t26
                    // again for another 17.
                    GameEvent ge_t26 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ANY_ENEMY_BUT, 17, "zombie", false);
                    GameEvent ge_t27 = GameEventsManager.instance.CreateSpawnEnemiesEvent("boulder", 1, false);
                    // ge_t28 is started directly, so it is already waiting when the first boulder
                    // appears. It lists ge_t29 for aggro and also itself, so each completion lists
                    // the same goal again for the next boulder.
                    GameEvent ge_t28 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 1, "Boulder", false);
                    GameEvent ge_t29 = GameEventsManager.instance.CreateAggroEvent(GameEventAggro.AggroMode.SELECTED_TYPE, "Boulder");
                    GameEvent ge_t30 = GameEventsManager.instance.CreateSurvivalModeEvent(10f, false);
                    #endregion

                    #region first batch
                    // The core cycle is ge_t0 to ge_t1 to ge_t8 to ge_t9 and back to ge_t0. The
                    // spawns and the smaller kill goals hang off that cycle and do not feed back
                    // into it.
                    ge_t0.eventsToStartAtComplete.Add(ge_t1);
                    ge_t0.eventsToStartAtComplete.Add(ge_t2);
                    ge_t0.eventsToStartAtComplete.Add(ge_t3);
                    ge_t3.eventsToStartAtComplete.Add(ge_t4);
                    ge_t3.eventsToStartAtComplete.Add(ge_t5);
                    ge_t5.eventsToStartAtComplete.Add(ge_t4);
                    ge_t5.eventsToStartAtComplete.Add(ge_t6);
                    ge_t6.eventsToStartAtComplete.Add(ge_t4);
                    ge_t6.eventsToStartAtComplete.Add(ge_t7);
                    ge_t7.eventsToStartAtComplete.Add(ge_t4);
                    ge_t1.eventsToStartAtComplete.Add(ge_t8);
                    ge_t8.eventsToStartAtComplete.Add(ge_t9);
                    ge_t8.eventsToStartAtComplete.Add(ge_t10);
                    ge_t8.eventsToStartAtComplete.Add(ge_t11);
                    // ge_t11 lists ge_t10 but not itself, so the duck top-up runs once per pass.
                    ge_t11.eventsToStartAtComplete.Add(ge_t10);
                    ge_t9.eventsToStartAtComplete.Add(ge_t0);

                    // Deer wiring: the 1-kill goal feeds aggro, and the 5-kill goal feeds the
                    // first Deergantua. Each Deergantua kill by ge_t17 leads, through ge_t18, to a
                    // full new deer round plus a second Deergantua.
                    ge_t13.eventsToStartAtComplete.Add(ge_t15);
                    ge_t14.eventsToStartAtComplete.Add(ge_t16);
                    ge_t14.eventsToStartAtComplete.Add(ge_t17);
                    ge_t17.eventsToStartAtComplete.Add(ge_t18);
                    ge_t18.eventsToStartAtComplete.Add(ge_t12);
                    ge_t18.eventsToStartAtComplete.Add(ge_t13);
                    ge_t18.eventsToStartAtComplete.Add(ge_t14);
                    ge_t18.eventsToStartAtComplete.Add(ge_t19);
                    ge_t18.eventsToStartAtComplete.Add(ge_t20);
                    ge_t20.eventsToStartAtComplete.Add(ge_t15);
                    #endregion

                    #region second batch
                    // Beaver wiring: ge_t25 is the only event that lists the three opening beaver
                    // events, so every new round waits for the 5-kill goal and then 40f.
                    ge_t22.eventsToStartAtComplete.Add(ge_t24);
                    ge_t23.eventsToStartAtComplete.Add(ge_t25);
                    ge_t25.eventsToStartAtComplete.Add(ge_t21);
                    ge_t25.eventsToStartAtComplete.Add(ge_t22);
                    ge_t25.eventsToStartAtComplete.Add(ge_t23);
                    #endregion

                    #region third batch
                    ge_t26.eventsToStartAtComplete.Add(ge_t27);
                    ge_t28.eventsToStartAtComplete.Add(ge_t29);

                    // ge_t26 and ge_t30 list each other, so the 17-kill goal and the 10f event
                    // alternate with no end. Each pass also lists ge_t27 again for one more
                    // boulder.
                    ge_t26.eventsToStartAtComplete.Add(ge_t30);
                    ge_t30.eventsToStartAtComplete.Add(ge_t26);
                    ge_t28.eventsToStartAtComplete.Add(ge_t28);
                    #endregion

                    // Started directly: eventStart, ge_t0, the deer spawn and both deer goals, the
                    // beaver spawn and both beaver goals, ge_t26 and ge_t28. ge_t2 is listed only
                    // by ge_t0, so the first zombies spawn only after the 70f gate.
                    eventStart.StartEvent();
                    ge_t0.StartEvent();
                    ge_t12.StartEvent();
                    ge_t13.StartEvent();
                    ge_t14.StartEvent();
                    ge_t21.StartEvent();
                    ge_t22.StartEvent();
                    ge_t23.StartEvent();
                    ge_t26.StartEvent();
                    ge_t28.StartEvent();

                    break;
                }
            // Level 101 opens like level 100 with an 80f gate and a zombie wave, then alternates
            // bloodger and Lagomorph waves, while manbearpig, boulder and boar loops run beside
            // it.
            case 101:

                SetupLevel(UnityEngine.Random.Range(0, 3), 4f, new[] { WeatherEffect.RANDOM});
                {
                    GameEvent eventStart = GameEventsManager.instance.CreateSurvivalModeEvent();
                    // ge_t0 here is 80f, and ge_t8, which follows the 15 zombie kills, is also
                    // 80f.
                    GameEvent ge_t0 = GameEventsManager.instance.CreateSurvivalModeEvent(80f, false);

                    #region first batch
                    // The zombie ladder matches level 100's: 4 from ge_t2 plus 3 from ge_t4 after
                    // each of four goals, up to 4 + 4 × 3 = 16 zombies for ge_t1's 15.
                    GameEvent ge_t1 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 15, "zombie", false);
                    GameEvent ge_t2 = GameEventsManager.instance.CreateSpawnEnemiesEvent("zombie", 4, true);

                    GameEvent ge_t3 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 2, "zombie", false);
                    GameEvent ge_t4 = GameEventsManager.instance.CreateSpawnEnemiesEvent("zombie", 3, true);

                    GameEvent ge_t5 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 3, "zombie", false);
                    GameEvent ge_t6 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 3, "zombie", false);
                    GameEvent ge_t7 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 3, "zombie", false);

                    GameEvent ge_t8 = GameEventsManager.instance.CreateSurvivalModeEvent(80f, false);

                    // ge_t9 and ge_t10 are both 6-kill goals. Only ge_t10 (Lagomorph) lists ge_t0,
                    // so the return to zombies waits on the Lagomorph count. ge_t9 instead opens
                    // the Lagomorph supply.
                    GameEvent ge_t9 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 6, "bloodger", false);
                    GameEvent ge_t10 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 6, "Lagomorph", false);
                    // Bloodger supply: ge_t11 (3) is listed by ge_t8, and ge_t12 (10f), also
                    // listed by ge_t8, lists it once more, giving 3 + 3 = 6 for ge_t9.
                    GameEvent ge_t11 = GameEventsManager.instance.CreateSpawnEnemiesEvent("bloodger", 3, true);
                    GameEvent ge_t12 = GameEventsManager.instance.CreateSurvivalModeEvent(10f, false);


                    // The Lagomorph supply starts only when ge_t9's 6 bloodger kills are reached.
                    // ge_t13 spawns 3 and ge_t14 (10f) lists it once more, so 3 + 3 = 6 matches
                    // ge_t10.
                    GameEvent ge_t13 = GameEventsManager.instance.CreateSpawnEnemiesEvent("lagomorph", 3, true);
                    GameEvent ge_t14 = GameEventsManager.instance.CreateSurvivalModeEvent(10f, false);

                    // Random.Range(1, 3) is evaluated once, at this line, and yields 1 or 2.
                    // ge_t18 lists this same event object on later rounds rather than calling
                    // Random.Range again, so every round of this level spawns the same drawn
                    // count.
                    GameEvent ge_t15 = GameEventsManager.instance.CreateSpawnEnemiesEvent("manbearpig", Random.Range(1, 3), false);
                    // ge_t16 needs 1 manbearpig kill and lists ge_t17 (aggro) and ge_t18 (40f).
                    // ge_t18 lists the spawn and this goal again.
                    GameEvent ge_t16 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 1, "manbearpig", false);
                    GameEvent ge_t17 = GameEventsManager.instance.CreateAggroEvent(GameEventAggro.AggroMode.SELECTED_TYPE, "manbearpig");
                    GameEvent ge_t18 = GameEventsManager.instance.CreateSurvivalModeEvent(40f, false);

                    // Boulder loop: ge_t19 and ge_t20 are not started directly. The directly
                    // started ge_t22 (40f) lists them, so the first boulder comes only after that
                    // event completes. The spawn count is 1 or 2, fixed at this call.
                    GameEvent ge_t19 = GameEventsManager.instance.CreateSpawnEnemiesEvent("boulder", Random.Range(1, 3), false);
                    GameEvent ge_t20 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 1, "Boulder", false);
                    GameEvent ge_t21 = GameEventsManager.instance.CreateAggroEvent(GameEventAggro.AggroMode.SELECTED_TYPE, "Boulder");
                    GameEvent ge_t22 = GameEventsManager.instance.CreateSurvivalModeEvent(40f, false);

                    // Boar loop: 4 boarFinal spawn. ge_t24 (1 kill) gives aggro, and ge_t25 (4
                    // kills) leads to ge_t27 (4f), which lists 2 more boars and a 2-kill goal
                    // ge_t29.
                    GameEvent ge_t23 = GameEventsManager.instance.CreateSpawnEnemiesEvent("boarFinal", 4, false);
                    GameEvent ge_t24 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 1, "boar", false);
                    GameEvent ge_t25 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 4, "boar", false);
                    GameEvent ge_t26 = GameEventsManager.instance.CreateAggroEvent(GameEventAggro.AggroMode.SELECTED_TYPE, "boar");
                    GameEvent ge_t27 = GameEventsManager.instance.CreateSurvivalModeEvent(4f, false);

                    GameEvent ge_t28 = GameEventsManager.instance.CreateSpawnEnemiesEvent("boarFinal", 2, true);
                    GameEvent ge_t29 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 2, "boar", false);
                    // ge_t30 (30f) follows ge_t29 and lists the opening spawn and both first goals
                    // again, so each round is 4 boars, then 2 more, with 4f and 30f between.
                    GameEvent ge_t30 = GameEventsManager.instance.CreateSurvivalModeEvent(30f, false);
                    #endregion

                    #region first batch
                    // The links up to ge_t7 repeat level 100's. The level differs from ge_t8 on,
                    // which lists both bloodger goals, the first Lagomorph goal, the bloodger
                    // spawn and its 10f repeat.
                    ge_t0.eventsToStartAtComplete.Add(ge_t1);
                    ge_t0.eventsToStartAtComplete.Add(ge_t2);
                    ge_t0.eventsToStartAtComplete.Add(ge_t3);
                    ge_t3.eventsToStartAtComplete.Add(ge_t4);
                    ge_t3.eventsToStartAtComplete.Add(ge_t5);
                    ge_t5.eventsToStartAtComplete.Add(ge_t4);
                    ge_t5.eventsToStartAtComplete.Add(ge_t6);
                    ge_t6.eventsToStartAtComplete.Add(ge_t4);
                    ge_t6.eventsToStartAtComplete.Add(ge_t7);
                    ge_t7.eventsToStartAtComplete.Add(ge_t4);
                    ge_t1.eventsToStartAtComplete.Add(ge_t8);
                    ge_t8.eventsToStartAtComplete.Add(ge_t9);
                    ge_t8.eventsToStartAtComplete.Add(ge_t10);
                    ge_t8.eventsToStartAtComplete.Add(ge_t11);
                    ge_t8.eventsToStartAtComplete.Add(ge_t12);

                    ge_t12.eventsToStartAtComplete.Add(ge_t11);

                    ge_t9.eventsToStartAtComplete.Add(ge_t13);
                    ge_t9.eventsToStartAtComplete.Add(ge_t14);
                    ge_t14.eventsToStartAtComplete.Add(ge_t13);
                    ge_t10.eventsToStartAtComplete.Add(ge_t0);
                    #endregion

                    #region second batch           
                    // The manbearpig pair and the boulder pair are wired the same way. The 1-kill
                    // goal lists aggro and a 40f event, and that event lists the spawn and the
                    // goal again.
                    ge_t16.eventsToStartAtComplete.Add(ge_t17);
                    ge_t16.eventsToStartAtComplete.Add(ge_t18);
                    ge_t18.eventsToStartAtComplete.Add(ge_t15);
                    ge_t18.eventsToStartAtComplete.Add(ge_t16);

                    ge_t20.eventsToStartAtComplete.Add(ge_t21);
                    ge_t20.eventsToStartAtComplete.Add(ge_t22);
                    ge_t22.eventsToStartAtComplete.Add(ge_t19);
                    ge_t22.eventsToStartAtComplete.Add(ge_t20);
                    #endregion

                    #region third batch
                    ge_t24.eventsToStartAtComplete.Add(ge_t26);
                    ge_t25.eventsToStartAtComplete.Add(ge_t27);
                    ge_t27.eventsToStartAtComplete.Add(ge_t28);
                    ge_t27.eventsToStartAtComplete.Add(ge_t29);

                    ge_t29.eventsToStartAtComplete.Add(ge_t30);
                    ge_t30.eventsToStartAtComplete.Add(ge_t23);
                    ge_t30.eventsToStartAtComplete.Add(ge_t24);
                    ge_t30.eventsToStartAtComplete.Add(ge_t25);
                    #endregion

                    // Started directly: eventStart, ge_t0, the manbearpig spawn and goal, the 40f
                    // boulder gate ge_t22, and the boar spawn and both boar goals.
                    eventStart.StartEvent();
                    ge_t0.StartEvent();
                    ge_t15.StartEvent();
                    ge_t16.StartEvent();
                    ge_t22.StartEvent();
                    ge_t23.StartEvent();
                    ge_t24.StartEvent();
                    ge_t25.StartEvent();
                    break;
                }
            // Level 102 repeats a single zombie wave with no second creature phase, and runs
            // separate stag, wolf and cerberus, unicorn and Deergantua loops alongside it.
            case 102:

                SetupLevel(UnityEngine.Random.Range(0, 3), 4f, new[] { WeatherEffect.RANDOM });
                {
                    GameEvent eventStart = GameEventsManager.instance.CreateSurvivalModeEvent();
                    GameEvent ge_t0 = GameEventsManager.instance.CreateSurvivalModeEvent(70f, false);

                    #region first batch
                    GameEvent ge_t1 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 15, "zombie", false);
                    // Zombie ladder: ge_t2 spawns 4, four 2-kill goals (ge_t3, ge_t5, ge_t6,
                    // ge_t7) each list ge_t4 for 2 more, and ge_t8 lists ge_t10 for 3, so 4 + 4 ×
                    // 2 + 3 = 15 zombies for ge_t1's 15.
                    GameEvent ge_t2 = GameEventsManager.instance.CreateSpawnEnemiesEvent("zombie", 4, true);
                    GameEvent ge_t3 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 2, "zombie", false);
                    GameEvent ge_t4 = GameEventsManager.instance.CreateSpawnEnemiesEvent("zombie", 2, true);

                    GameEvent ge_t5 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 2, "zombie", false);
                    GameEvent ge_t6 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 2, "zombie", false);
                    GameEvent ge_t7 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 2, "zombie", false);
                    GameEvent ge_t8 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 2, "zombie", false);
                    GameEvent ge_t10 = GameEventsManager.instance.CreateSpawnEnemiesEvent("zombie", 3, true);

                    // Stag loop: 3 stagFinal spawn. One kill gives stag aggro, and 3 kills start
                    // ge_t15 (20f), which lists the spawn and both goals again.
                    GameEvent ge_t11 = GameEventsManager.instance.CreateSpawnEnemiesEvent("stagFinal", 3, false);
                    GameEvent ge_t12 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 1, "Stag", false);
                    GameEvent ge_t13 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 3, "Stag", false);
                    GameEvent ge_t14 = GameEventsManager.instance.CreateAggroEvent(GameEventAggro.AggroMode.SELECTED_TYPE, "Stag");

                    GameEvent ge_t15 = GameEventsManager.instance.CreateSurvivalModeEvent(20f, false);

                    // Random.Range(2, 6) gives 2, 3, 4 or 5 wolves, drawn once here and reused on
                    // every restart. ge_t17 needs only 2 kills, so the loop can advance with
                    // wolves from the same spawn still in play.
                    GameEvent ge_t16 = GameEventsManager.instance.CreateSpawnEnemiesEvent("wolfFinal", Random.Range(2, 6), false);
                    GameEvent ge_t17 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 2, "wolf", false);
                    GameEvent ge_t18 = GameEventsManager.instance.CreateAggroEvent(GameEventAggro.AggroMode.SELECTED_TYPE, "wolf");
                    // ge_t17 leads to wolf aggro and to ge_t19 (10f). ge_t19 lists a cerberus
                    // spawn (1 or 2, fixed at creation) and ge_t21 (30f), and ge_t21 lists the
                    // wolf spawn and goal again.
                    GameEvent ge_t19 = GameEventsManager.instance.CreateSurvivalModeEvent(10f, false);

                    GameEvent ge_t20 = GameEventsManager.instance.CreateSpawnEnemiesEvent("cerberusFinal", Random.Range(1, 3), true);
                    GameEvent ge_t21 = GameEventsManager.instance.CreateSurvivalModeEvent(30f, false);



                    // The unicorn loop is gated by ge_t22 (30f), which is started directly, so the
                    // first unicorn appears only after it. ge_t24 (1 kill) lists both aggro and
                    // ge_t22 again.
                    GameEvent ge_t22 = GameEventsManager.instance.CreateSurvivalModeEvent(30f, false);
                    GameEvent ge_t23 = GameEventsManager.instance.CreateSpawnEnemiesEvent("unicorn", Random.Range(1, 3), false);
                    GameEvent ge_t24 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 1, "Unicorn", false);
                    GameEvent ge_t25 = GameEventsManager.instance.CreateAggroEvent(GameEventAggro.AggroMode.SELECTED_TYPE, "Unicorn");
                    // ge_t26 (300f) is the longest gate here. Each completion lists one Deergantua
                    // spawn and a 1-kill goal, and that goal lists ge_t26 again.
                    GameEvent ge_t26 = GameEventsManager.instance.CreateSurvivalModeEvent(300f, false);
                    GameEvent ge_t27 = GameEventsManager.instance.CreateSpawnEnemiesEvent("deergantua", 1, false);
                    GameEvent ge_t28 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 1, "Deergantua", false);
                    #endregion

                    #region first batch
                    ge_t0.eventsToStartAtComplete.Add(ge_t1);
                    ge_t0.eventsToStartAtComplete.Add(ge_t2);
                    ge_t0.eventsToStartAtComplete.Add(ge_t3);
                    ge_t3.eventsToStartAtComplete.Add(ge_t4);
                    ge_t3.eventsToStartAtComplete.Add(ge_t5);
                    ge_t5.eventsToStartAtComplete.Add(ge_t4);
                    ge_t5.eventsToStartAtComplete.Add(ge_t6);
                    ge_t6.eventsToStartAtComplete.Add(ge_t4);
                    ge_t6.eventsToStartAtComplete.Add(ge_t7);
                    ge_t7.eventsToStartAtComplete.Add(ge_t4);
                    ge_t7.eventsToStartAtComplete.Add(ge_t8);
                    ge_t8.eventsToStartAtComplete.Add(ge_t10);
                    // ge_t1 lists ge_t0 directly, so after 15 zombie kills the wave restarts
                    // through the 70f gate with no other phase in between.
                    ge_t1.eventsToStartAtComplete.Add(ge_t0);
                    #endregion

                    #region second batch
                    ge_t12.eventsToStartAtComplete.Add(ge_t14);
                    ge_t13.eventsToStartAtComplete.Add(ge_t15);

                    ge_t15.eventsToStartAtComplete.Add(ge_t11);
                    ge_t15.eventsToStartAtComplete.Add(ge_t12);
                    ge_t15.eventsToStartAtComplete.Add(ge_t13);
                    #endregion

                    #region third batch
                    // ge_t17 lists aggro and the 10f gate side by side, so raising aggro does not
                    // delay the cerberus step.
                    ge_t17.eventsToStartAtComplete.Add(ge_t18);

                    ge_t17.eventsToStartAtComplete.Add(ge_t19);
                    ge_t19.eventsToStartAtComplete.Add(ge_t20);

                    ge_t19.eventsToStartAtComplete.Add(ge_t21);
                    ge_t21.eventsToStartAtComplete.Add(ge_t16);
                    ge_t21.eventsToStartAtComplete.Add(ge_t17);
                    #endregion

                    #region fourth batch
                    ge_t22.eventsToStartAtComplete.Add(ge_t23);
                    ge_t22.eventsToStartAtComplete.Add(ge_t24);
                    ge_t24.eventsToStartAtComplete.Add(ge_t25);
                    ge_t24.eventsToStartAtComplete.Add(ge_t22);

                    ge_t26.eventsToStartAtComplete.Add(ge_t27);
                    ge_t26.eventsToStartAtComplete.Add(ge_t28);
                    ge_t28.eventsToStartAtComplete.Add(ge_t26);
                    #endregion

                    // Started directly: eventStart, ge_t0, the stag spawn and goals, the wolf
                    // spawn and goal, and the 30f and 300f gates of the unicorn and Deergantua
                    // loops.
                    eventStart.StartEvent();
                    ge_t0.StartEvent();
                    ge_t11.StartEvent();
                    ge_t12.StartEvent();
                    ge_t13.StartEvent();
                    ge_t16.StartEvent();
                    ge_t17.StartEvent();
                    ge_t22.StartEvent();
                    ge_t26.StartEvent();
                    break;
                }
            // Level 103 alternates a zombie wave with a Lagomorph wave, while a stag and centaur
            // loop and a unicorn loop run on their own.
            case 103:

                SetupLevel(UnityEngine.Random.Range(0, 3), 4f, new[] { WeatherEffect.RANDOM });
                {
                    GameEvent eventStart = GameEventsManager.instance.CreateSurvivalModeEvent();
                    GameEvent ge_t0 = GameEventsManager.instance.CreateSurvivalModeEvent(80f, false);


                    #region first batch
                    GameEvent ge_t1 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 15, "zombie", false);
                    // Zombie ladder: ge_t2 spawns 5, and five 2-kill goals (ge_t3 and ge_t6 to
                    // ge_t9) each list ge_t4 for 2 more, so 5 + 5 × 2 = 15 zombies for ge_t1.
                    GameEvent ge_t2 = GameEventsManager.instance.CreateSpawnEnemiesEvent("zombie", 5, true);
                    GameEvent ge_t3 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 2, "zombie", false);
                    GameEvent ge_t4 = GameEventsManager.instance.CreateSpawnEnemiesEvent("zombie", 2, true);

                    GameEvent ge_t6 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 2, "zombie", false);
                    GameEvent ge_t7 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 2, "zombie", false);
                    GameEvent ge_t8 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 2, "zombie", false);
                    GameEvent ge_t9 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 2, "zombie", false);
                    // ge_t10 (100f) follows the 15 zombie kills and opens the Lagomorph wave.
                    GameEvent ge_t10 = GameEventsManager.instance.CreateSurvivalModeEvent(100f, false);

                    // ge_t11 waits for 12 Lagomorph kills but lists nothing. The return to ge_t0
                    // hangs on ge_t18, the last of the four 2-kill Lagomorph goals.
                    GameEvent ge_t11 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 12, "Lagomorph", false);
                    // Lagomorph supply: 4 from ge_t12, plus 2 from ge_t14 after each of ge_t13,
                    // ge_t16, ge_t17 and ge_t18, so 4 + 4 × 2 = 12, the count ge_t11 waits for.
                    GameEvent ge_t12 = GameEventsManager.instance.CreateSpawnEnemiesEvent("lagomorph", 4, true);
                    GameEvent ge_t13 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 2, "Lagomorph", false);
                    GameEvent ge_t14 = GameEventsManager.instance.CreateSpawnEnemiesEvent("lagomorph", 2, true);

                    GameEvent ge_t16 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 2, "Lagomorph", false);
                    GameEvent ge_t17 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 2, "Lagomorph", false);
                    GameEvent ge_t18 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 2, "Lagomorph", false);

                    // Stag and centaur loop: 3 stagFinal spawn. ge_t20 (1 kill) lists stag aggro
                    // ge_t30, and ge_t21 (3 kills) lists an extra stag ge_t22, the 4f event ge_t23
                    // and a 2-kill goal ge_t25.
                    GameEvent ge_t19 = GameEventsManager.instance.CreateSpawnEnemiesEvent("stagFinal", 3, false);
                    GameEvent ge_t20 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 1, "Stag", false);
                    GameEvent ge_t21 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 3, "Stag", false);
                    GameEvent ge_t22 = GameEventsManager.instance.CreateSpawnEnemiesEvent("stagFinal", 1, true);
                    // ge_t23 lists ge_t22 once more, so 1 + 1 = 2 extra stags are available for
                    // ge_t25's 2 kills.
                    GameEvent ge_t23 = GameEventsManager.instance.CreateSurvivalModeEvent(4f, false);

                    GameEvent ge_t25 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 2, "Stag", false);
                    // Centaur step: ge_t25 lists one centaur spawn, the 4f event ge_t27 that lists
                    // it again, and a 2-kill goal, so 1 + 1 = 2 centaurs for ge_t28. That goal
                    // leads to ge_t29 (20f), which lists the stag spawn and both first stag goals
                    // again.
                    GameEvent ge_t26 = GameEventsManager.instance.CreateSpawnEnemiesEvent("centaur", 1, true);
                    GameEvent ge_t27 = GameEventsManager.instance.CreateSurvivalModeEvent(4f, false);
                    GameEvent ge_t28 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 2, "Centaur", false);
                    GameEvent ge_t29 = GameEventsManager.instance.CreateSurvivalModeEvent(20f, false);
                    GameEvent ge_t30 = GameEventsManager.instance.CreateAggroEvent(GameEventAggro.AggroMode.SELECTED_TYPE, "Stag");
                    #endregion

                    #region second batch
                    // Unicorn loop: 2 spawn. One kill gives aggro, and 2 kills lead to ge_t35
                    // (20f), which lists the spawn and both goals again.
                    GameEvent ge_t31 = GameEventsManager.instance.CreateSpawnEnemiesEvent("unicorn", 2, false);
                    GameEvent ge_t32 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 2, "Unicorn", false);
                    GameEvent ge_t33 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 1, "Unicorn", false);
                    GameEvent ge_t34 = GameEventsManager.instance.CreateAggroEvent(GameEventAggro.AggroMode.SELECTED_TYPE, "Unicorn");
                    GameEvent ge_t35 = GameEventsManager.instance.CreateSurvivalModeEvent(20f, false);
                    #endregion

                    #region first batch
                    ge_t0.eventsToStartAtComplete.Add(ge_t1);
                    ge_t0.eventsToStartAtComplete.Add(ge_t2);
                    ge_t0.eventsToStartAtComplete.Add(ge_t3);
                    ge_t3.eventsToStartAtComplete.Add(ge_t4);
                    ge_t3.eventsToStartAtComplete.Add(ge_t6);
                    ge_t6.eventsToStartAtComplete.Add(ge_t4);
                    ge_t6.eventsToStartAtComplete.Add(ge_t7);
                    ge_t7.eventsToStartAtComplete.Add(ge_t4);
                    ge_t7.eventsToStartAtComplete.Add(ge_t8);
                    ge_t8.eventsToStartAtComplete.Add(ge_t4);
                    ge_t8.eventsToStartAtComplete.Add(ge_t9);
                    ge_t9.eventsToStartAtComplete.Add(ge_t4);
                    ge_t1.eventsToStartAtComplete.Add(ge_t10);
                    ge_t10.eventsToStartAtComplete.Add(ge_t11);
                    ge_t10.eventsToStartAtComplete.Add(ge_t12);
                    ge_t10.eventsToStartAtComplete.Add(ge_t13);
                    ge_t13.eventsToStartAtComplete.Add(ge_t14);
                    ge_t13.eventsToStartAtComplete.Add(ge_t16);
                    ge_t16.eventsToStartAtComplete.Add(ge_t14);
                    ge_t16.eventsToStartAtComplete.Add(ge_t17);
                    ge_t17.eventsToStartAtComplete.Add(ge_t14);
                    ge_t17.eventsToStartAtComplete.Add(ge_t18);
                    ge_t18.eventsToStartAtComplete.Add(ge_t14);
                    // ge_t18 lists both the last Lagomorph top-up and ge_t0, so the zombie gate
                    // begins again alongside the final 2-Lagomorph spawn.
                    ge_t18.eventsToStartAtComplete.Add(ge_t0);

                    #endregion

                    #region second batch
                    ge_t20.eventsToStartAtComplete.Add(ge_t30);
                    ge_t21.eventsToStartAtComplete.Add(ge_t22);
                    ge_t21.eventsToStartAtComplete.Add(ge_t23);
                    ge_t21.eventsToStartAtComplete.Add(ge_t25);

                    ge_t23.eventsToStartAtComplete.Add(ge_t22);

                    ge_t25.eventsToStartAtComplete.Add(ge_t26);
                    ge_t25.eventsToStartAtComplete.Add(ge_t27);
                    ge_t25.eventsToStartAtComplete.Add(ge_t28);

                    ge_t27.eventsToStartAtComplete.Add(ge_t26);

                    ge_t28.eventsToStartAtComplete.Add(ge_t29);

                    ge_t29.eventsToStartAtComplete.Add(ge_t19);
                    ge_t29.eventsToStartAtComplete.Add(ge_t20);
                    ge_t29.eventsToStartAtComplete.Add(ge_t21);
                    #endregion

                    #region third batch
                    ge_t33.eventsToStartAtComplete.Add(ge_t34);

                    ge_t32.eventsToStartAtComplete.Add(ge_t35);

                    ge_t35.eventsToStartAtComplete.Add(ge_t31);
                    ge_t35.eventsToStartAtComplete.Add(ge_t32);
                    ge_t35.eventsToStartAtComplete.Add(ge_t33);
                    #endregion

                    // Started directly: eventStart, ge_t0, the stag spawn and its 1- and 3-kill
                    // goals, and the unicorn spawn and both unicorn goals.
                    eventStart.StartEvent();
                    ge_t0.StartEvent();
                    ge_t19.StartEvent();
                    ge_t20.StartEvent();
                    ge_t21.StartEvent();
                    ge_t31.StartEvent();
                    ge_t32.StartEvent();
                    ge_t33.StartEvent();
                    break;
                }
            // Level 104 has no ge_t0. Deer and bear loops start at once, a bloodger wave
            // alternates with a zombie wave through two survival events, and a boulder loop waits
            // 300f.
            case 104:

                SetupLevel(UnityEngine.Random.Range(0, 3), 4f, new[] { WeatherEffect.RANDOM });
                {
                    GameEvent eventStart = GameEventsManager.instance.CreateSurvivalModeEvent();

                    #region first batch
                    // Deer loop: 4 deerFinal spawn. Two kills give deer aggro, and 4 kills start
                    // ge_t5 (40f), which lists the spawn, the 2-kill goal and the 4-kill goal
                    // again.
                    GameEvent ge_t1 = GameEventsManager.instance.CreateSpawnEnemiesEvent("deerFinal", 4, false);
                    GameEvent ge_t2 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 2, "deer", false);
                    GameEvent ge_t3 = GameEventsManager.instance.CreateAggroEvent(GameEventAggro.AggroMode.SELECTED_TYPE, "deer");
                    GameEvent ge_t4 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 4, "deer", false);

                    GameEvent ge_t5 = GameEventsManager.instance.CreateSurvivalModeEvent(40f, false);

                    // Bear loop: 2 bearFinal1 spawn. One kill gives bear aggro, and 2 kills list
                    // one more bear (ge_t10) and ge_t11 (5f), which lists a manbearpig spawn and
                    // its 1-kill goal.
                    GameEvent ge_t6 = GameEventsManager.instance.CreateSpawnEnemiesEvent("bearFinal1", 2, false);
                    GameEvent ge_t7 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 1, "bear", false);
                    GameEvent ge_t8 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 2, "bear", false);
                    GameEvent ge_t9 = GameEventsManager.instance.CreateAggroEvent(GameEventAggro.AggroMode.SELECTED_TYPE, "bear");
                    GameEvent ge_t10 = GameEventsManager.instance.CreateSpawnEnemiesEvent("bearFinal1", 1, true);
                    GameEvent ge_t11 = GameEventsManager.instance.CreateSurvivalModeEvent(5f, false);

                    GameEvent ge_t12 = GameEventsManager.instance.CreateSpawnEnemiesEvent("manbearpig", 1, true);
                    GameEvent ge_t13 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 1, "manbearpig", false);
                    // ge_t13's manbearpig kill lists a second manbearpig spawn and ge_t15 (30f).
                    // ge_t15 lists the bear spawn and both bear goals, so the next round opens
                    // with bears again.
                    GameEvent ge_t14 = GameEventsManager.instance.CreateSpawnEnemiesEvent("manbearpig", 1, false);
                    GameEvent ge_t15 = GameEventsManager.instance.CreateSurvivalModeEvent(30f, false);

                    // ge_t16 (90f) is started directly and gates the bloodger wave. ge_t35 lists
                    // it again once the zombie wave reaches 17 kills.
                    GameEvent ge_t16 = GameEventsManager.instance.CreateSurvivalModeEvent(90f, false);

                    // Bloodger ladder: ge_t17 spawns 4, and each of ge_t18 to ge_t23 (1 to 6
                    // kills) lists ge_t25 for one more, so 4 + 6 × 1 = 10, the count ge_t24 waits
                    // for before ge_t26.
                    GameEvent ge_t17 = GameEventsManager.instance.CreateSpawnEnemiesEvent("bloodger", 4, true);
                    GameEvent ge_t18 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 1, "bloodger", false);
                    GameEvent ge_t19 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 2, "bloodger", false);
                    GameEvent ge_t20 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 3, "bloodger", false);
                    GameEvent ge_t21 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 4, "bloodger", false);
                    GameEvent ge_t22 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 5, "bloodger", false);
                    GameEvent ge_t23 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 6, "bloodger", false);
                    GameEvent ge_t24 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 10, "bloodger", false);
                    GameEvent ge_t25 = GameEventsManager.instance.CreateSpawnEnemiesEvent("bloodger", 1, true);
                    // ge_t26 (60f) sits between the bloodger wave's 10 kills and the zombie wave,
                    // and lists that wave's spawn and all seven zombie goals at once.
                    GameEvent ge_t26 = GameEventsManager.instance.CreateSurvivalModeEvent(60f, false);

                    // Zombie ladder: 5 from ge_t27, and each of the six goals of 2, 4, 6, 8, 10
                    // and 12 kills lists ge_t36 for 2 more, so 5 + 6 × 2 = 17, the count ge_t35
                    // waits for before listing ge_t16 again.
                    GameEvent ge_t27 = GameEventsManager.instance.CreateSpawnEnemiesEvent("zombie", 5, true);
                    GameEvent ge_t28 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 2, "zombie", false);
                    GameEvent ge_t29 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 4, "zombie", false);
                    GameEvent ge_t30 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 6, "zombie", false);
                    GameEvent ge_t31 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 8, "zombie", false);
                    GameEvent ge_t32 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 10, "zombie", false);
                    GameEvent ge_t33 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 12, "zombie", false);
                    GameEvent ge_t35 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 17, "zombie", false);
                    GameEvent ge_t36 = GameEventsManager.instance.CreateSpawnEnemiesEvent("zombie", 2, true);
                    // Boulder loop: ge_t37 (300f) lists a boulder spawn and its kill goal, and
                    // that goal lists ge_t37 again.
                    GameEvent ge_t37 = GameEventsManager.instance.CreateSurvivalModeEvent(300f, false);

                    GameEvent ge_t38 = GameEventsManager.instance.CreateSpawnEnemiesEvent("boulder", 1, false);
                    // The spawn uses "boulder" and the kill goal uses "Boulder".
                    GameEvent ge_t39 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 1, "Boulder", false);
                    #endregion

                    #region first batch
                    ge_t2.eventsToStartAtComplete.Add(ge_t3);
                    ge_t4.eventsToStartAtComplete.Add(ge_t5);
                    ge_t5.eventsToStartAtComplete.Add(ge_t1);
                    ge_t5.eventsToStartAtComplete.Add(ge_t2);
                    ge_t5.eventsToStartAtComplete.Add(ge_t4);

                    ge_t7.eventsToStartAtComplete.Add(ge_t9);
                    ge_t8.eventsToStartAtComplete.Add(ge_t10);
                    ge_t8.eventsToStartAtComplete.Add(ge_t11);
                    ge_t11.eventsToStartAtComplete.Add(ge_t12);
                    ge_t11.eventsToStartAtComplete.Add(ge_t13);
                    ge_t13.eventsToStartAtComplete.Add(ge_t14);
                    ge_t13.eventsToStartAtComplete.Add(ge_t15);
                    ge_t15.eventsToStartAtComplete.Add(ge_t6);
                    ge_t15.eventsToStartAtComplete.Add(ge_t7);
                    ge_t15.eventsToStartAtComplete.Add(ge_t8);

                    ge_t16.eventsToStartAtComplete.Add(ge_t17);
                    ge_t16.eventsToStartAtComplete.Add(ge_t18);
                    ge_t16.eventsToStartAtComplete.Add(ge_t19);
                    ge_t16.eventsToStartAtComplete.Add(ge_t20);
                    ge_t16.eventsToStartAtComplete.Add(ge_t21);
                    ge_t16.eventsToStartAtComplete.Add(ge_t22);
                    ge_t16.eventsToStartAtComplete.Add(ge_t23);
                    ge_t16.eventsToStartAtComplete.Add(ge_t24);
                    ge_t18.eventsToStartAtComplete.Add(ge_t25);
                    ge_t19.eventsToStartAtComplete.Add(ge_t25);
                    ge_t20.eventsToStartAtComplete.Add(ge_t25);
                    ge_t21.eventsToStartAtComplete.Add(ge_t25);
                    ge_t22.eventsToStartAtComplete.Add(ge_t25);
                    ge_t23.eventsToStartAtComplete.Add(ge_t25);
                    ge_t24.eventsToStartAtComplete.Add(ge_t26);

                    ge_t26.eventsToStartAtComplete.Add(ge_t27);
                    ge_t26.eventsToStartAtComplete.Add(ge_t28);
                    ge_t26.eventsToStartAtComplete.Add(ge_t29);
                    ge_t26.eventsToStartAtComplete.Add(ge_t30);
                    ge_t26.eventsToStartAtComplete.Add(ge_t31);
                    ge_t26.eventsToStartAtComplete.Add(ge_t32);
                    ge_t26.eventsToStartAtComplete.Add(ge_t33);
                    ge_t26.eventsToStartAtComplete.Add(ge_t35);
                    ge_t28.eventsToStartAtComplete.Add(ge_t36);
                    ge_t29.eventsToStartAtComplete.Add(ge_t36);
                    ge_t30.eventsToStartAtComplete.Add(ge_t36);
                    ge_t31.eventsToStartAtComplete.Add(ge_t36);
                    ge_t32.eventsToStartAtComplete.Add(ge_t36);
                    ge_t33.eventsToStartAtComplete.Add(ge_t36);
                    ge_t35.eventsToStartAtComplete.Add(ge_t16);
                    #endregion

                    #region second batch
                    ge_t37.eventsToStartAtComplete.Add(ge_t38);
                    ge_t37.eventsToStartAtComplete.Add(ge_t39);
                    ge_t39.eventsToStartAtComplete.Add(ge_t37);
                    #endregion

                    // Started directly: eventStart, the deer spawn and goals, the bear spawn and
                    // goals, the 90f bloodger gate and the 300f boulder gate. ge_t15 lists the
                    // bear events again on later rounds.
                    eventStart.StartEvent();
                    ge_t1.StartEvent();
                    ge_t2.StartEvent();
                    ge_t4.StartEvent();
                    ge_t6.StartEvent();
                    ge_t7.StartEvent();
                    ge_t8.StartEvent();
                    ge_t16.StartEvent();
                    ge_t37.StartEvent();
                    break;
                }
            // Level 105 opens with bears leading to a manbearpig, whose kill also opens a cerberus
            // loop. Boars and a zombie wave alternate, and a unicorn loop waits 300f.
            case 105:

                SetupLevel(UnityEngine.Random.Range(0, 3), 4f, new[] { WeatherEffect.RANDOM });
                {
                    GameEvent eventStart = GameEventsManager.instance.CreateSurvivalModeEvent();

                    #region first batch
                    // Bear loop: 3 spawn. One kill gives bear aggro, and 3 kills list a manbearpig
                    // (ge_t5) and its 1-kill goal ge_t6. ge_t6 leads to ge_t7 (40f), which lists
                    // the bear spawn and goals again.
                    GameEvent ge_t1 = GameEventsManager.instance.CreateSpawnEnemiesEvent("bearFinal1", 3, false);
                    GameEvent ge_t2 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 1, "bear", false);
                    GameEvent ge_t3 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 3, "bear", false);
                    GameEvent ge_t4 = GameEventsManager.instance.CreateAggroEvent(GameEventAggro.AggroMode.SELECTED_TYPE, "bear");
                    GameEvent ge_t5 = GameEventsManager.instance.CreateSpawnEnemiesEvent("manbearpig", 1, true);
                    GameEvent ge_t6 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 1, "manbearpig", false);
                    GameEvent ge_t7 = GameEventsManager.instance.CreateSurvivalModeEvent(40f, false);

                    // Boar step: 3 boarFinal spawn. One kill gives boar aggro, and 3 kills list 2
                    // more boars and a 2-kill goal ge_t13, which leads to ge_t14 (10f) and the
                    // zombie wave.
                    GameEvent ge_t8 = GameEventsManager.instance.CreateSpawnEnemiesEvent("boarFinal", 3, false);
                    GameEvent ge_t9 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 1, "boar", false);
                    GameEvent ge_t10 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 3, "boar", false);
                    GameEvent ge_t11 = GameEventsManager.instance.CreateAggroEvent(GameEventAggro.AggroMode.SELECTED_TYPE, "boar");
                    GameEvent ge_t12 = GameEventsManager.instance.CreateSpawnEnemiesEvent("boarFinal", 2, true);
                    GameEvent ge_t13 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 2, "boar", false);
                    GameEvent ge_t14 = GameEventsManager.instance.CreateSurvivalModeEvent(10f, false);

                    // Zombie ladder: 5 from ge_t15, and seven goals (2, 4, 6, 8, 10, 12 and 14
                    // kills) each list ge_t17 for 2 more, so up to 5 + 7 × 2 = 19 zombies can
                    // appear for ge_t24's 17.
                    GameEvent ge_t15 = GameEventsManager.instance.CreateSpawnEnemiesEvent("zombie", 5, true);
                    GameEvent ge_t16 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 2, "zombie", false);
                    GameEvent ge_t17 = GameEventsManager.instance.CreateSpawnEnemiesEvent("zombie", 2, true);
                    GameEvent ge_t18 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 4, "zombie", false);
                    GameEvent ge_t19 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 6, "zombie", false);
                    GameEvent ge_t20 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 8, "zombie", false);
                    GameEvent ge_t21 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 10, "zombie", false);
                    GameEvent ge_t22 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 12, "zombie", false);
                    GameEvent ge_t23 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 14, "zombie", false);
                    GameEvent ge_t24 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 17, "zombie", false);

                    // ge_t25 (40f) follows the 17 zombie kills and lists the boar spawn and its
                    // two first goals again, closing the boar and zombie loop.
                    GameEvent ge_t25 = GameEventsManager.instance.CreateSurvivalModeEvent(40f, false);

                    // Cerberus loop: 2 cerberusFinal spawn. One kill gives aggro, and 2 kills lead
                    // to ge_t30 (30f), which lists the spawn and both goals again.
                    GameEvent ge_t26 = GameEventsManager.instance.CreateSpawnEnemiesEvent("cerberusFinal", 2, false);
                    GameEvent ge_t27 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 1, "cerberus", false);
                    GameEvent ge_t28 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 2, "cerberus", false);
                    GameEvent ge_t29 = GameEventsManager.instance.CreateAggroEvent(GameEventAggro.AggroMode.SELECTED_TYPE, "cerberus");
                    GameEvent ge_t30 = GameEventsManager.instance.CreateSurvivalModeEvent(30f, false);


                    // Unicorn loop: ge_t31 (300f) lists a unicorn spawn and a 1-kill goal, and
                    // that goal lists ge_t31 again.
                    GameEvent ge_t31 = GameEventsManager.instance.CreateSurvivalModeEvent(300f, false);
                    GameEvent ge_t32 = GameEventsManager.instance.CreateSpawnEnemiesEvent("unicorn", 1, false);
                    GameEvent ge_t33 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 1, "Unicorn", false);
                    #endregion

                    #region first batch
                    ge_t2.eventsToStartAtComplete.Add(ge_t4);

                    ge_t3.eventsToStartAtComplete.Add(ge_t5);
                    ge_t3.eventsToStartAtComplete.Add(ge_t6);
                    ge_t6.eventsToStartAtComplete.Add(ge_t7);

                    ge_t7.eventsToStartAtComplete.Add(ge_t1);
                    ge_t7.eventsToStartAtComplete.Add(ge_t2);
                    ge_t7.eventsToStartAtComplete.Add(ge_t3);

                    ge_t25.eventsToStartAtComplete.Add(ge_t8);
                    ge_t25.eventsToStartAtComplete.Add(ge_t9);
                    ge_t25.eventsToStartAtComplete.Add(ge_t10);

                    ge_t9.eventsToStartAtComplete.Add(ge_t11);
                    ge_t10.eventsToStartAtComplete.Add(ge_t12);
                    ge_t10.eventsToStartAtComplete.Add(ge_t13);

                    ge_t13.eventsToStartAtComplete.Add(ge_t14);
                    ge_t14.eventsToStartAtComplete.Add(ge_t15);
                    ge_t14.eventsToStartAtComplete.Add(ge_t16);
                    ge_t14.eventsToStartAtComplete.Add(ge_t18);
                    ge_t14.eventsToStartAtComplete.Add(ge_t19);
                    ge_t14.eventsToStartAtComplete.Add(ge_t20);
                    ge_t14.eventsToStartAtComplete.Add(ge_t21);
                    ge_t14.eventsToStartAtComplete.Add(ge_t22);
                    ge_t14.eventsToStartAtComplete.Add(ge_t23);
                    ge_t14.eventsToStartAtComplete.Add(ge_t24);

                    ge_t16.eventsToStartAtComplete.Add(ge_t17);
                    ge_t18.eventsToStartAtComplete.Add(ge_t17);
                    ge_t19.eventsToStartAtComplete.Add(ge_t17);
                    ge_t20.eventsToStartAtComplete.Add(ge_t17);
                    ge_t21.eventsToStartAtComplete.Add(ge_t17);
                    ge_t22.eventsToStartAtComplete.Add(ge_t17);
                    ge_t23.eventsToStartAtComplete.Add(ge_t17);
                    ge_t24.eventsToStartAtComplete.Add(ge_t25);
                    #endregion

                    #region second batch
                    // The cerberus events are listed by ge_t6, the manbearpig kill, as well as by
                    // ge_t30. Every bear round's manbearpig kill therefore lists them again,
                    // beside the loop's own 30f cycle.
                    ge_t6.eventsToStartAtComplete.Add(ge_t26);
                    ge_t6.eventsToStartAtComplete.Add(ge_t27);
                    ge_t6.eventsToStartAtComplete.Add(ge_t28);

                    ge_t27.eventsToStartAtComplete.Add(ge_t29);
                    ge_t28.eventsToStartAtComplete.Add(ge_t30);

                    ge_t30.eventsToStartAtComplete.Add(ge_t26);
                    ge_t30.eventsToStartAtComplete.Add(ge_t27);
                    ge_t30.eventsToStartAtComplete.Add(ge_t28);
                    #endregion

                    #region third batch
                    ge_t31.eventsToStartAtComplete.Add(ge_t32);
                    ge_t31.eventsToStartAtComplete.Add(ge_t33);
                    ge_t33.eventsToStartAtComplete.Add(ge_t31);
                    #endregion

                    // The cerberus loop is not started here. It waits on the first manbearpig
                    // kill, which needs a full bear round first.
                    eventStart.StartEvent();
                    ge_t1.StartEvent();
                    ge_t2.StartEvent();
                    ge_t3.StartEvent();
                    ge_t8.StartEvent();
                    ge_t9.StartEvent();
                    ge_t10.StartEvent();
                    ge_t31.StartEvent();
                    break;
                }
            // Level 106 chains a bear round into a zombie wave and back, and runs a centaur loop
            // gated on kill count and a wolf and cerberus loop beside it.
            case 106:

                SetupLevel(UnityEngine.Random.Range(0, 3), 4f, new[] { WeatherEffect.RANDOM });
                {
                    GameEvent eventStart = GameEventsManager.instance.CreateSurvivalModeEvent();

                    #region first batch
                    // Bear loop: 3 spawn. One kill gives aggro, and 3 kills list 2 more bears and
                    // a 2-kill goal ge_t6, which leads to ge_t7 (10f) and the zombie wave. ge_t34
                    // later lists the first three bear events again.
                    GameEvent ge_t1 = GameEventsManager.instance.CreateSpawnEnemiesEvent("bearFinal1", 3, false);
                    GameEvent ge_t2 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 1, "bear", false);
                    GameEvent ge_t3 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 3, "bear", false);
                    GameEvent ge_t4 = GameEventsManager.instance.CreateAggroEvent(GameEventAggro.AggroMode.SELECTED_TYPE, "bear");
                    GameEvent ge_t5 = GameEventsManager.instance.CreateSpawnEnemiesEvent("bearFinal1", 2, true);
                    GameEvent ge_t6 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 2, "bear", false);

                    GameEvent ge_t7 = GameEventsManager.instance.CreateSurvivalModeEvent(10f, false);
                    // ge_t8 uses ANY_ENEMY mode with a 7-kill count. Reaching it lists the centaur
                    // spawn and both centaur goals, and ge_t14 lists ge_t8 again, so each centaur
                    // round waits for a fresh count.
                    GameEvent ge_t8 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ANY_ENEMY, 7, string.Empty, false);


                    // Centaur step: 2 spawn. One kill gives aggro, and 2 kills list a third
                    // centaur ge_t13, the 5f event ge_t14 and another 2-kill goal ge_t15. ge_t14
                    // lists ge_t13 again, so 1 + 1 = 2 extra centaurs for ge_t15.
                    GameEvent ge_t9 = GameEventsManager.instance.CreateSpawnEnemiesEvent("centaur", 2, false);
                    GameEvent ge_t10 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 1, "Centaur", false);
                    GameEvent ge_t11 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 2, "Centaur", false);
                    GameEvent ge_t12 = GameEventsManager.instance.CreateAggroEvent(GameEventAggro.AggroMode.SELECTED_TYPE, "Centaur");
                    GameEvent ge_t13 = GameEventsManager.instance.CreateSpawnEnemiesEvent("centaur", 1, true);
                    GameEvent ge_t14 = GameEventsManager.instance.CreateSurvivalModeEvent(5f, false);
                    GameEvent ge_t15 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 2, "Centaur", false);


                    // Wolf loop: 3 wolfFinal spawn. One kill gives aggro, and 3 kills list a
                    // cerberus spawn, the 9f event ge_t21 that lists it again, and a 2-kill
                    // cerberus goal, so 1 + 1 = 2 cerberus for ge_t22, which leads to ge_t23 (40f)
                    // and a fresh wolf round.
                    GameEvent ge_t16 = GameEventsManager.instance.CreateSpawnEnemiesEvent("wolfFinal", 3, false);
                    GameEvent ge_t17 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 1, "wolf", false);
                    GameEvent ge_t18 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 3, "wolf", false);
                    GameEvent ge_t19 = GameEventsManager.instance.CreateAggroEvent(GameEventAggro.AggroMode.SELECTED_TYPE, "wolf");
                    GameEvent ge_t20 = GameEventsManager.instance.CreateSpawnEnemiesEvent("cerberusFinal", 1, true);
                    GameEvent ge_t21 = GameEventsManager.instance.CreateSurvivalModeEvent(9f, false);
                    GameEvent ge_t22 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 2, "cerberus", false);

                    GameEvent ge_t23 = GameEventsManager.instance.CreateSurvivalModeEvent(40f, false);

                    // Zombie ladder: 5 from ge_t24, and seven goals (2 to 14 kills in steps of 2)
                    // each list ge_t26 for 2 more, so up to 5 + 7 × 2 = 19 for ge_t33's 17, which
                    // leads to ge_t34 (40f) and the next bear round.
                    GameEvent ge_t24 = GameEventsManager.instance.CreateSpawnEnemiesEvent("zombie", 5, true);
                    GameEvent ge_t25 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 2, "zombie", false);
                    GameEvent ge_t26 = GameEventsManager.instance.CreateSpawnEnemiesEvent("zombie", 2, true);
                    GameEvent ge_t27 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 4, "zombie", false);
                    GameEvent ge_t28 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 6, "zombie", false);
                    GameEvent ge_t29 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 8, "zombie", false);
                    GameEvent ge_t30 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 10, "zombie", false);
                    GameEvent ge_t31 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 12, "zombie", false);
                    GameEvent ge_t32 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 14, "zombie", false);
                    GameEvent ge_t33 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 17, "zombie", false);
                    GameEvent ge_t34 = GameEventsManager.instance.CreateSurvivalModeEvent(40f, false);
                    #endregion

                    #region first batch
                    ge_t2.eventsToStartAtComplete.Add(ge_t4);
                    ge_t3.eventsToStartAtComplete.Add(ge_t5);
                    ge_t3.eventsToStartAtComplete.Add(ge_t6);
                    ge_t6.eventsToStartAtComplete.Add(ge_t7);
                    ge_t34.eventsToStartAtComplete.Add(ge_t1);
                    ge_t34.eventsToStartAtComplete.Add(ge_t2);
                    ge_t34.eventsToStartAtComplete.Add(ge_t3);

                    ge_t8.eventsToStartAtComplete.Add(ge_t9);
                    ge_t8.eventsToStartAtComplete.Add(ge_t10);
                    ge_t8.eventsToStartAtComplete.Add(ge_t11);
                    ge_t10.eventsToStartAtComplete.Add(ge_t12);
                    ge_t11.eventsToStartAtComplete.Add(ge_t13);
                    ge_t11.eventsToStartAtComplete.Add(ge_t14);
                    ge_t11.eventsToStartAtComplete.Add(ge_t15);
                    ge_t14.eventsToStartAtComplete.Add(ge_t13);
                    ge_t14.eventsToStartAtComplete.Add(ge_t8);
                    #endregion

                    #region second batch
                    ge_t17.eventsToStartAtComplete.Add(ge_t19);
                    ge_t18.eventsToStartAtComplete.Add(ge_t20);
                    ge_t18.eventsToStartAtComplete.Add(ge_t21);
                    ge_t18.eventsToStartAtComplete.Add(ge_t22);
                    ge_t21.eventsToStartAtComplete.Add(ge_t20);
                    ge_t22.eventsToStartAtComplete.Add(ge_t23);
                    ge_t23.eventsToStartAtComplete.Add(ge_t16);
                    ge_t23.eventsToStartAtComplete.Add(ge_t17);
                    ge_t23.eventsToStartAtComplete.Add(ge_t18);
                    #endregion

                    #region third batch
                    ge_t7.eventsToStartAtComplete.Add(ge_t24);
                    ge_t7.eventsToStartAtComplete.Add(ge_t25);
                    ge_t7.eventsToStartAtComplete.Add(ge_t27);
                    ge_t7.eventsToStartAtComplete.Add(ge_t28);
                    ge_t7.eventsToStartAtComplete.Add(ge_t29);
                    ge_t7.eventsToStartAtComplete.Add(ge_t30);
                    ge_t7.eventsToStartAtComplete.Add(ge_t31);
                    ge_t7.eventsToStartAtComplete.Add(ge_t32);
                    ge_t7.eventsToStartAtComplete.Add(ge_t33);
                    ge_t25.eventsToStartAtComplete.Add(ge_t26);
                    ge_t27.eventsToStartAtComplete.Add(ge_t26);
                    ge_t28.eventsToStartAtComplete.Add(ge_t26);
                    ge_t29.eventsToStartAtComplete.Add(ge_t26);
                    ge_t30.eventsToStartAtComplete.Add(ge_t26);
                    ge_t31.eventsToStartAtComplete.Add(ge_t26);
                    ge_t32.eventsToStartAtComplete.Add(ge_t26);
                    ge_t33.eventsToStartAtComplete.Add(ge_t34);
                    #endregion

                    // The zombie wave is not started directly. Its only entry is ge_t7, after the
                    // first bear round's 2-kill goal.
                    eventStart.StartEvent();
                    ge_t1.StartEvent();
                    ge_t2.StartEvent();
                    ge_t3.StartEvent();
                    ge_t8.StartEvent();
                    ge_t16.StartEvent();
                    ge_t17.StartEvent();
                    ge_t18.StartEvent();
                    break;
                }
            // Level 107 runs a bear loop, a stag and centaur loop, and a wolf loop that leads into
            // a zombie wave. Bear and centaur goals also raise zombie aggro.
            case 107:

                SetupLevel(UnityEngine.Random.Range(0, 3), 4f, new[] { WeatherEffect.RANDOM});
                {
                    GameEvent eventStart = GameEventsManager.instance.CreateSurvivalModeEvent();

                    #region first batch
                    // Bear goals of 1, 3 and 5 kills share one round. Supply: 3 from ge_t4, then
                    // ge_t2 (3 kills) lists ge_t5 and ge_t7 (5f), and ge_t7 lists ge_t5 again, so
                    // 3 + 1 + 1 = 5 for ge_t3.
                    GameEvent ge_t1 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 1, "bear", false);
                    GameEvent ge_t2 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 3, "bear", false);
                    GameEvent ge_t3 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 5, "bear", false);
                    GameEvent ge_t4 = GameEventsManager.instance.CreateSpawnEnemiesEvent("bearFinal1", 3, false);
                    GameEvent ge_t5 = GameEventsManager.instance.CreateSpawnEnemiesEvent("bearFinal1", 1, true);
                    GameEvent ge_t6 = GameEventsManager.instance.CreateAggroEvent(GameEventAggro.AggroMode.SELECTED_TYPE, "bear");

                    GameEvent ge_t7 = GameEventsManager.instance.CreateSurvivalModeEvent(5f, false);
                    // ge_t8 (50f) follows ge_t3's 5 kills and lists ge_t1 to ge_t4, the whole bear
                    // round, again.
                    GameEvent ge_t8 = GameEventsManager.instance.CreateSurvivalModeEvent(50f, false);

                    // Stag loop: 3 spawn. One kill gives stag aggro, and 3 kills list a 2-kill
                    // Centaur goal and a spawn of 2 centaurs. The Centaur goal leads to ge_t15
                    // (30f), which lists the stag spawn and goals again.
                    GameEvent ge_t9 = GameEventsManager.instance.CreateSpawnEnemiesEvent("stagFinal", 3, false);
                    GameEvent ge_t10 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 1, "Stag", false);
                    GameEvent ge_t11 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 3, "Stag", false);
                    GameEvent ge_t12 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 2, "Centaur", false);
                    GameEvent ge_t13 = GameEventsManager.instance.CreateSpawnEnemiesEvent("centaur", 2, true);
                    GameEvent ge_t14 = GameEventsManager.instance.CreateAggroEvent(GameEventAggro.AggroMode.SELECTED_TYPE, "Stag");
                    GameEvent ge_t15 = GameEventsManager.instance.CreateSurvivalModeEvent(30f, false);

                    // ge_t16 (ANY_ENEMY, 6 kills) gates only the first wolf round. Later rounds
                    // come from ge_t33, which lists ge_t17 to ge_t20 again but not ge_t16.
                    GameEvent ge_t16 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ANY_ENEMY, 6, string.Empty, false);
                    GameEvent ge_t17 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 1, "wolf", false);
                    GameEvent ge_t18 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 3, "wolf", false);
                    // Wolf supply: 3 from ge_t20, then ge_t18 (3 kills) lists 2 more (ge_t21) and
                    // ge_t22 (5f), which lists ge_t21 again, so 3 + 2 + 2 = 7 for ge_t19.
                    GameEvent ge_t19 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 7, "wolf", false);
                    GameEvent ge_t20 = GameEventsManager.instance.CreateSpawnEnemiesEvent("wolfFinal", 3, false);
                    GameEvent ge_t21 = GameEventsManager.instance.CreateSpawnEnemiesEvent("wolfFinal", 2, true);
                    GameEvent ge_t22 = GameEventsManager.instance.CreateSurvivalModeEvent(5f, false);
                    GameEvent ge_t23 = GameEventsManager.instance.CreateAggroEvent(GameEventAggro.AggroMode.SELECTED_TYPE, "wolf");
                    // ge_t24 (10f) follows ge_t19's 7 wolf kills and opens the zombie wave.
                    GameEvent ge_t24 = GameEventsManager.instance.CreateSurvivalModeEvent(10f, false);

                    // Zombie ladder: 5 from ge_t25, and goals of 2, 5, 8, 11 and 14 kills each
                    // list ge_t26 for 3 more, so up to 5 + 5 × 3 = 20 zombies can appear for
                    // ge_t32's 17, which leads to ge_t33 (45f).
                    GameEvent ge_t25 = GameEventsManager.instance.CreateSpawnEnemiesEvent("zombie", 5, true);
                    GameEvent ge_t26 = GameEventsManager.instance.CreateSpawnEnemiesEvent("zombie", 3, true);
                    GameEvent ge_t27 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 2, "zombie", false);
                    GameEvent ge_t28 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 5, "zombie", false);
                    GameEvent ge_t29 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 8, "zombie", false);
                    GameEvent ge_t30 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 11, "zombie", false);
                    GameEvent ge_t31 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 14, "zombie", false);
                    GameEvent ge_t32 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 17, "zombie", false);
                    GameEvent ge_t33 = GameEventsManager.instance.CreateSurvivalModeEvent(45f, false);
                    // Zombie aggro ge_t34 is listed by ge_t3 (5 bear kills) and ge_t12 (2 centaur
                    // kills), not by any zombie goal.
                    GameEvent ge_t34 = GameEventsManager.instance.CreateAggroEvent(GameEventAggro.AggroMode.SELECTED_TYPE, "zombie");
                    #endregion

                    #region first batch
                    ge_t1.eventsToStartAtComplete.Add(ge_t6);
                    ge_t2.eventsToStartAtComplete.Add(ge_t5);
                    ge_t2.eventsToStartAtComplete.Add(ge_t7);
                    ge_t7.eventsToStartAtComplete.Add(ge_t5);

                    ge_t3.eventsToStartAtComplete.Add(ge_t8);
                    ge_t8.eventsToStartAtComplete.Add(ge_t1);
                    ge_t8.eventsToStartAtComplete.Add(ge_t2);
                    ge_t8.eventsToStartAtComplete.Add(ge_t3);
                    ge_t8.eventsToStartAtComplete.Add(ge_t4);
                    #endregion

                    #region second batch
                    ge_t10.eventsToStartAtComplete.Add(ge_t14);
                    ge_t11.eventsToStartAtComplete.Add(ge_t12);
                    ge_t11.eventsToStartAtComplete.Add(ge_t13);

                    ge_t12.eventsToStartAtComplete.Add(ge_t15);
                    ge_t15.eventsToStartAtComplete.Add(ge_t9);
                    ge_t15.eventsToStartAtComplete.Add(ge_t10);
                    ge_t15.eventsToStartAtComplete.Add(ge_t11);
                    #endregion

                    #region third batch
                    ge_t16.eventsToStartAtComplete.Add(ge_t17);
                    ge_t16.eventsToStartAtComplete.Add(ge_t18);
                    ge_t16.eventsToStartAtComplete.Add(ge_t19);
                    ge_t16.eventsToStartAtComplete.Add(ge_t20);
                    ge_t17.eventsToStartAtComplete.Add(ge_t23);
                    ge_t18.eventsToStartAtComplete.Add(ge_t21);
                    ge_t18.eventsToStartAtComplete.Add(ge_t22);

                    ge_t22.eventsToStartAtComplete.Add(ge_t21);

                    ge_t19.eventsToStartAtComplete.Add(ge_t24);
                    ge_t33.eventsToStartAtComplete.Add(ge_t17);
                    ge_t33.eventsToStartAtComplete.Add(ge_t18);
                    ge_t33.eventsToStartAtComplete.Add(ge_t19);
                    ge_t33.eventsToStartAtComplete.Add(ge_t20);
                    #endregion

                    #region fourth batch
                    ge_t24.eventsToStartAtComplete.Add(ge_t25);
                    ge_t24.eventsToStartAtComplete.Add(ge_t27);
                    ge_t24.eventsToStartAtComplete.Add(ge_t28);
                    ge_t24.eventsToStartAtComplete.Add(ge_t29);
                    ge_t24.eventsToStartAtComplete.Add(ge_t30);
                    ge_t24.eventsToStartAtComplete.Add(ge_t31);
                    ge_t24.eventsToStartAtComplete.Add(ge_t32);
                    ge_t27.eventsToStartAtComplete.Add(ge_t26);
                    ge_t28.eventsToStartAtComplete.Add(ge_t26);
                    ge_t29.eventsToStartAtComplete.Add(ge_t26);
                    ge_t30.eventsToStartAtComplete.Add(ge_t26);
                    ge_t31.eventsToStartAtComplete.Add(ge_t26);
                    ge_t32.eventsToStartAtComplete.Add(ge_t33);
                    ge_t3.eventsToStartAtComplete.Add(ge_t34);
                    ge_t12.eventsToStartAtComplete.Add(ge_t34);
                    #endregion

                    // Started directly: eventStart, the whole bear round, the stag spawn and both
                    // stag goals, and the wolf gate ge_t16.
                    eventStart.StartEvent();
                    ge_t1.StartEvent();
                    ge_t2.StartEvent();
                    ge_t3.StartEvent();
                    ge_t4.StartEvent();
                    ge_t9.StartEvent();
                    ge_t10.StartEvent();
                    ge_t11.StartEvent();
                    ge_t16.StartEvent();
                    break;
                }
            // Level 108 runs deer, stag and boar loops from the start, and a wolf step that leads
            // to a zombie wave and back.
            case 108:

                SetupLevel(UnityEngine.Random.Range(0, 3), 4f, new[] { WeatherEffect.RANDOM});
                {
                    GameEvent eventStart = GameEventsManager.instance.CreateSurvivalModeEvent();

                    #region first batch
                    // The deer loop: 3 spawn, and a 3-kill goal starts the 30 second timer ge_t10
                    // that restarts the spawn, the 1-kill goal and the 3-kill goal.
                    GameEvent ge_t1 = GameEventsManager.instance.CreateSpawnEnemiesEvent("deerFinal", 3, false);
                    GameEvent ge_t2 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 1, "deer", false);
                    // Stag supply: 1 from ge_t3, and ge_t4 (1 kill) lists ge_t6 for one more, so 1
                    // + 1 = 2 for ge_t7. ge_t7 leads to ge_t8 (30f), which lists ge_t3, ge_t4 and
                    // ge_t7 again.
                    GameEvent ge_t3 = GameEventsManager.instance.CreateSpawnEnemiesEvent("stagFinal", 1, false);
                    GameEvent ge_t4 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 1, "Stag", false);
                    GameEvent ge_t5 = GameEventsManager.instance.CreateAggroEvent(GameEventAggro.AggroMode.SELECTED_TYPE, "Stag");
                    GameEvent ge_t6 = GameEventsManager.instance.CreateSpawnEnemiesEvent("stagFinal", 1, true);
                    GameEvent ge_t7 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 2, "Stag", false);

                    GameEvent ge_t8 = GameEventsManager.instance.CreateSurvivalModeEvent(30f, false);

                    GameEvent ge_t9 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 3, "deer", false);

                    GameEvent ge_t10 = GameEventsManager.instance.CreateSurvivalModeEvent(30f, false);
                    // ge_t11 (40f) is started directly and gates the boar loop. It lists 3 boars,
                    // a 3-kill and a 1-kill goal, and ge_t14 (1 kill) lists boar aggro and ge_t11
                    // again. The 3-kill goal ge_t13 lists nothing.
                    GameEvent ge_t11 = GameEventsManager.instance.CreateSurvivalModeEvent(40f, false);

                    GameEvent ge_t12 = GameEventsManager.instance.CreateSpawnEnemiesEvent("boarFinal", 3, false);
                    GameEvent ge_t13 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 3, "boar", false);
                    GameEvent ge_t14 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 1, "boar", false);
                    GameEvent ge_t15 = GameEventsManager.instance.CreateAggroEvent(GameEventAggro.AggroMode.SELECTED_TYPE, "boar");


                    // ge_t16 (ANY_ENEMY, 7 kills) gates each wolf round, and ge_t30 lists it again
                    // after the zombie wave.
                    GameEvent ge_t16 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ANY_ENEMY, 7, string.Empty, false);
                    // Wolf step: 3 spawn. One kill gives aggro, and 3 kills list 2 more wolves and
                    // ge_t22 (15f), which opens the zombie wave.
                    GameEvent ge_t17 = GameEventsManager.instance.CreateSpawnEnemiesEvent("wolfFinal", 3, false);
                    GameEvent ge_t18 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 3, "wolf", false);
                    GameEvent ge_t19 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 1, "wolf", false);
                    GameEvent ge_t20 = GameEventsManager.instance.CreateAggroEvent(GameEventAggro.AggroMode.SELECTED_TYPE, "wolf");
                    GameEvent ge_t21 = GameEventsManager.instance.CreateSpawnEnemiesEvent("wolfFinal", 2, true);
                    GameEvent ge_t22 = GameEventsManager.instance.CreateSurvivalModeEvent(15f, false);

                    // Zombie ladder: 5 from ge_t23, and goals of 2, 5, 8, 11 and 14 kills each
                    // list ge_t25 for 3 more, so up to 5 + 5 × 3 = 20 for ge_t30's 17.
                    GameEvent ge_t23 = GameEventsManager.instance.CreateSpawnEnemiesEvent("zombie", 5, true);
                    GameEvent ge_t24 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 2, "zombie", false);
                    GameEvent ge_t25 = GameEventsManager.instance.CreateSpawnEnemiesEvent("zombie", 3, true);
                    GameEvent ge_t26 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 5, "zombie", false);
                    GameEvent ge_t27 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 8, "zombie", false);
                    GameEvent ge_t28 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 11, "zombie", false);
                    GameEvent ge_t29 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 14, "zombie", false);
                    GameEvent ge_t30 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 17, "zombie", false);
                    #endregion

                    #region first batch
                    ge_t2.eventsToStartAtComplete.Add(ge_t5);
                    // ge_t2 lists itself next to ge_t5, so each completion of the 1-deer goal
                    // lists that same goal again along with the Stag aggro.
                    ge_t2.eventsToStartAtComplete.Add(ge_t2);
                    ge_t4.eventsToStartAtComplete.Add(ge_t6);
                    ge_t7.eventsToStartAtComplete.Add(ge_t8);
                    ge_t8.eventsToStartAtComplete.Add(ge_t3);
                    ge_t8.eventsToStartAtComplete.Add(ge_t4);
                    ge_t8.eventsToStartAtComplete.Add(ge_t7);
                    ge_t9.eventsToStartAtComplete.Add(ge_t10);
                    ge_t10.eventsToStartAtComplete.Add(ge_t1);
                    ge_t10.eventsToStartAtComplete.Add(ge_t2);
                    ge_t10.eventsToStartAtComplete.Add(ge_t9);
                    ge_t11.eventsToStartAtComplete.Add(ge_t12);
                    ge_t11.eventsToStartAtComplete.Add(ge_t13);
                    ge_t11.eventsToStartAtComplete.Add(ge_t14);
                    ge_t14.eventsToStartAtComplete.Add(ge_t15);
                    ge_t14.eventsToStartAtComplete.Add(ge_t11);
                    #endregion

                    #region second batch
                    ge_t16.eventsToStartAtComplete.Add(ge_t17);
                    ge_t16.eventsToStartAtComplete.Add(ge_t18);
                    ge_t16.eventsToStartAtComplete.Add(ge_t19);
                    ge_t19.eventsToStartAtComplete.Add(ge_t20);

                    ge_t18.eventsToStartAtComplete.Add(ge_t21);
                    ge_t18.eventsToStartAtComplete.Add(ge_t22);
                    #endregion

                    #region third batch
                    ge_t22.eventsToStartAtComplete.Add(ge_t23);
                    ge_t22.eventsToStartAtComplete.Add(ge_t24);
                    ge_t22.eventsToStartAtComplete.Add(ge_t26);
                    ge_t22.eventsToStartAtComplete.Add(ge_t27);
                    ge_t22.eventsToStartAtComplete.Add(ge_t28);
                    ge_t22.eventsToStartAtComplete.Add(ge_t29);
                    ge_t22.eventsToStartAtComplete.Add(ge_t30);
                    ge_t24.eventsToStartAtComplete.Add(ge_t25);
                    ge_t26.eventsToStartAtComplete.Add(ge_t25);
                    ge_t27.eventsToStartAtComplete.Add(ge_t25);
                    ge_t28.eventsToStartAtComplete.Add(ge_t25);
                    ge_t29.eventsToStartAtComplete.Add(ge_t25);
                    ge_t30.eventsToStartAtComplete.Add(ge_t16);
                    #endregion

                    // Started directly: eventStart, the first deer spawn and goals, the stag spawn
                    // and goals, the boar gate ge_t11 and the wolf gate ge_t16.
                    eventStart.StartEvent();
                    ge_t1.StartEvent();
                    ge_t2.StartEvent();
                    ge_t3.StartEvent();
                    ge_t4.StartEvent();
                    ge_t7.StartEvent();
                    ge_t9.StartEvent();
                    ge_t11.StartEvent();
                    ge_t16.StartEvent();
                    break;
                }
            // Level 109 has deer and stag, beaver and boar loops, plus a zombie wave gated on kill
            // count. Its four survival events all use 30f.
            case 109:
                SetupLevel(UnityEngine.Random.Range(0, 3), 4f, new[] { WeatherEffect.RANDOM });
                {
                    GameEvent eventStart = GameEventsManager.instance.CreateSurvivalModeEvent();


                    #region first batch
                    // ge_t1 (ANY_ENEMY, 3 kills) lists the first zombie spawn and 1-kill goal.
                    // ge_t29 lists those two again later, so ge_t1 gates only the first zombie
                    // round.
                    GameEvent ge_t1 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ANY_ENEMY, 3, string.Empty, false);
                    // Deer supply: 2 from ge_t2, then ge_t3 (2 kills) lists one more deer and a
                    // 1-kill goal ge_t5.
                    GameEvent ge_t2 = GameEventsManager.instance.CreateSpawnEnemiesEvent("deerFinal", 2, false);
                    GameEvent ge_t3 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 2, "deer", false);
                    GameEvent ge_t4 = GameEventsManager.instance.CreateSpawnEnemiesEvent("deerFinal", 1, true);
                    // ge_t5 opens the stag step: stag spawns of 1 (ge_t6) and 2 (ge_t7), a 2-kill
                    // goal ge_t8 that lists one more (ge_t9), and a 4-kill goal. That gives 1 + 2
                    // + 1 = 4 stags for ge_t10, which leads to ge_t27.
                    GameEvent ge_t5 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 1, "deer", false);
                    GameEvent ge_t6 = GameEventsManager.instance.CreateSpawnEnemiesEvent("stagFinal", 1, true);

                    GameEvent ge_t7 = GameEventsManager.instance.CreateSpawnEnemiesEvent("stagFinal", 2, false);
                    GameEvent ge_t8 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 2, "Stag", false);
                    GameEvent ge_t9 = GameEventsManager.instance.CreateSpawnEnemiesEvent("stagFinal", 1, true);
                    GameEvent ge_t10 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 4, "Stag", false);

                    // Beaver loop: 2 spawn. ge_t13 (2 kills) lists 2 more and another 2-kill goal
                    // ge_t15, which leads to ge_t28 (30f) and a fresh round, so 2 + 2 = 4 beavers
                    // per round.
                    GameEvent ge_t12 = GameEventsManager.instance.CreateSpawnEnemiesEvent("beaverFinal", 2, false);
                    GameEvent ge_t13 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 2, "beaver", false);
                    GameEvent ge_t14 = GameEventsManager.instance.CreateSpawnEnemiesEvent("beaverFinal", 2, true);
                    GameEvent ge_t15 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 2, "beaver", false);
                    // Boar loop: gated by ge_t30, which is started directly, so boars first appear
                    // after it. 2 spawn, and ge_t17 (2 kills) lists one more, the 3f event ge_t19
                    // that lists it again, and a 2-kill goal ge_t20 that lists ge_t30 again, so 1
                    // + 1 = 2 extra boars for ge_t20.
                    GameEvent ge_t16 = GameEventsManager.instance.CreateSpawnEnemiesEvent("boarFinal", 2, false);
                    GameEvent ge_t17 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 2, "boar", false);
                    GameEvent ge_t18 = GameEventsManager.instance.CreateSpawnEnemiesEvent("boarFinal", 1, true);

                    GameEvent ge_t19 = GameEventsManager.instance.CreateSurvivalModeEvent(3f, false);
                    GameEvent ge_t20 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 2, "boar", false);

                    // Zombie steps: a spawn of 1 with a 1-kill goal. That kill lists 5 more and a
                    // 4-kill goal, and 4 kills list 3 more and a 3-kill goal, which lists 3 again
                    // and starts ge_t29 (30f).
                    GameEvent ge_t21 = GameEventsManager.instance.CreateSpawnEnemiesEvent("zombie", 1, false);
                    GameEvent ge_t22 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 1, "zombie", false);
                    GameEvent ge_t23 = GameEventsManager.instance.CreateSpawnEnemiesEvent("zombie", 5, true);
                    GameEvent ge_t24 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 4, "zombie", false);
                    GameEvent ge_t25 = GameEventsManager.instance.CreateSpawnEnemiesEvent("zombie", 3, true);
                    GameEvent ge_t26 = GameEventsManager.instance.CreateKillEnemiesEvent(GameEventKillEnemies.KillMode.ENEMY_TYPE, 3, "zombie", false);

                    // ge_t27 to ge_t30 share the 30f value but each closes a different loop: deer
                    // and stag, beaver, zombie and boar, in that order.
                    GameEvent ge_t27 = GameEventsManager.instance.CreateSurvivalModeEvent(30f, false);
                    GameEvent ge_t28 = GameEventsManager.instance.CreateSurvivalModeEvent(30f, false);
                    GameEvent ge_t29 = GameEventsManager.instance.CreateSurvivalModeEvent(30f, false);
                    GameEvent ge_t30 = GameEventsManager.instance.CreateSurvivalModeEvent(30f, false);
                    #endregion

                    #region first batch
                    ge_t3.eventsToStartAtComplete.Add(ge_t4);
                    ge_t3.eventsToStartAtComplete.Add(ge_t5);
                    ge_t5.eventsToStartAtComplete.Add(ge_t6);
                    ge_t5.eventsToStartAtComplete.Add(ge_t7);
                    ge_t5.eventsToStartAtComplete.Add(ge_t8);
                    ge_t5.eventsToStartAtComplete.Add(ge_t10);
                    ge_t8.eventsToStartAtComplete.Add(ge_t9);
                    ge_t10.eventsToStartAtComplete.Add(ge_t27);

                    ge_t27.eventsToStartAtComplete.Add(ge_t2);
                    ge_t27.eventsToStartAtComplete.Add(ge_t3);

                    ge_t13.eventsToStartAtComplete.Add(ge_t14);
                    ge_t13.eventsToStartAtComplete.Add(ge_t15);
                    ge_t15.eventsToStartAtComplete.Add(ge_t28);
                    ge_t28.eventsToStartAtComplete.Add(ge_t12);
                    ge_t28.eventsToStartAtComplete.Add(ge_t13);

                    ge_t30.eventsToStartAtComplete.Add(ge_t16);
                    ge_t30.eventsToStartAtComplete.Add(ge_t17);
                    ge_t17.eventsToStartAtComplete.Add(ge_t18);
                    ge_t17.eventsToStartAtComplete.Add(ge_t19);
                    ge_t17.eventsToStartAtComplete.Add(ge_t20);
                    ge_t19.eventsToStartAtComplete.Add(ge_t18);
                    ge_t20.eventsToStartAtComplete.Add(ge_t30);
                    #endregion

                    #region second batch
                    ge_t1.eventsToStartAtComplete.Add(ge_t21);
                    ge_t1.eventsToStartAtComplete.Add(ge_t22);
                    ge_t22.eventsToStartAtComplete.Add(ge_t23);
                    ge_t22.eventsToStartAtComplete.Add(ge_t24);
                    ge_t24.eventsToStartAtComplete.Add(ge_t25);
                    ge_t24.eventsToStartAtComplete.Add(ge_t26);
                    ge_t26.eventsToStartAtComplete.Add(ge_t25);
                    ge_t26.eventsToStartAtComplete.Add(ge_t29);
                    ge_t29.eventsToStartAtComplete.Add(ge_t21);
                    ge_t29.eventsToStartAtComplete.Add(ge_t22);
                    #endregion

                    // ge_t2 and ge_t3 start the deer loop at once, and ge_t12 and ge_t13 the
                    // beaver loop. For boars, the 30f gate ge_t30 is started rather than the boar
                    // spawn itself.
                    eventStart.StartEvent();
                    ge_t1.StartEvent();
                    ge_t2.StartEvent();
                    ge_t3.StartEvent();
                    ge_t12.StartEvent();
                    ge_t13.StartEvent();
                    ge_t30.StartEvent();
                    break;
                }
			// Reached for any level number outside 100 to 109. Only the error is logged; neither
			// SetupLevel nor any event creation runs.
			default:
				Debug.LogError ("wrong levelid");
				break;
        }
    }
}
