// Stand-in for the Borland VCL for .NET Forms unit: TCustomForm/TForm over System.Windows.Forms.Form, whose
// layout comes from the form's .nfm resource (see TNfmReader), and the Application object.
using System;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace Borland.Vcl
{
	public class TCustomForm : TWinControl
	{
		public event TNotifyEvent OnCreate;
		public event TNotifyEvent OnShow;
		public event TNotifyEvent OnActivate;
		public event TNotifyEvent OnDestroy;

		public TCustomForm(Component AOwner) : base(AOwner)
		{
			Form Form = (Form)FControl;
			Form.Shown += (Sender, E) => OnShow?.Invoke(this);
			Form.Activated += (Sender, E) => OnActivate?.Invoke(this);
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

	public class TForm : TCustomForm
	{
		public TForm(Component AOwner) : base(AOwner) { InitInheritedComponent(); }
	}

	public class TApplication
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
	}

	public static class Dialogs
	{
		/// <summary>Where ShowMessage goes: a message box, or what a host puts in its place.</summary>
		public static Action<string> MessageHandler = Msg => MessageBox.Show(Msg, Path.GetFileNameWithoutExtension(Forms.Application.ExeName));

		public static void ShowMessage(string Msg) { MessageHandler(Msg); }
	}
}
