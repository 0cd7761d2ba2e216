using System.Collections.Generic;
using GalreTia.Math.LinAlg;

namespace GalreTia.Math.Geometry
{
    /// <summary>
    /// An open path through its vertices.
    /// </summary>
    public class PolyLine2D
    {
        private readonly List<Vector2> _vertices = new List<Vector2>();

        public int VerticesCount
        {
            get { return _vertices.Count; }
        }

        public void AddVertex(Vector2 location)
        {
            _vertices.Add(new Vector2(location.X, location.Y));
        }

        public Vector2 GetVertexLocation(int index)
        {
            return new Vector2(_vertices[index].X, _vertices[index].Y);
        }

        /// <summary>
        /// The band reaching halfWidth to each side of the path, with square ends and mitred
        /// corners, as one polygon of 2n vertices in this order: the start's right and left
        /// corners, the left side's inner corners forward, the end's left and right corners, then
        /// the right side's inner corners backward. The ends are always square; roundEnds is not
        /// drawn. A path of fewer than two vertices gives no polygon.
        /// </summary>
        public List<Polygon2D> Widen(double halfWidth, bool roundEnds)
        {
            List<Polygon2D> result = new List<Polygon2D>();
            int n = _vertices.Count;
            if (n < 2)
                return result;
            List<Vector2> left = Side(halfWidth), right = Side(-halfWidth);
            List<Vector2> ring = new List<Vector2> { right[0] };
            ring.AddRange(left);
            for (int i = n - 1; i >= 1; i--)
                ring.Add(right[i]);
            Polygon2D polygon = new Polygon2D();
            foreach (Vector2 v in ring)
                polygon.AddVertex(v);
            result.Add(polygon);
            return result;
        }

        /// <summary>
        /// The path moved by offset along its left normal (right for a negative offset), the
        /// corners at the crossing of the moved edges.
        /// </summary>
        private List<Vector2> Side(double offset)
        {
            int n = _vertices.Count;
            List<Vector2> result = new List<Vector2>();
            for (int i = 0; i < n; i++)
            {
                Vector2 before = i > 0 ? Normal(i - 1, offset) : null, after = i < n - 1 ? Normal(i, offset) : null;
                Vector2 v = _vertices[i];
                if (before == null || after == null)
                {
                    result.Add(v + (before ?? after));
                    continue;
                }
                double x, y;
                Vector2 d1 = v - _vertices[i - 1], d2 = _vertices[i + 1] - v;
                Vector2.IntersectionOfLines(v.X + before.X, v.Y + before.Y, d1.X, d1.Y, v.X + after.X, v.Y + after.Y, d2.X, d2.Y, out x, out y);
                result.Add(double.IsNaN(x) ? v + after : new Vector2(x, y));
            }
            return result;
        }

        private Vector2 Normal(int segment, double offset)
        {
            Vector2 d = _vertices[segment + 1] - _vertices[segment];
            Vector2 normal = new Vector2(-d.Y, d.X);
            normal.Normalize();
            return normal * offset;
        }
    }
}
