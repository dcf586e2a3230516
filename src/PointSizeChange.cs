/*
 * Scales the object uniformly in x and y by orthographic size / 21 on every zoom, so points keep a
 * constant on-screen size; size 42 gives scale 2. The subscription is removed on destroy.
 */
using UnityEngine;

public class PointSizeChange : MonoBehaviour
{
    // Start is called before the first frame update
    [SerializeField] private CameraMover cameraMover;

    void Start()
    {
        cameraMover.OnCameraSizeChange += UpdatePointSize;
    }

    void UpdatePointSize()
    {
        float scale = Camera.main.orthographicSize / 21f;
        transform.localScale = new Vector3(scale, scale, 1);
    }

    private void OnDestroy()
    {
        cameraMover.OnCameraSizeChange -= UpdatePointSize;
    }
}
