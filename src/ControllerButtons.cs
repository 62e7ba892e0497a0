using UnityEngine;

public enum ControllerButtons {
    /// <summary>
    /// Buttons run 0 to 12; D-pad directions are 6 to 9, PAUSE is 12.
    /// </summary>
    LAS_BUTTON = 0, // Left analog stick press
    RAS_BUTTON, // Right analog stick press
    BUTX, // X
    BUTY, // Y
    BUTA, // A
    BUTB, // B
    UP,
    DOWN,
    LEFT,
    RIGHT,
    LEFTTOP, // Left top button
    RIGHTTOP, // Right top button
    PAUSE // Pause button
};
