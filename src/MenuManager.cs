using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Opens and closes the MenuWindows under it by name. Normal windows make up the history
/// (menuCycle): opening one closes the popups and hides the current window, which stays in the
/// history; closing the current window returns to the previous one, as GoBack does when no popup
/// is open (else it closes the topmost popup). Popups open over the current window.
/// </summary>
public class MenuManager : MonoBehaviour
{
	static MenuManager instance;

	public List<MenuWindow> menuCycle = new List<MenuWindow>();

	private List<MenuWindow> popups = new List<MenuWindow>();

	/// <summary>Opening started / finished, closing started / finished.</summary>
	public event Action<MenuWindow> MenuOpen;
	public event Action<MenuWindow> MenuOpened;
	public event Action<MenuWindow> MenuClose;
	public event Action<MenuWindow> MenuClosed;

	public static MenuManager Instance
	{
		get
		{
			if (instance == null)
				instance = FindObjectOfType<MenuManager>();
			return instance;
		}
	}

	void Awake()
	{
		instance = this;
	}

	public MenuWindow CurrentMenu
	{
		get { return menuCycle.Count > 0 ? menuCycle[menuCycle.Count - 1] : null; }
	}

	public MenuWindow CurrentPopupMenu
	{
		get { return popups.Count > 0 ? popups[popups.Count - 1] : null; }
	}

	public int WindowsInCycle
	{
		get { return menuCycle.Count; }
	}

	public List<MenuWindow> WindowsCycle
	{
		get { return menuCycle; }
	}

	/// <summary>The window of that name under the manager, open or not; null if there is none.</summary>
	public MenuWindow GetMenu(string menuName)
	{
		if (string.IsNullOrEmpty(menuName)) return null;
		foreach (MenuWindow window in GetComponentsInChildren<MenuWindow>(true))
			if (window.name == menuName)
				return window;
		return null;
	}

	public void OpenMenu(string menuName)
	{
		OpenMenu(menuName, true);
	}

	public void OpenMenu(string menuName, bool animated)
	{
		MenuWindow window = GetMenu(menuName);
		if (window == null)
		{
			Debug.LogWarning("No menu named " + menuName);
			return;
		}
		OpenMenu(window, animated);
	}

	public void OpenMenu(MenuWindow window)
	{
		OpenMenu(window, true);
	}

	public void OpenMenu(MenuWindow window, bool animated)
	{
		if (window == null || IsOpen(window)) return;
		switch (window.windowType)
		{
			case MenuWindowType.NormalWindow:
				while (popups.Count > 0)
					CloseMenu(popups[popups.Count - 1], animated);
				if (CurrentMenu != null && IsOpen(CurrentMenu))
					CurrentMenu.Hide(animated);
				menuCycle.Remove(window);
				menuCycle.Add(window);
				break;
			case MenuWindowType.PopupWindow:
				popups.Add(window);
				break;
		}
		window.Show(animated);
	}

	public void CloseMenu(string menuName)
	{
		CloseMenu(menuName, true);
	}

	public void CloseMenu(string menuName, bool animated)
	{
		CloseMenu(GetMenu(menuName), animated);
	}

	public void CloseMenu(MenuWindow window)
	{
		CloseMenu(window, true);
	}

	public void CloseMenu(MenuWindow window, bool animated)
	{
		if (window == null || !IsOpen(window)) return;
		popups.Remove(window);
		window.Hide(animated);
		if (window == CurrentMenu && menuCycle.Count > 1)
		{
			menuCycle.RemoveAt(menuCycle.Count - 1);
			if (!IsOpen(CurrentMenu)) CurrentMenu.Show(animated);
		}
	}

	/// <summary>Closes the topmost popup, or else returns to the previous window of the history,
	/// which is opened again.</summary>
	public void GoBack()
	{
		if (popups.Count > 0)
		{
			CloseMenu(popups[popups.Count - 1]);
			return;
		}
		if (menuCycle.Count < 2) return;
		MenuWindow current = CurrentMenu;
		menuCycle.RemoveAt(menuCycle.Count - 1);
		CloseMenu(current);
		if (!IsOpen(CurrentMenu)) CurrentMenu.Show(true);
	}

	static bool IsOpen(MenuWindow window)
	{
		return window.CurrentMenuState == MenuWindow.MenuState.Open || window.CurrentMenuState == MenuWindow.MenuState.Opening;
	}

	internal void OnMenuOpen(MenuWindow window) { if (MenuOpen != null) MenuOpen(window); }
	internal void OnMenuOpened(MenuWindow window) { if (MenuOpened != null) MenuOpened(window); }
	internal void OnMenuClose(MenuWindow window) { if (MenuClose != null) MenuClose(window); }
	internal void OnMenuClosed(MenuWindow window) { if (MenuClosed != null) MenuClosed(window); }
}
