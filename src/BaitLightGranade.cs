/*
 * Bait2 variant with a light that stays hidden until landing, pulses while the lure runs and drops
 * to zero intensity once lifetime is used up.
 */
using UnityEngine;

public class BaitLightGranade : Bait2 {
    private Vector3 lurePosition;
    public Light baitLight;

    void Start() {
        baitLight.gameObject.SetActive(false);
    }

	public void FixedUpdate() {
        if(onLand) {
            baitLight.gameObject.SetActive(true);
            if (lifetime < 0)
            {
                End();
            }
            else if (Time.time > timeOfLastCall + timeBetweenCalls)
            {
                timeOfLastCall = Time.time;
                CallUnitsToBait(transform.position, lureRange);
            }
            lifetime -= Time.deltaTime;
        }	
	}

    public void Update()
    {
        if(onLand)
        {
            if (lifetime < 0)
            {
                baitLight.intensity = 0;
            }
            else
            {
                // The cosine of elapsed time over 0.5 keeps intensity between (-1+2)*1.5 = 1.5 and
                // (1+2)*1.5 = 4.5, with one cycle about every 3.14 seconds.
                baitLight.intensity = (Mathf.Cos((Time.time - landTime) / 0.5f) + 2) * 1.5f;
            }
        }
    }
}
