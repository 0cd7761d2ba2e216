/*
 * Describes a C-shaped section whose outer and inner boundaries are regular octagons, with flats
 * Width apart outside and Width − 2·Thickness apart inside, cut open symmetrically about the
 * positive x axis by OpeningAngle. OutlineVertices builds one closed polygon. It runs over the
 * outer octagon counterclockwise from the upper cut to the lower cut, then back over the inner
 * octagon clockwise, and GetIntersectionInQuadrant finds each cut point. The perimeter properties
 * walk that polygon or its outer half, and Scale resizes the lengths while the angle stays as it
 * is.
 */
using System;
using System.Collections.Generic;

using GalreTia.Math.Mesh.Entities;
using LinAlg = GalreTia.Math.LinAlg;

namespace GalroRel.Sections
{
    public class Section_C40 : SectionGeometry
    {
        public override SectionType Type { get { return SectionType.C40; } }

        /// <summary>
        /// Distance between opposite flats of the outer octagon; half of it is the inradius d used
        /// in OutlineVertices.
        /// </summary>
        public double Width
        {
            get { return Dimensions[0]; }
            set { Dimensions[0] = value; }
        }

        /// <summary>
        /// Wall thickness; the inner octagon's inradius is 0.5·Width − Thickness.
        /// </summary>
        public double Thickness
        {
            get { return Dimensions[1]; }
            set { Dimensions[1] = value; }
        }

        /// <summary>
        /// Full opening in radians, centred on the +x axis, so each cut lies at ±OpeningAngle/2.
        /// </summary>
        public double OpeningAngle
        {
            get { return Dimensions[2]; }
            set { Dimensions[2] = value; }
        }

        public Section_C40()
        {
            // Sizes Dimensions to the length registered for this section type, which the
            // index-based properties above rely on.
            Dimensions = new double[GetSectionInfo(Type).Dimensions];
        }

        public override double Area
        {
            get
            {
                return MeshedArea();
            }
        }

        public override double OuterPerimeter
        {
            get
            {
                // Sums every edge of the full outline (outer wall, inner wall and both cut faces),
                // closing from the last vertex back to the first.
                double v = 0;
                List<Vertex> V = OutlineVertices(0);
                for (int i = 1; i < V.Count; ++i)
                {
                    v += V[i - 1].Distance(V[i]);
                }
                v += V[V.Count - 1].Distance(V[0]);

                return v;
            }
        }

        public override double ConvexHullPerimeter
        {
            get
            {
                // Rebuilds only the outer half of OutlineVertices and measures it as a closed
                // loop, so the closing edge runs straight across the opening instead of through
                // the inner wall.
                List<Vertex> V = new List<Vertex>();

                // Equals (half-angle − π/8)/(π/4) and picks the octagon edge the cut crosses; for
                // OpeningAngle = π/2 it is 2·(π/2)/π − 0.5 = 0.5, the diagonal from (d,s) to
                // (s,d).
                double signFactor = 2 * OpeningAngle / Math.PI - 0.5;

                double d = 0.5 * Width;
                double s = d * Math.Tan(0.25 * Math.PI / 2.0);
                double r = d / Math.Cos(0.25 * Math.PI / 2.0);

                LinAlg.Vector2 xy = GetIntersectionInQuadrant(signFactor, d, s, 2.0 * r);
                V.Add(new Vertex(-1, xy.X, xy.Y));
                for (double ang = 0.25 * Math.PI / 2.0; ang < Math.PI; ang += 0.25 * Math.PI)
                {
                    if (ang > 0.5 * OpeningAngle)
                        V.Add(new Vertex(-1, r * Math.Cos(ang), r * Math.Sin(ang)));
                }
                int n = V.Count;
                // Appends the points in reverse with Y negated, so the lower half continues the
                // same counterclockwise walk and ends at the lower cut point.
                for (int i = 1; i <= n; i++)
                    V.Add(new Vertex(-1, V[n - i].X, -V[n - i].Y));

                double v = 0;
                for (int i = 1; i < V.Count; ++i)
                {
                    v += V[i - 1].Distance(V[i]);
                }
                v += V[V.Count - 1].Distance(V[0]);

                return v;
            }
        }

        public override string Name { get; set; }

