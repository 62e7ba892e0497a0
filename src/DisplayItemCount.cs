using UnityEngine;

/// <summary>
/// Counts the sprite font of its object up from 0 to Count over one second of real time,
/// then calls EnableAnimatedText.
/// </summary>
public class DisplayItemCount : MonoBehaviour
{
	const float CountDuration = 1f;

	private int count;
	private float elapsed = -1f;

	public int Count
	{
		get { return count; }
		set
		{
			count = value;
			elapsed = 0f;
		}
	}

	void Update()
	{
		if (elapsed < 0f)
			return;
		elapsed += Time.unscaledDeltaTime;
		GetComponent<exSpriteFont>().text = ((int)Mathf.Lerp(0f, count, elapsed / CountDuration)).ToString();
		if (elapsed >= CountDuration)
		{
			elapsed = -1f;
			EnableAnimatedText();
		}
	}

	/// <summary>
	/// Called once the count-up has ended.
	/// </summary>
	protected virtual void EnableAnimatedText()
	{
	}
}
