/*
 * A seeking unit that escapes from the camera's position and, on very high damage, hides itself
 * after spawning bloodstains.
 */
using UnityEngine;

public class DeerFinal : SeekingUnit {
    public DeerFinal() {
    }

    public override void BeginEscape() {
        this.positionVector = Camera.main.transform.position;
        this.aiAction = AIAction.ESCAPE;
        this.escapeTime = Time.time;
        this.agent.Resume();
        this.agent.Run();
    }

    public override void Death(Vector3 hitPoint, Vector3 hitDirection, float damage) {
        // The heavy path needs damage of at least 300 with damage minus one even: 301 qualifies,
        // while 300 and 302 both take the plain death.
        if (damage >= 300f && (damage - 1f) % 2f == 0f) {
            base.Death(hitPoint, hitDirection);
            BloodstainSpawner spawner = new BloodstainSpawner(base.transform);
            spawner.CreateBloodstains(this.unitDeathEffect, hitDirection, hitPoint);
            spawner.AddVelocity(-hitDirection * 1f);
            this.agent.DisableAgent();
            base.gameObject.SetActive(false);
        } else {
            base.Death(hitPoint, hitDirection);
        }
    }
}
