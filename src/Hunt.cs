/*
 * Logs a marker when its button is pressed, with no other effect.
 */
using UnityEngine;

public class Hunt : ButtonCommand {
    protected override void HandlePressed(Button button) {
        Debug.Log("[Hunt]");
    }
}
