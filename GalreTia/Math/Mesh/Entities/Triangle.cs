using GalreTia.Math.LinAlg;

namespace GalreTia.Math.Mesh.Entities
{
    /// <summary>
    /// A mesh triangle over three vertices.
    /// </summary>
    public class Triangle
    {
        public int Index { get; set; }
        public Vertex VertexA { get; set; }
        public Vertex VertexB { get; set; }
        public Vertex VertexC { get; set; }

        /// <summary>
        /// Set by CalculateArea; never negative.
        /// </summary>
        public double Area { get; private set; }

        public void CalculateArea()
        {
            Area = System.Math.Abs(SignedArea());
        }

        private double SignedArea()
        {
            return 0.5 * ((VertexB.X - VertexA.X) * (VertexC.Y - VertexA.Y) - (VertexC.X - VertexA.X) * (VertexB.Y - VertexA.Y));
        }

        public Vector2 GetBarycenter()
        {
            return new Vector2((VertexA.X + VertexB.X + VertexC.X) / 3.0, (VertexA.Y + VertexB.Y + VertexC.Y) / 3.0);
        }

        /// <summary>
        /// True when the point lies inside the triangle or on its sides, whatever its winding.
        /// </summary>
        public bool Contains(Vector2 p)
        {
            double d1 = Cross(VertexA, VertexB, p), d2 = Cross(VertexB, VertexC, p), d3 = Cross(VertexC, VertexA, p);
            bool neg = d1 < 0 || d2 < 0 || d3 < 0, pos = d1 > 0 || d2 > 0 || d3 > 0;
            return !(neg && pos);
        }

        private static double Cross(Vector2 a, Vector2 b, Vector2 p)
        {
            return (b.X - a.X) * (p.Y - a.Y) - (b.Y - a.Y) * (p.X - a.X);
        }

        /// <summary>
        /// True when the other triangle shares a side with this one; mySide and otherSide name
        /// that side in each. A triangle is not adjacent to itself.
        /// </summary>
        public bool IsAdjacent(Triangle other, ref TriangleSide mySide, ref TriangleSide otherSide)
        {
            if (other == null || ReferenceEquals(other, this))
                return false;
            Vertex[] mine = { VertexA, VertexB, VertexC }, theirs = { other.VertexA, other.VertexB, other.VertexC };
            for (int i = 0; i < 3; i++)
                for (int j = 0; j < 3; j++)
                {
                    Vertex a = mine[i], b = mine[(i + 1) % 3], c = theirs[j], d = theirs[(j + 1) % 3];
                    if ((Same(a, c) && Same(b, d)) || (Same(a, d) && Same(b, c)))
                    {
                        mySide = (TriangleSide)i;
                        otherSide = (TriangleSide)j;
                        return true;
                    }
                }
            return false;
        }

        private static bool Same(Vertex a, Vertex b)
        {
            return ReferenceEquals(a, b) || (a.X == b.X && a.Y == b.Y);
        }
    }
}
