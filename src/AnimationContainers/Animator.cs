using System.Collections;
using UnityEngine;

namespace AnimationContainers
{
	/// <summary>
	/// GUI tweens as coroutines on real time, so they run while the game is paused.
	/// </summary>
	public static class Animator
	{
		/// <summary>Moves the local position to the target over the time.</summary>
		public static IEnumerator MoveToRealTime(Transform target, Vector3 localPosition, float time)
		{
			Vector3 from = target.localPosition;
			return Lerp(time, t => target.localPosition = Vector3.Lerp(from, localPosition, t));
		}

		public static IEnumerator ScaleToRealTime(Transform target, Vector3 localScale, float time)
		{
			Vector3 from = target.localScale;
			return Lerp(time, t => target.localScale = Vector3.Lerp(from, localScale, t));
		}

		public static IEnumerator LerpExSpriteColorRealTime(exSprite sprite, Color from, Color to, float time)
		{
			return Lerp(time, t => sprite.color = Color.Lerp(from, to, t));
		}

		static IEnumerator Lerp(float time, System.Action<float> apply)
		{
			float start = Time.realtimeSinceStartup;
			while (Time.realtimeSinceStartup - start < time)
			{
				apply((Time.realtimeSinceStartup - start) / time);
				yield return null;
			}
			apply(1f);
		}
	}
}
