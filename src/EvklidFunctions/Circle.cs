/*
 * A circle is kept as its center coordinates and radius, and its tangents and inversion are built
 * as compass constructions from Intersector and Container calls. Inverse depends on
 * GetTangentLines returning Sections for points off the circle and an empty array for points
 * inside it.
 */
using System;
namespace EvklidFunctions {

    public class Circle : EvklidObject {

        public double x, y, r;
        public Vector Center { get { return new Vector(x, y); } }

        public Vector Inverse(Vector point) {
            if (Container.Contain(this, point)) {
                return point;
            }
            Line[] perpendiculars = GetTangentLines(point);
            Line centerPoint = new Line(Center, point);
            Vector p;
            if (perpendiculars.Length == 0) {
                // No tangents means the point is inside the circle. Here p is an end of the chord
                // perpendicular to the center line at the point, and the tangent at p meets the
                // center line at the inverse.
                p = Intersector.Intersect(centerPoint.GetPerpendicular(point), this)[0];
                return Intersector.Intersect(centerPoint, new Line(Center, p).GetPerpendicular(p))[0];
            }
            else {
                // The cast holds because the off-circle branch of GetTangentLines builds Sections.
                // p is whichever end is not the given point, and the foot of its perpendicular on
                // the center line is the inverse.
                Section perp = (Section)perpendiculars[0];
                p = perp.start == point ? perp.finish : perp.start;
                return Intersector.Intersect(centerPoint, centerPoint.GetPerpendicular(p))[0];
            }
        }
        
        public Circle(Vector center, double radius) {
            x = center.x;
            y = center.y;
            r = radius;
        }

        public Circle(Vector center, Vector point) :this(center, Math.Sqrt(Math.Pow((center - point).x, 2) + Math.Pow((center - point).y, 2))) { }

        public override string ToString() {
            return string.Format("Circle center on {0} with r={1}", Center, r);
        }

        public Line[] GetTangentLines(Vector point) {
            Vector middlePoint = new Section(point, Center).GetMiddle();
            if (Container.Contain(this, point)) {
                return new Line[] { new Line(point, Center).GetPerpendicular(point) };
            }
            else {
                // Tangent points lie on the circle whose diameter joins the point and the center.
                // A point inside the circle meets no such points and gets an empty array.
                Vector[] intersections = Intersector.Intersect(this, new Circle(middlePoint, Center));
                Line[] sections = new Line[intersections.Length];
                for (int i = 0; i < intersections.Length; i++) {
                    sections[i] = new Section(intersections[i], point);
                }
                return sections;
            }
        }
    }

}
