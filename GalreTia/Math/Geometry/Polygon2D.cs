using System.Collections.Generic;
using GalreTia.Math.LinAlg;

namespace GalreTia.Math.Geometry
{
    /// <summary>
    /// A closed polygon given by its vertices. A vertex may carry a fillet (radius and number of
    /// arc segments); the points are the vertices with each fillet replaced by its arc, and Area,
    /// Perimeter and G are measured on the points.
    /// </summary>
    public partial class Polygon2D
    {
        private readonly List<Vector2> _vertices = new List<Vector2>();
        private readonly List<Fillet> _fillets = new List<Fillet>();

        private class Fillet
        {
            public double Radius;
            public int Segments;
        }

        public int VerticesCount
        {
            get { return _vertices.Count; }
        }

        public void AddVertex(Vector2 location)
        {
            _vertices.Add(new Vector2(location.X, location.Y));
            _fillets.Add(null);
        }

        public void GetVertexLocation(int index, out double x, out double y)
        {
            x = _vertices[index].X;
            y = _vertices[index].Y;
        }

        public void RemoveAt(int index)
        {
            _vertices.RemoveAt(index);
            _fillets.RemoveAt(index);
        }

        /// <summary>
        /// Rounds the corner at the vertex with an arc of the given radius, tangent to both
        /// adjoining edges, drawn with the given number of straight segments.
        /// </summary>
        public void SetFilletedVertex(int vertex, double radius, int segments)
        {
            _fillets[vertex] = new Fillet { Radius = radius, Segments = segments };
        }

        /// <summary>
        /// Takes the fillet off the vertex, so it is a sharp corner again.
        /// </summary>
        public void RemoveVertexModifier(int vertex)
        {
            _fillets[vertex] = null;
        }

        public int PointsCount
        {
            get { return Points().Count; }
        }

        public Vector2 GetPoint(int index)
        {
            return Points()[index];
        }

        public double Area
        {
            get { return System.Math.Abs(SignedArea(Points())); }
        }

        public double Perimeter
        {
            get
            {
                List<Vector2> p = Points();
                double sum = 0;
                for (int i = 0; i < p.Count; i++)
                    sum += (p[(i + 1) % p.Count] - p[i]).Length;
                return sum;
            }
        }

        /// <summary>
        /// The centroid of the area.
        /// </summary>
        public Vector2 G
        {
            get
            {
                List<Vector2> p = Points();
                double a = SignedArea(p), gx = 0, gy = 0;
                if (a == 0)
                    return p.Count > 0 ? p[0] : new Vector2();
                for (int i = 0; i < p.Count; i++)
                {
                    Vector2 p1 = p[i], p2 = p[(i + 1) % p.Count];
                    double cross = p1.X * p2.Y - p2.X * p1.Y;
                    gx += (p1.X + p2.X) * cross;
                    gy += (p1.Y + p2.Y) * cross;
                }
                return new Vector2(gx / (6 * a), gy / (6 * a));
            }
        }

        private static double SignedArea(List<Vector2> p)
        {
            double sum = 0;
            for (int i = 0; i < p.Count; i++)
            {
                Vector2 p1 = p[i], p2 = p[(i + 1) % p.Count];
                sum += p1.X * p2.Y - p2.X * p1.Y;
            }
            return 0.5 * sum;
        }

        private List<Vector2> Points()
        {
            List<Vector2> result = new List<Vector2>();
            int n = _vertices.Count;
            for (int i = 0; i < n; i++)
            {
                Vector2 v = _vertices[i];
                Fillet f = _fillets[i];
                if (f == null || f.Radius <= 0 || f.Segments < 1 || n < 3)
                {
                    result.Add(v);
                    continue;
                }
                Vector2 u = _vertices[(i + n - 1) % n] - v, w = _vertices[(i + 1) % n] - v;
                u.Normalize();
                w.Normalize();
                double cos = System.Math.Max(-1, System.Math.Min(1, u.DotProduct(w)));
                double half = 0.5 * System.Math.Acos(cos);
                if (half < 1e-9 || System.Math.PI / 2 - half < 1e-9)
                {
                    result.Add(v);
                    continue;
                }
                // The arc touches each edge at distance r / tan(half) from the corner, and its
                // centre lies on the bisector at r / sin(half).
                double d = f.Radius / System.Math.Tan(half);
                Vector2 bisector = u + w;
                bisector.Normalize();
                Vector2 centre = v + bisector * (f.Radius / System.Math.Sin(half));
                Vector2 t1 = v + u * d, t2 = v + w * d;
                double a1 = System.Math.Atan2(t1.Y - centre.Y, t1.X - centre.X);
                double a2 = System.Math.Atan2(t2.Y - centre.Y, t2.X - centre.X);
                double sweep = a2 - a1;
                while (sweep > System.Math.PI) sweep -= 2 * System.Math.PI;
                while (sweep < -System.Math.PI) sweep += 2 * System.Math.PI;
                for (int k = 0; k <= f.Segments; k++)
                {
                    double a = a1 + sweep * k / f.Segments;
                    result.Add(new Vector2(centre.X + f.Radius * System.Math.Cos(a), centre.Y + f.Radius * System.Math.Sin(a)));
                }
            }
            return result;
        }
    }
}
