/*
 * Provides the common base for parametric cross-section shapes, whose sizes are stored in the
 * Dimensions array, plus static geometry helpers. Subclasses turn Dimensions into closed loops
 * through OutlineVertices and IsHole. CalculateBarycenter and MeshedArea feed those loops to a
 * Mesher and sum over its triangles. Three GetInstanceOfType overloads create a new subclass from
 * an integer ID, an enum value or a class name, and ReadFromXML then fills its Dimensions in the
 * layout that WriteToXML emits. The remaining static methods turn a polyline into a polygon (Widen
 * and Offset) and compute a perimeter from a fan of triangles.
 */
using System;
using System.Collections.Generic;
using GalreTia.Math.Mesh;
using GalreTia.Math.Geometry;
using GalreTia.Math.Mesh.Entities;
using System.Reflection;
using GalroRel.IOXML;
using System.Xml;
using GalreTia.Math.LinAlg;

namespace GalroRel.Sections
{
	/// <summary>
	/// Each subclass supplies its own closed-form Area and perimeters. Barycenter and meshed area
	/// come from the loops it reports, so changing how a subclass draws its outlines changes those
	/// two results as well.
	/// </summary>
	public abstract class SectionGeometry : IXmlExportable
    {
         /// <summary>
         /// Outline-building helpers that the subclasses call while assembling their vertex loops.
         /// </summary>
         public static class Tools
        {
            /// <summary>
            /// Appends divisions + 1 points, both ends included, on an arc of the given radius
            /// about center, from startAngle to endAngle in radians; the list is only appended to.
            /// endAngle may be smaller than startAngle, which makes the arc run clockwise: start
            /// 3π/2, end π and 4 divisions give angles 3π/2, 11π/8, 5π/4, 9π/8 and π. divisions
            /// must be at least 1, because 0 makes the step infinite or NaN.
            /// </summary>
            public static void AddCircle(ref List<Vertex> vertexList, Vertex center, double radius, double startAngle, double endAngle, int divisions)
            {
                for (int i = 0; i <= divisions; i++)
                {
                    double angle = startAngle + (endAngle - startAngle) / divisions * i;
                    // Every arc point gets ID -1, the same ID the shown subclasses give their
                    // corner vertices.
                    vertexList.Add(new Vertex(-1, center.X + radius * Math.Cos(angle), center.Y + radius * Math.Sin(angle)));
                }
            }
        }

	    /// <summary>
	    /// Fixed per subclass; the shown subclasses use it to look up the SectionInformation
	    /// attribute that sizes Dimensions and gives NumberOfOutlines.
	    /// </summary>
	    public abstract SectionType Type { get; }

	    /// <summary>
	    /// In the shown subclasses this and the two perimeters are closed-form expressions in
	    /// Dimensions and do not use the mesh.
	    /// </summary>
	    public abstract double Area { get; }

	    public abstract double OuterPerimeter { get; }

	    public abstract double ConvexHullPerimeter { get; }

	    public abstract string Name { get; set; }

	    /// <summary>
	    /// CalculateBarycenter and MeshedArea call this for every index from 0 to NumberOfOutlines
	    /// - 1 and pass IsHole of the same index with it.
	    /// </summary>
	    public abstract List<Vertex> OutlineVertices(int OutlineIndex = 0);

	    public abstract int NumberOfOutlines { get; }

	    public abstract bool IsHole(int OutlineIndex);

	    /// <summary>
	    /// The shown subclasses multiply every Dimensions entry, so Area grows by value squared and
	    /// the perimeters by value.
	    /// </summary>
	    public abstract void Scale(double value);



