/*
 * Describes a C-shaped octagonal section like the plain C variant, with a rectangular tab at each
 * lip of the opening. OutlineVertices finds where the cut ray at OpeningAngle/2 crosses the wall's
 * octagonal midline and cuts the wall along the horizontal through that point. It hangs a LegWidth
 * by LegThickness tab below the cut and assembles one closed outline: inner wall, lower tab, outer
 * wall, upper tab. Both perimeter properties measure that outline and return 0 when
 * OutlineVertices returns null.
 */
using System;
using System.Collections.Generic;

using GalreTia.Math.Mesh.Entities;
using LinAlg = GalreTia.Math.LinAlg;

namespace GalroRel.Sections
{
    public class Section_C41 : SectionGeometry
    {
        public override SectionType Type { get { return SectionType.C41; } }

        public double Width
        {
            get { return Dimensions[0]; }
            set { Dimensions[0] = value; }
        }

        public double Thickness
        {
            get { return Dimensions[1]; }
            set { Dimensions[1] = value; }
        }

        public double OpeningAngle
        {
            get { return Dimensions[2]; }
            set { Dimensions[2] = value; }
        }

        /// <summary>
        /// Height of each tab, measured from the cut line towards the x axis.
        /// </summary>
        public double LegThickness
        {
            get { return Dimensions[3]; }
            set { Dimensions[3] = value; }
        }

        /// <summary>
        /// Width of each tab along x, centred on the midline crossing point.
        /// </summary>
        public double LegWidth
        {
            get { return Dimensions[4]; }
            set { Dimensions[4] = value; }
        }

        public Section_C41()
        {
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
                double v = 0;
                List<Vertex> V = OutlineVertices(0);
                if (V == null)
                    return 0;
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
                // Converts the outline to NetTopologySuite coordinates; the convex hull's Length
                // is its boundary length.
                var points = OutlineVertices(0)?.ConvertAll(v => new NetTopologySuite.Geometries.Coordinate(v.X, v.Y));
                if (points == null)
                    return 0;
                return new NetTopologySuite.Geometries.GeometryFactory().CreateMultiPointFromCoords(points.ToArray()).ConvexHull().Length;
            }
        }

        public override string Name { get; set; }

