// The body of TAdvancedTimberParametersForm that the files leave out:
// the timber parameters of one design code of a material (layout in TAdvancedTimberParametersForm.nfm), edited on
// its own copy TempMaterial, which lives as long as the form.
using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using Galretia;
using MaterialLibraryInterface;

namespace AdvancedTimberParameters
{
	[TUnitName("AdvancedTimberParameters")]
	public partial class TAdvancedTimberParametersForm
	{
		internal static MetaClass t;
		public TLabel Label1;
		public TScrollBox ScrollBox1;
		public TButton Button1;
		public TButton Button2;
		public Language.TTaalbox Taalbox1;
		public int language;
		public int norm;
		public int NAD;
		public TUsedTimberNorms normsUsed;
		public TGalretiaParameters unitParameters;
		public TMaterial TempMaterial = new TMaterial(null);

		public TAdvancedTimberParametersForm(Component AOwner) : base(AOwner) { }
		public TAdvancedTimberParametersForm(Component AOwner, int Dummy, TCreateMode CreateMode) : base(AOwner, Dummy, CreateMode) { }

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
