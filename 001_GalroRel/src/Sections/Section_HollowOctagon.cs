/*
 * Models a hollow regular octagon with two outlines: index 1 is the inner hole and any other index
 * is the outer boundary. GetOutlinePolygon2D builds either one on request from the current
 * Dimensions. Area subtracts the inner polygon's area from the outer one's.
 */
using System;
using System.Collections.Generic;
using GalreTia.Math.LinAlg;
using GalreTia.Math.Mesh.Entities;


namespace GalroRel.Sections
{
	public class Section_HollowOctagon : SectionGeometry
	{
		public override string Name { get; set; }

		public override SectionType Type
		{
			get { return SectionType.HollowOctagon; }
		}

		public Section_HollowOctagon()
		{
			Dimensions = new double[SectionGeometry.GetSectionInfo(Type).Dimensions];
		}

		public double H
		{
			get { return Dimensions[0]; }
			set { Dimensions[0] = value; }
		}
		public double tw
		{
			get { return Dimensions[1]; }
			set { Dimensions[1] = value; }
		}
		public double r
		{
			get { return Dimensions[2]; }
			set { Dimensions[2] = value; }
		}

		public override double Area
		{
			get
			{
				GalreTia.Math.Geometry.Polygon2D outerPoly = GetOutlinePolygon2D(0);
				GalreTia.Math.Geometry.Polygon2D innerPoly = GetOutlinePolygon2D(1);
				return outerPoly.Area - innerPoly.Area;
			}
		}

		public override double OuterPerimeter
		{
			get
			{
				GalreTia.Math.Geometry.Polygon2D poly = GetOutlinePolygon2D(0);
				return poly.Perimeter;
			}
		}

		public override double ConvexHullPerimeter
		{
			get
			{
				// The outer outline is a regular octagon and so convex, which makes its perimeter
				// equal to the hull perimeter.
				GalreTia.Math.Geometry.Polygon2D poly = GetOutlinePolygon2D(0);
				return poly.Perimeter;
			}
		}

		public GalreTia.Math.Geometry.Polygon2D GetOutlinePolygon2D(int OutlineIndex = 0)
		{
			GalreTia.Math.Geometry.Polygon2D section = new GalreTia.Math.Geometry.Polygon2D();

			// A regular octagon of side s measures s*(1+√2) across flats, so dividing the width by
			// that factor gives the side; e.g. H=100 gives s≈41.42, and with tw=5 the inner width
			// of 90 gives ≈37.28.
			double sidet = H / (1 + Math.Sqrt(2));

			double sidei = (H - 2 * tw) / (1 + Math.Sqrt(2));

			switch (OutlineIndex)
			{
				case 1:
					GalreTia.Math.Geometry.Polygon2DTools.AddRegularPolygonPoints(8, sidei, ref section);

					break;
				default:
					GalreTia.Math.Geometry.Polygon2DTools.AddRegularPolygonPoints(8, sidet, ref section);
					break;
			}

			return section;

		}

		public override List<Vertex> OutlineVertices(int OutlineIndex = 0)
		{
			GalreTia.Math.Geometry.Polygon2D curve = GetOutlinePolygon2D(OutlineIndex);

			double x, y;
			List<Vertex> list = new List<Vertex>();
			for (int i = 0; i < curve.VerticesCount; i++)
			{
				curve.GetVertexLocation(i, out x, out y);
				list.Add(new Vertex(x, y));
			}
			return list;

		}

		public override bool IsHole(int OutlineIndex)
		{
			// Matches the indexing in GetOutlinePolygon2D, where only outline 1 is a hole.
			switch (OutlineIndex)
			{
				case 1:
					return true;
				default:
					return false;

			}
		}

		public override int NumberOfOutlines
		{
			get { return SectionGeometry.GetSectionInfo(Type).Outlines; }
		}

		public override void Scale(double value)
		{
			H *= value;
			r *= value;
			tw *= value;
		}

	}
}
