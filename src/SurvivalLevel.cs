using UnityEngine;

/// <summary>
/// Marks a difficulty icon with the arena level it shows.
/// </summary>
public class SurvivalLevel : MonoBehaviour
{
	public int level;
}
