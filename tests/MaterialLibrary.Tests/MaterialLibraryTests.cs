/*
 * Drives the material library editor and its helper dialogs through their controls, then checks
 * what reaches the caller. Each editor test builds a TAdvList and passes it, with a map array, by
 * ref to Library along with an action that works the open form. Afterwards the test inspects the
 * list and map that come back. Button1 is OK and Button6 is Cancel throughout. The map holds, for
 * each returned row, that row's index in the input list, or -1 for a row created in the editor. A
 * dialog's answer is registered with WhenShown before the click or call that opens it.
 */
using System;
using System.IO;
using Borland.Vcl;
using Galretia;
using GalreTia.GARNONIX.General;
using GalreTia.GARNONIX.Physical;
using MaterialLibraryInterface;
using Xunit;
using static Drive;

public class MaterialLibraryTests
{
	/// <summary>
	/// Copies the materials into a new TAdvList in argument order, so index i of the list holds the
	/// i-th argument.
	/// </summary>
	static TAdvList List(params TMaterial[] Materials) { TAdvList L = new TAdvList(); L.AddRange(Materials); return L; }

	[Fact]
	public void OkReturnsTheEditedCopies()
	{
		// Keeps a reference to concrete so the test can show that OK hands back a different
		// object, not the one passed in.
		TMaterial concrete = Material(MaterialType.mtConcrete, "C30/37", true);
		TAdvList list = List(Material(MaterialType.mtSteel, "S235", true), concrete);
		int[] map = null;
		Assert.True(Library(ref list, ref map, f =>
		{
			Select(f, 1);
			f.Edit1.Text = "C35/45";
			f.Edit2.Text = "34000";
			f.Button1.Click();
		}));
		Assert.Equal(2, list.Count);
		TMaterial edited = (TMaterial)list[1];
		Assert.NotSame(concrete, edited);
		Assert.Equal("C35/45", edited.Name);
		Assert.Equal(34000, edited.YoungModulus_E, 6);
		// No row was added or moved, so each row keeps its own input index.
		Assert.Equal(new[] { 0, 1 }, map);
	}

	[Fact]
	public void CancelLeavesTheCallersListAlone()
	{
		// before aliases the same list object, so Assert.Same proves that Cancel did not swap in a
		// new list.
		TAdvList list = List(Material(MaterialType.mtSteel, "S235", true)), before = list;
		// A map of {7} is not something the editor produces for this list, so finding it unchanged
		// shows that Cancel leaves map alone.
		int[] map = { 7 };
		Assert.False(Library(ref list, ref map, f => { f.Edit1.Text = "X"; f.Button6.Click(); }));
		Assert.Same(before, list);
		Assert.Equal("S235", ((TMaterial)list[0]).Name);
		Assert.Equal(new[] { 7 }, map);
	}

	[Fact]
	public void InvalidValuesTurnRedAndAreNotStored()
	{
		TAdvList list = List(Material(MaterialType.mtSteel, "S235", true));
		int[] map = null;
		Library(ref list, ref map, f =>
		{
			f.Edit2.Text = "abc";
			f.Edit6.Text = "0";
			f.Edit1.Text = " ";
			// Each bad entry (text for E, zero for density, a blank name) marks its edit with
			// color 255. Meanwhile the working copy keeps the old 210000, 7850 and "S235".
			Assert.Equal((TColor)255, f.Edit2.Color);
			Assert.Equal((TColor)255, f.Edit6.Color);
			Assert.Equal((TColor)255, f.Edit1.Color);
			Assert.Equal(210000, f.TempActiveMaterial.YoungModulus_E, 6);
			Assert.Equal(7850, f.TempActiveMaterial.Density, 6);
			Assert.Equal("S235", f.TempActiveMaterial.Name);
			// Once E parses, the mark goes away and the value reaches TempActiveMaterial at once,
			// before OK.
			f.Edit2.Text = "200000";
			Assert.NotEqual((TColor)255, f.Edit2.Color);
			Assert.Equal(200000, f.TempActiveMaterial.YoungModulus_E, 6);
			f.Button6.Click();
		});
	}

	[Fact]
	public void ShearModulusFollowsFromEAndNu()
	{
		TAdvList list = List(Material(MaterialType.mtSteel, "S235", true));
		int[] map = null;
		Library(ref list, ref map, f =>
		{
			f.Edit4.Text = "0.3";
			// Worked: G = E / (2(1 + nu)) = 210000 / 2.6 = 80769.2. It is shown as 80769 and
			// stored as that rounded value.
			f.SpeedButton1.Click();
			Assert.Equal("80769", f.Edit3.Text);
			Assert.Equal(80769, f.TempActiveMaterial.TransversalYoungModulus_G, 6);
			f.Button6.Click();
		});
	}

