using UnityEngine;

/// <summary>
/// Racer of the chase levels: FOLLOWs the player's vehicle at speed and attacks when close; its
/// AttackEffect (the attack clip's event) sends it back to FOLLOW.
/// </summary>
public class UnitRacer : LandUnit
{
	public float speed = 20f;

	/// <summary>
	/// The animator's playing speed.
	/// </summary>
	public virtual float animSpeed
	{
		get { return 1f; }
	}

	public override void Start()
	{
		base.Start();
		aiAction = AIAction.FOLLOW;
	}

	public override void Update()
	{
		base.Update();
		animator.speed = animSpeed;
		if (aiAction == AIAction.FOLLOW && agent.agent.enabled)
		{
			agent.Resume();
			agent.agent.speed = speed;
			agent.GoToPoint(PlayerVehicleController.Instance.transform.position);
			if (agent.remainingDistance <= attackDistance && CanAttack())
			{
				aiAction = AIAction.ATTACKING;
				Attack();
			}
		}
	}
}
