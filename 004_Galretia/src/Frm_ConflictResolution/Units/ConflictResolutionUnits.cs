// The units of the import conflict dialog that start it: Dlg_ConflictResolution fills the dialog from an
// import adapter, shows it and hands the chosen solutions back to the adapter.
using System;
using System.Collections;
using Borland.Vcl;
using GalreTia;

namespace Frm_ConflictResolution.Units
{
	/// <summary>The unit of the conflict frame.</summary>
	public sealed class Frm_ConflictResolution { }
}

namespace Dlg_ConflictResolution.Units
{
	public sealed class Dlg_ConflictResolution
	{
		/// <summary>Shows the conflicts of the adapter's library; on OK resolves each as chosen. False when there are none or the dialog is cancelled.</summary>
		public static bool ResolveConflicts(IImportItems items)
		{
			TConflictResolutionForm form = new TConflictResolutionForm(null);
			try
			{
				if (!Fill(form, items)) return false;
				if (form.ShowModal() != (int)TModalResult.mrOk) return false;
				Apply(form, items);
				return true;
			}
			finally
			{
				form.Dispose();
			}
		}

		/// <summary>Puts one row per conflict in the form: the item kind and type of conflict, the existing and the proposed item.</summary>
		public static bool Fill(TConflictResolutionForm form, IImportItems items)
		{
			ArrayList rows = new ArrayList();
			foreach (object conflict in items.GetAllConflicts())
			{
				TStringList description = new TStringList();
				description.Add(items.GetItemName() + ": " + items.GetConflictType(conflict));
				description.Add(Describe(items, items.GetExistingItem(conflict)));
				description.Add(Describe(items, items.GetConflictingItem(conflict)));
				rows.Add(new Galretia.RConflict { description = description, conflict = conflict, solution = items.DefaultSolution() });
			}
			if (rows.Count > 0)
				form.ConflictResolutionFrame1.Add(rows);
			return rows.Count > 0;
		}

		private static string Describe(IImportItems items, object item)
		{
			return items.GetName(item) + " (version " + items.GetVersion(item) + ", " + items.GetDateTime(item).ToString("g") + (items.GetIsReadOnly(item) ? ", read-only" : "") + ")";
		}

		/// <summary>Resolves each conflict of the form with the solution chosen for it.</summary>
		public static void Apply(TConflictResolutionForm form, IImportItems items)
		{
			foreach (Galretia.RConflict row in form.ConflictResolutionFrame1.GetSolutions())
				items.ResolveConflict(row.conflict, row.solution);
		}
	}
}
