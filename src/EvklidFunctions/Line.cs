/*
 * Lines are kept as unnormalized coefficients of ax + by + c = 0. Rays and sections reuse these
 * for their carrier: a ray adds its start and direction, and a section adds its two ends in sorted
 * order. Every construction returns a new Line.
 */
using System;

namespace EvklidFunctions {

    public class Line : EvklidObject {    // ax + by + c = 0

        public double a, b, c;
        public Line(double a, double b, double c) {
            this.a = a;
            this.b = b;
            this.c = c;
        }

        /// <summary>
        /// Through (0, 0) and (1, 1) this gives a = −1, b = 1, c = 0, that is y − x = 0.
        /// </summary>
        public Line(Vector a, Vector b) :
            this(a.y - b.y, b.x - a.x, a.x * b.y - a.y * b.x) { }

        public Line GetPerpendicular(Vector point) {
            // The normal (−b, a) is perpendicular to (a, b), and c is chosen so the point
            // satisfies the equation.
            return new Line(-b, a, b * point.x - a * point.y);
        }

        public override string ToString() {
            return string.Format("Line {0}*x + {1}*y + {2}", a, b, c);
        }

        public static Line Base { get { return new Line(0, 1, 0); } }

        public Line GetParalelLine(Vector point) {
            return new Line(a, b, -a * point.x - b * point.y);
        }

        /// <summary>
        /// Reflects the point through the foot of its perpendicular. Over Base (y = 0), the point
        /// (3, 2) has foot (3, 0) and maps to (3, −2).
        /// </summary>
        public Vector Symmetry(Vector point) {
            Vector middle = Intersector.Intersect(GetPerpendicular(point), this)[0];
            return new Vector(middle.x * 2 - point.x, middle.y * 2 - point.y);
        }

        public Line[] GetBisectors(Line other) {
            // Atan2(a, −b) is the angle of the direction (−b, a). Half the sum of both angles
            // gives one bisector and adding π/2 gives the other, both through the crossing point.
            // Parallel lines leave the Intersect result empty, and indexing it throws.
            double axe = Math.Atan2(a, -b);
            double angle = (Math.Atan2(other.a, -other.b) + axe) / 2;
            return new Line[] { DrawerEvklid.GetLineWithAngleFromGorizont(angle, Intersector.Intersect(other, this)[0]),
                DrawerEvklid.GetLineWithAngleFromGorizont(angle + Math.PI / 2, Intersector.Intersect(other, this)[0]) };
        }
        public double GetAngle() {
            double axe = Math.Atan2(a, -b);
            // Maps the (−π, π] range of Atan2 onto [0, 2π). For example, a = −1 and b = 1 gives
            // −3π/4, which is returned as 5π/4.
            if (axe < 0) {
                return axe + 2 * Math.PI;
            }
            return axe;
        }
    }

    public class Ray : Line {
        public Vector start, direction;
        public Ray(Vector point1, Vector point2) : base(point1, point2) {
            start = point1;
            direction = point2 - point1;
        }

        public override string ToString() {
            return string.Format("Ray({0}x + {1}y + {2} = 0) with start = {3} direction = {4}", a, b, c, start, direction);
        }
    }

    public class Section : Line {
        public Vector start, finish;
        public Section(Vector point1, Vector point2) : base(point1, point2) {
            // Orders the ends by x, then by y for vertical sections, which is the order
            // Container.Contain(Section) relies on.
            if (point1.x > point2.x) {
                start = point2;
                finish = point1;
            }
            else if (point1.x == point2.x) {
                if (point1.y > point2.y) {
                    start = point2;
                    finish = point1;
                }
                else {
                    start = point1;
                    finish = point2;
                }
            }
            else {
                start = point1;
                finish = point2;
            }
        }
        public Vector GetMiddle() {
            return new Vector((start.x + finish.x) / 2, (start.y + finish.y) / 2);
        }

        public Line GetMiddlePerpendicular() {
            return GetPerpendicular(GetMiddle());
        }

        public double Size(bool doSqrt = true) {
            Vector v = finish - start;
            double answer = v.x * v.x + v.y * v.y;
            if (doSqrt) {
                return Math.Sqrt(answer);
            }
            return answer;
        }
    }

}
