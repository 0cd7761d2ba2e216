using GalreTia.Math.Geometry;
using GalreTia.Math.LinAlg;
using GalreTia.Math.Mesh.Entities;
using System;
using System.Collections.Generic;

namespace GalroRel.Sections
{
    public class Section_TT : SectionGeometry
    {
        public override string Name { get; set; }

        public override SectionType Type
        {
            get { return SectionType.TT; }
        }

        /// <summary>
        /// The properties read slots 0 to 2, so the array must have at least three entries.
        /// </summary>
        public Section_TT() { Dimensions = new double[GetSectionInfo(Type).Dimensions]; }

        public double SideLength { get { return Dimensions[0]; } set { Dimensions[0] = value; } }
        public double Thikness { get { return Dimensions[1]; } set { Dimensions[1] = value; } }
        public double Radius { get { return Dimensions[2]; } set { Dimensions[2] = value; } }

        public override double Area
        {
            get
            {
                // Both outlines are rebuilt on every read. The result follows the sampled arcs, so
                // it is the area of a polygon approximation.
                Polygon2D Outer = GetOutlinePolygon2D(0);
                Polygon2D Inner = GetOutlinePolygon2D(1);

                return Outer.Area - Inner.Area;
            }
        }

        public override double OuterPerimeter
        {
            get
            {
                // Three arcs of 120 degrees each make 2*PI; each straight side runs between two
                // arc centres, 2 * (Radius + Thikness) shorter than SideLength.
                double Circumfrance = 2 * Math.PI - 6;

                // Example: SideLength 100, Radius 5 and Thikness 5 give 300 + 0.283 * 10, about
                // 302.8.
                return 3 * SideLength + Circumfrance * (Radius + Thikness);
            }
        }

        public override double ConvexHullPerimeter
        {
            get
            {
                return OuterPerimeter;
            }
        }

        public Polygon2D GetOutlinePolygon2D(int OutlineIndex = 0)
        {
            // Vertices are added in the order OutlineVertices returns them, so the polygon keeps
            // that order.
            Polygon2D Poly = new Polygon2D();

            List<Vertex> Vertices = OutlineVertices(OutlineIndex);

            for (int i = 0; i < Vertices.Count; i++)
            {
                Poly.AddVertex(Vertices[i]);
            }

            return Poly;
        }

        public override List<Vertex> OutlineVertices(int OutlineIndex = 0)
        {
            List<Vertex> Vertices = new List<Vertex>();

            Vertex V1 = new Vertex(-1, Radius + Thikness, Radius + Thikness);
            Vertex V2 = new Vertex(-1, SideLength - (Radius + Thikness), Radius + Thikness);
            // 3/sqrt(3) equals sqrt(3), so V3 sits sqrt(3) times half the V1-V2 distance above
            // them, at the apex of an equilateral triangle. Example: SideLength 100 with Radius +
            // Thikness 10 gives a base of 80 and V3 at (50, about 79.3).
            Vertex V3 = new Vertex(-1, SideLength / 2, 3 / Math.Sqrt(3) * ((SideLength - (Radius + Thikness) * 2) / 2) + Radius + Thikness);

            // The arcs span 150 to 270, 270 to 390 and 30 to 150 degrees, 120 degrees each, and
            // join counterclockwise into one full turn. The outer and inner loops share centres,
            // so the wall is Thikness thick everywhere. Index 1 gives the inner loop and any other
            // index the outer loop.
            switch (OutlineIndex)
            {
                case 0:
                default:
                    Tools.AddCircle(ref Vertices, V1, Radius + Thikness, 5 * Math.PI / 6, 3 * Math.PI / 2, 6);
                    Tools.AddCircle(ref Vertices, V2, Radius + Thikness, 3 * Math.PI / 2, Math.PI * 2 + Math.PI / 6, 6);
                    Tools.AddCircle(ref Vertices, V3, Radius + Thikness, Math.PI / 6, 5 * Math.PI / 6, 6);
                    break;
                case 1:
                    Tools.AddCircle(ref Vertices, V1, Radius, 5 * Math.PI / 6, 3 * Math.PI / 2, 6);
                    Tools.AddCircle(ref Vertices, V2, Radius, 3 * Math.PI / 2, Math.PI * 2 + Math.PI / 6, 6);
                    Tools.AddCircle(ref Vertices, V3, Radius, Math.PI / 6, 5 * Math.PI / 6, 6);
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
            SideLength *= value;
            Thikness *= value;
            Radius *= value;
        }

    }
}
