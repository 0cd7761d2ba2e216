/*
 * Keeps a working array of materials (TempListWithMaterial) and lets the user edit it: a list box
 * on the left and property edits, type radio buttons and default/keep check boxes on the right,
 * which always show TempActiveMaterial. DlgSetup must run once the material array, language and
 * unitParameters are set, because it fills the list, numbers the rows and selects the first one.
 * Every change handler is guarded by the shared flag made, so that control updates made from code
 * do not re-run handlers. TempListWithInitialIndex runs parallel to the material array and holds
 * each row's position at setup, or -1 for a row added later. Adding, copying, sorting, dragging
 * and library updates all keep the two arrays the same length and move their entries together.
 */
namespace MaterialLibraryInterface {
	using Borland.Delphi;
	using Borland.Vcl;
	using System.ComponentModel;
	using System.IO;
	using System.Runtime.InteropServices;
	using System.Text;
	using GalretiaDeclarations;
	using Galretia.Units;
	using Math = System.Math;
	using Galretia;




	// Component: TMaterialLibraryForm
	[TUnitName("MaterialLibraryInterface")]
	public partial class TMaterialLibraryForm : TForm
	{
		public TPanel Panel1;
		public TButton Button1;
		public TButton Button2;
		public TListBox ListBox1;
		public TButton Button4;
		public TButton Button5;
		public TButton Button6;
		public Language.TTaalbox Taalbox1;
		public TButton Button10;
		public TButton Button7;
		public TSpeedButton SpeedButton2;
		public TPanel Panel2;
		public TLabel Label1;
		public TLabel Label2;
		public TLabel Label3;
		public TLabel Label4;
		public TLabel Label5;
		public TLabel Label6;
		public TLabel Label8;
		public TLabel Label9;
		public TLabel Label10;
		public TLabel Label11;
		public TLabel Label7;
		public TSpeedButton SpeedButton1;
		public TEdit Edit1;
		public TEdit Edit2;
		public TEdit Edit3;
		public TEdit Edit4;
		public TEdit Edit5;
		public TEdit Edit6;
		public TPanel Panel3;
		public TRadioButton RadioButton1;
		public TRadioButton RadioButton2;
		public TRadioButton RadioButton3;
		public TRadioButton RadioButton4;
		public TRadioButton RadioButton5;
		public TButton Button8;
		public TCheckBox CheckBox2;
		public TImage Image1;
		public TImageList ImageList1;
		public TOpenDialog OpenDialog1;
		public TCheckBox CheckBox1;
		public TButton Button3;
		public TImageList ImageList2;
		/// <summary>
		/// Re-entrancy guard shared by all handlers: each handler runs only while it is true and
		/// clears it while it changes controls, so the change events those controls raise in turn
		/// do nothing. DlgSetup keeps it false until setup is done.
		/// </summary>
		internal bool made;
		/// <summary>
		/// AtoZ and ZtoA give the direction of the next sort click; exactly one is true after
		/// DlgSetup, and adding or copying a row resets them to ascending.
		/// </summary>
		internal bool AtoZ;
		internal bool ZtoA;
		/// <summary>
		/// The working copy being edited; every row is an owned TMaterial, and FormDestroy frees
		/// them all.
		/// </summary>
		internal TMaterial[] TempListWithMaterial;
		/// <summary>
		/// Always a reference to one of the rows of TempListWithMaterial (or null when nothing is
		/// selected), never a separate copy, so edits land directly in the list.
		/// </summary>
		internal TMaterial TempActiveMaterial;
		/// <summary>
		/// Parallel to TempListWithMaterial: the row's index when DlgSetup ran, or -1 for a row
		/// created afterwards.
		/// </summary>
		internal int[] TempListWithInitialIndex;
		internal TBitmap HBitmap;
		/// <summary>
		/// True while a drag insertion line is painted on the list box, so that the MouseUp and
		/// DragOver handlers know a Repaint is needed to erase it.
		/// </summary>
		internal bool drawn;
		/// <summary>
		/// Row where the current drag started, or -1 once a drop has been handled.
		/// </summary>
		internal int IndexToMove;
		/// <summary>
		/// Slot the dragged row will be inserted before; it can equal the row count when the drop
		/// lands below the last row.
		/// </summary>
		internal int IndexToMoveAbove;
		internal int language;
		internal Galretia.TGalretiaParameters unitParameters;
		internal string initialDir;
		/// <summary>
		/// The norm and NAD values are only passed through to the advanced steel, concrete and
		/// timber parameter forms.
		/// </summary>
		internal int steelNorm;
		internal int concreteNorm;
		internal int timberNorm;
		internal int steelNAD;
		internal int concreteNAD;
		internal int timberNAD;
		/// <summary>
		/// A non-zero value in any of the used-norms fields lets CompleteRightSide show Button3 for
		/// that material type.
		/// </summary>
		internal TUsedSteelNorms steelNormsUsed;
		internal TUsedConcreteNorms concreteNormsUsed;
		internal TUsedTimberNorms timberNormsUsed;
		internal bool fromPowerConnect;
		internal TUsedMaterialFinder materialFinderFunction;
		internal TAdvList labelArray;
		public void FormDestroy(object Sender)
		{
			int i;
			int upperBound;

			System.Array arrayTemp;
			// TempActiveMaterial is not freed on its own, because it only points at one of these
			// rows.
			upperBound = ((arrayTemp = TempListWithMaterial) != null ? arrayTemp.Length : 0) - 1;
			for (i = 0; i <= upperBound; i++)
			{
				TempListWithMaterial[i].Free();
			}
		}

		public void Button4Click(object Sender)
		{
			int i, selIndex, InitalStaalIndex, result;
			bool pre = false;

			// The whole add runs with made cleared, so rebuilding the list and refilling the edits
			// does not feed back into the change handlers.
			if (made)
			{
				made = false;
				string NewName;
				int upperBound;

				System.Array arrayTemp;
				// With an empty list selIndex is -1, so the new row is inserted at slot 0.
				if (((arrayTemp = TempListWithMaterial) != null ? arrayTemp.Length : 0) > 0)
				{
					selIndex = ListBox1.ItemIndex;
				}
				else
				{
					selIndex = -1;
				}
				// The chosen type (1, 2, 3 or anything else) picks the language string used as the
				// base name, and later picks the default material whose values the new row
				// inherits.
				result = MaterialTypeChooser.Units.MaterialTypeChooser.GiveMaterialTypeChoose(language);
				switch (result)
				{
					case 1 :
						NewName = Taalbox1.GetString(23).ToString();
						break;
					case 2 :
						NewName = Taalbox1.GetString(24).ToString();
						break;
					case 3 :
						NewName = Taalbox1.GetString(25).ToString();
						break;
					default :
						NewName = Taalbox1.GetString(26).ToString();
						break;
				}
				// GetNextName receives the whole list, so the name it returns can be checked
				// against the names already present.
				NewName = MaterialLibraryOperations.GetNextName(NewName, TempListWithMaterial, ref pre);
				// The array grows by a fresh object at the end, and the contents are then shifted
				// down one slot through Assign, starting from the end so that no row is
				// overwritten before it has been read. For example, with 3 rows and selIndex 0,
				// slots 3 and 2 are filled from 2 and 1, and slot 1 becomes the new material.
				System.Array.Resize(ref TempListWithMaterial, ((arrayTemp = TempListWithMaterial) != null ? arrayTemp.Length : 0) + 1);
				TempListWithMaterial[((arrayTemp = TempListWithMaterial) != null ? arrayTemp.Length : 0) - 1] = new TMaterial(null);
				System.Array.Resize(ref TempListWithInitialIndex, ((arrayTemp = TempListWithInitialIndex) != null ? arrayTemp.Length : 0) + 1);
				for (i = ((arrayTemp = TempListWithMaterial) != null ? arrayTemp.Length : 0) - 1; i >= selIndex + 2; i--)
				{
					TempListWithMaterial[i].Assign(TempListWithMaterial[i - 1], true);
				}
				for (i = ((arrayTemp = TempListWithInitialIndex) != null ? arrayTemp.Length : 0) - 1; i >= selIndex + 2; i--)
				{
					TempListWithInitialIndex[i] = TempListWithInitialIndex[i - 1];
				}
				TempListWithMaterial[selIndex + 1].Init();
				// If there is a default material of the chosen type, the new row copies its
				// values; otherwise it is initialised without the library. It is never marked
				// default itself, and its initial index is -1.
				InitalStaalIndex = GetDefaultMaterialIndex(result);
				if (InitalStaalIndex != -1)
				{
					TempListWithMaterial[selIndex + 1].Assign(TempListWithMaterial[InitalStaalIndex], false);
				}
				else
				{
					TempListWithMaterial[selIndex + 1].InitialisationWithDefaultValuesWithoutLibrary(result);
				}
				TempListWithMaterial[selIndex + 1].DefaultMaterial = false;
				TempListWithMaterial[selIndex + 1].Name = NewName;
				TempListWithInitialIndex[selIndex + 1] = -1;
				selIndex++;

				// The list box is rebuilt from scratch because the shift changed the text of every
				// row below the insertion point.
				ListBox1.Items.Clear();

				upperBound = ((arrayTemp = TempListWithMaterial) != null ? arrayTemp.Length : 0) - 1;
				for (i = 0; i <= upperBound; i++)
				{
					ListBox1.Items.Add(TempListWithMaterial[i].GetCompleteName(language));
				}
				ListBox1.ItemIndex = selIndex;
				if (((arrayTemp = TempListWithMaterial) != null ? arrayTemp.Length : 0) > 0)
				{
					TempActiveMaterial = TempListWithMaterial[ListBox1.ItemIndex];
				}
				else
				{
					TempActiveMaterial = null;
				}
				CompleteRightSide();

				// Inserting a row breaks any sort order, so the sort button is reset to show image
				// 1 and the next click sorts ascending.
				HBitmap = new TBitmap();
				ImageList1.GetBitmap(1, HBitmap);
				SpeedButton2.Glyph.Assign(HBitmap);
				AtoZ = true;
				ZtoA = false;
				made = true;
			}
		}

