using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base of the list managers: makes list elements of the items under this object and sizes the
/// slide list.
/// </summary>
public class ListManager : MonoBehaviour
{
	public SlideList list;
	public bool matchListWidthToScreen;

	protected List<ListElement> elements = new List<ListElement>();

	protected virtual void Start()
	{
		Init();
	}

	protected virtual void Init()
	{
	}

	/// <summary>
	/// Gives every child item a new ListElement (ClearList destroys the old ones) and keeps them in
	/// elements, in child order.
	/// </summary>
	protected void CreateListElements()
	{
		foreach (Transform child in transform)
		{
			if (child.GetComponent<GUIItem>() != null)
			{
				ListElement element = child.gameObject.AddComponent<ListElement>();
				element.slideList = list;
				elements.Add(element);
			}
		}
	}

	protected virtual void ClearList()
	{
		foreach (ListElement element in elements)
		{
			Destroy(element);
		}
		elements.Clear();
	}

	/// <summary>
	/// The area with its width set to the width of the screen in world units of the (orthographic)
	/// menu camera.
	/// </summary>
	protected Vector2 MatchListSizeToScreen(Vector2 area)
	{
		area.x = Camera.main.orthographicSize * 2f * Camera.main.aspect;
		return area;
	}
}
