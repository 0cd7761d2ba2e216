/*
 * Tests the section geometry helpers of TSectionTools and SectionTools. Sections are built from
 * named measurements in metres and, where a custom section is needed, wrapped around a single
 * parametric part. The tests cover outline orientation and centring, extreme dimensions reported
 * in millimetres, mesh rotation, mesh area, unit conversion and caching, the triangle integrals,
 * and how a material change reaches the parts of a custom section.
 */
using System;
using System.Collections.Generic;
using Galretia;
using Galretia.Units;
using GalreTia;
using GalreTia.GARNONIX.Physical;
using GalreTia.Math.Geometry;
using GalreTia.Math.LinAlg;
using Xunit;
using SectionQuality = GalreTia.GARNONIX.Tools.Sections.SectionQuality;

public class SectionTests
{
	/// <summary>
	/// Each tuple becomes one Measurement on a new ParametricSection with a fresh ID; values are in
	/// metres, for example B 0.2 for a 200 mm width.
	/// </summary>
	static TParametricSection Parametric(ParametricSectionType type, params (string Name, double Value)[] measurements)
	{
		ParametricSection d = new ParametricSection { ID = Guid.NewGuid(), SectionType = type };
		foreach (var m in measurements)
			d.Measurements.Add(new Measurement { Name = m.Name, Value = m.Value });
		return new TParametricSection(d);
	}

	static TParametricSection Rectangle(double b, double h)
	{
		return Parametric(ParametricSectionType.ARectangularProfile, ("B", b), ("H", h));
	}

	/// <summary>
	/// The part must be a TParametricSection, because its definition ID is the only link the custom
	/// section stores; the same instance is also handed to the constructor.
	/// </summary>
	static TCustomSection Custom(TSection part)
	{
		CustomSection c = new CustomSection { ID = Guid.NewGuid() };
		c.Sections.Add(new CustomSectionPart { SectionID = ((TParametricSection)part).Definition.ID });
		return new TCustomSection(c, part);
	}

	[Fact]
	public void OutlinesAreClockwiseAroundTheCentre()
	{
		List<Polygon<Vector2>> outlines = null, openings = null;
		// Both lists start null and are filled through ref.
		TSectionTools.GetOutlines(Rectangle(0.2, 0.1), ref outlines, ref openings, SectionQuality.Low, false);
		Polygon<Vector2> p = Assert.Single(outlines);
		Assert.Empty(openings);
		double area = 0, xMin = 1, xMax = -1;
		for (int i = 0; i < p.PointsCount; i++)
		{
			Vector2 a = p.GetPoint(i), b = p.GetPoint((i + 1) % p.PointsCount);
			// Shoelace formula: the signed area is negative for a clockwise polygon, so 0.2 by 0.1
			// must give -0.02.
			area += (a.X * b.Y - b.X * a.Y) / 2;
			xMin = Math.Min(xMin, a.X); xMax = Math.Max(xMax, a.X);
		}
		Assert.Equal(-0.02, area, 9);
		// An x range of -0.1 to 0.1 shows the 0.2-wide rectangle is centred on the origin.
		Assert.Equal(-0.1, xMin, 9);
		Assert.Equal(0.1, xMax, 9);
	}

	[Fact]
	public void ExtremeDimensionsInMillimetres()
	{
		double hMin = 0, hMax = 0, wMin = 0, wMax = 0;
		// Inputs are in metres and outputs in millimetres: H 0.1 gives 100 and B 0.2 gives 200.
		// For a rectangle the minimum and maximum are equal.
		TSectionTools.GetExtremeDimensions(Custom(Rectangle(0.2, 0.1)), ref hMin, ref hMax, ref wMin, ref wMax);
		Assert.Equal(100, hMax, 6);
		Assert.Equal(200, wMax, 6);
		Assert.Equal(100, hMin, 6);
		Assert.Equal(200, wMin, 6);
		// Cuts on the vertex levels run along the flange and web faces.
		TSectionTools.GetExtremeDimensions(Custom(Parametric(ParametricSectionType.SymmetricI_Shape, ("B", 0.15), ("H", 0.25), ("tw", 0.008), ("tf", 0.012))), ref hMin, ref hMax, ref wMin, ref wMax);
		// The I, T and L shapes only check the maxima: their overall height and width, each times
		// 1000.
		Assert.Equal((250.0, 150.0), (Math.Round(hMax, 6), Math.Round(wMax, 6)));
		TSectionTools.GetExtremeDimensions(Custom(Parametric(ParametricSectionType.TProfile, ("B", 0.12), ("H", 0.2), ("tw", 0.01), ("tf", 0.015))), ref hMin, ref hMax, ref wMin, ref wMax);
		Assert.Equal((200.0, 120.0), (Math.Round(hMax, 6), Math.Round(wMax, 6)));
		TSectionTools.GetExtremeDimensions(Custom(Parametric(ParametricSectionType.LProfile, ("B", 0.06), ("H", 0.1), ("t", 0.008))), ref hMin, ref hMax, ref wMin, ref wMax);
		Assert.Equal((100.0, 60.0), (Math.Round(hMax, 6), Math.Round(wMax, 6)));
	}

