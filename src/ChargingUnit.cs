/*
 * A land unit that winds up a charge. It does this when it is aggressive and wandering, or when it
 * is hit. The wind-up stops its agent, enters ANGRY, plays the wind-up animation and turns toward
 * the player every frame while angry. PrepareToChargeEnded then starts the real attack through
 * BeginEnemyAttack, so the end of the wind-up animation hands control to the shared attack path.
 * While immune is set, hits still set aggro and trigger the state reactions but cost no health.
 */
using UnityEngine;

public class ChargingUnit : LandUnit {
    protected bool immune;

    public ChargingUnit() {
    }

    public override void Awake() {
        base.Awake();
    }

    public override void Start() {
        base.Start();
    }

    public override void Update() {
        base.Update();

        // An aggressive unit that wanders winds up a charge.
        if (this.isAgressive && this.aiAction == AIAction.WANDERING) {
            PrepareToChargeStart();
        }

        if(this.aiAction == AIAction.ANGRY) {
            this.LookAtPlayer();
        }
    }

    public override void Attack() {
        if (this.aiAction == AIAction.DEAD) {
            return;
        }
        this.lastAttackTime = Time.time;
        base.Attack();
        this.attacking = true;
        this.Attackfun();
    }

    /// <summary>
    /// Health loss, the hit sound and death apply only to a living unit that is not immune. The
    /// state reaction below runs in every case, so a hit on a wandering or angry unit restarts the
    /// wind-up, and a hit during a swing breaks the attack.
    /// </summary>
    public override void TakeDamage(float damage, Vector3 hitPoint, Vector3 hitDirection) {
        this.aggro = true;
        if (this.aiAction != AIAction.DEAD && !immune) {
            this.health -= damage;
            AudioSource unitAudio = base.GetComponent<AudioSource>();
            if (!unitAudio.isPlaying && this.receiveHitsSounds.Count > 0) {
                unitAudio.volume = 1f;
                unitAudio.clip = this.receiveHitsSounds[UnityEngine.Random.Range(0, this.receiveHitsSounds.Count)];
                unitAudio.Play();
            }
            if (this.health <= 0f) {
                this.Death(hitPoint, hitDirection);
            }
        }
        if (this.aiAction == AIAction.WANDERING || this.aiAction == AIAction.ANGRY) {
            this.PrepareToChargeStart();
        } else if (this.aiAction == AIAction.ATTACKING && this.attacking) {
            this.BreakAttack();
        } else {
            Debug.Log("attacking " + this.attacking);
        }
    }

    public override void Deathfun() {
        this.animator.SetBool("death", true);
    }

    public override void Attackfun() {
        this.animator.SetTrigger("attack");
    }

    protected virtual void PrepareToChargeStart() {
        this.agent.Stop();
        this.agent.Halt();
        this.aiAction = AIAction.ANGRY;
        this.animator.SetTrigger("prepareToCharge");
        Debug.Log("prepare to charge");
    }

    public virtual void PrepareToChargeEnded() {
        BeginEnemyAttack();
    }
}
