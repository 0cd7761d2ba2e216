/*
 * Models a section that is symmetric about x = Width / 2 and y = Depth / 2. It has flanges of
 * Width and FlangeThikness at the bottom and top, a centred web of WebThikness, and four inside
 * corners rounded by Radius. The five sizes sit in Dimensions at indices 0 to 4 behind named
 * properties. Area and the perimeters are closed-form, and OutlineVertices returns one
 * counterclockwise loop for the base class to mesh.
 */
using System;
using System.Collections.Generic;
using GalreTia.Math.Mesh.Entities;
using GalroRel.IOXML;
namespace GalroRel.Sections
{
    public class Section_I : SectionGeometry
    {
        public override string Name
        {
            get;
            set;
        }

        public override SectionType Type
        {
            get { return SectionType.I; }
        }

        public Section_I()
        {
            // Sized from the SectionInformation of SectionType.I; the properties below need at
            // least five entries.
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
                // The sum is 2·Width·FlangeThikness for the flanges, the clear web height times
                // WebThikness, and four fillets of (1 - π/4)·Radius² each. Width 100, Depth 200,
                // WebThikness 6, FlangeThikness 10 and Radius 5 give 2000 + 1080 + 4·0.2146·25 ≈
                // 3101.5.
                return 2 * Width * FlangeThikness +
                    (Depth - 2 * FlangeThikness) * WebThikness +
                    4 * (1-Math.PI/4) * Radius * Radius;
            }
        }

        public override double OuterPerimeter
        {
            get
            {
                // Counts 2·Width of outer faces, four flange tips that cancel against the web
                // term, and four inner flange faces of (Width - WebThikness)/2 - Radius. It adds
                // two web faces of Depth - 2·FlangeThikness - 2·Radius and four quarter arcs
                // totalling 2π·Radius.
                return 4 * Width -
                    2 * (WebThikness + 2 * Radius) +
                    2 * (Depth - 2 * Radius) +
                    2 * Math.PI * Radius;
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
            // Returns twenty-eight vertices counterclockwise from (0,0). It goes up the right side
            // of the web with two five-point arcs, across the top, then down the left side with
            // two more arcs, ending at (0, FlangeThikness).
            List<Vertex> result = new List<Vertex>();
            result.Add(new Vertex(-1, 0, 0));
            result.Add(new Vertex(-1, Width, 0));
            result.Add(new Vertex(-1, Width, FlangeThikness));
            // Arc centres sit Radius beyond the web face, at x = Width/2 ± (WebThikness/2 +
            // Radius), and Radius inside the flange faces. With Width 100, WebThikness 6 and
            // Radius 5, the right-hand centres are at x = 58.
            Vertex center = new Vertex(-1, Width / 2 + WebThikness / 2 + Radius, FlangeThikness + Radius);
            Tools.AddCircle(ref result, center, Radius, (1 + 1.0 / 2) * Math.PI, Math.PI, 4);
            center = new Vertex(-1, Width / 2 + WebThikness / 2 + Radius, Depth - FlangeThikness - Radius);
            Tools.AddCircle(ref result, center, Radius, Math.PI, Math.PI / 2, 4);
            result.Add(new Vertex(-1, Width, Depth - FlangeThikness));
            result.Add(new Vertex(-1, Width, Depth));
            result.Add(new Vertex(-1, 0, Depth));
            result.Add(new Vertex(-1, 0, Depth - FlangeThikness));
            center = new Vertex(-1, Width / 2 - WebThikness / 2 - Radius, Depth - FlangeThikness - Radius);
            Tools.AddCircle(ref result, center, Radius, Math.PI / 2, 0, 4);
            center = new Vertex(-1, Width / 2 - WebThikness / 2 - Radius, FlangeThikness + Radius);
            // The angles 2π to 3π/2 match 0 to -π/2, so this arc runs clockwise from the web face
            // down to the bottom flange's inner face.
            Tools.AddCircle(ref result, center, Radius, 2 * Math.PI, (1 + 1.0 / 2) * Math.PI, 4);
            result.Add(new Vertex(-1, 0, FlangeThikness));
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
            // Every entry is multiplied in place, so Area grows by value squared and the
            // perimeters by value.
            Width *= value;
            Depth *= value;
            WebThikness *= value;
            FlangeThikness *= value;
            Radius *= value;
        }
    }
}
