/*
 * An arc is its circle, with the radius taken from point1, plus two end points whose angles around
 * the center are cached for range tests.
 */
using System;

namespace EvklidFunctions {

    public class Arc : Circle {

        public Vector point1, point2;
        public double rad1, rad2;

        public Arc(Vector center, Vector point1, Vector point2) : base(center, point1) {
            this.point1 = point1;
            this.point2 = point2;
            UpdateRadian();
        }

        public void UpdateRadian() {
            rad1 = DrawerEvklid.GetRadian(Center, point1);
            rad2 = DrawerEvklid.GetRadian(Center, point2);
            // Keeps rad2 above rad1. For example, rad1 = 5 and rad2 = 1 gives rad2 ≈ 7.28.
            if (rad1 >= rad2) {
                rad2 += Math.PI * 2;
            }
        }

        public override string ToString() {
            return string.Format("Arc center on {0} with r={1}, points = {2}, {3}", Center, r, point1, point2);
        }
    }

}
