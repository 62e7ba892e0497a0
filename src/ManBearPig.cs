/*
 * Seeking enemy that starts attacking when spawned aggressive, roars once the player comes within
 * distanceToDetect while wandering, and ends an escape only when its path completes. Its escape
 * target lies between attackDistance plus 2 and 15 around the camera.
 */
using UnityEngine;

public class ManBearPig : SeekingUnit {

	public AudioClip boom;

	public override void Start () {
		base.Start();

		if (isAgressive) {
			BeginEnemyAttack();
		}
	}

	public override void Update () {
		base.Update();
		switch (aiAction) 
		{
			case AIAction.WANDERING:
				if (agent.agent.enabled) {
					if (agent.distanceFromPlayer < distanceToDetect) {
						isAgressive = true;
						LookAtPlayer();
						Roar();
					} else if (isAgressive) {
						BeginEnemyAttack();
					}
				}
				break;
			default:
				break;
		}
	}

	public override void EscapeCase() {
		if (agent.agent.enabled) {
			if (agent.pathComplete()) {
				CancelAttack();
				BeginEnemyAttack();
			}
		}
	}	

	public override void GoIdleEnded() {
		if (agent.distanceFromPlayer < distanceToDetect) {
			isAgressive = true;
			Roar();
		} 

		base.GoIdleEnded();
	}

	void playBoomSound() {
		playSoundOnAnimation(boom);
	}

	public override void BeginEscape() {
		positionVector = Camera.main.transform.position;
		aiAction = AIAction.ESCAPE;
		escapeTime = Time.time;
		GoToRandomPositionOnEscape(attackDistance + 2f, 15f, positionVector);
		agent.Run();
	}

	/// <summary>
	/// Roars instead of switching directly to attacking.
	/// </summary>
	public override void IdleFinishedWithAggro() {
		Roar();
		animator.SetTrigger("move");
		GoIdleEnded();
	}
}
