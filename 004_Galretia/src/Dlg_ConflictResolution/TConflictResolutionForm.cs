/*
 * Hosts the conflict-resolution frame in a form with a group box, a button and a panel, and runs
 * Taalbox1 whenever the form is activated.
 */
using System;
using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using Dlg_ConflictResolution.Units;
using GalreTia;
using Language;
using GalreTia.Units;
using GalreTia.GARNONIX;
using GalreTia.GARNONIX.SectionTools;

namespace Dlg_ConflictResolution
{
	[TUnitName("Dlg_ConflictResolution")]
	public class TConflictResolutionForm : TForm
	{
		public TGroupBox GroupBox1;
		public TButton Button1;
		public TPanel Panel1;
		public Frm_ConflictResolution.TConflictResolutionFrame ConflictResolutionFrame1;
		public TTaalbox Taalbox1;
		// -----------------------------------------------------------------------------
		public TConflictResolutionForm(System.ComponentModel.Component AOwner) : base(AOwner)
		{
		}
		// -----------------------------------------------------------------------------
		public void FormActivate(System.Object Sender)
		{
			// Runs on every activation, not only the first, passing the current language value
			// narrowed to a byte, false, and the folder of the running executable, which
			// ExtractFilePath returns with its trailing separator.
			Taalbox1.Execute((byte)GalreTia.TGlobalVariables.Language(GalreTia.TGlobalVariables.es.qy), false, SysUtils.ExtractFilePath(Forms.Application.ExeName));
		}
		// -----------------------------------------------------------------------------
	}
}
