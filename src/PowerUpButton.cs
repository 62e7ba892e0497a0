using UnityEngine;

/// <summary>
/// A power-up slot's HUD button (beside its QButton): a tap uses the power-up of the slot's type.
/// PowerUps sets the type.
/// </summary>
public class PowerUpButton : MonoBehaviour
{
	public PowerUpType type;

	private void Awake()
	{
		GetComponent<QButton>().pressed += Pressed;
	}

	private void Pressed(QButton button)
	{
		PowerUps.powerups[type].Use();
	}
}
