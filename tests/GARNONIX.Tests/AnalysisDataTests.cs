/*
 * Checks the copy, equality and hashing rules of analysis data classes. Each clone must be a
 * separate object that equals its source and has the same static hash. Content equality leaves out
 * marked fields and the order of content lists. Static hashes are CRC-32. Material builds the
 * MaterialProperties that SectionToolsTests also uses, where the density sets each material's
 * weight.
 */
using System;
using System.Collections.Generic;
using GalreTia.GARNONIX;
using GalreTia.GARNONIX.Analysis;
using GalreTia.GARNONIX.Analysis.Geometry;
using GalreTia.GARNONIX.General;
using Xunit;

public class AnalysisDataTests
{
	/// <summary>
	/// Returns two groups: a general one with the given density, a Poisson ratio of 0.3 and a
	/// two-point fy curve, and an empty user-defined EN 1993 group. The ID is fixed at 3.
	/// </summary>
	internal static MaterialProperties Material(Guid id, double density)
	{
		var group = new MaterialPropertyGroup { Standard = Standards.snGeneral };
		group.Values.Add(new PropertyValue { Key = MaterialPropertyGroup.KeyVal.Density, Value = density });
		group.Values.Add(new PropertyValue { Key = MaterialPropertyGroup.KeyVal.PoissonRatio, Value = 0.3 });
		var f = new PropertyFunction { Key = PropertyFunction.MatKeys.fyFunction };
		f.Points.Add(new GalreTia.GARNONIX.Math.Vector2(20, 1));
		f.Points.Add(new GalreTia.GARNONIX.Math.Vector2(600, 0.5));
		group.Functions.Add(f);
		var m = new MaterialProperties { ID = 3, MaterialID = id };
		m.PropertyGroups.Add(group);
		m.PropertyGroups.Add(new MaterialPropertyGroup { Standard = Standards.snEN_1993_1_1_2007, UserDefined = true });
		return m;
	}

	[Fact]
	public void EveryClassClonesToAnEqualCopyWithTheSameHash()
	{
		var settings = new Settings();
		settings.General.Values.Add(new KeyStringValue { Key = "CodeCheckFilterPercentageTx", Value = "90" });
		settings.StandardChecks.Add(new StandardCheck { Standard = Standards.snEN_1993_1_1_2007 });
		settings.StandardChecks[0].Bars.Add(new ElementSettings { ElementID = Guid.NewGuid() });
		var soil = new SoilProfile { ID = Guid.NewGuid() };
		soil.Layers.Add(new SoilLayer { Thickness = 2.5 });
		soil.Layers[0].Properties.Add(new PropertyValue { Key = SoilLayer.KeyVal.OCR, Value = 1.2 });
		var function = new Function();
		function.Points.Points.Add(new GalreTia.GARNONIX.Math.Vector2(0, 1));
		var section = new SectionProperties { SectionID = Guid.NewGuid() };
		section.PropertyGroups.Add(new SectionPropertyGroup { Standard = Standards.snGeneral });
		var items = new List<IHasheable> { settings, Material(Guid.NewGuid(), 7850), section, soil, function,
			new BoundaryCondition { LinearSpring = 5 }, new SoilSupport { ProfileID = soil.ID } };
		foreach (IHasheable item in items)
		{
			// Clones through ICloneable and compares equality, static hash and, for classes that
			// have it, content equality and content hash.
			object clone = ((ICloneable)item).Clone();
			Assert.NotSame(item, clone);
			Assert.Equal(item, clone);
			Assert.Equal(item.GetStaticHashCode(), ((IHasheable)clone).GetStaticHashCode());
			if (item is IEquatableContent content)
			{
				Assert.True(content.HasEqualContent(clone));
				Assert.Equal(content.GetContentHashCode(), ((IEquatableContent)clone).GetContentHashCode());
			}
		}
		int before = settings.GetStaticHashCode();
		// Changing an ID nested three levels down changes the settings' static hash, so the hash
		// takes in nested lists.
		settings.StandardChecks[0].Bars[0].ElementID = Guid.NewGuid();
		Assert.NotEqual(before, settings.GetStaticHashCode());
	}

	[Fact]
	public void ContentEqualityLeavesOutTheMarkedFieldsAndTheOrderOfContentLists()
	{
		MaterialProperties a = Material(Guid.NewGuid(), 7850), b = (MaterialProperties)a.Clone();
		// b differs from a in ID, in MaterialID and in the order of its groups and values. Equals
		// and the static hash see these differences, while both content comparisons ignore them.
		b.ID = 9;
		b.MaterialID = Guid.NewGuid();
		b.PropertyGroups.Reverse();
		b.PropertyGroups[1].Values.Reverse();
		Assert.False(a.Equals(b));
		Assert.NotEqual(a.GetStaticHashCode(), b.GetStaticHashCode());
		Assert.True(a.HasEqualContent(b));
		Assert.True(a.HasEqualCriticalContent((object)b));
		Assert.Equal(a.GetContentHashCode(), b.GetContentHashCode());
		Assert.Equal(a.GetCriticalContentHashCode(), b.GetCriticalContentHashCode());

		// After the reversals, b.PropertyGroups[1] is the general group, and its Values[0] is the
		// Poisson ratio; changing it from 0.3 to 2.0 breaks content equality.
		b.PropertyGroups[1].Values[0].Value = 2.0;
		Assert.False(a.HasEqualContent(b));
		Assert.NotEqual(a.GetContentHashCode(), b.GetContentHashCode());

		// Curve points keep their order even in content equality.
		PropertyFunction f = a.PropertyGroups[0].Functions[0], g = (PropertyFunction)f.Clone();
		g.Points.Reverse();
		Assert.False(f.HasEqualContent(g));

		// The description of a section group is content but not critical content.
		var s1 = new SectionPropertyGroup { ID = 1 };
		var s2 = (SectionPropertyGroup)s1.Clone();
		s2.ID = 2;
		s2.Description.Default = "IPE 300";
		Assert.False(s1.HasEqualContent(s2));
		Assert.True(s1.HasEqualCriticalContent(s2));
		Assert.Equal(s1.GetCriticalContentHashCode(), s2.GetCriticalContentHashCode());
	}

	[Fact]
	public void StaticHashesAreCrc32AndStable()
	{
		// The CRC-32 check value of "123456789" is 0xCBF43926.
		Assert.Equal(unchecked((int)0xCBF43926), ExternalTools.GetStaticHashCode("123456789", Hashfunction.CRC32));
		var id = new Guid("0f8fad5b-d9cb-469f-a165-70867728950e");
		// Hashing an object through ExternalTools gives the same value as the object's own
		// GetStaticHashCode.
		Assert.Equal(ExternalTools.GetStaticHashCode(new GuidMapItem { BaseID = id }, Hashfunction.CRC32),
			new GuidMapItem { BaseID = id }.GetStaticHashCode());
		// A null value hashes to 0.
		Assert.Equal(0, ExternalTools.GetStaticHashCode(null, Hashfunction.CRC32));
	}
}
