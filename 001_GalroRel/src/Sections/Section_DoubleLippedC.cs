/*
 * Builds a C section with sloped flanges, lips and inward return lips, and derives its area and
 * perimeters from it. Eight centre-line points run from the top return lip through the top flange,
 * web and bottom flange to the bottom return lip. The inherited Offset thickens them by t, and the
 * corners are rounded. Area, OuterPerimeter, ConvexHullPerimeter and OutlineVertices each rebuild
 * the polygon on access. The flange angles sft and sfb are in radians, since they go straight into
 * Math.Sin and Math.Cos.
 */
using System;
using GalreTia.Math.Geometry;
using GalreTia.Math.LinAlg;
using GalreTia.Math.Mesh.Entities;
using System.Collections.Generic;

namespace GalroRel.Sections
{
	public class Section_DoubleLippedC : SectionGeometry
	{
		public override string Name {get; set;}
		public override SectionType Type {get {return SectionType.DoubleLippedC;} }
		public Section_DoubleLippedC()
		{
			// Each dimension property indexes this array directly, so it must be sized here from
			// the section-type table.
			Dimensions = new double[GetSectionInfo(this.Type).Dimensions];
		}
		//dimensions
		public double Bt{get {return Dimensions[0];} set {Dimensions[0] = value;}}
		public double Bb{get {return Dimensions[1];} set {Dimensions[1] = value;}}
		public double H{get {return Dimensions[2];} set {Dimensions[2] = value;}}
		public double t{get {return Dimensions[3];} set {Dimensions[3] = value;}}
		public double ct{get {return Dimensions[4];} set {Dimensions[4] = value;}}
		public double cb{get {return Dimensions[5];} set {Dimensions[5] = value;}}
		public double cct{get {return Dimensions[6];} set {Dimensions[6] = value;}}
		public double ccb{get {return Dimensions[7];} set {Dimensions[7] = value;}}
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
				// Works on a fresh polygon, trimming it down to the run of vertices 9 through 14
				// and measuring only that run.
				Polygon2D p = GetOutlinePolygon2D();
				// Fillets at 9 and 14 are cleared because these two vertices become the ends of
				// the kept run.
				p.RemoveVertexModifier(9);
				p.RemoveVertexModifier(14);
				// Vertex 15 is removed first and then 8 down to 0, always from the highest index,
				// so no removal shifts an index that is still to be removed.
				p.RemoveAt(15);
				for(int i = 8; i >= 0; i--)
					p.RemoveAt(i);
				return p.Perimeter;
			}
		}
		public Polygon2D GetOutlinePolygon2D()
		{
			
			Polygon2D sec = new Polygon2D();
			PolyLine2D l = new PolyLine2D();
			// With sft=0 the top flange ends at (Bt,0), the lip drops to (Bt,-ct) and the return
			// lip runs inward to (Bt-cct,-ct); a nonzero sft rotates the flange and both lips
			// together about the origin.
			l.AddVertex(new Vector2(){ X = Bt * Math.Cos(sft) + ct * Math.Sin(sft) - cct * Math.Cos(sft), Y = Bt * Math.Sin(sft) - ct * Math.Cos(sft) - cct * Math.Sin(sft)});
			l.AddVertex(new Vector2(){ X = Bt * Math.Cos(sft) + ct * Math.Sin(sft), Y= Bt * Math.Sin(sft) - ct * Math.Cos(sft)});
			l.AddVertex(new Vector2(){ X = Bt * Math.Cos(sft), Y= Bt * Math.Sin(sft) });
			l.AddVertex(new Vector2(){ X = 0, Y = 0});
			l.AddVertex(new Vector2(){ X = 0, Y = -H});
			// The bottom flange starts at (0,-H) and sfb turns it downward. With sfb=0 its lip
			// rises to (Bb,-H+cb) and the return lip ends at (Bb-ccb,-H+cb).
			l.AddVertex(new Vector2(){ X = Bb * Math.Cos(sfb), Y = -H - Bb * Math.Sin(sfb) });
			l.AddVertex(new Vector2(){ X = Bb * Math.Cos(sfb) + cb * Math.Sin(sfb), Y = -H - Bb * Math.Sin(sfb) + cb * Math.Cos(sfb)});
			l.AddVertex(new Vector2(){ X = Bb * Math.Cos(sfb) + cb * Math.Sin(sfb) - ccb * Math.Cos(sfb), Y = -H - Bb * Math.Sin(sfb) + cb * Math.Cos(sfb) + ccb * Math.Sin(sfb)});
			sec = Offset(l, t);
			//apply filleted corners
			double filletRadius = Math.Max(r + t, 0);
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
			H *= value;
			Bb *= value;
			Bt *= value;
			t *= value;
			r *= value;
			cb *= value;
			ct *= value;
			ccb *= value;
			cct *= value;
		}
	}
}
