// Stand-in for the Borland VCL for .NET Forms unit: TCustomForm/TForm over System.Windows.Forms.Form, whose
// layout comes from the form's .nfm resource (see TNfmReader), and the Application object.
using System;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace Borland.Vcl
{
	public partial class TCustomForm : TWinControl
	{
		public event TNotifyEvent OnCreate;
		public event TNotifyEvent OnShow;
		public event TNotifyEvent OnActivate;
		public event TNotifyEvent OnDestroy;

		/// <summary>How far the glass frame reaches into the form.</summary>
		public TGlassFrame GlassFrame { get; }

		public TCustomForm(Component AOwner) : base(AOwner)
		{
			GlassFrame = new TGlassFrame(this);
			if (FControl is Form Form)
			{
				Form.Shown += (Sender, E) => OnShow?.Invoke(this);
				Form.Activated += (Sender, E) => OnActivate?.Invoke(this);
			}
		}

		protected override Control CreateControl() { return new Form { StartPosition = FormStartPosition.CenterScreen }; }

		/// <summary>Reads the form's layout and then runs OnCreate, as constructing a VCL form does.</summary>
		protected void InitInheritedComponent()
		{
			TNfmReader.ReadForm(this);
			OnCreate?.Invoke(this);
		}

		public int ModalResult
		{
			get { return (int)((Form)FControl).DialogResult; }
			set { ((Form)FControl).DialogResult = (DialogResult)value; }
		}

		public int ShowModal() { return (int)((Form)FControl).ShowDialog(); }
		public void Close() { ((Form)FControl).Close(); }

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				OnDestroy?.Invoke(this);
				TComponentHelper.DestroyComponents(this);
			}
			base.Dispose(disposing);
		}
	}

	/// <summary>The part of a form drawn as glass: margins from each side, or the whole form.</summary>
	public class TGlassFrame
	{
		private readonly TCustomForm FForm;
		public bool Enabled, SheetOfGlass;
		public int Left, Top, Right, Bottom;

		public TGlassFrame(TCustomForm AForm) { FForm = AForm; }

		public bool FrameExtended() { return Enabled && (SheetOfGlass || Left > 0 || Top > 0 || Right > 0 || Bottom > 0); }

		/// <summary>Whether the control lies partly on the glass, outside the rectangle within the margins.</summary>
		public bool IntersectsControl(TControl Control)
		{
			if (!FrameExtended())
				return false;
			System.Drawing.Rectangle R = FForm.FControl.RectangleToClient(Control.FControl.RectangleToScreen(Control.FControl.ClientRectangle));
			System.Drawing.Rectangle Inner = System.Drawing.Rectangle.FromLTRB(Left, Top, FForm.ClientWidth - Right, FForm.ClientHeight - Bottom);
			return SheetOfGlass || !Inner.Contains(R);
		}
	}

	public partial class TForm : TCustomForm
	{
		public TForm(Component AOwner) : base(AOwner) { InitInheritedComponent(); }
	}

	public partial class TApplication : Component
	{
		public string ExeName
		{
			get
			{
				Assembly Entry = Assembly.GetEntryAssembly();
				return Entry != null ? Entry.Location : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, AppDomain.CurrentDomain.FriendlyName);
			}
		}
	}
}

namespace Borland.Vcl.Units
{
	public static class Forms
	{
		public static readonly TApplication Application = new TApplication();

		/// <summary>The form the control is on (the outermost one with TopForm), or null.</summary>
		public static TCustomForm GetParentForm(TControl Control, bool TopForm)
		{
			TControl C = Control;
			while (C.Parent != null && (TopForm || !(C is TCustomForm)))
				C = C.Parent;
			return C as TCustomForm;
		}
	}

	public static class Dialogs
	{
		/// <summary>Where ShowMessage goes: a message box, or what a host puts in its place.</summary>
		public static Action<string> MessageHandler = Msg => MessageBox.Show(Msg, Path.GetFileNameWithoutExtension(Forms.Application.ExeName));

		public static void ShowMessage(string Msg) { MessageHandler(Msg); }
	}
}
