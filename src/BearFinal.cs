/*
 * A bear variant that rears onto two legs while attacking and drops back to four legs before it
 * heads for bait or escapes. A private Position value tracks the "standing" animator flag and the
 * agent height, which is 1.5 times the height captured in Start. The move to bait runs as a
 * coroutine, so a standing bear can first stand down, cancel its attack and wait one second.
 * Taking damage makes the bear aggressive, and it roars unless it is already dead.
 */
using System.Collections;
using UnityEngine;

public class BearFinal : SeekingUnit
{
    float height;
    Position position = Position.fourLegs;

    public override void Start()
    {
        base.Start();
        height = agent.height;
        breakDelay = 10f;
        escapeDuration = 1.5f;
    }

    public override void GoToBait(Vector3 baitPosition, float stayingRange = 10)
    {
        // The coroutine may still be waiting, but the bait flag is set right away, so the
        // animation reacts in the same frame.
        StartCoroutine(InvokedGoToBaitPart(baitPosition, stayingRange));
        animator.SetBool("bait", true);
    }

    IEnumerator InvokedGoToBaitPart(Vector3 baitPosition, float stayingRange)
    {
        // Only a standing bear pays the one-second delay; a four-legged bear sets its bait target
        // in the same frame.
        if (position == Position.twoLegs)
        {
            // GO_TO_BAIT is written before and after StandDown and CancelAttack, so the unit is in
            // the bait state whatever those calls leave in aiAction.
            aiAction = AIAction.GO_TO_BAIT;
            StandDown();
            CancelAttack();
            aiAction = AIAction.GO_TO_BAIT;

            yield return new WaitForSeconds(1f);
        }
        aiAction = AIAction.GO_TO_BAIT;
        // The bait position is stored before moving, and the bear then walks to a random point
        // within stayingRange of it.
        affectedBaitPosition = baitPosition;
        GoToRandomPosition(stayingRange, baitPosition);
        agent.Run();
    }

    public override void Update()
    {
        base.Update();

        switch (aiAction)
        {
            case AIAction.ATTACKING:
                // The enabled check comes first because remainingDistance is read from the
                // navigation agent.
                if (agent.agent.enabled && agent.remainingDistance <= attackDistance)
                {
                    agent.Stop();
                    agent.Halt();
                    StandUp();
                    // Turns up to 5 degrees per frame, using the same world-up-forward and
                    // camera-offset construction as the plain bear.
                    transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.LookRotation(Vector3.up, transform.position - Camera.main.transform.position), 5f);
                    agent.agent.avoidancePriority += 40;
                    if (CanAttack())
                    {
                        Attack();
                    }
                }
                break;
        }
    }

    public override void EscapeCase()
    {
        // Standing down before the base escape puts the animator flag and the agent height back to
        // four-legged values.
        StandDown();
        base.EscapeCase();
    }
    protected override void BaitReaction()
    {
        base.BaitReaction();
        animator.ResetTrigger("attack");
        animator.SetBool("bait", true);
    }

    public override void TakeDamage(float damage, Vector3 hitPoint, Vector3 hitDirection)
    {
        base.TakeDamage(damage, hitPoint, hitDirection);
        isAgressive = true;
        // No roar if the base damage handling has left the unit DEAD.
        if (aiAction != AIAction.DEAD)
            Roar();
    }

    void StandUp()
    {
        position = Position.twoLegs;
        animator.SetBool("standing", true);
        // For example, a captured height of 2 becomes 3 while standing.
        agent.height = height * 1.5f;
    }

    void StandDown()
    {
        position = Position.fourLegs;
        animator.SetBool("standing", false);
        agent.height = height;
    }

    public override void GoIdle()
    {
        base.GoIdle();
        animator.SetInteger("random", UnityEngine.Random.Range(0, 2));
    }

    public override void IdleFinishedWithAggro()
    {
        GoIdleEnded();
        Roar();
    }

    public override void BaitEnded(Vector3 baitPosition)
    {
        base.BaitEnded(baitPosition);
        animator.SetBool("bait", false);
    }

    enum Position
    {
        fourLegs, twoLegs
    }
}
