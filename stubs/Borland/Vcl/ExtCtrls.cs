// Stand-in for the Borland VCL for .NET controls that 004's conflict dialog uses: frames (TFrame, laid out
// from their own .nfm), the tab control with objects on its tabs, the scroll box, grouped speed buttons,
// panel bevels, control margins and a control's child list.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Borland.Vcl
{
	public enum TBevelCut { bvNone, bvLowered, bvRaised, bvSpace }

	/// <summary>The space kept around a control that aligns with margins.</summary>
	public class TMargins
	{
		public int Left = 3, Top = 3, Right = 3, Bottom = 3;
	}

	public partial class TControl
	{
		private TMargins FMargins;
		private bool FAlignWithMargins;

		public TMargins Margins { get { return FMargins ?? (FMargins = new TMargins()); } }

		/// <summary>Whether the control keeps its margins free when it is aligned.</summary>
		public bool AlignWithMargins
		{
			get { return FAlignWithMargins; }
			set { FAlignWithMargins = value; FControl.Margin = value ? new Padding(Margins.Left, Margins.Top, Margins.Right, Margins.Bottom) : Padding.Empty; }
		}

		public TRect BoundsRect { get { return new TRect(Left, Top, Left + Width, Top + Height); } }

		public TColor Color
		{
			get { return (TColor)ColorTranslator.ToWin32(FControl.BackColor); }
			set { FControl.BackColor = THandles.ToColor(value); }
		}
	}

	public partial class TWinControl
	{
		/// <summary>The number of controls whose parent this is.</summary>
		public int ControlCount { get { return FControl.Controls.Count; } }

		/// <summary>The Index-th control whose parent this is (one of the components it or its children own).</summary>
		public TControl get_Controls(int Index)
		{
			Control Child = FControl.Controls[Index];
			return Find(this, Child) ?? (TComponentHelper.get_Owner(this) is Component Owner ? Find(Owner, Child) : null) ?? throw new InvalidOperationException("Control " + Index + " is not a VCL control");
		}

		private static TControl Find(Component Owner, Control Child)
		{
			for (int I = 0; I < TComponentHelper.get_ComponentCount(Owner); I++)
			{
				Component C = TComponentHelper.get_Components(Owner, I);
				if (C is TControl T && T.FControl == Child) return T;
				TControl Found = Find(C, Child);
				if (Found != null) return Found;
			}
			return null;
		}
	}

	public partial class TPanel
	{
		public TBevelCut BevelInner { get; set; } = TBevelCut.bvNone;
		private TBevelCut FBevelOuter = TBevelCut.bvRaised;

		public TBevelCut BevelOuter
		{
			get { return FBevelOuter; }
			set { FBevelOuter = value; ((Panel)FControl).BorderStyle = value == TBevelCut.bvNone ? BorderStyle.None : BorderStyle.Fixed3D; }
		}

		public bool AutoSize { get { return FControl.AutoSize; } set { FControl.AutoSize = value; } }
	}

	/// <summary>A speed button; buttons of one GroupIndex (not 0) are a set of which one is down.</summary>
	public partial class TSpeedButton
	{
		private bool FDown;
		public int GroupIndex { get; set; }
		public bool AllowAllUp { get; set; }

		public bool Down
		{
			get { return FDown; }
			set
			{
				if (!value && GroupIndex != 0 && !AllowAllUp && FDown) return;
				FDown = value;
				FControl.BackColor = value ? SystemColors.ControlDark : SystemColors.Control;
				if (value && GroupIndex != 0 && Parent != null)
					for (int I = 0; I < Parent.ControlCount; I++)
						if (Parent.get_Controls(I) is TSpeedButton B && B != this && B.GroupIndex == GroupIndex)
						{
							B.FDown = false;
							B.FControl.BackColor = SystemColors.Control;
						}
			}
		}

		/// <summary>A click puts a grouped button down, then runs OnClick.</summary>
		public override void Click()
		{
			if (GroupIndex != 0) Down = !FDown || !AllowAllUp;
			base.Click();
		}
	}

	/// <summary>A scrolling container.</summary>
	public class TScrollBox : TScrollingWinControl
	{
		public TScrollBox(Component AOwner) : base(AOwner) { }
	}

	/// <summary>The tab captions of a tab control, each with an object.</summary>
	public class TTabStrings : TStringList
	{
		private readonly List<object> FObjects = new List<object>();
		private readonly TabControl FTabs;
		private readonly TCustomTabControl FOwner;
		internal TTabStrings(TCustomTabControl Owner, TabControl Tabs) { FOwner = Owner; FTabs = Tabs; }

		/// <summary>Changes the tabs without OnChange, which only a user's choice raises.</summary>
		private void Quietly(Action Change)
		{
			if (FOwner != null) FOwner.FQuiet++;
			try { Change(); }
			finally { if (FOwner != null) FOwner.FQuiet--; }
			// Without tabs the control shows no row of tabs, only the page below.
			FTabs.Visible = FTabs.TabPages.Count > 0;
		}

		public int AddObject(string S, object AObject)
		{
			int I = Add(S);
			FObjects[I] = AObject;
			return I;
		}

		public object get_Objects(int Index) { return FObjects[Index]; }

		public override void Insert(int Index, string S)
		{
			base.Insert(Index, S);
			FObjects.Insert(Index, null);
			Quietly(() => FTabs.TabPages.Insert(Index, new TabPage(S ?? "")));
		}

		public override void set_Strings(int Index, string Value)
		{
			base.set_Strings(Index, Value);
			FTabs.TabPages[Index].Text = Value ?? "";
		}

		public override void Delete(int Index)
		{
			base.Delete(Index);
			FObjects.RemoveAt(Index);
			Quietly(() => FTabs.TabPages.RemoveAt(Index));
		}

		public override void Clear()
		{
			base.Clear();
			FObjects?.Clear();
			if (FTabs != null) Quietly(() => FTabs.TabPages.Clear());
		}
	}

	/// <summary>A control with a row of tabs on top; what it shows below them is up to its user.</summary>
	public class TCustomTabControl : TWinControl
	{
		private readonly TabControl FTabs;
		private TCanvas FCanvas;
		internal int FQuiet;
		public readonly TTabStrings Tabs;
		public event TNotifyEvent OnChange;

		public TCustomTabControl(Component AOwner) : base(AOwner)
		{
			FTabs = new TabControl { Dock = DockStyle.Top, Height = 24, Visible = false };
			FControl.Controls.Add(FTabs);
			Tabs = new TTabStrings(this, FTabs);
			FTabs.SelectedIndexChanged += (Sender, E) => { if (FQuiet == 0) OnChange?.Invoke(this); };
		}

		protected override Control CreateControl() { return new Panel(); }

		/// <summary>The selected tab, -1 when there is none.</summary>
		public int TabIndex { get { return FTabs.SelectedIndex; } set { FQuiet++; try { FTabs.SelectedIndex = value; } finally { FQuiet--; } } }

		/// <summary>Measures text in the control's font.</summary>
		public TCanvas Canvas { get { return FCanvas ?? (FCanvas = new TCanvas { Handle = THandles.Alloc(FControl.CreateGraphics()) }); } }
	}

	public class TTabControl : TCustomTabControl
	{
		public TTabControl(Component AOwner) : base(AOwner) { }
	}

	/// <summary>
	/// A frame: a form part laid out from its own .nfm, placed on a form. It is a plain container, not a window
	/// of its own: a modal form disables every other open Form, and the frame takes clicks as the form does.
	/// </summary>
	public class TFrame : TCustomForm
	{
		public TFrame(Component AOwner) : base(AOwner) { InitInheritedComponent(); }
		protected override Control CreateControl() { return new UserControl(); }
	}
}