	[Fact]
	public void TypeChooserGivesTheCheckedType()
	{
		// Checking RadioButton3 gives type 3; pressing OK with nothing checked gives 0.
		WhenShown<MaterialTypeChooser.TMaterialTypeChooseForm>(c => { c.RadioButton3.Checked = true; c.Button1.Click(); });
		Assert.Equal(3, Check(MaterialTypeChooser.Units.MaterialTypeChooser.GiveMaterialTypeChoose(1)));
		WhenShown<MaterialTypeChooser.TMaterialTypeChooseForm>(c => c.Button1.Click());
		Assert.Equal(0, Check(MaterialTypeChooser.Units.MaterialTypeChooser.GiveMaterialTypeChoose(1)));
	}

	[Fact]
	public void AddPutsANewMaterialOfTheChosenTypeAfterTheSelection()
	{
		TAdvList list = List(Material(MaterialType.mtSteel, "S235", true), Material(MaterialType.mtConcrete, "C30/37", true));
		int[] map = null;
		Assert.True(Library(ref list, ref map, f =>
		{
			// Row 1 is edited first to show that its edit survives when the selection moves back
			// to row 0 and a new row is inserted between them.
			Select(f, 1);
			f.Edit2.Text = "33000";
			Select(f, 0);
			// Add opens the type chooser, answered here with type 2. The new row, named
			// "Concrete", lands right after row 0 and becomes the selected, active material.
			WhenShown<MaterialTypeChooser.TMaterialTypeChooseForm>(c => { c.RadioButton2.Checked = true; c.Button1.Click(); });
			f.Button4.Click();
			Assert.Equal(new[] { "S235", "Concrete", "C30/37" }, Names(f));
			Assert.Same(f.TempListWithMaterial[1], f.TempActiveMaterial);
			Assert.Equal(1, f.ListBox1.ItemIndex);
			f.Button1.Click();
		}));
		TMaterial added = (TMaterial)list[1];
		Assert.Equal(2, added.MaterialTypeIndex);
		Assert.False(added.DefaultMaterial);
		Assert.Equal(33000, added.YoungModulus_E, 6);
		// The added row has no input index, hence -1, and the old row 1 now sits at position 2.
		Assert.Equal(new[] { 0, -1, 1 }, map);
	}

	[Fact]
	public void CopyPutsACopyAfterTheSelection()
	{
		TMaterial timber = Material(MaterialType.mtTimber, "C24", true);
		// Timber's flag is set to show that it stays with timber and is not carried onto the copy.
		timber.NotToKeepInLib = true;
		TAdvList list = List(Material(MaterialType.mtSteel, "S235", true), timber);
		int[] map = null;
		// Row 0's E is changed to 205000 before Button7 copies it, so the copy carries the edited
		// value.
		Library(ref list, ref map, f => { Select(f, 0); f.Edit2.Text = "205000"; f.Button7.Click(); f.Button1.Click(); });
		Assert.Equal(3, list.Count);
		TMaterial copy = (TMaterial)list[1];
		Assert.NotEqual("S235", copy.Name);
		// The copy's name starts with the source name but must differ from it.
		Assert.StartsWith("S235", copy.Name);
		Assert.Equal(205000, copy.YoungModulus_E, 6);
		Assert.False(copy.DefaultMaterial);
		Assert.False(copy.NotToKeepInLib);
		Assert.True(((TMaterial)list[2]).NotToKeepInLib);
		Assert.Equal(new[] { 0, -1, 1 }, map);
	}

	[Fact]
	public void ChangingTheTypeHandsTheDefaultOn()
	{
		TAdvList list = List(Material(MaterialType.mtSteel, "S235", true), Material(MaterialType.mtSteel, "S355", false));
		int[] map = null;
		Library(ref list, ref map, f =>
		{
			// RadioButton3 turns the selected S235 into type 3. S235 loses default status, S355
			// then shows as default, and Button3 becomes visible.
			f.RadioButton3.Checked = true;
			f.RadioButton3.Click();
			Assert.False(f.CheckBox1.Checked);
			Assert.True(f.Button3.Visible);
			Select(f, 1);
			Assert.True(f.CheckBox1.Checked);
			// RadioButton5 makes S355 type 0. It also loses default and Button3 hides, so no row
			// is default after OK.
			f.RadioButton5.Checked = true;
			f.RadioButton5.Click();
			Assert.False(f.CheckBox1.Checked);
			Assert.False(f.Button3.Visible);
			f.Button1.Click();
		});
		Assert.Equal(3, ((TMaterial)list[0]).MaterialTypeIndex);
		Assert.Equal(0, ((TMaterial)list[1]).MaterialTypeIndex);
		Assert.False(((TMaterial)list[0]).DefaultMaterial || ((TMaterial)list[1]).DefaultMaterial);
	}

