using System.Collections.Generic;
using GalreTia.Math.LinAlg;
using GalreTia.Math.Mesh.Entities;

namespace GalreTia.Math.Mesh
{
    /// <summary>
    /// The closed outlines that a mesher fills: regions to mesh and holes to leave out. Points
    /// closer than MergingRadius to a point already in the graph are merged into it.
    /// </summary>
    public class PlanarGraph
    {
        internal readonly List<List<Vector2>> Loops = new List<List<Vector2>>();
        internal readonly List<bool> Holes = new List<bool>();
        private readonly List<Vector2> _points = new List<Vector2>();

        public double MergingRadius { get; set; }

        public void AddRegion(List<Vertex> vertices, bool isHole)
        {
            AddLoop(vertices, isHole);
        }

        /// <summary>
        /// inner: the polygon's inside is meshed; otherwise it is left out as a hole.
        /// </summary>
        public void AddPolygon(Vertex[] vertices, bool inner)
        {
            AddLoop(vertices, !inner);
        }

        public void Clear()
        {
            Loops.Clear();
            Holes.Clear();
            _points.Clear();
        }

        private void AddLoop(IEnumerable<Vertex> vertices, bool isHole)
        {
            List<Vector2> loop = new List<Vector2>();
            foreach (Vertex v in vertices)
            {
                Vector2 p = Merge(v);
                if (loop.Count == 0 || !ReferenceEquals(loop[loop.Count - 1], p))
                    loop.Add(p);
            }
            if (loop.Count > 1 && ReferenceEquals(loop[0], loop[loop.Count - 1]))
                loop.RemoveAt(loop.Count - 1);
            Loops.Add(loop);
            Holes.Add(isHole);
        }

        private Vector2 Merge(Vector2 v)
        {
            foreach (Vector2 p in _points)
            {
                double dx = p.X - v.X, dy = p.Y - v.Y;
                if (dx * dx + dy * dy <= MergingRadius * MergingRadius)
                    return p;
            }
            Vector2 added = new Vector2(v.X, v.Y);
            _points.Add(added);
            return added;
        }
    }
}
