/*
 * Builds parametric sections from name and value pairs, queries the Sections tools for I-section
 * values, gravity centres, bounding boxes, dimensions and meshes, then compares and hashes a
 * cloned MaterialProperties. Section turns an alternating argument list into Measurements.
 * Material builds a general property group plus an empty EN 1993 group, and the density chooses
 * the Young modulus. Main runs three stages in order and reuses the result, g and box out
 * variables, so each Print reports only the most recent call into them. The custom section refers
 * to its parts by SectionID and to its materials by Guid, so the lists passed beside it must hold
 * those same objects.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using GalreTia.Math.Geometry;
using GalreTia.Math.LinAlg;
using GalreTia.GARNONIX.Analysis;
using GalreTia.GARNONIX.General;
using GalreTia.GARNONIX.Physical;
using GalreTia.GARNONIX.Tools;

// Calls the section tools (007) and the analysis data (008) as a host program does.
static class Program
{
	/// <summary>
	/// Used on both sides, as CustomSectionPart.MaterialID and as MaterialProperties.MaterialID, so
	/// a part and its material properties carry the same identifier.
	/// </summary>
	static readonly Guid Steel = new Guid("11111111-0000-0000-0000-000000000001");
	static readonly Guid Concrete = new Guid("11111111-0000-0000-0000-000000000002");

	static ParametricSection Section(ParametricSectionType type, params object[] nameValues)
	{
		var s = new ParametricSection { ID = Guid.NewGuid(), SectionType = type };
		for (int i = 0; i < nameValues.Length; i += 2)
			s.Measurements.Add(new Measurement { Name = (string)nameValues[i], Value = Convert.ToDouble(nameValues[i + 1]) });
		return s;
	}

	/// <summary>
	/// A density above 5000 picks 210e9 as the Young modulus (steel at 7850); otherwise it picks
	/// 30e9 (concrete at 2500). The general group is added first and the EN 1993 group second, and
	/// Main depends on this order after it reverses the list.
	/// </summary>
	static MaterialProperties Material(Guid id, double density)
	{
		var group = new MaterialPropertyGroup { Standard = Standards.snGeneral };
		group.Values.Add(new PropertyValue { Key = MaterialPropertyGroup.KeyVal.Density, Value = density });
		group.Values.Add(new PropertyValue { Key = MaterialPropertyGroup.KeyVal.YoungModulus, Value = density > 5000 ? 210e9 : 30e9 });
		group.Flags.Add(new PropertyFlag { Key = "Prejudicial", Value = true });
		var fy = new PropertyFunction { Key = PropertyFunction.MatKeys.fyFunction };
		// The factor stays 1.0 from 20 to 400 and then falls to 0.0 at 1200.
		fy.Points.Add(new GalreTia.GARNONIX.Math.Vector2(20, 1.0));
		fy.Points.Add(new GalreTia.GARNONIX.Math.Vector2(400, 1.0));
		fy.Points.Add(new GalreTia.GARNONIX.Math.Vector2(1200, 0.0));
		group.Functions.Add(fy);
		var m = new MaterialProperties { ID = 1, MaterialID = id };
		m.PropertyGroups.Add(group);
		m.PropertyGroups.Add(new MaterialPropertyGroup { Standard = Standards.snEN_1993_1_1_2005_NA_20140401 });
		return m;
	}

	/// <summary>
	/// Uses the invariant culture so the decimal separator is always a dot, and allows at most
	/// three decimals with no trailing zeros: 2.5 prints as 2.5, and 1/3 prints as 0.333.
	/// </summary>
	static string F(double v) { return v.ToString("0.###", CultureInfo.InvariantCulture); }

	/// <summary>
	/// A null g or box prints a dash in place of its coordinates, and result is printed through its
	/// ToString.
	/// </summary>
	static void Print(string what, Sections.Result result, GalreTia.GARNONIX.Math.Vector2 g, BoundingBox<Vector2> box)
	{
		Console.WriteLine("{0}: gravity centre {1} ({2}), bounding box {3}..{4}", what,
			g == null ? "-" : "(" + F(g.X) + "; " + F(g.Y) + ")", result,
			box == null ? "-" : "(" + F(box.MinValues.X) + "; " + F(box.MinValues.Y) + ")",
			box == null ? "-" : "(" + F(box.MaxValues.X) + "; " + F(box.MaxValues.Y) + ")");
	}

	static void Main()
	{
		// These are shared out targets that every Try call overwrites, so a printed result belongs
		// to the call made last.
		Sections.Result result;
		GalreTia.GARNONIX.Math.Vector2 g;
		BoundingBox<Vector2> box;
		List<Triangle2D> triangles;

		// 1. A parametric I section (the I-section values, gravity centre, box, mesh).
		var i = Section(ParametricSectionType.SymmetricI_Shape, "B", 200, "H", 300, "tw", 10, "tf", 15, "r", 18);
		// b and h are nullable, so a value left null prints as empty text in the line below.
		double? b, h;
		Sections.GetSymmetricIValues(i.Measurements, out b, out h);
		Console.WriteLine("I section: B = {0}, H = {1}, symmetric I: {2}", b, h, Sections.IsSymmetricI(i.SectionType));
		// The bounding-box call that follows overwrites result, so Print shows that call's result
		// next to this gravity centre.
		Sections.TryGetGravityCenter(i, out result, out g);
		Sections.TryGetOutlinesBoundingBox(i, Sections.SectionQuality.High, out result, out box);
		Print("I section", result, g, box);
		// The mesh uses Medium quality, while the bounding box above uses High.
		bool meshed = Sections.TryGetMeshTriangles(i, out triangles, Sections.SectionQuality.Medium);
		Console.WriteLine("I section mesh: {0}, {1} triangles", meshed, triangles.Count);

		var ai = Section(ParametricSectionType.AsymmetricI_Shape, "Bt", 300, "Bb", 150, "H", 400, "tft", 20, "tfb", 15, "tw", 10);
		double? bt, bb, zg;
		Sections.GetAsymmetricIValues(ai.Measurements, out bt, out bb, out h, out zg);
		Sections.TryGetGravityCenter(ai, out result, out g);
		// zg.Value throws InvalidOperationException if zg is null. The line sets the centroid
		// taken from the I-section values against the Y of the outline's gravity centre.
		Console.WriteLine("Asymmetric I: centroid above mid-depth {0} (I-section values), {1} (outline)", F(zg.Value), F(g.Y));

		// 2. A custom section of two materials: the steel I under a concrete slab with an opening.
		var slab = Section(ParametricSectionType.ARectangularProfile, "B", 1000, "H", 150);
		// Like the slab, it is only a rectangle; it becomes a hole through IsOpening in the part
		// that refers to it.
		var hole = Section(ParametricSectionType.ARectangularProfile, "B", 100, "H", 50);
		var custom = new CustomSection { ID = Guid.NewGuid() };
		custom.Sections.Add(new CustomSectionPart { SectionID = i.ID, MaterialID = Steel });
		// 225 is 300 / 2 + 150 / 2, the I's half height plus the slab's half height.
		custom.Sections.Add(new CustomSectionPart { SectionID = slab.ID, MaterialID = Concrete, Y = 225 });
		// The opening has no MaterialID and uses the slab's Y offset of 225, with X shifted by
		// 200.
		custom.Sections.Add(new CustomSectionPart { SectionID = hole.ID, IsOpening = true, X = 200, Y = 225 });
		// The parts find their definitions by ID, so the custom-section calls must get all three
		// definitions in this list.
		var parametric = new List<ParametricSection> { i, slab, hole };
		var info = new ModelMaterialsInfo();
		info.Materials.Add(Material(Steel, 7850));
		info.Materials.Add(Material(Concrete, 2500));
		// The materials info supplies the density for each MaterialID (7850 for steel, 2500 for
		// concrete). The empty list means no nested custom sections.
		Sections.TryGetGravityCenter(custom, parametric, new List<CustomSection>(), info, null, null, out result, out g);
		Sections.TryGetBoundingBox(custom, parametric, new List<CustomSection>(), out result, out box);
		Print("Custom section (steel + concrete)", result, g, box);
		double width, height;
		Sections.TryGetDimensions(custom, parametric, new List<CustomSection>(), out result, out width, out height);
		Console.WriteLine("Custom section: width {0}, height {1}", F(width), F(height));
		// Meshes each definition on its own, the hole included, so the total is a sum of the part
		// meshes and not a mesh of the assembled section.
		int count = 0;
		foreach (ParametricSection part in parametric)
			if (Sections.TryGetMeshTriangles(part, out triangles, Sections.SectionQuality.High)) count += triangles.Count;
		Console.WriteLine("Custom section parts mesh: {0} triangles", count);

		// 3. Material properties: clone, compare, hash.
		MaterialProperties steel = info.Materials[0];
		// Clone returns object, hence the cast.
		var copy = (MaterialProperties)steel.Clone();
		Console.WriteLine("MaterialProperties clone: Equals {0}, static hash {1} / {2}", copy.Equals(steel), steel.GetStaticHashCode(), copy.GetStaticHashCode());
		// Changes the identity and the group order but no values, which separates Equals from
		// HasEqualContent and from the content hash.
		copy.MaterialID = Guid.NewGuid();
		copy.PropertyGroups.Reverse();
		Console.WriteLine("Other MaterialID, groups reversed: Equals {0}, HasEqualContent {1}, content hash {2} / {3}",
			copy.Equals(steel), copy.HasEqualContent(steel), steel.GetContentHashCode(), copy.GetContentHashCode());
		// In the copy's reversed list, index 1 is the general group that Material built first, and
		// Values[0] is its density, so this changes 7850 to 7800.
		copy.PropertyGroups[1].Values[0].Value = 7800;
		Console.WriteLine("Other density: HasEqualContent {0}, HasEqualCriticalContent {1}", copy.HasEqualContent(steel), copy.HasEqualCriticalContent(steel));
	}
}
