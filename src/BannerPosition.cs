/*
 * Six banner placements, three along the bottom and three along the top.
 */
using UnityEngine;

public enum BannerPosition {
    bottom_left,
    bottom_center,
    bottom_right,
    up_left,
    up_center,
    up_right
}
