/*
 * Spins its object about the Y axis by speed degrees each frame.
 */
using UnityEngine;

public class RotateCamera : MonoBehaviour {
    public float speed = 0.1f;
    
    void Update() {
        transform.Rotate(new Vector3(0, speed, 0));
    }
}
