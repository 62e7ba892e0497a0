/*
 * Holds one shop item's data and persists amount, equipment flag and level in PlayerPrefs, keyed
 * by the item enum's name plus a suffix. For guns, the level comes from which numbered upgrade
 * purchases the store reports, reached through the vehicle's unlock IAP id. Ownership checks use
 * the store for purchases and the shop's own copy of the item for saved amounts.
 */
using UnityEngine;

public class ItemGame {
	public string name; 
	public string description; 
	public Items item; 
	public ItemsType itemType;
	public bool onlyOne;
	public int amount;
	private bool isInEquipment;
	public float price; 
	public int level; 
	
	public ItemGame(string name, string description, Items item, ItemsType itemType,bool onlyOne, int amount, float price) { 
		this.name = name; 
		this.description = description; 
		this.item = item; 
		this.onlyOne = onlyOne; 
		this.price = price; 
		
		// A saved amount takes precedence over the amount passed in.
		if (PlayerPrefs.HasKey(item.ToString()+"_amount")) {
			this.amount = PlayerPrefs.GetInt(item.ToString()+"_amount", 0);
		} else {
			this.amount = amount;
		}
		
		int savedInEquipment = PlayerPrefs.GetInt(item.ToString()+"_isInEquipment", 0); 
		// Setting the property writes the _isInEquipment key back, so constructing an item saves
		// it.
		IsInEquipment = System.Convert.ToBoolean(savedInEquipment); 
		
		level = 0; 
		
		if (itemType == ItemsType.Guns) {
			IAP.IAPItemID vehiclePrimaryUnlockID;
			IAP.IAPItemID vehicleUpgradeID;
			
			// Enum.Parse throws if the item name is not also a VehicleType member.
			VehicleType vehicle = (VehicleType)System.Enum.Parse (typeof(VehicleType), item.ToString());
			
			if (IAP.IAPStoreData.vehiclesToIAPsMap.TryGetValue (vehicle, out vehiclePrimaryUnlockID)) {
				// The unlock id's name, with unlock replaced by upgrade and _1 to _5 appended,
				// names the five upgrade purchases.
				string vehicleUpgradeParentString = vehiclePrimaryUnlockID.ToString ().Replace ("unlock", "upgrade");
				
				// level becomes the first upgrade not yet bought. With _1 and _2 bought, level is
				// 3; if all five are bought, nothing is assigned and level stays 0.
				for (int i = 1; i < 6; i++) {
					vehicleUpgradeID = (IAP.IAPItemID)System.Enum.Parse (typeof(IAP.IAPItemID), vehicleUpgradeParentString +"_"+i.ToString());
					
					if (IAP.StoreManager.Instance.ItemPurchuaseCheck (vehicleUpgradeID)) {
						continue;
					} else {
						level = i;
						vehicleUpgradeID = (IAP.IAPItemID)System.Enum.Parse (typeof(IAP.IAPItemID), vehicleUpgradeParentString +"_"+i.ToString());
						break;
					}
				}
			}
		}
		
		// Only the constructor writes the _level key.
		PlayerPrefs.SetInt(item.ToString()+"_level", level); 
		this.itemType = itemType;
	} 
	
	public bool IsInEquipment {
		get {
			return isInEquipment;
		}
		set {
			isInEquipment = value; 
			PlayerPrefs.SetInt(item.ToString()+"_isInEquipment", System.Convert.ToInt32(isInEquipment));
		}
	}
	
	/// <summary>
	/// Recomputes level with the same search as the constructor, but keeps the result only in
	/// memory.
	/// </summary>
	public void UpgradeItem() {
		if (itemType == ItemsType.Guns) {
			IAP.IAPItemID vehiclePrimaryUnlockID;
			IAP.IAPItemID vehicleUpgradeID;
			
			VehicleType vehicle = (VehicleType)System.Enum.Parse (typeof(VehicleType), item.ToString());
			
			if (IAP.IAPStoreData.vehiclesToIAPsMap.TryGetValue (vehicle, out vehiclePrimaryUnlockID)) {
				string vehicleUpgradeParentString = vehiclePrimaryUnlockID.ToString ().Replace ("unlock", "upgrade");
				
				for (int i = 1; i < 6; i++) {
					vehicleUpgradeID = (IAP.IAPItemID)System.Enum.Parse (typeof(IAP.IAPItemID), vehicleUpgradeParentString +"_"+i.ToString());
					
					if (IAP.StoreManager.Instance.ItemPurchuaseCheck (vehicleUpgradeID)) {
						continue;
					} else {
						level = i;
						vehicleUpgradeID = (IAP.IAPItemID)System.Enum.Parse (typeof(IAP.IAPItemID), vehicleUpgradeParentString +"_"+i.ToString());
						break;
					}
				}
			}
		}
	}

