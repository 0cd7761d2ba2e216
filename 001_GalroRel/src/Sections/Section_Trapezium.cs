/*
 * Describes a symmetric trapezium centred on x = 0, with the LowerWidth side on y = 0 and the
 * UpperWidth side on y = Depth. Area, perimeter and the four outline corners all come from closed
 * formulas.
 */
using GalreTia.Math;
using GalreTia.Math.Mesh.Entities;
using System;
using System.Collections.Generic;

namespace GalroRel.Sections {
    public class Section_Trapezium : SectionGeometry {

        public override string Name { get; set; }

        public override SectionType Type {
            get { return SectionType.Trapezium; }
        }

        public Section_Trapezium() : base() {
            // Note the index order: UpperWidth is Dimensions[0], LowerWidth is Dimensions[1] and
            // Depth is Dimensions[2].
            Dimensions = new double[GetSectionInfo(Type).Dimensions];
        }

        public double LowerWidth {
            get { return Dimensions[1]; }
            set { Dimensions[1] = value; }
        }

        public double UpperWidth {
            get { return Dimensions[0]; }
            set { Dimensions[0] = value; }
        }

        public double Depth {
            get { return Dimensions[2]; }
            set { Dimensions[2] = value; }
        }

        public override double Area {
            get { return Depth * 0.5 * (UpperWidth + LowerWidth); }
        }

        public override double OuterPerimeter {
            get {
                double dx = 0.5 * (UpperWidth - LowerWidth);
                // Each slanted side runs half the width difference across and Depth up. For
                // example, UpperWidth 4, LowerWidth 6 and Depth 3 give 2·√10 + 10 ≈ 16.32, with an
                // Area of 15.
                return 2.0 * Math.Sqrt(Depth * Depth + dx * dx) + UpperWidth + LowerWidth;
            }
        }

        /// <summary>
        /// With non-negative widths the shape is convex, so its hull is the shape itself.
        /// </summary>
        public override double ConvexHullPerimeter { get { return OuterPerimeter; } }

        public override List<Vertex> OutlineVertices(int OutlineIndex = 0) {
            // The corners go clockwise from the top-left.
            return new List<Vertex>() {
                new Vertex(-1, -0.5*UpperWidth,Depth),
                new Vertex(-1,0.5*UpperWidth,Depth),
                new Vertex(-1,0.5*LowerWidth,0),
                new Vertex(-1,-0.5*LowerWidth,0)
            };
        }

        public override bool IsHole(int OutlineIndex) {
            return false;
        }

        public override int NumberOfOutlines
        {
            get { return GetSectionInfo(Type).Outlines; }
        }

        public override void Scale(double value) {
            LowerWidth *= value;
            UpperWidth *= value;
            Depth *= value;
        }
    }
}
