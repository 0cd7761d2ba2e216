using GalreTia.Math.LinAlg;
using GalreTia.Math.Mesh.Entities;
using System;
using System.Collections.Generic;

namespace GalroRel.Sections
{
    public class Section_L : SectionGeometry
    {
        public override string Name { get; set; }

        public override SectionType Type
        {
            get { return SectionType.L; }
        }

        public Section_L() { Dimensions = new double[GetSectionInfo(Type).Dimensions]; }

        public double Width { get { return Dimensions[0]; } set { Dimensions[0] = value; } }
        public double Depth { get { return Dimensions[1]; } set { Dimensions[1] = value; } }
        public double Thikness { get { return Dimensions[2]; } set { Dimensions[2] = value; } }
        public double CornerRadius { get { return Dimensions[3]; } set { Dimensions[3] = value; } }
        public double FlangeRadius { get { return Dimensions[4]; } set { Dimensions[4] = value; } }

        public override double Area
        {
            get
            {
                // The two straight legs meet without overlap. The fillet adds (1 - pi/4) *
                // CornerRadius², and each of the two rounded tips removes (1 - pi/4) *
                // FlangeRadius²; the common factor (4 - pi) is pulled out here.
                return Depth * Thikness + Thikness * (Width - Thikness) + (4 - Math.PI) * (0.25 * CornerRadius * CornerRadius - 0.5 * FlangeRadius * FlangeRadius);
            }
        }

        public override double OuterPerimeter
        {
            get
            {
                double L = 0;
                L += 2 * Depth;
                L += 2 * Width;
                // Rounding a corner of radius r replaces 2r of straight edge with a quarter arc of
                // pi*r/2. The two tips and the fillet each get this correction.
                L += -(4 - Math.PI) * FlangeRadius;
                L += -(2 - Math.PI / 2) * CornerRadius;

                return L;
            }
        }

        public override double ConvexHullPerimeter
        {
            get
            {
                // The hull runs along the bottom and the back edge, across both leg ends, and
                // along the diagonal joining the two leg tips. The radii are ignored.
                double H = Depth - Thikness;
                double B = Width - Thikness;
                double L = Depth + Width + 2 * Thikness + Math.Sqrt(H * H + B * B);

                return L;
            }
        }

        public override List<Vertex> OutlineVertices(int OutlineIndex = 0)
        {
            List<Vertex> Vertices = new List<Vertex>();

            // The outline runs counterclockwise: along the bottom, up the end of the horizontal
            // leg and round its tip, and back to the fillet. The fillet is swept with decreasing
            // angle because it is concave. The outline then climbs the vertical leg to its tip and
            // crosses to the top-left corner. OutlineIndex is ignored.
            Vertices.Add(new Vertex(-1, 0, 0));

            Vertices.Add(new Vertex(-1, Width, 0));

            Vertex center = new Vertex(-1, Width - FlangeRadius, Thikness - FlangeRadius);
            Tools.AddCircle(ref Vertices, center, FlangeRadius, 0, Math.PI / 2, 4);

            center = new Vertex(-1, Thikness + CornerRadius, Thikness + CornerRadius);
            Tools.AddCircle(ref Vertices, center, CornerRadius, Math.PI * 3 / 2, Math.PI, 4);

            center = new Vertex(-1, Thikness - FlangeRadius, Depth - FlangeRadius);
            Tools.AddCircle(ref Vertices, center, FlangeRadius, 0, Math.PI / 2, 4);

            Vertices.Add(new Vertex(-1, 0, Depth));

            return Vertices;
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
            Thikness *= value;
            CornerRadius *= value;
            FlangeRadius *= value;
        }
    }
}