        /// <summary>
        /// Shape parameters by index, read and written by ReadFromXML and WriteToXML. Subclass
        /// constructors allocate it at the length from SectionInformation, and their named
        /// properties index into it, so a shorter array makes those properties throw.
        /// </summary>
        public double[] Dimensions { get; set; }
        /// <summary>
        /// Returns the area-weighted centroid of the meshed outlines: each triangle's barycenter is
        /// weighted by its area, and the sum is divided by the total area. Triangles of areas 1 and
        /// 3 with barycenters (0,0) and (4,0) give (0·1 + 4·3) / 4 = 3, so the result is (3, 0).
        /// </summary>
        public Vector2 CalculateBarycenter()
        {
            Mesher mesher = new Mesher();
            mesher.PlanarGraph.MergingRadius = 0.000001;
            for (int i = 0; i < NumberOfOutlines; i++)
            {
                // Every outline enters as one region, flagged with IsHole for the same index.
                mesher.PlanarGraph.AddRegion(OutlineVertices(i), IsHole(i));
            }
            // Uses the improved mesh. MeshedArea calls GenerateCDT on the same regions instead.
            mesher.GenerateImprovedMesh();
            double xBar, yBar;
            double sumX = 0, sumY = 0, sumTotalArea = 0;
            foreach (var triangle in mesher.Triangulation)
            {
                Vector2 barycenter = triangle.GetBarycenter();
                triangle.CalculateArea();
                sumTotalArea += triangle.Area;
                sumX += barycenter.X * triangle.Area;
                sumY += barycenter.Y * triangle.Area;
            }
            // With an empty triangulation sumTotalArea stays 0, and both coordinates become NaN.
            xBar = sumX / sumTotalArea;
            yBar = sumY / sumTotalArea;
            return new Vector2(xBar, yBar);
        }
        /// <summary>
        /// Area of a mesh of all outlines, holes left out, for the shapes without a closed form.
        /// </summary>
        protected double MeshedArea()
        {
            Mesher mesher = new Mesher();
            mesher.PlanarGraph.MergingRadius = 0.000001;
            for (int i = 0; i < NumberOfOutlines; i++)
                mesher.PlanarGraph.AddRegion(OutlineVertices(i), IsHole(i));
            // Same regions and merging radius as CalculateBarycenter, but meshed with GenerateCDT
            // and without the improvement step.
            mesher.GenerateCDT();
            double area = 0;
            foreach (var triangle in mesher.Triangulation)
            {
                triangle.CalculateArea();
                area += triangle.Area;
            }
            // Zero when the triangulation has no triangles.
            return area;
        }
        /// <summary>
        /// Searches every SectionType value in order for one whose SectionInformation ID equals ID;
        /// the first match wins, and an unmatched ID returns null. Each step reads the attribute
        /// through GetSectionInfo, so an enum value without the attribute throws
        /// IndexOutOfRangeException before later values are checked.
        /// </summary>
        public static SectionGeometry GetInstanceOfType(int ID)
        {
            SectionType? Type = null;
            SectionGeometry geo = null;
            foreach (SectionType type in Enum.GetValues(typeof(SectionType)))
            {
                if (SectionGeometry.GetSectionInfo(type).ID == ID)
                {
                    Type = type;
                    break;
                }
            }
            if (Type != null)
            {
                // The found value goes through the enum overload, so a value that has no case
                // there also yields null.
                geo = GetInstanceOfType((SectionType)Type);
            }
            return geo;
        }
        /// <summary>
        /// Returns a new instance for each listed enum value and null for any other. In the shown
        /// subclasses the fresh Dimensions array is all zeros until ReadFromXML or the named
        /// properties set it.
        /// </summary>
        public static SectionGeometry GetInstanceOfType(SectionType Type)
        {
            SectionGeometry result = null;
            switch (Type)
            {
                case SectionType.C:
                    result = new Section_C();
                    break;
                case SectionType.Circle:
                    result = new Section_Circle();
                    break;
                case SectionType.RC:
                    result = new Section_RC();
                    break;
                case SectionType.HC:
                    result = new Section_HC();
                    break;
                case SectionType.RT:
                    result = new Section_RT();
                    break;
                case SectionType.TT:
                    result = new Section_TT();
                    break;
                case SectionType.HR:
                    result = new Section_HR();
                    break;
                case SectionType.I:
                    result = new Section_I();
                    break;
                case SectionType.L:
                    result = new Section_L();
                    break;
                case SectionType.Rectangle:
                    result = new Section_Rectangle();
                    break;
                case SectionType.T:
                    result = new Section_T();
                    break;
                case SectionType.Trapezium:
                    result = new Section_Trapezium();
                    break;
                case SectionType.TrapezoidalT:
                    result = new Section_TrapezoidalT();
                    break;
                case SectionType.UnequalI:
                    result = new Section_UnequalI();
                    break;
                case SectionType.Z:
                    result = new Section_Z();
                    break;
                case SectionType.C30:
                    result = new Section_C30();
                    break;
                case SectionType.C31:
                    result = new Section_C31();
                    break;
                case SectionType.C32:
                    result = new Section_C32();
                    break;
                case SectionType.C33:
                    result = new Section_C33();
                    break;
                case SectionType.C34:
                    result = new Section_C34();
                    break;
                case SectionType.C35:
                    result = new Section_C35();
                    break;
                case SectionType.C40:
                    result = new Section_C40();
                    break;
                case SectionType.C41:
                    result = new Section_C41();
                    break;
                case SectionType.Sigma:
                    result = new Section_Sigma();
                    break;
                case SectionType.AsymmetricI:
                    result = new Section_AsymmetricI();
                    break;
                case SectionType.LippedZ:
                    result = new Section_LippedZ();
                    break;
                case SectionType.HollowOctagon:
                    result = new Section_HollowOctagon();
                    break;
                case SectionType.LippedC:
                    result = new Section_LippedC();
                    break;
                case SectionType.DoubleLippedC:
                    result = new Section_DoubleLippedC();
                    break;
                case SectionType.U:
                    result = new Section_U();
                    break;
                case SectionType.Delta:
                    result = new Section_Delta();
                    break;
                case SectionType.LippedSigma:
                    result = new Section_LippedSigma();
                    break;
            }
            return result;
        }
        /// <summary>
        /// Compares ClassName with each type's simple name, without namespace and case-sensitive,
        /// so "Section_I" matches and anything else returns null. Despite the indentation, the
        /// tests form one else-if chain: the final T and C41 tests attach to the innermost if, so
        /// they run only after every other name has failed.
        /// </summary>
        public static SectionGeometry GetInstanceOfType(string ClassName)
        {
            SectionGeometry result = null;
            if (ClassName == typeof(Section_C).Name)
            {
                result = new Section_C();
            }
            else
                if (ClassName == typeof(Section_Circle).Name)
                {
                    result = new Section_Circle();
                }
                else
                    if (ClassName == typeof(Section_RC).Name)
                    {
                        result = new Section_RC();
                    }
                    else
                        if (ClassName == typeof(Section_HC).Name)
                        {
                            result = new Section_HC();
                        }
                        else
                            if (ClassName == typeof(Section_RT).Name)
                            {
                                result = new Section_RT();
                            }
                            else
                                if (ClassName == typeof(Section_TT).Name)
                                {
                                    result = new Section_TT();
                                }
                                else
                                    if (ClassName == typeof(Section_HR).Name)
                                    {
                                        result = new Section_HR();
                                    }
                                    else
                                        if (ClassName == typeof(Section_I).Name)
                                        {
                                            result = new Section_I();
                                        }
                                        else
                                            if (ClassName == typeof(Section_L).Name)
                                            {
                                                result = new Section_L();
                                            }
                                            else
                                                if (ClassName == typeof(Section_Rectangle).Name)
                                                {
                                                    result = new Section_Rectangle();
                                                }
                                                else
                                                    if (ClassName == typeof(Section_Trapezium).Name)
                                                    {
                                                        result = new Section_Trapezium();
                                                    }
                                                    else
                                                        if (ClassName == typeof(Section_TrapezoidalT).Name)
                                                        {
                                                            result = new Section_TrapezoidalT();
                                                        }
                                                        else
                                                            if (ClassName == typeof(Section_UnequalI).Name)
                                                            {
                                                                result = new Section_UnequalI();
                                                            }
                                                            else
                                                                if (ClassName == typeof(Section_Z).Name)
                                                                {
                                                                    result = new Section_Z();
                                                                }
                                                                else
                                                                    if (ClassName == typeof(Section_C30).Name)
                                                                    {
                                                                        result = new Section_C30();
                                                                    }
                                                                    else
                                                                        if (ClassName == typeof(Section_C31).Name)
                                                                        {
                                                                            result = new Section_C31();
                                                                        }
                                                                        else
                                                                            if (ClassName == typeof(Section_C32).Name)
                                                                            {
                                                                                result = new Section_C32();
                                                                            }
                                                                            else
                                                                                if (ClassName == typeof(Section_C33).Name)
                                                                                {
                                                                                    result = new Section_C33();
                                                                                }
                                                                                else
                                                                                    if (ClassName == typeof(Section_C34).Name)
                                                                                    {
                                                                                        result = new Section_C34();
                                                                                    }
                                                                                    else
                                                                                        if (ClassName == typeof(Section_C35).Name)
                                                                                        {
                                                                                            result = new Section_C35();
                                                                                        }
                                                                                        else
                                                                                            if (ClassName == typeof(Section_C40).Name)
                                                                                            {
                                                                                                result = new Section_C40();
                                                                                            }
                                                                                            else
                                                                                                if (ClassName == typeof(Section_Sigma).Name)
                                                                                                {
                                                                                                    result = new Section_Sigma();
                                                                                                }
                                                                                                else
                                                                                                    if (ClassName == typeof(Section_AsymmetricI).Name)
                                                                                                    {
                                                                                                        result = new Section_AsymmetricI();
                                                                                                    }
                                                                                                    else
                                                                                                        if (ClassName == typeof(Section_LippedZ).Name)
                                                                                                        {
                                                                                                            result = new Section_LippedZ();
                                                                                                        }
                                                                                                        else
                                                                                                            if (ClassName == typeof(Section_HollowOctagon).Name)
                                                                                                            {
                                                                                                                result = new Section_HollowOctagon();
                                                                                                            }
                                                                                                            else
                                                                                                                if (ClassName == typeof(Section_LippedC).Name)
                                                                                                                {
                                                                                                                    result = new Section_LippedC();
                                                                                                                }
                                                                                                                else
                                                                                                                    if (ClassName == typeof(Section_DoubleLippedC).Name)
                                                                                                                    {
                                                                                                                        result = new Section_DoubleLippedC();
                                                                                                                    }
                                                                                                                    else
                                                                                                                        if (ClassName == typeof(Section_U).Name)
                                                                                                                        {
                                                                                                                            result = new Section_U();
                                                                                                                        }
                                                                                                                        else
                                                                                                                            if (ClassName == typeof(Section_Delta).Name)
                                                                                                                            {
                                                                                                                                result = new Section_Delta();
                                                                                                                            }
                                                                                                                            else
                                                                                                                                if (ClassName == typeof(Section_LippedSigma).Name)
                                                                                                                                {
                                                                                                                                    result = new Section_LippedSigma();
                                                                                                                                }
            else if (ClassName == typeof(Section_T).Name)
                result = new Section_T();
            else if (ClassName == typeof(Section_C41).Name)
                result = new Section_C41();
            return result;
        }
        /// <summary>
        /// Reads the SectionInformation attribute on the enum member named by
        /// SectionType.ToString(). A value not declared in the enum has no such member, and a
        /// member without the attribute yields an empty array; either way the [0] index throws
        /// IndexOutOfRangeException.
        /// </summary>
        public static SectionInformation GetSectionInfo(SectionType SectionType)
        {
            MemberInfo memInfo = typeof(SectionType).GetMember(SectionType.ToString())[0];
            return (SectionInformation)memInfo.GetCustomAttributes(typeof(SectionInformation), false)[0];
        }
        #region Write and Read
        /// <summary>
        /// Copies each Dimension child's Value into Dimensions at its Index, for every Dimensions
        /// element met. The loop runs until reader.Read() returns false, so it consumes all
        /// remaining input. Dimensions must already be allocated. Entries that no Dimension names
        /// keep their values, and an Index at or beyond the array length is skipped rather than
        /// growing the array.
        /// </summary>
        public void ReadFromXML(XmlReader reader)
        {
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    switch (reader.Name)
                    {
                        case "Dimensions":
                            // ReadSubtree confines the inner loop to this element. Closing it
                            // leaves the outer reader on the element's end tag, so the outer loop
                            // resumes after it.
                            XmlReader localSubtree = reader.ReadSubtree();
                            while (localSubtree.Read())
                            {
                                if (localSubtree.NodeType == XmlNodeType.Element)
                                {
                                    switch (localSubtree.Name)
                                    {
                                        case "Dimension":
                                            int Index = XmlHelper.ReadInteger(localSubtree, "Index");
                                            double value = XmlHelper.ReadDouble(localSubtree, "Value");
                                            if (Index < this.Dimensions.Length)
                                            {
                                                this.Dimensions[Index] = value;
                                            }
                                            break;
                                        default:
                                            break;
                                    }
                                }
                            }
                            localSubtree.Close();
                            break;
                        default:
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// Writes a single Dimensions element with one Dimension child per entry, in index order,
        /// in the layout ReadFromXML parses. Name and Type are not written.
        /// </summary>
        public void WriteToXML(XmlWriter writer)
        {
            writer.WriteStartElement("Dimensions");
            for (int i = 0; i < this.Dimensions.Length; i++)
            {
                writer.WriteStartElement("Dimension");
                writer.WriteAttributeString("Index", i.ToString());
                // E16 gives 17 significant digits, enough for the text to parse back to the same
                // double.
                writer.WriteAttributeString("Value", string.Format("{0:E16}", this.Dimensions[i]));
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }
        #endregion
        /// <summary>
        /// Passes half the thickness as the offset to PolyLine2D.Widen, so thickness 2 gives offset
        /// 1. If Widen returns no polygon or several, an empty Polygon2D is returned instead, so a
        /// caller gets either one shape or an empty one.
        /// </summary>
        public static Polygon2D Widen(PolyLine2D polyline, double thickness)
        {
            double offset = 0.5 * thickness;
            List<Polygon2D> wiped_polygons_list = polyline.Widen(offset, false);
            if (wiped_polygons_list.Count != 1)
            {
                return new Polygon2D();
            }
            return wiped_polygons_list[0];
        }
        /// <summary>
        /// Returns a vector of length offsetDistance, perpendicular to the segment v1→v2 and
        /// pointing to the side where pointOnOffsetSide lies. The segment direction is turned a
        /// quarter turn counterclockwise, (x, y) to (-y, x), then flipped when its dot product with
        /// pointOnOffsetSide - v1 is negative. Example: v1 (0,0), v2 (1,0), point (0.5,-1),
        /// distance 2: the turned normal (0,1) gives dot -1, flips to (0,-1), and the result is
        /// (0,-2). A point on the line gives dot 0 and keeps the counterclockwise normal.
        /// </summary>
        private static Vector2 GetOffsetTranslation(Vector2 v1, Vector2 v2, Vector2 pointOnOffsetSide, double offsetDistance)
        {
            Vector2 translation = new Vector2();
            Vector2 normalVector;

            normalVector = v2 - v1;
            double temporary = normalVector.X;
            normalVector.X = -normalVector.Y;
            normalVector.Y = temporary;

            Vector2 dummyVector = pointOnOffsetSide - v1;
            double sign = dummyVector.DotProduct(normalVector);
            if (sign < 0)
            {
                normalVector *= -1;
            }
            // Normalizing after the flip keeps only the direction, so the segment length does not
            // scale the offset.
            normalVector.Normalize();

            translation.X = normalVector.X * offsetDistance;
            translation.Y = normalVector.Y * offsetDistance;

            return translation;
        }
        /// <summary>
        /// Builds a closed strip of the full thickness along one side of the polyline: first the
        /// offset path, then the original vertices in reverse. At each interior vertex both
        /// adjoining segments are shifted toward the inside of the bend, and their shifted lines
        /// are intersected. The ends are projected square off the first and last segments. With
        /// fewer than three vertices no offset points are made, and the result is just the reversed
        /// polyline.
        /// </summary>
        public static Polygon2D Offset(PolyLine2D polyline, double thickness)
        {
            Polygon2D result = new Polygon2D();
            int count = polyline.VerticesCount;
            int index1, index2;

            for (int i = 1; i < count - 1; i++)
            {
                Path2DTools.PreviousAndNextIndicesInOpenPath(i, count, out index1, out index2);

                Vector2 v1 = polyline.GetVertexLocation(index1);
                Vector2 v2 = polyline.GetVertexLocation(i);
                Vector2 v3 = polyline.GetVertexLocation(index2);

                Vector2 l1 = v2 - v1;
                Vector2 l2 = v3 - v2;

                // translation1 shifts segment v1–v2 toward v3, and translation2 shifts segment
                // v2–v3 toward v1, so both move to the inner side of the corner at v2.
                Vector2 translation1 = GetOffsetTranslation(v1, v2, v3, thickness);
                Vector2 translation2 = GetOffsetTranslation(v2, v3, v1, thickness);

                double x, y;

                // Only at the first interior vertex: the shifted first segment meets the
                // perpendicular through v1 at v1 + translation1, which becomes the start of the
                // offset path.
                if (i == 1)
                {
                    Vector2 vv = new Vector2(-l1.Y, l1.X);
                    Vector2.IntersectionOfLines(v1.X + translation1.X, v1.Y + translation1.Y, l1.X, l1.Y, v1.X, v1.Y, vv.X, vv.Y, out x, out y);
                    result.AddVertex(new Vector2(x, y));
                }

                // The corner point is the intersection of the two shifted lines, each given as a
                // point and a direction. For v1 (0,0), v2 (0,10), v3 (10,10) and thickness 1, the
                // shifted lines are x = 1 and y = 9, so the corner is (1,9).
                Vector2.IntersectionOfLines(v1.X + translation1.X, v1.Y + translation1.Y, l1.X, l1.Y, v2.X + translation2.X, v2.Y + translation2.Y, l2.X, l2.Y, out x, out y);
                result.AddVertex(new Vector2(x, y));

                // Only at the last interior vertex: the end of the offset path is v3 +
                // translation2, found the same way as the start.
                if (i == count - 2)
                {
                    Vector2 vv = new Vector2(-l2.Y, l2.X);
                    Vector2.IntersectionOfLines(v3.X + translation2.X, v3.Y + translation2.Y, l2.X, l2.Y, v3.X, v3.Y, vv.X, vv.Y, out x, out y);
                    result.AddVertex(new Vector2(x, y));
                }
            }

            // Appending the original vertices from last to first closes the strip back to its
            // start.
            for (int i = polyline.VerticesCount - 1; i >= 0; i--)
            {
                Vector2 v = polyline.GetVertexLocation(i);
                result.AddVertex(v);
            }

            return result;
        }

        /// <summary>
        /// Returns (point2.X - point1.X)·(point1.Y + point2.Y)·1.5. Summed around a closed loop,
        /// this equals -3 times the loop's signed area, with counterclockwise counted positive.
        /// GetTrianglesOfConvexPolygon uses only the sign of that sum.
        /// </summary>
        internal static double GetSignedAreaUnderLineSegment(Vector2 point1, Vector2 point2)
        {
            double dX = point2.X - point1.X;
            double Z = (point1.Y + point2.Y) * 1.5;
            return dX * Z;
        }
        /// <summary>
        /// Makes one triangle per polygon edge, each with polygon.G as VertexA and the edge's two
        /// ends as VertexB and VertexC. A square of 4 points gives 4 triangles, and every
        /// triangle's vertex IDs are 0, 1 and 2.
        /// </summary>
        internal static System.Collections.Generic.List<Triangle> GetTrianglesOfConvexPolygon(Polygon2D polygon)
        {
            System.Collections.Generic.List<Triangle> result = new System.Collections.Generic.List<Triangle>();
            int i = 0;
            int count = polygon.PointsCount;
            // Starting point1 at the last point makes the first triangle use the closing edge from
            // the last point to the first.
            Vector2 point1 = polygon.GetPoint(count - 1);
            for (i = 0; i < count; i++)
            {
                Vector2 point2 = polygon.GetPoint(i);
                // For polygon.G (0,0), point1 (1,0) and point2 (0,1) the three terms are 0, -1.5
                // and 0. The sum is negative, so the else branch stores B = (0,1) and C = (1,0).
                double area = SectionGeometry.GetSignedAreaUnderLineSegment(polygon.G, point1) +
                    SectionGeometry.GetSignedAreaUnderLineSegment(point1, point2) +
                    SectionGeometry.GetSignedAreaUnderLineSegment(point2, polygon.G);
                Triangle tri = new Triangle();
                tri.VertexA = new Vertex(0, polygon.G.X, polygon.G.Y);
                // A positive sum means G, point1, point2 already run clockwise. Both branches
                // therefore store the triangle clockwise, and a degenerate triangle with sum 0
                // takes the else branch.
                if (area > 0)
                {
                    tri.VertexB = new Vertex(1, point1.X, point1.Y);
                    tri.VertexC = new Vertex(2, point2.X, point2.Y);
                }
                else
                {
                    tri.VertexB = new Vertex(1, point2.X, point2.Y);
                    tri.VertexC = new Vertex(2, point1.X, point1.Y);
                }
                result.Add(tri);
                point1 = point2;
            }
            return result;
        }
        /// <summary>
        /// Adds up the edges of the triangles from GetTrianglesOfConvexPolygon that belong to only
        /// one triangle. Each spoke from polygon.G is shared by two neighbouring triangles, so it
        /// drops out, and the polygon's own edges remain. For a unit square, the 12 triangle edges
        /// are 4 outer edges of length 1 plus 8 spoke entries in shared pairs, giving 4. Each edge
        /// is tested against every other triangle, so the work grows with the square of the vertex
        /// count.
        /// </summary>
        public static double CalculateConvexHullPerimeter(Polygon2D Outline)
        {
            List<Triangle> list = GetTrianglesOfConvexPolygon(Outline);
            Vertex vA, vB;
            bool isValid = true;

            double perimeter = 0;
            for (int m = 0; m < list.Count; m++)
            {
                for (int n = 0; n < 3; n++)
                {
                    if (n == 0)
                    {
                        vA = list[m].VertexA;
                        vB = list[m].VertexB;
                    }
                    else
                        if (n == 1)
                        {
                            vA = list[m].VertexB;
                            vB = list[m].VertexC;
                        }
                        else
                        {
                            //n==2
                            vA = list[m].VertexC;
                            vB = list[m].VertexA;
                        }
                    // isValid is reset for every edge and cleared if any other triangle holds the
                    // same two points, within Tolerances.Length, in any of the six ordered pairs.
                    isValid = true;
                    for (int i = 0; i < list.Count; i++)
                    {
                        if (i != m)
                        {
                            if (vA.Equals(list[i].VertexA, GalreTia.Math.LinAlg.Consts.Tolerances.Length) && vB.Equals(list[i].VertexB, GalreTia.Math.LinAlg.Consts.Tolerances.Length))
                            {
                                isValid = false;
                            }
                            if (vA.Equals(list[i].VertexB, GalreTia.Math.LinAlg.Consts.Tolerances.Length) && vB.Equals(list[i].VertexC, GalreTia.Math.LinAlg.Consts.Tolerances.Length))
                            {
                                isValid = false;
                            }
                            if (vA.Equals(list[i].VertexC, GalreTia.Math.LinAlg.Consts.Tolerances.Length) && vB.Equals(list[i].VertexA, GalreTia.Math.LinAlg.Consts.Tolerances.Length))
                            {
                                isValid = false;
                            }
                            if (vA.Equals(list[i].VertexB, GalreTia.Math.LinAlg.Consts.Tolerances.Length) && vB.Equals(list[i].VertexA, GalreTia.Math.LinAlg.Consts.Tolerances.Length))
                            {
                                isValid = false;
                            }
                            if (vA.Equals(list[i].VertexC, GalreTia.Math.LinAlg.Consts.Tolerances.Length) && vB.Equals(list[i].VertexB, GalreTia.Math.LinAlg.Consts.Tolerances.Length))
                            {
                                isValid = false;
                            }
                            if (vA.Equals(list[i].VertexA, GalreTia.Math.LinAlg.Consts.Tolerances.Length) && vB.Equals(list[i].VertexC, GalreTia.Math.LinAlg.Consts.Tolerances.Length))
                            {
                                isValid = false;
                            }
                        }
                    }
                    if (isValid)
                    {
                        // Only an edge owned by a single triangle adds its length.
                        perimeter += vA.Distance(vB);
                    }
                }
            }
            return perimeter;
        }
    }
}
