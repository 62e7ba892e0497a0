using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The colliders of a truck the player must not shoot: a bullet hitting one of them kills the
/// player and the level is lost.
/// </summary>
public class TruckHitColliderController : MonoBehaviour
{
	public static TruckHitColliderController instance;

	public List<Collider> colliders = new List<Collider>();

	private void Awake()
	{
		instance = this;
	}

	public void KillPlayer()
	{
		PlayerController.instance.healthCar = 0f;
		PlayerController.instance.health = 0f;
		SniperEngineGUI.instance.ShowEndGameScreen(false);
	}
}
