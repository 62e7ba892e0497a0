/*
 * Unity button handlers: a base component finds a Button on itself or a child, listens for its
 * release, drops repeat releases while a tween-scale animation runs, then calls an overridable
 * HandlePressed. Subclasses show loading text and start survival, erase all PlayerPrefs, or fire
 * an animator trigger and go back a menu. A static flag is set true on every menu open.
 */
using UnityEngine;
using System.Collections;

public class ButtonCommand : MonoBehaviour
{
	public Button			 button;

	private float actionTime;


	/// <summary>
	/// Shared by all instances; this code only ever sets it true.
	/// </summary>
	public static bool canOpenMenu = true;

	// Use this for initialization
	protected virtual void Awake()
	{
		if (MenuManager.Instance != null)
			MenuManager.Instance.MenuOpened += HandleMenuOpened;

		if(button == null)
			button = GetComponent<Button>();

		if (button == null)
			button = GetComponentInChildren<Button>();

		// A Button must be found by now, from the field, this object or a child.
		button.ButtonUp += HandleButtonUp;
	}

	protected virtual void OnDestroy()
	{
		if (button != null)
		{
			button.ButtonUp -= HandleButtonUp;
		}

		if (MenuManager.Instance != null)
			MenuManager.Instance.MenuOpened -= HandleMenuOpened;
	}
	
	protected virtual void HandleButtonUp(Button button)
	{
		if (button.buttonAnimationType == ButtonAnimationType.TweenScale && button.gameObjectAnimation != null)
		{
			// Realtime ignores timeScale. With animationTime 0.3, releases at 10.0 and 10.2 run
			// once, as 0.2 is not over 0.3.
			if(Time.realtimeSinceStartup - actionTime > button.gameObjectAnimation.animationTime)
			{
				actionTime = Time.realtimeSinceStartup;
				HandlePressed(button);
			}
		}
		else
		{
			HandlePressed(button);
		}
	}

	protected virtual void HandlePressed(Button button)
	{
		
	}

	private void HandleMenuOpened(MenuWindow menu)
	{
		canOpenMenu = true;
	}
}

public class LoadTestSceneButtonCommand : ButtonCommand
{
	public string menuName;

	protected override void HandlePressed(Button button)
	{
		CreateLoadingText();
		base.HandlePressed(button);
		StartCoroutine("LoadLevelOnNextFrame");
	}

	void CreateLoadingText()
	{
		exSpriteFont spriteFont = transform.GetComponentInChildren<exSpriteFont>();
		spriteFont.text = "LOADING...";
	}

	IEnumerator LoadLevelOnNextFrame()
	{
		// Lets a frame end and a physics step pass after the loading text is set, before survival
		// starts.
		yield return new WaitForEndOfFrame();
		yield return new WaitForFixedUpdate();
		GUIEvents.OnStartSurvival(Survival.Ins.currentArea);
		yield return new WaitForEndOfFrame();
	}
}

public class ClearPrefsMenuCommand : ButtonCommand
{
	protected override void HandlePressed(Button button)
	{
		PlayerPrefs.DeleteAll();
	}
}

public class MenuBackAnimCommand : ButtonCommand
{
	public Animator animator;
	public string triggerName = "Menu";
	
	protected override void Awake()
	{
		base.Awake();

		var animListener = FindObjectOfType<AnimationEventListener>();
		if (animListener != null)
		{
			// Replaces any animator set in the inspector when a listener exists.
			animator = FindObjectOfType<AnimationEventListener>().GetComponent<Animator>();
		}
	}

	protected override void HandlePressed(Button button)
	{
		base.HandlePressed(button);

		if (animator != null)
		{
			animator.SetTrigger(triggerName);
		}
		
		// Subscribes for one menu open only; the handler unsubscribes itself on its first call.
		MenuManager.Instance.MenuOpened += HandleMenuOpened;
		MenuManager.Instance.GoBack();
	}
	
	void HandleMenuOpened(MenuWindow menu)
	{
		MenuManager.Instance.MenuOpened -= HandleMenuOpened;
		if (menu.name == "Play" && animator != null)
		{
			animator.ResetTrigger(triggerName);
		}
	}
}