		public void Button3Click(object Sender)
		{
			// The active material is passed by ref, so the parameter form can change it in place.
			// Types other than 1, 2 and 3 do nothing here.
			switch (TempActiveMaterial.MaterialTypeIndex)
			{
				case 1 :
					AdvancedSteelParameters.Units.AdvancedSteelParameters.ShowAdvandedSteelParametersForm(ref TempActiveMaterial, steelNorm, steelNAD, unitParameters, steelNormsUsed, language);
					break;
				case 2 :
					AdvancedConcreteParameters.Units.AdvancedConcreteParameters.ShowAdvandedConcreteParametersForm(ref TempActiveMaterial, concreteNorm, concreteNAD, unitParameters, concreteNormsUsed, language);
					// Only the concrete branch reloads YoungModulus_E into Edit2 after the form
					// closes, using the same unit code (17) as CompleteRightSide.
					Edit2.Text = unitParameters.BDGetUserUnit(17, TempActiveMaterial.YoungModulus_E, false);
					Edit2.Color = (TColor)(-16777211);
					break;
				case 3 :
					AdvancedTimberParameters.Units.AdvancedTimberParameters.ShowAdvandedTimberParametersForm(ref TempActiveMaterial, timberNorm, timberNAD, unitParameters, timberNormsUsed, language);
					break;
			}
		}

		/// <summary>
		/// The five type radio handlers follow one pattern. Each keeps the old type index and sets
		/// the new one, then renames the list row. If the type really changed and the material was
		/// the default of its old type, that default passes to the first other row of the old type;
		/// when no such row exists, the old type is left without a default. RadioButton5 (type 0)
		/// and RadioButton4 (type 4) always clear CheckBox1 and hide Button3.
		/// </summary>
		public void RadioButton5Click(object Sender)
		{
			int Index, i;
			bool OK;

			if (made)
			{
				made = false;
				if (RadioButton5.Checked)
				{
					Index = TempActiveMaterial.MaterialTypeIndex;
					TempActiveMaterial.MaterialTypeIndex = 0;
					// CheckBox1Click does not run for this change because made is false, so the
					// default flags are only changed by the loop below.
					CheckBox1.Checked = false;
					ListBox1.Items.set_Strings(ListBox1.ItemIndex, TempActiveMaterial.GetCompleteName(language));
					if (Index != TempActiveMaterial.MaterialTypeIndex && TempActiveMaterial.DefaultMaterial)
					{
						TempActiveMaterial.DefaultMaterial = false;
						i = 0;
						OK = false;
						System.Array arrayTemp;
						// The active row now has the new type, so this search can only hand the
						// default to a different row.
						while (!(i >= ((arrayTemp = TempListWithMaterial) != null ? arrayTemp.Length : 0) || OK))
						{
							if (TempListWithMaterial[i].MaterialTypeIndex == Index)
							{
								TempListWithMaterial[i].DefaultMaterial = true;
								OK = true;
							}
							i++;
						}
					}
					CheckBox1.Top = Panel1.ScreenToClient(Panel3.ClientToScreen(TPoint.Create(0, RadioButton5.Top))).Y;
					Button3.Visible = false;
				}
				made = true;
			}
		}

		public void RadioButton4Click(object Sender)
		{
			int Index, i;
			bool OK;

			if (made)
			{
				made = false;
				if (RadioButton4.Checked)
				{
					Index = TempActiveMaterial.MaterialTypeIndex;
					TempActiveMaterial.MaterialTypeIndex = 4;
					CheckBox1.Checked = false;
					ListBox1.Items.set_Strings(ListBox1.ItemIndex, TempActiveMaterial.GetCompleteName(language));
					if (Index != TempActiveMaterial.MaterialTypeIndex && TempActiveMaterial.DefaultMaterial)
					{
						TempActiveMaterial.DefaultMaterial = false;
						i = 0;
						OK = false;
						System.Array arrayTemp;
						while (!(i >= ((arrayTemp = TempListWithMaterial) != null ? arrayTemp.Length : 0) || OK))
						{
							if (TempListWithMaterial[i].MaterialTypeIndex == Index)
							{
								TempListWithMaterial[i].DefaultMaterial = true;
								OK = true;
							}
							i++;
						}
					}
					CheckBox1.Top = Panel1.ScreenToClient(Panel3.ClientToScreen(TPoint.Create(0, RadioButton4.Top))).Y;
					Button3.Visible = false;
				}
				made = true;
			}
		}

		public void RadioButton3Click(object Sender)
		{
			int Index, i;
			bool OK;

			if (made)
			{
				made = false;
				if (RadioButton3.Checked)
				{
					Index = TempActiveMaterial.MaterialTypeIndex;
					TempActiveMaterial.MaterialTypeIndex = 3;
					CheckBox1.Checked = false;
					ListBox1.Items.set_Strings(ListBox1.ItemIndex, TempActiveMaterial.GetCompleteName(language));
					if (Index != TempActiveMaterial.MaterialTypeIndex)
					{
						if (TempActiveMaterial.DefaultMaterial)
						{
							TempActiveMaterial.DefaultMaterial = false;
							i = 0;
							OK = false;
							System.Array arrayTemp;
							while (!(i >= ((arrayTemp = TempListWithMaterial) != null ? arrayTemp.Length : 0) || OK))
							{
								if (TempListWithMaterial[i].MaterialTypeIndex == Index)
								{
									TempListWithMaterial[i].DefaultMaterial = true;
									OK = true;
								}
								i++;
							}
						}
						// A material switched to timber that has no timber parameter list yet
						// receives one: it is copied from the timber default row if there is one,
						// otherwise it is initialised from built-in defaults.
						if (TempActiveMaterial.GetLengthListWithTimberParameters() == 0)
						{
							i = GetDefaultMaterialIndex(TempActiveMaterial.MaterialTypeIndex);
							if (i != -1)
							{
								TempActiveMaterial.AssignTimberParameters(TempListWithMaterial[i]);
							}
							else
							{
								TempActiveMaterial.InitialisationWithDefaultValuesWithoutLibrary(TempActiveMaterial.MaterialType);
							}
						}
					}
					// CheckBox1 is moved next to the checked radio button; the point is converted
					// from Panel3 to Panel1 coordinates because the two controls sit in different
					// panels.
					CheckBox1.Top = Panel1.ScreenToClient(Panel3.ClientToScreen(TPoint.Create(0, RadioButton3.Top))).Y;
					Button3.Visible = true;
				}
				made = true;
			}
		}

