/*
 * Checks materials through xUnit facts: defaults built without a library, values kept per standard
 * and their fall-back, the fy range table, cloning and comparison, and the library operations of
 * TMatLibOp. Most facts start from New, which fills a material with the defaults of its type. The
 * library facts write temporary files and read them back. MissingLibraryFileIsReported sets the
 * static dialog message handler to capture the shown text, and it stays set after that fact ends.
 */
using System.Collections;
using System.IO;
using Galretia;
using Galretia.Units;
using GalreTia.GARNONIX.General;
using GalreTia.GARNONIX.Physical;
using Xunit;

public class MaterialTests
{
	const Standards Ec3 = Standards.snEN_1993_1_1_2005_NA_20140401;

	/// <summary>
	/// Without an owner (null). An empty name is replaced by the initialisation ("New steel" for
	/// steel, as the first fact expects), while the later facts rely on a given name surviving it.
	/// </summary>
	static TMaterial New(MaterialType type, string name = "")
	{
		TMaterial m = new TMaterial(null);
		m.Name = name;
		m.InitialisationWithDefaultValuesWithoutLibrary(type);
		return m;
	}

	[Fact]
	public void DefaultsDependOnTypeAndStandard()
	{
		TMaterial steel = New(MaterialType.mtSteel);
		Assert.Equal("New steel", steel.Name);
		Assert.Equal(210000, steel[Ec3], 6);
		// Getfy depends on its second argument: 16 gives 235 and 40 gives 225, the first two
		// entries of the range table checked in the next fact.
		Assert.Equal(225, steel.Getfy(Ec3, 40), 6);
		Assert.Equal(235, steel.Getfy(Ec3, 16), 6);
		// The two standards share the type but differ here: 1.1 against 1.0.
		Assert.Equal(1.1, steel.GetSteel_GammaM0(Ec3));
		Assert.Equal(1.0, steel.GetSteel_GammaM0(Standards.snEN_1993_1_1_2005_NA_20110107));
		Assert.Equal(2452.5, New(MaterialType.mtConcrete).get_Density(Standards.snEN_1992_1_1_2011));
	}

	[Fact]
	public void EachFyRangeValueIsGetfyInsideTheRange()
	{
		TMaterial steel = New(MaterialType.mtSteel);
		double[] en10025 = { 235, 225, 215, 215, 215, 195 };
		TAdvListDouble zones = steel.GetRangeZones(Ec3, TSteelParameterType.sptFy);
		// GetRangeZones holds two entries per range, so six ranges give 12 entries.
		Assert.Equal(2 * en10025.Length, zones.Count);
		for (int i = 0; i < en10025.Length; i++)
		{
			Assert.Equal(en10025[i], steel.GetRangeValue(Ec3, i, TSteelParameterType.sptFy), 6);
			// zones[2 * i + 1] is the second entry of range i; Getfy at that point must give range
			// i's value, e.g. i = 1 reads zones[3] and expects 225.
			Assert.Equal(en10025[i], steel.Getfy(Ec3, zones[2 * i + 1]), 6);
		}
		// Changing range 1 to 230 moves Getfy at 30, which lies in range 1, but leaves 16 in range
		// 0 at 235.
		steel.SetRangeValue(Ec3, 1, TSteelParameterType.sptFy, 230);
		Assert.Equal(230, steel.Getfy(Ec3, 30), 6);
		Assert.Equal(235, steel.Getfy(Ec3, 16), 6);
	}

	[Fact]
	public void CloneIsEqualAndIndependent()
	{
		TMaterial steel = New(MaterialType.mtSteel);
		TMaterial copy = (TMaterial)steel.Clone();
		Assert.True(steel.Compare(copy, true));
		// Changing the copy must break equality and leave the original at 210000, so the clone
		// holds values of its own.
		copy[Ec3] = 200000;
		Assert.False(steel.Compare(copy, true));
		Assert.Equal(210000, steel[Ec3], 6);
		Assert.False(steel.Compare(New(MaterialType.mtConcrete), false));
	}

	[Fact]
	public void ObservableMaterialClonesIndependently()
	{
		TMaterial plain = New(MaterialType.mtSteel);
		TMaterial observed = new TMaterial(null);
		// This material reads its values through a MaterialItem wrapping the plain material's
		// item; its clone must still not write back into it.
		observed.NotifyMaterialItem = new GalreTia.Gateway.Client.MaterialItem { Data = plain.MaterialItem };
		Assert.Equal(210000, observed[Ec3], 6);
		TMaterial copy = (TMaterial)observed.Clone();
		copy[Ec3] = 200000;
		Assert.Equal(210000, observed[Ec3], 6);
	}

	[Fact]
	public void LibraryFileRoundTrip()
	{
		string file = Path.GetTempFileName();
		TMaterial steel = New(MaterialType.mtSteel), kept = New(MaterialType.mtTimber);
		// The expected read of kept then steel means the write left out the steel marked
		// NotToKeepInLib and the later add appended it at the end.
		steel.NotToKeepInLib = true;
		new TMatLibOp().WriteMaterialLibrary(new TAdvList { steel, kept }, file, false);
		new TMatLibOp().AddNewMaterialInMaterialLibrary(file, steel);
		TAdvList read = new TAdvList();
		new TMatLibOp().GiveAllMaterialsFromLibrary(file, ref read);
		Assert.Equal(2, read.Count);
		Assert.True(((TMaterial)read[0]).Compare(kept, true));
		Assert.True(((TMaterial)read[1]).Compare(steel, true));
	}

