using GalreTia.Math.LinAlg;
using GalreTia.Math.Mesh.Entities;
using System;
using System.Collections.Generic;

namespace GalroRel.Sections
{
    public class Section_RT : SectionGeometry
    {
        public override string Name { get; set; }

        public override SectionType Type
        {
            get { return SectionType.RT; }
        }

        /// <summary>
        /// The properties read slots 0 to 5, so the array must hold at least six values.
        /// </summary>
        public Section_RT() { Dimensions = new double[GetSectionInfo(Type).Dimensions]; }

        public double Width { get { return Dimensions[0]; } set { Dimensions[0] = value; } }
        public double Depth { get { return Dimensions[1]; } set { Dimensions[1] = value; } }
        public double FlangeThikness { get { return Dimensions[2]; } set { Dimensions[2] = value; } }
        public double WebThikness { get { return Dimensions[3]; } set { Dimensions[3] = value; } }
        public double InnerRadius { get { return Dimensions[4]; } set { Dimensions[4] = value; } }
        public double OuterRadius { get { return Dimensions[5]; } set { Dimensions[5] = value; } }

        public override double Area
        {
            get
            {
                // The square-cornered outer box minus the inner box, less (4 - pi) * OuterRadius²
                // cut from the four outer corners. The (4 - pi) * InnerRadius² term adds back the
                // area filled where the bore's corners are rounded.
                return (4 - Math.PI) * (InnerRadius * InnerRadius - OuterRadius * OuterRadius) + 2 * (Depth * WebThikness + Width * FlangeThikness - 2 * WebThikness * FlangeThikness);
            }
        }

        public override double OuterPerimeter
        {
            get
            {
                // Each rounded corner drops 2r of straight edge and adds pi*r/2 of arc. Width 200,
                // Depth 100 and OuterRadius 10 give 600 - 17.2, about 582.8.
                return (2 * Math.PI - 8) * OuterRadius + 2 * Width + 2 * Depth;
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

            switch (OutlineIndex)
            {
                case 0:
                default:

                    // Each arc is a quarter turn about a centre inset by the radius from the box
                    // corner. The straight sides are the gaps between the end of one arc and the
                    // start of the next.
                    Vertex center = new Vertex(-1, OuterRadius, OuterRadius);
                    Tools.AddCircle(ref Vertices, center, OuterRadius, Math.PI, Math.PI * 3 / 2, 4);

                    center = new Vertex(-1, Width - OuterRadius, OuterRadius);
                    Tools.AddCircle(ref Vertices, center, OuterRadius, Math.PI * 3 / 2, Math.PI * 2, 4);

                    center = new Vertex(-1, Width - OuterRadius, Depth - OuterRadius);
                    Tools.AddCircle(ref Vertices, center, OuterRadius, 0, Math.PI / 2, 4);

                    center = new Vertex(-1, OuterRadius, Depth - OuterRadius);
                    Tools.AddCircle(ref Vertices, center, OuterRadius, Math.PI / 2, Math.PI, 4);

                    break;
                case 1:

                    // center was declared in the first case; a C# switch block is one scope, so it
                    // is reassigned here before use. The bore's corner centres are inset by wall
                    // thickness plus InnerRadius, so its edges sit WebThikness from the sides and
                    // FlangeThikness from the top and bottom.
                    center = new Vertex(-1, WebThikness + InnerRadius, FlangeThikness + InnerRadius);
                    Tools.AddCircle(ref Vertices, center, InnerRadius, Math.PI, Math.PI * 3 / 2, 4);

                    center = new Vertex(-1, Width - WebThikness - InnerRadius, FlangeThikness + InnerRadius);
                    Tools.AddCircle(ref Vertices, center, InnerRadius, Math.PI * 3 / 2, Math.PI * 2, 4);

                    center = new Vertex(-1, Width - WebThikness - InnerRadius, Depth - FlangeThikness - InnerRadius);
                    Tools.AddCircle(ref Vertices, center, InnerRadius, 0, Math.PI / 2, 4);

                    center = new Vertex(-1, WebThikness + InnerRadius, Depth - FlangeThikness - InnerRadius);
                    Tools.AddCircle(ref Vertices, center, InnerRadius, Math.PI / 2, Math.PI, 4);

                    break;
            }

            return Vertices;
        }

        public override bool IsHole(int OutlineIndex)
        {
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
            Width *= value;
            Depth *= value;
            FlangeThikness *= value;
            WebThikness *= value;
            InnerRadius *= value;
            OuterRadius *= value;
        }

    }
}
