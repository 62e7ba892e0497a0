/*
 * Maps a colored bite power-up to its grenade ammo, assigned per color in the Inspector; it needs
 * a Gun component on the same object.
 */
using UnityEngine;


[RequireComponent(typeof(Gun))]
public class GranadeBaitLauncher : MonoBehaviour {
	

	public Ammo blueGranade;
	public Ammo redGranade;
	public Ammo greenGranade;
	public Ammo yellowGranade;
	
	public Ammo getBulletPrefab ( PowerUpType powerUpType )
	{
		switch (  powerUpType )
		{
		case PowerUpType.BITE_YELLOW: return yellowGranade;
		case PowerUpType.BITE_BLUE: return blueGranade;
		case PowerUpType.BITE_GREEN: return greenGranade;
		case PowerUpType.BITE_RED: return redGranade;
			
		// Any non-bite power-up type logs an error and returns null.
		default:
			Debug.LogError(powerUpType + " is not a granadeType!");
			return null;
		}
		
	}

}
