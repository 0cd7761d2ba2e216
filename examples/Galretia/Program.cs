/*
 * Runs five stages in order. They cover factory-default steel and concrete with their derived
 * values, clone and compare, a material library file written and read back, section outlines with
 * extreme dimensions, a mesh and triangle integrals, and last the import conflict dialog. Dialog
 * messages go to the console before anything else runs. The clone from stage two is renamed and
 * becomes the third material in the library file, so read-back entries are matched to the written
 * ones by position.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Galretia;
using Galretia.Units;
using GalreTia;
using GalreTia.GARNONIX.General;
using GalreTia.GARNONIX.Physical;
using GalreTia.Math.Geometry;
using GalreTia.Math.LinAlg;
using SectionQuality = GalreTia.GARNONIX.Tools.Sections.SectionQuality;

// Does the jobs of 004 as a host program does: material defaults, compare, clone, a material library
// file written and read back, section outlines and extreme dimensions, and the import conflict dialog
// (--close N clicks its OK after N seconds).
static class Program
{
	static string F(double v) { return v.ToString("0.###", CultureInfo.InvariantCulture); }

	[STAThread]
	static void Main(string[] args)
	{
		// Sends every dialog message to the console.
		Borland.Vcl.Units.Dialogs.MessageHandler = m => Console.WriteLine("message: " + m);
		Standards ec3 = Standards.snEN_1993_1_1_2005_NA_20140401;

		// 1. A steel and a concrete material with the factory defaults.
		TMaterial steel = new TMaterial();
		steel.InitialisationWithDefaultValuesWithoutLibrary(MaterialType.mtSteel);
		// steel[ec3] gives E under the standard, and fy and fu are taken for a thickness of 40 mm.
		Console.WriteLine("{0}: E = {1} N/mm², fy(t = 40 mm) = {2}, fu(t = 40 mm) = {3}, γM0 = {4}, ρ = {5}", steel.GetCompleteName(1),
			F(steel[ec3]), F(steel.Getfy(ec3, 40)), F(steel.Getfu(ec3, 40)), F(steel.GetSteel_GammaM0(ec3)), F(steel.get_Density(ec3)));
		TMaterial concrete = new TMaterial();
		concrete.InitialisationWithDefaultValuesWithoutLibrary(MaterialType.mtConcrete);
		Console.WriteLine("{0}: E = {1} N/mm², ν = {2}", concrete.GetCompleteName(1), F(concrete[Standards.snEN_1992_1_1_2011]), F(concrete.get_PoissonRatio(Standards.snEN_1992_1_1_2011)));

		// 2. Clone and compare.
		TMaterial copy = (TMaterial)steel.Clone();
		Console.WriteLine("clone equals original: {0}", steel.Compare(copy, true));
		// Only the clone is changed, so the original E printed next shows whether the two share
		// the value.
		copy[ec3] = 200000;
		Console.WriteLine("after E of the clone = 200000: equal {0}, original E = {1}", steel.Compare(copy, true), F(steel[ec3]));
		Console.WriteLine("steel equals concrete: {0}", steel.Compare(concrete, false));

		// 3. A material library file: write, read back, add a material, unique names.
		string file = Path.Combine(Path.GetTempPath(), "Material_Library.bml");
		TMatLibOp op = new TMatLibOp();
		TAdvList library = new TAdvList { steel, concrete };
		op.WriteMaterialLibrary(library, file);
		// The name comes from GetNextName over the library before the copy is added to the file.
		// created is passed by reference.
		copy.Name = MaterialLibraryOperations.GetNextName(steel.Name, library, ref created);
		op.AddNewMaterialInMaterialLibrary(file, copy);
		TAdvList read = new TAdvList();
		op.GiveAllMaterialsFromLibrary(file, ref read);
		Console.WriteLine("library file {0}: {1} materials read back", file, read.Count);
		for (int i = 0; i < read.Count; i++)
		{
			TMaterial m = (TMaterial)read[i];
			// Matches by position: index 0 is steel, 1 is concrete, and anything later is the
			// renamed copy.
			TMaterial written = i == 0 ? steel : i == 1 ? concrete : copy;
			Console.WriteLine("  {0}: same as written {1}", m.GetCompleteName(1), m.Compare(written, true));
		}

		// 4. Section outlines, extreme dimensions and integrals.
		ParametricSection definition = new ParametricSection { ID = Guid.NewGuid(), SectionType = ParametricSectionType.SymmetricI_Shape };
		foreach (var p in new[] { ("B", 0.2), ("H", 0.3), ("tw", 0.01), ("tf", 0.015), ("r", 0.018) })
			definition.Measurements.Add(new Measurement { Name = p.Item1, Value = p.Item2 });
		TParametricSection beam = new TParametricSection(definition);
		List<Polygon<Vector2>> outlines = null, openings = null;
		// outlines and openings start as null and are filled through ref.
		TSectionTools.GetOutlines(beam, ref outlines, ref openings, SectionQuality.Low, false);
		Console.WriteLine("I section: {0} outline(s) of {1} points, {2} opening(s)", outlines.Count, outlines[0].PointsCount, openings.Count);
		CustomSection assembly = new CustomSection { ID = Guid.NewGuid() };
		assembly.Sections.Add(new CustomSectionPart { SectionID = definition.ID });
		// The assembly has a single part with no offset and no material.
		TCustomSection custom = new TCustomSection(assembly, beam);
		double hMin = 0, hMax = 0, wMin = 0, wMax = 0;
		TSectionTools.GetExtremeDimensions(custom, ref hMin, ref hMax, ref wMin, ref wMax);
		Console.WriteLine("extreme dimensions in mm: height {0}..{1}, width {2}..{3}", F(hMin), F(hMax), F(wMin), F(wMax));
		Console.WriteLine("mesh: {0} triangles", TSectionTools.GetMesh(beam, SectionQuality.Low).Count);
		// Right triangle with legs of 3: area 3 × 3 / 2 = 4.5, and its centre is (1, 1). The exact
		// Ix about y = 0 is 3 × 3³ / 12 = 6.75.
		doublexy a = new doublexy(0, 0), b = new doublexy(3, 0), c = new doublexy(0, 3);
		Console.WriteLine("triangle (0,0) (3,0) (0,3): area {0}, Ix about y = 0: {1}", F(SectionTools.CalculSurfaceTriangleAvec3Points2D(0, 0, 3, 0, 0, 3)),
			F(SectionTools.CalculateIxTriangle(a, b, c, SectionTools.GetTriangleCenter(a, b, c), 0)));

		// 5. The import conflict dialog over a gateway material library with two conflicts.
		int close = Array.IndexOf(args, "--close");
		ImportConflicts.Show(close >= 0 ? int.Parse(args[close + 1]) : 0);
	}

	static bool created;
}
