/*
 * Computes geometric section properties of plane triangles: area, centroid, first moments about a
 * horizontal or vertical reference line, second moments and the product of inertia about a given
 * point, and the area or absolute first moment lying on each side of an axis. Every method is
 * static and keeps no state, so results come only from the arguments and return through return
 * values or ref outputs. Most methods call CalculSurfaceTriangleAvec3Points2D for areas and
 * GetTriangleCenter for centroids. CalculateIxyTriangle also builds trapezoids and finds their
 * centroids with CalculateQuadrilateralCenter, and it orders vertices with
 * PointTriangleDansSensHorlogique, which relies on the two angle helpers at the end. Several
 * methods take a Center argument and use it as given without checking it against the vertices.
 */
using System;
using System.Runtime.CompilerServices;

namespace Galretia.Units
{
    /// <summary>
    /// Holds no fields, so calls from any thread only share the arguments they are given.
    /// </summary>
    public sealed class SectionTools
    {
        /// <summary>
        /// Returns the centroid as the plain mean of the three vertices; for (0,0), (4,0), (1,3)
        /// that gives (5/3, 1).
        /// </summary>
        public static doublexy GetTriangleCenter(doublexy P1, doublexy P2, doublexy P3)
        {
            doublexy result;
            unchecked
            {
                result.x = (P1.x + P2.x + P3.x) / 3.0;
                result.y = (P1.y + P2.y + P3.y) / 3.0;
            }
            return result;
        }

        /// <summary>
        /// Returns the signed first moment about the line y = RefY: the unsigned area times the
        /// offset of Center.y from RefY. The sign comes only from that offset. For the triangle
        /// (0,0), (4,0), (1,3) with area 6, Center.y = 1 and RefY = 3, the result is 6 × (1 − 3) =
        /// −12.
        /// </summary>
        public static double CalculateStaticMomentXTriangle(doublexy P1, doublexy P2, doublexy P3, doublexy Center, double RefY)
        {
            double surface = CalculSurfaceTriangleAvec3Points2D(P1.x, P1.y, P2.x, P2.y, P3.x, P3.y);
            double result;
            unchecked
            {
                result = surface * (Center.y - RefY);
            }
            return result;
        }

        /// <summary>
        /// Does the same as CalculateStaticMomentXTriangle for the vertical line x = RefX, using
        /// Center.x, so a triangle left of the line gives a negative value.
        /// </summary>
        public static double CalculateStaticMomentITriangle(doublexy P1, doublexy P2, doublexy P3, doublexy Center, double RefX)
        {
            double surface = CalculSurfaceTriangleAvec3Points2D(P1.x, P1.y, P2.x, P2.y, P3.x, P3.y);
            double result;
            unchecked
            {
                result = surface * (Center.x - RefX);
            }
            return result;
        }

