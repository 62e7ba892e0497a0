/*
 * Four app request action kinds; Undefined is last, value 3, not the default.
 */
using UnityEngine;

//--------------------------
//  Enums
//--------------------------

public enum FBAppRequestActionType {
    Send,
    AskFor,
    Turn,
    Undefined
}