		public void RadioButton2Click(object Sender)
		{
			int Index, i;
			bool OK;

			if (made)
			{
				made = false;
				if (RadioButton2.Checked)
				{
					Index = TempActiveMaterial.MaterialTypeIndex;
					TempActiveMaterial.MaterialTypeIndex = 2;
					CheckBox1.Checked = false;
					ListBox1.Items.set_Strings(ListBox1.ItemIndex, TempActiveMaterial.GetCompleteName(language));
					if (Index != TempActiveMaterial.MaterialTypeIndex)
					{
						if (TempActiveMaterial.DefaultMaterial)
						{
							TempActiveMaterial.DefaultMaterial = false;
							i = 0;
							OK = false;
							System.Array arrayTemp;
							while (!(i >= ((arrayTemp = TempListWithMaterial) != null ? arrayTemp.Length : 0) || OK))
							{
								if (TempListWithMaterial[i].MaterialTypeIndex == Index)
								{
									TempListWithMaterial[i].DefaultMaterial = true;
									OK = true;
								}
								i++;
							}
						}
						// The concrete counterpart of the timber step: an empty concrete parameter
						// list is filled from the concrete default row or from built-in defaults.
						if (TempActiveMaterial.GetLengthListWithConcreteParameters() == 0)
						{
							i = GetDefaultMaterialIndex(TempActiveMaterial.MaterialTypeIndex);
							if (i != -1)
							{
								TempActiveMaterial.AssignConcreteParameters(TempListWithMaterial[i]);
							}
							else
							{
								TempActiveMaterial.InitialisationWithDefaultValuesWithoutLibrary(TempActiveMaterial.MaterialType);
							}
						}
					}
					CheckBox1.Top = Panel1.ScreenToClient(Panel3.ClientToScreen(TPoint.Create(0, RadioButton2.Top))).Y;
					Button3.Visible = true;
				}
				made = true;
			}
		}

		public void RadioButton1Click(object Sender)
		{
			int Index, i;
			bool OK;
			if (made)
			{
				made = false;
				if (RadioButton1.Checked)
				{
					Index = TempActiveMaterial.MaterialTypeIndex;
					TempActiveMaterial.MaterialTypeIndex = 1;
					ListBox1.Items.set_Strings(ListBox1.ItemIndex, TempActiveMaterial.GetCompleteName(language));
					if (Index != TempActiveMaterial.MaterialTypeIndex)
					{
						if (TempActiveMaterial.DefaultMaterial)
						{
							TempActiveMaterial.DefaultMaterial = false;
							// Unlike the other type handlers, this one clears CheckBox1 only when
							// the material was a default.
							CheckBox1.Checked = false;
							i = 0;
							OK = false;
							System.Array arrayTemp;
							while (!(i >= ((arrayTemp = TempListWithMaterial) != null ? arrayTemp.Length : 0) || OK))
							{
								if (TempListWithMaterial[i].MaterialTypeIndex == Index)
								{
									TempListWithMaterial[i].DefaultMaterial = true;
									OK = true;
								}
								i++;
							}
						}
						// The steel counterpart: an empty steel parameter list is filled from the
						// steel default row or from built-in defaults.
						if (TempActiveMaterial.GetLengthListWithSteelParameters() == 0)
						{
							i = GetDefaultMaterialIndex(TempActiveMaterial.MaterialTypeIndex);
							if (i != -1)
							{
								TempActiveMaterial.AssignSteelParameters(TempListWithMaterial[i]);
							}
							else
							{
								TempActiveMaterial.InitialisationWithDefaultValuesWithoutLibrary(TempActiveMaterial.MaterialType);
							}
						}
					}
					CheckBox1.Top = Panel1.ScreenToClient(Panel3.ClientToScreen(TPoint.Create(0, RadioButton1.Top))).Y;
					Button3.Visible = true;
				}
				made = true;
			}
		}

		/// <summary>
		/// The numeric edit handlers only write to the material once the text parses and passes a
		/// range check; otherwise they set colour 255 on the edit and leave the stored value as it
		/// was. Density must be above 0.0001, so "0.00005" is rejected while "0.0002" is converted
		/// with unit code 13 and stored.
		/// </summary>
		public void Edit6Change(object Sender)
		{
			double number;
			if (made)
			{
				made = false;
				if (GeneralTools.IsDouble(Edit6.Text, true))
				{
					number = GeneralTools.StringToFloat(Edit6.Text);
					if (number > 0.0001)
					{
						TempActiveMaterial.Density = unitParameters.BDGetProgramUnit(13, number);
						Edit6.Color = (TColor)(-16777211);
					}
					else
					{
						Edit6.Color = (TColor) (255);
					}
				}
				else
				{
					Edit6.Color = (TColor) (255);
				}
				made = true;
			}
		}

		public void Edit5Change(object Sender)
		{
			double number;
			if (made)
			{
				made = false;
				if (GeneralTools.IsDouble(Edit5.Text, true))
				{
					number = GeneralTools.StringToFloat(Edit5.Text);
					// Zero is accepted for the thermal coefficient (>= 0), unlike E, G and
					// density, which must be strictly positive.
					if (number >= (float) 0.0)
					{
						TempActiveMaterial.ThermDilatationCoeff = unitParameters.BDGetProgramUnit(14, number);
						Edit5.Color = (TColor)(-16777211);
					}
					else
					{
						Edit5.Color = (TColor) (255);
					}
				}
				else
				{
					Edit5.Color = (TColor) (255);
				}
				made = true;
			}
		}

		public void SpeedButton1Click(object Sender)
		{
			double RV;
			if (made)
			{
				made = false;
				// G = E / (2(1 + ν)), rounded to a whole number. For example E = 210000 and ν =
				// 0.3 give 210000 / 2.6 = 80769.23, stored as 80769. The value is stored in
				// program units, and only the displayed text is converted. The checked cast throws
				// OverflowException if the quotient falls outside the long range.
				RV = checked((long) Math.Round(TempActiveMaterial.YoungModulus_E / (2 * (TempActiveMaterial.PoissonRatio
					 + 1))));
				TempActiveMaterial.TransversalYoungModulus_G = RV;
				// Edit3Change does not run for this text because made is false, so G is not
				// converted back from the display.
				Edit3.Text = unitParameters.BDGetUserUnit(17, RV, false);
				Edit3.Color = (TColor)(-16777211);
				made = true;
			}
		}

		public void Edit4Change(object Sender)
		{
			double number;
			if (made)
			{
				made = false;
				if (GeneralTools.IsDouble(Edit4.Text, true))
				{
					number = GeneralTools.StringToFloat(Edit4.Text);
					if (number >= (float) 0.0)
					{
						// The Poisson ratio is stored exactly as typed, with no unit conversion,
						// even though CompleteRightSide formats it with code 999.
						TempActiveMaterial.PoissonRatio = number;
						Edit4.Color = (TColor)(-16777211);
					}
					else
					{
						Edit4.Color = (TColor) (255);
					}
				}
				else
				{
					Edit4.Color = (TColor) (255);
				}
				made = true;
			}
		}

