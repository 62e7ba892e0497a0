/*
 * A charging boar that picks one of three idle variants. Two seconds after an escape has started,
 * it cancels the attack and prepares a new charge, provided an escape time is set and the agent is
 * enabled.
 */
using UnityEngine;

public class BoarFinal : ChargingUnit
{
    public override void GoIdle()
    {
        base.GoIdle();
        animator.SetInteger("random2", UnityEngine.Random.Range(0, 3));
    }

    public override void EscapeCase()
    {
        if (agent.agent.enabled && escapeTime != float.MinValue && escapeTime + 2 < Time.time)
        {
            CancelAttack();
            PrepareToChargeStart();
        }
    }
}
