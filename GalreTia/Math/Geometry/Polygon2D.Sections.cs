using System.Collections.Generic;
using GalreTia.Math.LinAlg;

namespace GalreTia.Math.Geometry
{
    /// <summary>
    /// The members of Polygon2D that the section tools (007) use.
    /// </summary>
    public partial class Polygon2D
    {
        /// <summary>
        /// The box of the polygon's points (fillets drawn).
        /// </summary>
        public BoundingBox<Vector2> BoundingBox
        {
            get
            {
                var box = new BoundingBox<Vector2>();
                foreach (Vector2 p in Points())
                    box.AddPoint(p);
                return box;
            }
        }

        public object Clone()
        {
            var clone = new Polygon2D();
            for (int i = 0; i < _vertices.Count; i++)
            {
                clone.AddVertex(_vertices[i]);
                if (_fillets[i] != null)
                    clone.SetFilletedVertex(i, _fillets[i].Radius, _fillets[i].Segments);
            }
            return clone;
        }

        /// <summary>
        /// Rounds every corner with the same radius and number of segments.
        /// </summary>
        public void SetFilletedToAllVertices(double radius, int segments)
        {
            for (int i = 0; i < _vertices.Count; i++)
                SetFilletedVertex(i, radius, segments);
        }
    }
}