		public void Edit3Change(object Sender)
		{
			double number;
			if (made)
			{
				made = false;
				if (GeneralTools.IsDouble(Edit3.Text, true))
				{
					number = GeneralTools.StringToFloat(Edit3.Text);
					if (number > (float) 0.0)
					{
						// E and G share unit code 17 both when they are read in and when they are
						// shown.
						TempActiveMaterial.TransversalYoungModulus_G = unitParameters.BDGetProgramUnit(17, number);
						Edit3.Color = (TColor)(-16777211);
					}
					else
					{
						Edit3.Color = (TColor) (255);
					}
				}
				else
				{
					Edit3.Color = (TColor) (255);
				}
				made = true;
			}
		}

		public void Edit2Change(object Sender)
		{
			double number;
			if (made)
			{
				made = false;
				if (GeneralTools.IsDouble(Edit2.Text, true))
				{
					number = GeneralTools.StringToFloat(Edit2.Text);
					if (number > (float) 0.0)
					{
						TempActiveMaterial.YoungModulus_E = unitParameters.BDGetProgramUnit(17, number);
						Edit2.Color = (TColor)(-16777211);
					}
					else
					{
						Edit2.Color = (TColor) (255);
					}
				}
				else
				{
					Edit2.Color = (TColor) (255);
				}
				made = true;
			}
		}

		public void Edit1Change(object Sender)
		{
			string name;
			if (made)
			{
				made = false;
				name = Edit1.Text;
				// A name rejected by IsValidString is only coloured; the material keeps its
				// previous name and the list row is left unchanged.
				if (GeneralTools.IsValidString(name, false))
				{
					Edit1.Color = (TColor)(-16777211);
					TempActiveMaterial.Name = name;
					ListBox1.Items.set_Strings(ListBox1.ItemIndex, TempActiveMaterial.GetCompleteName(language));
				}
				else
				{
					Edit1.Color = (TColor) (255);
				}
				made = true;
			}
		}

		public void ListBox1Click(object Sender)
		{
			System.Array arrayTemp;
			if (made)
			{
				made = false;
				if (ListBox1.ItemIndex > -1)
				{
					// Both bounds are checked, so a click that selects no row, or a row the array
					// does not have, leaves the active material as it was.
					if (ListBox1.ItemIndex < ((arrayTemp = TempListWithMaterial) != null ? arrayTemp.Length : 0))
					{
						TempActiveMaterial = TempListWithMaterial[ListBox1.ItemIndex];
						CompleteRightSide();
					}
				}
				made = true;
			}
		}

		public void CheckBox1Click(object Sender)
		{
			int i;

			System.Array arrayTemp;
			if (made)
			{
				made = false;
				// A default material cannot be unmarked directly: the box is ticked again. Another
				// row becomes the default only by being ticked itself, or through a type change.
				if (TempActiveMaterial.DefaultMaterial && !CheckBox1.Checked)
				{
					CheckBox1.Checked = true;
				}
				else
				{
					// Ticking clears the flag on every row with the same MaterialType and then
					// sets it on the active row, so each type keeps at most one default.
					for (i = 0; i <= ((arrayTemp = TempListWithMaterial) != null ? arrayTemp.Length : 0) - 1; i++)
					{
						if (TempListWithMaterial[i].MaterialType == TempActiveMaterial.MaterialType)
						{
							TempListWithMaterial[i].DefaultMaterial = false;
						}
					}
					TempActiveMaterial.DefaultMaterial = true;
				}
				made = true;
			}
		}

		public void Button2Click(object Sender)
		{
			Borland.Vcl.Units.Forms.Application.HelpContext(base.HelpContext);
		}

		public void Button10Click(object Sender)
		{
			System.Array arrayTemp;

			int slChoice;
			int i, upperbound;
			TAdvList Actual = null, Standard;

			TMaterial tempMat;
			// Choice 1 replaces the list with the library file found next to the executable.
			// Choices 2 to 4 start from copies of the current rows and apply an overwrite, an
			// extension or both, using that file as the standard. A choice of 0 or less changes
			// nothing.
			slChoice = UpdateLib.Units.UpdateLib.ShowUpdateLibForm(language);
			if (slChoice == 1)
			{
				Actual = new TAdvList();
				new Galretia.TMatLibOp().GiveAllMaterialsFromLibrary(Borland.Vcl.Units.SysUtils.ExtractFilePath(Borland.Vcl.Units.Forms.Application.ExeName)
					 + "Material_Library.bml", ref Actual);
			}
			else
			{
				if (slChoice > 0)
				{
					Actual = new TAdvList();
					upperbound = ((arrayTemp = TempListWithMaterial) != null ? arrayTemp.Length : 0) - 1;
					for (i = 0; i <= upperbound; i++)
					{
						// Copies are placed in Actual, so the library operations can change them
						// without touching the rows still on screen.
						tempMat = new Galretia.TMaterial(null);
						tempMat.Assign(TempListWithMaterial[i], true);
						Actual.Add(tempMat);
					}
					Standard = new TAdvList();
					new Galretia.TMatLibOp().GiveAllMaterialsFromLibrary(Borland.Vcl.Units.SysUtils.ExtractFilePath(Borland.Vcl.Units.Forms.Application.ExeName)
						 + "Material_Library.bml", ref Standard);
					switch (slChoice)
					{
						case 2 :
							new Galretia.TMatLibOp().OverWritePersonalMaterialLibWithStandardProperties(ref Actual, Standard, fromPowerConnect);
							break;
						case 3 :
							new Galretia.TMatLibOp().ExtendPersonalMaterialLibWithNewStandardMaterials(ref Actual, Standard);
							break;
						case 4 :
							new Galretia.TMatLibOp().OverWritePersonalMaterialLibWithStandardProperties(ref Actual, Standard, fromPowerConnect);
							new Galretia.TMatLibOp().ExtendPersonalMaterialLibWithNewStandardMaterials(ref Actual, Standard);
							break;
					}
				}
			}
			if (slChoice > 0)
			{
				// Each row is rebuilt as a new TMaterial copied from Actual, so the form keeps no
				// references into the lists used by the library operations.
				System.Array.Resize(ref TempListWithMaterial, Actual.Count);
				upperbound = Actual.Count - 1;
				for (i = 0; i <= upperbound; i++)
				{
					tempMat = (Galretia.TMaterial) Actual.get_Items(i);
					TempListWithMaterial[i] = new Galretia.TMaterial(null);
					TempListWithMaterial[i].Assign(tempMat, true);
				}
				// After a full replace the old initial indices no longer apply, so every row is new
				// (-1). Otherwise the rows keep theirs and the added standard materials are new.
				// DlgSetup numbers the rows 0..n-1, so the indices are put back after it.
				if (slChoice == 1)
				{
					TempListWithInitialIndex = new int[0];
				}
				int[] InitialIndex = new int[Actual.Count];
				for (i = 0; i <= upperbound; i++)
				{
					InitialIndex[i] = i < TempListWithInitialIndex.Length ? TempListWithInitialIndex[i] : -1;
				}
				// DlgSetup re-renders everything and selects row 0, so the previous selection and
				// sort state are dropped.
				made = false;
				DlgSetup();
				TempListWithInitialIndex = InitialIndex;
			}
		}

