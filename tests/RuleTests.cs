/*
 * Checks the geometry library on small hand-worked cases: the meeting points of lines, circles and
 * their bounded pieces, the points that bounded figures contain, tangents and inversion, bisectors
 * and reflection, and the curved constructions of DrawerLobachevskiy. Near allows 0.01 on each
 * coordinate.
 */
using System;
using EvklidFunctions;
using UnityEngine;
using Xunit;
using Ray = EvklidFunctions.Ray;
using Vector = EvklidFunctions.Vector;

// The Euclidean and hyperbolic rules that the tools are built from.
public class RuleTests
{
    private static readonly Circle Five = new Circle(new Vector(0, 0), 5);

    private static void Near(double x, double y, Vector actual)
    {
        Assert.Equal(x, actual.x, 0.01);
        Assert.Equal(y, actual.y, 0.01);
    }

    [Fact]
    public void IntersectorMeetsLinesAndCircles()
    {
        // Line(a, b, c) is a·x + b·y + c = 0. So x − 1 = 0 and y − 2 = 0 meet at (1, 2), while y =
        // 1 and 2y + 3 = 0 are parallel and give nothing.
        Near(1, 2, Assert.Single(Intersector.Intersect(new Line(1, 0, -1), new Line(0, 1, -2))));
        Assert.Empty(Intersector.Intersect(new Line(0, 1, -1), new Line(0, 2, 3)));

        Assert.Empty(Intersector.Intersect(Five, new Line(0, 1, -6)));
        Assert.Empty(Intersector.Intersect(Five, new Line(1, 1, -10)));
        Near(5, 0, Assert.Single(Intersector.Intersect(Five, new Line(1, 0, -5))));
        var horizontal = Intersector.Intersect(Five, new Line(0, 1, -3));
        Near(-4, 3, horizontal[0]);
        Near(4, 3, horizontal[1]);
        var vertical = Intersector.Intersect(new Line(1, 0, -3), Five);
        Near(3, -4, vertical[0]);
        Near(3, 4, vertical[1]);

        // Radius-5 circles centred at 0 and at 6 share the chord x = 3, giving (3, ±4); centres 20
        // apart exceed 5 + 5 and give nothing.
        var circles = Intersector.Intersect(Five, new Circle(new Vector(6, 0), 5));
        Near(3, 4, circles[0]);
        Near(3, -4, circles[1]);
        Assert.Empty(Intersector.Intersect(Five, new Circle(new Vector(20, 0), 5)));
    }

    [Fact]
    public void BoundedFiguresKeepOnlyTheirOwnPoints()
    {
        var x3 = new Line(1, 0, -3);
        // Of the pair (3, ±4), the arc from (5, 0) to (−5, 0) keeps (3, 4), the section from y = 0
        // to 10 keeps (3, 4), and the ray from (3, 0) through (3, −1) keeps (3, −4).
        Near(3, 4, Assert.Single(Intersector.Intersect(new Arc(new Vector(0, 0), new Vector(5, 0), new Vector(-5, 0)), x3)));
        Near(3, 4, Assert.Single(Intersector.Intersect(Five, new Section(new Vector(3, 10), new Vector(3, 0)))));
        Near(3, -4, Assert.Single(Intersector.Intersect(Five, new Ray(new Vector(3, 0), new Vector(3, -1)))));
        var diagonal = new Section(new Vector(0, 0), new Vector(2, 2));
        Near(1, 1, Assert.Single(Intersector.Intersect(diagonal, new Section(new Vector(0, 2), new Vector(2, 0)))));
        // The lines y = x and x + y = 2 cross at (1, 1), but the second section stops at x = 0.5,
        // so no point is kept.
        Assert.Empty(Intersector.Intersect(diagonal, new Section(new Vector(0, 2), new Vector(0.5, 1.5))));
    }

    [Fact]
    public void ContainerChecksTheRangeOfBoundedFigures()
    {
        var section = new Section(new Vector(2, 4), new Vector(0, 0));
        Assert.True(Container.Contain(section, new Vector(1, 2)));
        Assert.False(Container.Contain(section, new Vector(3, 6)));
        Assert.False(Container.Contain(section, new Vector(1, 3)));
        var upright = new Section(new Vector(0, 4), new Vector(0, 0));
        Assert.True(Container.Contain(upright, new Vector(0, 2)));
        Assert.False(Container.Contain(upright, new Vector(0, 5)));

        var ray = new Ray(new Vector(1, 1), new Vector(-1, 4));
        Assert.True(Container.Contain(ray, new Vector(-3, 7)));
        Assert.False(Container.Contain(ray, new Vector(3, -2)));
        var down = new Ray(new Vector(0, 0), new Vector(0, -1));
        Assert.True(Container.Contain(down, new Vector(0, -3)));
        Assert.False(Container.Contain(down, new Vector(0, 3)));

        // From 90° round through 180° and 270° to 360°.
        var arc = new Arc(new Vector(0, 0), new Vector(0, 5), new Vector(5, 0));
        // (0, −5) at 270° lies on the arc and (3, 4) at about 53° does not; (0, −4) fails because
        // it is off the radius-5 circle.
        Assert.True(Container.Contain(arc, new Vector(0, -5)));
        Assert.False(Container.Contain(arc, new Vector(3, 4)));
        Assert.False(Container.Contain(arc, new Vector(0, -4)));
        // From 270° through 0° to 90°.
        var wrapped = new Arc(new Vector(0, 0), new Vector(0, -5), new Vector(0, 5));
        Assert.True(Container.Contain(wrapped, new Vector(5, 0)));
        Assert.False(Container.Contain(wrapped, new Vector(-5, 0)));
    }

