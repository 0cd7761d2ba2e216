/*
 * Tests unit conversion and the UnitValue display as the unit system changes. Iso regions are cut
 * from meshes of the unit square with a chosen field, and the tests check the INI reader,
 * XmlHelper attribute parsing and EnumUtils text conversion. SquareMesh meshes the square from an
 * outline of 4n points and stores the field value at every vertex index. The iso tests then split
 * that mesh at a level, below or above, and check the areas, loops and boundaries.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using GalreTia.Math.Mesh;
using GalreTia.Math.Mesh.Entities;
using GalroRel.IOXML;
using GalroRel.IsoRegions;
using GalroRel.Materials.Calculation;
using GalroRel.Tools;
using GalroRel.Units;
using Xunit;

namespace GalroRel.Tests
{
    public class UnitsIsoAndToolsTests
    {
        [Fact]
        public void UnitsJob_ConversionSystemsAndUnitValue()
        {
            // Calculation values for length are in millimetres: 250 is shown as 0.25 m, and the
            // reverse conversion gives 250 again.
            Assert.Equal(0.25, UserUnits.DisplayValue(250, Unit.m), 12);
            Assert.Equal(250, UserUnits.CalculationValue(0.25, Unit.m), 12);
            Assert.Equal(145.0377, UserUnits.DisplayValue(1, Unit.psi), 4);
            // Unit names match without regard to case, and an unknown name such as "furlong" falls
            // back to mm.
            Assert.Equal(Unit.Celsius, UserUnits.StringToUnit("°c"));
            Assert.Equal(Unit.mm, UserUnits.StringToUnit("furlong"));

            var units = new UserUnits(UnitCategory.SectionDimension, UnitCategory.Temperature);
            var value = new UnitValue(units, UnitCategory.SectionDimension) { Value = 200 };
            var changed = new List<string>();
            value.PropertyChanged += (s, e) => changed.Add(e.PropertyName);
            // Display in mm uses one decimal; 200 mm in US units is 200/25.4 = 7.874, shown as
            // "7.87in".
            Assert.Equal("200.0mm", value.ToString());
            units.ChangeUnits("us");
            // Changing the system raises PropertyChanged for DisplayValue on values bound to these
            // units.
            Assert.Equal("7.87in", value.ToString());
            Assert.Contains("DisplayValue", changed);
            units.ChangeUnits("SI");
            Assert.Equal("0.200m", value.ToString());
            // In SI the section dimension is metres, stepped by 0.001.
            Assert.Equal(0.001, value.Increment, 12);
            units.ChangeUnits("Martian");
            // An unknown system name gives mm, not the metres set just before.
            Assert.Equal(Unit.mm, units.GetItem(UnitCategory.SectionDimension).Unit);
            // 293 shows as exactly 20 to nine places, so the offset used is 273, not 273.15.
            Assert.Equal(20, units.DisplayValue(293, UnitCategory.Temperature), 9);
        }

        /// <summary>
        /// The outline runs counter-clockwise with n points per side, each corner listed once:
        /// bottom left to right, right side up, top right to left, left side down.
        /// </summary>
        private static Triangle[] SquareMesh(int n, out double[] nodal, Func<double, double, double> f)
        {
            var mesher = new Mesher();
            var outline = new List<Vertex>();
            for (int i = 0; i < 4 * n; i++)
            {
                int side = i / n, k = i % n;
                double t = (double)k / n;
                outline.Add(side == 0 ? new Vertex(-1, t, 0) : side == 1 ? new Vertex(-1, 1, t) : side == 2 ? new Vertex(-1, 1 - t, 1) : new Vertex(-1, 0, 1 - t));
            }
            mesher.PlanarGraph.AddRegion(outline, false);
            mesher.GenerateImprovedMesh();
            Triangle[] mesh = mesher.Triangulation.ToArray();
            // The array has three slots per triangle and is indexed by vertex Index; a vertex
            // shared by several triangles gets the same value each time.
            nodal = new double[mesh.Length * 3];
            foreach (Triangle t in mesh)
                foreach (Vertex v in new[] { t.VertexA, t.VertexB, t.VertexC })
                    nodal[v.Index] = f(v.X, v.Y);
            return mesh;
        }

        [Fact]
        public void IsoRegionJob_BelowAndAboveSplitTheMeshAlongTheIsoLine()
        {
            double[] nodal;
            // With n 1 the square is two triangles. The part where x + y is above 1.5 is a corner
            // triangle with legs of 0.5 and area 0.125, which leaves 0.875 below.
            Triangle[] mesh = SquareMesh(1, out nodal, (x, y) => x + y);
            var below = new IsoRegion(mesh, nodal, 1.5);
            var above = new IsoRegion(mesh, nodal, 1.5, IsoRegion.IsoRegionType.aboveIsoValue);
            Func<IsoRegion, double> area = r => r.Triangles.Sum(t => { t.CalculateArea(); return t.Area; });
            Assert.Equal(0.875, area(below), 9);
            Assert.Equal(0.125, area(above), 9);
            below.GenerateIsoLoops();
            Assert.Single(below.IsoLoops);
            // One loop runs through every boundary point of the region.
            Assert.Equal(below.Boundary.Count, below.IsoLoops[0].Length);
        }

        [Fact]
        public void IsoRegion_KeepsTheInsidePartOfTrianglesCutAtANode()
        {
            // Each field puts both ends of one diagonal at the iso value, so one of them cuts the
            // two triangles of the square at a node.
            foreach (Func<double, double, double> f in new Func<double, double, double>[] { (x, y) => x - y, (x, y) => x + y - 1 })
            {
                double[] nodal;
                Triangle[] mesh = SquareMesh(1, out nodal, f);
                Func<IsoRegion, double> area = r => r.Triangles.Sum(t => { t.CalculateArea(); return t.Area; });
                var below = new IsoRegion(mesh, nodal, 0);
                // x − y = 0 and x + y − 1 = 0 each run along a diagonal, so each side holds half
                // the square.
                Assert.Equal(0.5, area(below), 9);
                Assert.Equal(0.5, area(new IsoRegion(mesh, nodal, 0, IsoRegion.IsoRegionType.aboveIsoValue)), 9);
                below.GenerateIsoLoops();
                Assert.Single(below.IsoLoops);
                Assert.Equal(below.Boundary.Count, below.IsoLoops[0].Length);
            }
        }

        [Fact]
        public void IsoLoops_FindTheHoleAroundAHotCentre()
        {
            double[] nodal;
            // With n 8 the outline has 32 points, and the field is the distance from the centre.
            Triangle[] mesh = SquareMesh(8, out nodal, (x, y) => Math.Sqrt((x - 0.5) * (x - 0.5) + (y - 0.5) * (y - 0.5)));
            var ring = new IsoRegion(mesh, nodal, 0.3, IsoRegion.IsoRegionType.aboveIsoValue);
            ring.GenerateIsoLoops(true);
            // Above 0.3 is a ring: one loop for the square's edge and one for the hole around the
            // centre.
            Assert.Equal(2, ring.IsoLoops.Length);
            Assert.Equal(1, ring.IsHole.Count(h => h));
            // 100 lies above every value (the largest is √0.5, about 0.707), so the whole square
            // is below and its boundary is the 32 outline points.
            var triangle = new IsoRegion(mesh, nodal, 100);
            triangle.GenerateIsoBoundary();
            Assert.Equal(32, triangle.Boundary.Count);
            // Nothing lies below −1, so no boundary is built.
            Assert.Null(new IsoRegion(mesh, nodal, -1).Boundary);
        }

        [Fact]
        public void ToolsJob_IniXmlAndEnumTexts()
        {
            string path = Path.GetTempFileName();
            // A line before any section, a padded section name and value, a comma decimal, a
            // semicolon pair, a line with two equals signs and a non-numeric flag.
            File.WriteAllLines(path, new[] { "ignored=1", "[ Fire ]", " Duration = 3600 ", "Factor=1,5", "Origin=2.5;3", "Bad=a=b", "On=1", "Off=yes" });
            var ini = new GalroRel.IniReader.IniReader(path);
            // The file is deleted right after construction, so the reader must have read it all by
            // then.
            File.Delete(path);
            Assert.Equal(3600, ini.GetEntryInt32("FIRE", "DURATION"));
            Assert.Equal(1.5, ini.GetEntryDouble("FIRE", "FACTOR"));
            // The line with two equals signs gives no value.
            Assert.Equal("", ini.GetEntry("FIRE", "BAD"));
            // Section and key names from the file are matched as upper case: "FIRE" finds the
            // section, "fire" does not.
            Assert.Equal("", ini.GetEntry("fire", "DURATION"));
            var section = ini.GetIniSection("FIRE");
            Assert.Equal(3, section.GetEntryAsVector2("ORIGIN").Y);
            Assert.True(section.GetEntryAsBoolean("ON"));
            // Only a numeric 1 counts as true; "yes" is false, and reads as 0 when asked for an
            // integer.
            Assert.False(section.GetEntryAsBoolean("OFF"));
            Assert.Equal(0, section.GetEntryAsInt32("OFF"));

            XmlReader r = XmlReader.Create(new StringReader("<a n=\"7\" d=\"2,5\" e=\"2.5\" x=\"x\"/>"));
            r.Read();
            // ReadDouble takes both comma and point decimals; a missing attribute gives the
            // default 9, and a non-numeric one gives the default −1.
            Assert.Equal(new object[] { 7, 2.5, 2.5, 9.0, -1 }, new object[] { XmlHelper.ReadInteger(r, "n"), XmlHelper.ReadDouble(r, "d"), XmlHelper.ReadDouble(r, "e"), XmlHelper.ReadDouble(r, "missing", 9), XmlHelper.ReadInteger(r, "x", -1) });

            // ConvertToString splits names at capitals and writes "Of" as "of".
            Assert.Equal("Section Second Moment of Area", EnumUtils.ConvertToString(UnitCategory.SectionSecondMomentOfArea));
            Assert.Equal("Fire Buffer", EnumUtils.ConvertToString(MaterialType.FireBuffer));
            Assert.Equal(MaterialType.FireBuffer, EnumUtils.ConvertToEnum<MaterialType>("fire buffer"));
            // Only the spaced text matches, without regard to case; the bare name "FireBuffer"
            // finds nothing and gives Custom.
            Assert.Equal(MaterialType.Custom, EnumUtils.ConvertToEnum<MaterialType>("FireBuffer"));
        }
    }
}
