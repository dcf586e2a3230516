/*
 * Constructs both angle bisectors of two crossing lines: Draw makes one, and Init registers a
 * second object whose DrawOtherLine makes the other. Each draw finds the crossing point and
 * replaces every arc input by its Euclidean tangent there. It then picks one Euclidean bisector of
 * the two resulting lines and turns it back into a hyperbolic line through the crossing. The
 * crossing and a second point go into parameters[2], which GetStandardPoints returns.
 */
using EvklidFunctions;
using UnityEngine;

internal class BisectorMode : DrawMode
{
    public BisectorMode() : base (
        new GetObjectType[] { GetObjectType.linelike, GetObjectType.linelike },
        GetObjectType.line, true, false
        ) { }

    /// <summary>
    /// Each input is given by two points in parameters[0] and parameters[1]; parameters[2] needs
    /// the two slots made by Init, because the result is written there.
    /// </summary>
    public override void Draw(ref Vector[][] parameters, LineRenderer lineRenderer, GameObject gameObject, GetObjectType[] types, ref object[] other)
    {
        // A vertical input keeps this Euclidean line; an arc input is replaced below by its
        // tangent at the crossing.
        Line l1 = new Line(parameters[0][0], parameters[0][1]), l2 = new Line(parameters[1][0], parameters[1][1]);
        Vector point;
        if (DrawerLobachevskiy.IsVertical(parameters[0][0], parameters[0][1])) //определить, параллельна ли хотя бы одна прямая оси Oy
        {
            if (DrawerLobachevskiy.IsVertical(parameters[1][0], parameters[1][1])) //обе прямые в системе Лобачевского параллельны Oy
            {
                // Two vertical inputs have no single crossing, so nothing is drawn and
                // parameters[2] is left as it was.
                return;
            }
            else //какая-то кривая, исходит из центра окружности
            {
                // Circle of the arc input: centred at its GetLineCenter axis point and passing
                // through its first point.
                Circle circle = new Circle(
                    DrawerLobachevskiy.GetLineCenter(parameters[1][0], parameters[1][1]), parameters[1][0]);
                Vector[] vecs = Intersector.Intersect(l1, circle);
                if (vecs.Length == 0)
                {
                    throw new System.NotFiniteNumberException("Прямые не пересекаются");
                }
                // Takes the first intersection if it is above the axis, else the last one:
                // (2,-1),(2,1) give (2,1).
                point = vecs[0].y > 0 ? vecs[0] : vecs[vecs.Length - 1];
                // With the arc swapped for its tangent, the angle at the crossing is the angle
                // between two Euclidean lines.
                l2 = circle.GetTangentLines(point)[0];
            }
        }
        else if (DrawerLobachevskiy.IsVertical(parameters[1][0], parameters[1][1])) //какая-то кривая, исходит из центра окружности
        {
            Circle circle = new Circle(
                DrawerLobachevskiy.GetLineCenter(parameters[0][0], parameters[0][1]), parameters[0][0]);
            Vector[] vecs = Intersector.Intersect(circle, l2);
            if (vecs.Length == 0)
            {
                throw new System.NotFiniteNumberException("Прямые не пересекаются");
            }
            point = vecs[0].y > 0 ? vecs[0] : vecs[vecs.Length - 1];
            l1 = circle.GetTangentLines(point)[0];
        }
        else
        {
            Circle c1 = new Circle(DrawerLobachevskiy.GetLineCenter(parameters[0][0], parameters[0][1]), parameters[0][0]),
                c2 = new Circle(DrawerLobachevskiy.GetLineCenter(parameters[1][0], parameters[1][1]), parameters[1][0]);
            // Two circles centred on the axis meet at mirror points above and below it, hence the
            // y > 0 choice.
            Vector[] vecs = Intersector.Intersect(c1, c2);
            if (vecs.Length == 0)
            {
                throw new System.NotFiniteNumberException("Прямые не пересекаются");
            }
            point = vecs[0].y > 0 ? vecs[0] : vecs[vecs.Length - 1];
            l1 = c1.GetTangentLines(point)[0];
            l2 = c2.GetTangentLines(point)[0];
        }
        
        // Draw uses bisector 0 and DrawOtherLine uses bisector 1. The bisector is read as the
        // tangent at point, and GetOtherPointOnLineWithTangent returns a second point of the
        // hyperbolic line with that tangent.
        Vector res = DrawerLobachevskiy.GetOtherPointOnLineWithTangent(l1.GetBisectors(l2)[0], point);

        // If either point fails IsNormal, the method throws before anything is drawn or stored.
        if (!DrawerEvklid.IsNormal(res, true) || !DrawerEvklid.IsNormal(point, true))
        {
            throw new System.NotFiniteNumberException("Прямые не пересекаются");
        }
        
        DrawerLobachevskiy.DrawLine(point, res, lineRenderer); 
        
        // Written only after drawing succeeds.
        parameters[2][0] = point;
        parameters[2][1] = res;
    }

