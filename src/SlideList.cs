using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A row of list elements, one after another along x from this object, scrolled by dragging the
/// mouse. The element nearest this object's origin has the focus; on release the row snaps to it.
/// </summary>
public class SlideList : MonoBehaviour
{
	public List<ListElement> elements = new List<ListElement>();
	/// <summary>
	/// Size in world units of the part of the row on screen.
	/// </summary>
	public Vector2 VisibleArea;

	public event Action<ListElement> FocusChange;

	private float scroll;
	private int focused;
	private bool dragging;
	private float lastMouseX;

	/// <summary>
	/// Puts the element at the end of the row; the first element of an empty list resets the scroll.
	/// </summary>
	public void AddElement(ListElement element)
	{
		if (elements.Count == 0)
		{
			scroll = 0f;
			focused = 0;
		}
		element.slideList = this;
		element.transform.parent = transform;
		elements.Add(element);
		Place();
	}

	/// <summary>
	/// Index of the element nearest the origin.
	/// </summary>
	public int CalculateCurrentElement()
	{
		int current = 0;
		for (int i = 1; i < elements.Count; i++)
		{
			if (Mathf.Abs(elements[i].transform.localPosition.x) < Mathf.Abs(elements[current].transform.localPosition.x))
				current = i;
		}
		return current;
	}

	void Update()
	{
		if (elements.Count == 0 || Camera.main == null)
			return;
		if (Input.GetMouseButtonDown(0))
		{
			dragging = true;
			lastMouseX = Input.mousePosition.x;
		}
		if (!dragging)
			return;
		// Screen pixels to world units of the (orthographic) menu camera.
		scroll += (Input.mousePosition.x - lastMouseX) * Camera.main.orthographicSize * 2f / Screen.height;
		lastMouseX = Input.mousePosition.x;
		if (!Input.GetMouseButton(0))
		{
			dragging = false;
			scroll = -Offset(CalculateCurrentElement());
		}
		Place();
		if (CalculateCurrentElement() != focused)
		{
			focused = CalculateCurrentElement();
			if (FocusChange != null)
				FocusChange(elements[focused]);
		}
	}

	/// <summary>
	/// Distance along the row from the first element's centre to element index's centre.
	/// </summary>
	float Offset(int index)
	{
		float x = 0f;
		for (int i = 0; i < index; i++)
			x += (Width(elements[i]) + Width(elements[i + 1])) * 0.5f;
		return x;
	}

	static float Width(ListElement element)
	{
		return element.Size.x;
	}

	void Place()
	{
		for (int i = 0; i < elements.Count; i++)
			elements[i].transform.localPosition = new Vector3(Offset(i) + scroll, 0f, 0f);
	}
}
