/*
 * Builds a section from three separate outlines. Index 0 is the C30 ring with the same diameter,
 * thickness and gap. Indices 1 and 2 are L-shaped angles with legs LegWidth long and LegThickness
 * thick, hung from the inner tips at the upper and lower ends of the gap. Each angle is built in
 * local coordinates, rotated so that one leg becomes a chord of the inner circle, shifted onto the
 * tip, and mirrored in the x-axis for outline 2. Any other index yields null.
 */
using GalreTia.Math.LinAlg;
using GalreTia.Math.Mesh.Entities;
using System;
using System.Collections.Generic;

namespace GalroRel.Sections {
    public class Section_C32 : SectionGeometry {

        public override SectionType Type {
            get { return SectionType.C32; }
        }

        public double Diameter {
            get { return Dimensions[0]; }
            set { Dimensions[0] = value; }
        }

        public double Thickness {
            get { return Dimensions[1]; }
            set { Dimensions[1] = value; }
        }

        public double OpeningAngle {
            get { return Dimensions[2]; }
            set { Dimensions[2] = value; }
        }

        public double LegThickness {
            get { return Dimensions[3]; }
            set { Dimensions[3] = value; }
        }

        public double LegWidth {
            get { return Dimensions[4]; }
            set { Dimensions[4] = value; }
        }

        public Section_C32() {
            Dimensions = new double[GetSectionInfo(Type).Dimensions];
        }

        public override double Area {
            get {
                return MeshedArea();
            }
        }

        public override double OuterPerimeter {
            get {
                return 2.0 * Thickness + (2 * Math.PI - OpeningAngle) * (Diameter - Thickness);
            }
        }

        public override double ConvexHullPerimeter {
            get {
                return (2 * Math.PI - OpeningAngle + 2 * Math.Sin(OpeningAngle / 2)) * Diameter / 2.0;
            }
        }

        public override string Name { get; set; }

        public override List<Vertex> OutlineVertices(int OutlineIndex = 0) {
            switch (OutlineIndex) {
                case 0:
                    // A temporary C30 given the three shared dimensions supplies the ring polygon.
                    return (new Section_C30() { Diameter = this.Diameter, OpeningAngle = this.OpeningAngle, Thickness = this.Thickness }).OutlineVertices();

                case 1:
                case 2:
                    double ri = 0.5 * Diameter - Thickness;
                    // Math.Acos below needs LegWidth/(2·ri) ≤ 1, because a leg longer than the
                    // inner diameter cannot be a chord of the inner circle.
                    if (LegWidth > 2 * ri)
                        throw new Exception("The size of the angle cannot be greater than the inner diameter.");

                    double dx = ri * Math.Cos(0.5 * OpeningAngle);
                    double dy = ri * Math.Sin(0.5 * OpeningAngle);
                    // The first leg leaves the inner tip at acos(LegWidth/2ri) off the inward
                    // radius, so its far end lands back on the inner circle. For example, ri 4,
                    // LegWidth 4 and OpeningAngle π/2 give an angle of 165° and a leg end ≈
                    // (−1.04, 3.86), which lies at radius 4.
                    double angle = Math.PI - Math.Acos(0.5 * LegWidth / ri) + 0.5 * OpeningAngle;

                    List<Vertex> vertices = new List<Vertex>();

                    // The L in local coordinates has its corner at (LegWidth, 0), one leg along
                    // the x-axis and the other up the line x = LegWidth.
                    vertices.Add(new Vertex(-1, 0, 0));
                    vertices.Add(new Vertex(-1, LegWidth, 0));
                    vertices.Add(new Vertex(-1, LegWidth, LegWidth));
                    vertices.Add(new Vertex(-1, LegWidth - LegThickness, LegWidth));
                    vertices.Add(new Vertex(-1, LegWidth - LegThickness, LegThickness));
                    vertices.Add(new Vertex(-1, 0, LegThickness));

                    double cos = Math.Cos(angle);
                    double sin = Math.Sin(angle);
                    foreach (Vector2 v in vertices) {
                        double x = v.X;
                        double y = v.Y;
                        v.X = cos * x - sin * y;
                        v.Y = sin * x + cos * y;
                        v.X += dx;
                        v.Y += dy;
                        // Negating Y after the shift puts outline 2 at the lower tip (dx, −dy).
                        if (OutlineIndex == 2)
                            v.Y = -v.Y;
                    }

                    return vertices;
                default:
                    return null;
            }
        }

        public override bool IsHole(int OutlineIndex) {
            return false;
        }

        public override int NumberOfOutlines {
            get { return GetSectionInfo(Type).Outlines; }
        }

        public override void Scale(double value) {
            Diameter *= value;
            Thickness *= value;
            LegThickness *= value;
            LegWidth *= value;
        }
    }
}
