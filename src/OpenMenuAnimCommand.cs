/*
 * Plays an animator trigger when the button is pressed, then opens whichever menu the animation's
 * event listener names when it raises triggerEvent.
 */
using UnityEngine;

public class OpenMenuAnimCommand : ButtonCommand {
	
	public string triggerName;
	public Animator animator;
	AnimationEventListener anEvent;
	
	protected override void Awake(){
		base.Awake();
		anEvent = animator.GetComponent<AnimationEventListener>();
		anEvent.triggerEvent+=OpenMenu;
	}
	protected override void HandlePressed ( Button button )
	{
		base.HandlePressed( button );
		if(!canOpenMenu)
			return;
		// Cleared so repeated presses cannot re-fire the trigger.
		canOpenMenu = false;
		animator.SetTrigger(triggerName);
	
	}
	void OpenMenu(string menuName){
		MenuManager.Instance.OpenMenu( menuName , true);
	}
	protected override void OnDestroy(){
		base.OnDestroy();
		// Unsubscribes so the listener keeps no handler for a destroyed command.
		anEvent.triggerEvent-=OpenMenu;
	}
}
