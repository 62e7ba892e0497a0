using UnityEngine;

/// <summary>
/// The truck model of the menu scene, shown on the store's truck tab and in the equipment screen.
/// Its part models are tagged with GUIIconItem by the truck part they show.
/// </summary>
public class TrucksCont : MonoBehaviour
{
	private static TrucksCont ins;

	/// <summary>
	/// Reuses the scene's TrucksCont, else creates one without a model.
	/// </summary>
	public static TrucksCont Instance
	{
		get
		{
			if (ins == null)
			{
				ins = FindObjectOfType(typeof(TrucksCont)) as TrucksCont;
				if (ins == null)
					ins = new GameObject("TrucksCont").AddComponent<TrucksCont>();
			}
			return ins;
		}
	}

	public GameObject truck;

	public void ShowTruck()
	{
		if (truck != null)
			truck.SetActive(true);
	}

	public void HideTruck()
	{
		if (truck != null)
			truck.SetActive(false);
	}

	/// <summary>
	/// Shows the truck fitted with exactly the truck parts that are equipped.
	/// </summary>
	public void ShowTruckInEquip()
	{
		ShowTruck();
		if (truck == null)
			return;
		foreach (GUIIconItem part in truck.GetComponentsInChildren<GUIIconItem>(true))
		{
			part.gameObject.SetActive(ShopCont.Instance.FoundItem(part.itemType).IsInEquipment);
		}
	}
}
