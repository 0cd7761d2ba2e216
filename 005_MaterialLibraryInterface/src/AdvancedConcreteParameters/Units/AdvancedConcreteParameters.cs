/*
 * Opens the concrete parameters dialog modally on a working material and copies the edits back
 * into the caller's material only when the user confirms with OK. Both public
 * ShowAdvandedConcreteParametersForm overloads forward to the internal ShowConcreteParametersForm.
 * The second overload first converts its alias-typed argument with __n1049ec8bca7661586f504ffd and
 * an as-cast. The static constructor runs the class constructors of the units the dialog depends
 * on, in the listed order, before any member here is first used.
 */
using System;
using System.Drawing;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;
using Galretia;
using Galretia.Units;
using Language.Units;
using ScreenOp.Units;

namespace AdvancedConcreteParameters.Units
{
	public sealed class AdvancedConcreteParameters
	{
		static AdvancedConcreteParameters()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(AdvancedConcreteParameters).TypeHandle);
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
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ComCtrls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Buttons).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Language.Units.Language).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.DefinitionType).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.NormInformation).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Math).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.GeneralTools).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ScreenOp.Units.ScreenOp).TypeHandle);
			move_number_of_n_to_last_def();
		}

		public const bool cWithChoiceUseNorm = true;

		/// <summary>
		/// Returns true only when the modal result is mrOk, and in that case the caller's Material
		/// is overwritten from the form's TempMaterial. On cancel or any other modal result,
		/// Material is not written and false is returned.
		/// </summary>
		static internal bool ShowConcreteParametersForm(ref TMaterial Material, int norm, int NAD, TGalretiaParameters unitParameters, TUsedConcreteNorms normsUsed, int language)
		{
			bool accepted = false;
			TAdvancedConcreteParametersForm form = new TAdvancedConcreteParametersForm(Borland.Vcl.Units.Forms.Application);
			try
			{
				form.language = language;
				form.norm = norm;
				form.NAD = NAD;
				form.normsUsed = normsUsed;
				form.unitParameters = unitParameters;
				// Loads the caller's material into the form's TempMaterial. The dialog works on
				// that object, and the caller's Material is written only in the OK branch below.
				form.TempMaterial.Assign(Material, true);
				// DlgSetup is called after every field and TempMaterial have been assigned, so any
				// setup it does can use the norm, NAD, unit parameters and language.
				form.DlgSetup();
				if (form.ShowModal() == Borland.Vcl.Units.Controls.mrOk)
				{
					// Copies the edited values into the same object the caller passed; the ref
					// parameter itself is never reassigned.
					Material.Assign(form.TempMaterial, true);
					accepted = true;
				}
			}
			finally
			{
				// The form is freed in finally, so it is released even if setup or ShowModal
				// throws; in that case the exception propagates and no result is returned.
				form.Free();
			}
			return accepted;
		}

		/// <summary>
		/// Public entry point with the same arguments; it adds nothing to the internal flow.
		/// </summary>
		static public bool ShowAdvandedConcreteParametersForm(ref TMaterial Material, int norm, int NAD, TGalretiaParameters unitParameters, TUsedConcreteNorms normsUsed, int language)
		{
			return ShowConcreteParametersForm(ref Material, norm, NAD, unitParameters, normsUsed, language);
		}

		/// <summary>
		/// Overload for the alias parameter type; it converts the value to TGalretiaParameters and
		/// reuses the same concrete dialog flow.
		/// </summary>
		static public bool ShowAdvandedConcreteParametersForm(ref TMaterial Material, int norm, int NAD, [Borland.Delphi.TAliasTypeAttribute(typeof(TGalretiaParameters.__nd384a5ccc16185df25550ef2))] TGalretiaParameters.__nd384a5ccc16185df25550ef2 unitParameters, TUsedConcreteNorms normsUsed, int language)
		{
			// If the converted value is not a TGalretiaParameters, the as-cast yields null, and
			// the dialog receives null as unitParameters.
			return ShowConcreteParametersForm(ref Material, norm, NAD, unitParameters.__n1049ec8bca7661586f504ffd() as TGalretiaParameters, normsUsed, language);
		}

		static public void move_number_of_n_to_last_def()
		{
		}
	}
}
