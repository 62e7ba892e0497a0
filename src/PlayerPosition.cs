using UnityEngine;

/// <summary>
/// A place the player can stand, with the spawn lines enemies come from there.
/// </summary>
public class PlayerPosition : MonoBehaviour
{
	public Transform[] spawnLines;
}
