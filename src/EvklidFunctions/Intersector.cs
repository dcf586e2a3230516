/*
 * Intersects every pair of figure kinds by reducing each pair to two primitives. Line with line is
 * solved as a homogeneous cross product, and circle with line is solved in coordinates centered on
 * the circle; two circles become a circle and their radical line. Overloads with a bounded figure
 * take the candidates on its full line or circle and keep those that Container accepts, with the
 * carrier test off. Overloads with swapped argument types call the other order and reverse the
 * result with Swap. No intersection yields an empty array.
 */
using System;
using System.Collections.Generic;
namespace EvklidFunctions {

    public static class Intersector {
        #region Point
        /// <summary>
        /// Two-point results come back reversed in a new array; shorter arrays are returned
        /// unchanged, as the same instance.
        /// </summary>
        public static Vector[] Swap(Vector[] r) {
            if (r.Length < 2) {
                return r;
            }
            return new Vector[] { r[1], r[0] };
        }

        #endregion Point
        #region Line

        /// <summary>
        /// The cross product of the (a, b, c) triples gives the meeting point as (x/z, y/z). For x
        /// − 1 = 0 and y − 2 = 0 this gives x = 1, y = 2, z = 1, so the point is (1, 2). Parallel
        /// lines give z = 0, and the point is kept only if DrawerEvklid.IsNormal accepts it.
        /// </summary>
        public static Vector[] Intersect(Line a, Line b) {
            double x = a.b * b.c - b.b * a.c;
            double y = a.c * b.a - a.a * b.c;
            double z = a.a * b.b - a.b * b.a;
            if (DrawerEvklid.IsNormal(new Vector(x / z, y / z), false)) {
                return new Vector[] { new Vector(x / z, y / z) };
            }
            return new Vector[] { };
        }


        #endregion Line
        #region Circle any

        /// <summary>
        /// Subtracting the circle equations, in coordinates centered on c1, gives the radical line
        /// c·x + d·y + e = 0 through the common points. For c1 at the origin with r = 5 and c2 at
        /// (6, 0) with r = 5, the line is 12x − 36 = 0.
        /// </summary>
        public static Vector[] Intersect(Circle c1, Circle c2) {
            double a = c2.x - c1.x;
            double b = c2.y - c1.y;
            double c = 2 * a;
            double d = 2 * b;
            double e = c2.r * c2.r - c1.r * c1.r - a * a - b * b;
            return SupportIntersectWithCircleOnZeros(c1, new Line(c, d, e));
        }

        /// <summary>
        /// The line is written in coordinates whose origin is the circle's center, and the answers
        /// are shifted back by the center. For a ≠ 0 the points start at the line's nearest point
        /// (−ac, −bc)/(a²+b²) and move both ways along (b, −a) by √count/(a²+b²). In the example
        /// above, count = 144·25 − 36² = 2304, giving (3, −4) and (3, 4).
        /// </summary>
        private static Vector[] SupportIntersectWithCircleOnZeros(Circle c, Line l) {
            // A horizontal line y = −c/b gives x = ±√(r² − y²) directly. Here the pair comes back
            // left point first and is not passed to SortAtLine.
            if (l.a == 0) {
                double y = -l.c / l.b;
                double maybex = c.r * c.r - y * y;
                if (Math.Abs(maybex) < 0.0001f) {
                    maybex = 0;
                }
                if (maybex < 0) {
                    return new Vector[] { };
                }
                if (maybex == 0) {
                    return new Vector[] { new Vector(c.x, y + c.y) };
                }
                return new Vector[] { new Vector(c.x - Math.Sqrt(maybex), y + c.y), new Vector(c.x + Math.Sqrt(maybex), y + c.y) };
            }
            double first = l.a * l.a + l.b * l.b;
            double count = first * c.r * c.r - l.c * l.c;
            // Near-zero discriminants are snapped to zero, so a tangent line yields one touching
            // point instead of none or two nearly equal points.
            if (Math.Abs(count) < 0.0001f) {
                count = 0;
            }
            if (count < 0 || first == 0) {
                return new Vector[] { };
            }
            List<Vector> answer = new List<Vector>();
            double x = (-l.a * l.c + l.b * Math.Sqrt(count)) / first;
            double y2 = (-l.b * l.c - l.a * Math.Sqrt(count)) / first;
            answer.Add(new Vector(x, y2));
            if (count == 0) {
                return new Vector[] { answer[0] + new Vector(c.x, c.y) };
            }
            x = (-l.a * l.c - l.b * Math.Sqrt(count)) / first;
            y2 = (-l.b * l.c + l.a * Math.Sqrt(count)) / first;
            answer.Add(new Vector(x, y2));
            for (int i = 0; i < answer.Count; i++) {
                answer[i] += new Vector(c.x, c.y);
            }
            return SortAtLine(answer.ToArray(), l);
        }

        /// <summary>
        /// Moves the line into circle-centered coordinates. Substituting x = X + cx and y = Y + cy
        /// into ax + by + c adds a·cx + b·cy to c.
        /// </summary>
        public static Vector[] Intersect(Circle c, Line l) {
            return SupportIntersectWithCircleOnZeros(c, new Line(l.a, l.b, l.c + l.a * c.x + l.b * c.y));
        }

        public static Vector[] Intersect(Line l, Circle c) {
            return Swap(Intersect(c, l));
        }