		/// <summary>
		/// Each click sorts the names by ordinal comparison, so case matters: "B" sorts before "a".
		/// It then applies ascending or descending order, whichever AtoZ/ZtoA says, and flips them.
		/// Rows are moved as references together with their initial index, so TempActiveMaterial
		/// can be found again by identity and reselected.
		/// </summary>
		public void SpeedButton2Click(object Sender)
		{
			int i, j;
			string[] Label1 = null;
			string[] nieuw = null;
			int[] InitialIndex = null;
			Galretia.TMaterial[] SortedMaterial = null;
			int[] SortedInitialIndex = null;
			System.Array arrayTemp;

			// An empty list has nothing to sort.
			if (((arrayTemp = TempListWithMaterial) != null ? arrayTemp.Length : 0) == 0)
			{
				return;
			}
			System.Array.Resize(ref Label1, ((arrayTemp = TempListWithMaterial) != null ? arrayTemp.Length : 0));
			System.Array.Resize(ref nieuw, ((arrayTemp = TempListWithMaterial) != null ? arrayTemp.Length : 0));
			System.Array.Resize(ref InitialIndex, ((arrayTemp = TempListWithMaterial) != null ? arrayTemp.Length : 0));
			int upperBound;
			upperBound = ((arrayTemp = TempListWithMaterial) != null ? arrayTemp.Length : 0) - 1;
			for (i = 0; i <= upperBound; i++)
			{
				// Label1 keeps the names in current row order, and nieuw is the copy that gets
				// sorted.
				Label1[i] = TempListWithMaterial[i].GetCompleteName(language);
				nieuw[i] = TempListWithMaterial[i].GetCompleteName(language);
			}
			QuickSort(ref nieuw, 0, (nieuw != null ? nieuw.Length : 0) - 1);

			// For each sorted name, scans Label1 from the start for the first exact ordinal match.
			// A matched row is blanked, so a repeated name maps to the next row of that name.
			for (i = 0; i <= (TempListWithMaterial != null ? TempListWithMaterial.Length : 0) - 1; i++)
			{
				j = 0;
				do
				{
					j++;
				}
				while (string.CompareOrdinal(nieuw[i], Label1[j - 1]) != 0);
				// For names ["b","a","b"], nieuw sorts to ["a","b","b"] and InitialIndex becomes
				// [1,0,2]: the second "b" finds row 0 already blanked and matches row 2.
				InitialIndex[i] = j - 1;
				Label1[j - 1] = null;
			}
			System.Array.Resize(ref SortedMaterial, ((arrayTemp = TempListWithMaterial) != null ? arrayTemp.Length : 0));
			System.Array.Resize(ref SortedInitialIndex, ((arrayTemp = TempListWithInitialIndex) != null ? arrayTemp.Length : 0));
			if (AtoZ)
			{
				for (i = 0; i <= (TempListWithMaterial != null ? TempListWithMaterial.Length : 0) - 1; i++)
				{
					SortedMaterial[i] = TempListWithMaterial[InitialIndex[i]];
					SortedInitialIndex[i] = TempListWithInitialIndex[InitialIndex[i]];
				}
				ListBox1.Items.Clear();
				for (i = 0; i <= (TempListWithMaterial != null ? TempListWithMaterial.Length : 0) - 1; i++)
				{
					TempListWithMaterial[i] = SortedMaterial[i];
					TempListWithInitialIndex[i] = SortedInitialIndex[i];
					ListBox1.Items.Add(TempListWithMaterial[i].GetCompleteName(language));
				}
				j = 0;
				// This search always stops, because TempActiveMaterial is one of the rows that
				// were just rearranged.
				do
				{
					j++;
				}
				while (!object.Equals(TempActiveMaterial, TempListWithMaterial[j - 1]));
				ListBox1.ItemIndex = j - 1;
				HBitmap = new TBitmap();
				// The glyph shows which direction the next click will sort: image 0 after an
				// ascending sort, image 1 after a descending one.
				ImageList1.GetBitmap(0, HBitmap);
				SpeedButton2.Glyph.Assign(HBitmap);
				AtoZ = false;
				ZtoA = true;
			}
			else
			{
				if (ZtoA)
				{
					for (i = 0; i <= ((arrayTemp = TempListWithMaterial) != null ? arrayTemp.Length : 0) - 1; i++)
					{
						SortedMaterial[i] = TempListWithMaterial[InitialIndex[i]];
						SortedInitialIndex[i] = TempListWithInitialIndex[InitialIndex[i]];
					}
					ListBox1.Items.Clear();
					for (i = 0; i <= ((arrayTemp = TempListWithMaterial) != null ? arrayTemp.Length : 0) - 1; i++)
					{
						// The descending order is the ascending mapping read from the end.
						TempListWithMaterial[i] = SortedMaterial[((arrayTemp = TempListWithMaterial) != null ? arrayTemp.Length : 0) - 1 - i];
						TempListWithInitialIndex[i] = SortedInitialIndex[((arrayTemp = TempListWithMaterial) != null ? arrayTemp.Length : 0) - 1 - i];
						ListBox1.Items.Add(TempListWithMaterial[i].GetCompleteName(language));
					}
					j = 0;
					do
					{
						j++;
					}
					while (!object.Equals(TempActiveMaterial, TempListWithMaterial[j - 1]));
					ListBox1.ItemIndex = j - 1;
					HBitmap = new TBitmap();
					ImageList1.GetBitmap(1, HBitmap);
					SpeedButton2.Glyph.Assign(HBitmap);
					AtoZ = true;
					ZtoA = false;
				}
			}
		}

		/// <summary>
		/// Duplicates the selected row just below it under a name from GetNextName. The copy is
		/// never a default and gets initial index -1. The rows below shift down the same way as in
		/// Button4Click.
		/// </summary>
		public void Button7Click(object Sender)
		{
			int i, selIndex;
			bool pre = false;

			// Without a selection (an empty list among others) there is nothing to copy.
			if (made && ListBox1.ItemIndex > -1)
			{
				made = false;
				string NewName;

				System.Array arrayTemp;
				if (((arrayTemp = TempListWithMaterial) != null ? arrayTemp.Length : 0) > 0)
				{
					selIndex = ListBox1.ItemIndex;
				}
				else
				{
					selIndex = -1;
				}
				NewName = TempListWithMaterial[selIndex].Name;
				NewName = MaterialLibraryOperations.GetNextName(NewName, TempListWithMaterial, ref pre);
				System.Array.Resize(ref TempListWithMaterial, ((arrayTemp = TempListWithMaterial) != null ? arrayTemp.Length : 0) + 1);
				TempListWithMaterial[((arrayTemp = TempListWithMaterial) != null ? arrayTemp.Length : 0) - 1] = new TMaterial(null);
				System.Array.Resize(ref TempListWithInitialIndex, ((arrayTemp = TempListWithInitialIndex) != null ? arrayTemp.Length : 0) + 1);
				for (i = ((arrayTemp = TempListWithMaterial) != null ? arrayTemp.Length : 0) - 1; i >= selIndex + 2; i--)
				{
					TempListWithMaterial[i].Assign(TempListWithMaterial[i - 1], true);

				}
				for (i = ((arrayTemp = TempListWithInitialIndex) != null ? arrayTemp.Length : 0) - 1; i >= selIndex + 2; i--)
				{
					TempListWithInitialIndex[i] = TempListWithInitialIndex[i - 1];

				}
				TempListWithMaterial[selIndex + 1].Init();
				// Init runs before Assign so that the slot, which still holds the contents shifted
				// out of it, starts from a clean state before it takes the source's values.
				TempListWithMaterial[selIndex + 1].Assign(TempListWithMaterial[selIndex], false);
				TempListWithMaterial[selIndex + 1].DefaultMaterial = false;
				TempListWithInitialIndex[selIndex + 1] = -1;
				TempListWithMaterial[selIndex + 1].Name = NewName;

				ListBox1.Items.Clear();
				for (i = 0; i <= ((arrayTemp = TempListWithMaterial) != null ? arrayTemp.Length : 0) - 1; i++)
				{
					ListBox1.Items.Add(TempListWithMaterial[i].GetCompleteName(language));

				}
				selIndex++;
				ListBox1.ItemIndex = selIndex;
				if (((arrayTemp = TempListWithMaterial) != null ? arrayTemp.Length : 0) > 0)
				{
					TempActiveMaterial = TempListWithMaterial[ListBox1.ItemIndex];
				}
				else
				{
					TempActiveMaterial = null;
				}
				CompleteRightSide();

				HBitmap = new TBitmap();
				ImageList1.GetBitmap(1, HBitmap);
				SpeedButton2.Glyph.Assign(HBitmap);
				AtoZ = true;
				ZtoA = false;
				made = true;
			}
		}

