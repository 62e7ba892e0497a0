using UnityEngine;

/// <summary>
/// Land unit whose attack poisons: the player takes its damage over toxicTime seconds instead of at
/// once. From a point of the protected object it hits that object as usual.
/// </summary>
public class ToxicLandUnit : LandUnit
{
	public float toxicTime = 5f;

	public override void AttackEffect()
	{
		if (aiAction == AIAction.ATTACKING)
		{
			if (currentAttackPoint != null && currentAttackPoint.GetType() == typeof(UnitProtectAttackPoint))
			{
				base.AttackEffect();
			}
			else
			{
				CameraLook.instance.HitEffect();
				PlayerController.instance.TakeDamageOverTime(damage, toxicTime);
			}
		}
	}
}
