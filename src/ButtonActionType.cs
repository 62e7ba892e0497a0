/*
 * Three button action modes; Delayed is value zero and therefore the default.
 */
using UnityEngine;

public enum ButtonActionType {
    Delayed,
    Switch,
    Hold
}
