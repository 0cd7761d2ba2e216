using System;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using Language;

namespace LanguageExample
{
	/// <summary>A small form of the example's own; its layout is ExampleForm.nfm.</summary>
	[TUnitName("ExampleForm")]
	public class TExampleForm : TForm
	{
		public TLabel Label1;
		public TCheckBox CheckBox1;
		public TListBox ListBox1;
		public TRadioGroup RadioGroup1;
		public TPanel Panel1;
		public TButton Button1;
		public TTaalbox Taalbox1;
		public byte language = 2;

		public TExampleForm(System.ComponentModel.Component AOwner) : base(AOwner)
		{
		}

		/// <summary>Translates the form, as the part's own forms do on setup.</summary>
		public void FormCreate(System.Object Sender)
		{
			Taalbox1.Execute(language, false, SysUtils.ExtractFilePath(Forms.Application.ExeName));
		}
	}
}
