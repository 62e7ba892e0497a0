using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base of every creature and of the protected object: health, the nav agent, attack points, bait,
/// and the shared death that frees the point, tells the spawner and the statistics, and pays the
/// prey value.
/// </summary>
public class UnitBase : MonoBehaviour
{
	public AIAction aiAction;
	public NavMeshAgentController agent;

	public string unitName;
	public float health = 100f;
	public float maxHealth = 100f;
	public float damage = 1f;
	public int preyValue;
	public int preyValueSurvival;
	public bool isBoss;
	public bool isAgressive;
	/// <summary>
	/// The body falls as a ragdoll on death instead of playing a death animation.
	/// </summary>
	public bool physicsDeath;
	public bool spikesEnabled;

	public float escapeDuration = 5f;
	/// <summary>
	/// How close to its bait spot the unit stops and reacts to the bait.
	/// </summary>
	public float distanceToStop = 1f;

	public HeadShotBar hsBar;
	public Transform unitHitEffect;
	public Transform unitHitEffect1;
	public Transform unitDeathEffect;
	public GameObject shadows;

	public List<AudioClip> deathSounds = new List<AudioClip>();
	public List<AudioClip> receiveHitsSounds = new List<AudioClip>();
	public List<AudioClip> wanderingSounds = new List<AudioClip>();
	public List<AudioClip> roarSounds = new List<AudioClip>();

	protected Animator animator;
	protected Animator animatorComponent;

	protected bool aggro;
	protected float awakeTime;
	protected float deathTime;
	/// <summary>
	/// float.MinValue means no escape has begun.
	/// </summary>
	protected float escapeTime = float.MinValue;
	protected Vector3 affectedBaitPosition;
	protected Transform objectToAttack;
	protected UnitAttackPoint currentAttackPoint;

	private List<Rigidbody> rigidbodies;
	private bool baitReached;
	private float runningEndTime;

	public virtual void Awake()
	{
		agent = new NavMeshAgentController(GetComponent<NavMeshAgent>());
		animator = animatorComponent = GetComponent<Animator>();
	}

	public virtual void Start()
	{
		agent.Walk();
		InitializeUnit();
	}

	/// <summary>
	/// Reacts to the bait once the unit reaches its bait spot, and ends a timed run with a new
	/// attack.
	/// </summary>
	public virtual void Update()
	{
		agent.Update();
		if (aiAction == AIAction.GO_TO_BAIT && !baitReached && agent.remainingDistance2D < distanceToStop + agent.agent.stoppingDistance)
		{
			BaitReaction();
		}
		if (aiAction == AIAction.RUNNING && runningEndTime < Time.time)
		{
			aiAction = AIAction.ATTACKING;
			BeginEnemyAttack();
		}
	}

	/// <summary>
	/// Runs from Start. The level's stats are applied before the maximum health is taken.
	/// </summary>
	public virtual void InitializeUnit()
	{
		GetUnitStatsPerLevel();
		maxHealth = health;
		FindColliders();
		FindRigidbodies();
		DisableRagdoll();

		Radar.instance.AddUnitToRadar(this);
		if (Pointer.instance != null) Pointer.instance.AddUnit(this);

		hsBar = HeadShotBar.CreateNewHeadShotBar(this);
		awakeTime = Time.time;
	}

	/// <summary>
	/// Survival levels (100 and up) pay the survival prey value.
	/// </summary>
	public virtual void GetUnitStatsPerLevel()
	{
		if (GameData.levelNumber >= 100)
		{
			preyValue = preyValueSurvival;
		}
	}

	public float GetHealthPercent()
	{
		return health / maxHealth;
	}

	public virtual void TakeDamage(float damage, Vector3 hitPoint, Vector3 hitDirection)
	{
		if (aiAction == AIAction.DEAD)
		{
			return;
		}
		health -= damage;
		PlayHitSound();
		if (health <= 0f)
		{
			if (unitDeathEffect != null)
			{
				Death(hitPoint, hitDirection, damage);
			}
			else
			{
				Death(hitPoint, hitDirection);
			}
		}
		else if (aiAction == AIAction.WANDERING)
		{
			BeginEnemyAttack();
		}
	}

	public virtual void TakeDamage(float damage, Vector3 hitPoint, Vector3 hitDirection, Bullet.HitMode hitmode)
	{
		if (aiAction == AIAction.DEAD)
		{
			return;
		}
		health -= damage;
		PlayHitSound();
		if (health <= 0f)
		{
			Death(hitPoint, hitDirection, hitmode, damage);
		}
		else if (aiAction == AIAction.WANDERING)
		{
			BeginEnemyAttack();
		}
	}

	private void PlayHitSound()
	{
		AudioSource unitAudio = GetComponent<AudioSource>();
		if (!unitAudio.isPlaying && receiveHitsSounds.Count > 0)
		{
			unitAudio.volume = 1f;
			unitAudio.clip = receiveHitsSounds[Random.Range(0, receiveHitsSounds.Count)];
			unitAudio.Play();
		}
	}

