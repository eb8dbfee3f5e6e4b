using System;
using UnityEngine;

[ExecuteInEditMode]
public class Zoom : MonoBehaviour
{
    public float defaultFOV = 60.0f;
    public float maxZoomFOV = 15.0f;
    public float sensitivity = 1.0f;

    [Range(0, 1)]
    public float currentZoom;

    void Awake()
    {
        camera = GetComponent<Camera>();
        if (camera && currentZoom == 0)
        {
            // The camera's own FOV overrides the inspector value; a zoomed FOV was set by Update, not the default.
            defaultFOV = camera.fieldOfView;
        }
    }

    void Update()
    {
        // Each scroll step adds 0.05 × sensitivity, so 20 steps go from none to full zoom.
        currentZoom += Input.mouseScrollDelta.y * sensitivity * 0.05f;
        currentZoom = Mathf.Clamp01(currentZoom);
        camera.fieldOfView = Mathf.Lerp(defaultFOV, maxZoomFOV, currentZoom);
    }

	Camera camera;
}
