/*
 * Describes a T-shaped section centred on x = 0. A rectangular flange UpperWidth wide and
 * FlangeThickness thick sits on top of a trapezoidal web that narrows from MiddleWidth under the
 * flange to LowerWidth at y = 0. Area, the two perimeters and the eight outline corners are closed
 * formulas in the same five lengths, and Scale multiplies all five.
 */
using GalreTia.Math;
using GalreTia.Math.Mesh.Entities;
using System;
using System.Collections.Generic;

namespace GalroRel.Sections {
    public class Section_TrapezoidalT : SectionGeometry {

        public override string Name { get; set; }

        public override SectionType Type {
            get { return SectionType.TrapezoidalT; }
        }

        public Section_TrapezoidalT() : base() {
            Dimensions = new double[GetSectionInfo(Type).Dimensions];
        }

        public double LowerWidth {
            get { return Dimensions[0]; }
            set { Dimensions[0] = value; }
        }

        public double MiddleWidth {
            get { return Dimensions[1]; }
            set { Dimensions[1] = value; }
        }

        public double UpperWidth {
            get { return Dimensions[2]; }
            set { Dimensions[2] = value; }
        }

        public double Depth {
            get { return Dimensions[3]; }
            set { Dimensions[3] = value; }
        }

        public double FlangeThickness {
            get { return Dimensions[4]; }
            set { Dimensions[4] = value; }
        }

        public override double Area {
            // The flange rectangle plus the web trapezoid: UpperWidth 10, MiddleWidth 4,
            // LowerWidth 2, Depth 8 and FlangeThickness 2 give 20 + 18 = 38.
            get { return (FlangeThickness * UpperWidth) + 0.5 * (LowerWidth + MiddleWidth) * (Depth - FlangeThickness); }
        }

        public override double OuterPerimeter {
            get {
                // Each of the two sloped sides runs half the difference of MiddleWidth and
                // LowerWidth across, as in the outline vertices.
                double dx = 0.5 * (MiddleWidth - LowerWidth);
                double dy = Depth - FlangeThickness;
                // Adds the top edge, the flange underside on both sides of the web (UpperWidth −
                // MiddleWidth), the two flange ends, the bottom edge and the two slopes. The
                // example above gives 20 − 4 + 4 + 2 + 2·√37 ≈ 34.17.
                return 2.0 * UpperWidth - MiddleWidth + 2 * FlangeThickness + LowerWidth + 2 * Math.Sqrt(dx * dx + dy * dy);
            }
        }

        public override double ConvexHullPerimeter {
            get {
                // Horizontal run of each of the two diagonals, from the flange tip to the foot.
                double dx = (UpperWidth - LowerWidth) / 2;
                double dy = Depth - FlangeThickness;
                // For the example above this gives 10 + 4 + 2 + 2·√52 ≈ 30.42.
                return UpperWidth + 2 * FlangeThickness + LowerWidth + 2 * Math.Sqrt(dx * dx + dy * dy);
            }
        }

        public override List<Vertex> OutlineVertices(int OutlineIndex = 0) {
            // The corners run clockwise from the flange's top-right, and the web's sides meet the
            // flange underside at ±MiddleWidth/2.
            return new List<Vertex>() {
                new Vertex(-1, 0.5*UpperWidth,Depth),
                new Vertex(-1, 0.5*UpperWidth,Depth-FlangeThickness),

                new Vertex(-1, 0.5*MiddleWidth,Depth-FlangeThickness),
                new Vertex(-1, 0.5*LowerWidth,0),

                new Vertex(-1,-0.5*LowerWidth,0),
                new Vertex(-1,-0.5*MiddleWidth,Depth-FlangeThickness),

                new Vertex(-1,-0.5*UpperWidth,Depth-FlangeThickness),
                new Vertex(-1,-0.5*UpperWidth,Depth),
            };
        }

        public override bool IsHole(int OutlineIndex) {
            return false;
        }

        public override int NumberOfOutlines {
            get { return GetSectionInfo(Type).Outlines; }
        }

        public override void Scale(double value) {
            LowerWidth *= value;
            MiddleWidth *= value;
            UpperWidth *= value;
            Depth *= value;
            FlangeThickness *= value;
        }
    }
}
