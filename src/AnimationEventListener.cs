using System;
using UnityEngine;

/// <summary>
/// Beside an Animator: its clips' animation events call TriggerEvent with a menu name, which is
/// passed on to the listeners.
/// </summary>
public class AnimationEventListener : MonoBehaviour
{
	public event Action<string> triggerEvent;

	/// <summary>Called by an animation event of the clip.</summary>
	public void TriggerEvent(string menuName)
	{
		if (triggerEvent != null) triggerEvent(menuName);
	}
}
