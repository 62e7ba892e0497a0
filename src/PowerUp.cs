/*
 * Represents one consumable power-up and spends it. Use checks the shop stock, triggers the
 * matching gameplay effect, then deducts one unit from both the IAP store and the shop inventory
 * and refreshes the power-up UI. Three static tables, built once in the static constructor,
 * translate a type to its store item ID, back again, and to its shop item. Throwing meat or a bait
 * grenade sets a per-instance blocker that a coroutine clears three seconds later, so repeated
 * taps in that window cannot fire a second throw or spend a second item.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public class PowerUp
{
	public PowerUpType type;

	public exSpriteFont count;

	/// <summary>
	/// Set while a throw is cooling down and cleared only by BlokerCoroutine.
	/// </summary>
	public bool baitBloker;

	/// <summary>
	/// Holds the inverse pairs of powerupsGameItemIdToType; adding a type means adding it to all
	/// three tables.
	/// </summary>
	public static Dictionary<PowerUpType, IAP.GameItemID> powerupsTypeToGameItemId;

	public static Dictionary<IAP.GameItemID, PowerUpType> powerupsGameItemIdToType;

	public static Dictionary<PowerUpType, Items> powerupsTypeToItems;

	public PowerUp(PowerUpType type)
	{
		this.type = type;
	}

	/// <summary>
	/// Runs once before PowerUp is first used, so the tables are filled before any Use call. Each
	/// table lists the same seven power-up types.
	/// </summary>
	static PowerUp()
	{
		PowerUp.powerupsTypeToGameItemId = new Dictionary<PowerUpType, IAP.GameItemID>
		{
			{
				PowerUpType.MEAT,
				IAP.GameItemID.MEATBOX
			},
			{
				PowerUpType.BITE_GREEN,
				IAP.GameItemID.SMALLPOWERBAIT
			},
			{
				PowerUpType.BITE_YELLOW,
				IAP.GameItemID.MEDIUMPOWERBAIT
			},
			{
				PowerUpType.BITE_RED,
				IAP.GameItemID.HIGHPOWERBAIT
			},
			{
				PowerUpType.MEDPACK_SMALL,
				IAP.GameItemID.HEALTHSMALL
			},
			{
				PowerUpType.MEDPACK_MEDIUM,
				IAP.GameItemID.HEALTHMEDIUM
			},
			{
				PowerUpType.MEDPACK_LARGE,
				IAP.GameItemID.HEALTHLARGE
			}
		};
		PowerUp.powerupsGameItemIdToType = new Dictionary<IAP.GameItemID, PowerUpType>
		{
			{
				IAP.GameItemID.MEATBOX,
				PowerUpType.MEAT
			},
			{
				IAP.GameItemID.SMALLPOWERBAIT,
				PowerUpType.BITE_GREEN
			},
			{
				IAP.GameItemID.MEDIUMPOWERBAIT,
				PowerUpType.BITE_YELLOW
			},
			{
				IAP.GameItemID.HIGHPOWERBAIT,
				PowerUpType.BITE_RED
			},
			{
				IAP.GameItemID.HEALTHSMALL,
				PowerUpType.MEDPACK_SMALL
			},
			{
				IAP.GameItemID.HEALTHMEDIUM,
				PowerUpType.MEDPACK_MEDIUM
			},
			{
				IAP.GameItemID.HEALTHLARGE,
				PowerUpType.MEDPACK_LARGE
			}
		};
		PowerUp.powerupsTypeToItems = new Dictionary<PowerUpType, Items>
		{
			{
				PowerUpType.MEAT,
				Items.MEATBOX
			},
			{
				PowerUpType.BITE_GREEN,
				Items.SMALLPOWERBAIT
			},
			{
				PowerUpType.BITE_YELLOW,
				Items.MEDIUMPOWERBAIT
			},
			{
				PowerUpType.BITE_RED,
				Items.HIGHPOWERBAIT
			},
			{
				PowerUpType.MEDPACK_SMALL,
				Items.HEALTHSMALL
			},
			{
				PowerUpType.MEDPACK_MEDIUM,
				Items.HEALTHMEDIUM
			},
			{
				PowerUpType.MEDPACK_LARGE,
				Items.HEALTHLARGE
			}
		};
	}

	public void Use()
	{
        // The stock check comes first. With fewer than one unit in the shop, nothing happens and
        // no effect plays.
        if (ShopCont.Instance.GetAmountCount(powerupsTypeToItems[type]) < 1)
        {
            return;
        }
        // Without a weapons controller in the scene, no power-up is used, medpacks included.
        if (WeaponsController.instance != null)
        {
            switch (type)
            {
                case PowerUpType.MEAT:
                    // A second tap within the three-second window falls through without throwing
                    // or spending anything.
                    if (!baitBloker)
                    {
                        baitBloker = true;
						WeaponsController.instance.ThrowMeat();
                        IAP.StoreManager.Instance.UseGameItem(powerupsTypeToGameItemId[type]);
                        ShopCont.Instance.FoundItem(powerupsTypeToItems[type]).UseOne();
                        PowerUps.instance.SetPowerUps();
                        // Runs on a shared host because PowerUp is a plain class and cannot start
                        // coroutines itself.
                        CoroutineHost.Instance.StartCoroutine(BlokerCoroutine());
                    }
                    break;
                // All bite colours share one path; the type itself is passed on so the weapons
                // controller can choose the grenade.
                case PowerUpType.BITE_RED:
                case PowerUpType.BITE_GREEN:
                case PowerUpType.BITE_BLUE:
                case PowerUpType.BITE_YELLOW:
                    if (!baitBloker)
                    {
                        baitBloker = true;
						WeaponsController.instance.ShotBaitGranade(type);
                        IAP.StoreManager.Instance.UseGameItem(powerupsTypeToGameItemId[type]);
                        ShopCont.Instance.FoundItem(powerupsTypeToItems[type]).UseOne();
                        PowerUps.instance.SetPowerUps();
                        CoroutineHost.Instance.StartCoroutine(BlokerCoroutine());
                    }
                    break;
                // Medpacks have no blocker, so every tap heals and spends one unit immediately.
                case PowerUpType.MEDPACK_LARGE:
                    SniperSoundController.instance.PlaySound("mediFlashSound");
                    PowerUps.instance.mediFlash.Emit(1);
                    PlayerController.instance.Use_MEDPACK_LARGE();
                    IAP.StoreManager.Instance.UseGameItem(powerupsTypeToGameItemId[type]);
                    ShopCont.Instance.FoundItem(powerupsTypeToItems[type]).UseOne();
                    PowerUps.instance.SetPowerUps();
                    break;
                case PowerUpType.MEDPACK_MEDIUM:
                    SniperSoundController.instance.PlaySound("mediFlashSound");
                    PowerUps.instance.mediFlash.Emit(1);
                    PlayerController.instance.Use_MEDPACK_MEDIUM();
                    IAP.StoreManager.Instance.UseGameItem(powerupsTypeToGameItemId[type]);
                    ShopCont.Instance.FoundItem(powerupsTypeToItems[type]).UseOne();
                    PowerUps.instance.SetPowerUps();
                    break;
                case PowerUpType.MEDPACK_SMALL:
                    SniperSoundController.instance.PlaySound("mediFlashSound");
                    PowerUps.instance.mediFlash.Emit(1);
                    PlayerController.instance.Use_MEDPACK_SMALL();
                    IAP.StoreManager.Instance.UseGameItem(powerupsTypeToGameItemId[type]);
                    ShopCont.Instance.FoundItem(powerupsTypeToItems[type]).UseOne();
                    PowerUps.instance.SetPowerUps();
                    break;
                // Traps only log a message; no stock is deducted.
                case PowerUpType.TRAP_FIRE:
                case PowerUpType.TRAP_ENERGY:
                    Debug.Log("Use powerUp " + type);
                    break;
            }
        }
    }

    private IEnumerator BlokerCoroutine()
    {
        // WaitForSeconds uses scaled time, so while timeScale is 0 the blocker stays set.
        yield return new WaitForSeconds(3f);
        baitBloker = false;
    }
}
