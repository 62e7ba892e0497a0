/*
 * Reliable or unreliable message delivery, with Reliable as the zero default.
 */
using UnityEngine;

public enum GP_RTM_MessageType
{
	Reliable,
	Unreliable
}
