/*
 * A charging unit driven partly by animator flags. Once set, the "startWalking" flag switches the
 * unit to wandering unless it is attacking, taunting or going to bait, and the flag is then
 * cleared, so it acts as a one-shot signal. For six seconds after awakeTime, idling is skipped.
 * After that, each idle is either the base idle or a taunt pause of 5 to 8 seconds, chosen at even
 * odds. While wandering, the unit plays a random sound when its audio is silent, at most once
 * every five seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Boulder : ChargingUnit
{
    protected float soundTime = float.MinValue;

    public override void Awake()
    {
        base.Awake();
        // Set after base Awake so it overrides the inherited value.
        minTimeBetweenGoIdle = 30;
    }

    public override void Update()
    {
        base.Update();

        if (animator.GetBool("startWalking") && aiAction != AIAction.ATTACKING && aiAction != AIAction.TAUNT && aiAction != AIAction.GO_TO_BAIT)
        {
            aiAction = AIAction.WANDERING;
        }
        switch (aiAction)
        {
            case AIAction.WANDERING:
            case AIAction.ATTACKING:
                animator.SetBool("startWalking", false);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Only raises the flag; the next Update turns it into the wandering state.
    /// </summary>
    void startAnimationFinished()
    {
        animator.SetBool("startWalking", true);
    }

    public override void BreakAttack()
    {

    }

    public override void GoIdle()
    {
        if (awakeTime + 6f > Time.time)
            return;

        if (UnityEngine.Random.Range(0, 2) == 0)
            base.GoIdle();
        else
        { StartCoroutine(GoIdleCouroutine()); }
    }

    IEnumerator GoIdleCouroutine()
    {
        aiAction = AIAction.TAUNT;
        animator.SetBool("animationEnded", false);
        agent.Stop();
        agent.Halt();
        // The integer Range excludes 9, so the pause lasts 5, 6, 7 or 8 seconds.
        yield return new WaitForSeconds(Random.Range(5, 9));
        agent.Resume();
        agent.Walk();
        animator.SetBool("animationEnded", true);
    }

    public override void WanderingCase()
    {
        var audio = GetComponent<AudioSource>();
        base.WanderingCase();
        // soundTime starts at float.MinValue, so the first silent frame can already play a sound.
        if (!audio.isPlaying && soundTime + 5f < Time.time && wanderingSounds.Count > 0)
        {
            audio.PlayOneShot(wanderingSounds[Random.Range(0, wanderingSounds.Count)]);
            soundTime = Time.time;
        }
    }
}
