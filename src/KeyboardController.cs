using UnityEngine;

public class KeyboardController : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Desktop shortcuts for power-ups. The dictionary indexer throws if a type has no
		// registered power-up.
		if(Input.GetKeyDown("x")){
			PowerUps.powerups[PowerUpType.BITE_GREEN].Use();
		}
		if(Input.GetKeyDown("c")){
			PowerUps.powerups[PowerUpType.BITE_YELLOW].Use();
		}
		if(Input.GetKeyDown("v")){
			PowerUps.powerups[PowerUpType.BITE_RED].Use();
		}
		if(Input.GetKeyDown("z")){
			PowerUps.powerups[PowerUpType.MEAT].Use();
		}
	}
}
