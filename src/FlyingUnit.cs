/*
 * Base for flying enemies that start attacking as soon as they spawn. Start calls
 * BeginEnemyAttack, which runs the agent toward the player's position. Update then attacks
 * whenever the player is within attackDistance and the 1.5 second cooldown has passed. Attack
 * halts the agent, plays the attack animation and resumes movement.
 */
using UnityEngine;

[RequireComponent(typeof(CharacterController))]
[RequireComponent(typeof(Animator))]
public class FlyingUnit : UnitBase
{
    public float flyHeight = 30f;
    public float attackDistance = 5f;
    public float attackHeight = 3f;
    public int attackTypeCount = 1;
    protected CharacterController characterController;
    private float lastAttackTime;
    private bool attacking;
    private Transform currentAttackPoint;

    public FlyingUnit() {
    }

    public override void Awake() {
        base.Awake();
        this.animator = base.GetComponent<Animator>();
        this.characterController = base.GetComponent<CharacterController>();
    }

    public override void Start() {
        base.Start();
        this.BeginEnemyAttack();
    }

    public override void Update() {
        base.Update();
        if (this.aiAction != AIAction.ATTACKING) {
        }
        else
        {
            // An attacking unit within attackDistance attacks at most once every 1.5 seconds.
            if (this.agent.distanceFromPlayer <= this.attackDistance && this.lastAttackTime + 1.5f < Time.time) {
                this.Attack();
            }
        }
    }

    public override void BeginEnemyAttack()
    {
        this.agent.Run();
        this.aiAction = AIAction.ATTACKING;
        Transform playerPosition = this.agent.PlayerPosition;
        if (playerPosition != null)
        {
            this.AttackObject(playerPosition);
        }
    }

    /// <summary>
    /// A dead unit is ignored. The agent is sent to the target's position at the time of this call,
    /// so a moving target is only re-aimed at when this is called again.
    /// </summary>
    public void AttackObject(Transform objectToAttack) {
        if (this.aiAction == AIAction.DEAD)
        {
            return;
        }
        if (this.aiAction == AIAction.WANDERING || this.aiAction == AIAction.ANGRY)
        {
            this.aiAction = AIAction.ATTACKING;
        }
        this.objectToAttack = objectToAttack.transform;
        if (this.agent.agent.enabled) {
            this.agent.Stop();
            this.currentAttackPoint = objectToAttack;
            this.agent.GoToPoint(objectToAttack.transform.position);
            this.agent.Resume();
        }
    }

    /// <summary>
    /// Stops and halts the agent before the attack and resumes it at the end, so the unit keeps
    /// chasing after each strike.
    /// </summary>
    public override void Attack() {
        this.LookAtPlayer();
        this.agent.Stop();
        this.agent.Halt();
        base.Attack();
        if (this.aiAction == AIAction.DEAD) {
            return;
        }
        this.lastAttackTime = Time.time;
        base.Attack();
        this.attacking = true;
        this.agent.Resume();
        this.Attackfun();
    }

    private void Attackfun()
    {
        // Fewer than one attack type only logs a warning. With more than one, the random parameter
        // picks 0 to attackTypeCount minus 1 (for example 0, 1 or 2 for three types); with exactly
        // one, it is left unchanged.
        if (this.attackTypeCount < 1)
        {
            Debug.LogWarning("unit " + this.unitName + " has 0 attack types!");
        }
        if (this.attackTypeCount > 1)
        {
            int attackType = Random.Range(0, this.attackTypeCount);
            this.animator.SetInteger("random", attackType);
        }
        this.animator.SetTrigger("attack");
    }
}
