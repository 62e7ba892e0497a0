/*
 * Left- or right-hand control layouts; LeftHand is zero, the default.
 */
using UnityEngine;

public enum GameControlsEnum
{
	LeftHand,
	RightHand
}