	[Fact]
	public void DefaultAndKeepBoxes()
	{
		TAdvList list = List(Material(MaterialType.mtSteel, "S235", true), Material(MaterialType.mtSteel, "S355", false));
		int[] map = null;
		Library(ref list, ref map, f =>
		{
			// Checking default on S355 takes it away from S235, and unchecking it again is
			// refused, so the box stays checked.
			Select(f, 1);
			f.CheckBox1.Checked = true;
			f.CheckBox1.Click();
			f.CheckBox1.Checked = false;
			f.CheckBox1.Click();
			Assert.True(f.CheckBox1.Checked);
			// Clearing CheckBox2 sets NotToKeepInLib on the selected material.
			f.CheckBox2.Checked = false;
			f.CheckBox2.Click();
			f.Button1.Click();
		});
		Assert.False(((TMaterial)list[0]).DefaultMaterial);
		Assert.True(((TMaterial)list[1]).DefaultMaterial);
		Assert.True(((TMaterial)list[1]).NotToKeepInLib);
	}

	[Fact]
	public void SortTurnsAToZThenZToA()
	{
		TAdvList list = List(Material(MaterialType.mtSteel, "B", true), Material(MaterialType.mtSteel, "C", false), Material(MaterialType.mtSteel, "A", false));
		int[] map = null;
		Library(ref list, ref map, f =>
		{
			// The first click sorts A to Z: B, C, A becomes A, B, C, and the initial-index list
			// reads [2, 0, 1]. The selection follows B to row 1.
			f.SpeedButton2.Click();
			Assert.Equal(new[] { "A", "B", "C" }, Names(f));
			Assert.Equal(new[] { 2, 0, 1 }, f.TempListWithInitialIndex);
			Assert.Equal(1, f.ListBox1.ItemIndex);
			// The second click reverses to C, B, A, so the map returned on OK is [1, 0, 2].
			f.SpeedButton2.Click();
			Assert.Equal(new[] { "C", "B", "A" }, Names(f));
			f.Button1.Click();
		});
		Assert.Equal(new[] { 1, 0, 2 }, map);
		// Rows of the same name each keep their own material.
		list = List(Material(MaterialType.mtSteel, "B", true), Material(MaterialType.mtSteel, "A", false), Material(MaterialType.mtSteel, "A", false));
		// Worked: B, A, A sorts to A, A, B, and each A keeps its own input index, giving [1, 2, 0]
		// with no index repeated.
		Library(ref list, ref map, f => { f.SpeedButton2.Click(); Assert.Equal(new[] { 1, 2, 0 }, f.TempListWithInitialIndex); f.Button1.Click(); });
	}

	[Fact]
	public void DragMovesAMaterial()
	{
		TAdvList list = List(Material(MaterialType.mtSteel, "A", true), Material(MaterialType.mtSteel, "B", false), Material(MaterialType.mtSteel, "C", false));
		int[] map = null;
		Library(ref list, ref map, f =>
		{
			// Y coordinates are in item heights: h/2 is the middle of row 0 and 2h + h/2 is the
			// middle of row 2.
			int h = f.ListBox1.ItemHeight;
			bool accept = false;
			f.ListBox1MouseDown(f.ListBox1, TMouseButton.mbLeft, TShiftState.ssLeft, 5, h / 2);
			f.ListBox1DragOver(f.ListBox1, f.ListBox1, 5, 2 * h + h / 2, TDragState.dsDragMove, ref accept);
			Assert.True(accept);
			// Dropping A on row 2 gives B, C, A with A still selected, hence the map [1, 2, 0].
			f.ListBox1DragDrop(f.ListBox1, f.ListBox1, 5, 2 * h + h / 2);
			Assert.Equal(new[] { "B", "C", "A" }, Names(f));
			Assert.Equal(2, f.ListBox1.ItemIndex);
			f.ListBox1MouseDown(f.ListBox1, TMouseButton.mbLeft, TShiftState.ssLeft, 5, h / 2);
			// 10h lies below the three rows, so the drag is refused.
			f.ListBox1DragOver(f.ListBox1, f.ListBox1, 5, 10 * h, TDragState.dsDragMove, ref accept);
			Assert.False(accept);
			f.Button1.Click();
		});
		Assert.Equal(new[] { 1, 2, 0 }, map);
	}

