/*
 * Racing stag whose animation speed follows its speed, clamped to 1..2, and whose hit damages the
 * player, then slows to 20 and follows.
 */
using UnityEngine;

public class StagRacer : UnitRacer {

	public float animSpeedRato = 0.1f;
	
	public override float animSpeed {
		get {
			// Example: speed 15 times 0.1 gives 1.5.
			return Mathf.Clamp(speed * animSpeedRato, 1f, 2f);
		}
	}
	

	public override void AttackEffect() {
		CameraLook.instance.HitEffect();
		PlayerController.instance.TakeDamage(damage);
		SniperSoundController.instance.PlaySound("hit1", 1, 1, "");
		attacking = false;
		speed = 20f;
		aiAction = AIAction.FOLLOW;
	}
	
	public override void Attackfun() {
		animator.SetTrigger("attack");
		animator.SetInteger("random", Random.Range(0, 3));
	}
}
