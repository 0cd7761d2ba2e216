/*
 * Builds a trapezoidal section outline that has a foot on each side, and derives its area and
 * perimeters from that outline. Eight centre-line points run from the left foot, up over the
 * trapezoid and down to the right foot. The inherited Offset thickens them by t, and the corners
 * of the resulting polygon are then rounded. Area, OuterPerimeter and OutlineVertices each rebuild
 * this polygon on every access, so they always reflect the current Dimensions.
 */
using System;
using GalreTia.Math.Geometry;
using GalreTia.Math.LinAlg;
using GalreTia.Math.Mesh.Entities;
using System.Collections.Generic;

namespace GalroRel.Sections
{
	public class Section_Delta : SectionGeometry
	{
		public override string Name {get; set;}
		public override SectionType Type {get {return SectionType.Delta;} }
		public Section_Delta()
		{
			// Each dimension property indexes this array directly, so it must be sized before any
			// of them is read or written; the size comes from the section-type table.
			Dimensions = new double[GetSectionInfo(this.Type).Dimensions];
		}
		//dimensions
		public double H{get {return Dimensions[0];} set {Dimensions[0] = value;}}
		public double Bt{get {return Dimensions[1];} set {Dimensions[1] = value;}}
		public double Bb{get {return Dimensions[2];} set {Dimensions[2] = value;}}
		public double t{get {return Dimensions[3];} set {Dimensions[3] = value;}}
		public double r{get {return Dimensions[4];} set {Dimensions[4] = value;}}
		public double a{get {return Dimensions[5];} set {Dimensions[5] = value;}}
		public double c{get {return Dimensions[6];} set {Dimensions[6] = value;}}
		//calculated geometrical properties
		public override double Area
		{
			// No caching: every read rebuilds the whole filleted polygon, so a changed dimension
			// shows up at once.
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
				// Computed straight from the dimensions rather than from the polygon: the top and
				// bottom widths plus two slanted sides. Example Bt=40, Bb=100, H=60 gives 140 +
				// 2*sqrt(3600+900) ≈ 274.16.
				return Bt + Bb + 2*Math.Sqrt(H*H + (Bt/2-Bb/2)*(Bt/2-Bb/2));
			}
		}
		public Polygon2D GetOutlinePolygon2D()
		{
			Polygon2D sec = new Polygon2D();
			PolyLine2D l = new PolyLine2D();
			// The centre line starts at (a, c), drops to the base, runs back to the origin, climbs
			// to the top edge, and mirrors this on the right to end at (Bb-a, c).
			l.AddVertex(new Vector2(){ X = a, Y= c});
			l.AddVertex(new Vector2(){ X = a, Y = 0});
			l.AddVertex(new Vector2(){ X = 0, Y = 0});
			// The top edge of width Bt is centred over the base Bb: with Bb=100 and Bt=40 it spans
			// X=30 to X=70.
			l.AddVertex(new Vector2(){ X= (Bb-Bt)/2, Y = H});
			l.AddVertex(new Vector2(){ X= (Bb-Bt)/2 + Bt, Y= H});
			l.AddVertex(new Vector2(){ X =  Bb, Y = 0});
			l.AddVertex(new Vector2(){ X =  Bb-a, Y  = 0});
			l.AddVertex(new Vector2(){ X = Bb-a, Y = c});
			sec = Offset(l, t);
			//apply filleted corners
			double filletRadius = Math.Max(0, r + t);
			sec.SetFilletedVertex(14, filletRadius, 4);
			sec.SetFilletedVertex(13, filletRadius, 4);
			sec.SetFilletedVertex(12, filletRadius, 4);
			sec.SetFilletedVertex(11, filletRadius, 4);
			sec.SetFilletedVertex(10, filletRadius, 4);
			sec.SetFilletedVertex(9, filletRadius, 4);
			sec.SetFilletedVertex(6, r, 4);
			sec.SetFilletedVertex(5, r, 4);
			sec.SetFilletedVertex(4, r, 4);
			sec.SetFilletedVertex(3, r, 4);
			sec.SetFilletedVertex(2, r, 4);
			sec.SetFilletedVertex(1, r, 4);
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
			Bb *= value;
			Bt *= value;
			H *= value;
			t *= value;
			r *= value;
			a *= value;
			c *= value;
		}
	}
}
