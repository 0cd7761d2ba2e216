using GalreTia.Math.LinAlg;
using GalreTia.Math.Mesh.Entities;
using System;
using System.Collections.Generic;

namespace GalroRel.Sections
{
    public class Section_HR : SectionGeometry
    {
        public override string Name { get; set; }

        public override SectionType Type
        {
            get { return SectionType.HR; }
        }

        /// <summary>
        /// The four properties read slots 0 to 3, so the array must have at least four entries.
        /// </summary>
        public Section_HR() { Dimensions = new double[GetSectionInfo(Type).Dimensions]; }

        public double Width { get { return Dimensions[0]; } set { Dimensions[0] = value; } }
        public double Depth { get { return Dimensions[1]; } set { Dimensions[1] = value; } }
        public double WebThikness { get { return Dimensions[2]; } set { Dimensions[2] = value; } }
        public double FlangeThikness { get { return Dimensions[3]; } set { Dimensions[3] = value; } }

        public override double Area
        {
            get
            {
                // Outer box minus inner box, expanded: W*D - (W - 2tw)(D - 2tf). Example: W 200, D
                // 100, tw 10, tf 8 gives 20000 - 180*84 = 4880.
                return 2 * (Depth * WebThikness + Width * FlangeThikness - 2 * WebThikness * FlangeThikness);
            }
        }

        public override double OuterPerimeter
        {
            get
            {
                // Example: Width 200 and Depth 100 give 600. Only the outer box is counted, not
                // the edge of the hole.
                return 2 * Width + 2 * Depth;
            }
        }

        public override double ConvexHullPerimeter
        {
            get
            {
                return OuterPerimeter;
            }
        }

        public override List<Vertex> OutlineVertices(int OutlineIndex = 0)
        {
            List<Vertex> Vertices = new List<Vertex>();

            // Both boxes run counterclockwise from their bottom-left corner. The outer box has
            // that corner on the origin. The inner box is inset by WebThikness at the sides and
            // FlangeThikness at the top and bottom. Any index other than 1 gives the outer box.
            switch (OutlineIndex)
            {
                case 0:
                default:
                    Vertices.Add(new Vertex(-1, 0, 0));
                    Vertices.Add(new Vertex(-1, 1 * Width, 0));
                    Vertices.Add(new Vertex(-1, Width, Depth));
                    Vertices.Add(new Vertex(-1, 0, Depth));
                    break;
                case 1:
                    Vertices.Add(new Vertex(-1, 1 * 0 + WebThikness, 0 + FlangeThikness));
                    Vertices.Add(new Vertex(-1, 1 * Width - WebThikness, 0 + FlangeThikness));
                    Vertices.Add(new Vertex(-1, Width - WebThikness, Depth - FlangeThikness));
                    Vertices.Add(new Vertex(-1, 0 + WebThikness, Depth - FlangeThikness));
                    break;
            }

            return Vertices;
        }

        public override bool IsHole(int OutlineIndex)
        {
            switch (OutlineIndex)
            {
                case 1:
                    return true;
                default:
                    break;
            }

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
            WebThikness *= value;
            FlangeThikness *= value;
        }

    }
}
