/*
 * Each test drives the example scene the way a user would: a fresh scene is built for the test, a
 * tool is picked through ModeChanger, and clicks in scene coordinates are replayed through
 * SceneBuilder. The test then inspects the children of the point and figure containers. Each
 * figure is checked twice: by its recorded type and standard points, and by the polyline its
 * LineRenderer draws, which for non-vertical lines is an arc of a circle centred on y = 0. Test
 * parallelization is turned off for the assembly, so tests that touch the same scene objects, the
 * main camera and Console output run one at a time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using EvklidFunctions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Run as a user would: the example's scene, a tool picked on the menu, clicks in pixels.
public class SceneTests
{
    private static readonly Color Highlight = new Color(1f, 0.5f, 0f), Black = new Color(0, 0, 0);
    /// <summary>
    /// xUnit creates a new SceneTests instance for every test, so every test runs
    /// SceneBuilder.Build before its own steps.
    /// </summary>
    private readonly ModeChanger modeChanger = SceneBuilder.Build();

    /// <summary>
    /// Clicks are replayed in the given order, so for two-input tools the order decides which input
    /// comes first; the perpendicular tests click the point first in one case and the line first in
    /// the other.
    /// </summary>
    private void Use(string tool, params (float x, float y)[] clicks)
    {
        modeChanger.ChangeMode(tool);
        foreach (var (x, y) in clicks)
        {
            SceneBuilder.Click(x, y);
        }
    }

    /// <summary>
    /// Children come back in index order, and the tests read figures[n] on the assumption that this
    /// order matches the order in which figures were built.
    /// </summary>
    private static List<GameObject> Children(string container)
    {
        var transform = GameObject.Find(container).transform;
        return Enumerable.Range(0, transform.childCount).Select(i => transform.GetChild(i).gameObject).ToList();
    }

    private static List<GameObject> Points() => Children("Containers/Point");

    private static List<GameObject> Figures() => Children("Containers/LineRenderer");

    // Asserts the figure's type and standard points.
    private static void Is(GameObject figure, GetObjectType type, params double[] coordinates)
    {
        // Coordinates come as x, y pairs, so six numbers mean three standard points; each axis
        // must match within 0.01.
        var what = figure.GetComponent<WhatIsThat>();
        Assert.Equal(type, what.what);
        Assert.Equal(coordinates.Length / 2, what.standardPoints.Length);
        for (int i = 0; i < what.standardPoints.Length; i++)
        {
            Assert.Equal(coordinates[2 * i], what.standardPoints[i].x, 0.01);
            Assert.Equal(coordinates[2 * i + 1], what.standardPoints[i].y, 0.01);
        }
    }

    // Asserts that the figure is drawn from one point to another along a circle.
    private static void Drawn(GameObject figure, float fromX, float fromY, float toX, float toY, double centerX, double centerY, double radius)
    {
        // For LineThroughTwoPoints, the clicks at (700,100) and (900,100) give centre (800,0) and
        // radius √(100²+100²) = 141.42, so the ends lie at 800 ± 141.42 on y = 0.
        var line = figure.GetComponent<LineRenderer>();
        // More than two positions means a curve; vertical lines, drawn with exactly two positions,
        // are checked separately.
        Assert.True(line.positionCount > 2);
        Near(fromX, fromY, line.GetPosition(0));
        Near(toX, toY, line.GetPosition(line.positionCount - 1));
        // Every position, not just the two ends, must lie within 0.05 of the radius from the
        // centre.
        for (int i = 0; i < line.positionCount; i++)
        {
            var p = line.GetPosition(i);
            Assert.Equal(radius, Math.Sqrt((p.x - centerX) * (p.x - centerX) + (p.y - centerY) * (p.y - centerY)), 0.05);
        }
    }

    /// <summary>
    /// Only x and y are compared; z is ignored.
    /// </summary>
    private static void Near(float x, float y, Vector3 actual)
    {
        Assert.Equal(x, actual.x, 0.01);
        Assert.Equal(y, actual.y, 0.01);
    }

    /// <summary>
    /// Points carry a SpriteRenderer, while figures fall back to the LineRenderer, and for them
    /// only the start colour is compared.
    /// </summary>
    private static Color ColorOf(GameObject o) => o.GetComponent<SpriteRenderer>()?.color ?? o.GetComponent<LineRenderer>().startColor;

    [Fact]
    public void ClickOnEmptyCanvasMakesAPoint()
    {
        Use("line", (700, 100));
        var point = Assert.Single(Points());
        Is(point, GetObjectType.point, 700, 100);
        Near(700, 100, point.transform.position);
        Assert.Empty(Figures());
    }

    [Fact]
    public void LineThroughTwoPoints()
    {
        Use("line", (700, 100), (900, 100));
        var line = Assert.Single(Figures());
        Is(line, GetObjectType.line, 700, 100, 900, 100);
        Drawn(line, 941.42f, 0, 658.58f, 0, 800, 0, 141.42);
    }

    [Fact]
    public void SectionBetweenTwoPoints()
    {
        // Both clicks lie on the circle centred at (875,0): 175²+100² = 25²+200² = 40625, radius
        // 201.56; the section is drawn from the second click back to the first.
        Use("section", (700, 100), (900, 200));
        var section = Assert.Single(Figures());
        Is(section, GetObjectType.section, 700, 100, 900, 200);
        Drawn(section, 900, 200, 700, 100, 875, 0, 201.56);
    }

    [Fact]
    public void RayFromAPointThroughAPoint()
    {
        // The ray shares the section's circle but runs on past the second point to 875 + 201.56 =
        // 1076.56 on y = 0.
        Use("ray", (700, 100), (900, 200));
        var ray = Assert.Single(Figures());
        Is(ray, GetObjectType.ray, 700, 100, 900, 200);
        Drawn(ray, 1076.56f, 0, 700, 100, 875, 0, 201.56);
    }

    [Fact]
    public void CircleByCentreAndPoint()
    {
        // The drawn circle runs from y = 225 to y = 400, and 225 · 400 = 300², so the clicked
        // centre is the geometric mean of its lowest and highest points, not its drawn centre
        // (800, 312.5).
        Use("circle", (800, 300), (800, 400));
        var circle = Assert.Single(Figures());
        Is(circle, GetObjectType.circle, 800, 300, 800, 400);
        Drawn(circle, 800, 400, 800, 400, 800, 312.5, 87.5);
    }

    [Fact]
    public void ArcByCentreAndTwoPoints()
    {
        Use("arc", (1200, 300), (1200, 400), (1300, 300));
        var arc = Assert.Single(Figures());
        Is(arc, GetObjectType.arc, 1200, 300, 1200, 400, 1300, 300);
        Drawn(arc, 1200, 400, 1286.82f, 301.65f, 1200, 312.5, 87.5);
    }

    [Fact]
    public void CircleThroughThreePoints()
    {
        // All three clicks lie on the drawn circle of radius 100 about (700,600); its lowest and
        // highest points, 500 and 700, give the recorded centre height √(500·700) = √350000.
        Use("circle3", (600, 600), (700, 700), (800, 600));
        var circle = Assert.Single(Figures());
        Is(circle, GetObjectType.circle, 700, Math.Sqrt(350000), 600, 600);
        Drawn(circle, 600, 600, 600, 600, 700, 600, 100);
        // The same shape moved down would be centred at (700,50) and reach y = −50, so no second
        // figure appears.
        Use("circle3", (600, 50), (700, 150), (800, 50));
        Assert.Single(Figures());
    }

    [Fact]
    public void BisectorsOfMeetingLinesAndNoneOfOthers()
    {
        // These lines are arcs about (800,0) and (975,0) with radii 141.42 and 160.08. Clicking
        // the top of each arc selects it, and because they cross, two bisectors appear that share
        // (871.43, 122.06).
        Use("line", (700, 100), (900, 100));
        Use("line", (850, 100), (1100, 100));
        Use("bisector", (975, 160), (800, 141.42f));
        var figures = Figures();
        Assert.Equal(4, figures.Count);
        Is(figures[2], GetObjectType.line, 871.43, 122.06, 938.02, 109.01);
        Drawn(figures[2], 1004.61f, 0, 759.56f, 0, 882.08, 0, 122.52);
        Is(figures[3], GetObjectType.line, 871.43, 122.06, 874.09, 86.35);

        // This arc, centred at 850 with radius 269.26, spans 580.74 to 1119.26 and encloses the
        // first line's arc. The refusal shows only on Console output, which is captured and then
        // restored.
        Use("line", (600, 100), (1100, 100));
        var log = new StringWriter();
        var stdout = Console.Out;
        Console.SetOut(log);
        Use("bisector", (800, 141.42f), (1050, 180.28f));
        Console.SetOut(stdout);
        Assert.Contains("Прямые не пересекаются", log.ToString());
        // Three lines plus two bisectors: the refused pair added nothing.
        Assert.Equal(5, Figures().Count);
    }

    [Fact]
    public void LimitingParallelsThroughAPoint()
    {
        Use("line", (700, 100), (900, 100));
        Use("limit", (800, 141.42f), (1200, 200));
        var figures = Figures();
        // Each limiting parallel through (1200,200) ends on y = 0 at one end of the chosen line,
        // 658.58 or 941.42.
        Assert.Equal(3, figures.Count);
        Is(figures[1], GetObjectType.line, 1200, 200, 929.29, 305.42);
        Drawn(figures[1], 1273.88f, 0, 658.58f, 0, 966.23, 0, 307.65);
        Is(figures[2], GetObjectType.line, 1200, 200, 1070.71, 191.61);
        Drawn(figures[2], 1354.69f, 0, 941.42f, 0, 1148.06, 0, 206.64);
    }

    [Fact]
    public void PerpendicularBisectorOfASection()
    {
        Use("section", (700, 100), (900, 200));
        // One click on the section selects it. The result is an arc about (500,0) of radius
        // √100000 = 316.23, which meets the section's circle at right angles: 375² = 100000 +
        // 40625.
        Use("middleperpendicular", (800, 190));
        var perpendicular = Figures()[1];
        Is(perpendicular, GetObjectType.line, 766.67, 169.97, 500, 316.23);
        Drawn(perpendicular, 816.23f, 0, 183.77f, 0, 500, 0, 316.23);
    }

    [Fact]
    public void PerpendicularFromAPointToALine()
    {
        Use("line", (1500, 100), (1700, 100));
        Use("perpendicular", (1650, 400), (1600, 141.42f));
        var perpendicular = Figures()[1];
        Is(perpendicular, GetObjectType.line, 1650, 400, 1606.15, 49.23);
        var line = perpendicular.GetComponent<LineRenderer>();
        // The centre and radius come from where the arc meets y = 0; 1600 and 20000 are the chosen
        // line's centre and squared radius, 100² + 100².
        double x1 = line.GetPosition(0).x, x2 = line.GetPosition(line.positionCount - 1).x;
        double center = (x1 + x2) / 2, radius = (x1 - x2) / 2;
        // Orthogonal circles: the squared distance of the centres is the sum of the squared radii.
        Assert.Equal(1, (center - 1600) * (center - 1600) / (radius * radius + 20000), 0.001);
    }

    [Fact]
    public void DeleteTakesTheFiguresBuiltOnIt()
    {
        Use("line", (1500, 100), (1700, 100));
        Use("perpendicular", (1600, 141.42f), (1650, 400));
        Use("circle", (800, 300), (800, 400));
        // Deleting the line's first point removes the line and the perpendicular built on it,
        // while the circle, which does not use that point, stays.
        Use("delete", (1500, 100));
        Assert.Equal(4, Points().Count);
        Is(Assert.Single(Figures()), GetObjectType.circle, 800, 300, 800, 400);
    }

    [Fact]
    public void ChosenInputsAreHighlightedAndTheSamePointIsRefused()
    {
        // Clicking the same place twice leaves one highlighted point and no line.
        Use("line", (700, 100), (700, 100));
        var first = Assert.Single(Points());
        Assert.Equal(Highlight, ColorOf(first));
        Assert.Empty(Figures());

        // This click completes the line, and every chosen input turns back to black.
        SceneBuilder.Click(900, 100);
        Assert.All(Points(), p => Assert.Equal(Black, ColorOf(p)));
        // A chosen figure is highlighted as well, and it turns black once the point click
        // completes the perpendicular.
        Use("perpendicular", (800, 141.42f));
        Assert.Equal(Highlight, ColorOf(Figures()[0]));
        SceneBuilder.Click(800, 300);
        Assert.Equal(Black, ColorOf(Figures()[0]));
    }

    [Fact]
    public void PanAndZoomWithinLimitsAndTheViewFollows()
    {
        var camera = Camera.main;
        var baseLine = GameObject.Find("BaseLineDown").GetComponent<LineRenderer>();
        // At the start the camera sits at (960,540) with size 540, and these keys neither move nor
        // resize it.
        SceneBuilder.Key(KeyCode.S, 3);
        SceneBuilder.Key(KeyCode.UpArrow, 3);
        Near(960, 540, camera.transform.position);
        Assert.Equal(540, camera.orthographicSize);

        // Each pan step is 0.05 of the size, 27 at size 540, so 20 steps up and 10 right give
        // (1230,1080).
        SceneBuilder.Key(KeyCode.W, 20);
        SceneBuilder.Key(KeyCode.D, 10);
        Near(1230, 1080, camera.transform.position);
        // The lower base line spans 1230 ± 960, following the camera sideways.
        Near(270, 0, baseLine.GetPosition(0));
        Near(2190, 0, baseLine.GetPosition(1));
        Assert.Equal(20000.001f, GameObject.Find("BaseLineUp").GetComponent<LineRenderer>().GetPosition(0).y, 0.01);

        Use("line", (1000, 500));
        SceneBuilder.Key(KeyCode.DownArrow, 10);
        // Each zoom-in step scales the size by 0.99; point scale and base line width become size /
        // 21, and the menu collider width becomes 510 · size / 540.
        float size = 540 * MathF.Pow(0.99f, 10);
        Assert.Equal(size, camera.orthographicSize, 0.01);
        Assert.Equal(size / 21, baseLine.widthMultiplier, 0.01);
        Assert.Equal(size / 21, Points()[0].transform.localScale.x, 0.01);
        Assert.Equal(510 * size / 540, GameObject.Find("Main Camera/Menu").GetComponent<BoxCollider>().size.x, 0.01);
        SceneBuilder.Key(KeyCode.A, 1);
        Near(1230 - 0.05f * size, 1080, camera.transform.position);
        // 800 steps up stop where the view's top reaches y = 20000, and zooming out there leaves
        // the size unchanged.
        SceneBuilder.Key(KeyCode.W, 800);
        SceneBuilder.Key(KeyCode.UpArrow, 1);
        Assert.Equal(20000 - size, camera.transform.position.y, 0.01);
        Assert.Equal(size, camera.orthographicSize, 0.01);
    }

    [Fact]
    public void ClicksOnTheMenuMakeNothing()
    {
        // Clicks at x 300 and 519 fall on the menu and make no point, while a click at 521 does
        // make one.
        Use("line", (300, 300), (519, 500));
        Assert.Empty(Points());
        SceneBuilder.Click(521, 500);
        Assert.Single(Points());
    }

    [Fact]
    public void PickingAToolFinishesTheOneInUse()
    {
        // Switching tools drops the pending point's highlight, and the circle is built only from
        // its own two clicks.
        Use("line", (700, 100));
        Use("circle", (800, 300), (800, 400));
        Assert.Equal(Black, ColorOf(Points()[0]));
        Is(Assert.Single(Figures()), GetObjectType.circle, 800, 300, 800, 400);
    }

    [Fact]
    public void VerticalLinesTakeTheirOwnBranches()
    {
        // The second line has equal x at both ends and is vertical. Bisectors are taken in both
        // click orders, and each of the four meets x = 900 at height √(128.06² − 120²) = 44.72.
        Use("line", (700, 100), (860, 100));
        Use("line", (900, 500), (900, 300));
        Use("bisector", (900, 400), (780, 128.06f));
        Use("bisector", (780, 128.06f), (900, 400));
        Use("limit", (900, 400), (1200, 200));
        var figures = Figures();
        Assert.Equal(8, figures.Count);
        foreach (var bisector in figures.Skip(2).Take(4))
        {
            Assert.Equal(900, bisector.GetComponent<WhatIsThat>().standardPoints[0].x, 0.01);
            Assert.Equal(44.72, bisector.GetComponent<WhatIsThat>().standardPoints[0].y, 0.01);
        }

        // One limiting parallel through (1200,200) is vertical at x = 1200 and is drawn with just
        // two positions; the other arc ends at x = 900, where the vertical line meets y = 0.
        Is(figures[6], GetObjectType.line, 1200, 200, 1200, 100);
        Assert.Equal(2, figures[6].GetComponent<LineRenderer>().positionCount);
        Drawn(figures[7], 1333.33f, 0, 900, 0, 1116.67, 0, 216.67);
    }
}
