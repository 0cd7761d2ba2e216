/*
 * Describes a lipped sigma cross-section whose sixteen shape values live in the base class's
 * Dimensions array and are read and written through the named properties. GetOutlinePolygon2D
 * turns those values into a closed outline. It traces a 12-vertex line, shortens each length by
 * the thickness t, passes the line to SectionGeometry.Widen and then rounds the bends. Area,
 * OuterPerimeter, ConvexHullPerimeter and OutlineVertices rebuild that polygon on every read, so a
 * changed dimension shows up at the next call with no cached state to clear. Scale resizes the
 * length values in place and leaves the three angles alone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GalreTia.Math.LinAlg;
using GalreTia.Math.Mesh.Entities;
using GalreTia.Math.Geometry;
using GalroRel.Materials;
using GalroRel.Forces;



namespace GalroRel.Sections
{
    public class Section_LippedSigma : SectionGeometry
    {

        public override string Name { get; set; }
        public override SectionType Type { get { return SectionType.LippedSigma; } }

        public Section_LippedSigma()
        {
            // The array length comes from the section-info table for this Type; the properties
            // below read indices 0 to 15, so a shorter array would make them throw
            // IndexOutOfRangeException.
            Dimensions = new double[GetSectionInfo(Type).Dimensions];
        }

        /// <summary>
        /// Length of the flange leaving the lower end of the web (vertex 8 to 9); the outline uses
        /// Bb - t, floored at 0, and tilts it below horizontal by sfb.
        /// </summary>
        public double Bb{
            get{
                return Dimensions[0];
            }
            set{
                Dimensions[0] = value;
            }
        }

        /// <summary>
        /// Length of the flange leaving the upper end of the web (vertex 3 to 2), used as Bt - t
        /// and turned by sft; with sft = 0 it runs along +X.
        /// </summary>
        public double Bt
        {
            get
            {
                return Dimensions[1];
            }
            set
            {
                Dimensions[1] = value;
            }
        }

        /// <summary>
        /// Overall web height; the traced web runs from Y = 0 down to Y = -(H - t).
        /// </summary>
        public double H
        {
            get
            {
                return Dimensions[2];
            }
            set
            {
                Dimensions[2] = value;
            }
        }

        /// <summary>
        /// Wall thickness: taken off every length before tracing, passed to Widen as the strip
        /// width, and added to r or rw on one face of each bend.
        /// </summary>
        public double t
        {
            get
            {
                return Dimensions[3];
            }
            set
            {
                Dimensions[3] = value;
            }
        }

        /// <summary>
        /// Lip at the end of the upper flange, drawn perpendicular to it and pointing down when sft
        /// is 0.
        /// </summary>
        public double ct
        {
            get
            {
                return Dimensions[4];
            }
            set
            {
                Dimensions[4] = value;
            }
        }

        /// <summary>
        /// Lip at the end of the lower flange, drawn perpendicular to it and pointing up when sfb
        /// is 0.
        /// </summary>
        public double cb
        {
            get
            {
                return Dimensions[5];
            }
            set
            {
                Dimensions[5] = value;
            }
        }

        /// <summary>
        /// Return segment after the upper lip, drawn parallel to the upper flange and heading back
        /// toward the web.
        /// </summary>
        public double cct
        {
            get
            {
                return Dimensions[6];
            }
            set
            {
                Dimensions[6] = value;
            }
        }

        /// <summary>
        /// Return segment after the lower lip, parallel to the lower flange and heading back toward
        /// the web.
        /// </summary>
        public double ccb
        {
            get
            {
                return Dimensions[7];
            }
            set
            {
                Dimensions[7] = value;
            }
        }

        /// <summary>
        /// Angle in radians, since it goes straight into Math.Cos and Math.Sin; it turns the upper
        /// flange, its lip and its return together.
        /// </summary>
        public double sft
        {
            get
            {
                return Dimensions[8];
            }
            set
            {
                Dimensions[8] = value;
            }
        }

        /// <summary>
        /// Angle in radians that turns the lower flange, its lip and its return together.
        /// </summary>
        public double sfb
        {
            get
            {
                return Dimensions[9];
            }
            set
            {
                Dimensions[9] = value;
            }
        }

        /// <summary>
        /// Distance from the top of the web down to the start of the web offset, used as Ht - t.
        /// </summary>
        public double Ht
        {
            get
            {
                return Dimensions[10];
            }
            set
            {
                Dimensions[10] = value;
            }
        }

        /// <summary>
        /// Distance from the bottom of the web up to the end of the web offset, used as Hb - t.
        /// </summary>
        public double Hb
        {
            get
            {
                return Dimensions[11];
            }
            set
            {
                Dimensions[11] = value;
            }
        }

        /// <summary>
        /// Bend radius for the flange and lip corners; one face of each such bend gets r and the
        /// other r + t.
        /// </summary>
        public double r
        {
            get
            {
                return Dimensions[12];
            }
            set
            {
                Dimensions[12] = value;
            }
        }

        /// <summary>
        /// Bend radius for the four web-offset corners; the two faces get rw and rw + t.
        /// </summary>
        public double rw
        {
            get
            {
                return Dimensions[13];
            }
            set
            {
                Dimensions[13] = value;
            }
        }

        /// <summary>
        /// Horizontal depth of the web offset: vertices 5 and 6 sit at X = wd, and unlike the other
        /// lengths it is not reduced by t.
        /// </summary>
        public double wd
        {
            get
            {
                return Dimensions[14];
            }
            set
            {
                Dimensions[14] = value;
            }
        }

        /// <summary>
        /// Angle of the inclined web-offset segments from the vertical, used through Math.Tan; 0 is
        /// handled as a square step.
        /// </summary>
        public double sfw
        {
            get
            {
                return Dimensions[15];
            }
            set
            {
                Dimensions[15] = value;
            }
        }

        #region SectionGeometry Members

        public override double Area
        {
            get
            {
                // The polygon is rebuilt on each read, so the area always matches the current
                // dimensions.
                Polygon2D op = this.GetOutlinePolygon2D();
                return op.Area;
            }
        }

        public override double OuterPerimeter
        {
            get
            {
                Polygon2D op = this.GetOutlinePolygon2D();
                return op.Perimeter;
            }
        }

        public override double ConvexHullPerimeter
        {
            get
            {
                Polygon2D op = this.GetOutlinePolygon2D();

                // Cuts the outline down to eight vertices before measuring. The fillets at 17 and
                // 20 go first. Then vertices 19, 18 and 13 to 0 are removed, which leaves 17 and
                // 20 joined by a straight edge.
                op.RemoveVertexModifier(17);
                op.RemoveVertexModifier(20);
                // Both loops run from high to low index so that each removal leaves the indices
                // still to be removed unchanged; running upward would shift them and delete the
                // wrong vertices.
                for (int i = 19; i >= 18; i--) op.RemoveAt(i);
                for (int i = 13; i >= 0; i--) op.RemoveAt(i);
                // After the removals, the former vertices 14 and 23 are now 0 and 7, and their
                // fillets are dropped as well.
                op.RemoveVertexModifier(0);
                op.RemoveVertexModifier(7);

                return op.Perimeter;
            }
        }

        /// <summary>
        /// Copies each vertex position of a freshly built outline into new Vertex objects, in
        /// polygon order, so editing the returned list does not affect the section.
        /// </summary>
        public override List<Vertex> OutlineVertices(int OutlineIndex = 0)
        {
            Polygon2D op = this.GetOutlinePolygon2D();

            double x, y;
            List<Vertex> vs = new List<Vertex>();
            for (int i = 0; i < op.VerticesCount; i++)
            {
                op.GetVertexLocation(i, out x, out y);
                vs.Add(new Vertex(x, y));
            }
            return vs;
        }

        public Polygon2D GetOutlinePolygon2D()
        {

            double ppBb, ppBt, ppH, ppHb, ppHt, ppct, ppcb, ppcct, ppccb, ppsft, ppsfb, ppt, ppr, pprw, ppsfw, ppwd;
            Polygon2D op = new Polygon2D();
            PolyLine2D pl = new PolyLine2D();

            // Each length is reduced by t and floored at 0, so a dimension smaller than t
            // collapses its segment to a point instead of reversing its direction.
            ppBb = Math.Max(Bb - t, 0);
            ppBt = Math.Max(Bt - t, 0);
            ppH = Math.Max(H - t, 0);
            ppHb = Math.Max(Hb - t, 0);
            ppHt = Math.Max(Ht - t, 0);
            ppct = Math.Max(ct - t, 0);
            ppcb = Math.Max(cb - t, 0);
            ppcct = Math.Max(cct - t, 0);
            ppccb = Math.Max(ccb - t, 0);
            ppsfw = sfw;
            double dzwall;
            // With sfw = 0, Math.Tan returns 0 and the division would be infinite, so the offset
            // is set to 0, which gives square steps. Example: wd = 20 and sfw = π/4 give dzwall =
            // 20.
            if (ppsfw == 0) dzwall = 0;
            else dzwall = wd / Math.Tan(ppsfw);
            double cos_sft = Math.Cos(sft);
            double sin_sft = Math.Sin(sft);
            double cos_sfb = Math.Cos(sfb);
            double sin_sfb = Math.Sin(sfb);
            // For the upper end, ty feeds X and tx feeds Y. The flange direction is (cos sft, sin
            // sft), the lip direction (sin sft, -cos sft) is perpendicular to it, and the return
            // runs along -(cos sft, sin sft).
            double ty = ppBt * cos_sft;
            double tx = ppBt * sin_sft;
            double ctx = ppct * sin_sft;
            double cty = ppct * cos_sft;
            double ctcx = ppcct * cos_sft;
            double ctcy = ppcct * sin_sft;
            // For the lower end, the flange direction is (cos sfb, -sin sfb), the lip (sin sfb,
            // cos sfb) and the return (-cos sfb, sin sfb), which mirrors the upper end about the X
            // axis.
            double ly = ppBb * cos_sfb;
            double lx = ppBb * sin_sfb;
            double clx = ppcb * sin_sfb;
            double cly = ppcb * cos_sfb;
            double ctccx = ppccb * cos_sfb;
            double ctccy = ppccb * sin_sfb;

            // The trace starts at the free end of the upper return (0), runs through the upper
            // flange, down the web and its offset (4 to 7) and along the lower flange, and ends at
            // the lower return (11). Example: t = 2, Bt = 60, ct = 15, cct = 5 and sft = 0 give
            // vertex 2 = (58, 0), vertex 1 = (58, -13) and vertex 0 = (55, -13).
            pl.AddVertex(new Vector2() { X = ty + ctx - ctcx, Y = tx - cty - ctcy });   // 0
            pl.AddVertex(new Vector2() { X = ty + ctx, Y = tx - cty });
            pl.AddVertex(new Vector2() { X = ty, Y = tx });
            pl.AddVertex(new Vector2() { X = 0, Y = 0 });
            pl.AddVertex(new Vector2() { X = 0, Y = -ppHt });
            pl.AddVertex(new Vector2() { X = wd, Y = -ppHt - dzwall });
            pl.AddVertex(new Vector2() { X = wd, Y = -ppH + ppHb + dzwall });
            pl.AddVertex(new Vector2() { X = 0, Y = -ppH + ppHb });
            pl.AddVertex(new Vector2() { X = 0, Y = -ppH });
            pl.AddVertex(new Vector2() { X = ly, Y = -ppH - lx });    // 9
            pl.AddVertex(new Vector2() { X = ly + clx, Y = -ppH - lx + cly });         // 10
            pl.AddVertex(new Vector2() { X = ly + clx - ctccx, Y = -ppH - lx + cly + ctccy });     // 11

            // The fillet calls below address indices 2 to 23 of the widened polygon, so they
            // depend on Widen returning 24 vertices in this order.
            op = SectionGeometry.Widen(pl, t);
            // Bends get r or rw on one face and r + t or rw + t on the other, so the two arcs of a
            // bend differ by the wall thickness; vertices 0, 1, 12 and 13 stay sharp.
            ppr = Math.Max(r + t, 0);
            pprw = Math.Max(rw + t, 0);

            op.SetFilletedVertex(22, ppr, 4);
            op.SetFilletedVertex(21, ppr, 4);
            op.SetFilletedVertex(20, pprw, 4);
            op.SetFilletedVertex(19, rw, 4);
            op.SetFilletedVertex(18, rw, 4);
            op.SetFilletedVertex(17, pprw, 4);
            op.SetFilletedVertex(16, ppr, 4);
            op.SetFilletedVertex(15, ppr, 4);
            op.SetFilletedVertex(14, ppr, 4);
            op.SetFilletedVertex(11, r, 4);
            op.SetFilletedVertex(10, r, 4);
            op.SetFilletedVertex(9, r, 4);
            op.SetFilletedVertex(8, rw, 4);
            op.SetFilletedVertex(7, pprw, 4);
            op.SetFilletedVertex(6, pprw, 4);
            op.SetFilletedVertex(5, rw, 4);
            op.SetFilletedVertex(4, r, 4);
            op.SetFilletedVertex(3, r, 4);
            op.SetFilletedVertex(2, r, 4);
            op.SetFilletedVertex(23, ppr, 4);

            return op;

        }

        /// <summary>
        /// No outline of this section is a hole, whatever index is passed.
        /// </summary>
        public override bool IsHole(int OutlineIndex)
        {
            return false;
        }

        public override int NumberOfOutlines
        {
            get
            {
                return GetSectionInfo(Type).Outlines;
            }
        }


        /// <summary>
        /// Multiplies the thirteen length values in place. sft, sfb and sfw are angles and stay
        /// unchanged, so the section keeps its shape at the new size.
        /// </summary>
        public override void Scale(double value)
        {
            H *= value;
            Hb *= value;
            Ht *= value;
            Bb *= value;
            Bt *= value;
            wd *= value;
            t *= value;
            r *= value;
            rw *= value;
            cb *= value;
            ct *= value;
            ccb *= value;
            cct *= value;
        }

        #endregion SectionGeometry Members
    }
}
