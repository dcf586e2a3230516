/*
 * Geometry and drawing helpers for the upper half-plane model, where a line is a vertical ray or a
 * semicircle centred on the x-axis. Drawing methods first test IsVertical. They then either pass
 * the points to DrawerEvklid or draw an arc around GetLineCenter between the axis ends from
 * GetLeftPointOfLine and GetRightPointOfLine. MiddlePoint, GetOtherPointOnLineWithTangent and
 * DrawPerpendicular build second points for the mode classes from Euclidean tangents and circles.
 */
using System;
using UnityEngine;
using EvklidFunctions;
using UnityEngine.UI;

public static class DrawerLobachevskiy
{
    public static bool IsSmall(double x) {
        return DrawerEvklid.IsSmall(x);
    }
    
    /// <summary>
    /// The tolerance scales with the higher point's y: (1,1) and (1.000001,5) give 2e-7 &lt; 1e-5,
    /// so they count as vertical.
    /// </summary>
    public static bool IsVertical(Vector a, Vector b)
    {
        return Math.Abs((a.x - b.x) / Math.Max(a.y, b.y)) < 1e-05;
    }

    public static bool IsSmall(Vector a)
    {
        return DrawerEvklid.IsSmall(a);
    }
    
    /// <summary>
    /// Centre minus the centre-to-point1 distance: (1,1),(-1,1) give centre 0 and end (-√2, 0).
    /// </summary>
    public static Vector GetLeftPointOfLine(Vector point1, Vector point2)
    {
        Vector center = GetLineCenter(point1, point2);
        point1 -= center;
        double length = Math.Sqrt(point1.x * point1.x + point1.y * point1.y);
        return center - new Vector(length, 0);
    }

    /// <summary>
    /// Returns the point at the x midway between the inputs on their arc; nearly equal x means a
    /// vertical line, so the Euclidean midpoint is returned.
    /// </summary>
    public static Vector GetNewPointOnLine(Vector point1, Vector point2)
    {
        if (IsSmall(point1.x - point2.x))
            return (point1 + point2) / 2;
        Vector center = GetLineCenter(point1, point2);
        double radius = DrawerEvklid.GetRadius(center, point1, false);
        double a = (point1.x + point2.x) / 2 - center.x;
        
        return new Vector(a + center.x, Math.Sqrt(radius - a * a));
    }
    
    public static Vector GetRightPointOfLine(Vector point1, Vector point2)
    {
        Vector center = GetLineCenter(point1, point2);
        point1 -= center;
        double length = Math.Sqrt(point1.x * point1.x + point1.y * point1.y);
        
        return center + new Vector(length, 0);
    }
    
    /// <summary>
    /// Keeps the x and uses height ((px-cx)² + py² + cy²)/(2·py): center (0,1) and point (0,2) give
    /// (0,1.25), whose circle passes (0,2) and (0,0.5).
    /// </summary>
    public static Vector GetEvklidCenterOfCircle(Vector center, Vector point)
    {
        return new Vector(center.x, (2*point.x * (point.x - center.x) + center.y * center.y + point.y * point.y + center.x * center.x - point.x * point.x) / (2 * point.y));
    }
    
    /// <summary>
    /// Solves (x1-c)²+y1² = (x2-c)²+y2²; (1,1),(-1,1) give (0,0). Equal x divides by zero, so the
    /// drawing methods test IsVertical first.
    /// </summary>
    public static Vector GetLineCenter(Vector point1, Vector point2)
    {
        return new Vector((point1.y * point1.y - point2.y * point2.y + point1.x * point1.x - point2.x * point2.x) / 2 / (point1.x - point2.x), 0);
    }
    
    public static void DrawLine(Vector point1, Vector point2, LineRenderer lineRenderer)
    {
        if (IsVertical(point1, point2))
        {
            DrawerEvklid.DrawLine(point1, point2, lineRenderer);
            return;
        }
        // Whole semicircle, from the right axis end to the left one.
        DrawerEvklid.DrawArc(GetLineCenter(point1, point2), GetRightPointOfLine(point1, point2), GetLeftPointOfLine(point1, point2), lineRenderer);
    }

    public static void DrawArc(Vector center, Vector point1, Vector point2, LineRenderer lineRenderer)
    {
        DrawerEvklid.DrawArc(GetEvklidCenterOfCircle(center, point1), point1, point2, lineRenderer);
    }

    public static void DrawRay(Vector point1, Vector point2, LineRenderer lineRenderer)
    {
        if (IsVertical(point1, point2))
        {
            DrawerEvklid.DrawRay(point1, point2, lineRenderer);
            return;
        }

        Vector center = GetLineCenter(point1, point2);
        // The ray ends at the axis end on point2's side of point1.
        if (point1.x < point2.x)
            DrawerEvklid.DrawArc(center, GetRightPointOfLine(point1, point2), point1, lineRenderer);
        else
            DrawerEvklid.DrawArc(center, point1, GetLeftPointOfLine(point1, point2), lineRenderer);
    }

    public static void DrawCircle(Vector center, Vector point, LineRenderer lineRenderer)
    {
        DrawArc(center, point, point, lineRenderer);
    }

