using UnityEngine;

/// <summary>
/// The overlays that flash over the view when the player is hurt: a hit on the player, on the car,
/// or by poison. Each shows for showTime of game time.
/// </summary>
public class HitView : MonoBehaviour
{
	public static HitView instance;

	public GameObject hit;

	public GameObject hitCar;

	public GameObject hitToxic;

	public float showTime = 0.5f;

	private void Awake()
	{
		instance = this;
		HideAll();
	}

	public void GotHit()
	{
		Show(hit);
	}

	public void GotHitCar()
	{
		Show(hitCar);
	}

	public void GotHitToxic()
	{
		Show(hitToxic);
	}

	/// <summary>
	/// Hides every overlay now, also when time is stopped and the timed hide would never come.
	/// </summary>
	public void HideAllForce()
	{
		CancelInvoke("HideAll");
		HideAll();
	}

	private void Show(GameObject view)
	{
		view.SetActive(true);
		CancelInvoke("HideAll");
		Invoke("HideAll", showTime);
	}

	private void HideAll()
	{
		hit.SetActive(false);
		hitCar.SetActive(false);
		hitToxic.SetActive(false);
	}
}