	[Fact]
	public void UpdateTakesTheStandardLibrary()
	{
		TMaterial s355 = Material(MaterialType.mtSteel, "S355", false);
		s355.YoungModulus_E = 205000;
		// Writes a library file beside the executable holding an S355 with E 205000 and a new
		// GL24h; the update step then reads that file.
		new TMatLibOp().WriteMaterialLibrary(List(s355, Material(MaterialType.mtTimber, "GL24h", false)),
			Path.Combine(Path.GetDirectoryName(Borland.Vcl.Units.Forms.Application.ExeName), "Material_Library.bml"));
		TAdvList list = List(Material(MaterialType.mtSteel, "S235", true), Material(MaterialType.mtSteel, "S355", false));
		int[] map = null;
		Library(ref list, ref map, f =>
		{
			// With both boxes of the update form checked, S355 takes E 205000 from the file and
			// GL24h is appended, so its map entry is -1.
			WhenShown<UpdateLib.TUpdateLibForm>(u => { u.CheckBox1.Checked = true; u.CheckBox2.Checked = true; u.Button1.Click(); });
			f.Button10.Click();
			f.Button1.Click();
		});
		Assert.Equal(new[] { "S235", "S355", "GL24h" }, Array.ConvertAll(list.ToArray(), m => ((TMaterial)m).Name));
		Assert.Equal(205000, ((TMaterial)list[1]).YoungModulus_E, 6);
		Assert.Equal(new[] { 0, 1, -1 }, map);
	}

	/// <summary>
	/// CallerFilePath fills File with this source file's path at compile time, so the test can find
	/// the shipped library relative to the source tree.
	/// </summary>
	static string Here([System.Runtime.CompilerServices.CallerFilePath] string File = "") => File;

	[Fact]
	public void ShippedStandardSteelReadsItsThicknessRanges()
	{
		TAdvList read = new TAdvList();
		// The path goes two levels up from this file's folder, then into
		// 005_MaterialLibraryInterface.
		new TMatLibOp().GiveAllMaterialsFromLibrary(Path.Combine(Path.GetDirectoryName(Here()), "..", "..", "005_MaterialLibraryInterface", "Material_Library.bml"), ref read);
		TMaterial s355 = Array.Find(read.ToArray(), m => ((TMaterial)m).Name == "S355") as TMaterial;
		Standards ec3 = Standards.snEN_1993_1_1_2005_NA_20140401;
		// For S355 under this standard, fy is 345 at thickness 30 and 295 at thickness 120, and fu
		// is 470 and 450.
		Assert.Equal(new double[] { 345, 295, 470, 450 }, new[] { s355.Getfy(ec3, 30), s355.Getfy(ec3, 120), s355.Getfu(ec3, 30), s355.Getfu(ec3, 120) });
	}

	[Fact]
	public void UpdateChooserGivesTheChoice()
	{
		// CheckBox2 alone gives 3, CheckBox1 with RadioButton1 gives 1, and Button2 gives 0 even
		// with a box checked.
		WhenShown<UpdateLib.TUpdateLibForm>(u => { u.CheckBox2.Checked = true; u.Button1.Click(); });
		Assert.Equal(3, Check(UpdateLib.Units.UpdateLib.ShowUpdateLibForm(1)));
		WhenShown<UpdateLib.TUpdateLibForm>(u => { u.CheckBox1.Checked = true; u.RadioButton1.Checked = true; u.Button1.Click(); });
		Assert.Equal(1, Check(UpdateLib.Units.UpdateLib.ShowUpdateLibForm(1)));
		WhenShown<UpdateLib.TUpdateLibForm>(u => { u.CheckBox1.Checked = true; u.Button2.Click(); });
		Assert.Equal(0, Check(UpdateLib.Units.UpdateLib.ShowUpdateLibForm(1)));
	}