    public override void Init(ref Vector[][] parameters, LineRenderer lineRenderer, GameObject gameObject, GetObjectType[] types, ref object[] other, GameObject[] gameObjects)
    {
        // Array.Resize on the new null entry creates a two-slot array for the result.
        System.Array.Resize(ref parameters, 3);
        System.Array.Resize(ref parameters[parameters.Length-1], 2);
        // The second object gets its own line renderer and uses DrawOtherLine and InitOtherLine,
        // so one use of this mode yields both bisectors.
        script.Add(new UpdateScriptSupport(GetNewLineRenderer(), DrawOtherLine, types, GetStandardPoints, GetObjectType.line, gameObjects, InitOtherLine));
    }
    
    /// <summary>
    /// Same layout as Init, without registering another object.
    /// </summary>
    public void InitOtherLine(ref Vector[][] parameters, LineRenderer lineRenderer, GameObject gameObject, GetObjectType[] types, ref object[] other, GameObject[] gameObjects)
    {
        System.Array.Resize(ref parameters, 3);
        System.Array.Resize(ref parameters[parameters.Length-1], 2);
    }

    /// <summary>
    /// Same steps as Draw; only the bisector index differs.
    /// </summary>
    public void DrawOtherLine(ref Vector[][] parameters, LineRenderer lineRenderer, GameObject gameObject, GetObjectType[] types, ref object[] other)
    {
        Line l1 = new Line(parameters[0][0], parameters[0][1]), l2 = new Line(parameters[1][0], parameters[1][1]);
        Vector point;
        if (DrawerLobachevskiy.IsVertical(parameters[0][0], parameters[0][1])) //определить, параллельна ли хотя бы одна прямая оси Oy
        {
            if (DrawerLobachevskiy.IsVertical(parameters[1][0], parameters[1][1])) //обе прямые в системе Лобачевского параллельны Oy
            {
                return;
            }
            else //какая-то кривая, исходит из центра окружности
            {
                Circle circle = new Circle(
                    DrawerLobachevskiy.GetLineCenter(parameters[1][0], parameters[1][1]), parameters[1][0]);
                Vector[] vecs = Intersector.Intersect(l1, circle);
                if (vecs.Length == 0)
                {
                    throw new System.NotFiniteNumberException("Прямые не пересекаются");
                }
                point = vecs[0].y > 0 ? vecs[0] : vecs[vecs.Length - 1];
                l2 = circle.GetTangentLines(point)[0];
            }
        }
        else if (DrawerLobachevskiy.IsVertical(parameters[1][0], parameters[1][1])) //какая-то кривая, исходит из центра окружности
        {
            Circle circle = new Circle(
                DrawerLobachevskiy.GetLineCenter(parameters[0][0], parameters[0][1]), parameters[0][0]);
            Vector[] vecs = Intersector.Intersect(circle, l2);
            if (vecs.Length == 0)
            {
                throw new System.NotFiniteNumberException("Прямые не пересекаются");
            }
            point = vecs[0].y > 0 ? vecs[0] : vecs[vecs.Length - 1];
            l1 = circle.GetTangentLines(point)[0];
        }
        else
        {
            Circle c1 = new Circle(DrawerLobachevskiy.GetLineCenter(parameters[0][0], parameters[0][1]), parameters[0][0]),
                c2 = new Circle(DrawerLobachevskiy.GetLineCenter(parameters[1][0], parameters[1][1]), parameters[1][0]);
            Vector[] vecs = Intersector.Intersect(c1, c2);
            if (vecs.Length == 0)
            {
                throw new System.NotFiniteNumberException("Прямые не пересекаются");
            }
            point = vecs[0].y > 0 ? vecs[0] : vecs[vecs.Length - 1];
            l1 = c1.GetTangentLines(point)[0];
            l2 = c2.GetTangentLines(point)[0];
        }
        
        Vector res = DrawerLobachevskiy.GetOtherPointOnLineWithTangent(l1.GetBisectors(l2)[1], point);

        if (!DrawerEvklid.IsNormal(res, true) || !DrawerEvklid.IsNormal(point, true))
        {
            throw new System.NotFiniteNumberException("Прямые не пересекаются");
        }
        
        DrawerLobachevskiy.DrawLine(point, res, lineRenderer); 
        
        parameters[2][0] = point;
        parameters[2][1] = res;
    }

    protected override Vector[] GetStandardPoints(ref Vector[][] parameters, GetObjectType[] types)
    {
        // Returns the crossing point and the second point from the last successful draw.
        return new Vector[2] {parameters[parameters.Length - 1][0], parameters[parameters.Length - 1][1]};
    }
}
