/*
 * Drives a bear enemy on top of the SeekingUnit behaviour. Each frame it passes the agent's
 * movement speed to the animator. Depending on the AI action, it either turns toward the camera
 * and attacks once its target is close, or keeps choosing new wander points. Each attack may also
 * add a roar or a rise onto the hind legs. The "4Legs" animator flag always changes together with
 * the navigation agent's height, which is scaled from the height captured in Start.
 */
using UnityEngine;

public class Bear : SeekingUnit
{
    /// <summary>
    /// Navigation agent height as read in Start; the standing and four-legged helpers scale from or
    /// restore this value, so it must be captured before either runs.
    /// </summary>
    float height;

    public override void Start()
    {
        base.Start();
        height = agent.height;
        breakDelay = 9f;
        escapeDuration = 1.5f;
    }

    public override void Attack()
    {
        // Each roll is independent: Range(0f, 1f) > 0.85 roars on roughly 15% of attacks, and the
        // next check rears up on roughly half of them.
        if (UnityEngine.Random.Range(0f, 1f) > 0.85f)
        {
            Roarfun();
        }

        if (UnityEngine.Random.Range(0f, 1f) > 0.5f)
        {
            GotUpfun();
        }

        base.Attack();
        attacking = true;

        Attackfun();
    }

    public override void Update()
    {
        base.Update();

        animator.SetFloat("speed", agent.moveAnimSpeed);

        switch (aiAction)
        {
            case AIAction.ATTACKING:
                if (agent.remainingDistance < 0.5f)
                {
                    // LookRotation uses world up as the forward axis and the camera-to-bear offset
                    // as the up hint, and the rotation moves at most 1 degree per frame.
                    transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.LookRotation(Vector3.up, transform.position - CameraLook.instance.camera.transform.position), 1f);
                    agent.Stop();
                    if (CanAttack())
                    {
                        Attack();
                    }
                }
                break;

            case AIAction.WANDERING:
                // A new wander target is picked while still 3 units short, so the bear keeps
                // moving instead of settling on the exact point.
                if (agent.remainingDistance < 3f)
                {
                    GoToRandomPosition();
                }
                break;
        }
    }

    public override void Death(Vector3 hitPoint, Vector3 hitDirection)
    {
        // The death animation is triggered only when the unit is not dying through physics.
        if (!physicsDeath)
        {
            Deathfun();
        }
        base.Death(hitPoint, hitDirection);

        TakeDamage(damage, hitPoint, hitDirection);
        UnitAttackPoint freePoint = PickupController.instance.pickup.GetClosestFreePoint(transform.position);
        if (freePoint != null)
        {
            AttackObject(freePoint);
        }

        GotHitfun();
    }

    public void Deathfun()
    {
        animator.SetTrigger("death");
    }


    public void Roarfun()
    {
        animator.SetTrigger("roar");
    }

    public void Attackfun()
    {
        animator.SetInteger("random3", UnityEngine.Random.Range(0, 3));
        animator.SetTrigger("attack");
    }

    public void GotHitfun()
    {
        animator.SetTrigger("gotHit");
    }

    public void GotUpfun()
    {
        animator.SetBool("4Legs", false);
        // Standing makes the agent 1.6 times taller, e.g. a captured height of 2 becomes 3.2;
        // GotDownfun and GetDown set it back to the captured value.
        agent.height = height * 1.6f;
    }

    public void GotDownfun()
    {
        animator.SetBool("4Legs", true);
        agent.height = height;
    }

    public void GetDown()
    {
        animator.SetBool("4Legs", true);
        agent.height = height;
    }
}
