/*
 * Takes three points in order, draws an arc through them with DrawerLobachevskiy.DrawArc, and
 * reports the same three points as its standard points. Picking the same point twice is rejected,
 * because canTwice stays false.
 */
using UnityEngine;

class StandardArcMode : DrawMode
{
    public StandardArcMode() : base(
        new[] { GetObjectType.point, GetObjectType.point, GetObjectType.point }, GetObjectType.arc, inOrder: true)
    {
    }

    /// <summary>
    /// Lets derived modes reuse the arc drawing with other input types and another result type.
    /// </summary>
    public StandardArcMode(GetObjectType[] x, GetObjectType name) : base(x, name, inOrder: true)
    {
    }

    public override void Draw(ref EvklidFunctions.Vector[][] parameters, LineRenderer lineRenderer, GameObject gameObject,
        GetObjectType[] types, ref object[] other)
    {
        DrawerLobachevskiy.DrawArc(parameters[0][0], parameters[1][0], parameters[2][0], lineRenderer);
    }
    protected override EvklidFunctions.Vector[] GetStandardPoints(ref EvklidFunctions.Vector[][] parameters, GetObjectType[] types)
    {
        return new[] { parameters[0][0] , parameters[1][0], parameters[2][0]};
    }
}
