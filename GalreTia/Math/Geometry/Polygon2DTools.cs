using GalreTia.Math.LinAlg;

namespace GalreTia.Math.Geometry
{
    public static class Polygon2DTools
    {
        /// <summary>
        /// Appends the n corners of a regular polygon with the given side, centred on the origin,
        /// counter-clockwise, with one side upright on the +x side.
        /// </summary>
        public static void AddRegularPolygonPoints(int n, double side, ref Polygon2D polygon)
        {
            double radius = side / (2 * System.Math.Sin(System.Math.PI / n));
            for (int i = 0; i < n; i++)
            {
                double angle = System.Math.PI / n + 2 * System.Math.PI * i / n;
                polygon.AddVertex(new Vector2(radius * System.Math.Cos(angle), radius * System.Math.Sin(angle)));
            }
        }
    }
}