        #endregion Circle any
        #region Arc any
        public static Vector[] Intersect(Circle a, Arc b) {
            List<Vector> answer = new List<Vector>();
            foreach (Vector item in Intersect(a, (Circle)b)) {
                if (Container.Contain(b, item, false)) {
                    answer.Add(item);
                }
            }
            return answer.ToArray();
        }

        public static Vector[] Intersect(Arc a, Circle b) {
            return Swap(Intersect(b, a));
        }

        public static Vector[] Intersect(Arc a, Arc b) {
            List<Vector> answer = new List<Vector>();
            // Intersect(Arc, Circle) already keeps only points on a, so this loop leaves the
            // points on both arcs.
            foreach (Vector item in Intersect(a, (Circle)b)) {
                if (Container.Contain(b, item, false)) {
                    answer.Add(item);
                }
            }
            return answer.ToArray();
        }

        public static Vector[] Intersect(Arc a, Line l) {
            List<Vector> answer = new List<Vector>();
            foreach (Vector item in Intersect((Circle)a, l)) {
                if (Container.Contain(a, item, false)) {
                    answer.Add(item);
                }
            }
            return answer.ToArray();
        }

        public static Vector[] Intersect(Line l, Arc a) {
            return Swap(Intersect(a, l));
        }
        #endregion Arc any
        #region Section any

        public static Vector[] Intersect(Section a, Section b) {
            List<Vector> answer = new List<Vector>();
            // Intersect(Section, Line) already filters by a, so the kept points lie on both
            // sections.
            foreach (Vector item in Intersect(a, (Line)b)) {
                if (Container.Contain(b, item, false)) {
                    answer.Add(item);
                }
            }
            return answer.ToArray();
        }

        public static Vector[] Intersect(Arc a, Section b) {
            List<Vector> answer = new List<Vector>();
            foreach (Vector item in Intersect(a, (Line)b)) {
                if (Container.Contain(b, item, false)) {
                    answer.Add(item);
                }
            }
            return answer.ToArray();
        }

        public static Vector[] Intersect(Section a, Arc b) {
            return Swap(Intersect(b, a));
        }

        public static Vector[] Intersect(Circle a, Section b) {
            List<Vector> answer = new List<Vector>();
            foreach (Vector item in Intersect(a, (Line)b)) {
                if (Container.Contain(b, item, false)) {
                    answer.Add(item);
                }
            }
            return answer.ToArray();
        }

        public static Vector[] Intersect(Section a, Circle b) {
            return Swap(Intersect(b, a));
        }

        public static Vector[] Intersect(Line a, Section b) {
            List<Vector> answer = new List<Vector>();
            foreach (Vector item in Intersect(a, (Line)b)) {
                if (Container.Contain(b, item, false)) {
                    answer.Add(item);
                }
            }
            return answer.ToArray();
        }

        public static Vector[] Intersect(Section a, Line b) {
            return Swap(Intersect(b, a));
        }

        #endregion Section any
        #region Ray any

        public static Vector[] Intersect(Circle a, Ray b) {
            List<Vector> answer = new List<Vector>();
            foreach (Vector item in Intersect(a, (Line)b)) {
                if (Container.Contain(b, item, false)) {
                    answer.Add(item);
                }
            }
            return answer.ToArray();
        }

        public static Vector[] Intersect(Ray a, Circle b) {
            return Swap(Intersect(b, a));
        }

        public static Vector[] Intersect(Arc a, Ray b) {
            List<Vector> answer = new List<Vector>();
            foreach (Vector item in Intersect(a, (Line)b)) {
                if (Container.Contain(b, item, false)) {
                    answer.Add(item);
                }
            }
            return answer.ToArray();
        }

        public static Vector[] Intersect(Ray a, Arc b) {
            return Swap(Intersect(b, a));
        }

        public static Vector[] Intersect(Line a, Ray b) {
            List<Vector> answer = new List<Vector>();
            foreach (Vector item in Intersect(a, (Line)b)) {
                if (Container.Contain(b, item, false)) {
                    answer.Add(item);
                }
            }
            return answer.ToArray();
        }

        public static Vector[] Intersect(Ray a, Line b) {
            return Swap(Intersect(b, a));
        }

        public static Vector[] Intersect(Section a, Ray b) {
            List<Vector> answer = new List<Vector>();
            foreach (Vector item in Intersect(a, (Line)b)) {
                if (Container.Contain(b, item, false)) {
                    answer.Add(item);
                }
            }
            return answer.ToArray();
        }

        public static Vector[] Intersect(Ray a, Section b) {
            return Swap(Intersect(b, a));
        }

        public static Vector[] Intersect(Ray a, Ray b) {
            List<Vector> answer = new List<Vector>();
            // The candidates from Intersect(Ray, Line) already lie on a, so this loop keeps the
            // points on both rays.
            foreach (Vector item in Intersect(a, (Line)b)) {
                if (Container.Contain(b, item, false)) {
                    answer.Add(item);
                }
            }
            return answer.ToArray();
        }
        #endregion Ray any
        public static Vector[] SortAtLine(Vector[] points, Line l) {
            if (points.Length < 2) {
                return points;
            }
            // Swaps the two points when the sign pattern of the normal (a, b) differs from that of
            // points[1] − points[0]. For 12x − 36 = 0 with (3, −4) then (3, 4), true meets false,
            // so they come back as (3, 4), (3, −4).
            if ((l.a > 0 ^ l.b > 0) ^ (points[1].x - points[0].x < 0 ^ points[1].y - points[0].y < 0)) {
                points = Swap(points);
            }
            return points;
        }
    }
}
