/*
 * Two collider categories, wheels and airplane, numbered 0 and 1.
 */
using UnityEngine;

public enum ColliderTypes 
{ 
    wheels,
    airPlane,
}
