/*
 * ListManager subclass that lists bought items not yet equipped, plus every bought truck part,
 * equipped or not. Any change rebuilds the whole list through ClearList and then CreateList.
 * GetCurrentGUIItem maps the list's current index to its GUIItem.
 */
using UnityEngine;

public class SlideListManager : ListManager
{
	public bool isOpen = false;
	
	#region MONO BEHAVIOUR
	protected override void Start()
	{
		base.Start();
	}
	
	protected override void Init()
	{
		if (list != null && matchListWidthToScreen) 
		{
			// Resizes the visible area to the screen only when matchListWidthToScreen is set.
			list.VisibleArea = MatchListSizeToScreen(list.VisibleArea);
		}
	}
	
	#endregion
	
	public void AddToList()
	{
		RefresList();
	}
	
	/// <summary>
	/// element is not used; the whole list is rebuilt.
	/// </summary>
	public void RemoveFromList(GUIItem item)
	{
		ListElement element = item.GetComponent<ListElement>();

		RefresList();
	}
	
	public void RefresList()
	{
		ClearList();
		CreateList();
	}
	
	public void CreateList()
	{
		CreateListElements();
		
		foreach (ListElement element in elements) 
		{
			ItemGame itemGame = ShopCont.Instance.FoundItem(element.GetComponent<GUIItem>().item);
			// Labels are refreshed before filtering. Elements with no ShopCont entry are skipped
			// and keep their current active state.
			element.GetComponent<GUIItem>().ShowGUIItem();
			
			if(itemGame == null) 
			{
				continue;
			}
			
			if(itemGame.IsBought() && !itemGame.IsInEquipment && itemGame.itemType != ItemsType.TruckPart)
			{
				element.gameObject.SetActiveRecursively(true);
				list.AddElement(element);
			}
			else if(itemGame.IsBought() && itemGame.itemType == ItemsType.TruckPart) 
			{
				element.gameObject.SetActiveRecursively(true);
				list.AddElement(element);
			}
			else 
			{
				element.gameObject.SetActiveRecursively(false);
			}
		}
	}
	
	
	private void ShowPanel()
	{
		isOpen = true;
		CreateList();
	}
	
	private void HidePanel()
	{
		isOpen = false;
		ClearList();
	}
	
	#region Clear List
	protected override void ClearList()
	{
		
		foreach (ListElement item in list.elements) 
		{
			// Elements are moved back under this transform before the list's element collection is
			// emptied.
			item.transform.parent = transform;
			Destroy(item);
		}
		list.elements.Clear();
		base.ClearList();	
	}
	
	public GUIItem GetCurrentGUIItem()
	{
		if(list.elements.Count > 0)
		{
			// Abs and modulo keep the index in range. With 3 elements, a current element of -5
			// gives 5 % 3 = 2. An empty list returns null.
			int currentIndex = Mathf.Abs(list.CalculateCurrentElement());
			ListElement currentElement = list.elements[currentIndex % list.elements.Count];
			if(currentElement != null)
			{
				return currentElement.GetComponent<GUIItem>();
			}	
		}
		
		return null;
	}
	#endregion
}
