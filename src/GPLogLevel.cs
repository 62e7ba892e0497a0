using UnityEngine;

public enum GPLogLevel {
	/// <summary>
	/// Numeric order runs VERBOSE 0 to ERROR 3, from most to least output.
	/// </summary>
	VERBOSE, // Logs everything, including calls/callbacks
	INFO, // Logs various info calls and errors
	WARNING, // Logs warnings, errors, and important messages from plugin
	ERROR // Logs errors and major important messages
}
