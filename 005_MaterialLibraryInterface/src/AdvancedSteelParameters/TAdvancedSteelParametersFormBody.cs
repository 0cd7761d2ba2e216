// The class TAdvancedSteelParametersForm, which the files leave out (the unit AdvancedSteelParameters calls it):
// the steel parameters of one design code of a material (layout in TAdvancedSteelParametersForm.nfm), edited on
// its own copy TempMaterial, which lives as long as the form.
using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using Galretia;
using MaterialLibraryInterface;

namespace AdvancedSteelParameters
{
	[TUnitName("AdvancedSteelParameters")]
	public class TAdvancedSteelParametersForm : TForm
	{
		public TLabel Label1;
		public TScrollBox ScrollBox1;
		public TButton Button1;
		public TButton Button2;
		public Language.TTaalbox Taalbox1;
		public int language;
		public int norm;
		public int NAD;
		public TUsedSteelNorms normsUsed;
		public TGalretiaParameters unitParameters;
		public TMaterial TempMaterial = new TMaterial(null);

		public TAdvancedSteelParametersForm(Component AOwner) : base(AOwner) { }
		public TAdvancedSteelParametersForm(Component AOwner, int Dummy, TCreateMode CreateMode) : base(AOwner, Dummy, CreateMode) { }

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
