// Stand-in for the Unity engine's navigation, plain: there is no mesh; a NavMeshAgent walks its
// transform straight to its destination at its speed each frame, and NavMesh.SamplePosition
// returns the point it is given.

namespace UnityEngine
{
	public struct NavMeshHit
	{
		public Vector3 position { get; set; }
	}

	public class NavMeshPath
	{
		public Vector3[] corners = new Vector3[0];
	}

	public static class NavMesh
	{
		public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask)
		{
			// The given point is always returned as found, with true, whatever maxDistance and
			// areaMask are. Unity instead snaps to the nearest point on the baked mesh and returns
			// false when none lies within maxDistance.
			hit = new NavMeshHit { position = sourcePosition };
			return true;
		}

		public static int GetNavMeshLayerFromName(string layerName)
		{
			return layerName == "Walkable" ? 0 : layerName == "Not Walkable" ? 1 : layerName == "Jump" ? 2 : -1;
		}
	}

	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		public float stoppingDistance;
		public float height = 2f;
		public float baseOffset;
		public int avoidancePriority = 50;
		Vector3 target;
		bool pathSet;
		bool stopped;
		Vector3 currentVelocity;

		public Vector3 destination
		{
			get { return pathSet ? target : transform.position; }
			set { SetDestination(value); }
		}

		public bool SetDestination(Vector3 point)
		{
			target = point;
			pathSet = true;
			return true;
		}

		public bool hasPath { get { return pathSet; } }
		public Vector3 velocity { get { return currentVelocity; } }

		public float remainingDistance
		{
			get { return pathSet ? Vector3.Distance(transform.position, target) : 0f; }
		}

		public NavMeshPath path
		{
			get { return new NavMeshPath { corners = pathSet ? new[] { transform.position, target } : new Vector3[0] }; }
		}

		public void Stop() { stopped = true; currentVelocity = Vector3.zero; }
		public void Resume() { stopped = false; }

		internal void Walk(float deltaTime)
		{
			currentVelocity = Vector3.zero;
			if (!pathSet || stopped || speed <= 0f || deltaTime <= 0f) return;
			// The agent heads straight for the target at full speed with no acceleration, turning
			// or avoidance. Unity's agent instead follows a mesh path around obstacles.
			Vector3 to = target - transform.position;
			float left = to.magnitude;
			if (left <= Mathf.Max(stoppingDistance, 0.001f)) return;
			float step = Mathf.Min(speed * deltaTime, left);
			Vector3 dir = to / left;
			transform.position += dir * step;
			currentVelocity = dir * (step / deltaTime);
			Vector3 flat = new Vector3(dir.x, 0f, dir.z);
			if (flat.sqrMagnitude > 1e-6f) transform.rotation = Quaternion.LookRotation(flat);
		}
	}

	internal static class Navigation
	{
		internal static void Step(float deltaTime)
		{
			foreach (Object o in Runtime.SceneObjects(typeof(NavMeshAgent), false))
				((NavMeshAgent)o).Walk(deltaTime);
		}
	}
}
