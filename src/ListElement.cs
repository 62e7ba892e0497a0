/*
 * Reports an element's size from its BoundsObject and draws those bounds in green as editor
 * gizmos.
 */
using UnityEngine;
using ParkingGame;

public class ListElement : MonoBehaviour {
    public BoundsObject boundsObject;
    public SlideList slideList;

    public Vector2 Size {
        // Without a bounds object the size is zero rather than an error.
        get { return boundsObject == null ? Vector3.zero : boundsObject.Bounds.size; }
    }

    private void Awake() {
        // Looks up a BoundsObject on this GameObject only when none was assigned.
        if (boundsObject == null) {
            boundsObject = GetComponent<BoundsObject>();
        }
    }

    private void OnDrawGizmos() {
        if (boundsObject != null) {
            Util.DrawBounds(boundsObject.Bounds, Color.green);
        }
    }
}
