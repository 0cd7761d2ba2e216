/*
 * Builds an open ring with a straight lip turned inward at each end of the gap. Each lip starts at
 * the inner tip of the wall, runs toward −x and is LegThickness thick. OutlineVertices returns one
 * polygon in this order: the outer arc clockwise, the upper lip, the inner arc counterclockwise,
 * then the lower lip. A closed ring gets 50 arc segments instead of 80. Area comes from
 * MeshedArea, and the perimeters use the plain ring formulas.
 */
using GalreTia.Math.Mesh.Entities;
using System;
using System.Collections.Generic;

namespace GalroRel.Sections {
    public class Section_C33 : SectionGeometry {

        public override SectionType Type {
            get { return SectionType.C33; }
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

        public Section_C33() {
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
            List<Vertex> vertices = new List<Vertex>();
            int n = (int)(50 * (1 - 0.5 * OpeningAngle / Math.PI));

            double ri = 0.5 * Diameter - Thickness;
            double ro = 0.5 * Diameter;

            double dx = ri * Math.Cos(0.5 * OpeningAngle);
            double dy = ri * Math.Sin(0.5 * OpeningAngle);
            // The lip spans y from dy, the height of the inner tip, to r_lg. ang is where y = r_lg
            // meets the inner circle, so r_lg must not exceed ri for Math.Asin.
            double r_lg = dy + LegThickness;
            double ang = Math.Asin(r_lg / ri);
            // lw is shortened by the wall's horizontal depth so that the lip's far end lies
            // LegWidth in x from the outer tip. For example, Diameter 10, Thickness 1,
            // OpeningAngle π/2 and LegWidth 3 give lw ≈ 2.29 and an end at x ≈ 0.54, which is 3.54
            // − 3.
            double lw = LegWidth - Thickness * Math.Cos(0.5 * OpeningAngle);

            for (int i = 0; i <= n; i++) {
                double theta = (n - i) * (2 * Math.PI - OpeningAngle) / n + 0.5 * OpeningAngle;
                vertices.Add(new Vertex(-1, ro * Math.Cos(theta), ro * Math.Sin(theta)));
            }

            // Going straight from the outer tip to the inner tip makes the end face follow the
            // radius at OpeningAngle/2.
            vertices.Add(new Vertex(-1, dx, dy));
            vertices.Add(new Vertex(-1, dx - lw, dy));
            vertices.Add(new Vertex(-1, dx - lw, r_lg));

            for (int i = 0; i <= n; i++) {
                double theta = i * 2 * (Math.PI - ang) / n + ang;
                vertices.Add(new Vertex(-1, ri * Math.Cos(theta), ri * Math.Sin(theta)));
            }

            // The last point (dx, −dy) closes onto the first outer-arc point, at angle 2π −
            // OpeningAngle/2.
            vertices.Add(new Vertex(-1, dx - lw, -r_lg));
            vertices.Add(new Vertex(-1, dx - lw, -dy));
            vertices.Add(new Vertex(-1, dx, -dy));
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
            LegThickness *= value;
            LegWidth *= value;
        }
    }
}
