/*
 * Edits a material's timber parameters in a modal dialog and copies them back to the caller only
 * when the dialog returns OK. The public ShowAdvandedTimberParametersForm overloads both forward
 * to the internal ShowTimberParametersForm. The alias-typed overload converts its argument with
 * __n1049ec8bca7661586f504ffd first. The static constructor initialises the dependent units in
 * order before first use.
 */
using System.Drawing;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;
using Galretia;
using Galretia.Units;
using Language.Units;
using ScreenOp.Units;

namespace AdvancedTimberParameters.Units
{
	public sealed class AdvancedTimberParameters
	{
		static AdvancedTimberParameters()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(AdvancedTimberParameters).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.Material).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Messages).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Variants).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StdCtrls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ExtCtrls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Language.Units.Language).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.DefinitionType).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.NormInformation).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.GeneralTools).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ScreenOp.Units.ScreenOp).TypeHandle);
			move_number_of_n_to_last_def();
		}

		/// <summary>
		/// Returns true only for mrOk. Material is changed only in that case; cancelling returns
		/// false with the caller's object untouched.
		/// </summary>
		static internal bool ShowTimberParametersForm(ref TMaterial Material, int norm, int NAD, TGalretiaParameters unitParameters, TUsedTimberNorms normsUsed, int language)
		{
			bool accepted = false;
			TAdvancedTimberParametersForm form = new TAdvancedTimberParametersForm(Borland.Vcl.Units.Forms.Application);
			try
			{
				form.language = language;
				form.norm = norm;
				form.NAD = NAD;
				form.normsUsed = normsUsed;
				form.unitParameters = unitParameters;
				// Seeds the form's TempMaterial from the caller's material; the dialog edits
				// TempMaterial, not the caller's object.
				form.TempMaterial.Assign(Material, true);
				// Called after all inputs are assigned, so any setup it does can rely on them.
				form.DlgSetup();
				if (form.ShowModal() == Borland.Vcl.Units.Controls.mrOk)
				{
					// The caller's object receives the edited values through Assign; the reference
					// is not replaced.
					Material.Assign(form.TempMaterial, true);
					accepted = true;
				}
			}
			finally
			{
				// Releases the form in finally, including when setup or ShowModal throws.
				form.Free();
			}
			return accepted;
		}

		static public bool ShowAdvandedTimberParametersForm(ref TMaterial Material, int norm, int NAD, TGalretiaParameters unitParameters, TUsedTimberNorms normsUsed, int language)
		{
			return ShowTimberParametersForm(ref Material, norm, NAD, unitParameters, normsUsed, language);
		}

		/// <summary>
		/// The as-cast turns a converted value of another type into null, which the dialog then
		/// gets as unitParameters.
		/// </summary>
		static public bool ShowAdvandedTimberParametersForm(ref TMaterial Material, int norm, int NAD, [Borland.Delphi.TAliasTypeAttribute(typeof(TGalretiaParameters.__nd384a5ccc16185df25550ef2))] TGalretiaParameters.__nd384a5ccc16185df25550ef2 unitParameters, TUsedTimberNorms normsUsed, int language)
		{
			return ShowTimberParametersForm(ref Material, norm, NAD, unitParameters.__n1049ec8bca7661586f504ffd() as TGalretiaParameters, normsUsed, language);
		}
		
		static public void move_number_of_n_to_last_def()
		{
		}
	}
}
