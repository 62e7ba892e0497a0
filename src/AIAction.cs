/// <summary>
/// What a unit is doing; the units' Update methods switch on it.
/// </summary>
public enum AIAction
{
	NONE,
	IDLE,
	WANDERING,
	ATTACKING,
	ANGRY,
	TAUNT,
	BREAK,
	ESCAPE,
	RUNNING,
	DEAD,
	GO_TO_BAIT,
	FOLLOW
}
