using UnityEngine;

/// <summary>
/// Every Unity message method here is empty, so it adds no behaviour.
/// </summary>
public class EffectScriptSample : NcEffectBehaviour
{
	void Awake() {

	}

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void FixedUpdate() {

	}

	// LateUpdate is called once per frame, after all objects are updated.
	public void LateUpdate () {
	
	}

	void OnDrawGizmos() {
	
	}
}
