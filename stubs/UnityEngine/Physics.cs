// Stand-in for the Unity engine's physics, plain: colliders have world bounds that follow their
// transform; raycasts and overlap tests run against the enabled colliders of active objects (a ray
// does not hit a collider that holds its origin); a non-kinematic Rigidbody integrates velocity and
// gravity each fixed step; when two colliders start or stop overlapping, the collision or trigger
// messages go to both. There is no solver.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ForceMode
	{
		Force = 0,
		Impulse = 1,
		VelocityChange = 2,
		Acceleration = 5
	}

	[Flags]
	public enum RigidbodyConstraints
	{
		None = 0,
		FreezePositionX = 2,
		FreezePositionY = 4,
		FreezePositionZ = 8,
		FreezeRotationX = 16,
		FreezeRotationY = 32,
		FreezeRotationZ = 64,
		FreezePosition = 14,
		FreezeRotation = 112,
		FreezeAll = 126
	}

	public struct LayerMask
	{
		/// <summary>The project's layer table (UtilsDeadForest fixes Ground at 12 and Unit at 14).</summary>
		static readonly string[] layers = new string[32];

		static LayerMask()
		{
			layers[0] = "Default";
			layers[1] = "TransparentFX";
			layers[2] = "Ignore Raycast";
			layers[4] = "Water";
			layers[5] = "UI";
			layers[8] = "BodyCollider";
			layers[9] = "Obstacle";
			layers[10] = "EnemyDriveControl";
			layers[11] = "HeadCollider";
			layers[12] = "Ground";
			layers[13] = "EnemyCar";
			layers[14] = "Unit";
		}

		public static int NameToLayer(string layerName)
		{
			return Array.IndexOf(layers, layerName);
		}
	}

	public struct RaycastHit
	{
		public Vector3 point { get; set; }
		public Vector3 normal { get; set; }
		public float distance { get; set; }
		public Collider collider { get; set; }
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public class Collision
	{
		public Collider collider { get; internal set; }
		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public class Collider : Component
	{
		bool enabledState = true;
		public bool isTrigger;

		public bool enabled
		{
			get { return enabledState; }
			set { enabledState = value; }
		}

		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
				{
					Rigidbody r = t.GetComponent<Rigidbody>();
					if (r != null) return r;
				}
				return null;
			}
		}

		/// <summary>Axis-aligned world box of the collider.</summary>
		public virtual Bounds bounds
		{
			get { return BoxBounds(Vector3.zero, Vector3.one); }
		}

		protected Bounds BoxBounds(Vector3 center, Vector3 size)
		{
			Transform t = transform;
			Bounds b = new Bounds(t.TransformPoint(center), Vector3.zero);
			for (int i = 0; i < 8; i++)
			{
				Vector3 corner = center + Vector3.Scale(size * 0.5f, new Vector3((i & 1) == 0 ? -1 : 1, (i & 2) == 0 ? -1 : 1, (i & 4) == 0 ? -1 : 1));
				b.Encapsulate(t.TransformPoint(corner));
			}
			return b;
		}

		internal virtual bool Raycast(Ray ray, float maxDistance, out RaycastHit hit)
		{
			hit = new RaycastHit();
			// The ray is tested against the world-aligned box around the collider, so a rotated
			// box, a capsule or a mesh is hit at its axis-aligned bounds. Unity tests the
			// collider's real shape.
			Bounds b = bounds;
			float d;
			// as in the engine, a collider that holds the ray's origin is not hit
			if (b.Contains(ray.origin) || !b.IntersectRay(ray, out d) || d > maxDistance) return false;
			Vector3 p = ray.GetPoint(d);
			Vector3 local = p - b.center;
			Vector3 e = b.extents;
			Vector3 n = Vector3.zero;
			float best = float.MaxValue;
			for (int i = 0; i < 3; i++)
			{
				float gap = e[i] - Math.Abs(local[i]);
				if (gap < best) { best = gap; n = Vector3.zero; n[i] = Math.Sign(local[i]); }
			}
			hit = new RaycastHit { point = p, normal = n, distance = d, collider = this };
			return true;
		}

		internal virtual bool Touches(Vector3 center, float radius)
		{
			// Overlap tests use the same axis-aligned box, where Unity uses the collider's true
			// shape.
			return (bounds.ClosestPoint(center) - center).sqrMagnitude <= radius * radius;
		}
	}

	/// <summary>A 2D collider: only its enabled state is kept; it takes part in no 3D test.</summary>
	public class Collider2D : Behaviour
	{
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		public override Bounds bounds
		{
			get { return BoxBounds(center, size); }
		}
	}

	public class SphereCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;

		Vector3 WorldCenter { get { return transform.TransformPoint(center); } }

		float WorldRadius
		{
			get
			{
				Vector3 s = transform.lossyScale;
				return radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
			}
		}

		public override Bounds bounds
		{
			get { return new Bounds(WorldCenter, Vector3.one * WorldRadius * 2f); }
		}

		internal override bool Raycast(Ray ray, float maxDistance, out RaycastHit hit)
		{
			hit = new RaycastHit();
			Vector3 c = WorldCenter;
			float r = WorldRadius;
			Vector3 oc = ray.origin - c;
			float b = Vector3.Dot(oc, ray.direction);
			float disc = b * b - (oc.sqrMagnitude - r * r);
			if (disc < 0f) return false;
			// behind the origin, or around it: not hit
			float d = -b - (float)Math.Sqrt(disc);
			if (d < 0f || d > maxDistance) return false;
			Vector3 p = ray.GetPoint(d);
			hit = new RaycastHit { point = p, normal = (p - c).normalized, distance = d, collider = this };
			return true;
		}

		internal override bool Touches(Vector3 point, float r)
		{
			return Vector3.Distance(point, WorldCenter) <= r + WorldRadius;
		}
	}

	public class CapsuleCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
		public float height = 2f;
		public int direction = 1;

		public override Bounds bounds
		{
			get
			{
				Vector3 size = Vector3.one * radius * 2f;
				size[direction] = Math.Max(height, radius * 2f);
				return BoxBounds(center, size);
			}
		}
	}

	public class MeshCollider : Collider
	{
		public Mesh sharedMesh;

		public override Bounds bounds
		{
			get
			{
				if (sharedMesh == null) return base.bounds;
				Bounds local = sharedMesh.bounds;
				return BoxBounds(local.center, local.size);
			}
		}
	}

	public class CharacterController : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
		public float height = 2f;

		public override Bounds bounds
		{
			get { return BoxBounds(center, new Vector3(radius * 2f, Math.Max(height, radius * 2f), radius * 2f)); }
		}

		public Vector3 velocity { get; private set; }

		/// <summary>Moves the transform by the motion (no obstacles are swept).</summary>
		public void Move(Vector3 motion)
		{
			transform.position += motion;
			velocity = Time.deltaTime > 0f ? motion / Time.deltaTime : Vector3.zero;
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1f;
		public bool useGravity = true;
		public bool isKinematic;
		public RigidbodyConstraints constraints;

		public void AddForce(Vector3 force)
		{
			AddForce(force, ForceMode.Force);
		}

		public void AddForce(Vector3 force, ForceMode mode)
		{
			switch (mode)
			{
				case ForceMode.Force: velocity += force / mass * Time.fixedDeltaTime; break;
				case ForceMode.Acceleration: velocity += force * Time.fixedDeltaTime; break;
				case ForceMode.Impulse: velocity += force / mass; break;
				case ForceMode.VelocityChange: velocity += force; break;
			}
		}

		public void AddForceAtPosition(Vector3 force, Vector3 position)
		{
			// The position is ignored, so the force changes velocity only and never spins the
			// body. Unity also adds torque when the point is off the centre of mass.
			AddForce(force, ForceMode.Force);
		}

		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier, ForceMode mode)
		{
			// Distance is measured from the transform's position, and upwardsModifier is added to
			// the push direction. Unity measures to the body's collider and lowers the explosion
			// centre by upwardsModifier.
			Vector3 dir = transform.position - explosionPosition;
			float dist = dir.magnitude;
			if (explosionRadius > 0f && dist > explosionRadius) return;
			float falloff = explosionRadius > 0f ? 1f - dist / explosionRadius : 1f;
			Vector3 push = (dist > 0f ? dir / dist : Vector3.up) + Vector3.up * upwardsModifier;
			AddForce(push.normalized * explosionForce * falloff, mode);
		}

		internal void Integrate(float dt)
		{
			if (isKinematic) return;
			if (useGravity) velocity += Physics.gravity * dt;
			Vector3 step = velocity * dt;
			if ((constraints & RigidbodyConstraints.FreezePositionX) != 0) step.x = 0f;
			if ((constraints & RigidbodyConstraints.FreezePositionY) != 0) step.y = 0f;
			if ((constraints & RigidbodyConstraints.FreezePositionZ) != 0) step.z = 0f;
			transform.position += step;
		}
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);
		public const int DefaultRaycastLayers = ~4;
		static readonly HashSet<long> touching = new HashSet<long>();
		static readonly Dictionary<long, Collider[]> pairs = new Dictionary<long, Collider[]>();

		internal static void ResetAll()
		{
			touching.Clear();
			pairs.Clear();
			gravity = new Vector3(0f, -9.81f, 0f);
		}

		internal static void Forget(GameObject go)
		{
			foreach (KeyValuePair<long, Collider[]> p in new List<KeyValuePair<long, Collider[]>>(pairs))
				if (p.Value[0].gameObject == go || p.Value[1].gameObject == go || p.Value[0].destroyed || p.Value[1].destroyed)
				{
					pairs.Remove(p.Key);
					touching.Remove(p.Key);
				}
		}

		static List<Collider> Colliders(int layerMask, bool includeTriggers)
		{
			List<Collider> list = new List<Collider>();
			foreach (Object o in Runtime.SceneObjects(typeof(Collider), false))
			{
				Collider c = (Collider)o;
				if (!c.enabled || (layerMask & (1 << c.gameObject.layer)) == 0) continue;
				if (c.isTrigger && !includeTriggers) continue;
				list.Add(c);
			}
			return list;
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			return Raycast(ray, out hitInfo, float.PositiveInfinity, DefaultRaycastLayers);
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			return Raycast(ray, out hitInfo, maxDistance, DefaultRaycastLayers);
		}

		/// <summary>The nearest hit along the ray within the distance, on the masked layers.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			RaycastHit[] hits = RaycastAll(ray, maxDistance, layerMask);
			hitInfo = hits.Length > 0 ? hits[0] : new RaycastHit();
			return hits.Length > 0;
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			return Raycast(new Ray(origin, direction), out hitInfo, maxDistance, layerMask);
		}

		public static RaycastHit[] RaycastAll(Ray ray)
		{
			return RaycastAll(ray, float.PositiveInfinity, DefaultRaycastLayers);
		}

		/// <summary>Every hit along the ray, nearest first.</summary>
		public static RaycastHit[] RaycastAll(Ray ray, float maxDistance, int layerMask)
		{
			List<RaycastHit> hits = new List<RaycastHit>();
			foreach (Collider c in Colliders(layerMask, true))
			{
				RaycastHit hit;
				if (c.Raycast(ray, maxDistance, out hit)) hits.Add(hit);
			}
			hits.Sort((a, b) => a.distance.CompareTo(b.distance));
			return hits.ToArray();
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius)
		{
			return OverlapSphere(position, radius, ~0);
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask)
		{
			List<Collider> found = new List<Collider>();
			foreach (Collider c in Colliders(layerMask, true))
				if (c.Touches(position, radius)) found.Add(c);
			return found.ToArray();
		}

		static bool Moves(Collider c, Rigidbody body)
		{
			return c is CharacterController || body != null;
		}

		/// <summary>One fixed step: bodies move, then contacts that began or ended send their messages.</summary>
		internal static void Simulate(float dt)
		{
			foreach (Object o in Runtime.SceneObjects(typeof(Rigidbody), false))
				((Rigidbody)o).Integrate(dt);

			List<Collider> all = Colliders(~0, true);
			// each collider's box and body once per step: both walk the hierarchy
			Bounds[] boxes = new Bounds[all.Count];
			Rigidbody[] bodies = new Rigidbody[all.Count];
			for (int i = 0; i < all.Count; i++)
			{
				boxes[i] = all[i].bounds;
				bodies[i] = all[i].attachedRigidbody;
			}
			HashSet<long> now = new HashSet<long>();
			for (int i = 0; i < all.Count; i++)
			{
				Collider a = all[i];
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider b = all[j];
					// A pair counts when either side has a CharacterController or any Rigidbody,
					// kinematic or not. Unity sends collision messages only when a non-kinematic
					// body is involved.
					if (!Moves(a, bodies[i]) && !Moves(b, bodies[j])) continue;
					if (bodies[i] != null && bodies[i] == bodies[j]) continue;
					if (!boxes[i].Intersects(boxes[j])) continue;
					long key = Key(a, b);
					now.Add(key);
					pairs[key] = new[] { a, b };
				}
			}
			foreach (long key in now)
			{
				Collider[] p = pairs[key];
				bool trigger = p[0].isTrigger || p[1].isTrigger;
				// Only trigger pairs get a Stay message, so OnCollisionStay is never sent. Unity
				// sends it on each step that a collision lasts.
				if (!touching.Contains(key)) Contact(p[0], p[1], trigger ? "OnTriggerEnter" : "OnCollisionEnter");
				else if (trigger) Contact(p[0], p[1], "OnTriggerStay");
			}
			foreach (long key in touching)
			{
				if (now.Contains(key)) continue;
				Collider[] p;
				if (!pairs.TryGetValue(key, out p)) continue;
				pairs.Remove(key);
				if (p[0].destroyed || p[1].destroyed) continue;
				Contact(p[0], p[1], p[0].isTrigger || p[1].isTrigger ? "OnTriggerExit" : "OnCollisionExit");
			}
			touching.Clear();
			touching.UnionWith(now);
		}

		static long Key(Collider a, Collider b)
		{
			int x = Math.Min(a.instanceId, b.instanceId), y = Math.Max(a.instanceId, b.instanceId);
			return ((long)x << 32) | (uint)y;
		}

		static void Contact(Collider a, Collider b, string message)
		{
			Send(a, b, message);
			if (!a.destroyed && !b.destroyed) Send(b, a, message);
		}

		static void Send(Collider self, Collider other, string message)
		{
			GameObject target = self.attachedRigidbody != null ? self.attachedRigidbody.gameObject : self.gameObject;
			object arg = other;
			if (message.StartsWith("OnCollision"))
				arg = new Collision { collider = other };
			Runtime.SendTo(self.gameObject, message, arg);
			if (target != self.gameObject) Runtime.SendTo(target, message, arg);
		}
	}
}
