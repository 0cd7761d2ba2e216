/*
 * Builds the open ring of C30 with a wall made of two layers, Thickness and InnerThickness. The
 * outline uses only their sum and places the inner arc at Diameter/2 − Thickness − InnerThickness.
 * OutlineVertices returns one polygon, the outer arc counterclockwise and then the inner arc back,
 * and Area comes from MeshedArea.
 */
using GalreTia.Math.Mesh.Entities;
using System;
using System.Collections.Generic;

namespace GalroRel.Sections {
    public class Section_C35 : SectionGeometry {

        public override SectionType Type {
            get { return SectionType.C35; }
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

        public double InnerThickness {
            get { return Dimensions[3]; }
            set { Dimensions[3] = value; }
        }

        public Section_C35() {
            Dimensions = new double[GetSectionInfo(Type).Dimensions];
        }

        public override double Area {
            get {
                return MeshedArea();
            }
        }

        public override double OuterPerimeter {
            get {
                // The outer arc plus the inner arc of the combined wall, plus two end faces the
                // full wall deep. For example, Diameter 10, Thickness 1, InnerThickness 0.5 and
                // OpeningAngle π give 3 + π·8.5 ≈ 29.70.
                return 2.0 * (Thickness + InnerThickness) + (2 * Math.PI - OpeningAngle) * (Diameter - Thickness - InnerThickness);
            }
        }

        public override double ConvexHullPerimeter {
            get {
                // Neither thickness enters here: the result is the outer arc plus the chord across
                // the gap.
                return (2 * Math.PI - OpeningAngle + 2 * Math.Sin(OpeningAngle / 2)) * Diameter / 2.0;
            }
        }

        public override string Name { get; set; }

        public override List<Vertex> OutlineVertices(int OutlineIndex = 0) {
            List<Vertex> vertices = new List<Vertex>();
            // With OpeningAngle π, n gives 40 segments per arc.
            int n = (int)(80 * (1 - 0.5 * OpeningAngle / Math.PI));
            double r = 0.5 * Diameter;

            for (int i = 0; i <= n; i++) {
                double theta = i * (2 * Math.PI - OpeningAngle) / n + 0.5 * OpeningAngle;
                vertices.Add(new Vertex(-1, r * Math.Cos(theta), r * Math.Sin(theta)));
            }

            double ri = 0.5 * Diameter - Thickness - InnerThickness;
            for (int i = 0; i <= n; i++) {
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
            Diameter *= value;
            Thickness *= value;
            // Both layers scale, so their ratio is kept; OpeningAngle is left alone.
            InnerThickness *= value;
        }
    }
}