        public override List<Vertex> OutlineVertices(int OutlineIndex = 0)
        {
            List<Vertex> V = new List<Vertex>();

            // main vertices of outer C-part
            double R = 0.5 * Width;
            // R and r are the outer and inner inradii; v1–v3 lie on the inner right flat and
            // diagonal, v4–v6 on the outer ones.
            double r = 0.5 * Width - Thickness;

            double X = R * Math.Tan(0.25 * Math.PI / 2.0);
            double Y = r * Math.Tan(0.25 * Math.PI / 2.0);

            Vertex v1 = new Vertex(-1, r, 0);
            Vertex v2 = new Vertex(-1, r, Y);
            Vertex v3 = new Vertex(-1, Y, r);

            Vertex v4 = new Vertex(-1, R, 0);
            Vertex v5 = new Vertex(-1, R, X);
            Vertex v6 = new Vertex(-1, X, R);

            // Midline octagon halfway through the wall; q1–q2 is its right flat and q2–q3 its
            // upper-right diagonal, which ends at 67.5° because Xmean = Rmean·tan(π/8).
            double Rmean = 0.5 * (R + r);
            double Xmean = 0.5 * (X + Y);

            // main vertices of inner L part
            LinAlg.Vector2 p1 = new LinAlg.Vector2(0, 0);
            // Cut ray from the origin at OpeningAngle/2, long enough (2R) to pass the whole wall.
            LinAlg.Vector2 p2 = new LinAlg.Vector2(2.0 * R * Math.Cos(0.5 * OpeningAngle), 2.0 * R * Math.Sin(0.5 * OpeningAngle));

            LinAlg.Vector2 q1 = new LinAlg.Vector2(Rmean, 0);
            LinAlg.Vector2 q2 = new LinAlg.Vector2(Rmean, Xmean);
            LinAlg.Vector2 q3 = new LinAlg.Vector2(Xmean, Rmean);

            LinAlg.Vector2 qI1 = null;

            if (LinAlg.Vector2.Intersects(p1, p2, q1, q2, true))
            {
                qI1 = LinAlg.Vector2.Intersection(p1, p2, q1, q2);
            }
            else if (LinAlg.Vector2.Intersects(p1, p2, q2, q3, true))
            {
                qI1 = LinAlg.Vector2.Intersection(p1, p2, q2, q3);
            }

            // Without a crossing point the tabs have no position, so no outline is produced.
            if (qI1 == null)
                return null;

            // v7–v8 is the top edge of the upper tab and v9–v10 lies LegThickness lower; Width =
            // 100, Thickness = 10, OpeningAngle = π/2, LegWidth = 10 give R = 50, r = 40, qI1 ≈
            // (31.82, 31.82), v7 ≈ (26.82, 31.82), v8 ≈ (36.82, 31.82).
            Vertex v7 = new Vertex(-1, qI1.X - 0.5 * LegWidth, qI1.Y);
            Vertex v8 = new Vertex(-1, qI1.X + 0.5 * LegWidth, qI1.Y);

            Vertex v9 = new Vertex(-1, qI1.X - 0.5 * LegWidth, qI1.Y - LegThickness);
            Vertex v10 = new Vertex(-1, qI1.X + 0.5 * LegWidth, qI1.Y - LegThickness);

            // vertices of outline part 3
            if (LinAlg.Vector2.Intersects(v7, v8, v1, v2,true))
            {
                LinAlg.Vector2 v1v2I = LinAlg.Vector2.Intersection(v7, v8, v1, v2);
                V.Add(new Vertex(-1, v1v2I));
                V.Add(v2);
                V.Add(v3);
                V.Add(new Vertex(-1, -v3.X, v3.Y));
                V.Add(new Vertex(-1, -v2.X, v2.Y));
                for (int i = V.Count; i >= 1; i--)
                    V.Add(new Vertex(-1, V[i - 1].X, -V[i - 1].Y));
            }
            else if (LinAlg.Vector2.Intersects(v7, v8, v2, v3, true))
            {
                LinAlg.Vector2 v2v3I = LinAlg.Vector2.Intersection(v7, v8, v2, v3);
                V.Add(new Vertex(-1, v2v3I));
                V.Add(new Vertex(-1, v3));
                V.Add(new Vertex(-1, -v3.X, v3.Y));
                V.Add(new Vertex(-1, -v2.X, v2.Y));
                for (int i = V.Count; i >= 1; i--)
                    V.Add(new Vertex(-1, V[i - 1].X, -V[i - 1].Y));
            }


            // vertices of outline part 4
            V.Add(new Vertex(-1, v7.X, -v7.Y));
            // The lower tab is the upper one mirrored in the x axis, walked so the outline dips
            // around it.
            V.Add(new Vertex(-1, v9.X, -v9.Y));
            V.Add(new Vertex(-1, v10.X, -v10.Y));
            V.Add(new Vertex(-1, v8.X, -v8.Y));

            // vertices of outline part 2
            int p = V.Count;
            // The outer wall runs clockwise: lower points right to left, then a reversed Y-negated
            // copy climbs the left flat and crosses the top back to the upper cut (x ≈ 38.89 in
            // the example).
            if (LinAlg.Vector2.Intersects(v7, v8, v4, v5, true))
            {
                LinAlg.Vector2 v7v8I = LinAlg.Vector2.Intersection(v7, v8, v4, v5);
                V.Add(new Vertex(-1, v7v8I.X, -v7v8I.Y));
                V.Add(new Vertex(-1, v5.X, -v5.Y));
                V.Add(new Vertex(-1, v6.X, -v6.Y));
                V.Add(new Vertex(-1, -v6.X, -v6.Y));
                V.Add(new Vertex(-1, -v5.X, -v5.Y));
                for (int i = V.Count; i >= 1 + p; i--)
                    V.Add(new Vertex(-1, V[i - 1].X, -V[i - 1].Y));
            }
            else if (LinAlg.Vector2.Intersects(v7, v8, v5, v6, true))
            {
                LinAlg.Vector2 v7v8I = LinAlg.Vector2.Intersection(v7, v8, v5, v6);
                V.Add(new Vertex(-1, v7v8I.X, -v7v8I.Y));
                V.Add(new Vertex(-1, v6.X, -v6.Y));
                V.Add(new Vertex(-1, -v6.X, -v6.Y));
                V.Add(new Vertex(-1, -v5.X, -v5.Y));
                for (int i = V.Count; i >= 1 + p; i--)
                    V.Add(new Vertex(-1, V[i - 1].X, -V[i - 1].Y));
            }

            // vertices of outline part 1
            V.Add(new Vertex(-1, v8.X, v8.Y));
            V.Add(new Vertex(-1, v10.X, v10.Y));
            V.Add(new Vertex(-1, v9.X, v9.Y));
            V.Add(new Vertex(-1, v7.X, v7.Y));

            return V;
        }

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
            // OpeningAngle is left as is; all four lengths scale together.
            Width *= value;
            Thickness *= value;
            LegThickness *= value;
            LegWidth *= value;
        }
    }
}
