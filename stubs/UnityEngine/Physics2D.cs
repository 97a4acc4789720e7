// Stand-in for the Unity engine (not Unity's code): 2D colliders with real point-in-shape geometry and bounds.
// They take the mouse events (Host delivers them to the frontmost collider under the pointer).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public Vector2 offset;
        public bool isTrigger;
        // the shape in world space: a list of closed polygons
        internal virtual List<Vector2[]> world_paths() { return new List<Vector2[]>(); }
        public bool OverlapPoint(Vector2 point)
        {
            int crossings = 0;
            foreach (Vector2[] path in world_paths())
                for (int i = 0, j = path.Length - 1; i < path.Length; j = i++)
                    if ((path[i].y > point.y) != (path[j].y > point.y) &&
                        point.x < (path[j].x - path[i].x) * (point.y - path[i].y) / (path[j].y - path[i].y) + path[i].x)
                        crossings++;
            return crossings % 2 == 1;
        }
        public Bounds bounds
        {
            get
            {
                float minx = float.MaxValue, miny = float.MaxValue, maxx = float.MinValue, maxy = float.MinValue;
                foreach (Vector2[] path in world_paths())
                    foreach (Vector2 p in path) { minx = Math.Min(minx, p.x); miny = Math.Min(miny, p.y); maxx = Math.Max(maxx, p.x); maxy = Math.Max(maxy, p.y); }
                if (minx > maxx) return new Bounds(transform.position, Vector3.zero);
                Vector3 c = new Vector3((minx + maxx) / 2, (miny + maxy) / 2, transform.position.z);
                return new Bounds(c, new Vector3(maxx - minx, maxy - miny, 0));
            }
        }
        protected Vector2[] to_world(Vector2[] local)
        {
            Vector2[] w = new Vector2[local.Length];
            for (int i = 0; i < local.Length; i++) w[i] = transform.TransformPoint(local[i] + offset);
            return w;
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;
        internal override List<Vector2[]> world_paths()
        {
            float x = size.x / 2, y = size.y / 2;
            return new List<Vector2[]> { to_world(new[] { new Vector2(-x, -y), new Vector2(x, -y), new Vector2(x, y), new Vector2(-x, y) }) };
        }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
        internal override List<Vector2[]> world_paths()
        {
            Vector2[] p = new Vector2[32];
            // The circle is approximated by a 32-sided polygon, so OverlapPoint can reject points
            // just inside the true edge. Unity tests the exact circle. Non-uniform scale here
            // stretches the shape into an ellipse, whereas Unity keeps a CircleCollider2D
            // circular.
            for (int i = 0; i < p.Length; i++) p[i] = new Vector2(Mathf.Cos(i * Mathf.PI / 16), Mathf.Sin(i * Mathf.PI / 16)) * radius;
            return new List<Vector2[]> { to_world(p) };
        }
    }

    public class PolygonCollider2D : Collider2D
    {
        List<Vector2[]> paths = new List<Vector2[]> { new[] { new Vector2(-0.5f, -0.5f), new Vector2(0.5f, -0.5f), new Vector2(0.5f, 0.5f), new Vector2(-0.5f, 0.5f) } };
        public int pathCount { get { return paths.Count; } set { while (paths.Count < value) paths.Add(new Vector2[0]); if (paths.Count > value) paths.RemoveRange(value, paths.Count - value); } }
        public Vector2[] points { get { return (Vector2[])paths[0].Clone(); } set { paths[0] = (Vector2[])value.Clone(); } }
        public Vector2[] GetPath(int index) { return (Vector2[])paths[index].Clone(); }
        public void SetPath(int index, Vector2[] points) { pathCount = Math.Max(pathCount, index + 1); paths[index] = (Vector2[])points.Clone(); }
        internal override List<Vector2[]> world_paths()
        {
            List<Vector2[]> l = new List<Vector2[]>();
            foreach (Vector2[] p in paths) l.Add(to_world(p));
            return l;
        }
    }
}
