/*
 * Serializable finger states; Disabled is -1, so the zero default is Idle.
 */
using UnityEngine;



[System.Serializable]
public enum FingerState{
	Disabled = -1,
	Idle,
	FingerDown,
	Ended,
	FingerMove,
	Canceled
} 
