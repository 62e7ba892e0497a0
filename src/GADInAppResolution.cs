/*
 * Four in-app resolution outcomes; success is value zero, the default.
 */
using UnityEngine;

public enum GADInAppResolution
{
    RESOLUTION_SUCCESS,
    RESOLUTION_FAILURE,
    RESOLUTION_INVALID_PRODUCT,
    RESOLUTION_CANCELLED
}
