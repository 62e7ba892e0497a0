using UnityEngine;

/// <summary>
/// The world bounds of an object: those of the colliders on it and its children.
/// </summary>
public class BoundsObject : MonoBehaviour
{
	public Bounds Bounds
	{
		get
		{
			Bounds bounds = new Bounds(transform.position, Vector3.zero);
			foreach (Collider part in GetComponentsInChildren<Collider>())
			{
				bounds.Encapsulate(part.bounds);
			}
			return bounds;
		}
	}
}
