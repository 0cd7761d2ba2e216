// The body of TAdvancedConcreteParametersForm that the files leave out:
// the concrete parameters of one design code of a material (layout in TAdvancedConcreteParametersForm.nfm), edited on
// its own copy TempMaterial, which lives as long as the form.
using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using Galretia;
using MaterialLibraryInterface;

namespace AdvancedConcreteParameters
{
	[TUnitName("AdvancedConcreteParameters")]
	public partial class TAdvancedConcreteParametersForm
	{
		internal static MetaClass w;
		public TLabel Label1;
		public TScrollBox ScrollBox1;
		public TButton Button1;
		public TButton Button2;
		public Language.TTaalbox Taalbox1;
		public int language;
		public int norm;
		public int NAD;
		public TUsedConcreteNorms normsUsed;
		public TGalretiaParameters unitParameters;
		public TMaterial TempMaterial = new TMaterial(null);

		public TAdvancedConcreteParametersForm(Component AOwner) : base(AOwner) { }
		public TAdvancedConcreteParametersForm(Component AOwner, int Dummy, TCreateMode CreateMode) : base(AOwner, Dummy, CreateMode) { }

		/// <summary>Translates the form and shows the values of TempMaterial for the code norm, NAD.</summary>
		internal void DlgSetup()
		{
			Taalbox1.Execute((byte)language, false, SysUtils.ExtractFilePath(Forms.Application.ExeName));
			TParameterRows.Fill(this, ScrollBox1, Label1, TempMaterial, norm, NAD);
		}

		public void FormDestroy(object Sender)
		{
			TempMaterial.Free();
		}
	}
}
