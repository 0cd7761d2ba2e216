/*
 * Tests the SectionGeometry shapes. The factory is checked by type enum, numeric ID and exact
 * class name. Shapes are built by Make from a type and a dimension array, and the tests check
 * their area, outer and convex-hull perimeter, barycentre, hole outlines and an XML round trip.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using GalreTia.Math.Geometry;
using GalreTia.Math.LinAlg;
using GalroRel.Sections;
using Xunit;

namespace GalroRel.Tests
{
    public class SectionTests
    {
        /// <summary>
        /// The dimension array replaces the factory's defaults, so its order must follow the layout
        /// of that type.
        /// </summary>
        private static SectionGeometry Make(SectionType type, params double[] dims)
        {
            SectionGeometry s = SectionGeometry.GetInstanceOfType(type);
            s.Dimensions = dims;
            return s;
        }

        /// <summary>
        /// Adds up every edge of outline 0, including the closing edge back to the first vertex,
        /// through the modulo.
        /// </summary>
        private static double OutlineLength(SectionGeometry s)
        {
            var o = s.OutlineVertices(0);
            return o.Select((v, i) => v.Distance(o[(i + 1) % o.Count])).Sum();
        }

        [Fact]
        public void SectionJob_FactoryAreaPerimeterBarycentreAndXml()
        {
            SectionGeometry c = SectionGeometry.GetInstanceOfType(8);
            // Area 3328 is two flanges of 80·12 = 960 plus a web of 8·(200 − 24) = 1408. The
            // perimeter is 200 + 2·80 + 2·12 + 2·72 + 176 = 704.
            c.Dimensions = new double[] { 80, 200, 8, 12, 0 };
            Assert.IsType<Section_C>(c);
            Assert.Equal(3328, c.Area, 6);
            Assert.Equal(704, c.OuterPerimeter, 6);
            Vector2 g = c.CalculateBarycenter();
            // First moment in x: flanges 2·960·40 = 76800 plus web 1408·4 = 5632, giving 82432,
            // with the web lying at x 0 to 8.
            Assert.Equal(82432.0 / 3328, g.X, 6);
            Assert.Equal(100, g.Y, 6);

            var text = new StringWriter();
            using (XmlWriter w = XmlWriter.Create(text))
                c.WriteToXML(w);
            // Reads the XML back into an instance created from its class name; every dimension
            // must survive the round trip.
            SectionGeometry read = SectionGeometry.GetInstanceOfType("Section_C");
            read.ReadFromXML(XmlReader.Create(new StringReader(text.ToString())));
            Assert.Equal(c.Dimensions, read.Dimensions);
        }

        [Fact]
        public void Factory_GivesTheNamedShapeForEveryTypeIdAndClassName()
        {
            foreach (SectionType type in Enum.GetValues(typeof(SectionType)))
            {
                // SectionUtility has no shape of its own, so the test expects ID 98 to give null.
                if (type == SectionType.SectionUtility)
                {
                    Assert.Null(SectionGeometry.GetInstanceOfType(98));
                    continue;
                }
                SectionGeometry s = SectionGeometry.GetInstanceOfType(type);
                Assert.Equal(type, s.Type);
                // The instance must hold exactly as many dimensions as GetSectionInfo lists for
                // its type.
                Assert.Equal(SectionGeometry.GetSectionInfo(type).Dimensions, s.Dimensions.Length);
                // The type must also be reached through the numeric ID and through the class name.
                Assert.Equal(type, SectionGeometry.GetInstanceOfType(SectionGeometry.GetSectionInfo(type).ID).Type);
                Assert.Equal(type, SectionGeometry.GetInstanceOfType(s.GetType().Name).Type);
            }
            Assert.Null(SectionGeometry.GetInstanceOfType(-5));
            // The slit-ring shapes without a closed form measure their mesh.
            double ring = Make(SectionType.C30, 200, 10, 0.5).Area;
            // A measured mesh may come out slightly short of the exact ring, so 1% below is
            // accepted.
            Assert.InRange(Make(SectionType.C33, 200, 10, 0.5, 0, 0).Area, 0.99 * ring, ring);
            Assert.True(Make(SectionType.C34, 200, 10, 0.5, 8, 40).Area > ring);
            // Class-name lookup is case-sensitive: lower-case "section_c" gives null.
            Assert.Null(SectionGeometry.GetInstanceOfType("section_c"));
        }

        [Fact]
        public void OuterPerimeter_IsTheOutlineLengthOfSharpCorneredShapes()
        {
            var shapes = new[]
            {
                Make(SectionType.T, 10, 200, 150, 15),
                Make(SectionType.Z, 10, 100, 40, 10, 40, 10),
                Make(SectionType.TrapezoidalT, 2, 4, 10, 8, 2),
                Make(SectionType.UnequalI, 10, 300, 100, 80, 60, 40, 12, 12, 15, 15),
            };
            // Without rounded corners, the outer perimeter must equal the outline length added up
            // edge by edge.
            foreach (SectionGeometry s in shapes)
                Assert.Equal(OutlineLength(s), s.OuterPerimeter, 6);
        }

        [Fact]
        public void ConvexHullPerimeter_CountsBothDiagonals()
        {
            Assert.Equal(30.4222051, Make(SectionType.TrapezoidalT, 2, 4, 10, 8, 2).ConvexHullPerimeter, 6);
            // T: top 150, flange ends 2·15, web foot 10 and two diagonals of (70, 185).
            Assert.Equal(150 + 30 + 10 + 2 * Math.Sqrt(70 * 70 + 185 * 185), Make(SectionType.T, 10, 200, 150, 15).ConvexHullPerimeter, 6);
            // UnequalI: wider top flanges, so each side is the top flange tip and one diagonal.
            double hull = 280 + 20 + 12 + Math.Sqrt(40 * 40 + 288 * 288) + 12 + Math.Sqrt(40 * 40 + 288 * 288);
            // Here 70 is (150 − 10)/2 and 185 is 200 − 15 in the T check above.
            Assert.Equal(hull, Make(SectionType.UnequalI, 10, 300, 100, 80, 60, 40, 12, 12, 15, 15).ConvexHullPerimeter, 6);
        }

        [Fact]
        public void C41_WithoutAnOutlineHasNoPerimeter()
        {
            // Past about 135° the half-opening ray misses both mid-wall edges: there is no outline.
            SectionGeometry c41 = Make(SectionType.C41, 200, 10, 2.6, 8, 40);
            // With no outline, both perimeters give 0 instead of throwing.
            Assert.Null(c41.OutlineVertices(0));
            Assert.Equal(0, c41.OuterPerimeter);
            Assert.Equal(0, c41.ConvexHullPerimeter);
        }

        [Fact]
        public void HoleOutlines_AreLeftOutOfTheBarycentreMesh()
        {
            SectionGeometry hr = Make(SectionType.HR, 200, 300, 10, 10);
            // Outline 1 of the hollow rectangle is its inner hole.
            Assert.True(hr.IsHole(1));
            Vector2 g = hr.CalculateBarycenter();
            // The barycentre is expected at the middle of the 200 by 300 box.
            Assert.Equal(100, g.X, 6);
            Assert.Equal(150, g.Y, 6);
            // A triangular tube is symmetric about its vertical axis.
            SectionGeometry tt = Make(SectionType.TT, 100, 5, 5);
            Assert.Equal(50, tt.CalculateBarycenter().X, 6);
            // Zero decimal places makes this a loose check, to about the nearest whole unit.
            Assert.Equal(tt.OuterPerimeter, OutlineLength(tt), 0);
        }

        [Fact]
        public void WidenedCentreLines_FilletTheBendsAndHullTheOutside()
        {
            // The lips and the web stiffener sit inside the hull, so a lipped sigma of the same
            // outer sizes has the sigma's hull perimeter.
            double sigma = Make(SectionType.Sigma, 200, 2, 60, 60, 20, 20, 0, 0, 0, 0, 60, 60, 3, 3, 15, 0.7).ConvexHullPerimeter;
            Assert.Equal(511.2144515, sigma, 6);
            // The lipped sigma must match the plain sigma's hull to 6 places.
            Assert.Equal(sigma, Make(SectionType.LippedSigma, 60, 60, 200, 2, 20, 20, 10, 10, 0, 0, 60, 60, 3, 3, 15, 0.7).ConvexHullPerimeter, 6);
            // A lipped Z of r 0 is its centre line (2·(18 + 58) + 198) times t, less what the four
            // outer fillets of radius t (four segments each) cut off its outer corners.
            double cut = 4 * (1 - 2 * Math.Sin(Math.PI / 8));
            // The centre line is 350 long and t is 2, which gives 700; each of the four outer
            // corners then loses cut, about 0.939.
            Assert.Equal(350 * 2 - 4 * cut, Make(SectionType.LippedZ, 200, 2, 60, 60, 20, 20, 0, 0, 0, 0, 0).Area, 6);
            // 0.8284271247 is 2(√2 − 1), a regular octagon's area per square of its width across
            // flats: 200 outside and 180 inside after the 10 wall on both sides.
            Assert.Equal(0.8284271247 * 200 * 200 - 0.8284271247 * 180 * 180, Make(SectionType.HollowOctagon, 200, 10, 0).Area, 3);
        }
    }
}
