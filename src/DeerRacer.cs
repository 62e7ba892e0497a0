/*
 * A racing deer whose animation speed follows its speed and whose hits damage the player directly.
 */
using UnityEngine;

public class DeerRacer : UnitRacer {
    public float animSpeedRato = 0.06f;

    public DeerRacer() {
    }

    public override float animSpeed {
        get {
            // With the default ratio of 0.06, a speed of 25 gives 1.5; speeds under about 16.7
            // clamp to 1, and speeds above about 33.3 clamp to 2.
            return Mathf.Clamp(this.speed * this.animSpeedRato, 1f, 2f);
        }
    }

    public override void Attackfun() {
        this.animator.SetTrigger("attack");
        this.animator.SetInteger("random", UnityEngine.Random.Range(0, 2));
    }

    public override void AttackEffect() {
        CameraLook.instance.HitEffect();
        PlayerController.instance.TakeDamage(this.damage);
        SniperSoundController.instance.PlaySound("hit1", 1f, 1f, string.Empty);
        this.attacking = false;
        speed = 20;
        aiAction = AIAction.FOLLOW;
    }
}
