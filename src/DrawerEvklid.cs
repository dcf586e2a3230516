/*
 * Static plane-geometry helpers: tolerance tests, distances and angles, and routines that fill a
 * LineRenderer with a line, ray, arc, circle or segment. Unbounded shapes are cut at the current
 * view's left or right edge, read from the main camera's CameraMover, or at the fixed y limits
 * -100 and 200000 when vertical.
 */
using System;
using EvklidFunctions;
using UnityEngine;

public static class DrawerEvklid
{
    public static bool IsSmall(double x)
    {
        // Absolute tolerance of 0.0001, used for the vector checks here and for duplicate
        // detection in DrawMode.
        return Math.Abs(x) < 0.0001;
    }

    public static bool IsNormal(EvklidFunctions.Vector a,bool checkY=true)
    {
        // With checkY, y must also be non-negative and not within the tolerance of zero, so (3,
        // 0.00005) fails while (3, 0.5) passes.
        if(checkY)
            return Double.IsFinite(a.x) && Double.IsFinite(a.y) &&!IsSmall(a.y) && a.y>=0;
        return Double.IsFinite(a.x) && Double.IsFinite(a.y);
    }
    public static bool IsSmall(EvklidFunctions.Vector a)
    {
        return IsSmall(a.x) && IsSmall(a.y);
    }

    /// <summary>
    /// Euclidean distance from center to point, or its square when useSqrt is false.
    /// </summary>
    public static double GetRadius(Vector center, Vector point, bool useSqrt = true)
    {
        point -= center;
        double ret = point.x * point.x + point.y * point.y;
        if (useSqrt)
        {
            return Math.Sqrt(ret);
        }

        return ret;
    }

    private static Vector3 GetDeltaVector()
    {
        return Camera.main.GetComponent<CameraMover>().GetDeltaVector();
    }

    public static void DrawLine(EvklidFunctions.Vector point1, EvklidFunctions.Vector point2,
        LineRenderer lineRenderer)
    {
        lineRenderer.positionCount = 2;
        // a and b are the view's top-right and bottom-left corners; only their x values are used.
        var a = new EvklidFunctions.Vector(GetDeltaVector()+Camera.main.transform.position);
        var b = new EvklidFunctions.Vector(-GetDeltaVector()+Camera.main.transform.position);
        double delta_y = point1.y - point2.y;
        double delta_x = point1.x - point2.x;
        // Vertical lines span the fixed y range -100 to 200000, beyond both the y = 0 floor and
        // the 20000 ceiling the camera allows.
        if (DrawerLobachevskiy.IsVertical(point1, point2))
        {
            lineRenderer.SetPosition(0, new EvklidFunctions.Vector(point1.x, -100).ToVector3());
            lineRenderer.SetPosition(1, new EvklidFunctions.Vector(point2.x, 200000).ToVector3());
            return;
        }

        // Otherwise y = kx + b_ is evaluated at both view edges; through (0,1) and (2,3), with
        // camera x 10 and half-width 5, the ends are (15,16) and (5,6).
        double k = delta_y / delta_x;
        double b_ = point1.y - k * point1.x;
        lineRenderer.SetPosition(0, new EvklidFunctions.Vector(a.x, a.x * k + b_).ToVector3());
        lineRenderer.SetPosition(1, new EvklidFunctions.Vector(b.x, b.x * k + b_).ToVector3());
    }

    public static double GetRadian(EvklidFunctions.Vector center, EvklidFunctions.Vector point)
    {
        point -= center;
        double angle = Math.Atan2(point.y, point.x);
        // Maps Atan2's (-pi, pi] range to [0, 2pi); a point straight below the centre gives 3pi/2.
        if (angle < 0)
        {
            angle += 2 * Math.PI;
        }

        return angle;
    }

