using System;
using UnityEngine;

/// <summary>
/// A named group of scene objects that are switched on and off together.
/// </summary>
[Serializable]
public class AdditionalLevelElement
{
	public AdditionalLevelElementType elementType;

	public Transform[] objects;

	public void Enable()
	{
		Transform[] array = objects;
		foreach (Transform transform in array)
		{
			transform.gameObject.SetActive(true);
		}
	}

	public void Disable()
	{
		Transform[] array = objects;
		foreach (Transform transform in array)
		{
			transform.gameObject.SetActive(false);
		}
	}
}
