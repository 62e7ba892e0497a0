using UnityEngine;

/// <summary>
/// Beside a Button: plays its sound when the button is released.
/// </summary>
public class ButtonSound : MonoBehaviour
{
	public Sound sound;

	void Start()
	{
		GetComponent<Button>().ButtonUp += HandleButtonUp;
	}

	void OnDestroy()
	{
		Button button = GetComponent<Button>();
		if (button != null) button.ButtonUp -= HandleButtonUp;
	}

	void HandleButtonUp(Button button)
	{
		AudioManager.Instance.Play(sound);
	}
}
