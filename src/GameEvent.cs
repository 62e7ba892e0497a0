/*
 * Base game event that tracks its own started and completed flags and moves itself between the
 * ongoing and ended lists shared on GameEventsManager.instance. StartEvent registers the event as
 * ongoing, and subclasses call EndEvent when their goal is met. EndEvent first starts the chained
 * events and ends any listed events that are still ongoing. It then completes at once or, when the
 * manager lists this event as finishing, after a pause that depends on the level. Completion sets
 * eventCompleted, moves the event to the ended list and calls onComplete.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public class GameEvent : MonoBehaviour
{

    public bool eventCompleted = false;
    public bool eventStarted = false;

    public Action<GameEvent> onComplete;

    public List<GameEvent> eventsToStartAtComplete;
    public List<GameEvent> eventsToEndAtComplete;

    public virtual void StartEvent()
    {
        eventCompleted = false;
        eventStarted = true;
        // Removing the event from endedEvents first lets a completed event be restarted without it
        // sitting in both lists.
        if (GameEventsManager.instance.endedEvents.Contains(this))
        {
            GameEventsManager.instance.endedEvents.Remove(this);
        }
        GameEventsManager.instance.ongoingEvents.Add(this);
    }

    public virtual string GetText()
    {
        return string.Empty;
    }

    public virtual void EndEvent()
    {
        if (eventsToStartAtComplete != null)
        {
            foreach (GameEvent gameEvent in eventsToStartAtComplete)
            {
                gameEvent.StartEvent();
            }
        }

        if (eventsToEndAtComplete != null)
        {
            foreach (GameEvent gameEvent in eventsToEndAtComplete)
            {
                // Only events that are still ongoing are ended, so an event that has already
                // finished is not completed a second time.
                if (GameEventsManager.instance.ongoingEvents.Contains(gameEvent))
                {
                    gameEvent.EndEvent();
                }
            }
        }

        // A finishing event returns here and leaves the list bookkeeping and the callback to the
        // coroutine.
        if (GameEventsManager.instance.finishingEvents.Contains(this))
        {
            EndEventDelayed();
            return;
        }
        eventCompleted = true;
        GameEventsManager.instance.ongoingEvents.Remove(this);
        GameEventsManager.instance.endedEvents.Add(this);
        if (onComplete != null)
        {
            onComplete(this);
        }
    }

    public virtual void EndEventDelayed()
    {
        StartCoroutine("EndEventDelayedCoroutine");
    }

    IEnumerator EndEventDelayedCoroutine()
    {
        foreach (UnitBase unit in Spawner.instance.enemies)
        {
            unit.StopAttack();
        }

        foreach (UnitBase unit in Spawner.instance.GetEnemiesInArea(Camera.main.transform.position, 1000f))
        {
            unit.StopAttack();
        }
        // Levels 5, 12 and 31 wait 6.5 seconds, level 16 waits 2 seconds, and every other level
        // waits 3.5 seconds, all in scaled time.
        if (GameData.levelNumber == 5 || GameData.levelNumber == 12 || GameData.levelNumber == 31)
        {
            yield return new WaitForSeconds(6.5f);           
        }
        else if (GameData.levelNumber == 16)
        {
            yield return new WaitForSeconds(2.0f); 
        }
        else
        {
            yield return new WaitForSeconds(3.5f);
        }
        eventCompleted = true;
        GameEventsManager.instance.ongoingEvents.Remove(this);
        GameEventsManager.instance.endedEvents.Add(this);
        if (onComplete != null)
        {
            onComplete(this);
        }
    }

    public virtual void DestroyThisGameEvent()
    {
        GameEventsManager.instance.RemoveEvent(this);
    }

    // Use this for initialization
    void Awake()
    {
        if (eventsToStartAtComplete == null)
        {
            eventsToStartAtComplete = new List<GameEvent>();
        }
        if (eventsToEndAtComplete == null)
        {
            eventsToEndAtComplete = new List<GameEvent>();
        }
    }

    void Start()
    {

    }

    // Update is called once per frame
    public virtual void Update()
    {

    }
}
