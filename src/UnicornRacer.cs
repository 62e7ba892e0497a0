/*
 * Racing unicorn starting at speed 100, with animation speed clamped to 1..2 and a hit that slows
 * it to 20 and follows.
 */
using UnityEngine;

public class UnicornRacer : UnitRacer {

	public float animSpeedRato = 0.06f;

	public override void Awake() {
		base.Awake();
		speed = 100;
	}
	
	public override float animSpeed {
		get {
			// Example: 100 times 0.06 gives 6, clamped to 2; at 20 it is 1.2.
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
		base.Attackfun();
		// Chooses 0, 1 or 2 after the base attack call.
		animator.SetInteger("random", Random.Range(0, 3));
	}
}
