/*
 * Shows the player's star total in a sprite-font label, refreshed on each LevelsCont stars-changed
 * event.
 */
using UnityEngine;

public class DisplayStars : MonoBehaviour {

	public exSpriteFont textStars;

	[HideInInspector]
	public static int prevNumberOfStars;

	[HideInInspector]
	public static bool starsChanged = false;


	void Awake()
	{		
		LevelsCont.eventStarsChanged += HandleeventStarsChanged;
	}

	void OnDestroy()
	{		
		LevelsCont.eventStarsChanged -= HandleeventStarsChanged;
	}

	void HandleeventStarsChanged (int obj)
	{
		ShowPanel();
	}

	void ShowPanel()
	{
		// While the static starsChanged flag is set, the saved earlier total is shown instead of
		// the live count.
		if (starsChanged) {
			textStars.text = prevNumberOfStars + string.Empty;
		} else {
			textStars.text = LevelsCont.Ins.NumberOfStars() + string.Empty;
		}	
	}
}
