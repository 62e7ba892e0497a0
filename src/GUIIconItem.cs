/*
 * Tags an object with the Items value it represents.
 */
using UnityEngine;

public class GUIIconItem : MonoBehaviour
{
	public Items itemType;
}
