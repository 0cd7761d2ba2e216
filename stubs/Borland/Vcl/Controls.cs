// Stand-in for the Borland VCL for .NET controls (Controls, StdCtrls, ExtCtrls, Buttons, ComCtrls, DBCtrls and
// Menus units): each VCL control is a Component that holds its System.Windows.Forms counterpart.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Borland.Vcl
{
	public delegate void TNotifyEvent(object Sender);

	public enum TAlign { alNone, alTop, alBottom, alLeft, alRight, alClient, alCustom }
	[Flags] public enum TAnchors { akLeft = 1, akTop = 2, akRight = 4, akBottom = 8, Left = akLeft, Top = akTop, Right = akRight, Bottom = akBottom }
	public enum TBiDiMode { bdLeftToRight, bdRightToLeft, bdRightToLeftNoAlign, bdRightToLeftReadingOnly }
	[Flags] public enum TControlStyle { csAcceptsControls = 1, csCaptureMouse = 2, csClickEvents = 4, csOpaque = 8, csDoubleClicks = 16, csReflector = 32 }
	public enum TButtonState { bsUp, bsDisabled, bsDown, bsExclusive }
	public enum TButtonLayout { blGlyphLeft, blGlyphRight, blGlyphTop, blGlyphBottom }
	public enum TButtonStyle { bsAutoDetect, bsWin31, bsNew }

	/// <summary>The handle of a loaded module (DLL).</summary>
	public class TSafeModuleHandle { }

	public enum TModalResult { mrNone, mrOk, mrCancel, mrAbort, mrRetry, mrIgnore, mrYes, mrNo }
	/// <summary>A tab position, -1 for none.</summary>
	public enum TTabOrder : short { }

	/// <summary>The smallest and largest size of a control; 0 is no limit.</summary>
	public class TSizeConstraints
	{
		private readonly Control FControl;
		internal TSizeConstraints(Control AControl) { FControl = AControl; }
		public void Assign(TSizeConstraints Source) { FControl.MinimumSize = Source.FControl.MinimumSize; FControl.MaximumSize = Source.FControl.MaximumSize; }
	}

	public partial class TControl : Component
	{
		private static readonly ToolTip Tips = new ToolTip();
		/// <summary>The System.Windows.Forms control that shows this one.</summary>
		protected internal readonly Control FControl;
		private TWinControl FParent;
		private string FHint = "";
		private bool FVisible = true;
		private TFont FFont;
		private TControlActionLink FActionLink;
		/// <summary>Set once Destroy has run.</summary>
		protected bool Disposed_;

		public event TNotifyEvent OnClick;

		public TControl(Component AOwner)
		{
			TComponentHelper.Create(this, AOwner);
			FControl = CreateControl();
			FConstraints = new TSizeConstraints(FControl);
			FControl.Click += (Sender, E) => Click();
			FControl.FontChanged += (Sender, E) => Perform(0xb00e, 0, IntPtr.Zero);
			FControl.EnabledChanged += (Sender, E) => Perform(0xb00c, 0, IntPtr.Zero);
			FControl.MouseEnter += (Sender, E) => Perform(0xb013, 0, IntPtr.Zero);
			FControl.MouseLeave += (Sender, E) => Perform(0xb014, 0, IntPtr.Zero);
		}

		protected virtual Control CreateControl() { return new Control(); }

		public virtual void Click() { OnClick?.Invoke(this); }

		public string Name
		{
			get { return TComponentHelper.get_Name(this); }
			// Any name is taken as given, while the VCL's SetName raises EComponentError for a
			// name that is not a valid identifier or that the owner already has.
			set { TComponentHelper.ChangeComponentName(this, value); FControl.Name = value; }
		}

		public virtual string Caption
		{
			get { return FControl.Text; }
			set { FControl.Text = value; }
		}

		public string Hint
		{
			get { return FHint; }
			// The tooltip shows the whole hint even when ShowHint is false. The VCL shows a hint
			// only with ShowHint set, and only the part before any '|'.
			set { FHint = value ?? ""; Tips.SetToolTip(FControl, FHint); }
		}

		public bool ShowHint { get; set; }
		public bool ParentShowHint { get; set; } = true;
		public bool ParentBiDiMode { get; set; } = true;
		public TControlStyle ControlStyle { get; set; } = TControlStyle.csCaptureMouse | TControlStyle.csClickEvents | TControlStyle.csDoubleClicks;
		private TSizeConstraints FConstraints;
		public TSizeConstraints Constraints { get { return FConstraints; } set { FConstraints.Assign(value); } }
		public int Left { get { return FControl.Left; } set { FControl.Left = value; } }
		public int Top { get { return FControl.Top; } set { FControl.Top = value; } }
		public int Width { get { return FControl.Width; } set { FControl.Width = value; } }
		public int Height { get { return FControl.Height; } set { FControl.Height = value; } }
		public int ClientWidth { get { return FControl.ClientSize.Width; } set { FControl.ClientSize = new Size(value, FControl.ClientSize.Height); } }
		public int ClientHeight { get { return FControl.ClientSize.Height; } set { FControl.ClientSize = new Size(FControl.ClientSize.Width, value); } }
		public TRect ClientRect { get { return new TRect(0, 0, ClientWidth, ClientHeight); } }
		public bool Enabled { get { return FControl.Enabled; } set { FControl.Enabled = value; } }
		public bool Visible { get { return FVisible; } set { FVisible = value; FControl.Visible = value; } }

		public TAlign Align
		{
			// alCustom is not kept: it docks as DockStyle.None and reads back as alNone, where the
			// VCL gives alCustom back.
			get { return FControl.Dock == DockStyle.None ? TAlign.alNone : (TAlign)FControl.Dock; }
			set { FControl.Dock = value == TAlign.alCustom ? DockStyle.None : (DockStyle)value; AlignAfterSiblings(); }
		}

		/// <summary>
		/// Aligns the control after its aligned siblings, as the VCL does with the control aligned last: an alTop
		/// one goes below those already at the top, an alLeft one right of those already at the left; an alClient
		/// one fills what they leave. (Windows Forms docks the last control of the list first.)
		/// </summary>
		private void AlignAfterSiblings()
		{
			if (FControl.Parent == null || FControl.Dock == DockStyle.None)
				return;
			FControl.BringToFront();
			foreach (Control Sibling in FControl.Parent.Controls)
				if (Sibling.Dock == DockStyle.Fill && Sibling != FControl)
				{
					Sibling.BringToFront();
					return;
				}
		}

		public TAnchors Anchors
		{
			get
			{
				AnchorStyles A = FControl.Anchor;
				return ((A & AnchorStyles.Left) != 0 ? TAnchors.akLeft : 0) | ((A & AnchorStyles.Top) != 0 ? TAnchors.akTop : 0)
					| ((A & AnchorStyles.Right) != 0 ? TAnchors.akRight : 0) | ((A & AnchorStyles.Bottom) != 0 ? TAnchors.akBottom : 0);
			}
			set
			{
				FControl.Anchor = ((value & TAnchors.akLeft) != 0 ? AnchorStyles.Left : 0) | ((value & TAnchors.akTop) != 0 ? AnchorStyles.Top : 0)
					| ((value & TAnchors.akRight) != 0 ? AnchorStyles.Right : 0) | ((value & TAnchors.akBottom) != 0 ? AnchorStyles.Bottom : 0);
			}
		}

		public TBiDiMode BiDiMode
		{
			// Any right-to-left mode reads back as bdRightToLeft, while the VCL keeps each of the
			// four values.
			get { return FControl.RightToLeft == RightToLeft.Yes ? TBiDiMode.bdRightToLeft : TBiDiMode.bdLeftToRight; }
			set { FControl.RightToLeft = value == TBiDiMode.bdLeftToRight ? RightToLeft.No : RightToLeft.Yes; ParentBiDiMode = false; }
		}

		/// <summary>The font; setting it copies the font and colour to the control.</summary>
		public TFont Font
		{
			get { return FFont ?? (FFont = new TFont { FFont = FControl.Font }); }
			set { FFont = new TFont { FFont = value.FFont, Color = value.Color }; FControl.Font = value.FFont; }
		}

		/// <summary>The action the control follows, through a link of the class GetActionLinkClass gives.</summary>
		public TBasicAction Action
		{
			get { return FActionLink?.Action; }
			// Assigning an action copies none of its properties to the control, while the VCL's
			// ActionChange copies Caption, Enabled, Hint, Visible and the rest.
			set
			{
				if (value == null)
				{
					if (FActionLink != null) FActionLink.Action = null;
					FActionLink = null;
					return;
				}
				if (FActionLink == null)
					FActionLink = (TControlActionLink)GetActionLinkClass().__n44d8890f883820620ec58307(this);
				FActionLink.Action = value;
			}
		}

		protected internal virtual TControlActionLink.__n4f31168109e193225ace31bf GetActionLinkClass() { return TControlActionLink.__n4f31168109e193225ace31bf.__nb235c1e93c71e7796b98d39c; }

		// Whether a property is written to the form file: not when it is the default, the parent's or the action's.
		public bool stored_Anchors() { return Anchors != (TAnchors.akLeft | TAnchors.akTop); }
		public bool stored_BiDiMode() { return !ParentBiDiMode; }
		public bool stored_Caption() { return FActionLink == null; }
		public bool stored_Enabled() { return FActionLink == null; }
		public bool stored_Visible() { return FActionLink == null; }
		public bool stored_ShowHint() { return !ParentShowHint; }

		public TWinControl Parent
		{
			get { return FParent; }
			set { FParent = value; FControl.Parent = value?.FControl; AlignAfterSiblings(); }
		}

		public void Invalidate() { FControl.Invalidate(); }
		public void Repaint() { FControl.Invalidate(); FControl.Update(); }
		public void Refresh() { Repaint(); }

		/// <summary>Sends a message straight to the control's handler of that number; gives its result.</summary>
		public IntPtr Perform(uint Msg, int WParam, IntPtr LParam)
		{
			TMessage Message = new TMessage { Msg = (int)Msg, WParam = WParam, LParam = LParam };
			TMessageDispatcher.Dispatch(this, Message);
			return Message.Result;
		}

		/// <summary>Adds DT_RTLREADING to text flags when the control reads right to left.</summary>
		public int DrawTextBiDiModeFlags(int Flags) { return BiDiMode == TBiDiMode.bdLeftToRight ? Flags : Flags | 0x20000; }

		/// <summary>The HPALETTE the control draws with; none by default.</summary>
		protected internal virtual IntPtr GetPalette() { return IntPtr.Zero; }

		[MessageMethod(0xb00e)] protected void CMFontChanged(ref TMessage Message) { Invalidate(); }
		[MessageMethod(0xb00c)] protected void CMEnabledChanged(ref TMessage Message) { Invalidate(); }
		[MessageMethod(0xb013)] protected void CMMouseEnter(ref TMessage Message) { }
		[MessageMethod(0xb014)] protected void CMMouseLeave(ref TMessage Message) { }

		public void Free() { Dispose(); }

		/// <summary>Frees the control's window; Dispose runs it.</summary>
		public virtual void Destroy() { FControl.Dispose(); }

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				Destroy();
			base.Dispose(disposing);
		}
	}

	public partial class TWinControl : TControl
	{
		/// <summary>The window style CreateParams gave when the window was made.</summary>
		internal uint FStyle;

		public TNotifyEvent OnEnter { get; set; }
		public TNotifyEvent OnExit { get; set; }
		public bool DoubleBuffered { get; set; }

		public TWinControl(Component AOwner) : base(AOwner)
		{
			FControl.HandleCreated += (Sender, E) => CreateHandle();
			FControl.Enter += (Sender, E) => OnEnter?.Invoke(this);
			FControl.Leave += (Sender, E) => OnExit?.Invoke(this);
		}

		public IntPtr Handle { get { return FControl.Handle; } }
		public bool TabStop { get { return FControl.TabStop; } set { FControl.TabStop = value; } }

		public TTabOrder TabOrder
		{
			get { return (TTabOrder)FControl.TabIndex; }
			set { if (value >= 0) FControl.TabIndex = (int)value; }
		}

		/// <summary>Runs when the control's window is made: takes its creation parameters.</summary>
		protected internal virtual void CreateHandle()
		{
			// Runs after Windows Forms has made the window, so the style CreateParams gives is
			// only kept in FStyle and never shapes the window. The VCL reads CreateParams before
			// it creates the window.
			TCreateParams Params = new TCreateParams();
			CreateParams(ref Params);
			FStyle = Params.Style;
		}

		/// <summary>WS_CHILD | WS_VISIBLE, the control's caption and bounds.</summary>
		protected internal virtual void CreateParams(ref TCreateParams Params)
		{
			Params.Caption = Caption;
			Params.Style = 0x50000000;
			Params.X = Left; Params.Y = Top; Params.Width = Width; Params.Height = Height;
		}
	}

	/// <summary>A panel that shows its caption in the middle, as the VCL's does.</summary>
	internal class TCaptionPanel : Panel
	{
		protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); Invalidate(); }
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
		}
	}

	public partial class TPanel : TWinControl
	{
		public TPanel(Component AOwner) : base(AOwner) { }
		protected override Control CreateControl() { return new TCaptionPanel { BorderStyle = BorderStyle.Fixed3D }; }
	}

	public class TGroupBox : TWinControl
	{
		public TGroupBox(Component AOwner) : base(AOwner) { }
		protected override Control CreateControl() { return new GroupBox(); }
	}

	public class TLabel : TControl
	{
		public TLabel(Component AOwner) : base(AOwner) { }
		protected override Control CreateControl() { return new Label { AutoSize = true }; }
	}

	public class TStaticText : TWinControl
	{
		public TStaticText(Component AOwner) : base(AOwner) { }
		protected override Control CreateControl() { return new Label { AutoSize = true }; }
	}

	public class TButton : TWinControl
	{
		/// <summary>The modal result a click gives the form, mrNone for none.</summary>
		public TModalResult ModalResult { get; set; }
		/// <summary>
		/// Enter and Escape never press this button and WordWrap wraps nothing, unlike the VCL.
		/// Default only picks the look the button takes when it loses focus.
		/// </summary>
		public bool Cancel { get; set; }
		public bool Default { get; set; }
		public bool WordWrap { get; set; }

		public TButton(Component AOwner) : base(AOwner)
		{
			FControl.GotFocus += (Sender, E) => SetButtonStyle(true);
			FControl.LostFocus += (Sender, E) => SetButtonStyle(Default);
		}

		protected override Control CreateControl() { return new TOwnerDrawButton(this); }

		public override void Click()
		{
			base.Click();
			// The form's DialogResult is set after OnClick and only when ModalResult is not
			// mrNone. The VCL's TButton.Click sets the form's ModalResult first, even to mrNone,
			// then runs OnClick.
			if (ModalResult != 0 && FControl.FindForm() is Form Form)
				Form.DialogResult = (DialogResult)ModalResult;
		}

		/// <summary>Shows the button as the default one or not.</summary>
		protected internal virtual void SetButtonStyle(bool ADefault) { ((Button)FControl).NotifyDefault(ADefault); }

		/// <summary>Class reference of TButton: makes a button for an owner.</summary>
		public class __n83d918592905676aaf8a239e : Borland.Delphi.__na21253d601aa31a4612b438b
		{
			public static readonly __n83d918592905676aaf8a239e __nb235c1e93c71e7796b98d39c = new __n83d918592905676aaf8a239e();
			public __n83d918592905676aaf8a239e() { FInstanceTypeHandle = typeof(TButton).TypeHandle; }
			public virtual object __n44d8890f883820620ec58307(Component AOwner) { return new TButton(AOwner); }
		}
	}

	/// <summary>
	/// A button whose window style says owner draw (BS_OWNERDRAW) is painted by its control's CN_DRAWITEM
	/// handler, with a device context for the paint's Graphics and the pressed, disabled and focus states.
	/// </summary>
	internal class TOwnerDrawButton : Button
	{
		private readonly TButton FOwner;
		private bool FPressed;

		public TOwnerDrawButton(TButton Owner) { FOwner = Owner; }

		protected override void OnMouseDown(MouseEventArgs e) { FPressed = e.Button == MouseButtons.Left; base.OnMouseDown(e); Invalidate(); }
		protected override void OnMouseUp(MouseEventArgs e) { FPressed = false; base.OnMouseUp(e); Invalidate(); }

		protected override void OnPaint(PaintEventArgs e)
		{
			if ((FOwner.FStyle & 0xF) != 0xB)
			{
				base.OnPaint(e);
				return;
			}
			IntPtr DC = THandles.Alloc(e.Graphics);
			try
			{
				TWMDrawItem Message = new TWMDrawItem { Msg = 0xbc2b };
				Message.DrawItemStruct.hDC = DC;
				Message.DrawItemStruct.hwndItem = Handle;
				Message.DrawItemStruct.rcItem = new TRect(0, 0, Width, Height);
				Message.DrawItemStruct.itemState = (FPressed ? 1u : 0) | (Enabled ? 0 : 4u) | (Focused ? 0x10u : 0);
				TMessageDispatcher.Dispatch(FOwner, Message);
			}
			finally
			{
				THandles.Release(DC);
			}
		}
	}

	public class TCheckListBox : TWinControl
	{
		public TStrings Items { get; }
		public TCheckListBox(Component AOwner) : base(AOwner) { Items = new TItemStrings(((CheckedListBox)FControl).Items); }
		protected override Control CreateControl() { return new CheckedListBox { IntegralHeight = false, CheckOnClick = true }; }
		public int Count { get { return Items.Count; } }
		public bool get_Checked(int Index) { return ((CheckedListBox)FControl).GetItemChecked(Index); }
		public void set_Checked(int Index, bool Value) { ((CheckedListBox)FControl).SetItemChecked(Index, Value); }
	}

	/// <summary>A control without a window of its own in the VCL: it paints itself on its Canvas in Paint.</summary>
	public class TGraphicControl : TControl
	{
		public TCanvas Canvas { get; } = new TCanvas();

		public TGraphicControl(Component AOwner) : base(AOwner) { FControl.Paint += (Sender, E) => DoPaint(E.Graphics); }

		protected override Control CreateControl() { return new TPaintControl(); }

		private void DoPaint(System.Drawing.Graphics G)
		{
			// The canvas has a handle only while Paint runs and is set back to zero after it. The
			// VCL's canvas of a graphic control gets a device context whenever it is drawn on.
			Canvas.Handle = THandles.Alloc(G);
			try { Paint(); }
			finally { THandles.Release(Canvas.Handle); Canvas.Handle = IntPtr.Zero; }
		}

		protected virtual void Paint() { }

		/// <summary>Class reference of TGraphicControl: makes one for an owner.</summary>
		public class __n1c5ec5da141d933a6ea26611 : Borland.Delphi.__na21253d601aa31a4612b438b
		{
			public static readonly __n1c5ec5da141d933a6ea26611 __nb235c1e93c71e7796b98d39c = new __n1c5ec5da141d933a6ea26611();
			public __n1c5ec5da141d933a6ea26611() { FInstanceTypeHandle = typeof(TGraphicControl).TypeHandle; }
			public virtual object __n44d8890f883820620ec58307(Component AOwner) { return new TGraphicControl(AOwner); }
		}
	}

	internal class TPaintControl : Control
	{
		public TPaintControl() { SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true); }
	}

	public class TScrollingWinControl : TWinControl
	{
		public TScrollingWinControl(Component AOwner) : base(AOwner) { }
		protected override Control CreateControl() { return new ScrollableControl { AutoScroll = true }; }

		/// <summary>Class reference of TScrollingWinControl: makes one for an owner.</summary>
		public class __n49594eaca17dc69cc1f26338 : Borland.Delphi.__na21253d601aa31a4612b438b
		{
			public static readonly __n49594eaca17dc69cc1f26338 __nb235c1e93c71e7796b98d39c = new __n49594eaca17dc69cc1f26338();
			public __n49594eaca17dc69cc1f26338() { FInstanceTypeHandle = typeof(TScrollingWinControl).TypeHandle; }
			public virtual object __n44d8890f883820620ec58307(Component AOwner) { return new TScrollingWinControl(AOwner); }
		}
	}

	public partial class TSpeedButton : TControl
	{
		public TSpeedButton(Component AOwner) : base(AOwner) { }
		protected override Control CreateControl() { return new Button { FlatStyle = FlatStyle.Flat }; }
	}

	public class TToolButton : TControl
	{
		public TToolButton(Component AOwner) : base(AOwner) { }
		protected override Control CreateControl() { return new Button { FlatStyle = FlatStyle.Flat }; }
	}

	public class TCheckBox : TWinControl
	{
		public TCheckBox(Component AOwner) : base(AOwner) { }
		protected override Control CreateControl() { return new CheckBox(); }
		public bool Checked { get { return ((CheckBox)FControl).Checked; } set { ((CheckBox)FControl).Checked = value; } }
	}

	public class TDBCheckBox : TCheckBox
	{
		public TDBCheckBox(Component AOwner) : base(AOwner) { }
	}

	public class TRadioButton : TWinControl
	{
		public TRadioButton(Component AOwner) : base(AOwner) { }
		protected override Control CreateControl() { return new RadioButton(); }
		public bool Checked { get { return ((RadioButton)FControl).Checked; } set { ((RadioButton)FControl).Checked = value; } }
	}

	public partial class TListBox : TWinControl
	{
		public TStrings Items { get; }
		public TListBox(Component AOwner) : base(AOwner) { Items = new TItemStrings(((ListBox)FControl).Items); }
		protected override Control CreateControl() { return new ListBox { IntegralHeight = false }; }
		public int ItemIndex { get { return ((ListBox)FControl).SelectedIndex; } set { ((ListBox)FControl).SelectedIndex = value >= 0 && value < Items.Count ? value : -1; } }
	}

	public class TComboBox : TWinControl
	{
		public TStrings Items { get; }
		public TComboBox(Component AOwner) : base(AOwner) { Items = new TItemStrings(((ComboBox)FControl).Items); }
		protected override Control CreateControl() { return new ComboBox(); }
		/// <summary>
		/// An index below -1 or past the last item makes Windows Forms throw
		/// ArgumentOutOfRangeException, where the VCL's combo box just shows no selection.
		/// </summary>
		public int ItemIndex { get { return ((ComboBox)FControl).SelectedIndex; } set { ((ComboBox)FControl).SelectedIndex = value; } }
	}

	public class TDBComboBox : TComboBox
	{
		public TDBComboBox(Component AOwner) : base(AOwner) { }
	}

	/// <summary>A group box with one radio button per item, laid out top to bottom.</summary>
	public class TRadioGroup : TWinControl
	{
		public TStringList Items { get; } = new TStringList();
		private int FItemIndex = -1;

		public TRadioGroup(Component AOwner) : base(AOwner) { Items.OnChange += Sender => Rebuild(); }
		protected override Control CreateControl() { return new GroupBox(); }

		public int ItemIndex
		{
			get { return FItemIndex; }
			// An index past the last item gives -1, and one below -1 is kept as given. For these
			// the VCL takes the last item and -1.
			set { FItemIndex = value < Items.Count ? value : -1; Rebuild(); }
		}

		private void Rebuild()
		{
			FControl.Controls.Clear();
			if (FItemIndex >= Items.Count)
				FItemIndex = -1;
			for (int I = 0; I < Items.Count; I++)
			{
				int Index = I;
				// Buttons sit a fixed 22 pixels apart in one column, so the third is at Top 62.
				// The VCL spreads them over the group's height and its Columns.
				RadioButton Button = new RadioButton { Text = Items[I], Left = 8, Top = 18 + 22 * I, Width = FControl.Width - 16, Checked = I == FItemIndex };
				Button.CheckedChanged += (Sender, E) => { if (Button.Checked) FItemIndex = Index; };
				FControl.Controls.Add(Button);
			}
		}
	}

	/// <summary>A page of a page control.</summary>
	public class TTabSheet : TWinControl
	{
		public TTabSheet(Component AOwner) : base(AOwner) { }
		protected override Control CreateControl() { return new TabPage(); }
	}

	public class TMenuItem : Component
	{
		internal readonly ToolStripMenuItem FItem = new ToolStripMenuItem();

		public TMenuItem(Component AOwner) { TComponentHelper.Create(this, AOwner); }

		public string Caption { get { return FItem.Text; } set { FItem.Text = value; } }
	}
}
