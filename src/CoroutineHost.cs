using UnityEngine;

/// <summary>
/// Runs coroutines for classes that are not MonoBehaviours (PowerUp); created on first use and kept
/// across scene loads, as the PowerUp objects it serves are.
/// </summary>
public class CoroutineHost : MonoBehaviour
{
	private static CoroutineHost instance;

	public static CoroutineHost Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new GameObject("CoroutineHost").AddComponent<CoroutineHost>();
				DontDestroyOnLoad(instance.gameObject);
			}
			return instance;
		}
	}
}
