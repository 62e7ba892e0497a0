/*
 * Base for projectiles fired by a Gun. On Awake it records its creation time and schedules its own
 * destruction after lifeTime seconds. The first instance to wake fills the shared static layer
 * indices and the hit mask that subclasses use for raycasts. Set stores the firing gun, and
 * subclasses extend it through base.Set.
 */
using UnityEngine;
using System.Collections.Generic;

public class Ammo:MonoBehaviour {
	protected static int bodyLayer;
	protected static int groundLayer;
	protected static int obstacleLayer;
	protected static int unitLayer;
	protected static int headLayer=0; 
	protected static int hitLayerMask;
	protected static bool layersInitialized;
	
	//Prefeb
	public Transform hitGroundParticle;
	public Transform hitObjectParticle;
	public Decal hitDecal;
	public List<string> hitGroundSounds;
	public List<string> hitObjectSounds;
	
	private float lifeTime = 5f;
	protected float createTime;
	public bool rotateHitParticle = true;
	
	[HideInInspector]
	public Gun myGun;
	
	public virtual void Set(Gun myGun) {
		this.myGun=myGun;
	}
	
	public virtual void Awake() {
		createTime=Time.time;
		if(lifeTime>0f) {
			Destroy(gameObject,lifeTime);
		}
		if(!layersInitialized) {
			layersInitialized=true;
			headLayer=LayerMask.NameToLayer("HeadCollider");
			bodyLayer=LayerMask.NameToLayer("BodyCollider");
			groundLayer=LayerMask.NameToLayer("Ground");
			obstacleLayer=LayerMask.NameToLayer("Obstacle");
			unitLayer=LayerMask.NameToLayer("Unit");
			
			// One bit per layer index: layer 8, for example, adds 1<<8 = 256 to the mask.
			hitLayerMask=1<<unitLayer|1<<headLayer|1<<bodyLayer|1<<groundLayer|1<<obstacleLayer;
		}
	}
	
	public virtual void OnDestroy()
	{
		
	}
	
	public virtual void Start() {
		
	}
	
	public virtual void Update() {
		
	}
}
