/*
 * Shows the material-type dialog modally and turns its radio buttons into an integer code. The
 * code is 1, 2 or 3 for RadioButton1 to RadioButton3, and 0 when none is checked. The static
 * constructor first runs the class constructors of the units the dialog uses.
 */
using System.Drawing;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;
using Galretia;
using Galretia.Units;
using Language.Units;

namespace MaterialTypeChooser.Units
{
	public sealed class MaterialTypeChooser
	{
		static MaterialTypeChooser()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MaterialTypeChooser).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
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
			move_number_of_n_to_last_def();
		}

		static public int GiveMaterialTypeChoose(int language)
		{
			TMaterialTypeChooseForm form = new TMaterialTypeChooseForm(Borland.Vcl.Units.Forms.Application);
			try
			{
				form.language = language;
				// The modal result is ignored. The code depends only on which radio button is
				// checked when the form closes, so closing without OK still returns that button's
				// code.
				form.ShowModal();
				// Buttons are tested in order 1, 2, 3, and the first checked one wins; for
				// example, with RadioButton2 checked the result is 2.
				if (form.RadioButton1.Checked)
				{
					return 1;
				}
				else
				{
					if (form.RadioButton2.Checked)
					{
						return 2;
					}
					else
					{
						if (form.RadioButton3.Checked)
						{
							return 3;
						}
						else
						{
							// 0 means no radio button was checked.
							return 0;
						}
					}
				}
			}
			finally
			{
				// The return value is already computed from the buttons when finally runs, so
				// freeing the form here does not affect it.
				form.Free();
			}
		}

		static public void move_number_of_n_to_last_def()
		{
		}
	}
}
