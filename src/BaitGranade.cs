/*
 * Bait2 variant whose public FixedUpdate repeats the base loop: it calls units every
 * timeBetweenCalls seconds and ends once lifetime drops below zero.
 */
using UnityEngine;
public class BaitGranade : Bait2 {
	private Vector3 lurePosition;

    public void FixedUpdate() {
        if(onLand) {
            if (lifetime < 0)
            {
                End();
            }
            else if (Time.time > timeOfLastCall + timeBetweenCalls)
            {
                timeOfLastCall = Time.time;
                CallUnitsToBait(transform.position, lureRange);
            }
        lifetime-=Time.deltaTime;
		}	
	}
}
