using GalreTia.Math.LinAlg;
using GalreTia.Math.Mesh.Entities;
using System;
using System.Collections.Generic;

namespace GalroRel.Sections
{
    public class Section_Z : SectionGeometry
    {
        public override string Name { get; set; }

        public override SectionType Type
        {
            get { return SectionType.Z; }
        }

        /// <summary>
        /// The properties read slots 0 to 5, so the array must have at least six entries.
        /// </summary>
        public Section_Z() { Dimensions = new double[GetSectionInfo(Type).Dimensions]; }

        public double WebThickness { get { return Dimensions[0]; } set { Dimensions[0] = value; } }
        public double Depth { get { return Dimensions[1]; } set { Dimensions[1] = value; } }
        public double LeftFlapWidth { get { return Dimensions[2]; } set { Dimensions[2] = value; } }
        public double LeftFlapThickness { get { return Dimensions[3]; } set { Dimensions[3] = value; } }
        public double RightFlapWidth { get { return Dimensions[4]; } set { Dimensions[4] = value; } }
        public double RightFlapThickness { get { return Dimensions[5]; } set { Dimensions[5] = value; } }

        public override double Area
        {
            get
            {
                // The web plus the two flaps, which sit beside the web without overlapping it.
                // Example: Depth 100, WebThickness 10 and two 40-by-10 flaps give 1000 + 400 + 400
                // = 1800.
                return Depth * WebThickness + LeftFlapWidth * LeftFlapThickness + RightFlapWidth * RightFlapThickness;
            }
        }

        public override double OuterPerimeter
        {
            get
            {
                // The horizontal edges add up to twice the total width and the vertical edges to
                // twice the depth.
                return 2 * Depth + 2 * WebThickness + 2 * LeftFlapWidth + 2 * RightFlapWidth;
            }
        }

        public override double ConvexHullPerimeter
        {
            get
            {
                // The hull cuts two diagonals. One runs from the bottom of the web's left face to
                // the lower corner of the left flap's end; the other from the top of the web's
                // right face to the upper corner of the right flap's end. a and b are their
                // vertical spans.
                double a = Depth - LeftFlapThickness;
                double b = Depth - RightFlapThickness;

                // With the example dimensions a = b = 90, and the result is 20 + 20 + 80 + 2 *
                // sqrt(9700), about 317.0.
                return 2 * WebThickness + LeftFlapThickness + RightFlapThickness + LeftFlapWidth + RightFlapWidth + Math.Sqrt(a * a + LeftFlapWidth * LeftFlapWidth) + Math.Sqrt(b * b + RightFlapWidth * RightFlapWidth);
            }
        }

        public override List<Vertex> OutlineVertices(int OutlineIndex = 0)
        {
            // Runs clockwise from the top-left corner: across the top to the web's right face,
            // down to the right flap, out along it and down to the bottom. It then goes back to
            // the web's left face, up to the left flap and out to its end.
            return new List<Vertex>()
            {
                new Vertex(-1, 0 , Depth),
                new Vertex(-1, LeftFlapWidth + WebThickness , Depth),
                new Vertex(-1, LeftFlapWidth + WebThickness , RightFlapThickness),
                new Vertex(-1, LeftFlapWidth + WebThickness + RightFlapWidth , RightFlapThickness),
                new Vertex(-1, LeftFlapWidth + WebThickness + RightFlapWidth , 0),
                new Vertex(-1, LeftFlapWidth , 0),
                new Vertex(-1, LeftFlapWidth , Depth - LeftFlapThickness),
                new Vertex(-1, 0, Depth - LeftFlapThickness),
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
            WebThickness *= value;
            Depth *= value;
            LeftFlapWidth *= value;
            LeftFlapThickness *= value;
            RightFlapWidth *= value;
            RightFlapThickness *= value;
        }

    }
}
