/*
 * Pairs a power-up type with the sprite shown for it.
 */
using UnityEngine;

[System.Serializable]
public class PowerUpTextureReference
{
	public PowerUpType type;

	public Sprite sprite;
}