		/// <summary>
		/// A drop moves the dragged row in front of IndexToMoveAbove and reselects it. Moving up,
		/// it lands at IndexToMoveAbove; moving down, it lands one slot higher, because its own
		/// removal shifts the rows. For example, dragging row 1 in front of slot 4 puts it at index
		/// 3.
		/// </summary>
		public void ListBox1DragDrop(object Sender, object Source, int X, int Y)
		{
			int i;

			if (IndexToMove != IndexToMoveAbove)
			{
				MoveMaterial(IndexToMove, IndexToMoveAbove);
				ListBox1.Items.Clear();

				System.Array arrayTemp;
				int upperBound;

				upperBound = ((arrayTemp = TempListWithMaterial) != null ? arrayTemp.Length : 0) - 1;
				for (i = 0; i <= upperBound; i++)
				{
					ListBox1.Items.Add(TempListWithMaterial[i].GetCompleteName(language));
				}
				if (IndexToMove > IndexToMoveAbove)
				{
					ListBox1.ItemIndex = IndexToMoveAbove;
				}
				else
				{
					ListBox1.ItemIndex = IndexToMoveAbove - 1;
				}
			}
			// The drag state is always reset, so a later drag with no fresh MouseDown is refused
			// by DragOver.
			IndexToMove = -1;
			IndexToMoveAbove = -1;
		}

		/// <summary>
		/// RegelNr is the row under the pointer counted from the top of the visible area, while
		/// index is the list item under it. When the pointer is over a valid row, a line in colour
		/// 255 is drawn at the boundary where the row would go, and every other row boundary is
		/// drawn in 16777215. The canvas is only repainted when the target slot changes.
		/// </summary>
		public void ListBox1DragOver(object Sender, object Source, int X, int Y, TDragState State
			, ref bool Accept)
		{
			int i;
			System.Array arrayTemp;
			int upperBound, j, index, RegelNr;
			TPoint P;
			P.X = X;
			P.Y = Y;
			RegelNr = Y / ListBox1.ItemHeight;
			// Over the empty space below the last row ItemAtPos gives Count, where no drop is accepted.
			index = ListBox1.ItemAtPos(P, false);
			Accept = object.Equals(Source, ListBox1) && IndexToMove != -1
				&& index < ((arrayTemp = TempListWithMaterial) != null ? arrayTemp.Length : 0) && index != IndexToMove ? true : false;
			// Changing ItemIndex near the top or bottom visible row scrolls the list, so the drag
			// can reach rows that are hidden.
			if (RegelNr == 0 && index != 0)
			{
				ListBox1.ItemIndex = index - 1;
			}
			if (RegelNr == 11)
			{
				if (index != ((arrayTemp = TempListWithMaterial) != null ? arrayTemp.Length : 0) - 1)
				{
					ListBox1.ItemIndex = index + 1;
				}
			}
			// Moving up: the line goes above the hovered row, so the dragged row will be inserted
			// before it.
			if (index < IndexToMove)
			{
				if (index != IndexToMoveAbove)
				{
					ListBox1.Repaint();
					upperBound = RegelNr - 1;
					for (j = 0; j <= upperBound; j++)
					{
						i = j * ListBox1.ItemHeight;
						ListBox1.Canvas.Pen.Color = (TColor) (16777215);
						ListBox1.Canvas.Pen.Width = 2;
						ListBox1.Canvas.MoveTo(0, i);
						ListBox1.Canvas.LineTo((ListBox1.Left + ListBox1.Width), i);
					}
					i = RegelNr * ListBox1.ItemHeight;
					ListBox1.Canvas.Pen.Color = (TColor) (255);
					ListBox1.Canvas.Pen.Width = 2;
					ListBox1.Canvas.MoveTo(0, i);
					ListBox1.Canvas.LineTo((ListBox1.Left + ListBox1.Width), i);
					upperBound = ((arrayTemp = TempListWithMaterial) != null ? arrayTemp.Length : 0) - 1;
					for (j = RegelNr + 1; j <= upperBound; j++)
					{
						i = j * ListBox1.ItemHeight;
						ListBox1.Canvas.Pen.Color = (TColor) (16777215);
						ListBox1.Canvas.Pen.Width = 2;
						ListBox1.Canvas.MoveTo(0, i);
						ListBox1.Canvas.LineTo((ListBox1.Left + ListBox1.Width), i);
					}
					drawn = true;
					IndexToMoveAbove = index;
				}
			}
			else
			{
				// Moving down: the line goes below the hovered row, so the dragged row will take
				// the slot after it (index + 1).
				if (index < ((arrayTemp = TempListWithMaterial) != null ? arrayTemp.Length : 0) && index != IndexToMove)
				{
					if (index + 1 != IndexToMoveAbove)
					{
						ListBox1.Repaint();
						for (j = 0; j <= RegelNr; j++)
						{
							i = j * ListBox1.ItemHeight;
							ListBox1.Canvas.Pen.Color = (TColor) (16777215);
							ListBox1.Canvas.Pen.Width = 2;
							ListBox1.Canvas.MoveTo(0, i);
							ListBox1.Canvas.LineTo((ListBox1.Left + ListBox1.Width), i);
						}
						i = (RegelNr + 1) * ListBox1.ItemHeight;
						ListBox1.Canvas.Pen.Color = (TColor) (255);
						ListBox1.Canvas.Pen.Width = 2;
						ListBox1.Canvas.MoveTo(0, i);
						ListBox1.Canvas.LineTo((ListBox1.Left + ListBox1.Width), i);
						for (j = RegelNr + 2; j <= ((arrayTemp = TempListWithMaterial) != null ? arrayTemp.Length : 0) - 1; j++)
						{
							i = j * ListBox1.ItemHeight;
							ListBox1.Canvas.Pen.Color = (TColor) (16777215);
							ListBox1.Canvas.Pen.Width = 2;
							ListBox1.Canvas.MoveTo(0, i);
							ListBox1.Canvas.LineTo((ListBox1.Left + ListBox1.Width), i);
						}
						drawn = true;
						IndexToMoveAbove = index + 1;
					}
				}
				else
				{
					// Over a row that cannot be a target, any line already drawn is erased and the
					// target is cleared, so a drop there does nothing.
					if (drawn)
					{
						ListBox1.Repaint();
						drawn = false;
						IndexToMoveAbove = -1;
					}
				}
			}
		}

		public void ListBox1MouseDown(object Sender, TMouseButton
			 Button, TShiftState Shift, int X, int Y)
		{
			// Clicks below the last row do not start a move, and IndexToMove keeps its previous
			// value.
			if (Y <= ListBox1.ItemHeight * ListBox1.Count)
			{
				IndexToMove = ListBox1.ItemIndex;
			}
		}

		public void ListBox1MouseUp(object Sender, TMouseButton Button, TShiftState
			 Shift, int X, int Y)
		{
			if (drawn)
			{
				ListBox1.Repaint();
				drawn = false;
			}
		}

		public void Image1Click(object Sender)
		{
			if (made)
			{
				made = false;
				// Clicking the image toggles the check box. made is cleared first, so
				// CheckBox2Click does not run, and NotToKeepInLib is set here as the inverse of
				// the box.
				CheckBox2.Checked = !CheckBox2.Checked;
				TempActiveMaterial.NotToKeepInLib = !CheckBox2.Checked;
				made = true;
			}
		}

		public void CheckBox2Click(object Sender)
		{
			if (made)
			{
				TempActiveMaterial.NotToKeepInLib = !CheckBox2.Checked;
			}
		}

