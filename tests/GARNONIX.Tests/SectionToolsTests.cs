using System;
using System.Collections.Generic;
using GalreTia.Math.Geometry;
using GalreTia.Math.LinAlg;
using GalreTia.GARNONIX.General;
using GalreTia.GARNONIX.Physical;
using GalreTia.GARNONIX.Tools;
using Xunit;
using Result = GalreTia.GARNONIX.Tools.Sections.Result;
using Quality = GalreTia.GARNONIX.Tools.Sections.SectionQuality;

public class SectionToolsTests
{
	static ParametricSection Section(ParametricSectionType type, params object[] nameValues)
	{
		var s = new ParametricSection { ID = Guid.NewGuid(), SectionType = type };
		for (int i = 0; i < nameValues.Length; i += 2)
			s.Measurements.Add(new Measurement { Name = (string)nameValues[i], Value = Convert.ToDouble(nameValues[i + 1]) });
		return s;
	}

	static readonly ParametricSection I = Section(ParametricSectionType.SymmetricI_Shape, "B", 200, "H", 300, "tw", 10, "tf", 15);

	[Fact]
	public void AsymmetricIValuesMatchTheOutlineGravityCentre()
	{
		var ai = Section(ParametricSectionType.AsymmetricI_Shape, "Bt", 300, "Bb", 150, "H", 400, "tft", 20, "tfb", 15, "tw", 10);
		double? bt, bb, h, z;
		// GetAsymmetricIValues returns the widths, the height and z; z must match the Y of the
		// outline's gravity centre to one decimal, and X is 0.
		Sections.GetAsymmetricIValues(ai.Measurements, out bt, out bb, out h, out z);
		Assert.Equal(new double?[] { 300, 150, 400 }, new[] { bt, bb, h });
		// A measurement that was not given, here "rb", comes back as null.
		Assert.Null(Sections.GetMeasurement(ai.Measurements, "rb"));
		Result result;
		GalreTia.GARNONIX.Math.Vector2 g;
		Sections.TryGetGravityCenter(ai, out result, out g);
		Assert.Equal(Result.SUCCESS, result);
		Assert.Equal(z.Value, g.Y, 1);
		Assert.Equal(0.0, g.X, 9);
	}

	[Fact]
	public void CustomSectionGravityCentreWeighsDensitiesAndOpenings()
	{
		Guid steel = Guid.NewGuid(), concrete = Guid.NewGuid();
		var slab = Section(ParametricSectionType.ARectangularProfile, "B", 1000, "H", 150);
		var hole = Section(ParametricSectionType.ARectangularProfile, "B", 100, "H", 50);
		var custom = new CustomSection { ID = Guid.NewGuid() };
		custom.Sections.Add(new CustomSectionPart { SectionID = I.ID, MaterialID = steel });
		custom.Sections.Add(new CustomSectionPart { SectionID = slab.ID, MaterialID = concrete, Y = 225 });
		custom.Sections.Add(new CustomSectionPart { SectionID = hole.ID, IsOpening = true, X = 200, Y = 225 });
		var parametric = new List<ParametricSection> { I, slab, hole };
		var info = new ModelMaterialsInfo();
		info.Materials.Add(AnalysisDataTests.Material(steel, 7850));
		info.Materials.Add(AnalysisDataTests.Material(concrete, 2500));

		Result result;
		GalreTia.GARNONIX.Math.Vector2 g;
		Sections.TryGetGravityCenter(custom, parametric, null, info, null, null, out result, out g);
		// m is the total weight: steel × the I's area of 8700, plus concrete × the slab's 1000·150
		// = 150000 minus the opening's 100·50 = 5000, giving 145000.
		double m = 7850 * 8700 + 2500 * 145000.0;
		Assert.Equal(Result.SUCCESS, result);
		// Only the opening lies off the vertical axis, at X 200; removing 5000 of concrete there
		// shifts the centre left by 2500·5000·200/m.
		Assert.Equal(-2500.0 * 5000 * 200 / m, g.X, 6);
		Assert.Equal(2500.0 * 145000 * 225 / m, g.Y, 6);

		BoundingBox<Vector2> box;
		Sections.TryGetBoundingBox(custom, parametric, null, out result, out box);
		Assert.Equal(new[] { -500.0, -150, 500, 300 }, new[] { box.MinValues.X, box.MinValues.Y, box.MaxValues.X, box.MaxValues.Y });
		double width, height;
		Sections.TryGetDimensions(I, out result, out width, out height);
		Assert.Equal(new[] { 200.0, 300 }, new[] { width, height });

		// A material override swaps the steel for concrete: the centre moves up.
		var overrides = new List<GuidMapItem> { new GuidMapItem { BaseID = steel, ReplacedWith = concrete } };
		GalreTia.GARNONIX.Math.Vector2 g2;
		Sections.TryGetGravityCenter(custom, parametric, null, info, overrides, null, out result, out g2);
		Assert.True(g2.Y > g.Y);
	}

