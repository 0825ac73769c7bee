using UnityEngine;

[ExecuteInEditMode]
public class Zoom : MonoBehaviour
{
    private new Camera camera;
    public float defaultFOV = 60f;
    public float maxZoomFOV = 15f;
    public float sensitivity = 1f;

    [Range(0, 1)]
    public float currentZoom;

    private void Awake()
    {
        camera = GetComponent<Camera>();
        if (camera && currentZoom < 1)
        {
            // The camera's own FOV, with currentZoom taken out, becomes the unzoomed value, replacing the inspector value.
            defaultFOV = (camera.fieldOfView - maxZoomFOV * currentZoom) / (1 - currentZoom);
        }
    }

    void Update()
    {
        // One scroll notch at sensitivity 1 moves zoom by 0.05, so 20 notches span the range.
        currentZoom += Input.mouseScrollDelta.y * sensitivity * 0.05f;
        currentZoom = Mathf.Clamp01(currentZoom);
        // Zoom 0 gives defaultFOV and 1 gives maxZoomFOV; 0.5 between 60 and 15 gives 37.5.
        camera.fieldOfView = Mathf.Lerp(defaultFOV, maxZoomFOV, currentZoom);
    }
}
