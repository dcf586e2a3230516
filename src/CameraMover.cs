/*
 * Pans and zooms an orthographic camera from the keyboard each LateUpdate, keeping the visible
 * area between y = 0 and y = maxY. Any pan or zoom raises OnAnyCameraChange, and zooms also raise
 * OnCameraSizeChange, which other components use to rescale lines, points and colliders. Both
 * events fire once in Start, so subscribers registered by then receive initial values.
 */
using System;
using UnityEngine;

public class CameraMover : MonoBehaviour
{
    public Action OnCameraSizeChange;
    public Action OnAnyCameraChange;
    public int a = 10;
    public Transform camTransform;
    private Camera cameraobj;
    private readonly float alpha = 0.05f;
    private readonly float zoomeps = 0.01f;
    public readonly float maxY = 20000f;
    private const float eps = 0.00001f;

    void Awake()
    {
        camTransform = GetComponent<Transform>();
        cameraobj = GetComponent<Camera>();
    }

    /// <summary>
    /// Returns the view's half-width and half-height in world units; size 10 on a 1920x1080 screen
    /// gives (17.78, 10, 0).
    /// </summary>
    public Vector3 GetDeltaVector()
    {
        float h = cameraobj.orthographicSize;
        float w = h * Screen.width / Screen.height;
        return new Vector3(w, h, 0);
    }

    // Start is called before the first frame update
    void Start()
    {
        // Places the camera so the view's bottom-left corner sits at (0, eps), keeping the current
        // z.
        camTransform.position = GetDeltaVector()+new Vector3(0,eps,camTransform.position.z);
        OnAnyCameraChange?.Invoke();
        OnCameraSizeChange?.Invoke();
    }

    // Update is called once per frame
    void LateUpdate()
    {
        // The pan step per frame is 5% of the orthographic size, so panning speed follows zoom: at
        // size 10 the camera moves 0.5 units per frame.
        float delta = alpha * cameraobj.orthographicSize;
        if (Input.GetKey(KeyCode.W))
        {
            // Clamped so the top edge (y plus half-height) stays below maxY.
            camTransform.position = new Vector3(camTransform.position.x, Mathf.Min(camTransform.position.y + delta, maxY - GetDeltaVector().y - eps), camTransform.position.z);
            OnAnyCameraChange?.Invoke();
        }

        if (Input.GetKey(KeyCode.A))
        {
            camTransform.position += delta * Vector3.left;
            OnAnyCameraChange?.Invoke();
        }

        if (Input.GetKey(KeyCode.D))
        {
            camTransform.position += delta * Vector3.right;
            OnAnyCameraChange?.Invoke();
        }

        if (Input.GetKey(KeyCode.S))
        {
            // Clamped so the bottom edge (y minus half-height) stays above y = 0.
            camTransform.position = new Vector3(camTransform.position.x, Mathf.Max(camTransform.position.y - delta, GetDeltaVector().y+eps), camTransform.position.z);
            OnAnyCameraChange?.Invoke();
        }

        if (Input.GetKey(KeyCode.UpArrow))
        {
            // UpArrow enlarges the view by 1%. If that pushes the bottom edge below eps or the top
            // edge to maxY + eps, subtracting zoomeps*old restores exactly the old size (old*1.01
            // - old*0.01 = old), and no event fires.
            float old=cameraobj.orthographicSize;
            cameraobj.orthographicSize += zoomeps * cameraobj.orthographicSize;
            if((camTransform.position-GetDeltaVector()).y<eps)
                cameraobj.orthographicSize-=zoomeps*old;
            else if((camTransform.position+GetDeltaVector()).y>=eps+maxY)
                cameraobj.orthographicSize-=zoomeps*old;
            else
            {
                OnAnyCameraChange?.Invoke();
                OnCameraSizeChange?.Invoke();
            }
        }

        if (Input.GetKey(KeyCode.DownArrow))
        {
            // DownArrow shrinks the view by 1% but never below size 1.
            float newsize = (cameraobj.orthographicSize - zoomeps * cameraobj.orthographicSize);
            if (newsize >= 1.0f)
            {
                cameraobj.orthographicSize = newsize;
                OnAnyCameraChange?.Invoke();
                OnCameraSizeChange?.Invoke();
            }
        }
    }
}
