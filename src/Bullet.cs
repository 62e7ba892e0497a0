/*
 * Bullet fired from a Gun's fire point along the camera's view with random spread. An INSTANT
 * bullet is resolved at once by a raycast; a FLY_OVER_TIME bullet steps forward each frame behind
 * a short look-ahead raycast. Each collider on the shared hit mask counts once: it lowers
 * pierceAmount and damages units by body-part multiplier, or by area in EXPLOSION mode. HitEffect
 * then plays sounds, particles, decals and blood. The bullet is destroyed when it hits ground or
 * when pierceAmount reaches zero.
 */
using UnityEngine;
using System.Collections.Generic;

public class Bullet:Ammo {
	//Prefeb
	public HitMode hitMode;
	public TravelMode travelMode;
	public float pierceAmount=1;
	public float explosionRange=5;
	public float speed=5f;
	public Vector2 drag = Vector2.zero;
	
	/// <summary>
	/// Read from the gun on every access, so myGun must be set through Set first.
	/// </summary>
	public float damage {
		get {
			return myGun.damage;
	}}
	
	protected bool followHitPoint;
	/// <summary>
	/// Marker parented to the target unit. Update steers toward it, so the bullet follows the unit
	/// as it moves.
	/// </summary>
	protected GameObject hitPoint;
	protected UnitBase hitedUnit;
	protected UnitBase lastShootUnit;
	/// <summary>
	/// Colliders already hit. Hitting one again costs no pierce and deals no damage, though effects
	/// still play.
	/// </summary>
	protected List<Collider> hitedObjects=new List<Collider>();
	public List<Collider> pickupColliders=new List<Collider>();
	/// <summary>
	/// Body-part multipliers at or above this count as headshots.
	/// </summary>
	private static float HeadShoot_Multiplier = 10f;
	private float spread;
	private Vector3 direction;
	
	private BloodstainSpawner bloodstainSpawner;
	public enum HitMode {
		SINGLE,
		EXPLOSION
	}
	
	public enum TravelMode {
		INSTANT,
		FLY_OVER_TIME
	}
	
	public override void Set(Gun myGun) {
		base.Set(myGun);
		
		transform.position=myGun.firePoint.position;
		transform.rotation=myGun.firePoint.rotation;
		// Gun base spread plus current spread. For example, 0.02 + 0.03 gives random offsets of up
		// to ±0.05 along the camera's right and up axes.
		this.spread=myGun.spread+myGun.currentSpread;
		Fire();
	}
	
