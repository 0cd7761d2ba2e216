// The body of TMaterialTypeChooseForm that the files leave out: the type chooser of a new material (layout
// in TMaterialTypeChooseForm.nfm), translated when it shows.
using System.ComponentModel;
using Borland.Vcl;
using Borland.Vcl.Units;

namespace MaterialTypeChooser
{
	public partial class TMaterialTypeChooseForm
	{
		internal static MetaClass u;
		public TRadioButton RadioButton1;
		public TRadioButton RadioButton2;
		public TRadioButton RadioButton3;
		public TButton Button1;
		public Language.TTaalbox Taalbox1;
		public int language;

		public TMaterialTypeChooseForm(Component AOwner) : base(AOwner) { }
		public TMaterialTypeChooseForm(Component AOwner, int Dummy, TCreateMode CreateMode) : base(AOwner, Dummy, CreateMode) { }

		public void FormShow(object Sender)
		{
			Taalbox1.Execute((byte)language, false, SysUtils.ExtractFilePath(Forms.Application.ExeName));
		}
	}
}
