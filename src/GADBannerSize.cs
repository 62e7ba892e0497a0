/*
 * Banner sizes numbered from 1, so the zero default matches no member.
 */
using UnityEngine;

public enum GADBannerSize
{
    BANNER = 1,
    SMART_BANNER,
    FULL_BANNER,
    LEADERBOARD,
    MEDIUM_RECTANGLE
}