	public bool IsMaxLevel() {
		IAP.IAPItemID vehiclePrimaryUnlockID;
		IAP.IAPItemID vehicleUpgradeID;
		
		VehicleType vehicle = (VehicleType)System.Enum.Parse (typeof(VehicleType), item.ToString());
		
		if (IAP.IAPStoreData.vehiclesToIAPsMap.TryGetValue (vehicle, out vehiclePrimaryUnlockID)) {
			string vehicleUpgradeParentString = vehiclePrimaryUnlockID.ToString ().Replace ("unlock", "upgrade");
		
			// The maximum level means upgrade _5 is bought. Items without an unlock mapping report
			// false.
			vehicleUpgradeID = (IAP.IAPItemID)System.Enum.Parse (typeof(IAP.IAPItemID), vehicleUpgradeParentString +"_5");
			
			if (IAP.StoreManager.Instance.ItemPurchuaseCheck (vehicleUpgradeID)) {
				return true;
			} else {
				return false;
			}
		} else {
			return false;
		}
	}
	
	//проверка item yже купленный
	public bool IsBought() {
		// This is the shop's copy of the item. For Items and Bait, its saved amount also counts as
		// owned.
		ItemGame fItem = ShopCont.Instance.FoundItem(item);
		
		switch (itemType) {
		case ItemsType.Guns : {
			IAP.IAPItemID vehiclePrimaryUnlockID;
			
			VehicleType vehicle = (VehicleType)System.Enum.Parse (typeof(VehicleType), item.ToString());
			
			if (IAP.IAPStoreData.vehiclesToIAPsMap.TryGetValue (vehicle, out vehiclePrimaryUnlockID)) {
				// A gun counts as bought when its unlock id or the dependencies the store checks
				// are purchased.
				if (IAP.StoreManager.Instance.ItemOrDependenciesPurchaseCheck (vehiclePrimaryUnlockID)) {
					return true;
				} else {
					return false;
				}
			} else {
				return false;
			}
		}
		case ItemsType.Items : {
			object o = System.Enum.Parse(typeof(IAP.GameItemID), item.ToString()); 
			if (o != null) {  
				if(IAP.StoreManager.Instance.GetGameItemCount((IAP.GameItemID)o)>0 || fItem.amount>0){ 
					return true; 
				}  
			}  
			return false;
		}
		case ItemsType.Bait : {
			object o = System.Enum.Parse(typeof(IAP.GameItemID), item.ToString()); 
			if (o != null) {  
				if(IAP.StoreManager.Instance.GetGameItemCount((IAP.GameItemID)o)>0 || fItem.amount>0){ 
					return true; 
				}  
			}  
			return false;
		}
		default : {
			// Other item types map to the IAP id named iap_ plus the item name.
			object o = System.Enum.Parse(typeof(IAP.IAPItemID), "iap_" + item.ToString()); 
			if (o != null) {  
				IAP.IAPItemID id = (IAP.IAPItemID) o; 
				if(IAP.StoreManager.Instance.ItemOrDependenciesPurchaseCheck(id)){ 
					return true; 
				}  
			}  
			return false;
		}
		}
	}
	
	//метод для покупки одного патрона для оружия.
	public void BuyOne() {
		ItemGame fItem = ShopCont.Instance.FoundItem(item); 
		
		// The onlyOne flag comes from the shop's copy, but the amount changed is this instance's.
		// onlyOne adds 1; otherwise 10 is added.
		if (fItem.onlyOne) {
			amount++;
		} else {
			amount += 10;
		}
		PlayerPrefs.SetInt(item.ToString()+"_amount", amount);
	}

	public void BuyOne(int num) {
		ItemGame fItem = ShopCont.Instance.FoundItem(item); 
		
		amount += num;
		PlayerPrefs.SetInt(item.ToString()+"_amount", amount);
	}
	
	
	
	//метод для снятие из оружия патрона(использывается для стрельбы)
	public void UseOne() {
		// There is no lower bound, so an amount of 0 becomes -1 and is saved.
		amount--;
		PlayerPrefs.SetInt(item.ToString()+"_amount", amount);
	}
}
