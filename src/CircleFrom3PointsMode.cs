/*
 * Takes three points picked in order and draws the Euclidean circle through them, centred where
 * the perpendicular bisectors of ab and bc meet. It also derives a second centre with the same x
 * and stores it in a fourth parameter slot that Init creates. That centre, together with point a,
 * is reported as the shape's standard points, and Draw throws when the centre is not finite with
 * positive y.
 */
using System;
using EvklidFunctions;
using UnityEngine;

public class CircleFrom3PointsMode : DrawMode
{
    public CircleFrom3PointsMode() : base(new[]
        {GetObjectType.point, GetObjectType.point, GetObjectType.point}, GetObjectType.circle, inOrder: true,canTwice: false)
    {
    }

    public override void Draw(ref Vector[][] parameters, LineRenderer lineRenderer, GameObject gameObject, GetObjectType[] types,
        ref object[] other)
    {
        // Уравнение окружности: (x-x3)^2+(y-y3)^2=(x1-x3)^2+(y1-y3)^2
        Vector a = parameters[0][0];
        Vector b = parameters[1][0];
        Vector c = parameters[2][0];
        Section ab = new Section(a, b);
        Section bc = new Section(b, c);
        Line l1 = ab.GetMiddlePerpendicular();
        Line l2 = bc.GetMiddlePerpendicular();
        Vector center = Intersector.Intersect(l1, l2)[0];
        // The radicand equals center.y squared minus the squared distance from center to a. It is
        // negative (NaN after Sqrt) or near zero when the circle reaches y = 0, which IsNormal
        // rejects.
        Vector trueCenter = new Vector(center.x, Math.Sqrt(2*a.y*center.y-a.y*a.y-(a.x-center.x)*(a.x-center.x)));
        parameters[3][0] = trueCenter;
        if(!DrawerEvklid.IsNormal(trueCenter))
            throw new System.NotFiniteNumberException("trueCenter="+trueCenter);
        DrawerEvklid.DrawCircle(center, a, lineRenderer);
    }

    public override void Init(ref Vector[][] parameters, LineRenderer lineRenderer, GameObject gameObject,
        GetObjectType[] types, ref object[] other, GameObject[] gameObjects)
    {
        // Adds slot 3 so Draw can write the derived centre; Init must run before Draw.
        Array.Resize(ref parameters, 4);
        Array.Resize(ref parameters[3], 1);
    }

    protected override Vector[] GetStandardPoints(ref Vector[][] parameters, GetObjectType[] types)
    {
        return new[] { parameters[3][0], parameters[0][0] };
    }
}
