using System.Collections.Generic;
using GalreTia.Math.Geometry;
using GalreTia.Math.LinAlg;
using GalreTia.Math.Mesh;
using GalreTia.GARNONIX.Physical;
using GalroRel.Sections;

namespace GalreTia.GARNONIX.Tools
{
	/// <summary>
	/// The older mesher: triangulates the GalroRel shape of a section, with the gravity centre at
	/// the origin. A fillet radius left out counts as 0, as in the parameter check; invalid
	/// parameters give an empty list.
	/// </summary>
	internal static class LegacyMesher
	{
		internal static List<Triangle2D> TryGetMesh(ParametricSection section)
		{
			var triangles = new List<Triangle2D>();
			SectionGeometry shape = Sections.GetShape(section);
			if (shape == null) return triangles;

			var mesher = new Mesher();
			mesher.PlanarGraph.MergingRadius = 0.000001;
			for (int i = 0; i < shape.NumberOfOutlines; i++)
				mesher.PlanarGraph.AddRegion(shape.OutlineVertices(i), shape.IsHole(i));
			mesher.GenerateCDT();

			double area = 0.0, x = 0.0, y = 0.0;
			foreach (var triangle in mesher.Triangulation)
			{
				triangle.CalculateArea();
				Vector2 c = triangle.GetBarycenter();
				area += triangle.Area;
				x += triangle.Area * c.X;
				y += triangle.Area * c.Y;
			}
			if (area <= 0.0) return triangles;
			var g = new Vector2(x / area, y / area);
			foreach (var triangle in mesher.Triangulation)
				triangles.Add(new Triangle2D(triangle.VertexA - g, triangle.VertexB - g, triangle.VertexC - g));
			return triangles;
		}
	}
}
