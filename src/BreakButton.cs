/*
 * Two callback signatures: a parameterless handler and one receiving touch-down state.
 */
using UnityEngine;

public delegate void BreakButtonHandler();

public delegate void BreakButtonPressed(bool touchDown);