	public void Fire() {
        Vector3 spreadDir = CameraLook.instance.transform.forward; 
		if(spread!=0f) {
			spreadDir += CameraLook.instance.transform.right*Random.Range(-spread,spread);
			spreadDir += CameraLook.instance.transform.up*Random.Range(-spread,spread);
		}
        // The ray starts at the camera, not the muzzle, so the shot goes where the camera looks.
        // The Ray constructor normalizes the summed direction.
        Ray ray = new Ray(CameraLook.instance.camera.transform.position, spreadDir);

        switch(travelMode) {
			case TravelMode.FLY_OVER_TIME:
                RaycastHit hit;
                bool isHit = false;
                // Only this aiming raycast happens on fire. Actual hits are found later by
                // CheckTargetInFrontOfBullet as the bullet moves.
                if (Physics.Raycast(ray, out hit, 1000, hitLayerMask))
                {
                    isHit = true;
                }
                Vector3 hitSpot;
                if (isHit)
                {
                    hitSpot = hit.point;
                    if (hit.collider.gameObject.layer == unitLayer)
                    {
                        var bodyPart = hit.collider.gameObject.GetComponent<UnitBodyPart>();
                        UnitBase unit;
                        if (bodyPart == null)
                            unit = hit.collider.gameObject.GetComponent<UnitBase>();
                        else
                            unit = bodyPart.UnitBase;

                        // When IsLastKill reports true for this damage, the cinematic camera
                        // follows this bullet, and the marker keeps it on the unit.
                        if (unit != null && GameEventsManager.instance.IsLastKill(unit, damage))
                        {
                            CinematicCamera.instance.LastShootCameraStart(this, unit);
                            hitPoint = new GameObject();
                            hitPoint.transform.position = hitSpot;
                            hitPoint.transform.parent = unit.transform;
                        }
                    }
                }
                else
                {
                    // With no hit, it aims at a point 1000 units along the camera ray, measured
                    // from the fire point.
                    hitSpot = myGun.firePoint.position + (ray.direction * 1000);
                }
                // Runs from the bullet, placed at the muzzle by Set, to the aimed point. This
                // corrects the offset between camera and fire point.
                direction = (hitSpot - transform.position).normalized;
                break;
            case TravelMode.INSTANT: {
				direction = ray.direction;
				// The whole hit is resolved in this call. The 1000-unit ray matches GetStepSpeed
				// for this mode.
				if(Physics.Raycast(ray,out hit,1000,hitLayerMask)) {
					var hitPoint=hit.point;
					if(!hitedObjects.Contains(hit.collider)) {
	                    hitedObjects.Add(hit.collider);
						// With pierceAmount 1, the first new collider drops it to 0, and the check
						// below destroys the bullet.
						pierceAmount--;
						switch(hitMode) {
						case HitMode.SINGLE:
							if(hit.collider.gameObject.layer==unitLayer) {
								var bodyPart=hit.collider.gameObject.GetComponent<UnitBodyPart>();
								var unit=bodyPart==null ? hit.collider.gameObject.GetComponent<UnitBase>() : bodyPart.UnitBase;
								
								GameStatsGatherer.instance.ShotHitted();
								unit.TakeDamage(damage*(bodyPart==null ? 1 : bodyPart.damageMultiplier),hitPoint,direction);
							}
							break;
						case HitMode.EXPLOSION:
							if(hit.collider.gameObject.layer==unitLayer) {
								
                                float damageMultiplier = 1;
                                var bodyPart = hit.collider.gameObject.GetComponent<UnitBodyPart>();
                                UnitBase unit;
								
                                if (bodyPart == null)
                                    unit = hit.collider.gameObject.GetComponent<UnitBase>();
                                else { 
									unit = bodyPart.UnitBase;
									damageMultiplier = bodyPart.damageMultiplier;
                                }
								
								GameStatsGatherer.instance.ShotHitted();
								// The directly hit unit takes its multiplied damage plus 1. Then
								// every enemy returned for explosionRange around the hit point
								// takes the base damage, with hitMode passed along.
								unit.TakeDamage(damage*damageMultiplier+1,hitPoint,hit.point-transform.position);

							}
							
							List<UnitBase> unitsInRange = Spawner.instance.GetEnemiesInArea(hit.point,explosionRange);
							
							foreach (var unit in unitsInRange) {
								unit.TakeDamage(damage,hitPoint,direction,hitMode);
							}
							
							break;
						}
					}
					HitEffect(hitPoint,hit,hit.collider.gameObject.layer);
					if(hit.collider.gameObject.layer == groundLayer) {
						// Ground stops the bullet whatever pierce remains.
						Destroy(gameObject);
					}
					if(pierceAmount <=0) {		
						Destroy(gameObject);
					}
				}
			break;}
		}

	}
	
	public void Move(){
		CheckTargetInFrontOfBullet();
		// The check runs before the move, so a target within this step's distance is hit before
		// the bullet passes it.
		transform.position+=direction*GetStepSpeed();
	}

