/*
 * Groups scene transforms under one element type so a level can switch all their game objects on
 * or off together.
 */
using System;
using UnityEngine;

[Serializable]
public class AdditionalLevelElement
{
	public AdditionalLevelElementType elementType;

	public Transform[] objects;

	public void Enable()
	{
		foreach (Transform transform in objects)
		{
			transform.gameObject.SetActive(true);
		}
	}

	public void Disable()
	{
		foreach (Transform transform in objects)
		{
			transform.gameObject.SetActive(false);
		}
	}
}
