/// <summary>
/// Participant statuses start at -1 Unknown; NotInvited follows at zero, the default.
/// </summary>
public enum GPGTurnBasedParticipantStatus {
	Unknown = -1,
	NotInvited,
	Invited,
	Joined,
	Declined,
	Left,
	Finished,
	Unresponsive
}
