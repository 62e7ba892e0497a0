/*
 * Prepares a level on load. Awake first hides every optional scene element. It then uses the
 * current level number to re-enable the needed element and spawn the matching base-elements prefab
 * from Resources. After GameData.SetupLevel, it points the pickup controller at the scene's
 * protected object. Start closes the loading menu.
 */
using UnityEngine;

public class SniperLevelInitializer : MonoBehaviour
{
	public static SniperLevelInitializer instance;

	public AdditionalLevelElement[] elements;

	private GameObject slupEnergii;

	private void Start()
	{
		MenuManager.Instance.CloseMenu("Loading");
	}

	private void Awake()
	{
		instance = this;
		// Everything starts hidden so only the element enabled below is visible. If several
		// entries share a type, enabling that type shows all of them.
		foreach (AdditionalLevelElement additionalLevelElement in elements)
		{
			additionalLevelElement.Disable();
		}
		// Branches are tested in order and the first match wins. For example, level 4 enables the
		// LR element and spawns the pickup prefab. Unlisted levels below 100 get the plain
		// BaseGameElements prefab.
		if (GameData.levelNumber == 4 || GameData.levelNumber == 10 || GameData.levelNumber == 28)
		{
			EnableLevelElement(AdditionalLevelElementType.LR);
			Object.Instantiate(Resources.Load("SniperEngine/Prefabs/BaseGameElementsPickup"));
		}
		else if (GameData.levelNumber == 5 || GameData.levelNumber == 12)
		{
			Object.Instantiate(Resources.Load("SniperEngine/Prefabs/BaseGameElementsRacer"));
		}
		else if (GameData.levelNumber == 31)
		{
			Object.Instantiate(Resources.Load("SniperEngine/Prefabs/BaseGameElementsLR"));
		}
		else if (GameData.levelNumber == 0)
		{
			Object.Instantiate(Resources.Load("SniperEngine/Prefabs/BaseGameElementsLR"));
			// The pole root is looked up by name and hidden only on level 0, and only when it
			// exists.
			if (GameObject.Find("SlupEnergiiRoot") != null)
			{
				slupEnergii = GameObject.Find("SlupEnergiiRoot");
				slupEnergii.SetActive(false);
			}
		}
		else if (GameData.levelNumber == 7)
		{
			EnableLevelElement(AdditionalLevelElementType.VAN);
			Object.Instantiate(Resources.Load("SniperEngine/Prefabs/BaseGameElements"));
		}
		else if (GameData.levelNumber == 14 || GameData.levelNumber == 21)
		{
			EnableLevelElement(AdditionalLevelElementType.LRGas);
			Object.Instantiate(Resources.Load("SniperEngine/Prefabs/BaseGameElements"));
		}
		else if (GameData.levelNumber == 30 || GameData.levelNumber == 17)
		{
			EnableLevelElement(AdditionalLevelElementType.EGG);
			Object.Instantiate(Resources.Load("SniperEngine/Prefabs/BaseGameElements"));
		}
		else if (GameData.levelNumber == 1)
		{
			Object.Instantiate(Resources.Load("SniperEngine/Prefabs/BaseGameElementsPickup"));
		}
		else if (GameData.levelNumber == 27 || GameData.levelNumber == 24)
		{
			EnableLevelElement(AdditionalLevelElementType.NotProtected);
			Object.Instantiate(Resources.Load("SniperEngine/Prefabs/BaseGameElements"));
		}
		else if (GameData.levelNumber == 9)
		{
			EnableLevelElement(AdditionalLevelElementType.Hood);
			Object.Instantiate(Resources.Load("SniperEngine/Prefabs/BaseGameElements"));
		}
		else if (GameData.levelNumber >= 100)
		{
			// Levels 100 and above use the default prefab but also show a time counter; level 105,
			// for example, lands here.
			Object.Instantiate(Resources.Load("SniperEngine/Prefabs/BaseGameElements"));
			SniperEngineGUI.instance.EnableTimeCounter();
		}
		else
		{
			Object.Instantiate(Resources.Load("SniperEngine/Prefabs/BaseGameElements"));
		}
		GameData.SetupLevel();
		// Level 9 clears the protected object. Every other level uses the first ProtectedObject
		// found, or null if the scene has none.
		if (GameData.levelNumber == 9)
		{
			PickupController.instance.protectedObject = null;
		}
		else
		{
			PickupController.instance.protectedObject = Object.FindObjectOfType<ProtectedObject>();
		}
	}

	/// <summary>
	/// Enables every element whose type matches; a type with no entries does nothing.
	/// </summary>
	public void EnableLevelElement(AdditionalLevelElementType elementType)
	{
		foreach (AdditionalLevelElement additionalLevelElement in elements)
		{
			if (additionalLevelElement.elementType == elementType)
			{
				additionalLevelElement.Enable();
			}
		}
	}

	public void DisableLevelElement(AdditionalLevelElementType elementType)
	{
		Debug.Log("DisableLevelElement");
		foreach (AdditionalLevelElement additionalLevelElement in elements)
		{
			if (additionalLevelElement.elementType == elementType)
			{
				additionalLevelElement.Disable();
			}
		}
	}
}
