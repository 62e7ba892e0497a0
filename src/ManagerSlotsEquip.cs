/*
 * Holds up to three equipped items for one ItemsMode and saves them under PlayerPrefs keys
 * "Equip_<mode>_<index>". GUIEquip finds an instance by itemsMode and calls AddToPanel and
 * RemoveFromPanel. Each change rewrites the keys and redraws by placing matching GUIItem children
 * at the saved slot positions. ShowPanel reloads saved items only while the list is empty.
 */
using UnityEngine;
using System.Collections.Generic;

public class ManagerSlotsEquip : MonoBehaviour
{
	private List<GUIItem> listEquipmenElements;
	private List<Items> listUsedEquipmenElements;
	
	public List<Transform> listSlotsTransfroms;
	
	public List<Vector3> listSlotsInitPos;
	
	/// <summary>
	/// For defferens these component
	/// </summary>
	public ItemsMode itemsMode;

	void Awake()
	{
		Init();
	}
	
	void Init()
	{
		listUsedEquipmenElements = new List<Items>();

		listEquipmenElements = new List<GUIItem>();
		// Every direct child is expected to carry a GUIItem, since ShowElemens reads item from
		// each entry.
		foreach (Transform item in transform) 
		{
			listEquipmenElements.Add(item.GetComponent<GUIItem>());
		}
		
		// listSlotsTransfroms needs at least three entries. Whatever listSlotsInitPos held before
		// is replaced here.
		listSlotsInitPos = new List<Vector3>();
		listSlotsInitPos.Add(listSlotsTransfroms[0].localPosition);
		listSlotsInitPos.Add(listSlotsTransfroms[1].localPosition);
		listSlotsInitPos.Add(listSlotsTransfroms[2].localPosition);
	}
	
	/// <summary>
	/// Remove item from panel.
	/// </summary>
	/// <returns>
	/// <c>true</c> if this instance remove from panel the specified item; otherwise, <c>false</c>.
	/// </returns>
	/// <param name='item'>
	/// Item to remove.
	/// </param>
	public bool RemoveFromPanel(Items item)
	{
		if(listUsedEquipmenElements.Contains(item))
		{
			listUsedEquipmenElements.Remove(item);
			ShowElemens();
			
			SaveItemsToPlayerPrefs();
			
			return true;
		}

		return false;
	}
	
	public Items GetFirstElement()
	{
		// Throws when nothing is equipped.
		return listUsedEquipmenElements[0];		
	}

	/// <summary>
	/// Adds to panel.
	/// </summary>
	/// <param name='item'>
	/// Item to add.
	/// </param>
	public void AddToPanel(Items item)
	{
		// A full panel ignores the add. A duplicate is not added again, but prefs are still saved
		// and the panel redrawn.
		if(listUsedEquipmenElements.Count >= 3)
		{
			return ;
		}
		
		if(!listUsedEquipmenElements.Contains(item))
		{
			listUsedEquipmenElements.Add(item);
		}
		
		SaveItemsToPlayerPrefs();
		
		ShowElemens();
	}

	public  bool ContainsItem(Items item)
	{
		if(listUsedEquipmenElements.Contains(item))	
		{
			return true;
		}
		
		return false;
	}
	
	public bool IsFull()
	{
		if(listUsedEquipmenElements.Count >= 3)
		{
			return true;
		}
		
		return false;
	}
	
	private void ShowPanel()
	{
		LoadItemsFromPlayerPrefs();
		ShowElemens();	
	}
	
	private void SaveItemsToPlayerPrefs()
	{
		int slot = 0;
		// All three keys are cleared first so that a shorter list leaves no stale entry. For
		// example, after going from three items to two, key _2 is left empty.
		for (int i = 0; i < 3; i++) 
		{
			PlayerPrefs.SetString("Equip_" + itemsMode.ToString() + "_" + i, string.Empty);
		}

		foreach (Items item in listUsedEquipmenElements) 
		{
			PlayerPrefs.SetString("Equip_" + itemsMode.ToString() + "_" + slot, item.ToString());
			slot++;
		}
	}
	
	private void LoadItemsFromPlayerPrefs()
	{
		// Loads only into an empty list, so reopening the panel does not duplicate items already
		// held.
		if(listUsedEquipmenElements.Count == 0) 
		{
			for (int i = 0; i < 3; i++) 
			{
				if(PlayerPrefs.GetString("Equip_" + itemsMode.ToString() + "_" + i, string.Empty) != string.Empty)
				{
					if(itemsMode == ItemsMode.Guns || itemsMode == ItemsMode.Truck)
					{
						listUsedEquipmenElements.Add((Items) System.Enum.Parse(typeof(Items), PlayerPrefs.GetString("Equip_" + itemsMode.ToString() + "_" + i))); 
					}
					else
					{
						// Modes other than Guns and Truck go through the power-up tables. Their
						// saved item is restored only while ShopCont still counts some of it, so
						// used-up items drop out.
						IAP.GameItemID powerupId = PowerUps.powerupsTextToGameItemId[((Items) System.Enum.Parse(typeof(Items), PlayerPrefs.GetString("Equip_" + itemsMode.ToString() + "_" + i))).ToString()];
						PowerUpType powerupType = PowerUp.powerupsGameItemIdToType[powerupId];
							
						if(ShopCont.Instance.GetAmountCount(PowerUp.powerupsTypeToItems[powerupType]) > 0)
						{
							listUsedEquipmenElements.Add((Items) System.Enum.Parse(typeof(Items), PlayerPrefs.GetString("Equip_" + itemsMode.ToString() + "_" + i)));	
						}
							
					}	
				}
			}
		}	 
	}
	
	private void ShowElemens()
	{
		int i = 0;
		// i counts only matched children, so slots fill in child order, not in equip order.
		// Equipped items on children 0 and 4 take slots 0 and 1.
		foreach (GUIItem equipmenItem in listEquipmenElements) 
		{
			if(listUsedEquipmenElements.Contains(equipmenItem.item)) 
			{
				equipmenItem.gameObject.gameObject.SetActive(true);
				equipmenItem.transform.localPosition = listSlotsInitPos[i % listSlotsInitPos.Count];
				equipmenItem.ShowGUIItem();
				i++;
			}
			else 
			{
				equipmenItem.gameObject.SetActive(false);
			}
		}
	}
}
