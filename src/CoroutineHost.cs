using UnityEngine;

/// <summary>
/// Runs coroutines for classes that are not MonoBehaviours (PowerUp); created on first use, so its
/// coroutines end with the scene.
/// </summary>
public class CoroutineHost : MonoBehaviour
{
	private static CoroutineHost instance;

	public static CoroutineHost Instance
	{
		get
		{
			if (instance == null)
				instance = new GameObject("CoroutineHost").AddComponent<CoroutineHost>();
			return instance;
		}
	}
}
