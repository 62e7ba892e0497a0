/*
 * A centaur enemy whose every idle becomes a taunt pause of 5 to 8 seconds, after which it records
 * the time of the taunt. Escaping sends it running to a random point, chosen with the values 14
 * and 24 around the current camera position. When that path completes, it cancels the attack and
 * starts attacking again. Each attack picks one of two animation variants.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Centaur : LandUnit
{
    public override void Deathfun()
    {
        animator.SetBool("death", true);
    }

    public override void Attackfun()
    {
        // The integer Range gives 0 or 1.
        var randomFeign = Random.Range(0, 2);
        animator.SetInteger("random2", randomFeign);
        animator.SetTrigger("attack");
    }

    public override void GoIdle()
    {
        StartCoroutine(GoIdleCouroutine());
    }

    IEnumerator GoIdleCouroutine()
    {
        aiAction = AIAction.TAUNT;
        animator.SetBool("animationEnded", false);
        agent.Stop();
        agent.Halt();
        yield return new WaitForSeconds(Random.Range(5, 9));
        agent.Resume();
        agent.Walk();
        animator.SetBool("animationEnded", true);
        timeOfLastTaunt = Time.time;
    }

    public override void BeginEscape()
    {
        // The camera position is read again at each escape, not only once at start.
        positionVector = Camera.main.transform.position;
        aiAction = AIAction.ESCAPE;
        escapeTime = Time.time;
        GoToRandomPositionOnEscape(14, 24, positionVector);
        agent.Run();
    }

    public override void EscapeCase()
    {
        if (agent.agent.enabled && escapeTime != float.MinValue && agent.pathComplete())
        {
            CancelAttack();
            BeginEnemyAttack();
        }
    }
}
