/*
 * Builds the open ring of C30 with a straight bar at each end of the gap. Each bar is LegWidth
 * wide along x and LegThickness thick along y, centred on the mid-wall point of that end.
 * OutlineVertices returns one polygon in this order: the inner arc clockwise, the upper bar's four
 * corners, the outer arc counterclockwise, then the lower bar mirrored in y. Area is left to
 * MeshedArea. The two perimeter formulas are those of the plain ring, and the leg dimensions do
 * not appear in them.
 */
using GalreTia.Math.Mesh.Entities;
using System;
using System.Collections.Generic;

namespace GalroRel.Sections {
    public class Section_C31 : SectionGeometry {

        public override SectionType Type {
            get { return SectionType.C31; }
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

        public Section_C31() {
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
            int n = (int)(80 * (1 - 0.5 * OpeningAngle / Math.PI));

            double ri = 0.5 * Diameter - Thickness;
            double ro = 0.5 * Diameter;

            // (dx, dy) is the mid-wall point at the upper end of the gap. For example, Diameter
            // 10, Thickness 1 and OpeningAngle π/2 give 4.5·cos 45° ≈ 3.18 for both.
            double dx = 0.5 * (ri + ro) * Math.Cos(0.5 * OpeningAngle);
            double dy = 0.5 * (ri + ro) * Math.Sin(0.5 * OpeningAngle);
            double r_lg = dy + LegThickness;
            // ang and ang2 are where the line y = r_lg meets the inner and outer circles, so each
            // arc stops at the top edge of the bar. r_lg must not exceed ri, or Math.Asin returns
            // NaN.
            double ang = Math.Asin(r_lg / ri);
            for (int i = 0; i <= n; i++) {
                double theta = (n - i) * (2 * Math.PI - 2 * ang) / n + ang;
                vertices.Add(new Vertex(-1, ri * Math.Cos(theta), ri * Math.Sin(theta)));
            }
            // The bar's top edge lies on y = r_lg and its underside on y = dy, and it spans dx ±
            // LegWidth/2.
            vertices.Add(new Vertex(-1, dx - 0.5 * LegWidth, r_lg));
            vertices.Add(new Vertex(-1, dx - 0.5 * LegWidth, dy));
            vertices.Add(new Vertex(-1, dx + 0.5 * LegWidth, dy));
            vertices.Add(new Vertex(-1, dx + 0.5 * LegWidth, r_lg));

            double ang2 = Math.Asin(r_lg / ro);
            for (int i = 0; i <= n; i++) {
                double theta = i * (2 * Math.PI - 2 * ang2) / n + ang2;
                vertices.Add(new Vertex(-1, ro * Math.Cos(theta), ro * Math.Sin(theta)));
            }
            // The lower bar mirrors the upper one and is listed in reverse order, so the polygon
            // closes back onto the start of the inner arc at y = −r_lg.
            vertices.Add(new Vertex(-1, dx + 0.5 * LegWidth, -r_lg));
            vertices.Add(new Vertex(-1, dx + 0.5 * LegWidth, -dy));
            vertices.Add(new Vertex(-1, dx - 0.5 * LegWidth, -dy));
            vertices.Add(new Vertex(-1, dx - 0.5 * LegWidth, -r_lg));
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
