using System;
using UnityEngine;

/// <summary>
/// The screen dimmers, one per DimmLayer (dimmers is indexed by the layer): each fades in or out
/// over its animationTime.
/// </summary>
public class DimmManager : MonoBehaviour
{
	[Serializable]
	public class DimmerSlot
	{
		public DimmerTutorial dimmer;
	}

	public static DimmManager Instance;

	public DimmerSlot[] dimmers;

	protected virtual void Awake()
	{
		Instance = this;
	}

	public void EnableDimm(DimmLayer layer)
	{
		dimmers[(int)layer].dimmer.EnableDimm();
	}

	/// <summary>Dims at once, without fading.</summary>
	public void EnableDimmNow(DimmLayer layer)
	{
		dimmers[(int)layer].dimmer.animationTime = 0f;
		dimmers[(int)layer].dimmer.EnableDimm();
	}

	public void DisableDimm(DimmLayer layer)
	{
		dimmers[(int)layer].dimmer.DisableDimm();
	}
}
