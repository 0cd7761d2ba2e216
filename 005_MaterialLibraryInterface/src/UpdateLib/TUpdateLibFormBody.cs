// The body of TUpdateLibForm that the files leave out: the choice of how to update the library from the
// standard library (layout in TUpdateLibForm.nfm), translated when it shows.
using System.ComponentModel;
using Borland.Vcl;
using Borland.Vcl.Units;

namespace UpdateLib
{
	public partial class TUpdateLibForm
	{
		internal static MetaClass v;
		public TRadioButton RadioButton1;
		public TRadioButton RadioButton2;
		public TCheckBox CheckBox1;
		public TCheckBox CheckBox2;
		public TButton Button1;
		public TButton Button2;
		public Language.TTaalbox Taalbox1;
		public int language;

		public TUpdateLibForm(Component AOwner) : base(AOwner) { }
		public TUpdateLibForm(Component AOwner, int Dummy, TCreateMode CreateMode) : base(AOwner, Dummy, CreateMode) { }

		public void FormShow(object Sender)
		{
			Taalbox1.Execute((byte)language, false, SysUtils.ExtractFilePath(Forms.Application.ExeName));
		}
	}
}
