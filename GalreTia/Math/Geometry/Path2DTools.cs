using GalreTia.Math.LinAlg;

namespace GalreTia.Math.Geometry
{
    public static class Path2DTools
    {
        /// <summary>
        /// The neighbours of vertex i in an open path of count vertices; an end has -1 on its open
        /// side.
        /// </summary>
        public static void PreviousAndNextIndicesInOpenPath(int i, int count, out int previous, out int next)
        {
            previous = i > 0 ? i - 1 : -1;
            next = i < count - 1 ? i + 1 : -1;
        }

        /// <summary>
        /// How polygon a lies to polygon b.
        /// </summary>
        public enum GeometricPolygonRelation
        {
            DISJOINT,
            CONTAINED,
            CONTAINS,
            OVERLAPPING,
        }

        /// <summary>
        /// CONTAINED when a lies inside b (its boundary may touch b's within the tolerance),
        /// CONTAINS for the reverse, else OVERLAPPING or DISJOINT.
        /// </summary>
        public static GeometricPolygonRelation GetGeometricPolygonRelation(Polygon2D a, Polygon2D b, double tolerance)
        {
            NetTopologySuite.Geometries.Polygon pa = ToPolygon(a), pb = ToPolygon(b);
            if (pb.Buffer(tolerance).Covers(pa))
                return GeometricPolygonRelation.CONTAINED;
            if (pa.Buffer(tolerance).Covers(pb))
                return GeometricPolygonRelation.CONTAINS;
            return pa.Intersects(pb) ? GeometricPolygonRelation.OVERLAPPING : GeometricPolygonRelation.DISJOINT;
        }

        private static NetTopologySuite.Geometries.Polygon ToPolygon(Polygon2D polygon)
        {
            var coordinates = new NetTopologySuite.Geometries.Coordinate[polygon.PointsCount + 1];
            for (int i = 0; i < polygon.PointsCount; i++)
            {
                Vector2 p = polygon.GetPoint(i);
                coordinates[i] = new NetTopologySuite.Geometries.Coordinate(p.X, p.Y);
            }
            coordinates[polygon.PointsCount] = coordinates[0];
            return new NetTopologySuite.Geometries.GeometryFactory().CreatePolygon(coordinates);
        }
    }
}
