/*
 * On each zoom, resizes and recentres a box collider in proportion to orthographic size / 540. At
 * size 540 it is 510x1020 units centred at (-695, 20, 10); at size 270 every x and y value halves.
 */
using UnityEngine;

public class MenuColliderUpdater : MonoBehaviour
{
    [SerializeField] private BoxCollider menuCollider;

    // Start is called before the first frame update
    [SerializeField] private CameraMover cameraMover;

    void Start()
    {
        cameraMover.OnCameraSizeChange += UpdateCollider;
    }

    void UpdateCollider()
    {
        float size = Camera.main.orthographicSize / 540f; 
        Vector3 newsize = new Vector3(510f *size, 1020.0f *size, 1f );
        Vector3 newcenter = new Vector3(-695f*size, 20.0f * size, 10f);
        menuCollider.size = newsize;
        menuCollider.center = newcenter;
    }
}
