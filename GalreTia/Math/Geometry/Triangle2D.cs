/*
 * Holds a triangle's three corners, set only by the constructor; the Vector2 objects are kept by
 * reference, so changing one elsewhere moves that corner.
 */
using GalreTia.Math.LinAlg;

namespace GalreTia.Math.Geometry
{
    /// <summary>
    /// A triangle of a section mesh.
    /// </summary>
    public class Triangle2D
    {
        public Vector2 Point1 { get; private set; }
        public Vector2 Point2 { get; private set; }
        public Vector2 Point3 { get; private set; }

        public Triangle2D(Vector2 point1, Vector2 point2, Vector2 point3)
        {
            Point1 = point1;
            Point2 = point2;
            Point3 = point3;
        }
    }
}
