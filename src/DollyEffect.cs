/*
 * Performs a dolly zoom. It records the frustum height at the target's distance once, then each
 * frame sets the field of view that keeps that height as the Vertical axis moves the camera
 * forward or back.
 */
using UnityEngine;

public class DollyEffect : MonoBehaviour 
{
	public Transform target;
	new Camera camera;
	private float initHeightAtDist;
	private bool dzEnabled = false;
	
	float FrustumHeightAtDistance(float distance) { 
	    return 2.0f * distance * Mathf.Tan(camera.fieldOfView * 0.5f * Mathf.Deg2Rad);
	}
	
	float FOVForHeightAndDistance(float height, float distance) {
	   // This inverts FrustumHeightAtDistance. A height of 11.55 gives 60 degrees at distance 10
	   // and about 32 degrees at distance 20.
	   return 2.0f * Mathf.Atan(height * 0.5f / distance) * Mathf.Rad2Deg;
	}
	
	void StartDZ() {
	    camera = gameObject.GetComponent<Camera>();
	    float dist = Vector3.Distance(transform.position, target.position);
	    initHeightAtDist = FrustumHeightAtDistance(dist);
	    dzEnabled = true;
	}
	
	void StopDZ() {
	    dzEnabled = false;
	}
	
	void Start() {	
	    StartDZ();
	}
	
	void Update() { 
	   if(dzEnabled) {
	       float currDist = Vector3.Distance(transform.position, target.position);
	       camera.fieldOfView = FOVForHeightAndDistance(initHeightAtDist, currDist);
	   }
	   transform.Translate(Input.GetAxis("Vertical") * Vector3.forward * Time.deltaTime * 5);
	}
	
}
