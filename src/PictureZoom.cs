/*
 * Double-clicking an image, meaning two mouse-down events within half a second, toggles a zoomed
 * view. Zooming in shrinks the camera's orthographic size by zoomFactor and sets
 * DragObserver.BlockTouches. Zooming out restores the camera size, the image's starting local
 * position and the flag. While zoomed, Update keeps the zoomed size and pans the image with the
 * first touch's movement, refusing moves on any axis that would cross fixed local bounds. The
 * static zoomed flag and instance are shared by every copy, and instance holds whichever copy woke
 * last.
 */
using UnityEngine;

public class PictureZoom : MonoBehaviour {

    public Camera cam;
    private Vector3 CameraPos;
    public static bool zoomed;
    public float zoomFactor = 2.5f;
    public float speed = 0.1f;

    private int clickCount;
    private float clickTime;
    private Vector3 initialImagePosition;

    public float initialCameraSize;
    private float cameraZoom;

    public static PictureZoom instance;

    // Use this for initialization
    void Awake () {
        instance = this;
        initialImagePosition = gameObject.transform.localPosition;
        initialCameraSize = cam.orthographicSize;
        // A smaller orthographic size magnifies: a size of 5 divided by 2.5 gives 2, a view 2.5
        // times closer.
        cameraZoom = initialCameraSize / zoomFactor;
        zoomed = false;
    }

    public void ZoomOut()
    {
        zoomed = false;
        EnableButtons();
        cam.orthographicSize = initialCameraSize;
        gameObject.transform.localPosition = initialImagePosition;
    }

    void OnMouseDown()
    {
        clickCount += 1;
        DetectDoubleClick();
    }
    
    void Update ()
    {
        // Clicks older than half a second are forgotten, so a slow second click counts as a fresh
        // first click.
        if (Time.time-clickTime > 0.5f)
        {
            clickCount = 0;
        }

        if (zoomed)
        {
            // Reapplied every frame while zoomed.
            cam.orthographicSize = cameraZoom;
            if (Input.touchCount > 0)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Moved)
                {
                    Vector2 touchDeltaPosition = Input.GetTouch(0).deltaPosition;

                    // Each axis is tested on its own, with the raw touch delta added to the
                    // current local position, against ±65 in x and ±50 in y. A blocked axis is
                    // zeroed, so the image can still slide along the other.
                    if (gameObject.transform.localPosition.x + touchDeltaPosition.x < -65)
                    {
                        touchDeltaPosition.x = 0;
                    }

                    if (gameObject.transform.localPosition.x + touchDeltaPosition.x > 65)
                    {
                        touchDeltaPosition.x = 0;
                    }

                    if (gameObject.transform.localPosition.y + touchDeltaPosition.y < -50)
                    {
                        touchDeltaPosition.y = 0;
                    }

                    if (gameObject.transform.localPosition.y + touchDeltaPosition.y > 50)
                    {
                        touchDeltaPosition.y = 0;
                    }

                    // Translate moves along the object's own axes, scaled by speed. A 20-pixel
                    // drag with speed 0.1 moves 2 units.
                    transform.Translate(touchDeltaPosition.x * speed, touchDeltaPosition.y * speed, 0);
                }
            }
        } 
    }

    void DetectDoubleClick()
    {
        if (clickCount == 1)
        {
            clickTime = Time.time;
        }
        // Example: clicks at 1.0 s and 1.3 s give a count of 2 within 0.5 s and toggle the zoom.
        // The count then resets, so a third click starts a new pair.
        if (Time.time - clickTime < 0.5f && clickCount == 2)
        {
            if (zoomed)
            {
                ZoomOut();
            }
            else
            {
                zoomed = true;
                DisableButtons();
            }
            
            clickCount = 0;
        }
    }

    void DisableButtons()
    {
        // Set while zoomed and cleared again in EnableButtons when zooming out.
        DragObserver.BlockTouches = true;
    }

    void EnableButtons()
    {
        DragObserver.BlockTouches = false;
    }
}
