using UnityEngine;

/// <summary>
/// A menu screen under the MenuManager, known by its GameObject's name. Opening activates it and
/// sends ShowPanel into it; closing sends HidePanel and deactivates it. With a GameObjectAnimation
/// on it, an animated open or close lasts that animation.
/// </summary>
public class MenuWindow : MonoBehaviour
{
	public enum MenuState
	{
		Open,
		Opening,
		Closed,
		Closing
	}

	public MenuWindowType windowType;

	private MenuState state = MenuState.Closed;

	public MenuState CurrentMenuState
	{
		get { return state; }
	}

	public void OpenImmediate()
	{
		MenuManager.Instance.OpenMenu(this, false);
	}

	internal void Show(bool animated)
	{
		state = MenuState.Opening;
		gameObject.SetActive(true);
		MenuManager.Instance.OnMenuOpen(this);
		BroadcastMessage("ShowPanel", SendMessageOptions.DontRequireReceiver);
		Transition(animated, MenuState.Open);
	}

	internal void Hide(bool animated)
	{
		state = MenuState.Closing;
		MenuManager.Instance.OnMenuClose(this);
		BroadcastMessage("HidePanel", SendMessageOptions.DontRequireReceiver);
		Transition(animated, MenuState.Closed);
	}

	void Transition(bool animated, MenuState target)
	{
		GameObjectAnimation anim = GetComponent<GameObjectAnimation>();
		if (!animated || anim == null)
		{
			Finish(target);
			return;
		}
		anim.AnimationFinished -= HandleAnimationFinished;
		anim.AnimationFinished += HandleAnimationFinished;
		if (target == MenuState.Open) anim.Play();
		else anim.PlayReverse();
	}

	void HandleAnimationFinished(GameObjectAnimation anim)
	{
		anim.AnimationFinished -= HandleAnimationFinished;
		Finish(state == MenuState.Opening ? MenuState.Open : MenuState.Closed);
	}

	void Finish(MenuState target)
	{
		state = target;
		if (target == MenuState.Open)
		{
			MenuManager.Instance.OnMenuOpened(this);
		}
		else
		{
			gameObject.SetActive(false);
			MenuManager.Instance.OnMenuClosed(this);
		}
	}
}
