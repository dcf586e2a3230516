/*
 * Section tool: the line tool with the section type, drawing through DrawSection from the first
 * point of each of the first two inputs.
 */
using EvklidFunctions;
using UnityEngine;

internal class StandardSectionMode : StandardLineMode
{
    public StandardSectionMode() : base(GetObjectType.section) { }

    public override void Draw(ref Vector[][] parameters, LineRenderer lineRenderer, GameObject gameObject, GetObjectType[] types, ref object[] other)
    {
        DrawerLobachevskiy.DrawSection(parameters[0][0], parameters[1][0], lineRenderer);
    }
}
