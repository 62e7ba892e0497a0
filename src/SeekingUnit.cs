/*
 * Ground enemy that notices the player by distance, roars and then attacks. Roar puts the unit in
 * ANGRY, stops it and faces the player each frame; RoarAnimationEnded then begins the attack,
 * called directly when the animator has no roar trigger. Damage is handled here without the base:
 * health drops, and the unit dies, starts attacking from wandering, or breaks an active attack.
 */
using UnityEngine;

public class SeekingUnit : LandUnit {

	protected AIAction prevAIAction;
	public float attackDelay = 1.5f;
	public float distanceToDetect = 25f;

	public override void Start () {
		// Captured before base.Start runs.
		prevAIAction = aiAction;
		base.Start();
		if (isAgressive) {
			BeginEnemyAttack();
		}
	}
	
	
	public override void Awake () {
		base.Awake();
	}
	
	public override void Update () {
		base.Update();
		
		switch (aiAction) 
		{
			case AIAction.WANDERING:
				if (agent.agent.enabled && agent.distanceFromPlayer < distanceToDetect) {
					// Roar switches to ANGRY, so it fires once per entry into range.
					Roar();
				}
				break;
			case AIAction.ANGRY:
				LookAtPlayer();
				break;
			case AIAction.IDLE:
				break;
			default:
				break;
		}
	}
	

	public override void CancelAttack() {
		agent.Walk();
		isAgressive = false;
		aiAction = AIAction.WANDERING;
		FreeAttackPoint();
	}

	protected virtual void Roar() {
		bool animatorContainsRoar = false;
		aiAction = AIAction.ANGRY;
		Debug.Log("roar");
		isAgressive = true;
		agent.Stop();
		agent.Halt();
		LookAtPlayer();
		foreach (AnimatorControllerParameter parameter in animator.parameters) {
			if (parameter.name == "roar") {
				animatorContainsRoar = true;
			}
		}
		if (animatorContainsRoar) {
			animator.SetTrigger("roar");
		}
		else {
			// Without a roar parameter the roar ends at once.
			RoarAnimationEnded();
		}
	}

	public virtual void RoarAnimationStarted() {
		prevAIAction = aiAction;
	}

	public virtual void RoarAnimationEnded() {
		// The agent resumes either way; only an aggressive unit attacks.
		if (isAgressive) {
			aiAction = AIAction.ANGRY;
			BeginEnemyAttack(); 
		}
		agent.Resume();
	}

	public override void BeginEnemyAttack() {
		aiAction = AIAction.ATTACKING;	
		base.BeginEnemyAttack();
	}

	public override void TakeDamage(float damage, Vector3 hitPoint, Vector3 hitDirection) {
		// aggro is set even when the unit is already dead.
		aggro = true;

		if (aiAction == AIAction.DEAD) {
			return;
		}

		health -= damage;

		isAgressive = true;
		if (health <= 0) {
			// With a death effect the overload that also takes the damage is used.
			if (unitDeathEffect != null) {
				Death(hitPoint, hitDirection, damage);
			} else {
				Death(hitPoint, hitDirection);
			}
		} else if (aiAction == AIAction.WANDERING) {
			BeginEnemyAttack();
		} else if (aiAction == AIAction.ATTACKING && attacking) {
			BreakAttack();
		}
	}

	public override void TakeDamage(float damage, Vector3 hitPoint, Vector3 hitDirection, Bullet.HitMode hitmode) {
		aggro = true;

		if (aiAction == AIAction.DEAD) {
			return;
		}

		health -= damage;

		isAgressive = true;
		if (health <= 0) {
			if (unitDeathEffect != null) {
				Death(hitPoint, hitDirection, damage);
			} else {
				Death(hitPoint, hitDirection);
			}
		} else if (aiAction == AIAction.WANDERING) {
			BeginEnemyAttack();
		} else if (aiAction == AIAction.ATTACKING && attacking) {
			BreakAttack();
		}
	}
}
