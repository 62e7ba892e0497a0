/*
 * Turns this object toward objectPosition every frame. SetStart first copies the CameraLook
 * object's position and rotation, so the turn begins from the current view.
 */
using UnityEngine;

public class PrologEndCameraRotation : MonoBehaviour {

    public Transform objectPosition;

    public void SetStart()
    {
        Debug.Log(">>>>>>>>>>>  Set position");
        transform.position = FindObjectOfType<CameraLook>().transform.position;
        transform.rotation = FindObjectOfType<CameraLook>().transform.rotation;
    }

    void Update()
    {
        if (objectPosition != null)
        {
            transform.LookAt(objectPosition.position);
        }
    }
    
}