        /// <summary>
        /// Returns the second moment about the line y = RefY by the parallel-axis rule: a
        /// centroidal term width·sqr3(height)/36 plus the area width·height/2 times the squared
        /// distance from the centroid to RefY. That rule needs a horizontal base, so the three edge
        /// cases below handle a triangle that already has one, and the last branch cuts any other
        /// triangle into two triangles that do.
        /// </summary>
        public static double CalculateIxTriangle(doublexy P1, doublexy P2, doublexy P3, doublexy Center, double RefY)
        {
            double result = 0.0;
            // Edge P1–P2 is horizontal, so its length is the base and P3's vertical distance from
            // it is the height. The offset comes from the caller's Center, so that must be this
            // triangle's centroid for the sum to be right.
            if (GeneralTools.CompareReal(P1.y, P2.y, 1E-05))
            {
                double width;
                double height;
                unchecked
                {
                    width = Math.Abs(P2.x - P1.x);
                    height = Math.Abs(P3.y - P1.y);
                }
                double IxTriangle1 = width * MathTools.sqr3(height) / 36.0 + width * height / 2.0 * ((Center.y - RefY) * (Center.y - RefY));
                unchecked
                {
                    result = IxTriangle1;
                }
            }
            else
            {
                // Edge P1–P3 is horizontal, with P2 as the apex. This branch returns at once,
                // while the other two branches fall through to the shared return.
                if (GeneralTools.CompareReal(P1.y, P3.y, 1E-05))
                {
                    double width;
                    double height;
                    unchecked
                    {
                        width = Math.Abs(P3.x - P1.x);
                        height = Math.Abs(P2.y - P1.y);
                    }
                    double IxTriangle = width * MathTools.sqr3(height) / 36.0 + width * height / 2.0 * ((Center.y - RefY) * (Center.y - RefY));
                    unchecked
                    {
                        result = IxTriangle;
                    }
                    return result;
                }
                // Edge P2–P3 is horizontal, with P1 as the apex.
                if (GeneralTools.CompareReal(P2.y, P3.y, 1E-05))
                {
                    double width;
                    double height;
                    unchecked
                    {
                        width = Math.Abs(P3.x - P2.x);
                        height = Math.Abs(P1.y - P2.y);
                    }
                    double IxTriangle = width * MathTools.sqr3(height) / 36.0 + width * height / 2.0 * ((Center.y - RefY) * (Center.y - RefY));
                    unchecked
                    {
                        result = IxTriangle;
                    }
                }
                else
                {
                    // No edge is horizontal. The vertices are sorted by y so that A is the lowest,
                    // A1 the highest and C the middle one. For P1 = (0,0), P2 = (2,1), P3 = (0,2),
                    // P1 is lowest and P2 is not highest, so A = P1, C = P2 and A1 = P3.
                    doublexy A;
                    doublexy A1;
                    doublexy C;
                    if (P1.y < P2.y && P1.y < P3.y)
                    {
                        A = P1;
                        if (P2.y > P1.y && P2.y > P3.y)
                        {
                            A1 = P2;
                            C = P3;
                        }
                        else
                        {
                            C = P2;
                            A1 = P3;
                        }
                    }
                    else
                    {
                        if (P1.y > P2.y && P1.y > P3.y)
                        {
                            A1 = P1;
                            if (P2.y < P1.y && P2.y < P3.y)
                            {
                                A = P2;
                                C = P3;
                            }
                            else
                            {
                                C = P2;
                                A = P3;
                            }
                        }
                        else
                        {
                            C = P1;
                            if (P2.y < P3.y)
                            {
                                A = P2;
                                A1 = P3;
                            }
                            else
                            {
                                A1 = P2;
                                A = P3;
                            }
                        }
                    }

                    // B is the point on the long edge A–A1 at C's height, so C–B is a horizontal
                    // cut that splits the triangle into an upper piece (C, B, A1) and a lower
                    // piece (C, B, A). The divisor A1.y − A.y is the full height span, which
                    // cannot be zero here because every equal-y case has already been handled. In
                    // the example, B = (0 + 1/2 × 0, 1) = (0, 1) and the cut has width 2.
                    doublexy B;
                    unchecked
                    {
                        B.y = C.y;
                        B.x = A.x + (C.y - A.y) / (A1.y - A.y) * (A1.x - A.x);
                    }
                    // In this branch each piece's own centroid is used, and the Center argument is
                    // not read.
                    doublexy center = GetTriangleCenter(C, B, A1);
                    double width;
                    double height;
                    unchecked
                    {
                        width = Math.Abs(C.x - B.x);
                        height = Math.Abs(A1.y - C.y);
                    }
                    // result is still 0 here, so this is only the upper piece's own centroidal
                    // term plus its transfer term.
                    double IxTriangle1 = result + MathTools.sqr3(height) * width / 36.0 + (center.y - RefY) * (center.y - RefY) * (width * height / 2.0);
                    // The lower piece shares the same cut width, so only its height and centroid
                    // change before its term is added.
                    center = GetTriangleCenter(C, B, A);
                    unchecked
                    {
                        height = Math.Abs(A.y - C.y);
                    }
                    double Ixtriangle2 = IxTriangle1 + MathTools.sqr3(height) * width / 36.0 + (center.y - RefY) * (center.y - RefY) * (width * height / 2.0);
                    unchecked
                    {
                        result = Ixtriangle2;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Mirrors CalculateIxTriangle with x and y swapped: it returns the second moment about the
        /// vertical line x = RefX. Here width is measured along y and height along x, so the
        /// centroidal term is width·sqr3(height)/36 and the transfer term uses the x offset from
        /// RefX.
        /// </summary>
        public static double CalculateIyTriangle(doublexy P1, doublexy P2, doublexy P3, doublexy Center, double RefX)
        {
            double result = 0.0;
            // Edge P1–P2 is vertical, with P3 as the apex across from it, and the caller's Center
            // supplies the x offset.
            if (GeneralTools.CompareReal(P1.x, P2.x, 1E-05))
            {
                double width;
                double height;
                unchecked
                {
                    width = Math.Abs(P2.y - P1.y);
                    height = Math.Abs(P3.x - P1.x);
                }
                double IyTriangle1 = width * MathTools.sqr3(height) / 36.0 + width * height / 2.0 * ((Center.x - RefX) * (Center.x - RefX));
                unchecked
                {
                    result = IyTriangle1;
                }
            }
            else
            {
                // Edge P1–P3 is vertical. As in the Ix version, this branch is the only one that
                // returns early.
                if (GeneralTools.CompareReal(P1.x, P3.x, 1E-05))
                {
                    double width;
                    double height;
                    unchecked
                    {
                        width = Math.Abs(P3.y - P1.y);
                        height = Math.Abs(P2.x - P1.x);
                    }
                    double IyTriangle = width * MathTools.sqr3(height) / 36.0 + width * height / 2.0 * ((Center.x - RefX) * (Center.x - RefX));
                    unchecked
                    {
                        result = IyTriangle;
                    }
                    return result;
                }
                // Edge P2–P3 is vertical, with P1 as the apex.
                if (GeneralTools.CompareReal(P2.x, P3.x, 1E-05))
                {
                    double width;
                    double height;
                    unchecked
                    {
                        width = Math.Abs(P3.y - P2.y);
                        height = Math.Abs(P1.x - P2.x);
                    }
                    double IyTriangle = width * MathTools.sqr3(height) / 36.0 + width * height / 2.0 * ((Center.x - RefX) * (Center.x - RefX));
                    unchecked
                    {
                        result = IyTriangle;
                    }
                }
                else
                {
                    // No edge is vertical. The vertices are sorted by x, so A is the leftmost, A1
                    // the rightmost and C the one in between.
                    doublexy A;
                    doublexy A1;
                    doublexy C;
                    if (P1.x < P2.x && P1.x < P3.x)
                    {
                        A = P1;
                        if (P2.x > P1.x && P2.x > P3.x)
                        {
                            A1 = P2;
                            C = P3;
                        }
                        else
                        {
                            C = P2;
                            A1 = P3;
                        }
                    }
                    else
                    {
                        if (P1.x > P2.x && P1.x > P3.x)
                        {
                            A1 = P1;
                            if (P2.x < P1.x && P2.x < P3.x)
                            {
                                A = P2;
                                C = P3;
                            }
                            else
                            {
                                C = P2;
                                A = P3;
                            }
                        }
                        else
                        {
                            C = P1;
                            if (P2.x < P3.x)
                            {
                                A = P2;
                                A1 = P3;
                            }
                            else
                            {
                                A1 = P2;
                                A = P3;
                            }
                        }
                    }

                    // B is the point on A–A1 at C's x, which gives a vertical cut C–B. That cut
                    // splits the triangle into a right piece toward A1 and a left piece toward A,
                    // and each piece then has a vertical base.
                    doublexy B;
                    unchecked
                    {
                        B.x = C.x;
                        B.y = A.y + (C.x - A.x) / (A1.x - A.x) * (A1.y - A.y);
                    }
                    doublexy center = GetTriangleCenter(C, B, A1);
                    double width;
                    double height;
                    unchecked
                    {
                        width = Math.Abs(C.y - B.y);
                        height = Math.Abs(A1.x - C.x);
                    }
                    double IyTriangle1 = result + MathTools.sqr3(height) * width / 36.0 + (center.x - RefX) * (center.x - RefX) * (width * height / 2.0);
                    center = GetTriangleCenter(C, B, A);
                    unchecked
                    {
                        height = Math.Abs(A.x - C.x);
                    }
                    double IyTriangle2 = IyTriangle1 + MathTools.sqr3(height) * width / 36.0 + (center.x - RefX) * (center.x - RefX) * (width * height / 2.0);
                    unchecked
                    {
                        result = IyTriangle2;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Returns the centroid of the quadrilateral 1-2-3-4. It splits the shape along the 1–3
        /// diagonal into triangles (1,2,3) and (1,3,4) and averages their centroids weighted by
        /// their unsigned areas. For the vertical-sided trapezoids that CalculateIxyTriangle passes
        /// in, that diagonal lies inside the shape. Callers check that the total area is not zero
        /// before calling, because the weights divide by surface1 + surface2.
        /// </summary>
        internal static doublexy CalculateQuadrilateralCenter(double X1, double Y1, double X2, double Y2, double X3, double Y3, double X4, double Y4)
        {
            double surface1 = CalculSurfaceTriangleAvec3Points2D(X1, Y1, X2, Y2, X3, Y3);
            double surface2 = CalculSurfaceTriangleAvec3Points2D(X1, Y1, X3, Y3, X4, Y4);
            double center1X;
            unchecked
            {
                center1X = (X1 + X2 + X3) / 3.0;
            }
            double center1Y;
            unchecked
            {
                center1Y = (Y1 + Y2 + Y3) / 3.0;
            }
            double center2X;
            double center2Y;
            unchecked
            {
                center2X = (X1 + X3 + X4) / 3.0;
                center2Y = (Y1 + Y3 + Y4) / 3.0;
            }
            double centerX;
            unchecked
            {
                centerX = center1X * surface1 / (surface1 + surface2) + center2X * surface2 / (surface1 + surface2);
            }
            double centerY;
            unchecked
            {
                centerY = center1Y * surface1 / (surface1 + surface2) + center2Y * surface2 / (surface1 + surface2);
            }
            doublexy result;
            unchecked
            {
                result.x = centerX;
                result.y = centerY;
            }
            return result;
        }

        /// <summary>
        /// Returns the product of inertia of the triangle about axes through Center. It treats each
        /// edge as the top of a trapezoid that reaches down to y = 0, and finds each trapezoid's
        /// product of inertia about Center. Trapezoids under edges that run left to right are added
        /// and the others are subtracted, so the parts outside the triangle cancel.
        /// </summary>
        public static double CalculateIxyTriangle(doublexy P1, doublexy P2, doublexy P3, doublexy Center)
        {
            doublexy A;
            doublexy B;
            doublexy C;
            // The vertices are put in clockwise order with y up, so that the edges running left to
            // right are the upper ones. Those then get the plus sign in the final sum and the area
            // comes out positive.
            if (PointTriangleDansSensHorlogique(P1, P2, P3))
            {
                A = P1;
                B = P2;
                C = P3;
            }
            else
            {
                A = P1;
                B = P3;
                C = P2;
            }

            // The smallest x and y are found so everything can be moved into the first quadrant.
            // That keeps every trapezoid above y = 0 with heights of zero or more. Center is moved
            // by the same amounts, so its offsets from the vertices, and therefore the result, do
            // not change.
            double Xmin = P1.x;
            Xmin = Borland.Vcl.Units.Math.Min(Xmin, P2.x);
            Xmin = Borland.Vcl.Units.Math.Min(Xmin, P3.x);
            doublexy E = default(doublexy), F = default(doublexy), G = default(doublexy);
            double ymin = P1.y;
            ymin = Borland.Vcl.Units.Math.Min(ymin, P2.y);
            ymin = Borland.Vcl.Units.Math.Min(ymin, P3.y);
            if (Xmin < 0.0)
            {
                unchecked
                {
                    A.x = A.x - Xmin;
                    B.x = B.x - Xmin;
                    C.x = C.x - Xmin;
                    Center.x = Center.x - Xmin;
                }
            }
            if (ymin < 0.0)
            {
                unchecked
                {
                    A.y = A.y - ymin;
                    B.y = B.y - ymin;
                    C.y = C.y - ymin;
                    Center.y = Center.y - ymin;
                }
            }

            double height1;
            double height2;
            double width;
            double startX1;
            double surface1;
            // The trapezoid under edge A–B spans from the smaller x to the larger one. height1 is
            // the edge's y at the left end and height2 its y at the right end, and surface1 is the
            // trapezoid's area.
            if (A.x < B.x)
            {
                startX1 = A.x;
                height1 = A.y;
                height2 = B.y;
                unchecked
                {
                    width = B.x - A.x;
                    surface1 = (height1 + height2) / 2.0 * width;
                }
                // A vertical edge gives zero width and zero area. In that case E keeps its default
                // value, but every term that uses it is multiplied by surface1 or width, so the
                // trapezoid adds nothing.
                if (!GeneralTools.CompareReal(surface1, 0.0, 1E-05))
                {
                    E = CalculateQuadrilateralCenter(A.x, 0.0, A.x, A.y, B.x, B.y, B.x, 0.0);
                }
            }
            else
            {
                startX1 = B.x;
                height1 = B.y;
                height2 = A.y;
                unchecked
                {
                    width = A.x - B.x;
                    surface1 = (height1 + height2) / 2.0 * width;
                }
                if (!GeneralTools.CompareReal(surface1, 0.0, 1E-05))
                {
                    E = CalculateQuadrilateralCenter(B.x, 0.0, B.x, B.y, A.x, A.y, A.x, 0.0);
                }
            }
            double Ixtriangle;
            unchecked
            {
                // Gives the trapezoid's product of inertia about the corner (startX1, 0), which is
                // the integral of x·h(x)²/2 over the width for the straight top h(x) = height1 +
                // (height2 − height1)·x/width. That integral works out to width²·(height1²/4 +
                // (height2 − height1)²/8 + height1·(height2 − height1)/3).
                Ixtriangle = width * width * (height1 * height1 / 4.0 + (height2 - height1) * (height2 - height1) / 8.0 + height1 * (height2 - height1) / 3.0);
                // The parallel-axis rule moves the result from the corner to the trapezoid's
                // centroid E. E's offsets from the corner are E.x − startX1 and E.y − 0.
                Ixtriangle -= surface1 * (E.x - startX1) * E.y;
                // The parallel-axis rule then moves it from E to Center, so all three trapezoid
                // terms refer to the same axes before they are combined.
                Ixtriangle += surface1 * (Center.x - E.x) * (Center.y - E.y);
            }

            // The same trapezoid steps are repeated for edge B–C, and the width and height
            // variables are reused.
            double startX2;
            double surface2;
            if (B.x < C.x)
            {
                startX2 = B.x;
                height1 = B.y;
                height2 = C.y;
                unchecked
                {
                    width = C.x - B.x;
                    surface2 = (height1 + height2) / 2.0 * width;
                }
                if (!GeneralTools.CompareReal(surface2, 0.0, 1E-05))
                {
                    F = CalculateQuadrilateralCenter(B.x, 0.0, B.x, B.y, C.x, C.y, C.x, 0.0);
                }
            }
            else
            {
                startX2 = C.x;
                height1 = C.y;
                height2 = B.y;
                unchecked
                {
                    width = B.x - C.x;
                    surface2 = (height1 + height2) / 2.0 * width;
                }
                if (!GeneralTools.CompareReal(surface2, 0.0, 1E-05))
                {
                    F = CalculateQuadrilateralCenter(C.x, 0.0, C.x, C.y, B.x, B.y, B.x, 0.0);
                }
            }
            double Ixtriangle2;
            unchecked
            {
                Ixtriangle2 = width * width * (height1 * height1 / 4.0 + (height2 - height1) * (height2 - height1) / 8.0 + height1 * (height2 - height1) / 3.0);
                Ixtriangle2 -= surface2 * (F.x - startX2) * F.y;
                Ixtriangle2 += surface2 * (Center.x - F.x) * (Center.y - F.y);
            }

            // The same steps are repeated for the closing edge C–A.
            double startX3;
            double surface3;
            if (C.x < A.x)
            {
                startX3 = C.x;
                height1 = C.y;
                height2 = A.y;
                unchecked
                {
                    width = A.x - C.x;
                    surface3 = (height1 + height2) / 2.0 * width;
                }
                if (!GeneralTools.CompareReal(surface3, 0.0, 1E-05))
                {
                    G = CalculateQuadrilateralCenter(C.x, 0.0, C.x, C.y, A.x, A.y, A.x, 0.0);
                }
            }
            else
            {
                startX3 = A.x;
                height1 = A.y;
                height2 = C.y;
                unchecked
                {
                    width = C.x - A.x;
                    surface3 = (height1 + height2) / 2.0 * width;
                }
                if (!GeneralTools.CompareReal(surface3, 0.0, 1E-05))
                {
                    G = CalculateQuadrilateralCenter(A.x, 0.0, A.x, A.y, C.x, C.y, C.x, 0.0);
                }
            }
            double Ixtriangle3;
            unchecked
            {
                Ixtriangle3 = width * width * (height1 * height1 / 4.0 + (height2 - height1) * (height2 - height1) / 8.0 + height1 * (height2 - height1) / 3.0);
                Ixtriangle3 -= surface3 * (G.x - startX3) * G.y;
                Ixtriangle3 += surface3 * (Center.x - G.x) * (Center.y - G.y);
            }

            // Applies the same x comparisons as when the trapezoids were built, so upper edges add
            // and lower edges subtract. For (0,0), (0,1), (1,0) with Center (1/3, 1/3), only edge
            // B–C has width: its corner term is 1/8 + 1/4 − 1/3 = 1/24, its centroid is (1/3,
            // 1/3), and 1/24 − 0.5 × 1/9 gives −1/72. The two other edges give 0, so the result is
            // −1/72.
            double result;
            unchecked
            {
                result = 0.0;
                if (A.x < B.x)
                {
                    result += Ixtriangle;
                }
                else
                {
                    result -= Ixtriangle;
                }
                if (B.x < C.x)
                {
                    result += Ixtriangle2;
                }
                else
                {
                    result -= Ixtriangle2;
                }
                if (C.x < A.x)
                {
                    result += Ixtriangle3;
                }
                else
                {
                    result -= Ixtriangle3;
                }
            }
            return result;
        }

        /// <summary>
        /// Returns the absolute first moment about the line y = RefY, which is the sum over the
        /// triangle of |y − RefY| times area. Area on either side of the line counts as positive,
        /// so the result is not the signed moment that CalculateStaticMomentXTriangle gives.
        /// </summary>
        public static double CalculateDoubleStaticMomentXTriangle(doublexy P1, doublexy P2, doublexy P3, double RefY)
        {
            double ChargingSurface = 0.0;
            // The triangle counts as lying on one side of the line when no vertex is more than
            // 1E-05 across it. A vertex within that band passes either test, so a triangle
            // touching the line from above or below is handled whole.
            if (((P1.y > (RefY - 1E-05)) && (P2.y > (RefY - 1E-05)) && (P3.y > (RefY - 1E-05))) ||
                (P1.y < RefY + 1E-05 && P2.y < RefY + 1E-05 && P3.y < RefY + 1E-05))
            {
                // height is the centroid's y, so the product below is the triangle's unsigned
                // distance from the axis times its area.
                double height = (P1.y + P2.y + P3.y) / 3.0;
                double surface = CalculSurfaceTriangleAvec3Points2D(P1.x, P1.y, P2.x, P2.y, P3.x, P3.y);
                unchecked
                {
                    ChargingSurface = Math.Abs(height - RefY) * surface;
                }
            }
            else
            {
                // The triangle crosses the axis, so it is cut into four triangles by one point on
                // each edge: p on P1–P2, p_ on P2–P3 and p__ on P3–P1. Each piece then lies
                // entirely on one side, and the centroid offset times the area gives its exact
                // absolute moment.
                double A = 0.0, B = 0.0, C = 0.0, D = 0.0;
                doublexy p = default(doublexy);
                // The edge crosses the axis strictly, so p is where it cuts y = RefY. Otherwise
                // an end lying on the axis is used, else the midpoint, so no piece straddles it.
                if (P1.y < RefY - 1E-05 && P2.y > RefY + 1E-05 || P2.y < RefY - 1E-05 && P1.y > RefY + 1E-05)
                {
                    p.y = RefY;
                    unchecked
                    {
                        p.x = P1.x + (P2.x - P1.x) * (RefY - P1.y) / (P2.y - P1.y);
                    }
                }
                else
                {
                    unchecked
                    {
                        p.x = (P1.x + P2.x) / 2.0;
                        p.y = (P1.y + P2.y) / 2.0;
                    }
                    if (Math.Abs(P1.y - RefY) <= 1E-05) p = P1;
                    if (Math.Abs(P2.y - RefY) <= 1E-05) p = P2;
                }
                // This picks the split point on P2–P3 by the same rules as p.
                doublexy p_ = default(doublexy);
                if (P2.y < RefY - 1E-05 && P3.y > RefY + 1E-05 || P3.y < RefY - 1E-05 && P2.y > RefY + 1E-05)
                {
                    unchecked
                    {
                        p_.y = RefY;
                        p_.x = P2.x + (P3.x - P2.x) * (RefY - P2.y) / (P3.y - P2.y);
                    }
                }
                else
                {
                    unchecked
                    {
                        p_.x = (P2.x + P3.x) / 2.0;
                        p_.y = (P2.y + P3.y) / 2.0;
                    }
                    if (Math.Abs(P2.y - RefY) <= 1E-05) p_ = P2;
                    if (Math.Abs(P3.y - RefY) <= 1E-05) p_ = P3;
                }
                // This picks the split point on P3–P1 by the same rules. If a vertex lies on the
                // axis, two of the split points become that vertex and some pieces have zero area.
                doublexy p__ = default(doublexy);
                if (P3.y < RefY - 1E-05 && P1.y > RefY + 1E-05 || P1.y < RefY - 1E-05 && P3.y > RefY + 1E-05)
                {
                    unchecked
                    {
                        p__.y = RefY;
                        p__.x = P3.x + (P1.x - P3.x) * (RefY - P3.y) / (P1.y - P3.y);
                    }
                }
                else
                {
                    unchecked
                    {
                        p__.x = (P3.x + P1.x) / 2.0;
                        p__.y = (P3.y + P1.y) / 2.0;
                    }
                    if (Math.Abs(P3.y - RefY) <= 1E-05) p__ = P3;
                    if (Math.Abs(P1.y - RefY) <= 1E-05) p__ = P1;
                }
                // The three corner triangles each keep one original vertex. The proceduralCaller
                // values are the pieces' centroid y coordinates.
                A = CalculSurfaceTriangleAvec3Points2D(P1.x, P1.y, p.x, p.y, p__.x, p__.y);
                double proceduralCaller = (P1.y + p.y + p__.y) / 3.0;
                B = CalculSurfaceTriangleAvec3Points2D(P2.x, P2.y, p_.x, p_.y, p.x, p.y);
                double proceduralCaller2 = (P2.y + p_.y + p.y) / 3.0;
                C = CalculSurfaceTriangleAvec3Points2D(P3.x, P3.y, p__.x, p__.y, p_.x, p_.y);
                double proceduralCaller3 = (P3.y + p__.y + p_.y) / 3.0;
                // D is the middle triangle formed by the three split points.
                D = CalculSurfaceTriangleAvec3Points2D(p.x, p.y, p_.x, p_.y, p__.x, p__.y);
                double proceduralCaller4 = (p.y + p_.y + p__.y) / 3.0;
                unchecked
                {
                    // For P1 = (0,−1), P2 = (2,1), P3 = (0,1) and RefY = 0: p = (1,0), p_ = (1,1)
                    // and p__ = (0,0). All four pieces have area 0.5, and their centroid offsets
                    // are 1/3, 2/3, 2/3 and 1/3, so the total is 1/6 + 1/3 + 1/3 + 1/6 = 1.
                    ChargingSurface = Math.Abs(proceduralCaller - RefY) * A + Math.Abs(proceduralCaller2 - RefY) * B + Math.Abs(proceduralCaller3 - RefY) * C + Math.Abs(proceduralCaller4 - RefY) * D;
                }
            }

            return ChargingSurface;
        }

        /// <summary>
        /// Mirrors CalculateDoubleStaticMomentXTriangle for the vertical line x = RefX. It uses x
        /// coordinates for the side tests and centroids, and solves for y where an edge crosses the
        /// line.
        /// </summary>
        public static double CalculateDoubleStaticMomentYTriangle(doublexy P1, doublexy P2, doublexy P3, double RefX)
        {
            double ChargingSurface = 0.0;
            if (((P1.x > (RefX - 1E-05)) && (P2.x > (RefX - 1E-05)) && (P3.x > (RefX - 1E-05))) ||
                (P1.x < RefX + 1E-05 && P2.x < RefX + 1E-05 && P3.x < RefX + 1E-05))
            {
                double height = (P1.x + P2.x + P3.x) / 3.0;
                double surface = CalculSurfaceTriangleAvec3Points2D(P1.x, P1.y, P2.x, P2.y, P3.x, P3.y);
                unchecked
                {
                    ChargingSurface = Math.Abs(height - RefX) * surface;
                }
            }
            else
            {
                double A = 0.0, B = 0.0, C = 0.0, D = 0.0;
                doublexy p = default(doublexy);
                // Only an edge that strictly crosses x = RefX gets an interpolated point. Any
                // other edge uses its midpoint, or an end lying on the line, so no piece straddles
                // it.
                if (P1.x < RefX - 1E-05 && P2.x > RefX + 1E-05 || P2.x < RefX - 1E-05 && P1.x > RefX + 1E-05)
                {
                    p.x = RefX;
                    unchecked
                    {
                        p.y = P1.y + (P2.y - P1.y) * (RefX - P1.x) / (P2.x - P1.x);
                    }
                }
                else
                {
                    unchecked
                    {
                        p.x = (P1.x + P2.x) / 2.0;
                        p.y = (P1.y + P2.y) / 2.0;
                    }
                    if (Math.Abs(P1.x - RefX) <= 1E-05) p = P1;
                    if (Math.Abs(P2.x - RefX) <= 1E-05) p = P2;
                }
                doublexy p_ = default(doublexy);
                if (P2.x < RefX - 1E-05 && P3.x > RefX + 1E-05 || P3.x < RefX - 1E-05 && P2.x > RefX + 1E-05)
                {
                    unchecked
                    {
                        p_.x = RefX;
                        p_.y = P2.y + (P3.y - P2.y) * (RefX - P2.x) / (P3.x - P2.x);
                    }
                }
                else
                {
                    unchecked
                    {
                        p_.x = (P2.x + P3.x) / 2.0;
                        p_.y = (P2.y + P3.y) / 2.0;
                    }
                    if (Math.Abs(P2.x - RefX) <= 1E-05) p_ = P2;
                    if (Math.Abs(P3.x - RefX) <= 1E-05) p_ = P3;
                }
                doublexy p__ = default(doublexy);
                if (P3.x < RefX - 1E-05 && P1.x > RefX + 1E-05 || P1.x < RefX - 1E-05 && P3.x > RefX + 1E-05)
                {
                    unchecked
                    {
                        p__.x = RefX;
                        p__.y = P3.y + (P1.y - P3.y) * (RefX - P3.x) / (P1.x - P3.x);
                    }
                }
                else
                {
                    unchecked
                    {
                        p__.x = (P3.x + P1.x) / 2.0;
                        p__.y = (P3.y + P1.y) / 2.0;
                    }
                    if (Math.Abs(P3.x - RefX) <= 1E-05) p__ = P3;
                    if (Math.Abs(P1.x - RefX) <= 1E-05) p__ = P1;
                }
                // The proceduralCaller values here are the pieces' centroid x coordinates, and
                // their distances from RefX weight the piece areas.
                A = CalculSurfaceTriangleAvec3Points2D(P1.x, P1.y, p.x, p.y, p__.x, p__.y);
                double proceduralCaller = (P1.x + p.x + p__.x) / 3.0;
                B = CalculSurfaceTriangleAvec3Points2D(P2.x, P2.y, p_.x, p_.y, p.x, p.y);
                double proceduralCaller2 = (P2.x + p_.x + p.x) / 3.0;
                C = CalculSurfaceTriangleAvec3Points2D(P3.x, P3.y, p__.x, p__.y, p_.x, p_.y);
                double proceduralCaller3 = (P3.x + p__.x + p_.x) / 3.0;
                D = CalculSurfaceTriangleAvec3Points2D(p.x, p.y, p_.x, p_.y, p__.x, p__.y);
                double proceduralCaller4 = (p.x + p_.x + p__.x) / 3.0;
                unchecked
                {
                    ChargingSurface = Math.Abs(proceduralCaller - RefX) * A + Math.Abs(proceduralCaller2 - RefX) * B + Math.Abs(proceduralCaller3 - RefX) * C + Math.Abs(proceduralCaller4 - RefX) * D;
                }
            }

            return ChargingSurface;
        }


        /// <summary>
        /// Splits the triangle's area into the parts above and below the line y = RefY. It writes
        /// both ref outputs, and for a crossing triangle it uses the same four-piece cut as
        /// CalculateDoubleStaticMomentXTriangle.
        /// </summary>
        public static void CalculateSurfaceComparedToAnHorizontalAxisforATriangle(doublexy P1, doublexy P2, doublexy P3, double RefY, ref double UpperSurface, ref double LowerSurface)
        {
            // Both outputs are reset first, so values the caller passes in are overwritten, not
            // added to.
            UpperSurface = 0.0;
            LowerSurface = 0.0;
            // The upper test runs first, so a triangle whose vertices all lie within 1E-05 of the
            // axis has its whole area put in UpperSurface.
            if (P1.y > RefY - 1E-05 && P2.y > RefY - 1E-05 && P3.y > RefY - 1E-05)
            {
                UpperSurface = CalculSurfaceTriangleAvec3Points2D(P1.x, P1.y, P2.x, P2.y, P3.x, P3.y);
            }
            else if (P1.y < RefY + 1E-05 && P2.y < RefY + 1E-05 && P3.y < RefY + 1E-05)
            {
                LowerSurface = CalculSurfaceTriangleAvec3Points2D(P1.x, P1.y, P2.x, P2.y, P3.x, P3.y);
            }
            else
            {
                double A, B, C, D;
                doublexy p = default(doublexy);
                if (P1.y < RefY - 1E-05 && P2.y > RefY + 1E-05 || P2.y < RefY - 1E-05 && P1.y > RefY + 1E-05)
                {
                    p.y = RefY;
                    unchecked
                    {
                        p.x = P1.x + (P2.x - P1.x) * (RefY - P1.y) / (P2.y - P1.y);
                    }
                }
                else
                {
                    unchecked
                    {
                        p.x = (P1.x + P2.x) / 2.0;
                        p.y = (P1.y + P2.y) / 2.0;
                    }
                    if (Math.Abs(P1.y - RefY) <= 1E-05) p = P1;
                    if (Math.Abs(P2.y - RefY) <= 1E-05) p = P2;
                }
                doublexy p_ = default(doublexy);
                if (P2.y < RefY - 1E-05 && P3.y > RefY + 1E-05 || P3.y < RefY - 1E-05 && P2.y > RefY + 1E-05)
                {
                    unchecked
                    {
                        p_.y = RefY;
                        p_.x = P2.x + (P3.x - P2.x) * (RefY - P2.y) / (P3.y - P2.y);
                    }
                }
                else
                {
                    unchecked
                    {
                        p_.x = (P2.x + P3.x) / 2.0;
                        p_.y = (P2.y + P3.y) / 2.0;
                    }
                    if (Math.Abs(P2.y - RefY) <= 1E-05) p_ = P2;
                    if (Math.Abs(P3.y - RefY) <= 1E-05) p_ = P3;
                }
                doublexy p__ = default(doublexy);
                if (P3.y < RefY - 1E-05 && P1.y > RefY + 1E-05 || P1.y < RefY - 1E-05 && P3.y > RefY + 1E-05)
                {
                    unchecked
                    {
                        p__.y = RefY;
                        p__.x = P3.x + (P1.x - P3.x) * (RefY - P3.y) / (P1.y - P3.y);
                    }
                }
                else
                {
                    unchecked
                    {
                        p__.x = (P3.x + P1.x) / 2.0;
                        p__.y = (P3.y + P1.y) / 2.0;
                    }
                    if (Math.Abs(P3.y - RefY) <= 1E-05) p__ = P3;
                    if (Math.Abs(P1.y - RefY) <= 1E-05) p__ = P1;
                }
                A = CalculSurfaceTriangleAvec3Points2D(P1.x, P1.y, p.x, p.y, p__.x, p__.y);
                double proceduralCaller = (P1.y + p.y + p__.y) / 3.0;
                B = CalculSurfaceTriangleAvec3Points2D(P2.x, P2.y, p_.x, p_.y, p.x, p.y);
                double proceduralCaller2 = (P2.y + p_.y + p.y) / 3.0;
                C = CalculSurfaceTriangleAvec3Points2D(P3.x, P3.y, p__.x, p__.y, p_.x, p_.y);
                double proceduralCaller3 = (P3.y + p__.y + p_.y) / 3.0;
                D = CalculSurfaceTriangleAvec3Points2D(p.x, p.y, p_.x, p_.y, p__.x, p__.y);
                double proceduralCaller4 = (p.y + p_.y + p__.y) / 3.0;
                // Each piece goes to one side by its centroid. A centroid exactly on RefY counts
                // as lower, so zero-area pieces that sit on the axis fall there without changing
                // the sums. In the example used for the absolute moment, UpperSurface = 1.5 and
                // LowerSurface = 0.5, which add up to the triangle's area of 2.
                if (proceduralCaller > RefY)
                {
                    unchecked
                    {
                        UpperSurface += A;
                    }
                }
                else
                {
                    unchecked
                    {
                        LowerSurface += A;
                    }
                }
                if (proceduralCaller2 > RefY)
                {
                    unchecked
                    {
                        UpperSurface += B;
                    }
                }
                else
                {
                    unchecked
                    {
                        LowerSurface += B;
                    }
                }
                if (proceduralCaller3 > RefY)
                {
                    unchecked
                    {
                        UpperSurface += C;
                    }
                }
                else
                {
                    unchecked
                    {
                        LowerSurface += C;
                    }
                }
                if (proceduralCaller4 > RefY)
                {
                    unchecked
                    {
                        UpperSurface += D;
                    }
                }
                else
                {
                    unchecked
                    {
                        LowerSurface += D;
                    }
                }
            }
        }

        /// <summary>
        /// Splits the triangle's area into the parts right and left of the line x = RefX, as the
        /// horizontal version does. Both outputs are reset first, a triangle lying on the line
        /// counts as right, and a piece whose centroid x equals RefX goes to LeftSurface.
        /// </summary>
        public static void CalculateSurfaceComparedToAnVerticalAxisforATriangle(doublexy P1, doublexy P2, doublexy P3, double RefX, ref double RightSurface, ref double LeftSurface)
        {
            RightSurface = 0.0;
            LeftSurface = 0.0;
            if (P1.x > RefX - 1E-05 && P2.x > RefX - 1E-05 && P3.x > RefX - 1E-05)
            {
                RightSurface = CalculSurfaceTriangleAvec3Points2D(P1.x, P1.y, P2.x, P2.y, P3.x, P3.y);
            }
            else if (P1.x < RefX + 1E-05 && P2.x < RefX + 1E-05 && P3.x < RefX + 1E-05)
            {
                LeftSurface = CalculSurfaceTriangleAvec3Points2D(P1.x, P1.y, P2.x, P2.y, P3.x, P3.y);
            }
            else
            {
                double A, B, C, D;
                doublexy p = default(doublexy);
                if (P1.x < RefX - 1E-05 && P2.x > RefX + 1E-05 || P2.x < RefX - 1E-05 && P1.x > RefX + 1E-05)
                {
                    p.x = RefX;
                    unchecked
                    {
                        p.y = P1.y + (P2.y - P1.y) * (RefX - P1.x) / (P2.x - P1.x);
                    }
                }
                else
                {
                    unchecked
                    {
                        p.x = (P1.x + P2.x) / 2.0;
                        p.y = (P1.y + P2.y) / 2.0;
                    }
                    if (Math.Abs(P1.x - RefX) <= 1E-05) p = P1;
                    if (Math.Abs(P2.x - RefX) <= 1E-05) p = P2;
                }
                doublexy p_ = default(doublexy);
                if (P2.x < RefX - 1E-05 && P3.x > RefX + 1E-05 || P3.x < RefX - 1E-05 && P2.x > RefX + 1E-05)
                {
                    unchecked
                    {
                        p_.x = RefX;
                        p_.y = P2.y + (P3.y - P2.y) * (RefX - P2.x) / (P3.x - P2.x);
                    }
                }
                else
                {
                    unchecked
                    {
                        p_.x = (P2.x + P3.x) / 2.0;
                        p_.y = (P2.y + P3.y) / 2.0;
                    }
                    if (Math.Abs(P2.x - RefX) <= 1E-05) p_ = P2;
                    if (Math.Abs(P3.x - RefX) <= 1E-05) p_ = P3;
                }
                doublexy p__ = default(doublexy);
                if (P3.x < RefX - 1E-05 && P1.x > RefX + 1E-05 || P1.x < RefX - 1E-05 && P3.x > RefX + 1E-05)
                {
                    unchecked
                    {
                        p__.x = RefX;
                        p__.y = P3.y + (P1.y - P3.y) * (RefX - P3.x) / (P1.x - P3.x);
                    }
                }
                else
                {
                    unchecked
                    {
                        p__.x = (P3.x + P1.x) / 2.0;
                        p__.y = (P3.y + P1.y) / 2.0;
                    }
                    if (Math.Abs(P3.x - RefX) <= 1E-05) p__ = P3;
                    if (Math.Abs(P1.x - RefX) <= 1E-05) p__ = P1;
                }
                // The pieces are the same as in the other splitting methods, and their centroid x
                // values decide which side each area goes to.
                A = CalculSurfaceTriangleAvec3Points2D(P1.x, P1.y, p.x, p.y, p__.x, p__.y);
                double proceduralCaller = (P1.x + p.x + p__.x) / 3.0;
                B = CalculSurfaceTriangleAvec3Points2D(P2.x, P2.y, p_.x, p_.y, p.x, p.y);
                double proceduralCaller2 = (P2.x + p_.x + p.x) / 3.0;
                C = CalculSurfaceTriangleAvec3Points2D(P3.x, P3.y, p__.x, p__.y, p_.x, p_.y);
                double proceduralCaller3 = (P3.x + p__.x + p_.x) / 3.0;
                D = CalculSurfaceTriangleAvec3Points2D(p.x, p.y, p_.x, p_.y, p__.x, p__.y);
                double proceduralCaller4 = (p.x + p_.x + p__.x) / 3.0;
                if (proceduralCaller > RefX)
                {
                    unchecked
                    {
                        RightSurface += A;
                    }
                }
                else
                {
                    unchecked
                    {
                        LeftSurface += A;
                    }
                }
                if (proceduralCaller2 > RefX)
                {
                    unchecked
                    {
                        RightSurface += B;
                    }
                }
                else
                {
                    unchecked
                    {
                        LeftSurface += B;
                    }
                }
                if (proceduralCaller3 > RefX)
                {
                    unchecked
                    {
                        RightSurface += C;
                    }
                }
                else
                {
                    unchecked
                    {
                        LeftSurface += C;
                    }
                }
                if (proceduralCaller4 > RefX)
                {
                    unchecked
                    {
                        RightSurface += D;
                    }
                }
                else
                {
                    unchecked
                    {
                        LeftSurface += D;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the unsigned triangle area from the cross-product formula, so vertex order does
        /// not matter and collinear points give 0. For (0,0), (4,0), (1,3) this is 0.5 × |0 − 4 ×
        /// (0 − 3) + 1 × 0| = 6.
        /// </summary>
        public static double CalculSurfaceTriangleAvec3Points2D(double X1, double Y1, double X2, double Y2, double X3, double Y3)
        {
            double surface;
            unchecked
            {
                surface = 0.5 * Math.Abs(X1 * (Y2 - Y3) - X2 * (Y1 - Y3) + X3 * (Y1 - Y2));
            }
            return surface;
        }

        /// <summary>
        /// Returns true when P1 → P2 → P3 turns clockwise with y up. It measures the
        /// counterclockwise angle from P3 − P1 to P2 − P1 and checks that the angle is under π. For
        /// (0,0), (0,1), (1,0) the angle is π/2 − 0 = π/2, so the result is true. Collinear points
        /// pointing opposite ways give π and return false.
        /// </summary>
        public static bool PointTriangleDansSensHorlogique(doublexy P1, doublexy P2, doublexy P3)
        {
            double CalculAngleEntreDeuxVecteurs;
            doublexy Dir2;
            doublexy Dir1;
            unchecked
            {
                Dir1.x = P2.x - P1.x;
            }
            unchecked
            {
                Dir1.y = P2.y - P1.y;
            }
            // If P2 coincides with P1 within 1E-05, the angle is set to 0 and the method returns
            // true without measuring the other edge.
            if (GeneralTools.CompareReal(Dir1.x, 0.0, 1E-05) && GeneralTools.CompareReal(Dir1.y, 0.0, 1E-05))
            {
                CalculAngleEntreDeuxVecteurs = 0.0;
            }
            else
            {
                unchecked
                {
                    Dir2.x = P3.x - P1.x;
                }
                unchecked
                {
                    Dir2.y = P3.y - P1.y;
                }
                // A zero-length P3 − P1 also sets the angle to 0, so the angle helpers never
                // receive a zero vector from this method.
                if (GeneralTools.CompareReal(Dir2.x, 0.0, 1E-05) && GeneralTools.CompareReal(Dir2.y, 0.0, 1E-05))
                {
                    CalculAngleEntreDeuxVecteurs = 0.0;
                }
                else
                {
                    CalculAngleEntreDeuxVecteurs = SectionTools.CalculAngleEntreDeuxVecteurs(Dir2, Dir1, SensTrogonometrique: true);
                }
            }
            bool result = !(CalculAngleEntreDeuxVecteurs >= Math.PI);

            return result;
        }

        /// <summary>
        /// Returns the direction of Dir as an angle in [0, 2π), measured counterclockwise from the
        /// positive x axis. It first scales the vector to unit length and then takes an arctangent
        /// of the absolute slope in each quadrant. A zero vector has no length to divide by, so
        /// callers avoid passing one.
        /// </summary>
        public static double CalculAngleTrigonometrique(doublexy Dir)
        {
            double result;
            double x = Dir.x;
            double xSquared = x * x;
            double y = Dir.y;
            double length = Borland.Delphi.Units.System.Sqrt(xSquared + y * y);
            unchecked
            {
                double X0 = Dir.x / length;
                double cY = Dir.y / length;
                double dblAngle;
                // A unit x component within 1E-05 of zero is treated as exactly vertical. This
                // avoids dividing by a near-zero x and gives π/2 for up or 3π/2 for down.
                if (GeneralTools.CompareReal(X0, 0.0, 1E-05))
                {
                    if (cY >= 0.0)
                    {
                        dblAngle = 1.5707963267948966;
                    }
                    else
                    {
                        dblAngle = 4.71238898038469;
                    }
                }
                else if (X0 > 0.0)
                {
                    // In the first quadrant the arctangent of y/x is used directly. A vector along
                    // the positive x axis gives 0.
                    if (cY >= 0.0)
                    {
                        double tangent = cY / X0;
                        dblAngle = Borland.Delphi.Units.System.ArcTan(tangent);
                    }
                    else
                    {
                        // In the fourth quadrant the angle is measured back from a full turn. For
                        // example, (1,−1) gives 2π − π/4 = 7π/4.
                        double tangent = (0.0 - cY) / X0;
                        double fullCircle = 6.283185307179586;
                        tangent = Borland.Delphi.Units.System.ArcTan(tangent);
                        tangent = fullCircle - tangent;
                        dblAngle = tangent;
                    }
                }
                else if (cY >= 0.0)
                {
                    // In the second quadrant the angle is π minus the reference angle. A vector
                    // along the negative x axis has cY = 0 and lands here with the result π.
                    double tangent = cY / (0.0 - X0);
                    double halfCircle = 3.141592653589793;
                    tangent = Borland.Delphi.Units.System.ArcTan(tangent);
                    tangent = halfCircle - tangent;
                    dblAngle = tangent;
                }
                else
                {
                    // In the third quadrant the angle is π plus the reference angle. For example,
                    // (−1,−1) gives 5π/4.
                    double tangent = (0.0 - cY) / (0.0 - X0);
                    double halfCircle = 3.141592653589793;
                    tangent = Borland.Delphi.Units.System.ArcTan(tangent);
                    tangent = halfCircle + tangent;
                    dblAngle = tangent;
                }
                // An angle within 1E-06 of a full turn, as from a vector just below the positive x
                // axis, is set to 0 so the result stays in [0, 2π).
                if (GeneralTools.CompareReal(dblAngle, 6.283185307179586, 1E-06))
                {
                    dblAngle = 0.0;
                }
                else if (dblAngle > 6.283185307179586)
                {
                    double reducedAngle = dblAngle - 6.283185307179586;
                    dblAngle = reducedAngle;
                }
                result = dblAngle;
            }

            return result;
        }

        /// <summary>
        /// Returns the angle from DirRef to DirAngle, wrapped into [0, 2π). It is measured
        /// counterclockwise when SensTrogonometrique is true and clockwise otherwise. Both
        /// directions come from CalculAngleTrigonometrique, so neither vector may be zero.
        /// </summary>
        public static double CalculAngleEntreDeuxVecteurs(doublexy DirRef, doublexy DirAngle, bool SensTrogonometrique)
        {
            double result;
            double CalculAngleEntreDeuxVecteurs_;
            double AngleRef = CalculAngleTrigonometrique(DirRef);
            double Angle = CalculAngleTrigonometrique(DirAngle);
            unchecked
            {
                CalculAngleEntreDeuxVecteurs_ = Angle - AngleRef;
                // Both angles lie in [0, 2π), so their difference lies in (−2π, 2π), and adding
                // one full turn to a negative difference brings it into range. For example, a
                // reference at 7π/4 and a target at π/4 give −3π/2, which becomes π/2.
                if (CalculAngleEntreDeuxVecteurs_ < 0.0)
                {
                    double fullCircle = 6.283185307179586;
                    CalculAngleEntreDeuxVecteurs_ = fullCircle + CalculAngleEntreDeuxVecteurs_;
                }
            }

            if (SensTrogonometrique)
            {
                result = CalculAngleEntreDeuxVecteurs_;
            }
            else
            {
                // The clockwise measure is the full turn minus the counterclockwise one. Two equal
                // directions therefore return 2π in this mode, not 0.
                double fullCircle = 6.283185307179586;
                result = fullCircle - CalculAngleEntreDeuxVecteurs_;
            }
            return result;
        }

        public static void UnitInitialization()
        {
        }

        /// <summary>
        /// Forces the static constructors of the listed types to run, in the order listed, before
        /// any member of this class is used. It then calls UnitInitialization last.
        /// </summary>
        static SectionTools()
        {
            RuntimeHelpers.RunClassConstructor(typeof(SectionTools).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.DatabaseItem).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.BasicUnits).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Section).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DefinitionType).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.CustomSection).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Math).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.TypInfo).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(GeneralTools).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(MathTools).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.KnownGUIDS).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Material).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.VariableSection).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.ParametricSection).TypeHandle);
            UnitInitialization();
        }
    }
}
