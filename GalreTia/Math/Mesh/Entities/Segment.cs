/*
 * Declares a mesh edge between two Vertex objects, and TriangleSide, whose values 0 to 2 name a
 * triangle's side starting at corner A, B or C.
 */
namespace GalreTia.Math.Mesh.Entities
{
    public enum TriangleSide { AB, BC, CA }

    /// <summary>
    /// An edge between two vertices.
    /// </summary>
    public class Segment
    {
        public int Index { get; set; }
        public Vertex VertexA { get; set; }
        public Vertex VertexB { get; set; }

        public Segment(int index, Vertex a, Vertex b)
        {
            Index = index;
            VertexA = a;
            VertexB = b;
        }
    }
}
