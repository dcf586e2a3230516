/*
 * Ray tool: the line tool with the ray type, drawing through DrawRay from the first point of each
 * of the first two inputs.
 */
using EvklidFunctions;
using UnityEngine;

internal class StandardRayMode : StandardLineMode
{
    public StandardRayMode() : base(GetObjectType.ray) { }

    public override void Draw(ref Vector[][] parameters, LineRenderer lineRenderer, GameObject gameObject, GetObjectType[] types, ref object[] other)
    {
        DrawerLobachevskiy.DrawRay(parameters[0][0], parameters[1][0], lineRenderer);
    }
}
