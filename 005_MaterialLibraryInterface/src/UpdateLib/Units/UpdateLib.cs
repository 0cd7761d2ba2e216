/*
 * Shows the library update dialog modally and maps its selections to a short code. The code stays
 * 0 unless the dialog closes with OK. RadioButton1 takes precedence over the two check boxes.
 */
using System.Drawing;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;
using Galretia;
using Galretia.Units;
using Language.Units;

namespace UpdateLib.Units
{
	public sealed class UpdateLib
	{
		static UpdateLib()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(UpdateLib).TypeHandle);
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

		static public short ShowUpdateLibForm(int language)
		{
			// Remains 0 on cancel, and also on OK when nothing is selected.
			short choice = 0;
			TUpdateLibForm form = new TUpdateLibForm(Borland.Vcl.Units.Forms.Application);
			try
			{
				form.language = language;
				if (form.ShowModal() == Borland.Vcl.Units.Controls.mrOk)
				{
					// Mapping when OK: RadioButton1 gives 1. Otherwise the check boxes decide:
					// both checked gives 4, only CheckBox1 gives 2, only CheckBox2 gives 3, and
					// neither gives 0. For example, CheckBox1 unchecked and CheckBox2 checked
					// gives 3.
					if (form.RadioButton1.Checked)
					{
						choice = 1;
					}
					else
					{
						if (form.CheckBox1.Checked)
						{
							if (form.CheckBox2.Checked)
							{
								choice = 4;
							}
							else
							{
								choice = 2;
							}
						}
						else
						{
							if (form.CheckBox2.Checked)
							{
								choice = 3;
							}
						}
					}
				}
			}
			finally
			{
				// The form is freed in finally after the choice has been read, so the returned
				// code is unaffected.
				form.Free();
			}
			return choice;
		}

		static public void move_number_of_n_to_last_def()
		{
		}
	}
}
