/*
 * A racing centaur whose animation speed follows its movement speed: speed times animSpeedRato,
 * clamped to 1 to 2. For example, 15 gives 1.5 and 30 gives 2. The attack hurts the player only
 * while the unit is still attacking, then it drops back to speed 20 and follows.
 */
using UnityEngine;

public class CentaurRacer : UnitRacer
{
    public float animSpeedRato = 0.1f;

    public override float animSpeed
    {
        get
        {
            return Mathf.Clamp(speed * animSpeedRato, 1, 2);
        }
    }

    public override void AttackEffect()
    {
        // If the state has changed since the attack began, no damage is dealt, but the speed and
        // follow reset still happen.
        if (aiAction == AIAction.ATTACKING)
        {
            CameraLook.instance.HitEffect();
            PlayerController.instance.TakeDamage(damage);
        }
        attacking = false;
        speed = 20f;
        aiAction = AIAction.FOLLOW;
    }

    public override void Attackfun()
    {
        animator.SetTrigger("attack");
        animator.SetInteger("random2", Random.Range(0, attackTypeCount));
    }
}
