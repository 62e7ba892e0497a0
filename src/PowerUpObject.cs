/*
 * Links one power-up slot's button, icon and count label to its type.
 */
using UnityEngine;

[System.Serializable]
public class PowerUpObject
{
	public PowerUpButton button;

	public SpriteRenderer icon;

	public exSpriteFont count;

	public PowerUpType type;
}
