/*
 * Draws the perpendicular from a point to a line-like object through DrawPerpendicular. It stores
 * the returned second point in parameters[2][0] and reports it together with the given point as
 * the line's defining points.
 */
using EvklidFunctions;
using UnityEngine;

public class PerpendicularMode : DrawMode
{
    public PerpendicularMode() : base(new GetObjectType[] { GetObjectType.linelike, GetObjectType.point }, GetObjectType.line, false, false)
    { }

    public override void Draw(ref Vector[][] parameters, LineRenderer lineRenderer, GameObject gameObject, GetObjectType[] types, ref object[] other)
    {
        parameters[2][0] = DrawerLobachevskiy.DrawPerpendicular(parameters[0][0], parameters[0][1], parameters[1][0], lineRenderer);
    }

    public override void Init(ref Vector[][] parameters, LineRenderer lineRenderer, GameObject gameObject, GetObjectType[] types, ref object[] other, GameObject[] gameObjects)
    {
        System.Array.Resize(ref parameters, 3);
        // One output slot after the line and the point.
        System.Array.Resize(ref parameters[2], 1);
    }

    protected override Vector[] GetStandardPoints(ref Vector[][] parameters, GetObjectType[] types)
    {
        return new Vector[2] {parameters[1][0], parameters[2][0]};
    }
}
