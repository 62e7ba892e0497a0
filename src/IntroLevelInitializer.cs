/*
 * Resets the time scale and spawns the intro prefab on Awake, then sets up the intro level and
 * closes the Loading menu on Start.
 */
using UnityEngine;

public class IntroLevelInitializer : MonoBehaviour {

    public static IntroLevelInitializer instance;

    void Start()
    {
        GameData.SetupIntroLevel();
        MenuManager.Instance.CloseMenu("Loading", false);

    }

    void Awake () {
        instance = this;

        Time.timeScale = 1;
        
        Object.Instantiate(Resources.Load("SniperEngine/Prefabs/IntroLevelGameElements"));
	}
}
