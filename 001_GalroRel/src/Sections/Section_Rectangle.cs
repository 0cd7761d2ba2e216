using GalreTia.Math.Geometry;
using GalreTia.Math.LinAlg;
using GalreTia.Math.Mesh.Entities;
using System;
using System.Collections.Generic;

namespace GalroRel.Sections
{
    public class Section_Rectangle : SectionGeometry
    {
        public override string Name { get; set; }

        public override SectionType Type
        {
            get { return SectionType.Rectangle; }
        }

        /// <summary>
        /// Width and Depth read slots 0 and 1, so the array from the section table must have at
        /// least two entries.
        /// </summary>
        public Section_Rectangle() { Dimensions = new double[GetSectionInfo(Type).Dimensions]; }

        public double Width { get { return Dimensions[0]; } set { Dimensions[0] = value; } }
        public double Depth { get { return Dimensions[1]; } set { Dimensions[1] = value; } }

        public override double Area
        {
            get
            {
                // Example: Width 200 and Depth 100 give an area of 20000 and a perimeter of 600.
                // The hull perimeter is the same because the shape is convex.
                return Width * Depth;
            }
        }

        public override double OuterPerimeter
        {
            get
            {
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
            // Corners run counterclockwise from the origin. OutlineIndex is ignored, so every
            // index returns this outline.
            return new List<Vertex>()
            {
                new Vertex(-1, 0, 0),
                new Vertex(-1, Width, 0),
                new Vertex(-1, Width, Depth),
                new Vertex(-1, 0, Depth)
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
        }

    }
}
