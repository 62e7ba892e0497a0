/*
 * Stag with two attack animations, an escape target 25 to 35 around the camera, and damage
 * handling that reduces health after the base damage call.
 */
using UnityEngine;

public class Stag : LandUnit {


	public override void Deathfun() {
		animator.SetBool("death", true);
	}

	public override void Attackfun() {
		// Picks 0 or 1, as the upper bound is exclusive.
		int random = Random.Range(0, 2);
		animator.SetInteger("random", random);
		animator.SetTrigger("attack");
	}
	
	public override void TakeDamage(float damage, Vector3 hitPoint, Vector3 hitDirection) {
		base.TakeDamage(damage, hitPoint, hitDirection);
		aggro = true;
		animator.SetTrigger("move");
		if (aiAction == AIAction.DEAD) {
			return;
		}

		// At or below zero the stag dies; otherwise a wandering stag starts attacking.
		health -= damage;

		if (health <= 0) {
			Death(hitPoint, hitDirection);
		} else if (aiAction == AIAction.WANDERING) {
			BeginEnemyAttack();
		}
	}

	public override void BeginEscape() {
		animator.SetTrigger("move");
		positionVector = Camera.main.transform.position;
		aiAction = AIAction.ESCAPE;
		escapeTime = Time.time;
		GoToRandomPositionOnEscape(25f, 35f, positionVector);
		agent.Run();
	}

	public override void Death (Vector3 hitPoint, Vector3 hitDirection, Bullet.HitMode hitmode, float damage)
	{
		base.Death (hitPoint, hitDirection, hitmode, damage);
		// The death flag is set after the base death handling.
		Deathfun();
	}
}
