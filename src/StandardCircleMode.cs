/*
 * Takes two points in order, draws a circle with DrawerLobachevskiy.DrawCircle from the first and
 * second point, and reports both as its standard points. Picking the same point twice is rejected.
 */
using UnityEngine;

public class StandardCircleMode : DrawMode
{
    public StandardCircleMode() : base(new[] { GetObjectType.point, GetObjectType.point }, GetObjectType.circle,
        inOrder: true)
    {
    }
    public override void Draw(ref EvklidFunctions.Vector[][] parameters, LineRenderer lineRenderer, GameObject gameObject, GetObjectType[] types,
        ref object[] other)
    {
        DrawerLobachevskiy.DrawCircle(parameters[0][0], parameters[1][0], lineRenderer);
    }
    protected override EvklidFunctions.Vector[] GetStandardPoints(ref EvklidFunctions.Vector[][] parameters, GetObjectType[] types)
    {
        return new[] { parameters[0][0] , parameters[1][0]};
    }
}
