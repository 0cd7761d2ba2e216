using GalreTia.Math.LinAlg;
using GalreTia.Math.Mesh.Entities;
using System;
using System.Collections.Generic;

namespace GalroRel.Sections
{
    public class Section_HC : SectionGeometry
    {
        public override string Name { get; set; }

        public override SectionType Type
        {
            get { return SectionType.HC; }
        }


        public Section_HC() { Dimensions = new double[GetSectionInfo(Type).Dimensions]; }

        public double Diameter { get { return Dimensions[0]; } set { Dimensions[0] = value; } }

        public double Thikness { get { return Dimensions[1]; } set { Dimensions[1] = value; } }

        public override double Area
        {
            get
            {
                // Outer radius squared minus bore radius squared, times pi. For Diameter 100 and
                // Thikness 10 this is pi * (2500 - 1600), about 2827.4.
                return Math.PI * (((Diameter / 2) * (Diameter / 2)) - ((Diameter / 2 - Thikness) * (Diameter / 2 - Thikness)));
            }
        }

        public override double OuterPerimeter
        {
            get
            {
                return Math.PI * Diameter;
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

            Vertex center = new Vertex(-1, 0, 0);

            // Index 1 gives the bore; 0 and every other index give the outer circle. Both arcs end
            // pi/20 short of a full turn.
            switch (OutlineIndex)
            {
                case 0:
                default:
                    Tools.AddCircle(ref Vertices, center, Diameter / 2, 0, 2 * Math.PI - Math.PI / 20, 39);
                    break;
                case 1:
                    Tools.AddCircle(ref Vertices, center, Diameter / 2 - Thikness, 0, 2 * Math.PI - Math.PI / 20, 39);
                    break;
            }

            return Vertices;
        }

        public override bool IsHole(int OutlineIndex)
        {
            // Only outline 1, the bore, is a hole.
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
            // Both lengths are scaled together, so the wall keeps its share of the diameter.
            Diameter *= value;
            Thikness *= value;
        }

    }
}
