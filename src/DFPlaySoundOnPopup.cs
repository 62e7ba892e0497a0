/*
 * Plays a sound when its menu window opens, or when PlaySound is called directly. Awake caches the
 * sibling MenuWindow and, only if playOnStart is set, listens for MenuManager's menu-opened event.
 */
using UnityEngine;
using System;
public class DFPlaySoundOnPopup : MonoBehaviour {

	public string soundBaseGameElements;

	public bool playOnStart;

	public Sound sound = Sound.InfoPopUp;

	public MenuWindow menu;
	
	void Awake()
	{
		this.menu = base.GetComponent<MenuWindow>();
		if(playOnStart)
		{
			MenuManager.Instance.MenuOpened += HandleMenuOpened;
		}
	}

	public virtual void PlaySound()
	{
		// Any non-empty sound name wins; otherwise the enum sound is used if defined.
		if(SniperSoundController.instance!=null && !string.IsNullOrEmpty(this.soundBaseGameElements))
		{
			SniperSoundController.instance.PlaySound(this.soundBaseGameElements, string.Empty);
		}
		else if(AudioManager.Instance!=null && Enum.IsDefined(typeof(Sound), this.sound) )
		{
			AudioManager.Instance.Play(this.sound);
		}
		else
		{
			Debug.LogError("No sound to play");
		}
	}

	void HandleMenuOpened (MenuWindow openedMenu)
	{
		// Other menus opening raise the same event; this check limits playback to the window
		// cached in Awake.
		if(openedMenu == menu)
		{
			PlaySound();
		}
	}
}