    /// <summary>
    /// Draws counterclockwise from point1's angle to point2's angle in 0.01-radian steps, with the
    /// radius taken from point1.
    /// </summary>
    public static void DrawArc(EvklidFunctions.Vector center, EvklidFunctions.Vector point1, EvklidFunctions.Vector point2, LineRenderer lineRenderer)
    {
        //Give only normal r!
        double radian1 = GetRadian(center, point1);
        double radian2 = GetRadian(center, point2);
        point1 -= center;
        double radius = Math.Sqrt(point1.x * point1.x + point1.y * point1.y);
        // Equal angles become a full 2pi sweep, which DrawCircle relies on.
        if (radian2 <= radian1)
        {
            radian2 += 2 * Math.PI;
        }

        // Produces count+1 sampled positions plus the exact end angle; a full circle gives count
        // 628 and 630 positions.
        int count = (int) ((radian2 - radian1) / 0.01f);
        lineRenderer.positionCount = count + 2;
        EvklidFunctions.Vector pos;
        for (int i = 0; i <= count; i++)
        {
            pos = new EvklidFunctions.Vector(Math.Cos(radian1), Math.Sin(radian1)) * radius + center;
            lineRenderer.SetPosition(i, pos.ToVector3());
            radian1 += 0.01f;
        }

        pos = new EvklidFunctions.Vector(Math.Cos(radian2), Math.Sin(radian2)) * radius + center;
        lineRenderer.SetPosition(count + 1, pos.ToVector3());
    }

    /// <summary>
    /// Draws from point1 through point2 to the view edge on point2's side; if point2 lies to the
    /// right, the ray ends at camera x plus the half-width.
    /// </summary>
    public static void DrawRay(EvklidFunctions.Vector point1, EvklidFunctions.Vector point2, LineRenderer lineRenderer)
    {
        lineRenderer.positionCount = 2;
        var a = new EvklidFunctions.Vector(Camera.main.transform.position);
        double delta_y = point1.y - point2.y;
        double delta_x = point1.x - point2.x;
        lineRenderer.SetPosition(0, point1.ToVector3());
        if (point1.x < point2.x)
        {
            a += GetDeltaVector();
        }
        else
        {
            // When IsVertical reports the points vertical, the ray runs straight up to y = 200000
            // or down to y = -100, depending on direction.
            if (DrawerLobachevskiy.IsVertical(point1, point2))
            {
                if (point1.y < point2.y)
                {
                    lineRenderer.SetPosition(1, new EvklidFunctions.Vector(point1.x, 200000).ToVector3());
                    return;
                }
                lineRenderer.SetPosition(1, new EvklidFunctions.Vector(point1.x, -100).ToVector3());
                return;
            }

            a -= GetDeltaVector();
        }

        double k = delta_y / delta_x;
        double b = point1.y - k * point1.x;
        lineRenderer.SetPosition(1, new EvklidFunctions.Vector(a.x, a.x * k + b).ToVector3());
    }

    public static void DrawCircle(EvklidFunctions.Vector center, EvklidFunctions.Vector point, LineRenderer lineRenderer)
    {
        //Give only normal r!
        DrawerEvklid.DrawArc(center, point, point, lineRenderer);
    }

    public static void DrawSection(EvklidFunctions.Vector point1, EvklidFunctions.Vector point2,
        LineRenderer lineRenderer)
    {
        lineRenderer.positionCount = 2;
        lineRenderer.SetPosition(0, point1.ToVector3());
        lineRenderer.SetPosition(1, point2.ToVector3());
    }

    public static Line GetLineWithAngleFromGorizont(double alpha, Vector point)
    {
        // Only an alpha exactly equal to Math.PI/2 takes this branch, giving coefficients (1, 0,
        // -px); read as a*x + b*y + c = 0, that is x = px.
        if(alpha==Math.PI/2) //90degree
            return new Line(1, 0, -point.x);
        // Read as a*x + b*y + c = 0, these coefficients give y - py = tan(alpha)*(x - px), the
        // line through point at angle alpha to the x-axis.
        return new Line(-Math.Tan(alpha), 1, (Math.Tan(alpha)) * point.x - point.y);
    }
}