		/// <summary>
		/// Owner-draw: rows with a StandardID other than -1 get image 0 of ImageList2 and all other
		/// rows get image 1, drawn at offset (2,3). The text is then placed after a gap the width
		/// of ImageList1. Row indices outside the material array are left undrawn.
		/// </summary>
		public void ListBox1DrawItem(TWinControl Control, int Index, TRect Rect, TOwnerDrawState
			 State)
		{
			TBitmap NodeTypeBMP;
			bool StandardMaterial;
			Galretia.TMaterial Material;
			System.Array arrayTemp;

			if (Index >= 0)
			{
				if (Index < ((arrayTemp = TempListWithMaterial) != null ? arrayTemp.Length : 0))
				{
					Material = TempListWithMaterial[Index];
					StandardMaterial = !(Material.StandardID == -1);
					ListBox1.Canvas.FillRect(Rect);
					NodeTypeBMP = new TBitmap();
					try
					{
						NodeTypeBMP.Canvas.Brush.Color = ListBox1.Canvas.Brush.Color;
						if (StandardMaterial)
						{
							ImageList2.GetBitmap(0, NodeTypeBMP);
						}
						else
						{
							ImageList2.GetBitmap(1, NodeTypeBMP);
						}
						if (NodeTypeBMP != null)
						{
							ListBox1.Canvas.CopyRect(TRect.Create(Rect.Left + 2, Rect.Top
								 + 3, Rect.Left + 2 + NodeTypeBMP.Width, Rect.Top + 3 + NodeTypeBMP
								.Height), NodeTypeBMP.Canvas, TRect.Create(0, 0, NodeTypeBMP.Width
								, NodeTypeBMP.Height));
						}
					}
					finally
					{
						NodeTypeBMP.Free();
					}
					ListBox1.Canvas.TextOut(Rect.Left + ImageList1.Width + 0, Rect.Top
						, ListBox1.Items.get_Strings(Index));
				}
			}
		}
		internal void DlgSetup()
		{
			int i;
			System.Array arrayTemp;

			int upperBound;

			made = false;
			// Taalbox1.Execute is given the chosen language and the executable's folder before any
			// strings are read from it, and Button4Click later relies on those strings.
			labelArray = new TAdvList();
			Taalbox1.Execute((byte) language, false, Borland.Vcl.Units.SysUtils.ExtractFilePath(Borland.Vcl.Units.Forms.Application.ExeName));
			TempActiveMaterial = null;
			ListBox1.Items.Clear();
			upperBound = ((arrayTemp = TempListWithMaterial) != null ? arrayTemp.Length : 0) - 1;
			for (i = 0; i <= upperBound; i++)
			{
				ListBox1.Items.Add(TempListWithMaterial[i].GetCompleteName(language));
				// Each row's initial index is set to its position, so after setup the rows read
				// 0..n-1.
				System.Array.Resize(ref TempListWithInitialIndex, ((arrayTemp = TempListWithMaterial) != null ? arrayTemp.Length : 0));
				TempListWithInitialIndex[i] = i;
			}
			// With an empty list TempActiveMaterial stays null, and CompleteRightSide then
			// disables the editing controls.
			ListBox1.ItemIndex = 0;
			HBitmap = new TBitmap();
			ImageList1.GetBitmap(1, HBitmap);
			SpeedButton2.Glyph.Assign(HBitmap);
			AtoZ = true;
			ZtoA = false;
			if (((arrayTemp = TempListWithMaterial) != null ? arrayTemp.Length : 0) > 0)
			{
				TempActiveMaterial = TempListWithMaterial[ListBox1.ItemIndex];
			}
			CompleteRightSide();
			Label3.Caption = unitParameters.BDGetUnits(17, false);
			Label5.Caption = unitParameters.BDGetUnits(17, false);
			Label9.Caption = unitParameters.BDGetUnits(14, false);
			Label11.Caption = unitParameters.BDGetUnits(13, false);
			made = true;
		}

