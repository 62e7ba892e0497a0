/*
 * A prey animal that never attacks. Every hit it survives makes it run, through
 * GoToRandomPositionOnEscape, to a random spot measured from where it stood. Once the agent
 * reports that path complete, it cancels any attack and returns to wandering.
 */
using UnityEngine;

public class DeerRunaway : SeekingUnit {
    public DeerRunaway() {
    }

    /// <summary>
    /// Replaces base Start without calling it, so only this setup runs; positionVector and
    /// canNotMoveVector both start at the camera position.
    /// </summary>
    public override void Start() {
        this.agent.Walk();
        this.InitializeUnit();
        this.positionVector = Camera.main.transform.position;
        this.canNotMoveVector = this.positionVector;
        this.prevAIAction = this.aiAction;
    }

    public override void BeginEscape() {
        this.positionVector = base.transform.position;
        this.aiAction = AIAction.ESCAPE;
        this.escapeTime = Time.time;
        this.GoToRandomPositionOnEscape(20f, 30f, this.positionVector);
        this.agent.Run();
    }

    /// <summary>
    /// Left empty so that this unit makes no roar.
    /// </summary>
    protected override void Roar() {
    }

    public override void EscapeCase() {
        if (this.agent.agent.enabled && this.escapeTime != float.MinValue && this.agent.pathComplete()) {
            this.CancelAttack();
            this.aiAction = AIAction.WANDERING;
            this.GoToRandomPosition();
            this.escapeTime = Time.time;
        }
    }

    public override void TakeDamage(float damage, Vector3 hitPoint, Vector3 hitDirection) {
        if (this.aiAction == AIAction.DEAD) {
            return;
        }
        this.health -= damage;
        AudioSource unitAudio = base.GetComponent<AudioSource>();
        if (!unitAudio.isPlaying && this.receiveHitsSounds.Count > 0) {
            unitAudio.volume = 1f;
            unitAudio.clip = this.receiveHitsSounds[UnityEngine.Random.Range(0, this.receiveHitsSounds.Count)];
            unitAudio.Play();
        }
        if (this.health <= 0f) {
            this.Death(hitPoint, hitDirection);
        } else {
            this.BeginEscape();
        }
    }
}
