/*
 * A double-precision 2D point used by all the geometry code, convertible to and from Unity's
 * Vector3 with z dropped. Equality is exact on both coordinates, and ordering is by x, then by y.
 */
using System;
using UnityEngine;

namespace EvklidFunctions{
    public struct Vector {
        public double x, y;

        public Vector(float x, float y) : this((double)x, (double)y) { }

        /// <summary>
        /// The mixed operators convert the Vector3 through Vector(Vector3), so its z is ignored.
        /// </summary>
        public static Vector operator +(Vector a, Vector3 b) {
            return a + new Vector(b);
        }

        public static Vector operator -(Vector a, Vector3 b) {
            // Negates the Vector3 with Unity's operator, then reuses the Vector + Vector3
            // overload.
            return a + -b;
        }

        public static Vector operator -(Vector3 a, Vector b) {
            return new Vector(a) - b;
        }

        public static Vector operator +(Vector3 a, Vector b) {
            return b + a;
        }
        
        public Vector(Vector3 a) : this(a.x, a.y) {}


        public Vector(double x, double y) {
            this.x = x;
            this.y = y;
        }

        public static Vector operator +(Vector a, Vector other) {
            return new Vector(a.x + other.x, a.y + other.y);
        }

        public static Vector operator -(Vector a, Vector b) {
            return new Vector(a.x - b.x, a.y - b.y);
        }

        public static Vector operator *(Vector a, double x) {
            return new Vector(a.x * x, a.y * x);
        }

        public static Vector operator *(double x, Vector a) {
            return a * x;
        }

        public static Vector operator /(Vector a, double x) {
            // Division by zero gives infinite or NaN coordinates rather than throwing.
            return a * (1/x);
        }

        /// <summary>
        /// Casts to float, so precision is lost on the way to Unity.
        /// </summary>
        public readonly Vector3 ToVector3() {
            return new Vector3((float)x, (float)y);
        }

        public override readonly bool Equals(object other) {
            if (!(other is Vector)) {
                return false;
            }
            Vector p = (Vector)other;
            // There is no tolerance, so points that differ only by rounding compare unequal.
            return x == p.x && y == p.y;
        }

        public override readonly int GetHashCode() {
            // Equal doubles cast to equal floats, so equal vectors share a hash code.
            return ToVector3().GetHashCode();
        }

        public static bool operator ==(Vector a, Vector b) {
            return a.Equals(b);
        }

        public static bool operator !=(Vector a, Vector b) {
            return !(a == b);
        }

        /// <summary>
        /// Ordering is lexicographic, with x first and y breaking ties, matching how Section orders
        /// its ends.
        /// </summary>
        public static bool operator <(Vector a, Vector b) {
            if (a.x != b.x) {
                return a.x < b.x;
            }
            return a.y < b.y;
        }
        
        public static bool operator >(Vector a, Vector b) {
            return b < a;
        }

        public static bool operator <=(Vector a, Vector b) {
            return a == b || a < b;
        }

        public static bool operator >=(Vector a, Vector b) {
            return b <= a;
        }

        public readonly override string ToString() {
            return string.Format("{0:0.000000}, {1:0.000000}", x, y);
        }

        public static Vector Zeros { get { return new Vector(0f, 0f); } }
    }
}
