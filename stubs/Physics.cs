/*
 * Stand-in for Unity (UnityEngine), which these machines do not have: colliders and ray casts for
 * a camera looking along z, so that a ray hits whatever lies under its x, y.
 */
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public abstract class Collider : Component
    {
        internal abstract bool Holds(Vector3 point);
    }

    public class BoxCollider : Collider
    {
        public Vector3 size, center;

        internal override bool Holds(Vector3 point)
        {
            // Only x and y are tested, using the object's own localScale; Unity tests all three
            // axes with the world scale and rotation.
            var scale = transform.localScale;
            var position = transform.position;
            return Math.Abs(point.x - position.x - center.x * scale.x) <= size.x * scale.x / 2 &&
                   Math.Abs(point.y - position.y - center.y * scale.y) <= size.y * scale.y / 2;
        }
    }

    public class MeshCollider : Collider
    {
        public Mesh sharedMesh;

        // A hit is a point within half the line's width of the baked polyline.
        internal override bool Holds(Vector3 point)
        {
            if (sharedMesh == null)
            {
                return false;
            }

            var line = sharedMesh.line;
            for (int i = 0; i + 1 < line.Length; i++)
            {
                if (Distance(point, line[i], line[i + 1]) <= sharedMesh.width / 2)
                {
                    return true;
                }
            }

            return false;
        }

        private static double Distance(Vector3 p, Vector3 a, Vector3 b)
        {
            double dx = b.x - a.x, dy = b.y - a.y, length = dx * dx + dy * dy;
            double t = Math.Clamp(((p.x - a.x) * dx + (p.y - a.y) * dy) / length, 0, 1);
            double x = a.x + t * dx - p.x, y = a.y + t * dy - p.y;
            return Math.Sqrt(x * x + y * y);
        }
    }

    public struct Ray
    {
        public Vector3 origin;

        public Ray(Vector3 origin)
        {
            this.origin = origin;
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public static class Physics
    {
        public static RaycastHit[] RaycastAll(Ray ray)
        {
            var hits = new List<RaycastHit>();
            foreach (var o in PlayerLoop.objects)
            {
                foreach (var component in o.components)
                {
                    if (component is Collider collider && collider.Holds(ray.origin))
                    {
                        // Only the collider is set; Unity's hits also carry point, normal and
                        // distance.
                        hits.Add(new RaycastHit { collider = collider });
                    }
                }
            }

            return hits.ToArray();
        }
    }
}
