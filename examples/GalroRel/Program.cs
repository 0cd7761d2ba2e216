/*
 * Exercises each GalroRel area once on sample values and prints the results. The areas are section
 * geometry for every listed shape, fire curves, thermal material curves, a material record with a
 * binary round trip and a clone, unit conversion, iso-regions over a small mesh, and the INI, XML
 * and enum helpers. Main calls the seven stage methods in a fixed order, and they share only the
 * Samples table and the Name and Try helpers. Try prints the exception type and returns the
 * default value, so a stage goes on past a shape or property that throws.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using Declarations2.Math.Functions;
using GalreTia.Math.Mesh;
using GalreTia.Math.Mesh.Entities;
using GalroRel.IOXML;
using GalroRel.IsoRegions;
using GalroRel.Materials.Calculation;
using GalroRel.Sections;
using GalroRel.SpecialFunctions.Fire;
using GalroRel.SpecialFunctions.Materials.Concrete;
using GalroRel.SpecialFunctions.Materials.Steel;
using GalroRel.Tools;
using GalroRel.Units;

namespace GalroRelExample
{
    /// <summary>
    /// Runs each job of the GalroRel library once on a few values and prints the results.
    /// </summary>
    internal static class Program
    {
        /// <summary>Dimensions (mm, angles in rad) for each shape, in its Dimensions order.</summary>
        internal static readonly Dictionary<SectionType, double[]> Samples = new Dictionary<SectionType, double[]>
        {
            { SectionType.I, new double[] { 200, 300, 8, 12, 10 } },
            { SectionType.C, new double[] { 80, 200, 8, 12, 0 } },
            { SectionType.RC, new double[] { 100, 200, 0, 3, 20, 5 } },
            { SectionType.L, new double[] { 100, 80, 10, 8, 4 } },
            { SectionType.HC, new double[] { 200, 10 } },
            { SectionType.HR, new double[] { 200, 300, 10, 10 } },
            { SectionType.RT, new double[] { 200, 300, 10, 10, 10, 20 } },
            { SectionType.TT, new double[] { 100, 5, 5 } },
            { SectionType.Rectangle, new double[] { 200, 300 } },
            { SectionType.Circle, new double[] { 200 } },
            { SectionType.T, new double[] { 10, 200, 150, 15 } },
            { SectionType.Z, new double[] { 10, 100, 40, 10, 40, 10 } },
            { SectionType.Trapezium, new double[] { 100, 200, 150 } },
            { SectionType.TrapezoidalT, new double[] { 2, 4, 10, 8, 2 } },
            { SectionType.UnequalI, new double[] { 10, 300, 100, 80, 60, 40, 12, 12, 15, 15 } },
            { SectionType.C30, new double[] { 200, 10, 0.5 } },
            { SectionType.C31, new double[] { 200, 10, 0.5, 8, 40 } },
            { SectionType.C32, new double[] { 200, 10, 0.5, 8, 40 } },
            { SectionType.C33, new double[] { 200, 10, 0.5, 8, 40 } },
            { SectionType.C34, new double[] { 200, 10, 0.5, 8, 40 } },
            { SectionType.C35, new double[] { 200, 10, 0.5, 5 } },
            { SectionType.C40, new double[] { 200, 10, 0.5 } },
            { SectionType.C41, new double[] { 200, 10, 0.5, 8, 40 } },
            { SectionType.Sigma, new double[] { 200, 2, 60, 60, 20, 20, 0, 0, 0, 0, 60, 60, 3, 3, 15, 0.7 } },
            { SectionType.AsymmetricI, new double[] { 300, 150, 200, 15, 12, 8, 10, 10 } },
            { SectionType.LippedZ, new double[] { 200, 2, 60, 60, 20, 20, 0, 0, 0, 0, 3 } },
            { SectionType.HollowOctagon, new double[] { 200, 10, 0 } },
            { SectionType.LippedC, new double[] { 60, 60, 200, 2, 20, 20, 0, 0, 0, 0, 3 } },
            { SectionType.DoubleLippedC, new double[] { 60, 60, 200, 2, 20, 20, 10, 10, 0, 0, 3 } },
            { SectionType.U, new double[] { 60, 60, 200, 2, 3 } },
            { SectionType.Delta, new double[] { 200, 60, 60, 2, 3, 30, 20 } },
            { SectionType.LippedSigma, new double[] { 60, 60, 200, 2, 20, 20, 10, 10, 0, 0, 60, 60, 3, 3, 15, 0.7 } },
        };

        private static void Main()
        {
            Sections();
            FireCurves();
            MaterialCurves();
            MaterialRecord();
            UnitsJob();
            IsoRegions();
            Tools();
        }

        /// <summary>
        /// Looks up each sample shape three ways: by type, by the numeric ID from GetSectionInfo,
        /// and by class name. The row therefore shows whether the three lookups agree. When the
        /// lookup by type gives null, the row ends there.
        /// </summary>
        private static void Sections()
        {
            Console.WriteLine("== 1. Sections (mm)");
            foreach (var sample in Samples)
            {
                SectionGeometry s = SectionGeometry.GetInstanceOfType(sample.Key);
                int id = SectionGeometry.GetSectionInfo(sample.Key).ID;
                SectionGeometry byId = SectionGeometry.GetInstanceOfType(id);
                // The name lookup uses the class name of the instance found by type, so it runs
                // only when s is not null.
                SectionGeometry byName = s == null ? null : SectionGeometry.GetInstanceOfType(s.GetType().Name);
                Console.Write("{0,-14} ID {1,2}: by type {2}, by ID {3}, by name {4}", sample.Key, id, Name(s), Name(byId), Name(byName));
                if (s == null) { Console.WriteLine(); continue; }
                // Copies only as many values as the shorter array holds. A longer sample is cut,
                // and a shorter one leaves the remaining Dimensions as they were. For example,
                // Sigma supplies 16 values; if its Dimensions held 12, only the first 12 would be
                // copied.
                Array.Copy(sample.Value, s.Dimensions, Math.Min(sample.Value.Length, s.Dimensions.Length));
                Console.WriteLine();
                // Each property goes through Try, so a property that throws prints its exception
                // name and 0 while the others still print.
                Console.WriteLine("    area {0}, perimeter {1}, hull perimeter {2}", Try(() => s.Area), Try(() => s.OuterPerimeter), Try(() => s.ConvexHullPerimeter));
                string outlines = string.Join(", ", Enumerable.Range(0, s.NumberOfOutlines).Select(i =>
                {
                    // An outline that throws gives null from Try and prints as null.
                    List<Vertex> o = Try(() => s.OutlineVertices(i));
                    return (o == null ? "null" : o.Count + " points") + (s.IsHole(i) ? " (hole)" : "");
                }));
                Console.WriteLine("    outlines: {0}; barycentre {1}", outlines, Try(() => s.CalculateBarycenter()));
            }
            Section_I section = new Section_I { Dimensions = new double[] { 200, 300, 8, 12, 10 } };
            StringWriter text = new StringWriter();
            // Disposing the writer at the end of the using block flushes it, so text holds the
            // complete XML before it is printed and read back.
            using (XmlWriter w = XmlWriter.Create(text, new XmlWriterSettings { OmitXmlDeclaration = true }))
                section.WriteToXML(w);
            Console.WriteLine("  XML: {0}", text);
            Section_I read = new Section_I();
            // The new reader has not been advanced and sits before the root element when
            // ReadFromXML gets it.
            read.ReadFromXML(XmlReader.Create(new StringReader(text.ToString())));
            Console.WriteLine("  read back: {0}", string.Join(" ", read.Dimensions));
        }

        private static void FireCurves()
        {
            Console.WriteLine("== 2. Fire curves (K at t s)");
            // Covers 0 to 7200 s. The hydrocarbon and external curves use their parameterless
            // constructors.
            var standard = new StandardFire(0, 7200);
            foreach (double t in new double[] { 0, 600, 1800, 3600 })
                Console.WriteLine("  t {0,5}: standard {1:F1}, hydrocarbon {2:F1}, external {3:F1}", t, standard.Y(t), new HydrocarbonFire().Y(t), new ExternalFire().Y(t));
            // The same standard curve over 0 to 120 in minutes and degrees Celsius, so Y(30) takes
            // minutes and returns °C. The loop above instead reads standard.Y(1800) in seconds and
            // K.
            Console.WriteLine("  standard, in min and °C at 30 min: {0:F1} °C", new StandardFire(0, 120, Unit.Minutes, Unit.Celsius).Y(30));
            // X inverts Y and gives the time at which the curve reaches 1000 K. dYdx gives the
            // slope at 600 s.
            Console.WriteLine("  standard inverse of 1000 K: {0:F1} s; slope at 600 s: {1:F4} K/s", standard.X(1000), standard.dYdx(600));
        }

        private static void MaterialCurves()
        {
            Console.WriteLine("== 3. Thermal material curves at 293, 673, 1073 K");
            // Every curve derives from Function, so one loop calls Y at 293, 673 and 1073 K, which
            // is about 20, 400 and 800 °C.
            var curves = new Function[] { new Concrete_Capacity_u00(), new Concrete_Capacity_u15(), new Concrete_Capacity_u30(),
                new Concrete_Conductivity_Lower(), new Concrete_Conductivity_Mean(), new Concrete_Conductivity_Upper(),
                new CarbonSteel_Capacity(), new CarbonSteel_ModifiedCapacity(), new CarbonSteel_Conductivity(),
                new StainlessSteel_Capacity(), new StainlessSteel_Conductivity() };
            foreach (Function f in curves)
                Console.WriteLine("  {0,-30} {1}", f.GetType().Name, string.Join(", ", new double[] { 293, 673, 1073 }.Select(T => f.Y(T).ToString("F3"))));
            // With the Celsius constructor, Y(400) takes degrees Celsius, which puts it near the
            // 673 K column above.
            Console.WriteLine("  at 400 °C: carbon steel cp {0:F1}, concrete cp (u00) {1:F1}", new CarbonSteel_Capacity(0, 1, Unit.Celsius).Y(400), new Concrete_Capacity_u00(0, 1, Unit.Celsius).Y(400));
        }

        private static void MaterialRecord()
        {
            Console.WriteLine("== 4. Material record");
            // Read as start 293 and spacing 400, the four k and c points fall at 293, 693, 1093
            // and 1493 K. The later queries at 693 K therefore land on the second entries, 47 and
            // 600.
            Material m = new Material { Name = "S235", Type = MaterialType.Steel, ID = Guid.NewGuid(),
                k = new IsoSpaced(new double[] { 54, 47, 41, 34 }, 293, 400), c = new IsoSpaced(new double[] { 440, 600, 800, 650 }, 293, 400),
                k_Tables = new[] { new IsoSpaced(new double[] { 0.1, 0.2 }, 293, 1000), new IsoSpaced(new double[] { 0.3, 0.4 }, 293, 1000) },
                k_TablesIndices = new double[] { 1000, 3000 } };
            Console.WriteLine("  G = {0:E3} Pa", m.Shearmodulus());
            // The 2 mm thickness is passed as 0.002. The resulting Function is then queried at 293
            // and 1293 K, the two points of each k_Tables entry read with the same start and
            // spacing.
            Function k2 = m.k_ThicknessDependent(0.002);
            Console.WriteLine("  k for 2 mm at 293 and 1293 K: {0:F3}, {1:F3}", k2.Y(293), k2.Y(1293));
            MemoryStream stream = new MemoryStream();
            m.WriteBinary(new BinaryWriter(stream));
            // Rewinds the stream so ReadBinary starts at the first byte written; otherwise it
            // would start at the end.
            stream.Position = 0;
            Material read = new Material();
            read.ReadBinary(new BinaryReader(stream));
            Console.WriteLine("  read back: {0}, {1}, ρ {2}, k(693 K) {3:F3}, c(693 K) {4:F3}", read.Name, read.Type, read.Density, read.k.Y(693), read.c.Y(693));
            Material clone = (Material)m.Clone();
            Console.WriteLine("  clone: {0}, E {1:E3}, c(693 K) {2:F3}", clone.Name, clone.YoungModulus, clone.c.Y(693));
        }

        private static void UnitsJob()
        {
            Console.WriteLine("== 5. Units");
            // The labels take calculation units of mm, K and N/mm². DisplayValue converts a
            // calculation value into the given unit, and CalculationValue converts back.
            Console.WriteLine("  250 mm in m: {0}; 0.25 m in mm: {1}; 293 K in °F: {2:F2}; 1 N/mm² in psi: {3:F2}", UserUnits.DisplayValue(250, Unit.m), UserUnits.CalculationValue(0.25, Unit.m), UserUnits.DisplayValue(293, Unit.Fahrenheit), UserUnits.DisplayValue(1, Unit.psi));
            Console.WriteLine("  unit texts: {0}, {1}; \"cm\" is {2}", UserUnits.UnitToString(Unit.mm2), UserUnits.UnitToString(Unit.Celsius), UserUnits.StringToUnit("cm"));
            // The units object covers only the three listed categories. value is bound to it, so
            // ChangeUnits below changes how the same stored 200 is displayed.
            UserUnits units = new UserUnits(UnitCategory.SectionDimension, UnitCategory.Temperature, UnitCategory.StiffnessModulus);
            UnitValue value = new UnitValue(units, UnitCategory.SectionDimension) { Value = 200 };
            Console.WriteLine("  default: {0} (format {1}, increment {2})", value, value.FormatString, value.Increment);
            // Each system name switches all the categories at once. The stored 200 stays the same,
            // and only its display and the modulus conversion change.
            foreach (string system in new[] { "SI", "US", "Imperial" })
            {
                units.ChangeUnits(system);
                Console.WriteLine("  {0,-8}: 200 mm = {1}; 210000 N/mm² = {2:F2} {3}", system, value, units.DisplayValue(210000, UnitCategory.StiffnessModulus), UserUnits.UnitToString(units.GetItem(UnitCategory.StiffnessModulus).Unit));
            }
        }

        private static void IsoRegions()
        {
            Console.WriteLine("== 6. Iso-regions of a 2 × 2 square mesh, value = x + y");
            Mesher mesher = new Mesher();
            // The region has the corners (0,0), (1,2), (2,2) and (3,0): a bottom edge of 3, a top
            // edge of 1 and a height of 2, so its area is (3 + 1) × 2 / 2 = 4.
            mesher.PlanarGraph.AddRegion(new List<Vertex> { new Vertex(0, 0, 0), new Vertex(1, 2, 0), new Vertex(2, 2, 2), new Vertex(3, 0, 2) }, false);
            mesher.GenerateImprovedMesh();
            Triangle[] mesh = mesher.Triangulation.ToArray();
            // Sized as the largest vertex index across all triangles plus one, so every index the
            // mesh uses has a slot. Slots no triangle uses stay 0.
            double[] nodal = new double[mesh.Max(t => Math.Max(t.VertexA.Index, Math.Max(t.VertexB.Index, t.VertexC.Index))) + 1];
            foreach (Triangle t in mesh)
                foreach (Vertex v in new[] { t.VertexA, t.VertexB, t.VertexC })
                    nodal[v.Index] = v.X + v.Y;
            Console.WriteLine("  mesh: {0} triangles", mesh.Length);
            foreach (var type in new[] { IsoRegion.IsoRegionType.belowIsovalue, IsoRegion.IsoRegionType.aboveIsoValue })
            {
                // The isovalue 1.5 splits the x + y field. The below and above regions are built
                // separately from the same mesh and nodal values.
                IsoRegion region = new IsoRegion(mesh, nodal, 1.5, type);
                region.GenerateIsoLoops(true);
                // Area is read only after CalculateArea on each triangle, so the sum uses freshly
                // computed values.
                double area = region.Triangles.Sum(t => { t.CalculateArea(); return t.Area; });
                // A null Boundary prints as 0 segments and null IsoLoops as none, and IsHole is
                // indexed in step with IsoLoops.
                Console.WriteLine("  {0}: {1} triangles, area {2:F3}, {3} boundary segments, loops {4}", type, region.Triangles.Count, area,
                    region.Boundary == null ? 0 : region.Boundary.Count,
                    region.IsoLoops == null ? "none" : string.Join(", ", region.IsoLoops.Select((l, i) => l.Length + " points" + (region.IsHole[i] ? " (hole)" : ""))));
            }
        }

        private static void Tools()
        {
            Console.WriteLine("== 7. IniReader, XmlHelper, EnumUtils");
            string path = Path.Combine(Path.GetTempPath(), "galrorel-example.ini");
            // The entries mix spacing around '=', Factor uses a comma decimal, and Origin holds a
            // semicolon-separated pair. The lookups below use upper-case keys against the
            // mixed-case names in the file.
            File.WriteAllLines(path, new[] { "[FIRE]", "Duration = 3600", "Factor=1,5", "Origin=2.5;3", "Enabled=1" });
            var ini = new GalroRel.IniReader.IniReader(path);
            var section = ini.GetIniSection("FIRE");
            Console.WriteLine("  INI: duration {0}, factor {1}, origin {2}, enabled {3}", ini.GetEntryInt32("FIRE", "DURATION"), ini.GetEntryDouble("FIRE", "FACTOR"), section.GetEntryAsVector2("ORIGIN"), section.GetEntryAsBoolean("ENABLED"));
            // The file is removed once its values have been printed.
            File.Delete(path);
            // The single element has a comma decimal in d and 1 in b. x is absent, so the
            // ReadInteger call with -1 shows what is returned for a missing attribute.
            XmlReader r = XmlReader.Create(new StringReader("<a n=\"7\" d=\"2,5\" s=\"text\" b=\"1\"/>"));
            // Read moves onto the element so its attributes can be read.
            r.Read();
            Console.WriteLine("  XML: {0}, {1}, {2}, {3}, missing {4}", XmlHelper.ReadInteger(r, "n"), XmlHelper.ReadDouble(r, "d"), XmlHelper.ReadString(r, "s"), XmlHelper.ReadBoolean(r, "b"), XmlHelper.ReadInteger(r, "x", -1));
            // Converts three enum values to their texts and one text, "Fire Buffer", back to a
            // MaterialType.
            Console.WriteLine("  enum texts: {0}, {1}, {2}; \"Fire Buffer\" is {3}", EnumUtils.ConvertToString(MaterialType.ReinforcementSteel), EnumUtils.ConvertToString(UnitCategory.SectionSecondMomentOfArea),
                EnumUtils.ConvertToString(UnitCategory.ThermalConductivity), EnumUtils.ConvertToEnum<MaterialType>("Fire Buffer"));
        }

        private static string Name(SectionGeometry s)
        {
            return s == null ? "null" : s.GetType().Name;
        }

        /// <summary>
        /// On any exception, writes the exception type in brackets on the current line and returns
        /// default(T): 0 for numbers, null for references. The surrounding output therefore goes on
        /// with the value it replaces.
        /// </summary>
        private static T Try<T>(Func<T> f)
        {
            try { return f(); }
            catch (Exception e) { Console.Write("[{0}] ", e.GetType().Name); return default(T); }
        }
    }
}
