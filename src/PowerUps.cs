/*
 * Holds the power-up lookup tables and fills the on-screen slots. Awake turns the saved equipped
 * item names into numeric ids in PlayerPrefs and then calls SetPowerUps. SetPowerUps reads the
 * chosen types from GameData, gives each slot its icon and type, and hides slots that have no
 * stock. Initialize builds a PowerUp object for every PowerUpType value only once, because its
 * guard flag is static.
 */
using System.Collections.Generic;
using UnityEngine;

public class PowerUps : MonoBehaviour
{
	public static Dictionary<PowerUpType, PowerUp> powerups;

	public static PowerUps instance;

	public List<PowerUpTextureReference> texturesReference;

	public List<PowerUpObject> PowerUpObject;

	public ParticleSystem mediFlash;

	/// <summary>
	/// Static, so the powerups table is built only once per run, even if several PowerUps
	/// components wake.
	/// </summary>
	private static bool initalized = false;

	/// <summary>
	/// Maps a saved item name to the id written into the ChoosedPowerup keys in Awake.
	/// </summary>
	public static Dictionary<string, int> powerupsTab = new Dictionary<string, int>
	{
		{ "MEATBOX", 1 },
		{ "SMALLPOWERBAIT", 3 },
		{ "MEDIUMPOWERBAIT", 5 },
		{ "HIGHPOWERBAIT", 2 },
		{ "HEALTHSMALL", 10 },
		{ "HEALTHMEDIUM", 11 },
		{ "HEALTHLARGE", 12 }
	};

	public static Dictionary<string, int> powerupsGraphTab = new Dictionary<string, int>
	{
		{ "MEATBOX", 0 },
		{ "SMALLPOWERBAIT", 1 },
		{ "MEDIUMPOWERBAIT", 2 },
		{ "HIGHPOWERBAIT", 3 },
		{ "HEALTHSMALL", 4 },
		{ "HEALTHMEDIUM", 5 },
		{ "HEALTHLARGE", 6 }
	};

	public static Dictionary<string, IAP.GameItemID> powerupsTextToGameItemId = new Dictionary<string, IAP.GameItemID>
	{
		{ "MEATBOX", IAP.GameItemID.MEATBOX },
		{ "SMALLPOWERBAIT", IAP.GameItemID.SMALLPOWERBAIT },
		{ "MEDIUMPOWERBAIT", IAP.GameItemID.MEDIUMPOWERBAIT },
		{ "HIGHPOWERBAIT", IAP.GameItemID.HIGHPOWERBAIT },
		{ "HEALTHSMALL", IAP.GameItemID.HEALTHSMALL },
		{ "HEALTHMEDIUM", IAP.GameItemID.HEALTHMEDIUM },
		{ "HEALTHLARGE", IAP.GameItemID.HEALTHLARGE }
	};

	public static Dictionary<PowerUpType, IAP.GameItemID> powerupsTypeToGameItemId = new Dictionary<PowerUpType, IAP.GameItemID>
	{
		{ PowerUpType.MEAT, IAP.GameItemID.MEATBOX },
		{ PowerUpType.BITE_GREEN, IAP.GameItemID.SMALLPOWERBAIT },
		{ PowerUpType.BITE_YELLOW, IAP.GameItemID.MEDIUMPOWERBAIT },
		{ PowerUpType.BITE_RED, IAP.GameItemID.HIGHPOWERBAIT },
		{ PowerUpType.MEDPACK_SMALL, IAP.GameItemID.HEALTHSMALL },
		{ PowerUpType.MEDPACK_MEDIUM, IAP.GameItemID.HEALTHMEDIUM },
		{ PowerUpType.MEDPACK_LARGE, IAP.GameItemID.HEALTHLARGE }
	};

	public static void Initialize()
	{
		if (!initalized)
		{
			initalized = true;
			// Creates one entry for each value of the enum, so a new PowerUpType gets a PowerUp
			// here with no other change.
			PowerUpType[] types = (PowerUpType[])System.Enum.GetValues(typeof(PowerUpType));
			powerups = new Dictionary<PowerUpType, PowerUp>();
			foreach (PowerUpType powerUpType in types)
			{
				powerups.Add(powerUpType, new PowerUp(powerUpType));
			}
		}
	}

	public void Awake()
	{
		instance = this;
		Initialize();
		for (int i = 0; i < 3; i++)
		{
			// The enum name forms the key, for example "Equip_Items_0". Three item slots fill
			// ChoosedPowerup1–3; a blank slot stores 0. A name missing from powerupsTab makes the
			// indexer throw.
			if (PlayerPrefs.GetString("Equip_" + ItemsMode.Items.ToString() + "_" + i) != string.Empty)
			{
				PlayerPrefs.SetInt("ChoosedPowerup" + (1 + i), powerupsTab[PlayerPrefs.GetString("Equip_" + ItemsMode.Items.ToString() + "_" + i)]);
			}
			else
			{
				PlayerPrefs.SetInt("ChoosedPowerup" + (1 + i), 0);
			}
		}
		for (int j = 0; j < 3; j++)
		{
			// Bite slots fill ChoosedPowerup4–6 in the same way.
			if (PlayerPrefs.GetString("Equip_" + ItemsMode.Bites.ToString() + "_" + j) != string.Empty)
			{
				PlayerPrefs.SetInt("ChoosedPowerup" + (4 + j), powerupsTab[PlayerPrefs.GetString("Equip_" + ItemsMode.Bites.ToString() + "_" + j)]);
			}
			else
			{
				PlayerPrefs.SetInt("ChoosedPowerup" + (4 + j), 0);
			}
		}
		SetPowerUps();
	}

	public Sprite GetPowerUpImage(PowerUpType type)
	{
		// Returns the first matching sprite, or null when the type has no entry.
		foreach (PowerUpTextureReference texturesReferen in texturesReference)
		{
			if (texturesReferen.type == type)
			{
				return texturesReferen.sprite;
			}
		}
		return null;
	}

	public void SetPowerUps()
	{
		List<PowerUpType> choosedPowerups = GameData.GetChoosedPowerups();
		// Assumes GameData returns at least as many types as there are slots; a shorter list
		// throws on indexing.
		for (int i = 0; i < PowerUpObject.Count; i++)
		{
			PowerUpObject[i].icon.sprite = GetPowerUpImage(choosedPowerups[i]);
			PowerUpObject[i].type = choosedPowerups[i];
			PowerUpObject[i].button.type = choosedPowerups[i];
			// Stock is checked only for slots with a count label. Slots whose type has no item
			// mapping, or no stock left, have their button hidden.
			if (PowerUpObject[i].count != null)
			{
				if (PowerUp.powerupsTypeToItems.ContainsKey(PowerUpObject[i].type) && ShopCont.Instance.GetAmountCount(PowerUp.powerupsTypeToItems[PowerUpObject[i].type]) > 0)
				{
					PowerUpObject[i].count.text = ShopCont.Instance.GetAmountCount(PowerUp.powerupsTypeToItems[PowerUpObject[i].type]).ToString();
				}
				else
				{
					PowerUpObject[i].button.gameObject.SetActive(false);
				}
			}
		}
	}
}