	[Fact]
	public void RotatingAMeshTurnsItsPoints()
	{
		List<TTriangle2D> mesh = new List<TTriangle2D> { new TTriangle2D { S1 = new doublexy(0.15, 0), S2 = new doublexy(0, 0.1), S3 = new doublexy(0, 0) } };
		// A quarter turn maps (x, y) to (-y, x): (0.15, 0) goes to (0, 0.15) and (0, 0.1) goes to
		// (-0.1, 0).
		TTriangle2D turned = Assert.Single(TSectionTools.Rotate(mesh, Math.PI / 2));
		Assert.Equal((0.0, 0.15), (Math.Round(turned.S1.x, 9), Math.Round(turned.S1.y, 9)));
		Assert.Equal((-0.1, 0.0), (Math.Round(turned.S2.x, 9), Math.Round(turned.S2.y, 9)));
		// The input mesh is left unchanged, so Rotate must return new triangles.
		Assert.Equal(0.15, mesh[0].S1.x);
	}

	[Fact]
	public void MeshCoversTheSectionAndIsCached()
	{
		TParametricSection s = Rectangle(0.2, 0.1);
		double xMin = 0, xMax = 0, yMin = 0, yMax = 0;
		List<TTriangle2D> mesh = TSectionTools.GetMesh(s, ref xMin, ref xMax, ref yMin, ref yMax, SectionQuality.Low);
		double area = 0;
		foreach (TTriangle2D t in mesh)
			area += SectionTools.CalculSurfaceTriangleAvec3Points2D(t.S1.x, t.S1.y, t.S2.x, t.S2.y, t.S3.x, t.S3.y);
		// The triangle areas must add up to the whole 0.2 by 0.1 rectangle, 0.02, with no gaps or
		// overlaps.
		Assert.Equal(0.02, area, 9);
		Assert.Equal(0.2, xMax - xMin, 9);
		double x = mesh[0].S1.x;
		TSectionTools.GetMesh(s, SectionQuality.Low, true, EUnitType.uSectionDimension);
		// The converted call runs twice, so it must give the millimetre mesh, x times 1000,
		// whether or not an earlier result exists.
		List<TTriangle2D> mm = TSectionTools.GetMesh(s, SectionQuality.Low, true, EUnitType.uSectionDimension);
		Assert.Equal(x * 1000, mm[0].S1.x, 9);
		// The section's own Low mesh stays in metres after the converted calls.
		Assert.Equal(x, s.get_Mesh(SectionQuality.Low)[0].S1.x, 9);
	}

	[Fact]
	public void TriangleIntegrals()
	{
		doublexy a = new doublexy(0, 0), b = new doublexy(3, 0), c = new doublexy(0, 3);
		// The centroid of (0,0), (3,0), (0,3) is (1,1).
		doublexy g = SectionTools.GetTriangleCenter(a, b, c);
		Assert.Equal(4.5, SectionTools.CalculSurfaceTriangleAvec3Points2D(0, 0, 3, 0, 0, 3), 9);
		// 6.75 is b·h³/12 = 3·27/12 for a base lying on y = 0, and 4.5 is the area 4.5 times the
		// centroid height 1.
		Assert.Equal(6.75, SectionTools.CalculateIxTriangle(a, b, c, g, 0), 9);
		Assert.Equal(4.5, SectionTools.CalculateStaticMomentXTriangle(a, b, c, g, 0), 9);
		// The order (0,0), (0,3), (3,0) turns clockwise.
		Assert.True(SectionTools.PointTriangleDansSensHorlogique(a, c, b));
	}

	[Fact]
	public void TriangleWithACornerOnTheAxisIsSplitThere()
	{
		// (0,0) lies on y = 0, (3,3) above and (3,-3) below: two halves of area 4.5, centroids 1 off.
		doublexy a = new doublexy(0, 0), b = new doublexy(3, 3), c = new doublexy(3, -3);
		// Each half contributes 4.5 times a lever arm of 1, and the two add to 9.
		Assert.Equal(9, SectionTools.CalculateDoubleStaticMomentXTriangle(a, b, c, 0), 9);
		double upper = 0, lower = 0;
		SectionTools.CalculateSurfaceComparedToAnHorizontalAxisforATriangle(a, b, c, 0, ref upper, ref lower);
		Assert.Equal(4.5, upper, 9);
	}

	[Fact]
	public void MaterialsAreFoundAndReplacedInSections()
	{
		Guid steel = Guid.NewGuid(), other = Guid.NewGuid();
		TParametricSection s = Rectangle(0.2, 0.1);
		s.Definition.MaterialID = steel;
		TCustomSection c = Custom(s);
		Assert.True(TSectionTools.ContainsMaterial(s, steel));
		// The change is made through the custom section but lands on s, because c holds that same
		// instance as its part.
		TSectionTools.ChangeMaterial(c, steel, other);
		Assert.Equal(other, s.Definition.MaterialID);
	}
}
