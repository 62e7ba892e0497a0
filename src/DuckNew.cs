/*
 * A flying duck that wanders until the player comes within 35 units, then turns angry: it stops,
 * faces the player and roars. After angryRoarBeforeAttack roars, counted by the RoarEnded
 * animation callback, it charges through BeginEnemyAttack. While attacking, it stops within 5
 * units of its destination, attacks on a 1.5 second cooldown and then resumes moving. A hit clears
 * the angry animation and switches to running; if the duck survives while wandering or angry, it
 * goes straight into the attack.
 */
using UnityEngine;

public class DuckNew : FlyingUnit
{
    public int angryRoarBeforeAttack = 1;
    private bool attacking;
    private int angryRoarCount;
    private float lastAttackTime = float.MinValue;

    public DuckNew() {
    }

    public override void Awake() {
        base.Awake();
        this.animator = base.GetComponent<Animator>();
    }

    public override void Start() {
        base.Start();
    }

    /// <summary>
    /// The float.MinValue starting value lets the first attack go at once; after that, more than
    /// 1.5 seconds must pass between attacks.
    /// </summary>
    public bool CanAttack() {
        return this.lastAttackTime + 1.5f < Time.time;
    }

    /// <summary>
    /// The anger reset and the switch to running come before the DEAD check, so they also run when
    /// a dead duck is hit.
    /// </summary>
    public override void TakeDamage(float damage, Vector3 hitPoint, Vector3 hitDirection) {
        SetAngry(0);
        agent.Run();
        if (this.aiAction != AIAction.DEAD) {
            this.health -= damage;
            if (this.health <= 0f) {
                this.Death(hitPoint, hitDirection);
            }
            else if (this.aiAction == AIAction.WANDERING || this.aiAction == AIAction.ANGRY) {
                this.aiAction = AIAction.ATTACKING;
                Debug.Log("Duckattack!");
                this.BeginEnemyAttack();
            }
        }
    }

    public override void AttackEffect()
    {
        base.AttackEffect();
        this.attacking = false;
    }

    public override void Attack()
    {
        if (this.aiAction == AIAction.DEAD)
        {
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

        switch (this.aiAction)
        {
            case AIAction.ATTACKING:
                {
                    if (this.agent.agent.enabled && this.agent.remainingDistance <= 5f)
                    {
                        LookAtPlayer();
                        this.agent.Stop();
                        Debug.Log("stopped");
                        if (this.CanAttack())
                        {
                            this.Attack();
                            this.agent.Resume();
                        }
                    }
                }
                break;
            case AIAction.WANDERING:
                {
                    if (this.agent.agent.enabled)
                    {
                        Debug.Log("distance: " + this.agent.distanceFromPlayer);
                        if (this.agent.distanceFromPlayer <= 35f)
                        {
                            this.GetAngry();
                        }
                        else if (!this.agent.moving)
                        {
                            this.GoToRandomPosition();
                        }
                    }
                }
                break;
            case AIAction.ANGRY:
                {
                    // With the default of 1, the first completed roar triggers the charge; the
                    // counter is then reset, so a later bout of anger needs fresh roars.
                    if (this.angryRoarCount >= this.angryRoarBeforeAttack)
                    {
                        Debug.Log("charge!");
                        this.Charge();
                        this.angryRoarCount = 0;
                    }
                    else
                    {
                        this.LookAtPlayer();
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Clears the angry animation, then calls the FlyingUnit BeginEnemyAttack, which sets ATTACKING
    /// and sends the agent toward the player.
    /// </summary>
    private void Charge()
    {
        this.agent.Run();
        this.SetAngry(0);
        this.BeginEnemyAttack();
    }

    public void RoarEnded() {
        Debug.Log("roar!");
        this.angryRoarCount++;
    }

    public void GetAngry() {
        this.aiAction = AIAction.ANGRY;
        this.LookAtPlayer();
        // The agent idles in place while the roar plays; angry value 1 drives the animator, and 0
        // clears it.
        this.agent.Idle();
        this.SetAngry(1);
    }

    private void SetAngry(int angryValue) {
        this.animator.SetInteger("angry", angryValue);
    }

    public override void Death(Vector3 hitPoint, Vector3 hitDirection) {
        base.Death(hitPoint, hitDirection);
        this.Deathfun();
    }

    public void Deathfun() {
        this.animator.SetBool("death", true);
    }

    public void Attackfun() {
        this.animator.SetTrigger("attack");
    }

    private void LookAtPlayer() {
        // Turns at most 5 degrees per frame, so facing the player spreads over several frames.
        base.transform.rotation = Quaternion.RotateTowards(base.transform.rotation, Quaternion.LookRotation(Vector3.up, base.transform.position - Camera.main.transform.position), 5f);
    }
}
