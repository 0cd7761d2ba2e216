/*
 * Collects every TEdit in a control tree and switches the edits between taking their parent's
 * colour and the standard window colour. GetAllControls walks a container recursively. The list
 * overloads of ConvertControlsToText and RestoreControls act on its result, while the container
 * overloads build a fresh list on each call. A list built once can be passed to both methods to
 * toggle the same edits.
 */
using System.Collections;
using System.Drawing;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;
using Galretia;
using Galretia.Units;
using Language.Units;

namespace ScreenOp.Units
{
	public sealed class ScreenOp
	{
		static ScreenOp()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ScreenOp).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.AdvList).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StdCtrls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ExtCtrls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
			move_number_of_n_to_last_def();
		}

		public const string lack = "[-]";

		/// <summary>
		/// Walks the tree depth-first, so each nested container's edits appear at that container's
		/// position among its siblings. A TEdit is added itself and is not descended into. Any
		/// other windowed control is searched, and non-windowed controls that are not edits are
		/// skipped. An empty container yields an empty list.
		/// </summary>
		static internal TAdvList GetAllControls(TWinControl labelContainer)
		{
			TAdvList controlList = new TAdvList();
			for (int i = 0; i < labelContainer.ControlCount; i++)
			{
				TControl control = labelContainer.get_Controls(i);
				if (control is TEdit)
				{
					((ArrayList)controlList).Add(control);
				}
				else if (control is TWinControl)
				{
					TAdvList childControls = GetAllControls(control as TWinControl);
					for (int j = 0; j < ((ArrayList)childControls).Count; j++)
					{
						((ArrayList)controlList).Add(childControls.get_Items(j));
					}
					((ArrayList)childControls).Clear();
				}
			}
			return controlList;
		}

		static public void ConvertControlsToText(TAdvList controlList)
		{
			for (int i = 0; i < ((ArrayList)controlList).Count; i++)
			{
				TEdit edit = controlList.get_Items(i) as TEdit;
				if (edit != null)
				{
					// With ParentColor set, the edit takes its container's colour and blends in
					// with it.
					edit.ParentColor = true;
				}
			}
		}

		static public void ConvertControlsToText(TWinControl labelContainer)
		{
			ConvertControlsToText(GetAllControls(labelContainer));
		}

		static public void RestoreControls(TAdvList controlList)
		{
			for (int i = 0; i < ((ArrayList)controlList).Count; i++)
			{
				TEdit edit = controlList.get_Items(i) as TEdit;
				if (edit != null)
				{
					edit.ParentColor = false;
					// Sets the colour explicitly to clWindow, the standard window background,
					// instead of leaving the parent's colour in place.
					edit.Color = Borland.Vcl.Units.Graphics.clWindow;
				}
			}
		}

		static public void RestoreControls(TWinControl labelContainer)
		{
			RestoreControls(GetAllControls(labelContainer));
		}
		
		static public void move_number_of_n_to_last_def()
		{
		}
	}
}
