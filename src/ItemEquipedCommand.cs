/*
 * Unequips the item on this slot's GameObject through GUIEquip.ins, then runs the base button
 * handling.
 */
using UnityEngine;

public class ItemEquipedCommand : ButtonCommand
{
	protected override void HandlePressed(Button button)
	{
		Debug.Log("[ItemEquipedCommand]: " + gameObject.name);
		GUIEquip.ins.UnEquip(gameObject);
		
		base.HandlePressed(button);
	}
}
