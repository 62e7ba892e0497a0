/*
 * Specializes a land unit into a zombie. Initialization registers it with the radar and pointer
 * and scales health down on early levels. The wandering, attacking and bait overrides add random
 * walk and idle animation choices. Attacks target the closest free pickup point, or the zombie
 * escapes. Certain damage values trigger a blood-burst death that deactivates the object.
 */
using UnityEngine;

public class ZombieNew : LandUnit
{
	public override void InitializeUnit ( )
	{
		this.maxHealth = this.health;
		this.FindColliders();
		this.FindRigidbodies();
		this.DisableRagdoll();
		
		Radar.instance.AddUnitToRadar(this);
		if(Pointer.instance!= null) Pointer.instance.AddUnit(this);

		hsBar = HeadShotBar.CreateNewHeadShotBar(this);
		awakeTime = Time.time;
		// maxHealth is taken before scaling, so at level 5 with health 100, health becomes 30
		// while maxHealth stays 100; from level 20 on, health is unscaled.
		if ( GameData.levelNumber < 10 )
		{
			health *= 0.3f;
		}
		else if (  GameData.levelNumber >= 10 && GameData.levelNumber < 20  )
		{
			health *= 0.6f;
		}
	}
	
	public override void GoIdle ( )
	{
		// Idle requests in the first two seconds after initialization are ignored.
		if(Time.time - awakeTime < 2.0f) return;
		aiAction = AIAction.TAUNT;
		agent.Stop();
		agent.Halt();
		animatorComponent.SetTrigger("goIdle");
		animatorComponent.SetInteger("random",Random.Range(0,10));

	}
	
	public override void BreakAttack ( )
	{

	}
	public virtual void ShuffleWalk(){
        animatorComponent.SetInteger("randWalk", Random.Range(0, 6));
	}

	public override void WanderingCase ( )
	{
		base.WanderingCase();

		ShuffleWalk();
	}
	
	public override void AttackingCase ( )
	{
		base.AttackingCase();

		if( agent.agent.speed > 0 ){
			ShuffleWalk();
		}
	}
	public override void BeginEnemyAttack ( )
	{
		agent.Run();
		aiAction = AIAction.ATTACKING;
		
		UnitAttackPoint point = PickupController.instance.pickup.GetClosestFreePoint(this.transform.position);
		if ( point != null)
		{
			this.AttackObject(point);
		}
		else
		{
			this.BeginEscape();
		}
	}

	protected override void BaitReaction ()
	{
		base.BaitReaction();
		animatorComponent.SetInteger("random",Random.Range(0,6));

	}
	public override void Death (Vector3 hitPoint, Vector3 hitDirection, Bullet.HitMode hitmode, float damage)
	{
		// Matches odd damage of at least 300: 301 passes, but 300 fails because 299 % 2 is 1.
		if ( damage >= 300.0f && (damage - 1.0f) % 2.0f == 0.0f )
		{
			base.Death(hitPoint, hitDirection);
			BloodstainSpawner bs = new BloodstainSpawner(this.transform);
			bs.CreateBloodstains(unitDeathEffect,hitDirection,hitPoint);
			bs.AddVelocity( - hitDirection * 1.0f);
			agent.DisableAgent();
			this.gameObject.SetActive(false);
		}
		else
		{
			base.Death(hitPoint, hitDirection, hitmode, damage);
		}
	}
}