	[Fact]
	public void PersonalLibraryTakesStandardValuesByName()
	{
		TMaterial personal = New(MaterialType.mtSteel, "S235"), own = New(MaterialType.mtSteel, "Mine");
		TMaterial standard = New(MaterialType.mtSteel, "S235"), extra = New(MaterialType.mtConcrete, "C25");
		standard[Ec3] = 205000;
		TAdvList list = new TAdvList { personal, own };
		// S235 takes the standard's 205000 by name while Mine keeps 210000; the extension then
		// appends only C25, as S235 is already there.
		new TMatLibOp().OverWritePersonalMaterialLibWithStandardProperties(ref list, new TAdvList { standard, extra }, false);
		new TMatLibOp().ExtendPersonalMaterialLibWithNewStandardMaterials(ref list, new TAdvList { standard, extra });
		Assert.Equal(205000, personal[Ec3], 6);
		Assert.Equal(210000, own[Ec3], 6);
		Assert.Equal(new object[] { personal, own, extra }, list.ToArray());
	}

	[Fact]
	public void UpdateFromStandardFileRenamesClashesAndKeepsDefaults()
	{
		string file = Path.GetTempFileName();
		TMaterial same = New(MaterialType.mtSteel, "S235"), clash = New(MaterialType.mtSteel, "C25");
		TMaterial concrete = New(MaterialType.mtConcrete, "C25");
		new TMatLibOp().WriteMaterialLibrary(new TAdvList { New(MaterialType.mtSteel, "S235"), concrete }, file);
		clash[Ec3] = 190000;
		clash.DefaultMaterial = true;
		TAdvList list = new TAdvList { same, clash };
		// The file's S235 matches by name and is not added; the steel named C25 clashes with the
		// file's concrete C25, so it is renamed and the concrete is appended as third entry.
		new TMatLibOp().UpdateStandardMaterials(file, ref list);
		Assert.Equal(3, list.Count);
		Assert.Equal("C25(1)", clash.Name);
		Assert.True(clash.DefaultMaterial);
		Assert.True(((TMaterial)list[2]).Compare(concrete, true));
	}

	[Fact]
	public void NextNameCountsOnFromTheNumber()
	{
		bool existing = false;
		TAdvList list = new TAdvList { New(MaterialType.mtSteel, "Steel(2)"), New(MaterialType.mtSteel, "Steel(3)") };
		// Steel(3) is taken too, so counting goes on past it to Steel(4); a name not in the list
		// comes back unchanged.
		Assert.Equal("Steel(4)", MaterialLibraryOperations.GetNextName("Steel(2)", list, ref existing));
		Assert.Equal("Timber", MaterialLibraryOperations.GetNextName("Timber", list, ref existing));
	}

	[Fact]
	public void ValuesFallBackToParentThenGeneral()
	{
		TMaterial m = new TMaterial();
		m.SetValue(0.3, Standards.snGeneral, "Poisson Ratio");
		m.SetValue(1.2, Standards.snEN_1993_1_1_2007, "gamma_m0");
		// Set only under snGeneral, yet read under Ec3.
		Assert.Equal(0.3, m.get_PoissonRatio(Ec3));
		// Set only under snEN_1993_1_1_2007, which serves as Ec3's parent here.
		Assert.Equal(1.2, m.GetSteel_GammaM0(Ec3));
		// With these flags the lookup is asked about Ec3's own group, which holds nothing.
		Assert.False(m.Exists("gamma_m0", Ec3, true, false));
		Assert.Null(m.GetValue(Ec3, "Density", true, true));
	}

	[Fact]
	public void StressesAreStoredInPascal()
	{
		TMaterial m = new TMaterial();
		m[Standards.snGeneral] = 210000;
		// The 210000 set through the indexer is stored a million times larger.
		Assert.Equal(2.1e11, m.MaterialItem.Properties.PropertyGroups[0].Values[0].Value, 0);
	}

	[Fact]
	public void ChangingTheTypeDropsGroupsOfOtherTypes()
	{
		TMaterial m = New(MaterialType.mtSteel);
		// Switching to concrete removes the steel standard's group and keeps the general one.
		m.MaterialType = MaterialType.mtConcrete;
		Assert.False(m.Exists(Ec3));
		Assert.True(m.Exists(Standards.snGeneral));
	}

	[Fact]
	public void MissingLibraryFileIsReported()
	{
		string message = null;
		Borland.Vcl.Units.Dialogs.MessageHandler = s => message = s;
		TAdvList read = new TAdvList();
		new TMatLibOp().GiveAllMaterialsFromLibrary(Path.Combine(Path.GetTempPath(), "none.bml"), ref read);
		Assert.Equal("No material library file found!", message);
		Assert.Empty(read);
		// A library that fails to load is reported and left as it is, not overwritten.
		string broken = Path.GetTempFileName();
		// A library cut off after its opening tags, which can't be read.
		File.WriteAllText(broken, "<GALRETIA_MATERIAL_LIBRARY><MATERIALS>");
		Assert.ThrowsAny<System.Exception>(() => new TMatLibOp().AddNewMaterialInMaterialLibrary(broken, New(MaterialType.mtSteel)));
		// The add reads the library first, and that read's failure is what gets reported.
		Assert.StartsWith("Problem in GiveAllMaterialsFromLibrary", message);
		Assert.Equal("<GALRETIA_MATERIAL_LIBRARY><MATERIALS>", File.ReadAllText(broken));
	}
}
