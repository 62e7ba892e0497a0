/*
 * Same two delivery kinds as GP_RTM_MessageType, with upper-case names.
 */
using UnityEngine;

public enum GP_RTM_PackageType {
	RELIABLE,
	UNRELIABLE
}
