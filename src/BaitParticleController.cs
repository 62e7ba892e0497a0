/*
 * Finds a child named BaitSource once at start and switches off the particle system's emission
 * whenever Emit is false.
 */
using UnityEngine;

[RequireComponent(typeof(ParticleSystem))]
public class BaitParticleController : MonoBehaviour {

	private GameObject baitSource;
	
	private bool emit = true;
	
	public GameObject BaitSource 
	{ 
		get{ return baitSource; } 
	}
	
	public bool Emit
	{
		get{return emit;}
		set{emit = value;}
	}
	
	// Use this for initialization
	void Start () 
	{
		if(transform.FindChild("BaitSource") != null)
		{
			baitSource = transform.FindChild("BaitSource").gameObject;
		}
	}

	void LateUpdate ()
	{
		// This only turns emission off; nothing in this class turns it back on.
		if (!emit) 
		{
			GetComponent<ParticleSystem>().enableEmission = false;
		}
	}
}
