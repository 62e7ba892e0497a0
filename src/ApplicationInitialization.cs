using System;
using UnityEngine;
using Performance;

/// <summary>
/// The application's start-up: establishes the device's performance class (with the remote
/// performance settings), then tells the components that wait for it.
/// </summary>
public class ApplicationInitialization : MonoBehaviour
{
	public static bool IsInitialized { get; private set; }

	public static event Action InitializedEvent;

	void Awake()
	{
		DevicePerformance.Instance.InitPerformance();

		IsInitialized = true;
		if (InitializedEvent != null)
		{
			InitializedEvent();
		}
	}
}
