using System;
using UnityEngine;

/// <summary>
/// On the object the cinematics animate: the end of a clip (its animation event, or skipping it with
/// the back key) calls animationEnd, which tells the listeners.
/// </summary>
public class AnimationEventReciver : MonoBehaviour
{
	public static AnimationEventReciver Instance;

	public event Action animationEndEvent;

	void Awake()
	{
		Instance = this;
	}

	public void animationEnd()
	{
		if (animationEndEvent != null) animationEndEvent();
	}
}
