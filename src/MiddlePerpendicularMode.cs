/*
 * Draws the perpendicular bisector of a segment. MiddlePoint finds the midpoint, DrawPerpendicular
 * draws the line through it at right angles to the segment, and both points are kept in
 * parameters[1] for GetStandardPoints.
 */
using EvklidFunctions;
using UnityEngine;

public class MiddlePerpendicularMode : DrawMode
{
    public MiddlePerpendicularMode() : base(new GetObjectType[] { GetObjectType.section }, GetObjectType.line, true, false)
    { }

    public override void Draw(ref Vector[][] parameters, LineRenderer lineRenderer, GameObject gameObject, GetObjectType[] types, ref object[] other)
    {
        parameters[1][0] = DrawerLobachevskiy.MiddlePoint(parameters[0][0], parameters[0][1]);
        parameters[1][1] = DrawerLobachevskiy.DrawPerpendicular(parameters[0][0], parameters[0][1], parameters[1][0], lineRenderer);
    }

    public override void Init(ref Vector[][] parameters, LineRenderer lineRenderer, GameObject gameObject, GetObjectType[] types, ref object[] other, GameObject[] gameObjects)
    {
        // Room for the midpoint and the second point.
        System.Array.Resize(ref parameters, 2);
        System.Array.Resize(ref parameters[1], 2);
    }

    protected override Vector[] GetStandardPoints(ref Vector[][] parameters, GetObjectType[] types)
    {
        return new Vector[2] { parameters[1][0], parameters[1][1] };
    }
}
