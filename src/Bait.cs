/*
 * A lure that, once landed, sends up to three enemies in the ATTACKING or NONE state to its
 * position. It waits until all of them are within 5 units, then releases them through BaitEnded
 * after lifetime seconds. Set launches GRANATE baits from the gun's fire point.
 */
using UnityEngine;
using System.Collections.Generic;

public class Bait:Ammo {
	//Public
	public BaitType type=BaitType.MEAT;
	public float lifetime=5f;
	public bool onLand;
	public float landTime=float.MinValue;
	public List<UnitBase> unitsForThisBait;
	
	//Constants
	const float shotPower=1200f;
	//--------------
	
	void Awake() {
		unitsForThisBait = new List<UnitBase>();
	}
	
	public override void Set(Gun myGun) {
		base.Set(myGun);
		if(type==BaitType.GRANATE) {
			transform.position=myGun.firePoint.position;
			transform.rotation=myGun.firePoint.rotation;
			// The force is along the bait's local up, which after the copy above is the fire
			// point's up.
			GetComponent<Rigidbody>().AddForce(transform.up*shotPower);
		}
	}
	
	public void AddUnit(UnitBase unit) {
		unitsForThisBait.Add(unit);
	}
	
	public int GetMaxUnitsForThisBait() {
		return 3;
	}
	
	public int GetRemaningUnitsForThisBait() {
		// With the fixed cap of 3 and two units listed, this gives 1. It goes negative if AddUnit
		// pushed the list past the cap.
		return GetMaxUnitsForThisBait()-unitsForThisBait.Count;
	}
	
	protected virtual void OnLand() {
		Debug.Log("landed bait");
		onLand=true;
		foreach(var unit in Spawner.instance.enemies) {
			// The cap is checked before each candidate, so at most three units join here when the
			// list starts empty.
			if(GetRemaningUnitsForThisBait()<=0) {
				break;
			}
			Debug.Log(unit);
			if(unit.aiAction==AIAction.ATTACKING || unit.aiAction==AIAction.NONE) {
				unit.GoToBait(transform.position,10);
				unitsForThisBait.Add(unit);
			}
		}
	}
	
	public virtual void Update() {
		if(!onLand) {
			return;
		}
		// landTime keeps float.MinValue until every lured unit is within 5 units, and the lifetime
		// countdown starts only after that.
		if(landTime!=float.MinValue) {
			if(landTime+lifetime<Time.time) {
				End();
			}
		}
		else {
			foreach(UnitBase unit in unitsForThisBait) {
				if(Vector3.Distance(unit.transform.position,transform.position)>5) {
					return;
				}
			}
			Debug.Log("LandTime");
			landTime=Time.time;
		}
	}
	
	protected virtual void End() {
		Debug.Log("end bait.");
		// Iterates over a copy, because removing from the list being enumerated would throw.
		foreach(UnitBase unit in new List<UnitBase>(unitsForThisBait)) {
            unitsForThisBait.Remove(unit);
			unit.BaitEnded(transform.position);
		}
		onLand=false;
    }

    public void OnDestroy()
    {
    }
}
