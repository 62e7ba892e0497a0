// Stand-in for the Unity engine's rendering types, as state holders: nothing is drawn. Camera does
// the real projection math (screen, viewport and world points, rays) for its field of view.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum CameraClearFlags
	{
		Skybox = 1,
		SolidColor = 2,
		Depth = 3,
		Nothing = 4
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public float nearClipPlane = 0.3f;
		public float farClipPlane = 1000f;
		public bool orthographic;
		public float orthographicSize = 5f;
		public CameraClearFlags clearFlags = CameraClearFlags.Skybox;

		/// <summary>The first enabled camera tagged "MainCamera".</summary>
		public static Camera main
		{
			get
			{
				foreach (Object o in Runtime.SceneObjects(typeof(Camera), false))
					if (((Camera)o).tag == "MainCamera") return (Camera)o;
				return null;
			}
		}

		public float aspect
		{
			get { return Screen.height == 0 ? 1f : (float)Screen.width / Screen.height; }
		}

		float HalfHeightAt(float distance)
		{
			return orthographic ? orthographicSize : distance * Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
		}

		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			float h = HalfHeightAt(position.z), w = h * aspect;
			Vector3 local = new Vector3((position.x * 2f - 1f) * w, (position.y * 2f - 1f) * h, position.z);
			return transform.position + transform.rotation * local;
		}

		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float h = HalfHeightAt(local.z), w = h * aspect;
			if (h == 0f) return new Vector3(0.5f, 0.5f, local.z);
			return new Vector3(local.x / w * 0.5f + 0.5f, local.y / h * 0.5f + 0.5f, local.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return ViewportToWorldPoint(new Vector3(position.x / Screen.width, position.y / Screen.height, position.z));
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 v = WorldToViewportPoint(position);
			return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z);
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 near = ScreenToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
			Vector3 far = ScreenToWorldPoint(new Vector3(position.x, position.y, nearClipPlane + 1f));
			return new Ray(near, far - near);
		}
	}

	public static class GeometryUtility
	{
		/// <summary>The six planes of the camera's view, normals inward.</summary>
		public static Plane[] CalculateFrustumPlanes(Camera camera)
		{
			// All four side planes pass through the camera's position, so for an orthographic
			// camera they slant outward. In Unity, an orthographic camera's side planes are
			// parallel.
			Vector3 p = camera.transform.position;
			Vector3 n0 = camera.ViewportToWorldPoint(new Vector3(0f, 0f, 1f)), n1 = camera.ViewportToWorldPoint(new Vector3(1f, 0f, 1f));
			Vector3 n2 = camera.ViewportToWorldPoint(new Vector3(1f, 1f, 1f)), n3 = camera.ViewportToWorldPoint(new Vector3(0f, 1f, 1f));
			Vector3 f = camera.transform.forward;
			return new[]
			{
				Through(p, n3, n0), Through(p, n1, n2), Through(p, n0, n1), Through(p, n2, n3),
				new Plane(f, p + f * camera.nearClipPlane), new Plane(-f, p + f * camera.farClipPlane)
			};
		}

		static Plane Through(Vector3 a, Vector3 b, Vector3 c)
		{
			return new Plane(Vector3.Cross(b - a, c - a), a);
		}

		/// <summary>True if the box is not wholly behind any plane.</summary>
		public static bool TestPlanesAABB(Plane[] planes, Bounds bounds)
		{
			foreach (Plane plane in planes)
			{
				Vector3 far = bounds.center;
				for (int i = 0; i < 3; i++) far[i] += plane.normal[i] >= 0f ? bounds.extents[i] : -bounds.extents[i];
				if (Vector3.Dot(plane.normal, far) + plane.distance < 0f) return false;
			}
			return true;
		}
	}

	public class Shader : Object
	{
		static readonly Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();

		public static Shader Find(string name)
		{
			Shader s;
			// An unknown name creates and caches a new shader here. Unity returns null when no
			// shader of that name exists.
			if (!shaders.TryGetValue(name, out s))
				shaders[name] = s = new Shader { name = name };
			return s;
		}
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public class Sprite : Object
	{
	}

	public class Material : Object
	{
		public Shader shader;
		public Texture mainTexture;
		readonly Dictionary<string, object> properties = new Dictionary<string, object>();

		Material()
		{
		}

		public Material(Shader shader)
		{
			this.shader = shader;
		}

		public Material(Material source)
		{
			shader = source.shader;
			mainTexture = source.mainTexture;
			properties = new Dictionary<string, object>(source.properties);
			name = source.name;
		}

		public Color color
		{
			get { return GetColor("_Color"); }
			set { SetColor("_Color", value); }
		}

		/// <summary>
		/// Properties live in a dictionary unrelated to the shader: _Color and _MainTex always
		/// count, as does any name set before. In Unity, the shader decides which properties exist.
		/// </summary>
		public bool HasProperty(string propertyName) { return properties.ContainsKey(propertyName) || propertyName == "_Color" || propertyName == "_MainTex"; }
		public void SetColor(string propertyName, Color value) { properties[propertyName] = value; }
		public Color GetColor(string propertyName) { object v; return properties.TryGetValue(propertyName, out v) ? (Color)v : Color.white; }
		public void SetFloat(string propertyName, float value) { properties[propertyName] = value; }
		public float GetFloat(string propertyName) { object v; return properties.TryGetValue(propertyName, out v) ? (float)v : 0f; }

		public void SetTexture(string propertyName, Texture value)
		{
			if (propertyName == "_MainTex") mainTexture = value;
			else properties[propertyName] = value;
		}
	}

	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
		public Vector3[] normals = new Vector3[0];
		public Color[] colors = new Color[0];
		/// <summary>
		/// A new mesh starts with a unit box here. In Unity an empty mesh has a zero-size box.
		/// </summary>
		public Bounds bounds = new Bounds(Vector3.zero, Vector3.one);

		public int vertexCount { get { return vertices.Length; } }

		public void RecalculateBounds()
		{
			if (vertices.Length == 0) return;
			Bounds b = new Bounds(vertices[0], Vector3.zero);
			foreach (Vector3 v in vertices) b.Encapsulate(v);
			bounds = b;
		}

		/// <summary>Without triangles the normals point away from the mesh's centre.</summary>
		public void RecalculateNormals()
		{
			normals = Array.ConvertAll(vertices, v => (v - bounds.center).normalized);
		}
	}

	public class MeshFilter : Component
	{
		public Mesh sharedMesh;
		bool instanced;

		/// <summary>This filter's own copy of its mesh, made on first use.</summary>
		public Mesh mesh
		{
			get
			{
				if (!instanced && sharedMesh != null)
				{
					// The copy shares the vertex, normal and colour arrays with the original, so
					// writing one element changes both meshes. Unity's mesh arrays are fresh
					// copies on each read.
					sharedMesh = new Mesh { name = sharedMesh.name, vertices = sharedMesh.vertices, normals = sharedMesh.normals, colors = sharedMesh.colors, bounds = sharedMesh.bounds };
					instanced = true;
				}
				return sharedMesh;
			}
			set { sharedMesh = value; instanced = true; }
		}
	}

	public class Renderer : Component
	{
		bool enabledState = true;
		Material[] shared = new Material[0];
		bool instanced;

		public bool enabled
		{
			get { return enabledState; }
			set { enabledState = value; }
		}

		public Material sharedMaterial
		{
			get { return shared.Length > 0 ? shared[0] : null; }
			set { shared = new[] { value }; instanced = false; }
		}

		public Material[] sharedMaterials
		{
			get { return shared; }
			set { shared = value; instanced = false; }
		}

		/// <summary>This renderer's own copy of its material, made on first use.</summary>
		public Material material
		{
			get
			{
				if (shared.Length == 0) shared = new[] { new Material((Shader)null) };
				if (!instanced)
				{
					shared = Array.ConvertAll(shared, m => m == null ? null : new Material(m));
					instanced = true;
				}
				return shared[0];
			}
			set { sharedMaterial = value; instanced = true; }
		}

		/// <summary>World box: the mesh's box where there is one, else a unit box at the transform.</summary>
		public Bounds bounds
		{
			get
			{
				MeshFilter f = GetComponent<MeshFilter>();
				Bounds local = f != null && f.sharedMesh != null ? f.sharedMesh.bounds : new Bounds(Vector3.zero, Vector3.one);
				Bounds b = new Bounds(transform.TransformPoint(local.center), Vector3.zero);
				for (int i = 0; i < 8; i++)
					b.Encapsulate(transform.TransformPoint(local.center + Vector3.Scale(local.extents, new Vector3((i & 1) == 0 ? -1 : 1, (i & 2) == 0 ? -1 : 1, (i & 4) == 0 ? -1 : 1))));
				return b;
			}
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class SkinnedMeshRenderer : Renderer
	{
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class Light : Behaviour
	{
		public float intensity = 1f;
		public Color color = Color.white;
	}

	public class Skybox : Behaviour
	{
		public Material material;
	}

	public class ParticleSystem : Component
	{
		public struct Particle
		{
			public Vector3 position { get; set; }
			public Vector3 velocity { get; set; }
		}

		readonly List<Particle> particles = new List<Particle>();
		bool playing;

		public bool enableEmission = true;

		public bool isPlaying { get { return playing; } }
		public int particleCount { get { return particles.Count; } }

		public void Play() { playing = true; }
		public void Stop() { playing = false; }

		public void Emit(int count)
		{
			// Emitted particles all sit at the transform with zero velocity and never move or
			// expire. Unity's particles follow the system's shape, speed and lifetime.
			for (int i = 0; i < count; i++)
				particles.Add(new Particle { position = transform.position });
		}

		public int GetParticles(Particle[] buffer)
		{
			int n = Math.Min(buffer.Length, particles.Count);
			particles.CopyTo(0, buffer, 0, n);
			return n;
		}

		public void SetParticles(Particle[] buffer, int size)
		{
			particles.Clear();
			for (int i = 0; i < size; i++) particles.Add(buffer[i]);
		}
	}
}
