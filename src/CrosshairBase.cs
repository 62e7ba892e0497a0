using UnityEngine;

/// <summary>
/// A crosshair on the HUD. The gun shows the one of its zoom level and widens it by its spread.
/// </summary>
public class CrosshairBase : MonoBehaviour
{
	/// <summary>
	/// Growth of the crosshair per unit of spread: spread 0.1 with 10 draws it twice as large.
	/// </summary>
	public float spreadScale = 10f;

	private Vector3 baseScale;

	private void Awake()
	{
		baseScale = transform.localScale;
	}

	public void Show()
	{
		gameObject.SetActive(true);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}

	public void SetSpread(float spread)
	{
		transform.localScale = baseScale * (1f + spread * spreadScale);
	}
}
