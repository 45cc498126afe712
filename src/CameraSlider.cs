/*
 * While the right mouse button is held, drags Camera.main opposite to the pointer at 100 pixels
 * per world unit, measured from where the camera stood at the press.
 */
using UnityEngine;

public class CameraSlider : MonoBehaviour
{
    private Camera mainCamera;
    private Vector3 cameraPosition;
    private Vector3 pointerDownPosition;
    void Start()
    {
        mainCamera = Camera.main;
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(1))
        {
            pointerDownPosition = Input.mousePosition;
            cameraPosition = mainCamera.transform.position;
        }
        else if (Input.GetMouseButton(1)) {
            // Pressing at (500, 300) and moving to (600, 300) gives (−100, 0, 0) / 100, which
            // moves the camera 1 unit left; z stays the same because mousePosition z is 0.
            mainCamera.transform.position =(pointerDownPosition - Input.mousePosition)/ 100 + cameraPosition;
        }
    }
}