	//Checking if there is a collider in front of bullet
	public void CheckTargetInFrontOfBullet() {
		Ray ray = new Ray(transform.position,direction);
		RaycastHit hit;
		// The ray length equals this frame's step, so consecutive checks cover the whole path.
		if(Physics.Raycast(ray,out hit,GetStepSpeed(),hitLayerMask)) {
			var hitPoint=hit.point;
			if(!hitedObjects.Contains(hit.collider)) {
				hitedObjects.Add(hit.collider);
				pierceAmount--;
				switch(hitMode) {
				case HitMode.SINGLE:
					if(hit.collider.gameObject.layer==unitLayer) {
                        float damageMultiplier = 1;
                        var bodyPart = hit.collider.gameObject.GetComponent<UnitBodyPart>();
                        UnitBase unit;

                        if (bodyPart == null)
                            unit = hit.collider.gameObject.GetComponent<UnitBase>();
                        else
                        {
                            unit = bodyPart.UnitBase;
                            damageMultiplier = bodyPart.damageMultiplier;

                            // Example: a part with multiplier 10 and gun damage 20 counts as a
                            // headshot and deals 200.
                            if (damageMultiplier >= HeadShoot_Multiplier)
                            {
                                if (myGun.zoomType == Gun.ZoomType.SNIPER_ZOOM)
                                {
                                    SniperSoundController.instance.PlaySound(new[] { "and_stay_there1", "im_really_good_at_this1", "im_shooting_like_a_girl1", "your_welcome1" }, "woman");
                                }
                                // The headshot stat and 5 coins are granted only while the unit is
                                // not yet dead.
                                if (unit.aiAction != AIAction.DEAD)
                                {
                                    unit.hsBar.SetText();
                                    GameStatsGatherer.instance.hs += 1;
                                    GameStatsGatherer.instance.coins += 5;
                                }
                            }
                        }
						
						GameStatsGatherer.instance.ShotHitted();
						unit.TakeDamage(damage*damageMultiplier,hitPoint,hit.point-transform.position);
					}

					break;
				case HitMode.EXPLOSION:
					if(hit.collider.gameObject.layer==unitLayer) {
						float damageMultiplier = 1;
                        var bodyPart = hit.collider.gameObject.GetComponent<UnitBodyPart>();
                        UnitBase unit;

                        if (bodyPart == null)
                            unit = hit.collider.gameObject.GetComponent<UnitBase>();
                        else
                        {
                            unit = bodyPart.UnitBase;
                            damageMultiplier = bodyPart.damageMultiplier;
                        }
						
						GameStatsGatherer.instance.ShotHitted();
						unit.TakeDamage(damage*damageMultiplier+1,hitPoint,hit.point-transform.position);
					}
					
					List<UnitBase> unitsInRange=Spawner.instance.GetEnemiesInArea(hit.point,explosionRange);
					
					foreach (var unit in unitsInRange) {
						unit.TakeDamage(damage,hitPoint,direction,hitMode);
					}
					
					break;
				}
			}
			HitEffect(hitPoint,hit,hit.collider.gameObject.layer);
			if(hit.collider.gameObject.layer == groundLayer) {
				DestroyBullet();
			}
			if(pierceAmount <= 0) {
				DestroyBullet();
			}
		}
	}

    private void DestroyBullet()
    {
		// Uses the spawner created in Start.
		bloodstainSpawner.RemoveParent();
        Destroy(gameObject);
    }

    private void CreateExplosionEffect(Vector3 hitPoint, RaycastHit hit, Quaternion rotation)
    {
        // Integer Random.Range excludes the count, so the index stays in range. An empty sound
        // list throws here.
        SniperSoundController.instance.PlaySound(hitGroundSounds[Random.Range(0, hitGroundSounds.Count)], string.Empty);
        if (hitGroundParticle != null)
        {
            // Effects are pushed 0.03 units off the surface along its normal, so they sit on it
            // rather than inside it.
            Instantiate(hitGroundParticle, hitPoint + hit.normal * 0.03f, rotation);
        }
        if (hitDecal != null)
        {
            Instantiate(hitDecal, hitPoint + hit.normal * 0.03f, rotation);
        }
    }

