/*
 * A beaver variant that keeps a set distance while attacking. Inside attack range it steps back
 * toward a random point when it gets more than one unit too close. It also turns toward the camera
 * and attacks when allowed, and outside that range it runs on toward its attack point. The camera
 * position captured in Start is the reference point for backing off. Heavy-damage deaths are
 * handled the same way as for the plain beaver.
 */
using UnityEngine;

public class BeaverFinal : LandUnit
{
    public override void Start()
    {
        base.Start();
        // The camera position is read once, so later camera movement does not change where the
        // beaver backs away from.
        positionVector = Camera.main.transform.position;
    }

    public override void Deathfun()
    {
        animator.SetBool("death", true);
    }

    public override void GoIdle()
    {
        base.GoIdle();
        animator.SetInteger("random", UnityEngine.Random.Range(0, 3));
    }

    public override void AttackingCase()
    {
        if (agent.agent.enabled && currentAttackPoint != null)
        {
            if (agent.remainingDistance <= attackDistance)
            {
                // With an attackDistance of 5, any distance under 4 calls
                // GoToRandomPositionOnEscape with 5 and 8 around the stored camera position.
                if (agent.remainingDistance < attackDistance - 1)
                {
                    GoToRandomPositionOnEscape(attackDistance, attackDistance + 3,positionVector);
                    Debug.Log("going - too close");
                    agent.Halt();
                    agent.Stop();
                }

                transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.LookRotation(Vector3.up, transform.position - Camera.main.transform.position), 5f);
                agent.Halt();
                agent.Stop();
                // Avoidance priority is set to a fixed 60 while the beaver holds its ground.
                agent.agent.avoidancePriority = 60;
                if (CanAttack())
                {
                    Attack();
                }
            }
            else
            {
                agent.Resume();
                agent.Run();
            }
        }
    }

    public virtual void GoToBaitCase()
    {
        // Compared in 2D with a 2-unit margin, e.g. distanceToStop 4 and stoppingDistance 1
        // trigger the bait reaction below 3 units.
        if (agent.remainingDistance2D < distanceToStop + agent.agent.stoppingDistance - 2)
        {
            BaitReaction();
        }
    }

    public override void Death(Vector3 hitPoint, Vector3 hitDirection, float damage)
    {
        // Strictly above 300: exactly 300 takes the plain death path.
        if (damage > 300)
        {
            Death(hitPoint, hitDirection);

            BloodstainSpawner bloodSpawner = new BloodstainSpawner(transform);
            bloodSpawner.CreateBloodstains(unitDeathEffect, hitDirection, hitPoint);
            bloodSpawner.AddVelocity(-hitDirection * 1f);
            agent.DisableAgent();
            gameObject.SetActive(false);
        }
        else
        {
            Death(hitPoint, hitDirection);
        }
    }
}
