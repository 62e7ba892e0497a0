/*
 * A toxic land unit that goes straight back to attacking once its escape path completes, instead
 * of wandering. It escapes from the camera position captured in Awake, closes to attackDistance
 * and attacks on its cooldown. On very high damage it hides itself after spawning bloodstains.
 */
using UnityEngine;

public class Lagomorph : ToxicLandUnit {
    private Vector3 destination;

    public AudioClip tailAttack;

    public Lagomorph() {
    }

    public override void Awake() {
        base.Awake();
        this.positionVector = Camera.main.transform.position;
    }

    public override void Start() {
        base.Start();
        // Set after base.Start so that it replaces whatever value base Start leaves.
        this.breakDelay = 1f;
    }

    public override void Death(Vector3 hitPoint, Vector3 hitDirection, Bullet.HitMode hitmode, float damage) {
        // The death animation flag is set before base.Death, and an attack still in progress is
        // broken afterwards.
        this.Deathfun();
        base.Death(hitPoint, hitDirection, hitmode, damage);
        if (this.aiAction == AIAction.ATTACKING && this.attacking) {
            this.BreakAttack();
        }
    }

    public override void Death(Vector3 hitPoint, Vector3 hitDirection, float damage) {
        // The threshold is strictly above 300, so damage of exactly 300 takes the plain death.
        if (damage > 300f) {
            base.Death(hitPoint, hitDirection);
            BloodstainSpawner spawner = new BloodstainSpawner(base.transform);
            spawner.CreateBloodstains(this.unitDeathEffect, hitDirection, hitPoint);
            spawner.AddVelocity(-hitDirection * 1f);
            this.agent.DisableAgent();
            base.gameObject.SetActive(false);
        } else {
            base.Death(hitPoint, hitDirection);
        }
    }

    public override void EscapeCase() {
        if (this.agent.agent.enabled && this.agent.pathComplete()) {
            this.CancelAttack();
            this.BeginEnemyAttack();
        }
    }

    public override void AttackingCase() {
        if (this.agent.agent.enabled && this.currentAttackPoint != null) {
            // Inside attackDistance, the unit stops, uses avoidance priority 60 and attacks on its
            // cooldown. Outside it, the unit runs back in and retriggers the aggro animation on
            // every frame it is still out of range.
            if (this.agent.remainingDistance <= this.attackDistance) {
                this.LookAtPlayer();
                this.agent.Halt();
                this.agent.Stop();
                this.agent.agent.avoidancePriority = 60;
                if (this.CanAttack()) {
                    this.Attack();
                }
            } else {
                this.agent.Resume();
                this.agent.Run();
                this.animator.SetTrigger("aggro");
            }
        }
    }

    private void playTailAttackSound() {
        this.playSoundOnAnimation(this.tailAttack);
    }

    public override void BeginEscape() {
        this.aiAction = AIAction.ESCAPE;
        this.animator.SetTrigger("move");
        this.animator.SetTrigger("aggro");
        this.escapeTime = Time.time;
        this.GoToRandomPositionOnEscape(50f, 90f, this.positionVector);
        this.agent.Run();
    }

    public override void GoIdle() {
        base.GoIdle();
        this.animator.SetInteger("random2", UnityEngine.Random.Range(0, 2));
    }

    public virtual void AttackEffect2() {
        if (this.aiAction == AIAction.ATTACKING) {
            // Only a target of exactly type UnitProtectAttackPoint (not a subclass) gets the
            // regular AttackEffect; any other target, or none, damages the player directly.
            if (this.currentAttackPoint != null && this.currentAttackPoint.GetType() == typeof(UnitProtectAttackPoint)) {
                this.AttackEffect();
            } else {
                CameraLook.instance.HitEffect();
                PlayerController.instance.TakeDamageLagomorph(this.damage);
            }
        }
    }
}
