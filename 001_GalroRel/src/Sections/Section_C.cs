/*
 * Models a section with a web from x = 0 to WebThikness running the full Depth, and flanges of
 * Width and FlangeThikness at the bottom and top, opening toward +x. The two inside corners are
 * rounded by Radius. The five sizes sit in Dimensions at indices 0 to 4 behind named properties.
 * Area and the perimeters are closed-form, and OutlineVertices ignores OutlineIndex and returns
 * one counterclockwise loop for the base class to mesh.
 */
using System;
using System.Collections.Generic;
using GalreTia.Math.Mesh.Entities;
using GalroRel.IOXML;
namespace GalroRel.Sections
{
    public class Section_C : SectionGeometry
    {
        public override string Name
        {
            get;
            set;
        }

        public override SectionType Type
        {
            get { return SectionType.C; }
        }

        public Section_C()
        {
            // The length comes from the SectionInformation attribute of SectionType.C; the
            // properties below need at least five entries.
            Dimensions = new double[GetSectionInfo(Type).Dimensions];
        }

        public double Width
        {
            get
            {
                return Dimensions[0];
            }
            set
            {
                Dimensions[0] = value;
            }
        }

        public double Depth
        {
            get
            {
                return Dimensions[1];
            }
            set
            {
                Dimensions[1] = value;
            }
        }

        public double WebThikness
        {
            get
            {
                return Dimensions[2];
            }
            set
            {
                Dimensions[2] = value;
            }
        }

        public double FlangeThikness
        {
            get
            {
                return Dimensions[3];
            }
            set
            {
                Dimensions[3] = value;
            }
        }

        public double Radius
        {
            get
            {
                return Dimensions[4];
            }
            set
            {
                Dimensions[4] = value;
            }
        }

        public override double Area
        {
            get
            {
                // The sum is two flanges, the web between them, and two fillets, each a Radius
                // square minus a quarter circle. Width 100, Depth 200, WebThikness 6,
                // FlangeThikness 10 and Radius 0 give 2000 + 1080 = 3080.
                return 2 * Width * FlangeThikness +
                    (Depth - 2 * FlangeThikness) * WebThikness +
                    2 * (1.0-Math.PI / 4) * Radius * Radius;
            }
        }

        public override double OuterPerimeter
        {
            get
            {
                // Follows the loop: Width at top and bottom, Depth at the back, two flange tips,
                // two inner flange faces of Width - WebThikness - Radius, the inner web face of
                // Depth - 2·FlangeThikness - 2·Radius, and two quarter arcs. The tips cancel
                // against the web term.
                return 2 * Depth -
                    2 * Radius +
                    4 * Width -
                    2 * (WebThikness + Radius) +
                    Math.PI * Radius;
            }
        }

        public override double ConvexHullPerimeter
        {
            get
            {
                // Perimeter of the bounding Width × Depth rectangle.
                return 2 * (Depth + Width);
            }
        }

        public override List<Vertex> OutlineVertices(int OutlineIndex = 0)
        {
            // Returns sixteen vertices counterclockwise from the origin: three corners, two
            // five-point arcs, then three corners. The first point is not repeated at the end.
            // With Radius 0 each arc becomes five copies of its corner.
            List<Vertex> result = new List<Vertex>();
            result.Add(new Vertex(-1, 0, 0));
            result.Add(new Vertex(-1, Width, 0));
            result.Add(new Vertex(-1, Width, FlangeThikness));
            Vertex center = new Vertex(-1, WebThikness + Radius, FlangeThikness + Radius);
            // Going from 3π/2 to π, the arc runs clockwise from the inner face of the bottom
            // flange up to the web face.
            Tools.AddCircle(ref result, center, Radius, (1 + 1.0 / 2) * Math.PI, Math.PI, 4);
            center = new Vertex(-1, WebThikness + Radius, Depth - FlangeThikness - Radius);
            Tools.AddCircle(ref result, center, Radius, Math.PI, Math.PI / 2, 4);
            result.Add(new Vertex(-1, Width, Depth - FlangeThikness));
            result.Add(new Vertex(-1, Width, Depth));
            result.Add(new Vertex(-1, 0, Depth));
            return result;
        }

        public override bool IsHole(int OutlineIndex)
        {
            return false;
        }

        public override int NumberOfOutlines
        {
            get
            {
                return GetSectionInfo(Type).Outlines;
            }
        }
        public override void Scale(double value)
        {
            // Scales every entry in place, so Area grows by value squared and the perimeters by
            // value.
            Width *= value;
            Depth *= value;
            WebThikness *= value;
            FlangeThikness *= value;
            Radius *= value;
        }
    }
}
