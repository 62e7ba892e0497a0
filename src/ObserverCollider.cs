using UnityEngine;

/// <summary>
/// Beside a button: the button's collider takes taps only while this is enabled, so switching it
/// off makes the button deaf to input.
/// </summary>
public class ObserverCollider : MonoBehaviour
{
	void OnEnable()
	{
		GetComponent<Collider>().enabled = true;
	}

	void OnDisable()
	{
		GetComponent<Collider>().enabled = false;
	}
}
