/*
 * A racing cerberus whose animation speed is its speed times 0.06, clamped to 1 to 2; for example,
 * speed 20 gives 1.2. Every attack effect hurts the player and plays a hit sound without checking
 * the state, then resets speed to 20 and follows.
 */
using UnityEngine;

public class CerberusRacer : UnitRacer
{
    public float animSpeedRato = 0.06f;

    public override float animSpeed
    {
        get
        {
            return Mathf.Clamp(speed * animSpeedRato, 1, 2);
        }
    }

    public override void AttackEffect()
    {
        CameraLook.instance.HitEffect();
        PlayerController.instance.TakeDamage(damage);
        SniperSoundController.instance.PlaySound("hit1", 1f, 1f);
        attacking = false;
        speed = 20f;
        aiAction = AIAction.FOLLOW;
    }

    public override void Attackfun()
    {
        animator.SetTrigger("attack");
        animator.SetInteger("random", Random.Range(0, 2));
    }
}