	[Fact]
	public void AdvancedParametersAreCopiedBackOnOkOnly()
	{
		TMaterial concrete = Material(MaterialType.mtConcrete, "C30/37", true);
		string key = null;
		Standards standard = Standards.snGeneral;
		WhenShown<AdvancedConcreteParameters.TAdvancedConcreteParametersForm>(a =>
		{
			// Label1's caption names the standard and the caption of the scroll box's first
			// control is the parameter key. The second control is the edit for that key.
			standard = (Standards)Enum.Parse(typeof(Standards), a.Label1.Caption);
			key = a.ScrollBox1.get_Controls(0).Caption;
			((TEdit)a.ScrollBox1.get_Controls(1)).Text = "12.5";
			a.Button1.Click();
		});
		Assert.True(Check(AdvancedConcreteParameters.Units.AdvancedConcreteParameters.ShowAdvandedConcreteParametersForm(ref concrete, 1, 0, new TGalretiaParameters(), (TUsedConcreteNorms)1, 1)));
		Assert.Equal(12.5, Convert.ToDouble(concrete.GetValue(standard, key, false, false)), 6);
		// Cancel with 99 entered leaves the 12.5 stored by the earlier OK.
		WhenShown<AdvancedConcreteParameters.TAdvancedConcreteParametersForm>(a => { ((TEdit)a.ScrollBox1.get_Controls(1)).Text = "99"; a.Button2.Click(); });
		Assert.False(Check(AdvancedConcreteParameters.Units.AdvancedConcreteParameters.ShowAdvandedConcreteParametersForm(ref concrete, 1, 0, new TGalretiaParameters(), (TUsedConcreteNorms)1, 1)));
		Assert.Equal(12.5, Convert.ToDouble(concrete.GetValue(standard, key, false, false)), 6);
		TMaterial steel = Material(MaterialType.mtSteel, "S235", true), timber = Material(MaterialType.mtTimber, "C24", true);
		// For the steel and timber forms the test only checks that some parameter controls are
		// built and that OK returns true.
		WhenShown<AdvancedSteelParameters.TAdvancedSteelParametersForm>(a => { Assert.NotEqual(0, a.ScrollBox1.ControlCount); a.Button1.Click(); });
		Assert.True(Check(AdvancedSteelParameters.Units.AdvancedSteelParameters.ShowAdvandedSteelParametersForm(ref steel, 1, 0, new TGalretiaParameters(), (TUsedSteelNorms)1, 1)));
		WhenShown<AdvancedTimberParameters.TAdvancedTimberParametersForm>(a => { Assert.NotEqual(0, a.ScrollBox1.ControlCount); a.Button1.Click(); });
		Assert.True(Check(AdvancedTimberParameters.Units.AdvancedTimberParameters.ShowAdvandedTimberParametersForm(ref timber, 1, 0, new TGalretiaParameters(), (TUsedTimberNorms)1, 1)));
	}

	[Fact]
	public void AnEmptyListOpensAndTakesANewMaterial()
	{
		TAdvList list = new TAdvList();
		int[] map = null;
		Library(ref list, ref map, f =>
		{
			// With no material, the name edit is disabled, and copy and sort must run on the empty
			// list without error.
			Assert.False(f.Edit1.Enabled);
			f.Button7.Click();
			f.SpeedButton2.Click();
			WhenShown<MaterialTypeChooser.TMaterialTypeChooseForm>(c => { c.RadioButton1.Checked = true; c.Button1.Click(); });
			f.Button4.Click();
			f.Button1.Click();
		});
		Assert.Equal(1, ((TMaterial)Assert.Single(list.ToArray())).MaterialTypeIndex);
		// The only row was created in the editor, so its map entry is -1.
		Assert.Equal(new[] { -1 }, map);
	}

	[Fact]
	public void ConvertControlsToTextAndBack()
	{
		TAdvList list = List(Material(MaterialType.mtSteel, "S235", true));
		int[] map = null;
		Library(ref list, ref map, f =>
		{
			f.Edit2.Text = "abc";
			// ConvertControlsToText sets ParentColor on all six edits of Panel2. RestoreControls
			// clears it again, and afterwards Edit2 does not show color 255 despite its invalid
			// text.
			ScreenOp.Units.ScreenOp.ConvertControlsToText(f.Panel2);
			Assert.All(new[] { f.Edit1, f.Edit2, f.Edit3, f.Edit4, f.Edit5, f.Edit6 }, e => Assert.True(e.ParentColor));
			ScreenOp.Units.ScreenOp.RestoreControls(f.Panel2);
			Assert.False(f.Edit2.ParentColor);
			Assert.NotEqual((TColor)255, f.Edit2.Color);
			f.Button6.Click();
		});
	}
}
