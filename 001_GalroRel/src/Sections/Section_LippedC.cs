/*
 * Builds a C section with sloped flanges and single lips, and derives its area and perimeters from
 * it. Six centre-line points run from the top lip through the top flange, web and bottom flange to
 * the bottom lip. The inherited Offset thickens them by t, and the corners are rounded. Every
 * geometric property rebuilds this polygon on access. sft, sfb, sct and scb are angles in radians
 * fed to Math.Sin and Math.Cos; the flange angle plus the lip angle sets each lip's direction.
 */
using System;
using GalreTia.Math.Geometry;
using GalreTia.Math.LinAlg;
using GalreTia.Math.Mesh.Entities;
using System.Collections.Generic;

namespace GalroRel.Sections
{
	public class Section_LippedC : SectionGeometry
	{
		public override string Name {get; set;}
		public override SectionType Type {get {return SectionType.LippedC;} }
		public Section_LippedC()
		{
			// The dimension properties index this array directly, so its size from the
			// section-type table must cover index 10.
			Dimensions = new double[GetSectionInfo(this.Type).Dimensions];
		}
		//dimensions
		public double Bt{get {return Dimensions[0];} set {Dimensions[0] = value;}}
		public double Bb{get {return Dimensions[1];} set {Dimensions[1] = value;}}
		public double H{get {return Dimensions[2];} set {Dimensions[2] = value;}}
		public double t{get {return Dimensions[3];} set {Dimensions[3] = value;}}
		public double ct{get {return Dimensions[4];} set {Dimensions[4] = value;}}
		public double cb{get {return Dimensions[5];} set {Dimensions[5] = value;}}
		public double sct{get {return Dimensions[6];} set {Dimensions[6] = value;}}
		public double scb{get {return Dimensions[7];} set {Dimensions[7] = value;}}
		public double sft{get {return Dimensions[8];} set {Dimensions[8] = value;}}
		public double sfb{get {return Dimensions[9];} set {Dimensions[9] = value;}}
		public double r{get {return Dimensions[10];} set {Dimensions[10] = value;}}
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
				// Keeps vertices 6 through 11 by removing 5 down to 0 from the high end, so each
				// index still points at the intended vertex. Any modifier on the two ends, 6 and
				// 11, is cleared first.
				Polygon2D p = GetOutlinePolygon2D();
				p.RemoveVertexModifier(6);
				p.RemoveVertexModifier(11);
				for(int i = 5; i >= 0; i--)
					p.RemoveAt(i);
				return p.Perimeter;
			}
		}
		public Polygon2D GetOutlinePolygon2D()
		{
			Polygon2D sec = new Polygon2D();
			PolyLine2D l = new PolyLine2D();
			// The lip direction uses sft+sct: with both at 0 the lip runs from (Bt,0) straight
			// down to (Bt,-ct), and sct tilts the lip relative to the flange.
			l.AddVertex(new Vector2(){ X = Bt * Math.Cos(sft) + ct * Math.Sin(sft + sct), Y= Bt * Math.Sin(sft) - ct * Math.Cos(sft + sct)});
			l.AddVertex(new Vector2(){ X = Bt * Math.Cos(sft), Y= Bt * Math.Sin(sft) });
			l.AddVertex(new Vector2(){ X = 0, Y = 0});
			l.AddVertex(new Vector2(){ X = 0, Y = -H});
			l.AddVertex(new Vector2(){ X = Bb * Math.Cos(sfb), Y = -H - Bb * Math.Sin(sfb) });
			// The bottom lip is built the same way from sfb+scb; with both at 0 it rises from
			// (Bb,-H) to (Bb,-H+cb).
			l.AddVertex(new Vector2(){ X = Bb * Math.Cos(sfb) + cb * Math.Sin(sfb + scb), Y = -H - Bb * Math.Sin(sfb) + cb * Math.Cos(sfb + scb)});
			sec = Offset(l, t);
			//apply filleted corners
			double filletRadius = Math.Max(r + t, 0);
			sec.SetFilletedVertex(10, filletRadius, 4);
			sec.SetFilletedVertex(9, filletRadius, 4);
			sec.SetFilletedVertex(8, filletRadius, 4);
			sec.SetFilletedVertex(7, filletRadius, 4);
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
		/// <summary>
		/// The angles sct, scb, sft and sfb are not multiplied; only the lengths scale.
		/// </summary>
		public override void Scale(double value){
			H *= value;
			Bb *= value;
			Bt *= value;
			t *= value;
			r *= value;
			cb *= value;
			ct *= value;
		}
	}
}
