/*
 * Controls a beaver enemy. Both Death overloads end by setting the death animation flag. In the
 * damage-only overload, damage above 300 also spawns bloodstains pushed back against the hit
 * direction, disables the agent and deactivates the object. Smaller damage only runs the
 * two-argument death.
 */
using UnityEngine;

public class Beaver : LandUnit
{
    public override void Death(Vector3 hitPoint, Vector3 hitDirection, Bullet.HitMode hitmode, float damage)
    {
        base.Death(hitPoint, hitDirection, hitmode, damage);

        Deathfun();
    }

    public void Deathfun()
    {
        animator.SetBool("death", true);
    }

    public void Attackfun()
    {
        animator.SetTrigger("attack");
        animator.SetInteger("random", UnityEngine.Random.Range(0, 3));
    }

    public override void TakeDamage(float damage, Vector3 hitPoint, Vector3 hitDirection, Bullet.HitMode hitmode)
    {
        base.TakeDamage(damage, hitPoint, hitDirection, hitmode);
        animator.SetTrigger("move");
    }

    public override void Death(Vector3 hitPoint, Vector3 hitDirection, float damage)
    {
        // The test is strict: 301 damage takes the bloodstain path, while exactly 300 does not.
        if (damage > 300)
        {
            Death(hitPoint, hitDirection);

            BloodstainSpawner bloodSpawner = new BloodstainSpawner(transform);
            bloodSpawner.CreateBloodstains(unitDeathEffect, hitDirection, hitPoint);
            // The blood is pushed opposite to the hit direction at unit scale.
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
