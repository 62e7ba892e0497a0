/*
 * Wraps a Unity NavMeshAgent to give it move orders and switch its speed. The constructor and
 * GoToPoint both snap a point to the nearest spot on the Walkable nav mesh layer and store it as
 * targetPoint. moving, pathComplete and the distance properties measure against that stored target
 * in the XZ plane. Speed changes all derive from the agent's speed at construction.
 */
using UnityEngine;

public class NavMeshAgentController {
	public bool debug = false;
    private Transform playerPosition;
    
    public NavMeshAgent agent;
    
    private float runToWalkSpeedModifier = 2f;
    
    private Vector3 targetPoint = Vector3.zero;
    /// <summary>
    /// Before any order, TimeSinceLastOrder is huge, so the two-second check in moving already
    /// passes.
    /// </summary>
    private float lastOrderTime = -float.MaxValue;
    
    private float baseSpeed = 6f;
    
    public NavMeshAgentController(NavMeshAgent agent) {
        this.agent = agent;
        NavMeshHit hit;
        // Samples within 1000 units of the agent's raised position; on a miss targetPoint stays
        // Vector3.zero.
        if(NavMesh.SamplePosition(agent.transform.position + (Vector3.up*agent.baseOffset), out hit, 1000f, 1<<NavMesh.GetNavMeshLayerFromName("Walkable"))) {
            targetPoint = hit.position;
        }
        else {
            Debug.Log("NOT ON NAV MESH");
        }
        // Run restores this value, and Walk divides it.
        baseSpeed = agent.speed;
    }
    
    
	void Awake () {
		playerPosition = Camera.main.transform;
	}
    void Start () {
		
	}
	
	/// <summary>
	/// Must be called by the owner; draws each path segment in red, nothing with fewer than two
	/// corners.
	/// </summary>
	public void Update () {
		NavMeshPath path = agent.path;
		for(int i=0;i<path.corners.Length-1;i++) {
			Debug.DrawLine(path.corners[i], path.corners[i+1], Color.red);
		}
	}
	
	public Transform PlayerPosition {
		// Not a MonoBehaviour, so the engine never calls Awake; it runs on the first use.
		get { if (playerPosition == null) Awake(); return playerPosition; }
	}
	
	public float RunToWalkSpeedModifier {
		get { return runToWalkSpeedModifier; }
		set { runToWalkSpeedModifier = value; }
	}
	
	public bool moving {
        get {
			// Example: 0.3 units from target one second after an order, with nonzero velocity,
			// still counts as moving.
			if((remainingDistance < 0.5f && TimeSinceLastOrder() > 2 ) || agent.velocity == Vector3.zero) {
				return false;
			}
			return true;
        }
    }
    public bool pathComplete() {
		// Compares stoppingDistance with the 2D distance to targetPoint, not the agent's own
		// remainingDistance.
		return !(agent.hasPath) || agent.stoppingDistance > remainingDistance;
	}
    public float remainingDistance {
        get {
            return remainingDistance2D;
        }
    }
    public float remainingDistance2D {
        get {
			Vector2 pos1 = new Vector2(agent.transform.position.x, agent.transform.position.z);
			Vector2 pos2 = new Vector2(targetPoint.x, targetPoint.z);
            // The Vector2 values widen to Vector3 with z zero, so this is XZ distance: agent
            // (0,5,0) to target (3,0,4) gives 5.
            return Vector3.Distance(pos1, pos2);
        }
    }
    
    public float moveAnimSpeed {
        get {
            return agent.speed;
        }
    }
    
    public float distanceFromPlayer {
        get {
            // Reads Camera.main directly rather than the cached PlayerPosition.
            return GetDistanceFromPoint2D(Camera.main.transform.position);
        }
    }
    public float GetDistanceFromPoint2D(Vector3 point) {
        Vector2 position = new Vector2(agent.transform.position.x, agent.transform.position.z);
        Vector2 pointPosition = new Vector2(point.x, point.z);
        return Vector3.Distance(position, pointPosition);
    }
    
    public float height {
        get { return agent.height; }
        set { agent.height = value; }
    }
    
	public float TimeSinceLastOrder() {
		return Time.time - lastOrderTime;
	}
	
    
    public void GoToPoint(Vector3 point) {
        if(agent.enabled) {
            NavMeshHit hit;
            if(NavMesh.SamplePosition(point, out hit, 1000f, 1<<NavMesh.GetNavMeshLayerFromName("Walkable"))) {
                targetPoint = hit.position;
                agent.SetDestination(targetPoint);
                // The order time changes only when sampling succeeds.
                lastOrderTime = Time.time;
            }
            else {
                Debug.Log("No nav mesh hit");
            }
        }
    }

    public void Run() {
        agent.speed = baseSpeed;
    }
    public void Walk() {
        if(agent.enabled) {
			// With the defaults this is 6 / 2 = 3.
			agent.speed = baseSpeed/runToWalkSpeedModifier;
        }
    }
    public void Idle() {
		// Unlike Halt, this runs even while the agent is disabled.
		agent.speed = 0;
    }
    public void RunSlow(float runSpeed) {
        if(agent.enabled) {
            agent.speed = runSpeed;
        }
    }
    public void Stop() {
        if(agent.enabled) {
            // Stop and Resume use the agent's own pause rather than changing speed.
            agent.Stop();
        }
    }
    public void Halt() {
		if(agent.enabled) {
            agent.speed = 0;
        }
    }
    public void Resume() {
        if(agent.enabled) {
            agent.Resume();
        }
    }

    public void EnableAgent() {
        agent.enabled = true;
    }
    public void DisableAgent() {
        agent.enabled = false;
    }
}
