/*
 * Spawns unit hit or death effect prefabs for a bullet and lets the caller steer the last spawned
 * effect. Each creation call stores the main effect in a field, so AddVelocity and RemoveParent
 * act on the most recent one and need a creation call first. The unit and hit given to the first
 * overload are kept and reused by the second.
 */
using UnityEngine;

public class BloodstainSpawner
{
	private Transform bullet; 
	private Vector3 hitPoint;

    private RaycastHit hit;
	private UnitBase unit = null;

	private Quaternion rotation;
	private Transform bloodstains;
    private Transform bloodstains1 = null;

    public BloodstainSpawner(Transform bullet)
	{
		this.bullet = bullet;
	}

	public GameObject CreateBloodstains(UnitBase unit, Vector3 direction, Vector3 hitPosition, RaycastHit hit, Quaternion rotation)
	{
		hitPoint = hitPosition;
        this.hit = hit;

        this.unit = unit;

        // Places the effect 0.03 units out along the surface normal, facing into the surface; for
        // a normal of (0,1,0) it sits 0.03 above the hit point, looking down.
        bloodstains = Object.Instantiate(unit.unitHitEffect, hitPoint + hit.normal*0.03f, Quaternion.LookRotation(-hit.normal));
        if (unit.unitHitEffect1 != null)
        {
            bloodstains1 = Object.Instantiate(unit.unitHitEffect1, hitPoint + hit.normal * 0.03f, Quaternion.LookRotation(-hit.normal));
        }

		ParticleSystem particleSystem = bloodstains.GetComponent<ParticleSystem>();

		return bloodstains.gameObject;
	}

    public GameObject CreateBloodstains(Transform unitDeathEffect, Vector3 direction, Vector3 hitPosition)
    {
        hitPoint = hitPosition;
        bloodstains = Object.Instantiate(unitDeathEffect, hitPosition, Quaternion.identity);

        // unit stays null unless the first overload ran earlier on this spawner; if it did, the
        // secondary effect is placed using that earlier hit.
        if (unit != null && unit.unitHitEffect1 != null)
        {
            bloodstains1 = Object.Instantiate(unit.unitHitEffect1, hitPoint + hit.normal * 0.03f, Quaternion.LookRotation(-hit.normal));
        }

        ParticleSystem particleSystem = bloodstains.GetComponent<ParticleSystem>();

        return bloodstains.gameObject;
    }


    //----------------------------------------------------------
	
	public void AddVelocity(Vector3 velocity)
	{
		// If no creation call has run yet, bloodstains is null and this line throws.
		BloodstainVelocityController bloodstainVelocityController = bloodstains.GetComponent<BloodstainVelocityController>();
		
		if(bloodstainVelocityController != null)
		{
			bloodstainVelocityController.Velocity = velocity;
		}
		else
		{
			Debug.Log("no bloodstain velocity controller found!");
		}
	}
	
	//----------------------------------------------------------

	public void RemoveParent()
	{
		if(bloodstains != null)
		{
			bloodstains.parent = null;
		}
	}
}