        public override List<Vertex> OutlineVertices(int OutlineIndex = 0)
        {
            List<Vertex> V = new List<Vertex>();
            double signFactor = 2 * OpeningAngle / Math.PI - 0.5;


            // d is the inradius, s half a flat's length and r the radius to the corners at odd
            // multiples of π/8; Width = 100 gives d = 50, s ≈ 20.71, r ≈ 54.12.
            double d = 0.5 * Width;
            double s = d * Math.Tan(0.25 * Math.PI / 2.0);
            double r = d / Math.Cos(0.25 * Math.PI / 2.0);

            // Passing 2r makes the cut ray reach past every corner, so it always spans the edge it
            // must cross.
            LinAlg.Vector2 xy = GetIntersectionInQuadrant(signFactor, d, s, 2.0 * r);
            V.Add(new Vertex(-1, xy.X, xy.Y));
            // Visits at most π/8, 3π/8, 5π/8 and 7π/8 and keeps only corners beyond the upper cut;
            // OpeningAngle = π/2 keeps the last three.
            for (double ang = 0.25 * Math.PI / 2.0; ang < Math.PI; ang += 0.25 * Math.PI)
            {
                if (ang > 0.5 * OpeningAngle)
                    V.Add(new Vertex(-1, r * Math.Cos(ang), r * Math.Sin(ang)));
            }
            int n = V.Count;
            for (int i = 1; i <= n; i++)
                V.Add(new Vertex(-1, V[n - i].X, -V[n - i].Y));

            // n marks where the inner boundary begins, so its mirror step copies only inner
            // vertices.
            n = V.Count;
            d = 0.5 * Width - Thickness;
            s = d * Math.Tan(0.25 * Math.PI / 2.0);
            r = d / Math.Cos(0.25 * Math.PI / 2.0);

            xy = GetIntersectionInQuadrant(signFactor, d, s, 2.0 * r);
            // The inner walk starts at the lower cut and runs clockwise, opposite the outer walk,
            // so the polygon closes back to V[0].
            V.Add(new Vertex(-1, xy.X, -xy.Y));
            // Descends through 15π/8, 13π/8, 11π/8, 9π/8, keeping lower corners beyond the lower
            // cut.
            for (double ang = 2 * Math.PI - 0.25 * Math.PI / 2.0; ang > Math.PI; ang -= 0.25 * Math.PI)
            {
                if (ang < 2 * Math.PI - 0.5 * OpeningAngle)
                    V.Add(new Vertex(-1, r * Math.Cos(ang), r * Math.Sin(ang)));
            }

            int m = V.Count;
            for (int i = 1; i <= m - n; i++)
                V.Add(new Vertex(-1, V[m - i].X, -V[m - i].Y));

            return V;
        }

        /// <summary>
        /// Builds the edge of the octagon with inradius d chosen by quadrant (right flat,
        /// upper-right diagonal, top flat, upper-left diagonal, left flat) and hands it with the
        /// ray pE1–pE2 at OpeningAngle/2 to Vector2.Intersection; pE1 keeps its default-constructed
        /// coordinates.
        /// </summary>
        private LinAlg.Vector2 GetIntersectionInQuadrant(double quadrant, double d, double s, double r)
        {
            LinAlg.Vector2 pI1 = new LinAlg.Vector2();
            LinAlg.Vector2 pI2 = new LinAlg.Vector2();
            LinAlg.Vector2 pE1 = new LinAlg.Vector2();
            LinAlg.Vector2 pE2 = new LinAlg.Vector2();
            LinAlg.Vector2 p = null;

            pE2.X = r * Math.Cos(0.5 * OpeningAngle);
            pE2.Y = r * Math.Sin(0.5 * OpeningAngle);

            if (quadrant < 0)
            {
                pI1.X = d;
                pI1.Y = 0;
                pI2.X = d;
                pI2.Y = s;

                p = LinAlg.Vector2.Intersection(pI1, pI2, pE1, pE2);
            }
            else if (quadrant >= 0 && quadrant < 1)
            {
                pI1.X = d;
                pI1.Y = s;
                pI2.X = s;
                pI2.Y = d;

                p = LinAlg.Vector2.Intersection(pI1, pI2, pE1, pE2);
            }
            else if (quadrant >= 1 && quadrant < 2)
            {
                pI1.X = s;
                pI1.Y = d;
                pI2.X = -s;
                pI2.Y = d;

                p = LinAlg.Vector2.Intersection(pI1, pI2, pE1, pE2);
            }
            else if (quadrant >= 2 && quadrant < 3)
            {
                pI1.X = -s;
                pI1.Y = d;
                pI2.X = -d;
                pI2.Y = s;

                p = LinAlg.Vector2.Intersection(pI1, pI2, pE1, pE2);
            }
            else if (quadrant >= 3)
            {
                pI1.X = -d;
                pI1.Y = s;
                pI2.X = -d;
                pI2.Y = 0;

                p = LinAlg.Vector2.Intersection(pI1, pI2, pE1, pE2);
            }

            return p;
        }

        public override bool IsHole(int OutlineIndex)
        {
            return false;
        }

        public override int NumberOfOutlines
        {
            get { return GetSectionInfo(Type).Outlines; }
        }

        public override void Scale(double value)
        {
            // OpeningAngle is left as is, since uniform scaling does not change angles.
            Width *= value;
            Thickness *= value;
        }
    }
}
