using UnityEngine;

/// <summary>
/// Represents the types of achievements: standard and incremental.
/// </summary>
public enum GPAchievementType {
	/// <summary>
	/// TYPE_STANDARD is 0, so unset values read as standard.
	/// </summary>
	TYPE_STANDARD, // Standard achievement
	TYPE_INCREMENTAL, // Incremental achievement
}
