/*
 * Turns the closed loops of a PlanarGraph into a list of counter-clockwise triangles covering the
 * regions minus the holes. Domain builds that area as one NetTopologySuite geometry. GenerateCDT
 * triangulates it directly. GenerateImprovedMesh starts from that result and repeatedly adds
 * circumcentres of thin triangles as extra sites for a conforming Delaunay build. Both paths end
 * in SetTriangulation, which replaces Triangulation and numbers triangles and shared vertices in
 * the order they are met, so indices hold only for one result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GalreTia.Math.Mesh.Entities;
using NetTopologySuite.Algorithm.Locate;
using NetTopologySuite.Geometries;
using Triangle = GalreTia.Math.Mesh.Entities.Triangle;
using NetTopologySuite.Triangulate;
using NetTopologySuite.Triangulate.Polygon;

namespace GalreTia.Math.Mesh
{
    using Geometry = NetTopologySuite.Geometries.Geometry;

    /// <summary>
    /// Triangulates the regions of a PlanarGraph, leaving out its holes. NetTopologySuite builds
    /// the constrained (conforming) Delaunay triangulation.
    /// </summary>
    public class Mesher
    {
        /// <summary>
        /// Shared by every instance for building rings, polygons and point sets; a default factory,
        /// so coordinates keep full double precision.
        /// </summary>
        private static readonly GeometryFactory Factory = new GeometryFactory();

        public PlanarGraph PlanarGraph { get; set; } = new PlanarGraph();

        public List<Triangle> Triangulation { get; private set; } = new List<Triangle>();

        /// <summary>
        /// Constrained Delaunay triangulation of the regions: the triangles inside a region and
        /// outside every hole.
        /// </summary>
        public void GenerateCDT(bool removeOutside = true)
        {
            // An empty domain (no region loop with three or more points) is passed on as is;
            // SetTriangulation skips it as empty and Triangulation ends up empty. The null locator
            // means no centroid filter on this path.
            Geometry domain = Domain();
            SetTriangulation(domain.IsEmpty ? domain : ConstrainedDelaunayTriangulator.Triangulate(domain), null);
        }

        /// <summary>
        /// A CDT refined by inserting the circumcentres of thin triangles (smallest angle below
        /// about 20°) that fall inside the domain, for a few rounds.
        /// </summary>
        public void GenerateImprovedMesh()
        {
            GenerateCDT();
            Geometry domain = Domain();
            // Sites start as every coordinate of the domain, ring closing points included, so
            // region and hole outlines stay vertices of the refined mesh.
            List<Coordinate> sites = domain.Coordinates.ToList();
            IndexedPointInAreaLocator locator = new IndexedPointInAreaLocator(domain);
            // At most four rounds, and no new round once 4000 sites are reached; one round can
            // still push the count past 4000, since it adds sites per triangle without a cap.
            for (int round = 0; round < 4 && sites.Count < 4000; round++)
            {
                int before = sites.Count;
                // Each round scans the previous result. For A(0,0), B(10,0), C(0,1), MinAngleSine
                // is about 0.0995, below 0.34, and the circumcentre (5, 0.5) is added only if it
                // lies strictly inside the domain.
                foreach (Triangle t in Triangulation)
                {
                    Coordinate cc = Circumcentre(t);
                    if (cc != null && MinAngleSine(t) < 0.34 && locator.Locate(cc) == Location.Interior)
                        sites.Add(cc);
                }
                // No thin triangle had an interior circumcentre, so another build would give the
                // same mesh.
                if (sites.Count == before)
                    break;
                // Restored below if the builder or SetTriangulation throws, so a partial or
                // missing result never replaces the previous mesh.
                List<Triangle> last = Triangulation;
                try
                {
                    Triangulate(domain, sites);
                }
                catch (Exception)
                {
                    // The conforming triangulator can fail on very close sites; the last good
                    // mesh stays.
                    Triangulation = last;
                    break;
                }
            }
        }

        /// <summary>
        /// Holes[i] must describe Loops[i]; an empty polygon comes back when no region loop
        /// qualifies.
        /// </summary>
        private Geometry Domain()
        {
            Geometry regions = null, holes = null;
            for (int i = 0; i < PlanarGraph.Loops.Count; i++)
            {
                List<Coordinate> ring = PlanarGraph.Loops[i].Select(p => new Coordinate(p.X, p.Y)).ToList();
                // Fewer than three points enclose no area, so the loop is dropped whatever its
                // hole flag.
                if (ring.Count < 3)
                    continue;
                // Loops are stored open; CreatePolygon needs the first point repeated at the end.
                ring.Add(ring[0]);
                Geometry polygon = Factory.CreatePolygon(ring.ToArray());
                // Buffer(0) turns an invalid ring, such as a self-crossing one, into a valid
                // polygon that Union and Difference accept.
                if (!polygon.IsValid)
                    polygon = polygon.Buffer(0);
                if (PlanarGraph.Holes[i])
                    holes = holes == null ? polygon : holes.Union(polygon);
                else
                    regions = regions == null ? polygon : regions.Union(polygon);
            }
            if (regions == null)
                return Factory.CreatePolygon();
            return holes == null ? regions : regions.Difference(holes);
        }

        private void Triangulate(Geometry domain, IEnumerable<Coordinate> sites)
        {
            if (domain.IsEmpty)
            {
                Triangulation = new List<Triangle>();
                return;
            }
            ConformingDelaunayTriangulationBuilder builder = new ConformingDelaunayTriangulationBuilder();
            builder.SetSites(Factory.CreateMultiPointFromCoords(sites.ToArray()));
            builder.Constraints = domain;
            // The floor keeps the builder's snapping tolerance positive when MergingRadius is
            // zero.
            builder.Tolerance = System.Math.Max(PlanarGraph.MergingRadius, 1e-12);
            // The conforming triangulation can cover area outside the domain, such as holes or
            // concave notches, so the locator filters each triangle by its centroid.
            SetTriangulation(builder.GetTriangles(Factory), new IndexedPointInAreaLocator(domain));
        }

        private void SetTriangulation(Geometry triangles, IndexedPointInAreaLocator inside)
        {
            Triangulation = new List<Triangle>();
            Dictionary<Coordinate, Vertex> vertices = new Dictionary<Coordinate, Vertex>();
            for (int i = 0; i < triangles.NumGeometries; i++)
            {
                Geometry g = triangles.GetGeometryN(i);
                // A centroid exactly on the domain boundary is not Interior, so that triangle is
                // dropped too.
                if (g.IsEmpty || (inside != null && inside.Locate(g.Centroid.Coordinate) != Location.Interior))
                    continue;
                // A triangle polygon has four coordinates with the first repeated; the first three
                // are its corners.
                Coordinate[] c = g.Coordinates;
                Triangle t = new Triangle { Index = Triangulation.Count, VertexA = Get(vertices, c[0]), VertexB = Get(vertices, c[1]), VertexC = Get(vertices, c[2]) };
                // Counter-clockwise order.
                if ((t.VertexB.X - t.VertexA.X) * (t.VertexC.Y - t.VertexA.Y) - (t.VertexC.X - t.VertexA.X) * (t.VertexB.Y - t.VertexA.Y) < 0)
                {
                    // The cross product of AB and AC is negative for clockwise corners: A(0,0),
                    // B(0,1), C(1,0) gives 0·0 − 1·1 = −1, so B and C swap to A, C, B.
                    Vertex b = t.VertexB;
                    t.VertexB = t.VertexC;
                    t.VertexC = b;
                }
                Triangulation.Add(t);
            }
        }

        /// <summary>
        /// NetTopologySuite's Coordinate equality compares X and Y, so triangles sharing a corner
        /// share one Vertex; new coordinates get indices 0, 1, 2… in first-seen order.
        /// </summary>
        private static Vertex Get(Dictionary<Coordinate, Vertex> vertices, Coordinate c)
        {
            Vertex v;
            if (!vertices.TryGetValue(c, out v))
            {
                v = new Vertex(vertices.Count, c.X, c.Y);
                vertices.Add(c, v);
            }
            return v;
        }

        private static Coordinate Circumcentre(Triangle t)
        {
            // Works relative to A. For A(0,0), B(2,0), C(0,2): d = 8, b2 = c2 = 4, giving (1, 1).
            double ax = t.VertexA.X, ay = t.VertexA.Y, bx = t.VertexB.X - ax, by = t.VertexB.Y - ay, cx = t.VertexC.X - ax, cy = t.VertexC.Y - ay;
            double d = 2 * (bx * cy - by * cx);
            // d is zero for collinear corners; the null makes GenerateImprovedMesh skip the
            // triangle.
            if (d == 0)
                return null;
            double b2 = bx * bx + by * by, c2 = cx * cx + cy * cy;
            return new Coordinate(ax + (cy * b2 - by * c2) / d, ay + (bx * c2 - cx * b2) / d);
        }

        private static double MinAngleSine(Triangle t)
        {
            // a, b, c are the sides opposite A, B, C. For an equilateral triangle of side 1 the
            // result is about 0.866.
            double a = t.VertexB.Distance(t.VertexC), b = t.VertexC.Distance(t.VertexA), c = t.VertexA.Distance(t.VertexB);
            // Area is read right after, so it must be recalculated first.
            t.CalculateArea();
            // sin of the smallest angle = 2·area / (product of the two longer sides).
            return 2 * t.Area / (a * b * c / System.Math.Min(a, System.Math.Min(b, c)));
        }
    }
}
