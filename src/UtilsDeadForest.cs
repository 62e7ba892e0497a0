/*
 * Holds the ground and unit layer numbers as static, writable fields.
 */
using UnityEngine;

public static class UtilsDeadForest  {

	public static int groundLayerID = 12;
	public static int unitLayerID = 14;
}
