using UnityEngine;

/// <summary>
/// Marks a picture with the arena it shows.
/// </summary>
public class SurvivalImages : MonoBehaviour
{
	public Locations arena;
}
