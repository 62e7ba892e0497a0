using UnityEngine;

/// <summary>
/// On a gun: while the player's view shakes, the gun jitters around the rest position it moved to
/// last (CurrentPosition, set by Gun), and settles there when the shake ends.
/// </summary>
public class WeaponShake : MonoBehaviour
{
	public static Vector3 CurrentPosition;

	/// <summary>
	/// Distance jittered per degree of view shake.
	/// </summary>
	public float shakeAmount = 0.005f;

	private bool shaking;

	private void LateUpdate()
	{
		float shake = CameraLook.instance.CurrentShake();
		if (shake > 0f)
		{
			transform.localPosition = CurrentPosition + Random.insideUnitSphere * shake * shakeAmount;
			shaking = true;
		}
		else if (shaking)
		{
			transform.localPosition = CurrentPosition;
			shaking = false;
		}
	}
}
