/*
 * Five ad size choices, four named by dimensions plus a smart banner.
 */
using UnityEngine;

public enum AdMobAndroidAd {
    phone320x50,
    tablet300x250,
    tablet468x60,
    tablet728x90,
    smartBanner
}
