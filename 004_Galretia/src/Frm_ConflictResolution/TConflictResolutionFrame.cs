/*
 * Shows import conflicts as rows on tab pages of up to 100 rows each and records the solution the
 * user picks for each conflict. Conflicts arrive as a whole list through Add(ArrayList) or one at
 * a time as message 1025. Each conflict is appended to the conflicts list and gets a row with
 * solution buttons and a box of description lines. Each button's name ends in the conflict's list
 * index, which OnSolutionClick reads back to update the stored solution. Add and SetCurrent move
 * the two container fields, Clear resets everything, and GetSolutions hands the list back.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using Frm_ConflictResolution.Units;
using GalreTia.Gateway.Client;
using System.Collections;
using GalreTia;
using Language;
using GalreTia.Units;
using GalreTia.GARNONIX;
using GalreTia.GARNONIX.SectionTools;
using ConflictSolution = GalreTia.ConflictSolution;

namespace Frm_ConflictResolution
{
	[TUnitName("Frm_ConflictResolution")]
	public class TConflictResolutionFrame : TFrame
	{
		public TTabControl TabControl1;
		/// <summary>
		/// One RConflict per row, in row order, so a button's number indexes it; created lazily by
		/// Add and replaced by Clear.
		/// </summary>
		internal ArrayList conflicts;
		internal TScrollBox scrollContainer;
		/// <summary>
		/// Row panel that Add appends to; while it is null, the next Add starts a new page.
		/// </summary>
		internal TPanel generalContainer;
		// -----------------------------------------------------------------------------
		public TConflictResolutionFrame(System.ComponentModel.Component AOwner) : base(AOwner)
		{
		}
		// -----------------------------------------------------------------------------
		public void TabControl1Change(System.Object Sender)
		{
			// Hides every page, so only the one SetCurrent shows stays visible.
			for (int N = 0; N <= TabControl1.Tabs.Count - 1; N++)
			{
				((TabControl1.Tabs.get_Objects(N) as TControl)).Visible = false;
			}
			SetCurrent(TabControl1.TabIndex);
		}
		// -----------------------------------------------------------------------------
		internal TSpeedButton AddButton(int groupIndex, int left, ConflictSolution res, TPanel container, TCanvas settings, Galretia.RConflict item)
		{
			TSpeedButton Result;

			Result = new TSpeedButton(container);
			Result.Parent = container;
			Result.Margins.Right = 5;
			Result.Margins.Left = 5;
			// Centres the button in the row's button panel; e.g. panel height 60 and button height
			// 22 give Top (60 - 22) / 2 = 19.
			Result.Top = (int)System.Math.Round((float)((float)(container.Height - Result.Height) / 2f));
			switch (res)
			{
				case ConflictSolution.KeepExistingVersion:
					// Captions come from string table entries 66, 67 and 68; any other value
					// leaves the caption unset.
					Result.Caption = Galretia.TBDTaalBox.GetString(Galretia.TBDTaalBox.eq.qw, 66);
					break;
				case ConflictSolution.UseProposedVersion:
					Result.Caption = Galretia.TBDTaalBox.GetString(Galretia.TBDTaalBox.eq.qw, 67);
					break;
				case ConflictSolution.ProposeNewName:
					Result.Caption = Galretia.TBDTaalBox.GetString(Galretia.TBDTaalBox.eq.qw, 68);
					break;
			}
			// E.g. KeepExistingVersion for conflict 3 gives KeepExistingVersion3; OnSolutionClick
			// needs both the enum name and the number in the name.
			Result.Name = SolutionName(res) + SysUtils.IntToStr(groupIndex);
			// Caption width on the given canvas plus both 5-pixel margins.
			Result.Width = settings.TextWidth(Result.Caption) + Result.Margins.Left + Result.Margins.Right;
			// Buttons of one conflict share a group, so pressing one releases the other; the +1
			// keeps conflict 0 off group 0, which for speed buttons means no group.
			Result.GroupIndex = groupIndex + 1;
			Result.Left = left + Result.Margins.Left;
			Result.Anchors = TAnchors.Left | TAnchors.Top;
			Result.AllowAllUp = false;
			Result.Down = res == item.solution;
			Result.OnClick += OnSolutionClick;
			return Result;
		}
		// -----------------------------------------------------------------------------
		internal string SolutionName(ConflictSolution value)
		{
			// Enum name without spaces, used to build button names and to match them again.
			return TypInfo.GetEnumName(typeof(ConflictSolution), (int)value).Replace(" ", "");
		}
		// -----------------------------------------------------------------------------
		[MessageMethod(1025)]
		public virtual void BMADDCONFLICT(ref TMessage Msg)
		{
			// WParam carries the description string list and LParam the conflict, both unwrapped
			// by TMessageWrapper.GetData.
			Galretia.RConflict temp_conflict = default(Galretia.RConflict);
			temp_conflict.description = (TStringList)GalreTia.TMessageWrapper.GetData(GalreTia.TMessageWrapper.gc.sh, ref Msg.WParam);
			temp_conflict.conflict = GalreTia.TMessageWrapper.GetData(GalreTia.TMessageWrapper.gc.sh, ref Msg.LParam);
			// New conflicts start as ProposeNewName. Add then presses a default button, and stores
			// its value, if no button shows this value.
			temp_conflict.solution = ConflictSolution.ProposeNewName;
			Add(temp_conflict);
			// Points the container fields at the page at the current tab index and shows it; an
			// invalid index changes nothing.
			SetCurrent(TabControl1.TabIndex);
			CheckOnlyOneTab();
		}
		// -----------------------------------------------------------------------------
		internal void OnSolutionClick(System.Object Sender)
		{
			string btn_name;
			int btn_nr;
			ConflictSolution a;

			btn_name = (Sender as TSpeedButton).Name;
			// The number is the conflict's index in conflicts; -1 is treated as no number found.
			btn_nr = Galretia.Units.GeneralTools.getButtonNumber(btn_name);
			if (btn_nr != -1) {
				for (a = ConflictSolution.KeepExistingVersion; a <= ConflictSolution.ProposeNewName; a++)
				{
					if (btn_name.Contains(SolutionName(a)))
					{
						// RConflict is a value type, so the entry is copied out, changed and
						// written back; changing the copy alone would leave the list unchanged.
						Galretia.RConflict temp_item = ((Galretia.RConflict)(conflicts[btn_nr]));
						temp_item.solution = a;
						conflicts[btn_nr] = temp_item;
					}
				}
			}
		}
		// -----------------------------------------------------------------------------
		internal void CheckOnlyOneTab()
		{
			// Only the single-page case is touched; with more pages every tab keeps its range
			// caption.
			if (TabControl1.Tabs.Count > 0 && TabControl1.Tabs.Count == 1)
			{
				TabControl1.Tabs.set_Strings(0, "");
			}
		}
		// -----------------------------------------------------------------------------
		internal void SetCurrent(int index)
		{
			if (index >= 0 && index < TabControl1.Tabs.Count)
			{
				scrollContainer = (TScrollBox)TabControl1.Tabs.get_Objects(index);
				// A page's first control is the row panel Add creates right after its scroll box.
				generalContainer = (TPanel)scrollContainer.get_Controls(0);
				scrollContainer.Visible = true;
			}
		}
		// -----------------------------------------------------------------------------
		public void Add(Galretia.RConflict value)
		{
			if (conflicts == null)
			{
				conflicts = new ArrayList();
			}
			conflicts.Add(value);
			// A new page is started when there is none or the current one holds 100 rows.
			if (generalContainer == null || generalContainer.ControlCount == 100)
			{
				if (generalContainer != null)
				{
					// Sizes the full page's panel to all its rows, 100 × 65 = 6500 pixels, so its
					// scroll box can scroll through them.
					generalContainer.ClientHeight = generalContainer.ControlCount * 65;
				}
				scrollContainer = new TScrollBox(TabControl1);
				scrollContainer.Parent = TabControl1;
				scrollContainer.Align = TAlign.alClient;
				scrollContainer.Visible = false;
				// CheckOnlyOneTab removed the first page's caption; a second page puts it back.
				if (TabControl1.Tabs.Count == 1)
				{
					TabControl1.Tabs.set_Strings(0, "1...100");
				}
				// The caption is the page's row range: with one tab already there it reads
				// 101...200.
				TabControl1.Tabs.AddObject(SysUtils.IntToStr(TabControl1.Tabs.Count * 100 + 1) + "..." + SysUtils.IntToStr((TabControl1.Tabs.Count + 1) * 100), scrollContainer);
				generalContainer = new TPanel(scrollContainer);
				generalContainer.Parent = scrollContainer;
				generalContainer.Align = TAlign.alTop;
				generalContainer.BevelInner = TBevelCut.bvNone;
				generalContainer.BevelOuter = TBevelCut.bvNone;
			}
			TPanel itemContainer = new TPanel(generalContainer);
			itemContainer.Parent = generalContainer;
			// The height minus vertical margins makes each row take 65 pixels in all, which the
			// rows × 65 sizing relies on.
			itemContainer.Height = 65 - itemContainer.Margins.Top - itemContainer.Margins.Bottom;
			itemContainer.BevelInner = TBevelCut.bvRaised;
			itemContainer.BevelOuter = TBevelCut.bvLowered;
			itemContainer.Align = TAlign.alTop;
			itemContainer.AlignWithMargins = true;
			TPanel buttonContainer = new TPanel(itemContainer);
			buttonContainer.Parent = itemContainer;
			buttonContainer.BevelInner = TBevelCut.bvNone;
			buttonContainer.BevelOuter = TBevelCut.bvNone;
			buttonContainer.Align = TAlign.alLeft;
			buttonContainer.AutoSize = true;
			buttonContainer.AlignWithMargins = true;
			int buttonLeft = 0;
			bool assignedDown = false;
			int i;
			TSpeedButton defaultButton = null;
			ConflictSolution defaultSolution = default(ConflictSolution);
			// Counts 2, 1, 0 but skips 2, so buttons are made for solution values 1 then 0, left
			// to right; value 2 gets no button.
			for (i = 2; i != -1; i += -1)
			{
				if (i != 2)
				{
					// conflicts.Count - 1 is this conflict's list index, which becomes each
					// button's number.
					TSpeedButton spdButton = AddButton(conflicts.Count - 1, buttonLeft, (ConflictSolution)i, buttonContainer, ((TCustomTabControl)TabControl1).Canvas, value);
					if (defaultButton == null)
					{
						defaultButton = spdButton;
						defaultSolution = (ConflictSolution)i;
					}
					// E.g. with left 0 and width 80 the first button spans 5 to 85, and the next
					// starts at 90 + 5 = 95.
					buttonLeft = spdButton.BoundsRect.Right + spdButton.Margins.Right;
					if (spdButton.Down)
					{
						assignedDown = true;
					}
				}
			}
			// If the stored solution matches no button, the first button made is shown as pressed.
			// The stored solution is set to match that button.
			if (!assignedDown && defaultButton != null)
			{
				defaultButton.Down = true;
				value.solution = defaultSolution;
				conflicts[conflicts.Count - 1] = value;
			}
			TScrollBox errorScrollBox = new TScrollBox(itemContainer);
			errorScrollBox.Parent = itemContainer;
			
			errorScrollBox.Align = TAlign.alClient;
			errorScrollBox.AlignWithMargins = true;
			errorScrollBox.Color = TColor.clWhite;
			int j;
			// One top-aligned label per description line; an empty description leaves the box
			// empty.
			for (j = 0; j <= value.description.Count - 1; j++)
			{
				TLabel s_label = new TLabel(errorScrollBox);
				s_label.Parent = errorScrollBox;
				s_label.Align = TAlign.alTop;
				s_label.Caption = value.description.get_Strings(j);
			}
		}
		// -----------------------------------------------------------------------------
		public void Add(ArrayList conflicts)
		{
			// The parameter hides the field, so this.conflicts is the frame's list.
			if (this.conflicts == null)
			{
				this.conflicts = new ArrayList();
			}
			if (TabControl1.Tabs.Count > 0)
			{
				((TabControl1.Tabs.get_Objects(TabControl1.TabIndex)) as TControl).Visible = false;
			}
			// Stays disabled while rows are built; the inner finally re-enables it even if
			// building or SetCurrent throws.
			TabControl1.Enabled = false;
			try
			{
				for (int i = 0; i <= conflicts.Count - 1; i++)
				{
					// Entries of any other type are skipped.
					if (conflicts[i] is Galretia.RConflict)
					{
						Add((Galretia.RConflict)conflicts[i]);
					}
				}
				if (generalContainer != null)
				{
					// Add(value) sizes only full pages, so the last page is sized here; e.g. 30
					// rows give 1950 pixels.
					generalContainer.ClientHeight = generalContainer.ControlCount * 65;
				}
			}
			finally
			{
				try
				{
					SetCurrent(TabControl1.TabIndex);
					CheckOnlyOneTab();
				}
				finally
				{
					TabControl1.Enabled = true;
				}
			}
		}
		// -----------------------------------------------------------------------------
		public ArrayList GetSolutions()
		{
			// Returns the frame's own list, not a copy, with each solution as last set by the
			// buttons.
			return conflicts;
		}
		// -----------------------------------------------------------------------------
		public void Clear()
		{
			conflicts = new ArrayList();
			// Freeing a page's scroll box frees its row panel, which owns the row's buttons and
			// labels.
			for (int N = 0; N <= TabControl1.Tabs.Count - 1; N++)
			{
				((TabControl1.Tabs.get_Objects(N) as TControl)).Free();
			}
			TabControl1.Tabs.Clear();
			// With both fields null and no tabs, the next Add starts a fresh first page.
			generalContainer = null;
			scrollContainer = null;
		}
		// -----------------------------------------------------------------------------
	}
}
