/*
 * Applies a one-off velocity to every live particle: setting Velocity raises a flag, and the next
 * LateUpdate overwrites each particle's velocity and clears the flag.
 */
using UnityEngine;

public class BloodstainVelocityController : MonoBehaviour 
{	
	Vector3 velocity;
	bool setVelocity;
	
	//----------------------------------------------------------
	
	public Vector3 Velocity
	{
		get { return velocity; }
		set 
		{ 
			velocity = value;
			setVelocity = true;
		}
	}
	
	//----------------------------------------------------------
	
	// Use this for initialization
	void Start () 
	{	
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	void LateUpdate()
	{
		if(setVelocity)
		{
			ParticleSystem.Particle[] particles;
			// The array has one slot more than the current count; GetParticles returns how many it
			// filled, and only those are written back.
			particles = new ParticleSystem.Particle[GetComponent<ParticleSystem>().particleCount + 1];
			int numParticlesAlive = GetComponent<ParticleSystem>().GetParticles(particles);
			
			for (int i = 0; i < numParticlesAlive; i++) 
			{
				particles[i].velocity = velocity;
			}
			
			GetComponent<ParticleSystem>().SetParticles(particles, numParticlesAlive);			
			setVelocity = false;
		}
	}
}
