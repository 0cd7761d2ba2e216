/*
 * Models a thin-walled Z profile with angled flanges and lips. GetOutlinePolygon2D lays out a
 * six-point center line from the Dimensions entries, thickens it by t with Widen, then fillets the
 * bends. Area, OuterPerimeter, OutlineVertices and ConvexHullPerimeter each rebuild that polygon
 * from the current values.
 */
using System;
using System.Collections.Generic;
using GalreTia.Math.LinAlg;
using GalreTia.Math.Geometry;
using GalreTia.Math.Mesh.Entities;

namespace GalroRel.Sections
{
	public class Section_LippedZ : SectionGeometry
	{
		public override string Name { get; set; }

		public override SectionType Type
		{
			get { return SectionType.LippedZ; }
		}

		public Section_LippedZ()
		{
			Dimensions = new double[SectionGeometry.GetSectionInfo(Type).Dimensions];
		}

		public double H
		{
			get { return Dimensions[0]; }
			set { Dimensions[0] = value; }
		}
		public double t
		{
			get { return Dimensions[1]; }
			set { Dimensions[1] = value; }
		}
		public double Bb
		{
			get { return Dimensions[2]; }
			set { Dimensions[2] = value; }
		}
		public double Bt
		{
			get { return Dimensions[3]; }
			set { Dimensions[3] = value; }
		}
		public double ct
		{
			get { return Dimensions[4]; }
			set { Dimensions[4] = value; }
		}
		public double cb
		{
			get { return Dimensions[5]; }
			set { Dimensions[5] = value; }
		}
		public double sct
		{
			get { return Dimensions[6]; }
			set { Dimensions[6] = value; }
		}
		public double scb
		{
			get { return Dimensions[7]; }
			set { Dimensions[7] = value; }
		}
		public double sft
		{
			get { return Dimensions[8]; }
			set { Dimensions[8] = value; }
		}
		public double sfb
		{
			get { return Dimensions[9]; }
			set { Dimensions[9] = value; }
		}
		public double r
		{
			get { return Dimensions[10]; }
			set { Dimensions[10] = value; }
		}

		public override double Area
		{
			get
			{
				Polygon2D poly = GetOutlinePolygon2D();
				return poly.Area;
			}
		}

		public override double OuterPerimeter
		{
			get
			{
				Polygon2D poly = GetOutlinePolygon2D();
				return poly.Perimeter;
			}
		}

		public override double ConvexHullPerimeter
		{
			get
			{
				Polygon2D poly = GetOutlinePolygon2D();
				// Keeps vertices 4, 5, 6, 10 and 11. Indices are removed from highest to lowest so
				// that, as later vertices shift down after each removal, the ones still to be
				// removed keep their numbers.
				for (int i = 9; i >= 7; i--)
					poly.RemoveAt(i);

				for (int i = 3; i >= 0; i--)
					poly.RemoveAt(i);

				return poly.Perimeter;


			}
		}

		public Polygon2D GetOutlinePolygon2D()
		{
			Polygon2D section = new Polygon2D();

			PolyLine2D temp_center_line = new PolyLine2D();

			// Center-line lengths are the outer dimensions less t, clamped at zero, so a t larger
			// than a dimension collapses that leg rather than reversing it; e.g. Bt=50, t=2 gives
			// bt=48.
			double cwt = Math.Max(ct - t, 0);
			double cwb = Math.Max(cb - t, 0);
			double bt = Math.Max(Bt - t, 0);
			double bb = Math.Max(Bb - t, 0);
			double h = Math.Max(H - t, 0);

			// Angles pass through Math.Cos and Math.Sin, so they are in radians. The top flange
			// rises at sft from the origin and the lip turns a further sct, so with both zero the
			// lip hangs straight down from (bt, 0).
			double gammaT = bt * Math.Cos(sft);
			double Ht = bt * Math.Sin(sft);

			double gammaB = bb * Math.Cos(sfb);
			double Hb = bb * Math.Sin(sfb);
			double dHb = cwb * Math.Sin(sfb + scb);
			double dAHb = cwb * Math.Cos(sfb + scb);

			double dHt = cwt * Math.Sin(sft + sct);
			double dAHt = cwt * Math.Cos(sft + sct);


			temp_center_line.AddVertex(new Vector2
			{
				X = gammaT + dHt,
				Y = Ht - dAHt
			});
			temp_center_line.AddVertex(new Vector2
			{
				X = gammaT,
				Y = Ht
			});
			temp_center_line.AddVertex(new Vector2
			{
				X = 0,
				Y = 0
			});
			temp_center_line.AddVertex(new Vector2
			{
				X = 0.0,
				Y = -h
			});

			// The bottom flange runs toward negative X, opposite the top flange, and its lip
			// points back up; with zero angles it runs from (-bb, -h) to (-bb, -h+cwb).
			temp_center_line.AddVertex(new Vector2
			{
				X = -gammaB,
				Y = -h - Hb
			});
			temp_center_line.AddVertex(new Vector2
			{
				X = -gammaB - dHb,
				Y = -h - Hb + dAHb
			});

			section = Widen(temp_center_line, t);

			// Each bend's vertex pair gets r on one face and r + t on the other, which keeps the
			// two faces t apart; ru is clamped at zero.
			double ru = Math.Max(r + t, 0);

			section.SetFilletedVertex(11, ru, 4);
			section.SetFilletedVertex(10, ru, 4);
			section.SetFilletedVertex(9, r, 4);
			section.SetFilletedVertex(8, r, 4);

			section.SetFilletedVertex(5, ru, 4);
			section.SetFilletedVertex(4, ru, 4);
			section.SetFilletedVertex(3, r, 4);
			section.SetFilletedVertex(2, r, 4);

			return section;
		}

		public override List<Vertex> OutlineVertices(int OutlineIndex = 0)
		{
			Polygon2D curve = GetOutlinePolygon2D();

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
			return false;
		}

		public override int NumberOfOutlines
		{
			get { return SectionGeometry.GetSectionInfo(Type).Outlines; }
		}

		public override void Scale(double value)
		{


			// The four angles sct, scb, sft and sfb only feed sine and cosine, so they are left
			// unscaled.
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
