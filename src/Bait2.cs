/*
 * Bait that reacts when it touches the ground layer: it freezes its rigidbody and spawns gas and a
 * tumbling shell. While landed, FixedUpdate calls every living unit within lureRange to it every
 * timeBetweenCalls seconds and counts lifetime down. Once lifetime drops below zero, End releases
 * the lured units, stops the gas and removes the bait, gas and shell eight seconds later. Unlike
 * Bait, OnLand here starts landTime at once, and no unit cap applies.
 */
using System.Linq;

using UnityEngine;
using System.Collections.Generic;
public class Bait2 : Bait {
	protected Collider[] unitsInRange;
	public GameObject shell;
	public GameObject baitGasParticlePrefab;
	protected GameObject baitGasParticle;
	protected GameObject spawnedShell;
	
	public float lureRange=10;
	public float stayingRange=5;

    protected float timeBetweenCalls = 1.5f;
	/// <summary>
	/// Starting at float.MinValue makes the first fixed step after landing call units immediately.
	/// </summary>
	protected float timeOfLastCall = float.MinValue;

	//---------------
	protected override void OnLand() {
		landTime=Time.time;
		onLand=true;
		
		if(baitGasParticlePrefab != null) {
			baitGasParticle = Instantiate(baitGasParticlePrefab, transform.position, transform.rotation);
        }
		
		if(shell != null) {
			ShellPhysics();
			}
		else { Debug.Log("no shell attached to "+gameObject.name); }
		
		MeshRenderer mesh = transform.GetComponentInChildren<MeshRenderer>();
		if(mesh!=null) {

		}
	}
	
	protected virtual void ShellPhysics() {
		// The random value from 0 to 359 goes straight into the raw quaternion's z component, not
		// into an Euler angle.
		Quaternion shellRotatio= new Quaternion (transform.rotation.x,transform.rotation.y,Random.Range(0, 360),transform.rotation.w);
		spawnedShell=Instantiate(shell, transform.position, shellRotatio);
		// Integer Random.Range excludes its maximum, so x and z come from -400, -200, 0 or 200,
		// and y is 0 or 1000.
		Vector3 shellSpin= new Vector3 (Random.Range(-2,2)*200, Random.Range(0,2)*1000, Random.Range(-2,2)*200);
		spawnedShell.GetComponent<Rigidbody>().AddForceAtPosition(shellSpin, transform.position);}

	protected void OnCollisionEnter(Collision collision) {
		if (collision.gameObject.layer == UtilsDeadForest.groundLayerID)
        {
            OnLand();
			
			if(hitGroundParticle!=null) {
				Instantiate(hitGroundParticle,transform.position,new Quaternion());
			}
			// Kinematic keeps the bait where it landed, so the lure position stays fixed.
			GetComponent<Rigidbody>().isKinematic = true;
		}
		else if(hitObjectParticle!=null) {
				Instantiate(hitObjectParticle,transform.position,new Quaternion());
			}
	}
	
	public override void Update() {
		if(!onLand) {
			return;
		}
	}
	
	protected virtual int CallUnitsToBait(Vector3 position, float lureRange) {
        Vector3 sphereCenter = position;
        unitsInRange = Physics.OverlapSphere(sphereCenter, lureRange);
		
		var hitColliders = Physics.OverlapSphere(sphereCenter, lureRange);
        
        for (int i = 0; i < hitColliders.Length; i++)
        {
            var bodyPart = hitColliders[i].GetComponent<Collider>().GetComponent<UnitBodyPart>();
            if(bodyPart!=null) {
                UnitBase unit = bodyPart.UnitBase;
                // Dead units and units already listed are skipped, so each call adds only
                // newcomers. The returned count also includes earlier units.
                if(unit != null && unit.aiAction != AIAction.DEAD)
                {
                    if(unitsForThisBait.Contains(unit))
                    {
                        // Already in list do not add to the counter
                        continue;
                    }

                    unit.GoToBait(sphereCenter, 10);
                    unitsForThisBait.Add(unit);
                }
            }
        }

        return unitsForThisBait.Count;
    }

    protected void FixedUpdate() {
		if(onLand) {
            // Inside FixedUpdate, Time.deltaTime is the fixed step, so lifetime counts down in
            // game seconds. After End sets onLand to false, this block stops running.
            if (lifetime < 0) {
                End();
            }

            else if (Time.time > timeOfLastCall + timeBetweenCalls)
            {
                timeOfLastCall = Time.time;
                CallUnitsToBait(transform.position, lureRange);
			}
			lifetime-=Time.deltaTime;}
		}
	
	protected override void End() {
		// Walks backward so that removing an entry does not shift the indices still to visit. Dead
		// units stay in the list.
		for(int i=unitsForThisBait.Count-1;i>=0;i--) {
			var unit = unitsForThisBait[i].GetComponent<UnitBase>();
            if (unit != null && unit.aiAction != AIAction.DEAD)
            {
                unitsForThisBait.Remove(unit);
                unit.BaitEnded(transform.position);
            }
			}
		onLand=false;
		if(baitGasParticle!=null)
			baitGasParticle.GetComponent<BaitParticleController>().Emit = false;
		// The gas stops emitting and fades out for 8 seconds before the bait goes with it.
		Invoke ("RemoveBullet", 8);
		}
            
    protected void RemoveBullet() {
        Destroy(gameObject);
		if(baitGasParticle!=null)
			Destroy(baitGasParticle);
		if (spawnedShell != null)
			Destroy(spawnedShell);
		}
}
