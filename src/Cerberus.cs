/*
 * A seeking enemy that starts its attack at once if it is aggressive at Start. When it escapes, it
 * runs to a random point chosen with the values 15 and 25 around the camera position captured at
 * Start. When that path completes, it cancels and restarts its attack. Roaring sets it ANGRY and
 * idles its agent.
 */
using UnityEngine;

public class Cerberus : SeekingUnit
{
    public override void Awake()
    {
        base.Awake();
    }

    public override void Start()
    {
        base.Start();
        // Captured before the aggressive check, so the escape reference exists before any attack
        // begins.
        positionVector = Camera.main.transform.position;
        if (isAgressive)
        {
            BeginEnemyAttack();
        }
    }

    public override void BeginEnemyAttack()
    {
        // ATTACKING is set before the base call, so the state is already in place when the base
        // attack logic runs.
        aiAction = AIAction.ATTACKING;
        base.BeginEnemyAttack();
    }

    public override void GoIdle()
    {
        base.GoIdle();
        animator.SetInteger("random", UnityEngine.Random.Range(0, 2));
    }

    protected virtual void Roar()
    {
        aiAction = AIAction.ANGRY;
        agent.Idle();
        animator.SetTrigger("roar");
    }

    public override void Deathfun()
    {
        base.Deathfun();
        animator.SetBool("death", true);
    }

    public override void BeginEscape()
    {
        aiAction = AIAction.ESCAPE;
        animator.SetTrigger("move");
        escapeTime = Time.time;
        GoToRandomPositionOnEscape(15, 25, positionVector);
        agent.Run();
    }

    public override void EscapeCase()
    {
        if (agent.agent.enabled && escapeTime != float.MinValue && agent.pathComplete())
        {
            CancelAttack();
            BeginEnemyAttack();
            Debug.Log("cerberus escape");
        }
    }
}