	/// <summary>
	/// The shared death: the attack point and the unit's pointer are freed, the unit is DEAD, silent
	/// but for a death sound, stops and can no longer be hit; the spawner and the statistics are
	/// told, the prey value is paid and the kill is counted in PlayerPrefs under "Kill_" + unitName.
	/// </summary>
	public virtual void Death()
	{
		AudioSource unitAudio = GetComponent<AudioSource>();
		if (shadows != null)
		{
			shadows.SetActive(false);
		}
		FreeAttackPoint();
		aiAction = AIAction.DEAD;
		if (unitAudio.isPlaying)
		{
			unitAudio.Stop();
		}
		if (deathSounds.Count > 0)
		{
			AudioSource.PlayClipAtPoint(deathSounds[Random.Range(0, deathSounds.Count)], transform.position);
		}
		agent.DisableAgent();
		GetComponent<Collider>().enabled = false;
		if (Pointer.instance != null) Pointer.instance.RemoveUnit(this);
		Spawner.instance.UnitDied(this);
		GameStatsGatherer.instance.EnemyKilled(this);
		deathTime = Time.time;
		PlayerPrefs.SetInt("Kill_" + unitName, PlayerPrefs.GetInt("Kill_" + unitName, 0) + 1);
		GameStatsGatherer.instance.CoinsGathered(preyValue);
		if (physicsDeath)
		{
			// The ragdoll takes over from the animator.
			animator.enabled = false;
			foreach (Rigidbody body in rigidbodies)
			{
				body.isKinematic = false;
			}
		}
	}

	public virtual void Death(Vector3 hitPoint, Vector3 hitDirection)
	{
		Death();
	}

	/// <summary>
	/// The death with the unit's death effect thrown back along the hit; the body stays.
	/// </summary>
	public virtual void Death(Vector3 hitPoint, Vector3 hitDirection, float damage)
	{
		Death(hitPoint, hitDirection);
		BloodstainSpawner spawner = new BloodstainSpawner(transform);
		spawner.CreateBloodstains(unitDeathEffect, hitDirection, hitPoint);
		spawner.AddVelocity(-hitDirection * 1f);
	}

	/// <summary>
	/// The death by an explosion: the death effect replaces the body, which is hidden.
	/// </summary>
	public virtual void Death(Vector3 hitPoint, Vector3 hitDirection, Bullet.HitMode hitmode, float damage)
	{
		Death(hitPoint, hitDirection);
		if (unitDeathEffect != null)
		{
			BloodstainSpawner spawner = new BloodstainSpawner(transform);
			spawner.CreateBloodstains(unitDeathEffect, hitDirection, hitPoint);
			spawner.AddVelocity(-hitDirection * 1f);
		}
		else
		{
			Debug.LogWarning("Hit unit doesn't have a Death effect ");
		}
		animator.enabled = false;
		gameObject.SetActive(false);
	}

	/// <summary>
	/// Starts one attack; the hit itself comes from the attack clip's AttackEffect event.
	/// </summary>
	public virtual void Attack()
	{
	}

	/// <summary>
	/// The attack clip's event: from a point of the protected object the hit goes to that object,
	/// otherwise to the player.
	/// </summary>
	public virtual void AttackEffect()
	{
		if (aiAction == AIAction.ATTACKING)
		{
			if (currentAttackPoint != null && currentAttackPoint.GetType() == typeof(UnitProtectAttackPoint))
			{
				PickupController.instance.protectedObject.TakeDamage(damage);
				PickupController.instance.protectedObject.ShakeSLR();
			}
			else
			{
				CameraLook.instance.HitEffect();
				PlayerController.instance.TakeDamage(damage);
			}
		}
	}

	/// <summary>
	/// Runs to the closest free point of the protected object, or of the pickup when there is no
	/// protected object; with no free point the unit escapes.
	/// </summary>
	public virtual void BeginEnemyAttack()
	{
		agent.Run();
		FreeAttackPoint();
		UnitAttackPoint point;
		if (PickupController.instance.protectedObject != null)
		{
			point = PickupController.instance.protectedObject.GetClosestFreePoint(transform.position);
		}
		else
		{
			point = PickupController.instance.pickup.GetClosestFreePoint(transform.position);
		}
		if (point != null)
		{
			AttackObject(point);
		}
		else
		{
			BeginEscape();
		}
	}

	/// <summary>
	/// Takes the point and runs to it as ATTACKING; a dead unit ignores the order.
	/// </summary>
	public void AttackObject(UnitAttackPoint attackPoint)
	{
		if (aiAction == AIAction.DEAD)
		{
			return;
		}
		FreeAttackPoint();
		aiAction = AIAction.ATTACKING;
		currentAttackPoint = attackPoint;
		attackPoint.used = true;
		objectToAttack = attackPoint.transform;
		agent.GoToPoint(attackPoint.transform.position);
		agent.Resume();
	}

	public void FreeAttackPoint()
	{
		if (currentAttackPoint != null)
		{
			currentAttackPoint.used = false;
			currentAttackPoint = null;
		}
	}

