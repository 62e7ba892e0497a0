/*
 * Controls a boar enemy. It sets the death animation flag after the base four-argument death. In
 * the damage-only overload, damage above 300 spawns bloodstains and deactivates the boar, while
 * smaller damage takes the plain death path.
 */
using UnityEngine;

public class Boar : LandUnit
{
    public override void Deathfun()
    {
        animator.SetBool("death", true);
    }

    public override void Death(Vector3 hitPoint, Vector3 hitDirection, Bullet.HitMode hitmode, float damage)
    {
        base.Death(hitPoint, hitDirection, hitmode, damage);

        Deathfun();
    }

    public override void Death(Vector3 hitPoint, Vector3 hitDirection, float damage)
    {
        // Strict test: exactly 300 damage takes the plain death path.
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
