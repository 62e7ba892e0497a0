/*
 * Drives a ground enemy through a per-frame state machine: Update runs the base update, passes the
 * agent speed to the animator, then calls one handler for the current aiAction. In ATTACKING the
 * unit runs to its attack point, then halts, turns and attacks at most once per
 * delayBetweenAttacks. A hit after an attack leads through BreakAttack, BreakCase and BeginEscape
 * to ESCAPE, and EscapeCase returns to attacking after escapeDuration. Wandering units
 * periodically enter TAUNT until GoIdleEnded sets animationEnded.
 */
using UnityEngine;

public class LandUnit : UnitBase {

	protected bool attacking;
	protected Vector3 positionVector;
	protected Vector3 canNotMoveVector;
	/// <summary>
	/// Starting at float.MinValue makes CanAttack true on the first check, since MinValue plus the
	/// delay stays far below Time.time.
	/// </summary>
	protected float lastAttackTime = float.MinValue;
	
	public int attackTypeCount = 1;

	public float attackDistance = 2f;
	public float delayBetweenAttacks = 1.5f;

	/// <summary>
	/// Both taunt timers at float.MinValue sum to negative infinity, so the first wandering frame
	/// with a goIdle parameter tries to taunt at once.
	/// </summary>
	protected float timeOfLastTaunt = float.MinValue;
	protected float timeBeforeTaunt = float.MinValue; 
	protected float minTimeBetweenGoIdle = 10f;
	protected float maxTimeBetweenGoIdle = 20f;

	protected float breakDelay = 6f;

	public override void Start () {
		base.Start();
		// Reference point for the escape target chosen in BreakAttack; BeginEscape replaces it.
		positionVector = Camera.main.transform.position;
		canNotMoveVector = positionVector;
	}


	public override void Awake () {
		base.Awake();
		animator = GetComponent<Animator>();
	}

	public override void Update () {
		base.Update();

		if (agent.agent.enabled) {
			animator.SetFloat("speed", agent.agent.speed);
		}

		switch (aiAction) 
		{	
			case AIAction.ATTACKING:
				AttackingCase();
				break;
			case AIAction.WANDERING:
				WanderingCase();
				break;
			case AIAction.BREAK:
				BreakCase();
				break;
			case AIAction.ESCAPE:
				EscapeCase();
				break;
			case AIAction.TAUNT:
				TauntCase();
				break;
			case AIAction.RUNNING:
				RunningCase();
				break;
			default:
				break;
		}
	}

	public virtual void EscapeCase() {
		if (agent.agent.enabled && escapeTime != float.MinValue) {
			if (escapeTime + escapeDuration < Time.time) {
				CancelAttack();
				BeginEnemyAttack();
			}
		}
	}

