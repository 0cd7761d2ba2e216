using GalreTia.Math.LinAlg;

namespace GalreTia.Math.Mesh.Entities
{
    /// <summary>
    /// A mesh node: a point with an index.
    /// </summary>
    public class Vertex : Vector2
    {
        public int Index { get; set; }

        public Vertex(double x, double y) : base(x, y)
        {
        }

        public Vertex(int index, double x, double y) : base(x, y)
        {
            Index = index;
        }

        public Vertex(int index, Vector2 location) : base(location.X, location.Y)
        {
            Index = index;
        }

        public double Distance(Vector2 other)
        {
            double dx = X - other.X, dy = Y - other.Y;
            return System.Math.Sqrt(dx * dx + dy * dy);
        }

        /// <summary>
        /// True when both coordinates match within tolerance.
        /// </summary>
        public bool Equals(Vertex other, double tolerance)
        {
            return other != null && System.Math.Abs(X - other.X) <= tolerance && System.Math.Abs(Y - other.Y) <= tolerance;
        }
    }
}
