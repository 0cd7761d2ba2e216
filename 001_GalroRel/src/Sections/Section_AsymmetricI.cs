/*
 * Models an I-shaped section whose top and bottom flanges can differ in width and thickness,
 * stored as eight entries of the shared Dimensions array. GetOutlinePolygon2D builds one filleted
 * outline from the current values each time it is called. Area, OuterPerimeter and OutlineVertices
 * all read from that new polygon, so a setter's change shows up on the next read.
 * ConvexHullPerimeter is instead worked out directly from the dimensions.
 */
using System;
using System.Collections.Generic;
using GalreTia.Math.LinAlg;
using GalreTia.Math.Geometry;
using GalreTia.Math.Mesh.Entities;

namespace GalroRel.Sections
{
	public class Section_AsymmetricI : SectionGeometry
	{
		public override string Name { get; set; }

		public override SectionType Type
		{
			get { return SectionType.AsymmetricI; }
		}

		public Section_AsymmetricI()
		{
			// The array length comes from the section info table for this type; the properties
			// below index up to Dimensions[7], so it must hold at least eight entries.
			Dimensions = new double[SectionGeometry.GetSectionInfo(Type).Dimensions];
		}

		public double H
		{
			get { return Dimensions[0]; }
			set { Dimensions[0] = value; }
		}
		public double Bt
		{
			get { return Dimensions[1]; }
			set { Dimensions[1] = value; }
		}
		public double Bb
		{
			get { return Dimensions[2]; }
			set { Dimensions[2] = value; }
		}
		public double tfb
		{
			get { return Dimensions[3]; }
			set { Dimensions[3] = value; }
		}
		public double tft
		{
			get { return Dimensions[4]; }
			set { Dimensions[4] = value; }
		}
		public double tw
		{
			get { return Dimensions[5]; }
			set { Dimensions[5] = value; }
		}
		public double rb
		{
			get { return Dimensions[6]; }
			set { Dimensions[6] = value; }
		}
		public double rt
		{
			get { return Dimensions[7]; }
			set { Dimensions[7] = value; }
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
				// The hull is the top and bottom edges, the two sides of the wider flange, and two
				// slanted lines from the wider flange's inner face corners to the narrower
				// flange's outer corners. Example H=10, Bt=4, Bb=6, tfb=1: 4+6+2+2*sqrt(81+1) ≈
				// 30.11. With equal widths the else branch reduces to 2*Bt+2*H, a rectangle.
				if (Bt < Bb)
					return Bt + Bb + 2 * tfb + 2 * Math.Sqrt((H - tfb) * (H - tfb) + (Bt / 2 - Bb / 2) * (Bt / 2 - Bb / 2));
				else
					return Bt + Bb + 2 * tft + 2 * Math.Sqrt((H - tft) * (H - tft) + (Bt / 2 - Bb / 2) * (Bt / 2 - Bb / 2));
			}
		}

		public Polygon2D GetOutlinePolygon2D()
		{
			// Twelve vertices, mirrored about X=0, run clockwise from the top-right corner, with
			// Y=0 at the top face and Y=-H at the bottom face.
			Polygon2D section = new Polygon2D();

			section.AddVertex(new Vector2
			{
				X = Bt / 2,
				Y = 0
			});
			section.AddVertex(new Vector2
			{
				X = Bt / 2,
				Y = -tft
			});
			section.AddVertex(new Vector2
			{
				X = tw / 2,
				Y = -tft
			});
			section.AddVertex(new Vector2
			{
				X = tw / 2,
				Y = -H + tfb
			});
			section.AddVertex(new Vector2
			{
				X = Bb / 2,
				Y = -H + tfb
			});
			section.AddVertex(new Vector2
			{
				X = Bb / 2,
				Y = -H
			});
			section.AddVertex(new Vector2
			{
				X = -Bb / 2,
				Y = -H
			});
			section.AddVertex(new Vector2
			{
				X = -Bb / 2,
				Y = -H + tfb
			});
			section.AddVertex(new Vector2
			{
				X = -tw / 2,
				Y = -H + tfb
			});
			section.AddVertex(new Vector2
			{
				X = -tw / 2,
				Y = -tft
			});
			section.AddVertex(new Vector2
			{
				X = -Bt / 2,
				Y = -tft
			});
			section.AddVertex(new Vector2
			{
				X = -Bt / 2,
				Y = 0
			});

			// Fillets go only on indices 2, 3, 8 and 9, the corners where the web meets a flange:
			// rt at the top flange and rb at the bottom.
			section.SetFilletedVertex(9, rt, 4);
			section.SetFilletedVertex(8, rb, 4);
			section.SetFilletedVertex(3, rb, 4);
			section.SetFilletedVertex(2, rt, 4);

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
			// All eight dimensions, the fillet radii included, scale by the same factor.
			H *= value;
			Bb *= value;
			Bt *= value;
			tfb *= value;
			tft *= value;
			tw *= value;
			rb *= value;
			rt *= value;
		}

	}
}
