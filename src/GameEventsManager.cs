/*
 * Singleton that owns the game's event lists and builds events. Start begins every starting event,
 * plays an opening voice line when neither the starting nor the ongoing events include a
 * cinematic, then empties the starting list. The Create and Spawn methods each add a new GameEvent
 * component to this GameObject, set its fields and return it; none of them puts the event in a
 * list here. IsLastKill asks the ongoing kill events whether a hit would finish them, and Update
 * trims the ended list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GameEventsManager:MonoBehaviour {

		public static GameEventsManager instance;
		/// <summary>
		/// Cap on endedEvents; Update removes the oldest entry while the count is above it.
		/// </summary>
		public int maximumEndedEvents = 4;
		public List<GameEvent> startingEvents;
		public List<GameEvent> ongoingEvents;
		public List<GameEvent> endedEvents;
		public List<GameEvent> randomEvents;
		public List<GameEvent> finishingEvents;

		private void Awake() {
				// Only the ongoing, ended, random and finishing lists are replaced; startingEvents
				// keeps what was assigned in the inspector for StartGame.
				instance = this;
				ongoingEvents = new List<GameEvent>();
				endedEvents = new List<GameEvent>();
				randomEvents = new List<GameEvent>();
				finishingEvents = new List<GameEvent>();
		}

		private void Start() {
				StartGame();
		}

		/// <summary>
		/// Returns true only when the damage would take health to zero or below, with 0.5 of slack,
		/// and every ongoing event is a kill event that reports this unit as its last kill. E.g.
		/// health 10 and damage 9.6 pass the first test (10 &lt;= 10.1); any ongoing event of
		/// another type makes the result false. With no ongoing events, a lethal hit returns true.
		/// </summary>
		public bool IsLastKill(UnitBase unit, float damage) {
				//if not last unit or the last unit deals more damage that ususal
				if (unit.health<=damage+0.5f) {
						foreach (GameEvent gameEvent in ongoingEvents) {
								GameEventKillEnemies killEvent;
								// The direct cast throws for other event types; the catch turns
								// that into null, so the else branch returns false.
								try {
										killEvent = (GameEventKillEnemies)gameEvent;
								} catch (InvalidCastException e) {
										Debug.Log("unable to cast event to killenemies. IsLastKill = false;" + e);
										killEvent = null;
								}
								//if this event is kill events
								if (killEvent != null) {
										Debug.Log("killEvent true");
										if (!killEvent.IsLastKill(unit)) {
												Debug.Log("killEvent.IsLastKill true");
												return false;
										}
								} else {
										Debug.Log("killEvent == null");
										return false;
								}
						}
				} else {
						return false;
				}

				return true;
		}

		private void StartGame() {

				bool startCinematicExists = false;
				if (startingEvents != null) {

						foreach (GameEvent gameEvent in startingEvents) {
								// Exact type match: a subclass of GameEventPlayCinematic does not
								// count as a cinematic here.
								if (gameEvent.GetType()==typeof(GameEventPlayCinematic)) {
										startCinematicExists=true;
								}
								gameEvent.StartEvent();
						}

						// Ongoing events are scanned only after StartEvent has been called on
						// every starting event.
						foreach (GameEvent gameEvent in ongoingEvents) {
								if (gameEvent.GetType()==typeof(GameEventPlayCinematic)) {
										startCinematicExists=true;
								}
						}

						if (!startCinematicExists) {
								// The seven opening lines are passed together with the voice name
								// woman; which one plays is left to SniperSoundController.
								SniperSoundController.instance.PlaySound(
										new string[] {  "another_day_at_work_todays_task_stay_alive2",
												"here_i_am_all_alone_in_the_forest_full_of_monsters1",
												"i_can_do_this_its_not_first_time2",
												"naver_been_here_before_i_wonder_what_we_can_find_in_this_sektor1",
												"ok_lets_do_this1",
												"thats_the_place_lets_see_what_we_have_here2",
												"what_the_hell_am_i_doing_here1"
										},
									
										"woman");
						}
						// Emptied once every starting event has begun; the events themselves
						// remain as components on this object.
						startingEvents.Clear();
				}
		}

		/// <summary>
		/// Takes the event out of the starting, ongoing and ended lists; a list that doesn't hold
		/// it is unaffected, and the random and finishing lists are never touched.
		/// </summary>
		public void RemoveEvent(GameEvent gameEvent) {
				startingEvents.Remove(gameEvent);
				ongoingEvents.Remove(gameEvent);
				endedEvents.Remove(gameEvent);
		}
		
		/// <summary>
		/// Empties all three lists, or, with stayCinematic, keeps entries whose exact type is
		/// GameEventPlayCinematic. Loops run from the end so a removal does not shift entries not
		/// yet visited. Each removed event has eventsToStartAtComplete set to null, detaching the
		/// events queued to follow it.
		/// </summary>
		public void KillAllEvents(bool  stayCinematic = false) {
				

				for (int i = startingEvents.Count - 1; i >= 0; i--) {
						if (!stayCinematic || startingEvents[i].GetType() != typeof(GameEventPlayCinematic)) {
								startingEvents[i].eventsToStartAtComplete = null;
								startingEvents.Remove(startingEvents[i]);
						}
				}
				
				for (int i = ongoingEvents.Count - 1; i >= 0; i--) {
						if (!stayCinematic || ongoingEvents [i].GetType() != typeof(GameEventPlayCinematic)) {
								ongoingEvents [i].eventsToStartAtComplete = null;
								ongoingEvents.Remove(ongoingEvents [i]);
						}
				}

				for (int i = endedEvents.Count - 1; i >= 0; i--)
				{
						if (!stayCinematic || endedEvents [i].GetType() != typeof(GameEventPlayCinematic))
						{
								endedEvents [i].eventsToStartAtComplete = null;
								endedEvents.Remove(endedEvents [i]);
						}
				}
		}

		/// <summary>
		/// This parameterless overload builds a GameEventSurvival, while the overloads taking a
		/// duration build a GameEventTimer.
		/// </summary>
		public GameEvent CreateSurvivalModeEvent() {
				GameEventSurvival gameEvent = gameObject.AddComponent<GameEventSurvival>();
				
				return gameEvent;
		}

		/// <summary>
		/// Both events are stored on the new loop event as given.
		/// </summary>
		public GameEvent CreateLoopingEvent(GameEvent eventAfterWhichToStartLoop, GameEvent eventToLoop) {
				GameEventLoop gameEvent = gameObject.AddComponent<GameEventLoop>();
				gameEvent.eventAfterWhichToStartLoop = eventAfterWhichToStartLoop;
				gameEvent.eventToLoop = eventToLoop;
				return gameEvent;
		}
		
		public GameEvent CreateSurvivalModeEvent(float duration, bool printText = true) {
				GameEventTimer gameEvent = gameObject.AddComponent<GameEventTimer>();
				gameEvent.duration = duration;
				gameEvent.printText = printText;
				return gameEvent;
		}
		
		public GameEvent CreateSurvivalModeEvent(float duration, bool printText, string textToPrint, bool protectedObjectHPShow = false) {
				GameEventTimer gameEvent = gameObject.AddComponent<GameEventTimer>();
				gameEvent.duration = duration;
				gameEvent.printText = printText;
				gameEvent.textToPrint = textToPrint;
				gameEvent.protectedObjectHPPrint = protectedObjectHPShow;
				
				return gameEvent;
		}

		public GameEvent InstantEnemiesKillEvent() {
				GameEventInstantKill gameEvent = gameObject.AddComponent<GameEventInstantKill>();
				return gameEvent;
		}
		
		public GameEvent CreateRandomSpawnEnemiesEvent(GameEventKillEnemies.KillMode killMode, string[] enemyNames, int minAmount, int maxAmount, bool printText) {
				GameEventSpawnEnemies gameEvent = gameObject.AddComponent<GameEventSpawnEnemies>();
				
				return gameEvent;
		}
		
		public GameEvent CreateKillEnemiesEvent(GameEventKillEnemies.KillMode killMode, int enemiesToKill, string  enemyName = null, bool printText = false) {
				GameEventKillEnemies gameEvent = gameObject.AddComponent<GameEventKillEnemies>();
				gameEvent.mode = killMode;
				gameEvent.enemiesToKill = enemiesToKill;
				gameEvent.enemyType = enemyName;
				gameEvent.printText = printText;
				gameEvent.enemyNotToKill = enemyName;
				
				return gameEvent;
		}

		/// <summary>
		/// The longer overload also sets the wave count and the delay between waves; this one
		/// leaves those at the component's defaults.
		/// </summary>
		public GameEvent SpawnEnemiesGradually(string unitName, int amountToSpawn, int enemiesToKill, bool agressiveSpawn)
		{
				GameEventGradualSpawn gameEvent = gameObject.AddComponent<GameEventGradualSpawn>();
				gameEvent.unitName = unitName;
				gameEvent.enemiesToSpawn = amountToSpawn;
				gameEvent.enemiesToKill = enemiesToKill;
				gameEvent.agressiveSpawn = agressiveSpawn;
				return gameEvent;
		}

		public GameEvent SpawnEnemiesGradually(string unitName, int amountToSpawn, int enemiesToKill, bool agressiveSpawn, int weavesNumber, float timeDelayBetweenWeaves)
		{
				GameEventGradualSpawn gameEvent = gameObject.AddComponent<GameEventGradualSpawn>();
				gameEvent.unitName = unitName;
				gameEvent.enemiesToSpawn = amountToSpawn;
				gameEvent.enemiesToKill = enemiesToKill;
				gameEvent.agressiveSpawn = agressiveSpawn;
				gameEvent.weavesNumber = weavesNumber;
				gameEvent.timeDelayBetweenWeaves = timeDelayBetweenWeaves;
				return gameEvent;
		}
		
		public GameEvent CreateKillEnemiesEvent(GameEventKillEnemies.KillMode killMode, int enemiesToKill, string  enemyName, string enemyNotToKill, bool printText = false) {
				GameEventKillEnemies gameEvent = gameObject.AddComponent<GameEventKillEnemies>();
				gameEvent.mode = killMode;
				gameEvent.enemiesToKill = enemiesToKill;
				gameEvent.enemyType = enemyName;
				gameEvent.enemyNotToKill = enemyNotToKill;
				gameEvent.printText = printText;
				
				return gameEvent;
		}
		
		public GameEvent CreateSpawnEnemiesEvent(string unitName, int amount, bool agressiveSpawn = true) {
				GameEventSpawnEnemies gameEvent = gameObject.AddComponent<GameEventSpawnEnemies>();
				gameEvent.enemyType = unitName;
				gameEvent.enemiesToSpawn = amount;
				gameEvent.agressiveUnit = agressiveSpawn;
				return gameEvent;
		}

		public GameEvent CreateSpawnRaceCarEvent() {
				GameEventSpawnRaceCar gameEvent = gameObject.AddComponent<GameEventSpawnRaceCar>();
				return gameEvent;
		}

		public GameEvent CreateAddUnitsToSpawn(UnitToSpawn unitToSpawn) {
				GameEventAddUnitsToSpawn gameEvent = gameObject.AddComponent<GameEventAddUnitsToSpawn>();
				gameEvent.unitToSpawn = unitToSpawn;
				return gameEvent;
		}

		public GameEvent CreatePlayCinematic(Cinematic cinematic) {
				GameEventPlayCinematic gameEvent = gameObject.AddComponent<GameEventPlayCinematic>();
				gameEvent.cinematic = cinematic;
				return gameEvent;
		}

		public GameEvent CreatePlaySound(string soundName, string person)
		{
				GameEventPlaySound gameEvent = gameObject.AddComponent<GameEventPlaySound>();
				gameEvent.soundName = soundName;
				gameEvent.person = person;
				return gameEvent;
		}
		
		public GameEvent CreateAggroEvent(GameEventAggro.AggroMode aggroMode,string  affectedEnemyType = null) {
				GameEventAggro gameEvent = gameObject.AddComponent<GameEventAggro>();
				gameEvent.affectedUnitType = affectedEnemyType;
				gameEvent.mode = aggroMode;
				return gameEvent;
		}
		
		/// <summary>
		/// This overload sets only the count and leaves the event's randomEvents as the component
		/// has them; the other overload assigns the given list.
		/// </summary>
		public GameEvent StartRandomEventFromList(int numberOfEventsToStart = 1) {
				GameEventRandomEvent gameEvent = gameObject.AddComponent<GameEventRandomEvent>();
				gameEvent.numberOfEventsToStart = numberOfEventsToStart;
				return gameEvent;
		}
		
		public GameEvent StartRandomEventFromList(List<GameEvent> randomEventsList,int numberOfEventsToStart = 1) {
				GameEventRandomEvent gameEvent = gameObject.AddComponent<GameEventRandomEvent>();
				gameEvent.numberOfEventsToStart = numberOfEventsToStart;
				gameEvent.randomEvents = randomEventsList;
				return gameEvent;
		}

		/// <summary>
		/// Removes at most one entry per frame, the oldest at index 0; e.g. with the cap at 4, six
		/// ended events take two frames to fall to four.
		/// </summary>
		private void Update() {
				if (endedEvents.Count > maximumEndedEvents) {
						endedEvents.Remove(endedEvents[0]);
				}
		}

		
}
