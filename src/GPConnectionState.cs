using UnityEngine;

/// <summary>
/// Only STATE_UNCONFIGURED is explicit; the rest follow on, so STATE_CONNECTED is 3.
/// </summary>
public enum GPConnectionState {
	/// <summary>
	/// Indicates the object was not configured, so it can't do anything
	/// </summary>
	STATE_UNCONFIGURED = 0,
	/// <summary>
	/// Disconnected, and will not try to auto-reconnect
	/// </summary>
	STATE_DISCONNECTED,
	/// <summary>
	/// Trying to connect
	/// </summary>
	STATE_CONNECTING,
	/// <summary>
	/// Connection established. Players may make API calls
	/// </summary>
	STATE_CONNECTED,
}