	/// <summary>
	/// Ends the fight for good (the level is over): the point is freed and the unit stands IDLE.
	/// </summary>
	public void StopAttack()
	{
		if (aiAction == AIAction.DEAD)
		{
			return;
		}
		FreeAttackPoint();
		aiAction = AIAction.IDLE;
		agent.Stop();
		agent.Halt();
	}

	public virtual void CancelAttack()
	{
		agent.Walk();
		aiAction = AIAction.WANDERING;
		FreeAttackPoint();
	}

	public virtual void BreakAttack()
	{
		BeginEscape();
	}

	/// <summary>
	/// Flees 60 to 80 units from the camera.
	/// </summary>
	public virtual void BeginEscape()
	{
		aiAction = AIAction.ESCAPE;
		escapeTime = Time.time;
		GoToRandomPositionOnEscape(60f, 80f, Camera.main.transform.position);
		agent.Run();
	}

	public virtual void IdleFinishedWithAggro()
	{
		aiAction = AIAction.ATTACKING;
		BeginEnemyAttack();
	}

	/// <summary>
	/// Leaves its point and runs to a spot within stayingRange of the bait.
	/// </summary>
	public virtual void GoToBait(Vector3 baitPosition, float stayingRange = 10f)
	{
		FreeAttackPoint();
		baitReached = false;
		aiAction = AIAction.GO_TO_BAIT;
		affectedBaitPosition = baitPosition;
		GoToRandomPosition(stayingRange, baitPosition);
		agent.Resume();
		agent.Run();
	}

	/// <summary>
	/// A unit still at the bait goes back to the attack.
	/// </summary>
	public virtual void BaitEnded(Vector3 baitPosition)
	{
		baitReached = false;
		if (aiAction != AIAction.GO_TO_BAIT)
		{
			return;
		}
		agent.Resume();
		aiAction = AIAction.ATTACKING;
		BeginEnemyAttack();
	}

	/// <summary>
	/// The unit has reached its bait spot and stays there until the bait ends.
	/// </summary>
	protected virtual void BaitReaction()
	{
		baitReached = true;
		agent.Stop();
		agent.Halt();
	}

	/// <summary>
	/// Runs about at random (RUNNING) for sec seconds, then attacks again.
	/// </summary>
	public void RunForSec(float sec)
	{
		runningEndTime = Time.time + sec;
		aiAction = AIAction.RUNNING;
		FreeAttackPoint();
		agent.Resume();
		agent.Run();
		GoToRandomPosition();
	}

	/// <summary>
	/// Turns at most 5 degrees a frame toward the camera, in the models' frame (Vector3.up as
	/// forward).
	/// </summary>
	public void LookAtPlayer()
	{
		transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.LookRotation(Vector3.up, transform.position - Camera.main.transform.position), 5f);
	}

	public void GoToRandomPosition()
	{
		GoToRandomPosition(10f);
	}

	public void GoToRandomPosition(float range)
	{
		GoToRandomPosition(range, transform.position);
	}

	/// <summary>
	/// Walks to a random point on the ground within range of center.
	/// </summary>
	public void GoToRandomPosition(float range, Vector3 center)
	{
		Vector3 offset = Quaternion.Euler(0f, Random.Range(0f, 360f), 0f) * Vector3.forward * Random.Range(0f, range);
		agent.GoToPoint(center + offset);
	}

	/// <summary>
	/// Goes to a random point between minDistance and maxDistance from fromPoint, on the side away
	/// from it (within 90 degrees of the direction from fromPoint to the unit).
	/// </summary>
	public void GoToRandomPositionOnEscape(float minDistance, float maxDistance, Vector3 fromPoint)
	{
		Vector3 away = transform.position - fromPoint;
		float angle = Mathf.Atan2(away.x, away.z) * Mathf.Rad2Deg + Random.Range(-90f, 90f);
		Vector3 offset = Quaternion.Euler(0f, angle, 0f) * Vector3.forward * Random.Range(minDistance, maxDistance);
		agent.GoToPoint(fromPoint + offset);
	}

	/// <summary>
	/// Called by animation events to play a clip on the unit's audio source.
	/// </summary>
	public void playSoundOnAnimation(AudioClip clip)
	{
		GetComponent<AudioSource>().PlayOneShot(clip);
	}

	/// <summary>
	/// Tells the body part on each of the unit's colliders which unit it belongs to.
	/// </summary>
	public void FindColliders()
	{
		foreach (Collider part in GetComponentsInChildren<Collider>())
		{
			UnitBodyPart bodyPart = part.GetComponent<UnitBodyPart>();
			if (bodyPart != null)
			{
				bodyPart.UnitBase = this;
			}
		}
	}

	public void FindRigidbodies()
	{
		rigidbodies = new List<Rigidbody>(GetComponentsInChildren<Rigidbody>());
	}

	/// <summary>
	/// The ragdoll's bodies follow the animation until a physics death.
	/// </summary>
	public void DisableRagdoll()
	{
		foreach (Rigidbody body in rigidbodies)
		{
			body.isKinematic = true;
		}
	}
}
