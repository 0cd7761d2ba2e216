using GalreTia.Math.LinAlg;
using GalreTia.Math.Mesh.Entities;
using System;
using System.Collections.Generic;

namespace GalroRel.Sections
{
    public class Section_T : SectionGeometry
    {
        public override string Name { get; set; }

        public override SectionType Type
        {
            get { return SectionType.T; }
        }

        public Section_T() { Dimensions = new double[GetSectionInfo(Type).Dimensions]; }

        /// <summary>
        /// The slots are not in property order: slot 0 holds the web thickness and slot 2 the
        /// width.
        /// </summary>
        public double Width { get { return Dimensions[2]; } set { Dimensions[2] = value; } }
        public double Depth { get { return Dimensions[1]; } set { Dimensions[1] = value; } }
        public double FlangeThickness { get { return Dimensions[3]; } set { Dimensions[3] = value; } }
        public double WebThickness { get { return Dimensions[0]; } set { Dimensions[0] = value; } }

        public override double Area
        {
            get
            {
                // Flange plus the part of the web below it. Example: Width 200, Depth 100,
                // FlangeThickness 10 and WebThickness 20 give 2000 + 1800 = 3800.
                return Width * FlangeThickness + (Depth - FlangeThickness) * WebThickness;
            }
        }

        public override double OuterPerimeter
        {
            get
            {
                // The horizontal edges add up to twice Width and the vertical edges to twice
                // Depth.
                return 2 * Width + 2 * Depth;
            }
        }

        public override double ConvexHullPerimeter
        {
            get
            {
                double a = (Width - WebThickness) / 2;
                double b = (Depth - FlangeThickness);

                // The hull takes the top edge, both flange ends, the bottom of the web, and two
                // slanted edges from the flange's lower corners to the web's bottom corners. The
                // example dimensions give a = b = 90 and a hull of about 494.6.
                return Width + 2 * FlangeThickness + WebThickness + 2 * Math.Sqrt(a * a + b * b);
            }
        }

        public override List<Vertex> OutlineVertices(int OutlineIndex = 0)
        {
            // Runs clockwise from the top-left corner: across the top, down the right flange end
            // and under it, round the web, and back to the left flange end.
            return new List<Vertex>()
            {
                new Vertex(-1, 0, Depth),
                new Vertex(-1, Width, Depth),
                new Vertex(-1, Width, Depth - FlangeThickness),
                new Vertex(-1, 0.5 * (Width + WebThickness), Depth - FlangeThickness),
                new Vertex(-1, 0.5 * (Width + WebThickness), 0),
                new Vertex(-1, 0.5 * (Width - WebThickness), 0),
                new Vertex(-1, 0.5 * (Width - WebThickness), Depth - FlangeThickness),
                new Vertex(-1, 0, Depth - FlangeThickness),
            };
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
            Width *= value;
            Depth *= value;
            FlangeThickness *= value;
            WebThickness *= value;
        }

    }
}
