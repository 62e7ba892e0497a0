/*
 * Two layout orientations, numbered 0 and 1; Horizontal is the default.
 */
using UnityEngine;

public enum Alignment
{
    Horizontal,
    Vertical
}
