/*
 * Draws the whole line through two chosen points and reports those points as its defining pair.
 */
using EvklidFunctions;
using UnityEngine;

internal class StandardLineMode : DrawMode
{
    public StandardLineMode() : base (
        new GetObjectType[] { GetObjectType.point, GetObjectType.point },
        GetObjectType.line, true, false
        ) { }

    /// <summary>
    /// Lets a subclass keep the two-point input but report a different result type.
    /// </summary>
    protected StandardLineMode(GetObjectType name) : base (
        new GetObjectType[] { GetObjectType.point, GetObjectType.point },
        name, true, false
        ) { }

    public override void Draw(ref Vector[][] parameters, LineRenderer lineRenderer, GameObject gameObject, GetObjectType[] types, ref object[] other)
    {
        DrawerLobachevskiy.DrawLine(parameters[0][0], parameters[1][0], lineRenderer);
    }

    protected override Vector[] GetStandardPoints(ref Vector[][] parameters, GetObjectType[] types)
    {
        return new Vector[] { parameters[0][0], parameters[1][0] };
    }
}