	[Fact]
	public void GravityCentreFailsWithoutSolidsOrParts()
	{
		var hole = Section(ParametricSectionType.ARectangularProfile, "B", 100, "H", 50);
		var custom = new CustomSection();
		custom.Sections.Add(new CustomSectionPart { SectionID = hole.ID, IsOpening = true });
		Result result;
		GalreTia.GARNONIX.Math.Vector2 g;
		Sections.TryGetGravityCenter(custom, new List<ParametricSection> { hole }, null, null, null, null, out result, out g);
		// A custom section made only of an opening has no solid weight and fails, returning a null
		// centre.
		Assert.Equal(Result.GRAVITYCENTER_FAILED, result);
		Assert.Null(g);
		// The part's section ID is not in the list, so the lookup fails before any geometry is
		// built.
		Sections.TryGetGravityCenter(custom, new List<ParametricSection>(), null, null, null, null, out result, out g);
		Assert.Equal(Result.SECTIONPART_NOT_FOUND, result);
		// A negative height is rejected as invalid section parameters.
		Sections.TryGetGravityCenter(Section(ParametricSectionType.ARectangularProfile, "B", 100, "H", -5), out result, out g);
		Assert.Equal(Result.INVALID_SECTIONPARAMETERS, result);
	}

	/// <summary>
	/// Sums each triangle's area from the absolute cross product, so the result is the same
	/// whichever way a triangle is wound.
	/// </summary>
	static double Area(List<Triangle2D> triangles)
	{
		double area = 0;
		foreach (var t in triangles)
			area += 0.5 * System.Math.Abs((t.Point2.X - t.Point1.X) * (t.Point3.Y - t.Point1.Y) - (t.Point3.X - t.Point1.X) * (t.Point2.Y - t.Point1.Y));
		return area;
	}

	[Fact]
	public void MeshTrianglesCoverASectionWithoutItsOptionalRadii()
	{
		List<Triangle2D> triangles;
		// I leaves out r, the angle r1 and r2: they count as 0.
		Assert.True(Sections.TryGetMeshTriangles(I, out triangles, Quality.High));
		Assert.Equal(8700, Area(triangles), 6);
		var angle = Section(ParametricSectionType.LProfile, "B", 90, "H", 70, "t", 8);
		Assert.True(Sections.TryGetMeshTriangles(angle, out triangles, Quality.Low));
		// The angle's area is 90·8 + (70 − 8)·8 = 720 + 496 = 1216.
		Assert.Equal(1216, Area(triangles), 6);
	}

	[Fact]
	public void MeshTrianglesFailWithoutARequiredDimension()
	{
		List<Triangle2D> triangles;
		// Neither mesher takes an I profile without tf; H, scaled while the outlines are built, is put back.
		var iProfile = Section(ParametricSectionType.IProfile, "B", 200, "H", 300, "tw", 10);
		Assert.False(Sections.TryGetMeshTriangles(iProfile, out triangles, Quality.Low));
		// On failure the out list is empty, not null.
		Assert.Empty(triangles);
		Assert.Equal(300, Sections.GetMeasurement(iProfile.Measurements, "H"));
	}
}
