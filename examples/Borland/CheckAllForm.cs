using System;
using Borland.Delphi;
using Borland.Vcl;
using CheckAllButton;

namespace BorlandExample
{
	/// <summary>A small form of the example's own; its layout is CheckAllForm.nfm.</summary>
	[TUnitName("CheckAllForm")]
	public class TCheckAllForm : TForm
	{
		public TCheckListBox CheckListBox1;
		public TCheckAllBtn CheckAllBtn1;
		public TButton Button1;
		public TMetafileView MetafileView1;

		public TCheckAllForm(System.ComponentModel.Component AOwner) : base(AOwner)
		{
		}

		/// <summary>Joins the button to the list, and lets it show what a click will do.</summary>
		public void FormCreate(System.Object Sender)
		{
			CheckListBox1.set_Checked(1, true);
			CheckAllBtn1.ConnectCheckListBox(CheckListBox1);
			CheckAllBtn1.UpdateCheckedState();
		}

		/// <summary>The items' check marks and what the button's next click does.</summary>
		public string States()
		{
			string S = "";
			for (int I = 0; I < CheckListBox1.Count; I++)
				S += CheckListBox1.Items[I] + "=" + (CheckListBox1.get_Checked(I) ? "checked" : "unchecked") + "  ";
			return S + "button: " + (CheckAllBtn1.CheckedState == ECheckedState.csChecked ? "check all" : "uncheck all");
		}
	}

	/// <summary>Shows a metafile, as a print preview's page does.</summary>
	public class TMetafileView : TGraphicControl
	{
		public TMetafile Metafile;

		public TMetafileView(System.ComponentModel.Component AOwner) : base(AOwner)
		{
		}

		protected override void Paint()
		{
			Canvas.Draw(0, 0, Metafile);
		}
	}
}
