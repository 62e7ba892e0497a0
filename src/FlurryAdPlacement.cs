/*
 * Three ad placements: bottom banner, top banner or full screen.
 */
using UnityEngine;

public enum FlurryAdPlacement {
    BannerBottom,
    BannerTop,
    FullScreen
}
