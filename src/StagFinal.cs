/*
 * Final stag that charges in three phases kept in chargePhase, reset on each new attack and on
 * each escape frame. While attacking, it lowers its antlers within distanceToLowerAntlers,
 * finishes the charge within distanceToFinishCharge by halting with attackOnCharge, and then
 * attacks normally within attackDistance.
 */
using UnityEngine;

public class StagFinal : SeekingUnit {
	
	private enum ChargePhase {
		BASIC_RUN = 0,
		ANTLERS_LOWERED = 1,
		ATTACKING = 2
	}
	
	private ChargePhase chargePhase;
	
	public float distanceToLowerAntlers = 1000f;
	public float distanceToFinishCharge = 30f;
	
	public override void Awake () {
		base.Awake();
		
		// Taunts come every 10 to 30 s.
		minTimeBetweenGoIdle = 10f;
		maxTimeBetweenGoIdle = 30f;
	}
		
	
	public override void BeginEnemyAttack() {
		base.BeginEnemyAttack();
		// Set after the base call so every fresh attack starts with the charge run.
		chargePhase = ChargePhase.BASIC_RUN;
	}
	
	public override void GoToBait (Vector3 baitPosition, float stayingRange = 10f)
	{
		// Heading for bait drops the lowered-antler run.
		animator.SetBool("chargeOnRun", false);
		base.GoToBait (baitPosition, stayingRange);
	}
	
	public override void BaitEnded(Vector3 baitPosition) {
		base.BaitEnded(baitPosition);
		animator.SetTrigger("attackOnCharge");
	}
	
	public override void Update () {
		base.Update();
		switch (aiAction) 
		{
			case AIAction.ATTACKING:
			if (agent.agent.enabled) {
				isAgressive = true;
				if (agent.remainingDistance <= distanceToLowerAntlers && chargePhase == ChargePhase.BASIC_RUN) {
					animator.SetBool("chargeOnRun", true);
					chargePhase = ChargePhase.ANTLERS_LOWERED;
					if (CanAttack()) {
						Attack();
					}				
				}
				else if (agent.remainingDistance <= distanceToFinishCharge && chargePhase < ChargePhase.ATTACKING) {
					Debug.Log("finishcharge");
					chargePhase = ChargePhase.ATTACKING;
					animator.SetTrigger("attackOnCharge");
					agent.Halt();
					agent.Stop();
				}
				else if (CanAttack() && agent.remainingDistance <= attackDistance) {
					Attack();
				}
			}
			break;
			default:
			break;
		}
	}
	
	public override void EscapeCase() {
		base.EscapeCase();
		animator.SetBool("chargeOnRun", false);
		chargePhase = ChargePhase.BASIC_RUN;
	}
	
	public override void Deathfun() {
		animator.SetBool("death", true);
	}
	
	public override void GoIdleEnded() {
		if (agent.distanceFromPlayer < distanceToDetect) {
			isAgressive = true;
			Roar();
			// Unlike the base it also marks the idle animation ended and triggers move.
			animator.SetBool("animationEnded", true);
			animator.SetTrigger("move");
		} else {
			base.GoIdleEnded();
		}
	}
	
	public override void IdleFinishedWithAggro() {
		Roar();
		animator.SetTrigger("move");
		GoIdleEnded();
	}
}
