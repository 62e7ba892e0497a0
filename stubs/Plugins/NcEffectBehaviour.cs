// Stand-in for the FX plug-in's NcEffectBehaviour, the base of its effect components: a change of
// effect speed is handed to every effect component under an object.
using UnityEngine;

public class NcEffectBehaviour : MonoBehaviour
{
	/// <summary>Tells every NcEffectBehaviour on the object and its children, active or not, of the
	/// new speed rate at runtime.</summary>
	public static void AdjustSpeedRuntime(GameObject target, float fSpeedRate)
	{
		foreach (NcEffectBehaviour effect in target.GetComponentsInChildren<NcEffectBehaviour>(true))
			effect.OnUpdateEffectSpeed(fSpeedRate, true);
	}

	/// <summary>What a component adjusts when the effect speed changes; the base has nothing to
	/// adjust.</summary>
	public virtual void OnUpdateEffectSpeed(float fSpeedRate, bool bRuntime)
	{
	}
}