    [Fact]
    public void TangentsAndInversionInsideOnAndOutsideACircle()
    {
        var circle = new Circle(new Vector(0, 0), 2);
        var tangent = Assert.Single(circle.GetTangentLines(new Vector(2, 0)));
        Assert.True(Container.Contain(tangent, new Vector(2, 7)));
        Near(2, 0, circle.Inverse(new Vector(2, 0)));

        var tangents = circle.GetTangentLines(new Vector(4, 0));
        Assert.Equal(2, tangents.Length);
        // Inversion sends distance d to r²/d: from (4, 0) that is 4/4 = 1, and both tangents start
        // at x = 1.
        Assert.All(tangents, t => Assert.Equal(1, ((Section)t).start.x, 0.0001));
        Near(1, 0, circle.Inverse(new Vector(4, 0)));

        Assert.Empty(circle.GetTangentLines(new Vector(1, 0)));
        Near(4, 0, circle.Inverse(new Vector(1, 0)));
    }

    [Fact]
    public void BisectorsAndSymmetryOfLines()
    {
        // Line.Base reflects (3, 2) to (3, −2), so it is the x axis; its bisectors with x = 0 are
        // y = −x and y = x.
        var bisectors = Line.Base.GetBisectors(new Line(1, 0, 0));
        Assert.True(Container.Contain(bisectors[0], new Vector(1, -1)));
        Assert.True(Container.Contain(bisectors[1], new Vector(1, 1)));
        Assert.Throws<IndexOutOfRangeException>(() => Line.Base.GetBisectors(new Line(0, 1, -3)));

        Near(3, -2, Line.Base.Symmetry(new Vector(3, 2)));
        Near(0, 1, new Line(new Vector(0, 0), new Vector(1, 1)).Symmetry(new Vector(1, 0)));
    }

    [Fact]
    public void HyperbolicCentresAndMidpoints()
    {
        // (875, 0) is the point on the x axis equally far from both points: 175² + 100² = 25² +
        // 200² = 40625.
        Near(875, 0, DrawerLobachevskiy.GetLineCenter(new Vector(700, 100), new Vector(900, 200)));
        Near(0, 1.5, DrawerLobachevskiy.GetEvklidCenterOfCircle(new Vector(0, 1), new Vector(1, 1)));
        // On the vertical x = 5 the midpoint's height is the geometric mean √(1·4) = 2. For (700,
        // 100) and (900, 100) it is the top of the semicircle about (800, 0), whose radius is
        // √20000 ≈ 141.42.
        Near(5, 2, DrawerLobachevskiy.MiddlePoint(new Vector(5, 1), new Vector(5, 4)));
        Near(800, 141.42, DrawerLobachevskiy.MiddlePoint(new Vector(700, 100), new Vector(900, 100)));
        // A vertical tangent at (5, 2) keeps to x = 5. A horizontal one gives the circle of radius
        // 2 about (5, 0), and (6, √3) lies on it, since 1 + 3 = 4.
        Near(5, 4, DrawerLobachevskiy.GetOtherPointOnLineWithTangent(new Line(1, 0, -5), new Vector(5, 2)));
        Near(6, Math.Sqrt(3), DrawerLobachevskiy.GetOtherPointOnLineWithTangent(new Line(0, 1, -2), new Vector(5, 2)));
    }

    [Fact]
    public void PerpendicularToVerticalCurvedAndThroughItsOwnPoint()
    {
        SceneBuilder.Build();
        var lineRenderer = new GameObject("drawn").AddComponent<LineRenderer>();
        // The perpendicular to x = 0 through (3, 4) is the circle of radius 5 about the origin,
        // since 9 + 16 = 25. The result lies on it (6.25 + 18.75 = 25), and the drawing ends at x
        // = −5.
        Near(-2.5, 4.33, DrawerLobachevskiy.DrawPerpendicular(new Vector(0, 1), new Vector(0, 2), new Vector(3, 4), lineRenderer));
        Assert.Equal(-5, lineRenderer.GetPosition(lineRenderer.positionCount - 1).x, 0.01);

        Vector a = new Vector(700, 100), b = new Vector(900, 100);
        Near(826.67, 13.33, DrawerLobachevskiy.DrawPerpendicular(a, b, new Vector(1400, 300), lineRenderer));
        Vector c = new Vector(700, 100), d = new Vector(900, 200);
        Near(500, 316.23, DrawerLobachevskiy.DrawPerpendicular(c, d, DrawerLobachevskiy.MiddlePoint(c, d), lineRenderer));
        // Through (800, 141.42), the top of a–b's semicircle, the perpendicular is the vertical x
        // = 800, drawn with two positions. The point returned is twice as high.
        Near(800, 282.84, DrawerLobachevskiy.DrawPerpendicular(a, b, new Vector(800, Math.Sqrt(20000)), lineRenderer));
        Assert.Equal(2, lineRenderer.positionCount);
        Assert.Equal(800, lineRenderer.GetPosition(0).x, 0.01);
        Assert.Equal(800, lineRenderer.GetPosition(1).x, 0.01);
    }
}
