/*
 * Two enums: request state, pending or deleted, and profile image sizes.
 */
using UnityEngine;


public enum FBAppRequestState {
    Pending,
    Deleted
}


public enum FacebookProfileImageSize {
	large,
	normal,
	small,
	square,
}
