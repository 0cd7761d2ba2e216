/*
 * Models a thin-walled profile with angled flanges, lips, and a web that steps out sideways by wd
 * between two slanted segments. GetOutlinePolygon2D lays out a ten-point center line from the
 * Dimensions entries, thickens it by t with Widen, and fillets the corners at indices 2 to 9 and
 * 12 to 19. Area, OuterPerimeter, OutlineVertices and ConvexHullPerimeter each rebuild that
 * polygon from the current values.
 */
using System;
using System.Collections.Generic;
using GalreTia.Math.LinAlg;
using GalreTia.Math.Geometry;
using GalreTia.Math.Mesh.Entities;

namespace GalroRel.Sections
{
	public class Section_Sigma : SectionGeometry
	{
		public override string Name { get; set; }

		public override SectionType Type
		{
			get { return SectionType.Sigma; }
		}

		public Section_Sigma()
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
		public double Bt
		{
			get { return Dimensions[2]; }
			set { Dimensions[2] = value; }
		}
		public double Bb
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
		public double Ht
		{
			get { return Dimensions[10]; }
			set { Dimensions[10] = value; }
		}
		public double Hb
		{
			get { return Dimensions[11]; }
			set { Dimensions[11] = value; }
		}
		public double r
		{
			get { return Dimensions[12]; }
			set { Dimensions[12] = value; }
		}
		public double rw
		{
			get { return Dimensions[13]; }
			set { Dimensions[13] = value; }
		}
		public double wd
		{
			get { return Dimensions[14]; }
			set { Dimensions[14] = value; }
		}
		public double sfw
		{
			get { return Dimensions[15]; }
			set { Dimensions[15] = value; }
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
				// Vertices 14 and 17 were filleted with rwu in GetOutlinePolygon2D; their
				// modifiers are cleared before neighbours 15 and 16, and then 1 through 10, are
				// removed. Removal runs high to low so the pending indices keep their numbers,
				// leaving vertices 0, 11 to 14 and 17 to 19.
				poly.RemoveVertexModifier(14);
				poly.RemoveVertexModifier(17);
				poly.RemoveAt(16);
				poly.RemoveAt(15);

				for (int i = 10; i >= 1; i--)
					poly.RemoveAt(i);
				return poly.Perimeter;


			}
		}

		public Polygon2D GetOutlinePolygon2D()
		{
			Polygon2D section = new Polygon2D();

			PolyLine2D temp_center_line = new PolyLine2D();

			// Center-line lengths are the outer dimensions less t, clamped at zero; e.g. H=200,
			// t=2 gives h=198, and a t larger than a dimension collapses that leg.
			double bb = Math.Max(Bb - t,0);
			double bt = Math.Max(Bt - t, 0);
			double h = Math.Max(H - t, 0);
			double hb = Math.Max(Hb - t, 0);
			double ht = Math.Max(Ht - t, 0);
			double cwt = Math.Max(ct - t, 0);
			double cwb = Math.Max(cb - t, 0);

			// hcb is the vertical run of each slanted web segment, wd/tan(sfw); e.g. wd=10,
			// sfw=π/4 gives hcb=10. An sfw of exactly zero sets hcb to 0 instead of dividing by
			// tan(0).
			double hcb = sfw == 0.0 ? 0 : wd / Math.Tan(sfw);


			double gammaT = bt * Math.Cos(sft);
			double Htf = bt * Math.Sin(sft);
			double dHt = cwt * Math.Sin(sft + sct);
			double dAHt = cwt * Math.Cos(sft + sct);

			double gammaB = bb * Math.Cos(sfb);
			double Hbf = bb * Math.Sin(sfb);
			double dHb = cwb * Math.Sin(sfb + scb);
			double dAHb = cwb * Math.Cos(sfb + scb);

			// The center line runs from the top lip tip to the origin, down the web, out by wd and
			// back, then on to the bottom lip; both flanges point toward positive X, since gammaT
			// and gammaB are both added.
			temp_center_line.AddVertex(new Vector2
			{
				X = gammaT + dHt,
				Y = Htf - dAHt
			});
			temp_center_line.AddVertex(new Vector2
			{
				X = gammaT,
				Y = Htf
			});
			temp_center_line.AddVertex(new Vector2
			{
				X = 0,
				Y = 0
			});
			temp_center_line.AddVertex(new Vector2
			{
				X = 0.0,
				Y = -ht
			});
			// The step begins ht below the origin and rejoins the web hb above Y=-h, with each
			// slanted segment covering hcb vertically.
			temp_center_line.AddVertex(new Vector2
			{
				X = wd,
				Y = -ht - hcb
			});
			temp_center_line.AddVertex(new Vector2
			{
				X = wd,
				Y = -h + hb + hcb
			});
			temp_center_line.AddVertex(new Vector2
			{
				X = 0.0,
				Y = -h + hb
			});
			temp_center_line.AddVertex(new Vector2
			{
				X = 0.0,
				Y = -h
			});
			temp_center_line.AddVertex(new Vector2
			{
				X = gammaB,
				Y = -h - Hbf
			});
			temp_center_line.AddVertex(new Vector2
			{
				X = gammaB + dHb,
				Y = -h - Hbf + dAHb
			});

			section = Widen(temp_center_line, t);

			// Bend vertices are paired so the two faces get r and r + t, or rw and rw + t at the
			// web step, keeping them t apart; which face gets the larger web radius flips between
			// the step's two bends.
			double ru = Math.Max(r + t, 0);
			double rwu = Math.Max(rw + t, 0);

			section.SetFilletedVertex(19, ru, 4);
			section.SetFilletedVertex(18, ru, 4);
			section.SetFilletedVertex(17, rwu, 4);
			section.SetFilletedVertex(16, rw, 4);
			section.SetFilletedVertex(15, rw, 4);
			section.SetFilletedVertex(14, rwu, 4);
			section.SetFilletedVertex(13, ru, 4);
			section.SetFilletedVertex(12, ru, 4);

			section.SetFilletedVertex(9, r, 4);
			section.SetFilletedVertex(8, r, 4);
			section.SetFilletedVertex(7, rw, 4);
			section.SetFilletedVertex(6, rwu, 4);
			section.SetFilletedVertex(5, rwu, 4);
			section.SetFilletedVertex(4, rw, 4);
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
			// The angles sct, scb, sft, sfb and sfw only feed trigonometric functions, so they
			// stay unscaled, and hcb therefore scales along with wd.
			H *= value;
			Hb *= value;
			Ht *= value;
			Bb *= value;
			Bt *= value;
			wd *= value;
			t *= value;
			r *= value;
			rw *= value;
			cb *= value;
			ct *= value;

		}

	}
}
