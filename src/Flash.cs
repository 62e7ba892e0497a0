using UnityEngine;

/// <summary>
/// A gun's muzzle flash at its fire point: its renderers and lights light up for a shot, scaled by
/// the gun's flashScale, and go out after flashTime.
/// </summary>
public class Flash : MonoBehaviour
{
	public float flashTime = 0.05f;

	private void Awake()
	{
		FireEnd();
	}

	public void Fire(Gun gun)
	{
		transform.localScale = Vector3.one * gun.flashScale;
		SetLit(true);
		CancelInvoke("FireEnd");
		Invoke("FireEnd", flashTime);
	}

	public void FireEnd()
	{
		CancelInvoke("FireEnd");
		SetLit(false);
	}

	private void SetLit(bool lit)
	{
		foreach (Renderer renderer in GetComponentsInChildren<Renderer>(true))
		{
			renderer.enabled = lit;
		}
		foreach (Light light in GetComponentsInChildren<Light>(true))
		{
			light.enabled = lit;
		}
	}
}
