using System;
using UnityEngine;

/// <summary>
/// A timed GUI animation: Play runs it forward and PlayReverse back over animationTime seconds of
/// real time (so it runs while the game is paused), then AnimationFinished is raised.
/// </summary>
public class GameObjectAnimation : MonoBehaviour
{
	public float animationTime = 0.3f;

	public event Action<GameObjectAnimation> AnimationFinished;

	private float progress;
	private int direction;

	public void Play()
	{
		direction = 1;
		progress = 0f;
	}

	public void PlayReverse()
	{
		direction = -1;
		progress = 1f;
	}

	void Update()
	{
		if (direction == 0) return;
		progress += direction * (animationTime > 0f ? Time.unscaledDeltaTime / animationTime : 1f);
		if (progress > 0f && progress < 1f) return;
		progress = Mathf.Clamp01(progress);
		direction = 0;
		if (AnimationFinished != null) AnimationFinished(this);
	}
}
