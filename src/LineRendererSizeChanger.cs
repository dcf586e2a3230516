/*
 * On each zoom, scales the line width to orthographic size / 21. When the line has positions, it
 * also bakes the current shape into a mesh assigned to the MeshCollider, so the Physics raycasts
 * used for picking match the drawn line. The mesh is created here and destroyed with the
 * component.
 */
using UnityEngine;

public class LineRendererSizeChanger : MonoBehaviour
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
        cameraMover.OnCameraSizeChange += UpdateWidth;
        mesh = new Mesh();
    }

    void UpdateWidth()
    {
        float size = Camera.main.orthographicSize / 21f;
        lineRenderer.widthMultiplier = size;
        // BakeMesh is called only when the line has positions; an empty line is left as it is.
        if (lineRenderer.positionCount != 0)
        {
            lineRenderer.BakeMesh(mesh, false);
            meshCollider.sharedMesh = mesh;
        }
    }

    private void OnDestroy()
    {
        cameraMover.OnCameraSizeChange -= UpdateWidth;
        Destroy(mesh);
    }
}
