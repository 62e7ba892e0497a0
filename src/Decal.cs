/*
 * Bullet-hole decal that, liveTime seconds after Start, fades its material alpha to zero over one
 * second and then destroys itself.
 */
using System.Collections;
using UnityEngine;
// Dynamically created bullet hole decal prefab
public class Decal : MonoBehaviour {

    public float liveTime = 10;

	// Use this for initialization
	void Start () {
        this.Invoke("Destroy", liveTime);
	}
	
    void Destroy()
    {
        StartCoroutine(Disapear());
    }

	public IEnumerator Disapear () {
		Color beginColor=GetComponent<Renderer>().material.color;
		Color endColor=beginColor;
		endColor.a=0f;
		
		float startTime=Time.time;
		while(Time.time-startTime<1f) {
            // Elapsed seconds act directly as the lerp factor: 0.5 s gives half alpha.
            GetComponent<Renderer>().material.color= Color.Lerp(beginColor,endColor,Time.time-startTime);
			yield return new WaitForEndOfFrame();
		}
		
		Destroy(gameObject);
    }
}
