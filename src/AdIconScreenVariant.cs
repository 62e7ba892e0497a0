/*
 * Three screen aspect choices; Aspect_Any is zero and therefore the default.
 */
using UnityEngine;

public enum AdIconScreenVariant {
	Aspect_Any,
    Aspect_16x9,
    Aspect_4x3
}