		/// <summary>
		/// Fills the right-hand panel from TempActiveMaterial; callers run it with made false, so
		/// filling the edits does not write values back. Only materials whose StandardID is -1 can
		/// be edited. For any other material the controls in Panel2 are turned into text, the type
		/// radio panel is hidden, and the type name is appended to Label7.
		/// </summary>
		internal void CompleteRightSide()
		{
			if (TempActiveMaterial != null)
			{
				bool EditEnable;

				EditEnable = TempActiveMaterial.StandardID == -1;
				Label1.Enabled = true;
				Edit1.Enabled = true;
				Label2.Enabled = true;
				Edit2.Enabled = true;
				Label3.Enabled = true;
				Label4.Enabled = true;
				Edit3.Enabled = true;
				Label5.Enabled = true;
				Label6.Enabled = true;
				Edit4.Enabled = true;
				Label8.Enabled = true;
				Edit5.Enabled = true;
				Label9.Enabled = true;
				Label10.Enabled = true;
				Edit6.Enabled = true;
				Label11.Enabled = true;
				Label7.Enabled = true;
				RadioButton1.Enabled = true;
				RadioButton2.Enabled = true;
				RadioButton3.Enabled = true;
				RadioButton4.Enabled = true;
				RadioButton5.Enabled = true;
				Button3.Enabled = true;
				Edit1.Text = TempActiveMaterial.Name;
				Edit2.Text = unitParameters.BDGetUserUnit(17, TempActiveMaterial.YoungModulus_E, false);
				Edit3.Text = unitParameters.BDGetUserUnit(17, TempActiveMaterial.TransversalYoungModulus_G
					, false);
				Edit4.Text = unitParameters.BDGetUserUnit(999, TempActiveMaterial.PoissonRatio, false
					);
				Edit5.Text = unitParameters.BDGetUserUnit(14, TempActiveMaterial.ThermDilatationCoeff
					, false);
				Edit6.Text = unitParameters.BDGetUserUnit(13, TempActiveMaterial.Density, false);
				CheckBox1.Checked = TempActiveMaterial.DefaultMaterial;
				string tempstring;
				int index;
				if (EditEnable)
				{
					index = TempActiveMaterial.MaterialTypeIndex;
					switch (index)
					{
						case 1 :
							RadioButton1.Checked = true;
							CheckBox1.Top = Panel1.ScreenToClient(Panel3.ClientToScreen(TPoint.Create(0, RadioButton1
								.Top))).Y;
							break;
						case 2 :
							RadioButton2.Checked = true;
							CheckBox1.Top = Panel1.ScreenToClient(Panel3.ClientToScreen(TPoint.Create(0, RadioButton2
								.Top))).Y;
							break;
						case 3 :
							RadioButton3.Checked = true;
							CheckBox1.Top = Panel1.ScreenToClient(Panel3.ClientToScreen(TPoint.Create(0, RadioButton3
								.Top))).Y;
							break;
						case 4 :
							RadioButton4.Checked = true;
							CheckBox1.Top = Panel1.ScreenToClient(Panel3.ClientToScreen(TPoint.Create(0, RadioButton4
								.Top))).Y;
							break;
						default :
							RadioButton5.Checked = true;
							CheckBox1.Top = Panel1.ScreenToClient(Panel3.ClientToScreen(TPoint.Create(0, RadioButton5
								.Top))).Y;
							break;
					}
				}
				else
				{
					CheckBox1.Top = Panel1.ScreenToClient(Panel3.ClientToScreen(TPoint.Create(0, RadioButton1
						.Top))).Y;
				}
				switch (TempActiveMaterial.MaterialTypeIndex)
				{
					case 1 :
						Button3.Visible = steelNormsUsed != 0;
						break;
					case 2 :
						Button3.Visible = concreteNormsUsed != 0;
						break;
					case 3 :
						Button3.Visible = timberNormsUsed != 0;
						break;
					default :
						Button3.Visible = false;
						break;
				}
				CheckBox2.Checked = !TempActiveMaterial.NotToKeepInLib;
				CheckBox2.Visible = EditEnable;
				Image1.Visible = EditEnable;
				Button5.Visible = EditEnable;
				Panel2.Enabled = EditEnable;
				SpeedButton1.Visible = EditEnable;
				// Label7 is cut back to the part before its first ':' each time, so repeated calls
				// never append the type name twice: "X: y" becomes "X" and then, for a standard
				// material, "X: " plus the current type name.
				tempstring = Label7.Caption.Split(new char[]{':'})[0];
				if (EditEnable)
				{
					ScreenOp.Units.ScreenOp.RestoreControls(Panel2);
				}
				else
				{
					ScreenOp.Units.ScreenOp.ConvertControlsToText(Panel2);
					tempstring = tempstring + ": " + Galretia.Units.Material.GetMaterialTypeName(TempActiveMaterial.MaterialTypeIndex, (int) Taalbox1.GetLanguageNumber())
						.ToLower();
				}
				Label7.Caption = tempstring;
				Panel3.Visible = EditEnable;
			}
			else
			{
				Label1.Enabled = false;
				Edit1.Enabled = false;
				Label2.Enabled = false;
				Edit2.Enabled = false;
				Label3.Enabled = false;
				Label4.Enabled = false;
				Edit3.Enabled = false;
				Label5.Enabled = false;
				Label6.Enabled = false;
				Edit4.Enabled = false;
				Label8.Enabled = false;
				Edit5.Enabled = false;
				Label9.Enabled = false;
				Label10.Enabled = false;
				Edit6.Enabled = false;
				Label11.Enabled = false;
				Label7.Enabled = false;
				RadioButton1.Enabled = false;
				RadioButton2.Enabled = false;
				RadioButton3.Enabled = false;
				RadioButton4.Enabled = false;
				RadioButton5.Enabled = false;
				Button3.Enabled = false;
				Button3.Visible = false;
				CheckBox2.Checked = false;
			}
		}
		/// <summary>
		/// Moves the row at index in front of slot Aboveindex through copy arrays, taking the
		/// initial index along with it. Aboveindex may equal the row count, which means "below the
		/// last row". For 5 rows, moving 1 in front of 4 leaves rows 0 and 4 where they are and
		/// fills slot 1 from 2, slot 2 from 3 and slot 3 from 1. Out-of-range or equal arguments
		/// leave both arrays unchanged.
		/// </summary>
		internal void MoveMaterial(int index, int Aboveindex)
		{
			int j;

			int i;
			int[] kopierenInitialIndex = null;
			Galretia.TMaterial[] kopierenMaterial = null;
			System.Array arrayTemp;
			int upperBoundi, upperBoundj;

			if (index > -1 && index < ((arrayTemp = TempListWithMaterial) != null ? arrayTemp.Length : 0) && Aboveindex > -1 && Aboveindex <= ((arrayTemp = TempListWithMaterial) != null ? arrayTemp.Length : 0)
				 && index != Aboveindex)
			{
				System.Array.Resize(ref kopierenInitialIndex, ((arrayTemp = TempListWithInitialIndex) != null ? arrayTemp.Length : 0));
				System.Array.Resize(ref kopierenMaterial, ((arrayTemp = TempListWithMaterial) != null ? arrayTemp.Length : 0));
				upperBoundi = ((arrayTemp = TempListWithMaterial) != null ? arrayTemp.Length : 0) - 1;
				for (i = 0; i <= upperBoundi; i++)
				{
					if (index > Aboveindex)
					{
						if (i < Aboveindex || i > index)
						{
							kopierenInitialIndex[i] = TempListWithInitialIndex[i];
							kopierenMaterial[i] = TempListWithMaterial[i];
						}
						else
						{
							if (i == Aboveindex)
							{
								kopierenInitialIndex[i] = TempListWithInitialIndex[index];
								kopierenMaterial[i] = TempListWithMaterial[index];
							}
							else
							{
								if (i > Aboveindex && i <= index)
								{
									kopierenInitialIndex[i] = TempListWithInitialIndex[i - 1];
									kopierenMaterial[i] = TempListWithMaterial[i - 1];
								}
							}
						}
					}
					else
					{
						if (i < index || i >= Aboveindex)
						{
							kopierenInitialIndex[i] = TempListWithInitialIndex[i];
							kopierenMaterial[i] = TempListWithMaterial[i];
						}
						else
						{
							if (i >= index && i < Aboveindex - 1)
							{
								kopierenInitialIndex[i] = TempListWithInitialIndex[i + 1];
								kopierenMaterial[i] = TempListWithMaterial[i + 1];
							}
							else
							{
								if (i == Aboveindex - 1)
								{
									kopierenInitialIndex[i] = TempListWithInitialIndex[index];
									kopierenMaterial[i] = TempListWithMaterial[index];
								}
							}
						}
					}
				}
				upperBoundj = ((arrayTemp = kopierenInitialIndex) != null ? arrayTemp.Length : 0) - 1;
				for (j = 0; j <= upperBoundj; j++)
				{
					TempListWithInitialIndex[j] = kopierenInitialIndex[j];
					TempListWithMaterial[j] = kopierenMaterial[j];
				}
			}
		}
		/// <summary>
		/// Returns true as soon as any row's Compare with Material succeeds, and false for an empty
		/// list.
		/// </summary>
		internal bool FoundInTempListWithMaterial(Galretia.TMaterial Material)
		{
			System.Array arrayTemp;

			int i;
			bool RV = false;
			i = 0;
			while (!(i >= ((arrayTemp = TempListWithMaterial) != null ? arrayTemp.Length : 0) || RV))
			{
				RV = TempListWithMaterial[i].Compare(Material, true, false, false);
				i++;
			}
			return RV;
		}
		/// <summary>
		/// Returns the index of the first row of matType that is marked default, or -1 if no row
		/// is. The loop condition stops at the first match.
		/// </summary>
		internal int GetDefaultMaterialIndex(int matType)
		{
			System.Array arrayTemp;

			int RV, i;
			RV = -1;
			for (i = 0; i <= ((arrayTemp = TempListWithMaterial) != null ? arrayTemp.Length : 0) - 1 && RV == -1; i++)
			{
				if (TempListWithMaterial[i].MaterialTypeIndex == matType && TempListWithMaterial[i].DefaultMaterial)
				{
					RV = i;
				}
			}
			return RV;
		}

		/// <summary>
		/// Forces the class constructor of MaterialLibraryInterface.Units.MaterialLibraryInterface
		/// to run before this form type is first used.
		/// </summary>
		static TMaterialLibraryForm()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MaterialLibraryInterface.Units.MaterialLibraryInterface
				).TypeHandle);
		}

		public TMaterialLibraryForm(Component AOwner)
			: base(AOwner)
		{
		}

		// "CreateNew" constructor
		[TIdentifier("CreateNew")]
		public TMaterialLibraryForm(Component AOwner, [DefaultParameterValue(0)] int Dummy, [In][DefaultParameterValue(TCreateMode.cmNormal)] TCreateMode CreateMode)
			 : base(AOwner, Dummy, CreateMode)
		{
		}

		/// <summary>
		/// GetTempPath writes the temporary folder path into a buffer sized to MAX_PATH, and the
		/// buffer's text is returned.
		/// </summary>
		private static string GetTempDirectory()
		{
			StringBuilder TempPath;
			string RV;

			TempPath = new StringBuilder(Borland.Vcl.Units.Windows.MAX_PATH);
			Borland.Vcl.Units.Windows.GetTempPath((uint) (TempPath.Capacity), TempPath);
			RV = TempPath.ToString();
			return RV;
		}

		/// <summary>
		/// Sorts Strings[Start..Stop] in place by ordinal order, partitioning around the middle
		/// element and recursing into both sides. Both bounds must be valid indices, which is why
		/// the caller returns early on an empty list.
		/// </summary>
		private static void QuickSort(ref string[] Strings, int Start, int Stop)
		{
			int I, J;
			string P;
			I = Start;
			J = Stop;
			P = Strings[(Start + Stop) / 2];
			do
			{
				while (string.CompareOrdinal(Strings[I], P) < 0)
				{
					I++;
				}
				while (string.CompareOrdinal(P, Strings[J]) < 0)
				{
					J--;
				}
				if (I <= J)
				{
					string T;

					T = Strings[I];
					Strings[I] = Strings[J];
					Strings[J] = T;
					I++;
					J--;
				}
			}
			while (!(I > J));
			if (Start < J)
			{
				QuickSort(ref Strings, Start, J);
			}
			if (I < Stop)
			{
				QuickSort(ref Strings, I, Stop);
			}
		}
	}
}
