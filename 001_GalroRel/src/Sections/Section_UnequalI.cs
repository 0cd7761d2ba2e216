/*
 * Describes an I-section whose four flange parts each have their own width and thickness. A web
 * WebThikness wide spans the full Depth, centred on x = 0, and the upper-left, upper-right,
 * lower-left and lower-right flange parts stick out from the web faces. Area, OuterPerimeter and
 * ConvexHullPerimeter are closed formulas over the ten dimensions, with each hull side taken from
 * HullSide. OutlineVertices gives one twelve-corner polygon with its bottom at y = 0.
 */
using GalreTia.Math;
using GalreTia.Math.Mesh.Entities;
using System;
using System.Collections.Generic;

namespace GalroRel.Sections {
    public class Section_UnequalI : SectionGeometry {

        public override string Name { get; set; }

        public override SectionType Type {
            get { return SectionType.UnequalI; }
        }

        public Section_UnequalI() : base() {
            Dimensions = new double[GetSectionInfo(Type).Dimensions];
        }

        public double WebThikness {
            get { return Dimensions[0]; }
            set { Dimensions[0] = value; }
        }

        public double Depth {
            get { return Dimensions[1]; }
            set { Dimensions[1] = value; }
        }

        public double ULWidth {
            get { return Dimensions[2]; }
            set { Dimensions[2] = value; }
        }

        public double URWidth {
            get { return Dimensions[3]; }
            set { Dimensions[3] = value; }
        }

        public double LLWidth {
            get { return Dimensions[4]; }
            set { Dimensions[4] = value; }
        }

        public double LRWidth {
            get { return Dimensions[5]; }
            set { Dimensions[5] = value; }
        }

        public double ULThikness {
            get { return Dimensions[6]; }
            set { Dimensions[6] = value; }
        }

        public double URThikness {
            get { return Dimensions[7]; }
            set { Dimensions[7] = value; }
        }

        public double LLThikness {
            get { return Dimensions[8]; }
            set { Dimensions[8] = value; }
        }

        public double LRThikness {
            get { return Dimensions[9]; }
            set { Dimensions[9] = value; }
        }

        public override double Area {
            // Each flange width is measured from the web face, so no flange rectangle overlaps the
            // full-depth web. For example, WebThikness 1, Depth 10, every width 2 and every flange
            // thickness 1 give 10 + 4·2 = 18.
            get { return Depth * WebThikness + ULWidth * ULThikness + URWidth * URThikness + LLWidth * LLThikness + LRWidth * LRThikness; }
        }

        public override double OuterPerimeter {
            // Each flange width is walked twice, above and below the flange; the vertical edges
            // add up to twice the depth.
            get { return 2 * (ULWidth + URWidth + LLWidth + LRWidth) + 2 * WebThikness + 2 * Depth; }
        }

        // Top and bottom edges, then on each side the wider flange's tip and one diagonal to the
        // outer corner of the narrower flange.
        public override double ConvexHullPerimeter {
            get { return ULWidth + URWidth + LLWidth + LRWidth + 2 * WebThikness + HullSide(URWidth, LRWidth, URThikness, LRThikness) + HullSide(ULWidth, LLWidth, ULThikness, LLThikness); }
        }

        private double HullSide(double top, double bottom, double tTop, double tBottom) {
            // Takes the wider flange on one side, with the top winning ties. The side is that
            // flange's tip edge, equal to its thickness, plus the diagonal spanning the width
            // difference and the remaining depth. With equal widths the diagonal is vertical and
            // the side equals Depth exactly.
            return top >= bottom ? tTop + Math.Sqrt(Math.Pow(top - bottom, 2) + Math.Pow(Depth - tTop, 2)) : tBottom + Math.Sqrt(Math.Pow(bottom - top, 2) + Math.Pow(Depth - tBottom, 2));
        }

        public override List<Vertex> OutlineVertices(int OutlineIndex = 0) {
            // Unlike the other sections here, the first Vertex argument counts 0 to 11 instead of
            // −1. The corners run clockwise from the top outer corner of the upper-right flange.
            return new List<Vertex>() {
                new Vertex(0,0.5*WebThikness+URWidth,Depth),
                new Vertex(1,0.5*WebThikness+URWidth, Depth-URThikness),
                new Vertex(2,0.5*WebThikness, Depth-URThikness),
                new Vertex(3,0.5*WebThikness, LRThikness),
                new Vertex(4,0.5*WebThikness+LRWidth, LRThikness),
                new Vertex(5,0.5*WebThikness+LRWidth,0),
                new Vertex(6,-0.5*WebThikness-LLWidth, 0),
                new Vertex(7,-0.5*WebThikness-LLWidth, LLThikness),
                new Vertex(8,-0.5*WebThikness, LLThikness),
                new Vertex(9,-0.5*WebThikness, Depth-ULThikness),
                new Vertex(10,-0.5*WebThikness-ULWidth, Depth-ULThikness),
                new Vertex(11,-0.5*WebThikness-ULWidth, Depth),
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
            // All ten entries are lengths, so each scales by the same factor.
            WebThikness *= value;
            Depth *= value;
            ULWidth *= value;
            URWidth *= value;
            LLWidth *= value;
            LRWidth *= value;
            ULThikness *= value;
            URThikness *= value;
            LLThikness *= value;
            LRThikness *= value;
        }
    }
}
