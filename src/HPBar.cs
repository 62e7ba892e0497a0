using UnityEngine;

/// <summary>
/// The player's health bar: the bar is scaled along x by the health left (0..1) and tinted (green
/// while poisoned).
/// </summary>
public class HPBar : MonoBehaviour
{
	public Transform bar;

	public exSprite barSprite;

	private float fullWidth;

	private void Awake()
	{
		fullWidth = bar.localScale.x;
	}

	public void SetValue(float value)
	{
		Vector3 scale = bar.localScale;
		scale.x = fullWidth * Mathf.Clamp01(value);
		bar.localScale = scale;
	}

	public void ChangeColor(Color color)
	{
		barSprite.color = color;
	}
}
