/*
 * Models an open circular ring: a wall of Thickness inside a circle of Diameter, with a gap of
 * OpeningAngle radians centred on the positive x-axis, all three kept in Dimensions. Area and both
 * perimeters are closed formulas. OutlineVertices turns the same values into one closed polygon,
 * walking the outer arc counterclockwise and then the inner arc back. C32 and C34 reuse this
 * polygon for their ring.
 */
using GalreTia.Math.Mesh.Entities;
using System;
using System.Collections.Generic;

namespace GalroRel.Sections {
    public class Section_C30 : SectionGeometry {

        public override SectionType Type {
            get { return SectionType.C30; }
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

        public Section_C30() {
            Dimensions = new double[GetSectionInfo(Type).Dimensions];
        }

        public override double Area {
            get {
                double r = 0.5 * Diameter;
                double Do = 3.14159265358979323846 * r * r;
                double ri = 0.5 * Diameter - Thickness;
                double Di = 3.14159265358979323846 * ri * ri;
                // The gap removes the fraction OpeningAngle/2π of the full annulus Do − Di:
                // Diameter 10, Thickness 1 and OpeningAngle π/2 give 9π ≈ 28.27 less a quarter, so
                // Area ≈ 21.21.
                double Da = OpeningAngle / (2 * 3.14159265358979323846) * (Do - Di);
                return Do - Di - Da;
            }
        }

        public override double OuterPerimeter {
            get {
                // The outer and inner arcs together, (2π − OpeningAngle)·(R + R − Thickness), plus
                // the two flat end faces of length Thickness.
                return 2.0 * Thickness + (2 * Math.PI - OpeningAngle) * (Diameter - Thickness);
            }
        }

        public override double ConvexHullPerimeter {
            get {
                // The outer arc plus the straight chord 2·sin(OpeningAngle/2)·R that closes the
                // gap on the outer circle.
                return (2 * Math.PI - OpeningAngle + 2 * Math.Sin(OpeningAngle / 2)) * Diameter / 2.0;
            }
        }

        public override string Name { get; set; }

        public override List<Vertex> OutlineVertices(int OutlineIndex = 0) {
            List<Vertex> vertices = new List<Vertex>();
            // The number of segments per arc shrinks with the gap: 80 for a closed ring, 60 for
            // OpeningAngle π/2.
            int n = (int)(80 * (1 - 0.5 * OpeningAngle / Math.PI));
            double r = 0.5 * Diameter;

            for (int i = 0; i <= n; i++) {
                double theta = i * (2 * Math.PI - OpeningAngle) / n + 0.5 * OpeningAngle;
                vertices.Add(new Vertex(-1, r * Math.Cos(theta), r * Math.Sin(theta)));
            }

            double ri = 0.5 * Diameter - Thickness;
            for (int i = 0; i <= n; i++) {
                // Counting down runs the inner arc back from 2π − OpeningAngle/2 to
                // OpeningAngle/2, so the outline does not cross itself.
                double theta = (n - i) * (2 * Math.PI - OpeningAngle) / n + 0.5 * OpeningAngle;
                vertices.Add(new Vertex(-1, ri * Math.Cos(theta), ri * Math.Sin(theta)));
            }
            return vertices;
        }

        public override bool IsHole(int OutlineIndex) {
            return false;
        }

        public override int NumberOfOutlines {
            get { return GetSectionInfo(Type).Outlines; }
        }

        public override void Scale(double value) {
            // OpeningAngle is an angle and stays as it is.
            Diameter *= value;
            Thickness *= value;
        }
    }
}
