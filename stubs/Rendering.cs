/*
 * Stand-in for Unity (UnityEngine), which these machines do not have: an orthographic camera
 * looking along z, and renderers that keep what they would draw, with only the members that the
 * project and its example call.
 */
using System;

namespace UnityEngine
{
    public class Camera : Component
    {
        public float orthographicSize;

        public static Camera main
        {
            get
            {
                foreach (var o in PlayerLoop.objects)
                {
                    var camera = o.GetComponent<Camera>();
                    if (camera != null)
                    {
                        return camera;
                    }
                }

                return null;
            }
        }

        // The screen pixel (0, 0) is the bottom left corner of the camera's view.
        public Ray ScreenPointToRay(Vector3 pos)
        {
            float height = orthographicSize * 2, width = height * Screen.width / Screen.height;
            var offset = new Vector3(pos.x / Screen.width * width - width / 2, pos.y / Screen.height * height - height / 2);
            return new Ray(transform.position + offset);
        }
    }

    public class LineRenderer : Component
    {
        private Vector3[] positions = new Vector3[0];
        public float widthMultiplier = 1;
        public Color startColor, endColor;

        public int positionCount
        {
            get => positions.Length;
            set => Array.Resize(ref positions, value);
        }

        public void SetPosition(int index, Vector3 position)
        {
            positions[index] = position;
        }

        public Vector3 GetPosition(int index)
        {
            return positions[index];
        }

        // The mesh keeps the drawn polyline and its width: what the MeshCollider tests hits on.
        public void BakeMesh(Mesh mesh, bool useTransform)
        {
            mesh.line = (Vector3[])positions.Clone();
            mesh.width = widthMultiplier;
        }

        internal override Component Clone()
        {
            var clone = (LineRenderer)base.Clone();
            clone.positions = (Vector3[])positions.Clone();
            return clone;
        }
    }

    public class SpriteRenderer : Component
    {
        public Color color;
    }

    public class Mesh : Object
    {
        internal Vector3[] line = new Vector3[0];
        internal float width;
    }
}
