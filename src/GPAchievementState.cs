using UnityEngine;

/// <summary>
/// Represents the states of an achievement.
/// </summary>
public enum GPAchievementState {
	/// <summary>
	/// STATE_UNLOCKED is 0; an unset value reads as unlocked, not hidden.
	/// </summary>
	STATE_UNLOCKED, // Unlocked state
	STATE_REVEALED, // Revealed state
	STATE_HIDDEN, // Hidden state
}
