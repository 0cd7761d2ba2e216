/*
 * Computes a solid circular section from a single stored dimension, the diameter, and returns its
 * area, perimeters and a 40-point polygon outline centred on the origin. Scale changes the
 * diameter in place, so every later value follows the new size.
 */
using GalreTia.Math.LinAlg;
using GalreTia.Math.Mesh.Entities;
using System;
using System.Collections.Generic;

namespace GalroRel.Sections
{
    public class Section_Circle : SectionGeometry
    {
        public override string Name { get; set; }

        public override SectionType Type
        {
            get { return SectionType.Circle; }
        }

        /// <summary>
        /// Sizes the shared dimension array from the section table for this type; Diameter reads
        /// slot 0, so the array needs at least one entry.
        /// </summary>
        public Section_Circle() { Dimensions = new double[GetSectionInfo(Type).Dimensions]; }

        public double Diameter { get { return Dimensions[0]; } set { Dimensions[0] = value; } }

        public override double Area
        {
            get
            {
                // Example: Diameter 100 gives an area of about 7854 and an OuterPerimeter of about
                // 314.2.
                return Math.PI / 4 * Diameter * Diameter;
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

            double A = 0;
            double r = 0.5 * Diameter;

            // Angles step by 9 degrees from 0 to 351, so the last point stops short of 360 and
            // does not repeat the first. OutlineIndex is ignored.
            for (int i = 0; i < 40; i++)
            {
                A = i / 20.0 * Math.PI;

                Vertices.Add(new Vertex(-1, r * Math.Cos(A), r * Math.Sin(A)));
            }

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
            Diameter *= value;
        }

    }
}
