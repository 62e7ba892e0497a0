using UnityEngine;

/// <summary>
/// All values are explicit and grouped by range: 0 is success, low numbers are internal or network
/// errors, and 2000 upward are write and key errors.
/// </summary>
public enum GP_AppStateStatusCodes {
	// Status codes for a state operation.
	STATUS_OK = 0,
	
	// Internal Errors
	STATUS_INTERNAL_ERROR = 1,
	/// <summary>
	/// Same value, 2, as STATUS_CLIENT_RECONNECT_REQUIRED in GPGRoomUpdateStatus.
	/// </summary>
	STATUS_CLIENT_RECONNECT_REQUIRED = 2,

	// Something prevented the call from going through to the server. We do not know if the server
	// got the call or not. The client will attempt to retry this call when the user returns to the app,
	// if the server did get the call it should spot any dupe operations.
	STATUS_NETWORK_ERROR_STALE_DATA = 3,

	// Something disastrous happened that we should pass back to user, like server giving us an error that indicates a bug in our code.
	// The developer should be able to access the status code by StateResult and find out if it was a network error,
	// and can take appropriate failure actions in their app code.
	// Since this is a undefined set of possibilities, we can't give an explanation here, but
	// please check the detailed status with StateResult for more information.
	STATUS_NETWORK_ERROR_NO_DATA = 4,

	// Something prevented the call from going through to the server. We do not know if the server
	// got the call or not. The client will attempt to retry this call when the user returns to the app,
	// if the server did get the call it should spot any dupe operations.
	STATUS_NETWORK_ERROR_OPERATION_DEFERRED = 5,

	// This is returned when a network operation fails but we do not know the network state is
	// stale or NO_DATA. Callers should check whether the result has data in the case of this error code.
	STATUS_NETWORK_ERROR_OPERATION_FAILED = 6,

	// Developer made an error, check LogCat.
	STATUS_DEVELOPER_ERROR = 7,

	// Networking situations the developer can't do much about, but may want to  know about
	STATUS_INTERRUPTED = 14,
	/// <summary>
	/// Codes 8 to 13 are skipped, so the values are not contiguous.
	/// </summary>
	STATUS_TIMEOUT = 15,

	// Developer common mistakes
	STATUS_WRITE_OUT_OF_DATE_VERSION = 2000, // developer is trying to write an old version.
	STATUS_WRITE_SIZE_EXCEEDED = 2001, // developer is trying to write too much data.
	STATUS_STATE_KEY_NOT_FOUND = 2002, // developer is asking about a state key that doesn't exist
	/// <summary>
	/// Highest code; any integer above 2003 matches no member.
	/// </summary>
	STATUS_STATE_KEY_LIMIT_EXCEEDED = 2003
}
