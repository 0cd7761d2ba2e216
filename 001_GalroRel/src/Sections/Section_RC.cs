using GalreTia.Math.LinAlg;
using GalreTia.Math.Mesh.Entities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GalroRel.Sections
{
    public class Section_RC : SectionGeometry
    {

        public override string Name { get; set; }

        public override SectionType Type
        {
            get { return SectionType.RC; }
        }

        /// <summary>
        /// The properties read slots 0, 1 and 3 to 5, so the array must hold at least six entries.
        /// </summary>
        public Section_RC() { Dimensions = new double[GetSectionInfo(Type).Dimensions]; }

        public double Width { get { return Dimensions[0]; } set { Dimensions[0] = value; } }
        public double Depth { get { return Dimensions[1]; } set { Dimensions[1] = value; } }
        public double Thikness { get { return Dimensions[3]; } set { Dimensions[3] = value; } }
        public double Return { get { return Dimensions[4]; } set { Dimensions[4] = value; } }
        public double Radius { get { return Dimensions[5]; } set { Dimensions[5] = value; } }

        public override double Area
        {
            get
            {
                // Example: Width 100, Depth 200, Thikness 5, Radius 5 and Return 20 give r2 = 10.
                // The lips add 100, the four quarter-ring bends 75 pi (about 235.6), the flanges
                // 800 and the web 900, for about 2035.6 in all.
                double r2 = Radius + Thikness;

                // Max sets the straight part of each lip to zero when Return does not reach past
                // the outer bend radius.
                double A1 = 2 * Thikness * Math.Max(0, Return - r2);
                double A2 = Math.PI * Thikness * (2 * Radius + Thikness);
                double A3 = 2 * Thikness * (Width - 2 * r2);
                double A4 = Thikness * (Depth - 2 * r2);

                return A1 + A2 + A3 + A4;
            }
        }

        public override double OuterPerimeter
        {
            get
            {
                double r2 = Radius + Thikness;

                // Each term counts both faces: the web twice, the two flanges four times, four
                // inner and four outer quarter arcs, the straight lip faces, and the two lip end
                // faces of width Thikness.
                double L1 = 2 * (Depth - 2 * r2);
                double L2 = 4 * (Width - 2 * r2);
                double L3 = 4 * Radius * Math.PI / 2;
                double L4 = 4 * r2 * Math.PI / 2;
                double L5 = 4 * Math.Max(0, Return - r2);
                double L6 = 2 * Thikness;

                return L1 + L2 + L3 + L4 + L5 + L6;
            }
        }

        public override double ConvexHullPerimeter
        {
            get
            {
                double r2 = Radius + Thikness;

                // The hull is the rounded outer rectangle: the straight sides between the bends
                // plus one full circle of radius r2. With the example dimensions this is 360 + 160
                // + 20 pi, about 582.8.
                double L1 = 2 * (Depth - 2 * r2);
                double L2 = 2 * (Width - 2 * r2);
                double L3 = 2 * Math.PI * r2;

                return L1 + L2 + L3;
            }
        }

        public override List<Vertex> OutlineVertices(int OutlineIndex = 0)
        {
            List<Vertex> Vertices = new List<Vertex>();

            // Starts at the end of the top lip and sweeps the four outer bends counterclockwise.
            // It then crosses the end of the bottom lip at height Return and sweeps the inner
            // bends with decreasing angles back to the top lip. One loop therefore encloses all
            // the material, and IsHole returns false.
            Vertices.Add(new Vertex(-1, Width, Depth - Return));

            //outer corner 1
            Vertex center = new Vertex(-1, Width - Thikness - Radius, Depth - Thikness - Radius);
            Tools.AddCircle(ref Vertices, center, Radius + Thikness, 0, Math.PI / 2, 4);

            //outer corner 2
            center = new Vertex(-1, Thikness + Radius, Depth - Thikness - Radius);
            Tools.AddCircle(ref Vertices, center, Radius + Thikness, Math.PI / 2, Math.PI, 4);

            //outer corner 3
            center = new Vertex(-1, Thikness + Radius, Thikness + Radius);
            Tools.AddCircle(ref Vertices, center, Radius + Thikness, Math.PI, Math.PI * 3 / 2, 4);

            //outer corner 4
            center = new Vertex(-1, Width - Thikness - Radius, Thikness + Radius);
            Tools.AddCircle(ref Vertices, center, Radius + Thikness, Math.PI * 3 / 2, Math.PI * 2, 4);

            Vertices.Add(new Vertex(-1, Width, Return));
            Vertices.Add(new Vertex(-1, Width - Thikness, Return));

            //inner corner 1
            center = new Vertex(-1, Width - Thikness - Radius, Thikness + Radius);
            Tools.AddCircle(ref Vertices, center, Radius, Math.PI * 2, Math.PI * 3 / 2, 4);

            //inner corner 2
            center = new Vertex(-1, Thikness + Radius, Thikness + Radius);
            Tools.AddCircle(ref Vertices, center, Radius, Math.PI * 3 / 2, Math.PI, 4);

            //innter corner 3
            center = new Vertex(-1, Thikness + Radius, Depth - Thikness - Radius);
            Tools.AddCircle(ref Vertices, center, Radius, Math.PI, Math.PI / 2, 4);

            //inner corner 4
            center = new Vertex(-1, Width - Thikness - Radius, Depth - Thikness - Radius);
            Tools.AddCircle(ref Vertices, center, Radius, Math.PI / 2, 0, 4);

            Vertices.Add(new Vertex(-1, Width - Thikness, Depth - Return));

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
            Return *= value;
            Radius *= value;
        }

    }
}