    public static void DrawSection(Vector point1, Vector point2, LineRenderer lineRenderer)
    {
        if (IsVertical(point1, point2))
        {
            DrawerEvklid.DrawSection(point1, point2, lineRenderer);
            return;
        }

        Vector center = GetLineCenter(point1, point2);
        // The larger-x point goes first, as in DrawLine and DrawRay.
        if (point1.x < point2.x)
            DrawerEvklid.DrawArc(center, point2, point1, lineRenderer);
        else
            DrawerEvklid.DrawArc(center, point1, point2, lineRenderer);
    }

    // Найти середину отрезка (с одной копии и пересечением перпендикуляров)
    public static Vector MiddlePoint(Vector a, Vector b)
    {
        // Geometric-mean height: (0,1) and (0,4) give (0,2).
        if (IsVertical(a, b))
        {
            return new Vector(a.x, Math.Sqrt(a.y * b.y));
        }
        Vector center = GetLineCenter(a, b);
        // Perpendiculars to the radii at a and b are the tangents there; the result lifts the x of
        // their crossing onto the arc.
        Line la = new Line(center, a).GetPerpendicular(a);
        Line lb = new Line(center, b).GetPerpendicular(b);
        Vector result = Intersector.Intersect(la, lb)[0];
        double deltax = result.x - center.x;
        // A crossing outside the circle's x range leaves no real root, so the method throws with
        // the inputs in the message.
        if (DrawerEvklid.GetRadius(center, a, false) - deltax * deltax < 0)
            throw new System.NotFiniteNumberException(
                string.Format("Середина отрезка между {0:0.0000} и {1:0.0000} дала сбой. Параметры: центр:{2:0.0000} касательные {3} {4} И их пересечение {5:0.0000}",
                    a, b, center, la, lb, result));
        return new Vector(result.x, Math.Sqrt(DrawerEvklid.GetRadius(center, a, false) - deltax * deltax));
    }
    
    //точка на прямой, что имеет касательную tangent в точке point
    public static Vector GetOtherPointOnLineWithTangent(Line tangent, Vector point)
    {
        // Near-zero tangent.b gives the vertical through point, at twice its height.
        if (IsSmall(tangent.b)) // завожу на Oy
        {
            return new Vector(point.x, point.y * 2);
        }
        // The arc that touches tangent at point is centred where the normal at point meets
        // Line.Base.
        Vector center = Intersector.Intersect(Line.Base, tangent.GetPerpendicular(point))[0];
        double radius = new Circle(center, point).r;
        return GetNewPointOnLine(center + new Vector(radius, 0), point);
    }

    public static Vector DrawPerpendicular(Vector a, Vector b, Vector c, LineRenderer lineRenderer)
    {
        if (IsVertical(a, b))
        {
            // Semicircle about the vertical line's foot through c; the second point is at x =
            // centre − r/2, height r·√3/2: foot 0 and c=(3,4) give (-2.5, 4.33).
            Circle cir2 = new Circle(Intersector.Intersect(new Line(a,b), Line.Base)[0], c);
            double x1 = cir2.x - cir2.r, 
                dx = (x1 - cir2.x) / 2, 
                y1 = Math.Sqrt(cir2.r * cir2.r - dx * dx);
            Vector result = new Vector((cir2.x + x1) / 2,y1) ;
            DrawLine(result, c, lineRenderer);
            return result;
        }
        Vector center = GetLineCenter(a, b);
        Circle cir = new Circle(center, a);
        Section section = new Section(center, c);
        // Radius cir.r² / section.Size(true); the upper crossing of this circle with the line from
        // centre through c is the second point.
        Circle circle = new Circle(center, (cir.r * cir.r) / section.Size(true));
        Vector[] result1 = Intersector.Intersect((Line)section, circle);
        // Swaps so that result1[0] is the crossing above the axis.
        if (result1[0].y < 0)
        {
            (result1[0], result1[1]) = (result1[1], result1[0]);
        }
        // When that crossing is c itself it cannot serve as a second point, so the arc centred
        // where cir's tangent at c meets Line.Base is used instead.
        if (DrawerEvklid.IsSmall(result1[0] - c))
        {
            Vector centerPer;
            try {
                centerPer = Intersector.Intersect(cir.GetTangentLines(result1[0])[0], Line.Base)[0];
            }
            catch {
                // If that intersection throws, the vertical through c is drawn.
                Vector top = new Vector(c.x, c.y * 2);
                DrawLine(top, c, lineRenderer);
                return top;
            }
            Circle cir2 = new Circle(centerPer, c);
            // Top of that arc; if it is c, the point from the vertical case is used.
            Vector result = new Vector(cir2.x, cir2.r);
            if (DrawerEvklid.IsSmall(result - c))
            {
                double x1 = cir2.x - cir2.r, 
                    dx = (x1 - cir2.x) / 2, 
                    y1 = Math.Sqrt(cir2.r * cir2.r - dx * dx);
                result = new Vector((cir2.x + x1) / 2,y1) ;
            }
            DrawLine(result, c, lineRenderer);
            return result;
        }

        DrawLine(result1[0], c, lineRenderer);
        return result1[0];
    }
}
