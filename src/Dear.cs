/*
 * A land animal driven entirely from Update. While wandering, it picks a new random spot whenever
 * its agent stops. While attacking, it closes to within 0.6 units, stops, turns toward the camera
 * and attacks on a cooldown. Attack stamps lastAttackTime and sets attacking, and AttackEffect
 * clears that flag, so the two are paired through the attack.
 */
using UnityEngine;

public class Dear : UnitBase {
    private Animator animator;

    private bool attacking;

    private float lastAttackTime = float.MinValue;

    public Dear() {
    }

    public override void Awake() {
        base.Awake();
        this.animator = base.GetComponent<Animator>();
    }

    public override void Start() {
        base.Start();
    }

    /// <summary>
    /// Returns true once more than 1.5 seconds have passed since the last attack; the
    /// float.MinValue starting value lets the very first check pass.
    /// </summary>
    public bool CanAttack() {
        return this.lastAttackTime + 1.5f < Time.time;
    }

    public override void TakeDamage(float damage, Vector3 hitPoint, Vector3 hitDirection) {
        base.TakeDamage(damage, hitPoint, hitDirection);
    }

    public override void AttackEffect() {
        Debug.Log("attackeffectdeer");
        base.AttackEffect();
        this.attacking = false;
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

    public override void Update() {
        base.Update();
        if (this.agent.agent.enabled) {
            this.animator.SetFloat("speed", this.agent.moveAnimSpeed);
        }
        AIAction action = this.aiAction;
        if (action != AIAction.ATTACKING)
        {
            if (action != AIAction.WANDERING)
            {

            }
            else
            {
                if (this.agent.agent.enabled && !this.agent.moving)
                {
                    this.GoToRandomPosition();
                }
            }
        }
        else
        {
            if (this.agent.agent.enabled && this.agent.remainingDistance <= 0.6f)
            {
                // Turns at most 5 degrees per frame toward a look rotation built from the offset
                // to the camera, so a large turn spreads over several frames while the unit
                // already stands still.
                base.transform.rotation = Quaternion.RotateTowards(base.transform.rotation, Quaternion.LookRotation(Vector3.up, base.transform.position - Camera.main.transform.position), 5f);
                this.agent.Stop();
                if (this.CanAttack())
                {
                    this.Attack();
                }
            }
        }
    }

    public override void Death(Vector3 hitPoint, Vector3 hitDirection) {
        base.Death(hitPoint, hitDirection);
        this.Deathfun();
    }

    public virtual void Deathfun() {
        this.animator.SetBool("death", true);
    }

    public virtual void Attackfun() {
        this.animator.SetTrigger("attack");
    }
}
