/*
 * Draws the two limiting parallels through a point to a given line, each ending at one of the
 * given line's ends on the axis or at infinity. Draw builds one, and Init registers a second
 * object whose DrawOtherLine builds the other. Both store their second point in parameters[2][0],
 * which GetStandardPoints pairs with the given point.
 */
using EvklidFunctions;
using TMPro;
using UnityEngine;

public class LimitLinesMode : DrawMode
{
    public LimitLinesMode() : base(new GetObjectType[] { GetObjectType.linelike, GetObjectType.point }, GetObjectType.line, false, false)
    { }

    public override void Draw(ref Vector[][] parameters, LineRenderer lineRenderer, GameObject gameObject, GetObjectType[] types, ref object[] other)
    {
        // A vertical input ends at infinity, so this parallel is the vertical through the point.
        // The crossing with Line.Base shares the point's x, so GetNewPointOnLine returns their
        // midpoint.
        if (DrawerLobachevskiy.IsVertical(parameters[0][0], parameters[0][1]))
        {
            Line l = new Line(parameters[0][0], parameters[0][1]);
            Vector center = DrawerLobachevskiy.GetNewPointOnLine(Intersector.Intersect(Line.Base, l.GetParalelLine(parameters[1][0]))[0], parameters[1][0]);
            parameters[2][0] = center;
            DrawerLobachevskiy.DrawLine(center, parameters[1][0], lineRenderer);
            return;
        }
        // For an arc, the second point lies on the semicircle through the input's left axis end
        // and the point.
        Vector center1 = DrawerLobachevskiy.GetNewPointOnLine(DrawerLobachevskiy.GetLeftPointOfLine(parameters[0][0], parameters[0][1]), parameters[1][0]);
        parameters[2][0] = center1;
        DrawerLobachevskiy.DrawLine(center1, parameters[1][0], lineRenderer);
    }

    public override void Init(ref Vector[][] parameters, LineRenderer lineRenderer, GameObject gameObject, GetObjectType[] types, ref object[] other, GameObject[] gameObjects)
    {
        System.Array.Resize(ref parameters, 3);
        // One slot for the computed second point.
        System.Array.Resize(ref parameters[2], 1);
        
        script.Add(new UpdateScriptSupport(GetNewLineRenderer(), DrawOtherLine, types, GetStandardPoints, GetObjectType.line, gameObjects, InitOtherLine));
    }
    
    public void InitOtherLine(ref Vector[][] parameters, LineRenderer lineRenderer, GameObject gameObject, GetObjectType[] types, ref object[] other, GameObject[] gameObjects)
    {
        System.Array.Resize(ref parameters, 3);
        System.Array.Resize(ref parameters[2], 1);
    }

    public void DrawOtherLine(ref Vector[][] parameters, LineRenderer lineRenderer, GameObject gameObject, GetObjectType[] types, ref object[] other)
    {
        if (DrawerLobachevskiy.IsVertical(parameters[0][0], parameters[0][1]))
        {
            Line l = new Line(parameters[0][0], parameters[0][1]);
            // Here the other end of a vertical input is its crossing with Line.Base, and the
            // second point lies on the arc from there through the point.
            Vector center = DrawerLobachevskiy.GetNewPointOnLine(Intersector.Intersect(Line.Base, l)[0], parameters[1][0]);
            parameters[2][0] = center;
            DrawerLobachevskiy.DrawLine(center, parameters[1][0], lineRenderer);
            return;
        }
        // Uses the right axis end, mirroring Draw.
        Vector center1 = DrawerLobachevskiy.GetNewPointOnLine(DrawerLobachevskiy.GetRightPointOfLine(parameters[0][0], parameters[0][1]), parameters[1][0]);
        parameters[2][0] = center1;
        DrawerLobachevskiy.DrawLine(center1, parameters[1][0], lineRenderer);
    }

    protected override Vector[] GetStandardPoints(ref Vector[][] parameters, GetObjectType[] types)
    {
        return new Vector[] {parameters[1][0], parameters[2][0]};
    }
}
