/*
 * Opens the steel parameters dialog modally on the form's TempMaterial and writes the result back
 * into the caller's material only on OK. The public ShowAdvandedSteelParametersForm overloads both
 * route to the internal ShowSteelParametersForm. The alias-typed overload first converts its
 * argument with __n1049ec8bca7661586f504ffd and an as-cast. Before any member is used, the static
 * constructor forces the class constructors of the listed units to run in order, including
 * AdvList, which the concrete unit does not list.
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

namespace AdvancedSteelParameters.Units
{
	public sealed class AdvancedSteelParameters
	{
		static AdvancedSteelParameters()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(AdvancedSteelParameters).TypeHandle);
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
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ComCtrls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.AdvList).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.DefinitionType).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.NormInformation).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.GeneralTools).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ScreenOp.Units.ScreenOp).TypeHandle);
			move_number_of_n_to_last_def();
		}

		public const bool cWithChoiceUseNorm = true;

		/// <summary>
		/// Result is true only for mrOk. Any other close leaves Material as it was and returns
		/// false.
		/// </summary>
		static internal bool ShowSteelParametersForm(ref TMaterial Material, int norm, int NAD, TGalretiaParameters unitParameters, TUsedSteelNorms normsUsed, int language)
		{
			bool accepted = false;
			TAdvancedSteelParametersForm form = new TAdvancedSteelParametersForm(Borland.Vcl.Units.Forms.Application);
			try
			{
				form.language = language;
				form.norm = norm;
				form.NAD = NAD;
				form.normsUsed = normsUsed;
				form.unitParameters = unitParameters;
				// The caller's material is copied into TempMaterial before DlgSetup, so the dialog
				// starts from the current values while the caller's object is not touched during
				// editing.
				form.TempMaterial.Assign(Material, true);
				// Runs only after language, norm, NAD, normsUsed and unitParameters are set, so
				// any setup it does sees the caller's values.
				form.DlgSetup();
				if (form.ShowModal() == Borland.Vcl.Units.Controls.mrOk)
				{
					// Writes back through Assign into the caller's object rather than replacing
					// the reference.
					Material.Assign(form.TempMaterial, true);
					accepted = true;
				}
			}
			finally
			{
				// Freed in finally whether ShowModal returns normally or an exception escapes
				// setup or the dialog.
				form.Free();
			}
			return accepted;
		}

		/// <summary>
		/// Thin public wrapper over ShowSteelParametersForm with identical arguments.
		/// </summary>
		static public bool ShowAdvandedSteelParametersForm(ref TMaterial Material, int norm, int NAD, TGalretiaParameters unitParameters, TUsedSteelNorms normsUsed, int language)
		{
			return ShowSteelParametersForm(ref Material, norm, NAD, unitParameters, normsUsed, language);
		}

		/// <summary>
		/// Overload for the alias parameter type; it converts the value to TGalretiaParameters and
		/// then shares the same dialog flow.
		/// </summary>
		static public bool ShowAdvandedSteelParametersForm(ref TMaterial Material, int norm, int NAD, [Borland.Delphi.TAliasTypeAttribute(typeof(TGalretiaParameters.__nd384a5ccc16185df25550ef2))] TGalretiaParameters.__nd384a5ccc16185df25550ef2 unitParameters, TUsedSteelNorms normsUsed, int language)
		{
			// A converted value that is not a TGalretiaParameters becomes null through the as-cast
			// and is passed on as null.
			return ShowSteelParametersForm(ref Material, norm, NAD, unitParameters.__n1049ec8bca7661586f504ffd() as TGalretiaParameters, normsUsed, language);
		}
		
		static public void move_number_of_n_to_last_def()
		{
		}
	}
}
