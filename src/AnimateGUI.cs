/*
 * Slides a GUI element into its resting local position from an offset along one axis after an
 * optional delay, and puts it back at that position whenever the game pauses.
 */
using UnityEngine;

public class AnimateGUI : MonoBehaviour
{
	public AnimationDirection direction = AnimationDirection.UP;
	public float distance = 1f;
	private Vector3 positionOrg;
	public float delay;
	void Start()
	{
		GUIEvents.eventPauseOn += HandleeventPauseOn;
		Vector3 direct = Vector3.zero;
		switch(direction)
		{
		case AnimationDirection.UP:
			direct = Vector3.up;
			break;
		case AnimationDirection.DOWN:
			direct = Vector3.down;
			break;
		case AnimationDirection.LEFT:
			direct = Vector3.left;
			break;
		case AnimationDirection.RIGHT:
			direct = Vector3.right;
			break;
		}
		// Captured before MoveFrom runs, so it holds the resting position the tween returns to;
		// e.g. RIGHT with distance 2 starts the slide at localPosition + (2,0,0).
		positionOrg = transform.localPosition;
		direct = direct * distance + transform.localPosition;
		iTween.MoveFrom(gameObject,iTween.Hash("islocal",true,"position",direct,"delay",delay));

	}

	/// <summary>
	/// Restores the saved resting position when pause turns on, even if the slide has not finished.
	/// </summary>
	private void HandleeventPauseOn ()
	{
		if (positionOrg != transform.localPosition)
			transform.localPosition = positionOrg;
	}

	private void OnDestroy()
	{
		GUIEvents.eventPauseOn -= HandleeventPauseOn;
	}
}
