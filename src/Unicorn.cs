/*
 * Unicorn that escapes 15 to 20 around the camera straight from BREAK, ending the escape when its
 * path completes or after 4 s.
 */
using UnityEngine;

public class Unicorn : SeekingUnit {


	public override void Attack() {
		if (aiAction == AIAction.DEAD) {
			return;
		}

		lastAttackTime = Time.time;
		base.Attack();
		attacking = true;
		Attackfun();
	}
	

	public override void GoIdle() {
		base.GoIdle();
		// Chooses 0 or 1, even when base.GoIdle returned early.
		animator.SetInteger("random2", Random.Range(0, 2));
	}
	
	public override void BreakCase() {
		if (agent.agent.enabled) {
			BeginEscape();
		}
	}
	
	public override void EscapeCase() {
		if (agent.agent.enabled && escapeTime != float.MinValue) {
			if (agent.pathComplete()|| escapeTime + 4f < Time.time) {
				CancelAttack();
				BeginEnemyAttack();
			}
		}
	}
		
	public override void BeginEscape() {
		positionVector = Camera.main.transform.position;
		aiAction = AIAction.ESCAPE;
		escapeTime = Time.time;
		GoToRandomPositionOnEscape(15f, 20f, positionVector);
		agent.Run();
	}
}
