/*
 * Point-on-figure tests. Lines and circles compare an equation residual against
 * DrawerEvklid.IsSmall. Sections, rays and arcs add a range check and can skip the carrier test
 * when the caller already has points on it, as Intersector does.
 */
namespace EvklidFunctions {
    /// <summary>
    /// Использовать только когда фигура пересекает точку. Нет функции на то лежит ли точка рядом с фигурой
    /// </summary>
    public static class Container {

        public static bool Contain(Line a, Vector b) {
            return DrawerEvklid.IsSmall(a.a * b.x + a.b * b.y + a.c);
        }

        public static bool Contain(Section a, Vector b, bool checkLine = true) {
            if (checkLine && !Contain((Line)a, b)) {
                return false;
            }
            // Relies on Section keeping start before finish, by x and then by y when vertical.
            // With start (0,0) and finish (2,4), the point (1,2) passes since 0 ≤ 1 ≤ 2.
            if (a.start.x != a.finish.x) {
                return b.x <= a.finish.x && b.x >= a.start.x;
            }
            return b.y >= a.start.y && b.y <= a.finish.y;
        }

        public static bool Contain(Arc a, Vector b, bool checkCircle = true) {
            // The angles are recomputed first because point1 and point2 are public and may have
            // moved since they were cached.
            a.UpdateRadian();
            double angle = DrawerEvklid.GetRadian(a.Center, b);
            // rad2 may lie above 2π, so an angle below rad1 is taken once round.
            if (angle < a.rad1) {
                angle += System.Math.PI * 2;
            }
            if (checkCircle) {
                return Contain((Circle)a, b) && a.rad1 <= angle && angle <= a.rad2;
            }
            return a.rad1 <= angle && angle <= a.rad2;
        }

        public static bool Contain(Circle c, Vector point) {
            double x = c.x - point.x;
            double y = c.y - point.y;
            return DrawerEvklid.IsSmall(x * x + y * y - c.r * c.r);
        }
        
        public static bool Contain(Ray r, Vector point, bool checkLine = true) {
            if (checkLine && !Contain((Line)r, point)) {
                return false;
            }
            // The first nonzero direction component picks the coordinate that is compared.
            // Direction (−2, 3) from start (1, 1) needs x ≤ 1.
            if (r.direction.x > 0) {
                return point.x >= r.start.x;
            }
            if (r.direction.x < 0) {
                return point.x <= r.start.x;
            }
            if (r.direction.y > 0) {
                return point.y >= r.start.y;
            }
            return point.y <= r.start.y;
        }
    }
}
