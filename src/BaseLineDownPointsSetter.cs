/*
 * Keeps a horizontal two-point line at y = 0.001 that spans exactly the camera's visible width. It
 * is recomputed on every OnAnyCameraChange from CameraMover and once in Start, so it is placed
 * even if the camera's first event fired earlier. The subscription is removed in OnDestroy.
 */
using UnityEngine;

public class BaseLineDownPointsSetter : MonoBehaviour
{
    [SerializeField] private CameraMover cameraMover;
    LineRenderer lineRenderer;
    private Mesh mesh;
    private MeshCollider meshCollider;

    // Start is called before the first frame update
    void Start()
    {
        lineRenderer = gameObject.GetComponent<LineRenderer>();
        meshCollider = gameObject.GetComponent<MeshCollider>();
        cameraMover.OnAnyCameraChange += UpdatePoints;
        lineRenderer.positionCount = 2;
        mesh = new Mesh();
        UpdatePoints();
    }

    void UpdatePoints()
    {
        // Width scales with orthographic size, so the line keeps a constant on-screen thickness;
        // at size 21 the multiplier is 1.
        float size = Camera.main.orthographicSize / 21f;
        lineRenderer.widthMultiplier = size;
        var delta = cameraMover.GetDeltaVector();
        var cc = Camera.main.transform.position;
        cc.z = -0.5f;
        // p1 and p2 take the left and right view edges (camera x minus and plus the half-width);
        // their y is overwritten below, so only x comes from delta.
        var p1 = cc - delta;
        var p2 = cc + new Vector3(delta.x, -delta.y, 0);
        p1.y = 0.001f;
        p2.y = 0.001f;
        lineRenderer.SetPosition(0, p1);
        lineRenderer.SetPosition(1, p2);
    }

    private void OnDestroy()
    {
        cameraMover.OnAnyCameraChange -= UpdatePoints;
    }
}
