/*
 * Builds a channel outline directly as an eight-vertex polygon, with no centre-line offset. It has
 * a left web, top and bottom flanges of widths Bt and Bb, wall thickness t and rounded web
 * corners. Area, OuterPerimeter and OutlineVertices rebuild the polygon on each access, while
 * ConvexHullPerimeter uses a closed formula in the dimensions instead.
 */
using System;
using GalreTia.Math.Geometry;
using GalreTia.Math.LinAlg;
using GalreTia.Math.Mesh.Entities;
using System.Collections.Generic;

namespace GalroRel.Sections
{	
	public class Section_U : SectionGeometry
	{
		public override string Name {get; set;}
		public override SectionType Type {get {return SectionType.U;} }
		public Section_U()
		{
			Dimensions = new double[GetSectionInfo(this.Type).Dimensions];
		}
		//dimensions
		public double Bt{get {return Dimensions[0];} set {Dimensions[0] = value;}}
		public double Bb{get {return Dimensions[1];} set {Dimensions[1] = value;}}
		public double H{get {return Dimensions[2];} set {Dimensions[2] = value;}}
		public double t{get {return Dimensions[3];} set {Dimensions[3] = value;}}
		public double r{get {return Dimensions[4];} set {Dimensions[4] = value;}}
		//calculated geometrical properties
		public override double Area
		{
			get
			{
				Polygon2D p = GetOutlinePolygon2D();
				return p.Area;
			}
		}
		public override double OuterPerimeter
		{
			get
			{
				Polygon2D p = GetOutlinePolygon2D();
				return p.Perimeter;
			}
		}
		public override double ConvexHullPerimeter
		{
			get
			{
				// Closed formula rather than polygon trimming. Example Bt=Bb=50, H=100, t=5, r=0:
				// 50+50+100+5+sqrt(95*95+0) = 300.
				return Bt + Bb + H - 0.8584073464102069*r + t + Math.Sqrt((H-t)*(H-t) + (Bt-Bb)*(Bt-Bb));
			}
		}
		public Polygon2D GetOutlinePolygon2D()
		{
			Polygon2D sec = new Polygon2D();
			// Vertices go clockwise from the outer top-left corner: along the top flange, back
			// under it to the web, down the inner web face, out along the top of the bottom
			// flange, and back to (0,-H).
			sec.AddVertex(new Vector2(){ X = 0, Y = 0});
			sec.AddVertex(new Vector2(){ X = Bt, Y = 0 });
			sec.AddVertex(new Vector2(){ X = Bt, Y = -t});
			sec.AddVertex(new Vector2(){ X = t, Y = -t});
			sec.AddVertex(new Vector2(){ X = t, Y = -H + t});
			sec.AddVertex(new Vector2(){ X = Bb, Y = -H + t});
			sec.AddVertex(new Vector2(){ X = Bb, Y = -H});
			sec.AddVertex(new Vector2(){ X = 0, Y = -H});
			//apply filleted corners
			double filletRadius = Math.Max(r + t, 0);
			sec.SetFilletedVertex(7, filletRadius, 4);
			sec.SetFilletedVertex(4, r, 4);
			sec.SetFilletedVertex(3, r, 4);
			sec.SetFilletedVertex(0, filletRadius, 4);
			return sec;
		}
		public override List<Vertex> OutlineVertices(int OutlineIndex = 0)
		{
			Polygon2D p = GetOutlinePolygon2D();
			double x, y; List<Vertex> verts = new List<Vertex>();
			for(int i = 0; i < p.VerticesCount; i++)
			{
				p.GetVertexLocation(i, out x, out y);
				verts.Add(new Vertex(x,y));
			}
			return verts;
		}
		public override bool IsHole(int OutlineIndex)
		{
			return false;
		}
		public override int NumberOfOutlines { get { return GetSectionInfo(this.Type).Outlines; } }
		public override void Scale(double value)
		{
			H *= value;
			Bb *= value;
			Bt *= value;
			t *= value;
			r *= value;
		}
	}
}
