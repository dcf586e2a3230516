/*
 * Converts a mouse position in screen pixels to world coordinates for the orthographic main
 * camera, scaling pixels to view units and offsetting from the view's bottom-left corner. For
 * example, on a 1920x1080 screen at size 5, pixel (960, 540) maps to the camera's x and y.
 */
using UnityEngine;

public static class CoordsTransformator
{
    public static Vector3 Transform(Vector3 MouseCoords)
    {
        Vector3 t = Camera.main.transform.position;
        double size = Camera.main.orthographicSize;
        double W = Screen.width;
        double H = Screen.height;
        double height = size * 2;
        double width = height * W / H;
        float x = (float) (MouseCoords.x / W * width);
        float y = (float) (MouseCoords.y / H * height);
        Vector3 k = new Vector3(x, y, 0);
        Vector3 delta = new Vector3((float) width / 2, (float) height / 2, t.z);
        Vector3 res = t + k - delta;
        // The result's y is clamped to at least 0.01, and z is forced to 0.
        res = new Vector3(res.x, Mathf.Max(res.y,0.01f), 0);
        return res;
    }
}