	public virtual void AttackingCase() {
		if (agent.agent.enabled) 
		{
			if (currentAttackPoint != null) {
				if (agent.remainingDistance <= attackDistance) {

					// Turns at most 5 degrees per frame, relative to the protected car for a
					// UnitProtectAttackPoint when a car exists, otherwise relative to the camera.
					if (currentAttackPoint != null && PickupController.instance.protectedObject != null && currentAttackPoint.GetType() == typeof(UnitProtectAttackPoint)) {
						transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.LookRotation(Vector3.up, transform.position - PickupController.instance.protectedObject.carBase.transform.position), 5);
					} else {
						transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.LookRotation(Vector3.up, transform.position - Camera.main.transform.position), 5);
					}

					agent.Halt();
					agent.Stop();
					agent.agent.avoidancePriority = 60;
					if (CanAttack()) {
						Attack();
					}
				} else {
					agent.Resume();
					agent.Run();
				}
			}
		}
	}

	public virtual void WanderingCase() {
		bool animatorContainsGoIdle = false;

		foreach (AnimatorControllerParameter parameter in animator.parameters) {
			if (parameter.name == "goIdle") {
				animatorContainsGoIdle = true;
			}
		}

		if (agent.agent.enabled) {
			if (animatorContainsGoIdle) {
				// Example: a taunt at 40 s with timeBeforeTaunt 15 allows the next after 55 s; the
				// timer restarts even when GoIdle returns early.
				if (timeOfLastTaunt + timeBeforeTaunt < Time.time) {
					timeOfLastTaunt = Time.time;
					GoIdle();
					timeBeforeTaunt = Random.Range(minTimeBetweenGoIdle, maxTimeBetweenGoIdle);
				}
				else if (!agent.moving) {
					agent.Walk();
					GoToRandomPosition();
				}
			}
			else if (!agent.moving) {
				agent.Walk();
				GoToRandomPosition();
			}		
		}
	}


	public virtual void BreakCase() {
		if (agent.agent.enabled) {
			// Waits 0.5 s after BreakAttack stamped escapeTime and until the agent has a path
			// before escaping.
			if (escapeTime + 0.5f < Time.time) {
				if (agent.agent.hasPath) {
					BeginEscape();
				}
			}
		}
	}

	public virtual void TauntCase() {
		if (agent.agent.enabled) {
			if (aggro) {
				IdleFinishedWithAggro();
			}
			else if (animator.GetBool("animationEnded")) {
				if (aggro) {
					IdleFinishedWithAggro();
				} else {
					aiAction = AIAction.WANDERING;
					agent.Resume();
					agent.Walk();
					animator.SetBool("animationEnded", false);
				}
			}
		}
	}

	public virtual void RunningCase() {
		if (agent.agent.enabled) {
			if (aggro) {
				IdleFinishedWithAggro();
			}
			else if (animator.GetBool("animationEnded")) {
				if (aggro) {
					IdleFinishedWithAggro();
				} else {
					animator.SetBool("animationEnded", false);
					if (!agent.moving) {
						GoToRandomPosition();
					}
				}
			}

			if (!agent.moving) {
				GoToRandomPosition();
			}
		}
	}

	public bool CanAttack() {
		// Example: an attack at 10 s with a 1.5 s delay allows the next only after 11.5 s.
		return lastAttackTime + delayBetweenAttacks < Time.time;
	}

	public override void Attack() {
		if (aiAction == AIAction.DEAD) {
			return;
		}

		lastAttackTime = Time.time;
		base.Attack();
		attacking = true;
		Attackfun();
	}


	public override void BreakAttack() {
		// Example: with escapeTime 20 and breakDelay 6, hits before 26 s leave the attack running.
		if (escapeTime + breakDelay > Time.time) {
			return;
		}
		aiAction = AIAction.BREAK;
		escapeTime = Time.time;
		animator.ResetTrigger("attack");
		// The target lies in the 60 to 80 range around positionVector, and the agent stays stopped
		// until BeginEscape resumes it.
		GoToRandomPositionOnEscape(60f, 80f, positionVector);
		agent.Stop();
		agent.Halt();
	}

	public override void BeginEscape() {
		positionVector = new Vector3(Random.Range(60f, 999f), Random.Range(60f, 999f), Random.Range(60f, 999f));
		aiAction = AIAction.ESCAPE;
		escapeTime = Time.time;
		agent.Resume();
		agent.Run();
		animator.SetTrigger("move");
	}

	public override void TakeDamage(float damage, Vector3 hitPoint, Vector3 hitDirection) {
		base.TakeDamage(damage, hitPoint, hitDirection);
		// Only a unit in ATTACKING that has already attacked is knocked out of its attack.
		if (aiAction == AIAction.ATTACKING && attacking) {
			BreakAttack();
		}
	}

	public override void TakeDamage(float damage, Vector3 hitPoint, Vector3 hitDirection, Bullet.HitMode hitmode) {
		base.TakeDamage(damage, hitPoint, hitDirection, hitmode);
		if (aiAction == AIAction.ATTACKING && attacking) {
			BreakAttack();
		}
	}

	
	public override void Death(Vector3 hitPoint, Vector3 hitDirection) {
		Deathfun ();
		base.Death (hitPoint, hitDirection);
		if (aiAction == AIAction.ATTACKING && attacking) {
			BreakAttack();
		}
	}

	public virtual void Deathfun() {
		animator.SetBool("death", true);
	}

	public virtual void Attackfun() {
		if (attackTypeCount < 1) {
			Debug.LogWarning("unit " + unitName + " has 0 attack types!");
		}
		if (attackTypeCount > 1) {
			// The upper bound is exclusive, so a count of 3 gives 0, 1 or 2, written to random and
			// random2 when the controller has them.
			int random = Random.Range(0, attackTypeCount);
			foreach (AnimatorControllerParameter parameter in animator.parameters) {
				if (parameter.name == "random") {
					animator.SetInteger("random", random);
				} else if (parameter.name == "random2") {
					animator.SetInteger("random2", random);
				}
			}
		}
		animator.SetTrigger("attack");
	}

	public virtual void GoIdle() {
		// Taunts are ignored during the first 2 s after awakeTime.
		if (Time.time - awakeTime < 2f) {
			return;
		}

		aiAction = AIAction.TAUNT;
		agent.Stop();
		agent.Halt();
		animator.SetTrigger("goIdle");
	}

	public virtual void GoIdleEnded() {
		animator.SetBool("animationEnded", true);
	}

	public override void IdleFinishedWithAggro() {
		// Moving to ATTACKING ends TauntCase and RunningCase handling for this unit.
		aiAction = AIAction.ATTACKING;
		BeginEnemyAttack();
		animator.SetTrigger("move");
		GoIdleEnded();
	}

}