	public void HitEffect(Vector3 hitPoint, RaycastHit hit, int hitLayer) {
		Quaternion rotation = Quaternion.identity;
		// Explosive rounds always get the ground effect with identity rotation, before the
		// per-layer effects below.
		if(hitMode == Bullet.HitMode.EXPLOSION) { //in case of nade
            CreateExplosionEffect(hitPoint, hit, rotation);
		}
		if(rotateHitParticle) {
			// Points the effect into the surface, opposite to the hit normal.
			rotation = Quaternion.LookRotation(-hit.normal);
		}
		if(hitLayer == groundLayer) { //GROUND
			CreateExplosionEffect(hitPoint, hit, rotation);
		}
		else if(hitLayer == obstacleLayer){ //OBSTACLE
            SniperSoundController.instance.PlaySound(hitObjectSounds[Random.Range(0, hitObjectSounds.Count)], string.Empty);
            Instantiate(hitObjectParticle,hitPoint+hit.normal*0.03f,rotation);	
			if(hitDecal!=null) {
				Instantiate(hitDecal,hitPoint+hit.normal*0.03f,rotation);
			}
		}
		else if(hitLayer== unitLayer) { //HIT UNIT
			if(hitMode == Bullet.HitMode.EXPLOSION) {
            }

            var bodyPart = hit.collider.gameObject.GetComponent<UnitBodyPart>();
            UnitBase unit;

            if (bodyPart == null)
                unit = hit.collider.gameObject.GetComponent<UnitBase>();
            else
                unit = bodyPart.UnitBase;

            // Blood stains spawn only when the unit has a hit effect set. The hit sound plays for
            // any unit found.
            if (unit != null)
            {
                if (unit.unitHitEffect != null)
                {
					var bloodstainSpawner = new BloodstainSpawner(transform);
					bloodstainSpawner.CreateBloodstains(unit, direction, hitPoint, hit, Quaternion.LookRotation(-hit.normal));
					bloodstainSpawner.AddVelocity(-direction * 1.0f);
				}
				else
                {
					Debug.LogWarning("Hit unit doesn't have a hit effect " + unit.gameObject.name);
				}
                SniperSoundController.instance.PlaySound("hit_3", 1f, 1f, string.Empty);
			}
			else {
				Debug.Log("Hit unit not found? "+hit.collider.gameObject.name);
			}
		}
        else if(lastShootUnit != null)
        {
            GameStatsGatherer.instance.ShotHitted(); 
            lastShootUnit.TakeDamage(damage, transform.position, transform.forward);
        }

        // A hit on any collider registered with the truck controller kills the player, whatever
        // its layer.
        if (TruckHitColliderController.instance != null)
        {
            if(TruckHitColliderController.instance.colliders.Count > 0)
            {
                if (TruckHitColliderController.instance.colliders.Contains(hit.collider))
                {
                    TruckHitColliderController.instance.KillPlayer();
                }
            }
        }
    }
	
	/// <summary>
	/// INSTANT returns 1000, matching the firing raycast. A flying bullet moves speed times frame
	/// time, floored at 0.000001 so the look-ahead ray never has zero length. For example, speed 5
	/// at 0.02 s per frame steps 0.1 units.
	/// </summary>
	public float GetStepSpeed() {
		switch(travelMode) {
		case TravelMode.INSTANT:
			return 1000;
		}
        return Mathf.Max( 0.000001f , (Time.deltaTime * speed));
	}

	public override void Start() {
		bloodstainSpawner = new BloodstainSpawner(transform);
        base.Start();
	}
	
	public override void OnDestroy() {
        base.OnDestroy();
    }
	
	public override void Update() {
		// Re-aims at the marker each frame before moving, so the bullet bends toward where the
		// target now is.
		if(hitPoint!=null) {
			direction=(hitPoint.transform.position-transform.position).normalized;
			}
		
		base.Update();
		// Move also runs for INSTANT bullets, with a 1000-unit step.
		this.Move();
	}
}
