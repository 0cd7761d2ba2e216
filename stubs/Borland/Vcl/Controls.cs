// Stand-in for the Borland VCL for .NET controls (Controls, StdCtrls, ExtCtrls, Buttons, ComCtrls, DBCtrls and
// Menus units): each VCL control is a Component that holds its System.Windows.Forms counterpart.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Borland.Vcl
{
	public delegate void TNotifyEvent(object Sender);

	public class TControl : Component
	{
		private static readonly ToolTip Tips = new ToolTip();
		/// <summary>The System.Windows.Forms control that shows this one.</summary>
		protected internal readonly Control FControl;
		private TWinControl FParent;
		private string FHint = "";

		public event TNotifyEvent OnClick;

		public TControl(Component AOwner)
		{
			TComponentHelper.Create(this, AOwner);
			FControl = CreateControl();
			FControl.Click += (Sender, E) => Click();
		}

		protected virtual Control CreateControl() { return new Control(); }

		protected virtual void Click() { OnClick?.Invoke(this); }

		public string Name
		{
			get { return TComponentHelper.get_Name(this); }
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
			set { FHint = value ?? ""; Tips.SetToolTip(FControl, FHint); }
		}

		public bool ShowHint { get; set; }
		public int Left { get { return FControl.Left; } set { FControl.Left = value; } }
		public int Top { get { return FControl.Top; } set { FControl.Top = value; } }
		public int Width { get { return FControl.Width; } set { FControl.Width = value; } }
		public int Height { get { return FControl.Height; } set { FControl.Height = value; } }
		public int ClientWidth { get { return FControl.ClientSize.Width; } set { FControl.ClientSize = new Size(value, FControl.ClientSize.Height); } }
		public int ClientHeight { get { return FControl.ClientSize.Height; } set { FControl.ClientSize = new Size(FControl.ClientSize.Width, value); } }

		public TWinControl Parent
		{
			get { return FParent; }
			set { FParent = value; FControl.Parent = value?.FControl; }
		}

		public void Free() { Dispose(); }

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				FControl.Dispose();
			base.Dispose(disposing);
		}
	}

	public class TWinControl : TControl
	{
		public TWinControl(Component AOwner) : base(AOwner) { }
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

	public class TPanel : TWinControl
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
		/// <summary>The modal result a click gives the form, 0 for none.</summary>
		public int ModalResult { get; set; }
		public TButton(Component AOwner) : base(AOwner) { }
		protected override Control CreateControl() { return new Button(); }

		protected override void Click()
		{
			base.Click();
			if (ModalResult != 0 && FControl.FindForm() is Form Form)
				Form.DialogResult = (DialogResult)ModalResult;
		}
	}

	public class TSpeedButton : TControl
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

	public class TListBox : TWinControl
	{
		public TStrings Items { get; }
		public TListBox(Component AOwner) : base(AOwner) { Items = new TItemStrings(((ListBox)FControl).Items); }
		protected override Control CreateControl() { return new ListBox { IntegralHeight = false }; }
		public int ItemIndex { get { return ((ListBox)FControl).SelectedIndex; } set { ((ListBox)FControl).SelectedIndex = value; } }
	}

	public class TComboBox : TWinControl
	{
		public TStrings Items { get; }
		public TComboBox(Component AOwner) : base(AOwner) { Items = new TItemStrings(((ComboBox)FControl).Items); }
		protected override Control CreateControl() { return new ComboBox(); }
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
				RadioButton Button = new RadioButton { Text = Items[I], Left = 8, Top = 18 + 22 * I, Width = FControl.Width - 16, Checked = I == FItemIndex };
				Button.CheckedChanged += (Sender, E) => { if (Button.Checked) FItemIndex = Index; };
				FControl.Controls.Add(Button);
			}
		}
	}

	public class TPageControl : TWinControl
	{
		public TPageControl(Component AOwner) : base(AOwner) { }
		protected override Control CreateControl() { return new TabControl(); }
	}

	/// <summary>A page of a TPageControl, its Parent.</summary>
	public class TTabSheet : TWinControl
	{
		public TTabSheet(Component AOwner) : base(AOwner) { }
		protected override Control CreateControl() { return new TabPage(); }
	}

	/// <summary>The form's menu bar; it puts itself on the form that owns it.</summary>
	public class TMainMenu : Component
	{
		internal readonly MenuStrip FStrip = new MenuStrip();

		public TMainMenu(Component AOwner)
		{
			TComponentHelper.Create(this, AOwner);
			if (AOwner is TCustomForm Form)
			{
				Form.FControl.Controls.Add(FStrip);
				((Form)Form.FControl).MainMenuStrip = FStrip;
			}
		}

		public void Add(TMenuItem Item) { FStrip.Items.Add(Item.FItem); }
	}

	public class TMenuItem : Component
	{
		internal readonly ToolStripMenuItem FItem = new ToolStripMenuItem();

		public event TNotifyEvent OnClick;

		public TMenuItem(Component AOwner)
		{
			TComponentHelper.Create(this, AOwner);
			FItem.Click += (Sender, E) => OnClick?.Invoke(this);
		}

		public string Caption { get { return FItem.Text; } set { FItem.Text = value; } }
		public void Add(TMenuItem Item) { FItem.DropDownItems.Add(Item.FItem); }
	}
}
