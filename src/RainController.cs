/*
 * Turns rain on and off by activating or deactivating every direct child of its object. Awake
 * publishes the instance as a global.
 */
using UnityEngine;

public class RainController : MonoBehaviour
{
	public static RainController instance;

	public void Enable()
	{
		for (int i = 0; i < base.transform.childCount; i++)
		{
			base.transform.GetChild(i).gameObject.SetActive(true);
		}
	}

	public void Disable()
	{
		for (int i = 0; i < base.transform.childCount; i++)
		{
			base.transform.GetChild(i).gameObject.SetActive(false);
		}
	}

	private void Awake()
	{
		instance = this;
	}
}
