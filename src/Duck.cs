/*
 * Moves a duck that wanders on its nav agent with occasional idle pauses. Once hit while wandering
 * or idling, it takes off and loops: it flies away to a point above and beyond its target, dives
 * at it, lands the hit within 3 units, then flies away again. Flight uses a CharacterController
 * that stays off on the ground; FlyingStarted enables it and disables the agent. Update drives the
 * flight from attackPhase, separately from the aiAction switch that handles wandering and the
 * start of an attack. Idle runs as a coroutine kept in idle so that StartAttacking can cancel it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Duck : UnitBase {
    public enum AttackPhase {
        NONE,
        FLYING_FORWARD,
        FLYING_AWAY
    }

    /// <summary>
    /// Guards the ATTACKING branch of Update so that it calls StartAttacking only the first time
    /// that branch runs.
    /// </summary>
    private bool isAttacking;

    public Duck.AttackPhase attackPhase;

    protected float lastAttackTime;

    private float phaseChange;

    private float timeOfLastIdle;

    private IEnumerator idle;

    public AudioSource quackSource;

    protected float lastQuackTime;

    private CharacterController controller;

    private bool attacking;

    public float delayBetweenAttacks = 1.5f;

    /// <summary>
    /// Seconds between idle pauses; after each pause it is rerolled to 1 or 2, because the integer
    /// Random.Range excludes its upper bound.
    /// </summary>
    private float timeBetweenIdles = 2f;

    private Vector3 targetPoint = Vector3.zero;


    public Duck() {
    }

    public override void Awake() {
        base.Awake();
        // The controller is only on during flight: FlyingStarted enables it, while FlyingEnded and
        // both death paths disable it.
        this.controller = base.GetComponent<CharacterController>();
        this.controller.enabled = false;
        this.animator = base.GetComponentInChildren<Animator>();
    }

    public override void Start() {
        this.animator.SetBool("flying", false);
        base.Start();
        this.GoToRandomPosition();
    }

    public bool CanAttack() {
        // During the first 3 seconds after awakeTime, attacks are always allowed. After that, more
        // than delayBetweenAttacks seconds (1.5 by default) must have passed since the last
        // attack.
        if (this.awakeTime + 3f > Time.time) {
            return true;
        }
        if (this.lastAttackTime + this.delayBetweenAttacks < Time.time) {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Damages the player only while the duck is attacking and has a target. With no target, it
    /// restarts the enemy attack and picks a new take-off point. Either way, the cooldown restarts
    /// from now, which holds FLYING_AWAY off the next dive for delayBetweenAttacks seconds.
    /// </summary>
    public override void AttackEffect() {
        if (this.aiAction == AIAction.ATTACKING) {
            if (this.objectToAttack != null) {
                CameraLook.instance.HitEffect();
                PlayerController.instance.TakeDamageLagomorph(this.damage);
            } else if (this.aiAction != AIAction.DEAD) {
                this.BeginEnemyAttack();
                this.targetPoint = this.GetStartAttackPoint();
            }
        }
        this.attacking = false;
        this.lastAttackTime = Time.time;
    }

    public override void Attack() {
        base.Attack();
        this.lastAttackTime = Time.time;
        this.attacking = true;
    }

    /// <summary>
    /// Any running idle is stopped first, so its coroutine cannot later reset aiAction to WANDERING
    /// during flight. A dead duck does not take off.
    /// </summary>
    public void StartAttacking() {
        if (this.idle != null) {
            base.StopCoroutine(this.idle);
        }
        if (this.aiAction != AIAction.DEAD) {
            this.FlyingStarted();
            this.aiAction = AIAction.ATTACKING;
            this.attackPhase = Duck.AttackPhase.FLYING_AWAY;
            this.targetPoint = this.GetStartAttackPoint();
        }
    }

    public override void Update() {
        base.Update();
        if (this.agent.agent.enabled) {
            this.animator.SetFloat("speed", this.agent.agent.velocity.magnitude / this.agent.agent.speed);
        }
        Vector3 toTarget = Vector3.zero;
        switch (this.attackPhase) {
            case Duck.AttackPhase.FLYING_AWAY:
                // In both flight phases the controller moves 40 units per second along the current
                // forward, and only the heading turns toward the target (1.5 degrees per frame
                // here), so the duck flies wide curves.
                toTarget = (this.targetPoint - base.transform.position).normalized * this.agent.agent.speed;
                this.animator.SetFloat("speed", toTarget.magnitude);
                this.controller.Move(base.transform.forward * 40f * Time.deltaTime);
                base.transform.rotation = Quaternion.RotateTowards(base.transform.rotation, Quaternion.LookRotation(toTarget, Vector3.up), 1.5f);
                if (this.CanPlayQuack()) {
                    this.PlayQuack();
                    this.lastQuackTime = Time.time;
                }
                // Once the cooldown allows, the duck dives at the target itself, or at a new
                // take-off point if it has no target.
                if (this.CanAttack()) {
                    this.attackPhase = Duck.AttackPhase.FLYING_FORWARD;
                    this.targetPoint = this.GetEnemyAttackPoint();
                    this.phaseChange = Time.time;
                }
                break;
            case Duck.AttackPhase.FLYING_FORWARD:
                toTarget = (this.targetPoint - base.transform.position).normalized * this.agent.agent.speed;
                this.animator.SetFloat("speed", toTarget.magnitude);
                this.controller.Move(base.transform.forward * 40f * Time.deltaTime);
                base.transform.rotation = Quaternion.RotateTowards(base.transform.rotation, Quaternion.LookRotation(toTarget, Vector3.up), 4f);
                // Within 3 units of the dive point, the hit lands and the duck heads for a fresh
                // take-off point, repeating the loop.
                if (Vector3.Distance(this.targetPoint, base.transform.position) < 3f) {
                    this.AttackEffect();
                    this.attackPhase = Duck.AttackPhase.FLYING_AWAY;
                    this.targetPoint = this.GetStartAttackPoint();
                    this.phaseChange = Time.time;
                }
                break;
        }
        AIAction action = this.aiAction;
        if (action != AIAction.ATTACKING) {
            if (action != AIAction.TAUNT) {
                if (action != AIAction.WANDERING) {
                }
                else {
                    // While wandering, an idle pause takes priority once its interval has passed;
                    // otherwise the duck picks a new random spot when it is within 3 units of its
                    // current destination.
                    if (this.timeOfLastIdle + this.timeBetweenIdles < Time.time) {
                        this.GoIdle();
                        this.timeBetweenIdles = UnityEngine.Random.Range(1, 3);
                    }
                    else if (this.agent.remainingDistance < 3f) {
                        this.GoToRandomPosition();
                    }
                }
            }
        }
        else {
            if (!this.isAttacking) {
                this.StartAttacking();
                this.isAttacking = true;
            }
            if (Vector3.Distance(this.agent.agent.destination, base.transform.position) <= this.agent.agent.stoppingDistance) {
                base.transform.rotation = Quaternion.RotateTowards(base.transform.rotation, Quaternion.LookRotation(Vector3.up, base.transform.position - this.agent.agent.destination), 1f);
                this.agent.Stop();
                if (this.CanAttack()) {
                    this.Attack();
                }
            }
        }
    }

    public void PlayQuack() {
        // Plays a random wandering clip on quackSource only if nothing is already playing there,
        // so quacks do not overlap.
        if (!this.quackSource.isPlaying && this.wanderingSounds.Count > 0) {
            this.quackSource.clip = this.wanderingSounds[UnityEngine.Random.Range(0, this.wanderingSounds.Count)];
            this.quackSource.Play();
        }
    }

    public bool CanPlayQuack() {
        // Quacks are spaced more than 3 seconds apart; the caller stamps lastQuackTime.
        return this.lastQuackTime + 3f < Time.time;
    }

    /// <summary>
    /// Full death path for this overload; it does not call the base class, so state, pointer, sounds,
    /// stats, coins and stored kill count are all handled here.
    /// </summary>
    public override void Death(Vector3 hitPoint, Vector3 hitDirection, Bullet.HitMode hitmode, float damage) {
        AudioSource unitAudio = base.GetComponent<AudioSource>();
        if (this.shadows != null) {
            this.shadows.SetActive(false);
        }
        this.FreeAttackPoint();
        this.aiAction = AIAction.DEAD;
        if (unitAudio.isPlaying) {
            unitAudio.Stop();
        }
        if (this.deathSounds.Count > 0) {
            AudioSource.PlayClipAtPoint(this.deathSounds[UnityEngine.Random.Range(0, this.deathSounds.Count)], base.transform.position);
        }
        this.agent.DisableAgent();
        base.GetComponent<Collider>().enabled = false;
        if (Pointer.instance != null) Pointer.instance.RemoveUnit(this);
        Spawner.instance.UnitDied(this);
        GameStatsGatherer.instance.EnemyKilled(this);
        this.deathTime = Time.time;
        this.attackPhase = Duck.AttackPhase.NONE;
        this.animator.enabled = false;
        if (this.unitDeathEffect != null) {
            BloodstainSpawner spawner = new BloodstainSpawner(base.transform);
            spawner.CreateBloodstains(this.unitDeathEffect, hitDirection, hitPoint);
            spawner.AddVelocity(-hitDirection * 1f);
        }
        else {
            Debug.LogWarning("Hit unit doesn't have a Death effect ");
        }
        // Keeps a per-unit kill count in PlayerPrefs under "Kill_" plus the unit name, starting
        // from 0 when the key is absent.
        PlayerPrefs.SetInt("Kill_" + this.unitName, PlayerPrefs.GetInt("Kill_" + this.unitName, 0) + 1);
        base.gameObject.GetComponent<Animator>().enabled = false;
        base.gameObject.GetComponent<SphereCollider>().enabled = false;
        base.gameObject.SetActive(false);
        GameStatsGatherer.instance.CoinsGathered(this.preyValue);
        this.controller.enabled = false;
    }

    /// <summary>
    /// A shorter overload that leaves state and bookkeeping to base.Death, then adds the flight
    /// reset, bloodstains and hiding itself.
    /// </summary>
    public override void Death(Vector3 hitPoint, Vector3 hitDirection) {
        base.Death(hitPoint, hitDirection);
        this.attackPhase = Duck.AttackPhase.NONE;
        if (this.unitDeathEffect != null) {
            BloodstainSpawner spawner = new BloodstainSpawner(base.transform);
            spawner.CreateBloodstains(this.unitDeathEffect, hitDirection, hitPoint);
            spawner.AddVelocity(-hitDirection * 1f);
        }
        else {
            Debug.LogWarning("Hit unit doesn't have a Death effect ");
        }
        base.gameObject.GetComponent<Animator>().enabled = false;
        base.gameObject.GetComponent<SphereCollider>().enabled = false;
        base.gameObject.SetActive(false);
        this.controller.enabled = false;
    }

    public override void TakeDamage(float damage, Vector3 hitPoint, Vector3 hitDirection) {
        if (this.aiAction == AIAction.DEAD) {
            return;
        }
        // The state is captured before base.TakeDamage runs; only a duck that was wandering or
        // idling takes off after the hit.
        bool startFlying = false;
        if (this.aiAction == AIAction.WANDERING || this.aiAction == AIAction.TAUNT) {
            startFlying = true;
        }
        base.TakeDamage(damage, hitPoint, hitDirection);
        if (startFlying) {
            this.StartAttacking();
        }
    }

    /// <summary>
    /// With no target, it returns a point 250 to 399 units above the camera and -50 to 49 units off
    /// it on each horizontal axis, because these integer ranges exclude the top value. With a
    /// target, it goes 20 to 30 units horizontally away from the target on the duck's side, and 2–5
    /// times 4–6 units up (8 to 30). For example, distance 25 with lift 3 and scale 5 gives a point
    /// 25 out and 15 up. If the duck is directly above the target, the flattened offset normalizes
    /// to zero and only the lift remains.
    /// </summary>
    public Vector3 GetStartAttackPoint() {
        if (this.objectToAttack == null) {
            return Camera.main.transform.position + new Vector3(UnityEngine.Random.Range(-50, 50), UnityEngine.Random.Range(250, 400), UnityEngine.Random.Range(-50, 50));
        }
        Vector3 lift = new Vector3(0f, UnityEngine.Random.Range(2f, 5f), 0f);
        Vector3 away = base.transform.position - this.objectToAttack.position;
        away.y = 0f;
        away.Normalize();
        float liftScale = UnityEngine.Random.Range(4f, 6f);
        float distance = UnityEngine.Random.Range(20f, 30f);
        return away * distance + lift * liftScale + this.objectToAttack.position;
    }

    public Vector3 GetEnemyAttackPoint() {
        if (this.objectToAttack != null) {
            return this.objectToAttack.position + Vector3.up * 0f;
        }
        return this.GetStartAttackPoint();
    }

    public void Deathfun() {
        this.animator.SetBool("death", true);
    }

    public void FlyingStarted() {
        this.attackPhase = Duck.AttackPhase.FLYING_AWAY;
        this.controller.enabled = true;
        this.animator.SetBool("flying", true);
        this.agent.DisableAgent();
    }

    public void FlyingEnded() {
        this.controller.enabled = false;
        this.animator.SetBool("flying", false);
        this.agent.EnableAgent();
    }

    public void GoIdle() {
        this.idle = this.Idle();
        base.StartCoroutine(this.idle);
    }

    /// <summary>
    /// Holds TAUNT for 3 or 4 seconds (integer range), then resumes walking and stamps
    /// timeOfLastIdle, which Update's wandering branch compares against timeBetweenIdles.
    /// </summary>
    private IEnumerator Idle() {
        this.aiAction = AIAction.TAUNT;
        this.agent.Stop();
        this.agent.Halt();
        this.animator.SetTrigger("goIdle");
        yield return new WaitForSeconds(UnityEngine.Random.Range(3, 5));
        this.aiAction = AIAction.WANDERING;
        this.agent.Resume();
        this.agent.Walk();
        this.timeOfLastIdle = Time.time;
    }
}
