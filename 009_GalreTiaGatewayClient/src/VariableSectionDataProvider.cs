/*
 * Links the variable-section screens to the Gateway database, which is the only storage this
 * provider uses: program and project loads return empty lists, and program and project saves
 * either do nothing or throw NotSupportedException. Reads wrap each VariableSection in a
 * VariableSectionItem or VariableSectionOverviewItem marked as Database/Existing, and overview
 * items are filled with version history. Deleting is soft: the status is set to Deleted and the
 * section is saved again. GetDatabaseItems and GetDatabaseItem then hide it, but the
 * GetDatabaseItemData overloads still return it. While the database reports itself incomplete, a
 * lookup that finds nothing becomes an exception or an UpdateInProgress result, so the caller can
 * retry.
 */
using System;
using System.Collections.Generic;
using GalreTia.MVVM;
using GalreTia.GARNONIX.General;
using GalreTia.Gateway.Client.Data;
using GalreTia.GARNONIX.Physical;
using GalreTia.Gateway.Client.Services;
using Database = GalreTia.Gateway.Client.Services.Database;

namespace GalreTia.Gateway.Client
{
	public class VariableSectionDataProvider : IDataProvider<VariableSectionOverviewItem, GalreTia.Gateway.Client.Data.VariableSectionItem>
	{
		public Services.Database Database { get; set; }

		#region IDataProvider implementation
		public List<VariableSectionOverviewItem> GetDatabaseItems ()
		{
			List<VariableSectionOverviewItem> lst = new List<VariableSectionOverviewItem> ();
			if (Database != null) {
				List<VariableSection> varsects = Database.GetAllVariableSections ();
				// A null list is read as an unreachable database, and an empty list is returned.
				// An empty list from the database gives the same result.
				if (varsects == null)
					return lst; //if the varsects is null, then the db is unreachable; return an empty list
				VariableSectionOverviewItem item;
				foreach (VariableSection vs in varsects) {
					// Sections that were soft-deleted by DeleteItemDataInDatabase are left out of
					// the overview.
					if (vs.Status != DatabaseStatus.Deleted) {
						item = new VariableSectionOverviewItem () { Location = GalreTia.Gateway.Client.ItemLocation.Database,
							State = GalreTia.Gateway.Client.ItemState.Existing, 
							Data = new GalreTia.Gateway.Client.Data.VariableSectionDefinition () { Definition = vs }
						};
						lst.Add (item);
					}
				}
				//get the history for each element
				List<VersionInformation> info;
				// History is loaded in a second pass with one database call per kept item, so
				// deleted sections cause no history lookups.
				foreach (VariableSectionOverviewItem vs in lst) {
					info = Database.GetVariableSectionVersionInformation (vs.ID);
					foreach (VersionInformation inf in info)
						vs.History.Add (inf);
				}

			}
			return lst;
		}
		public VariableSectionOverviewItem GetDatabaseItem (Guid ID)
		{
			// This goes through the single-argument overload, so it throws when nothing is found
			// while the database is still updating. With no Database it returns null, and null is
			// returned here too.
			GalreTia.Gateway.Client.Data.VariableSectionItem data = GetDatabaseItemData (ID);
			if (data != null) {
				if (data.Definition.Status != DatabaseStatus.Deleted) {
					VariableSectionOverviewItem item = new VariableSectionOverviewItem () {
						Location = GalreTia.Gateway.Client.ItemLocation.Database,
						State = GalreTia.Gateway.Client.ItemState.Existing, 
						Data = new GalreTia.Gateway.Client.Data.VariableSectionDefinition () { Definition = data.Definition }
					};
					//add the history
					List<VersionInformation> info = Database.GetVariableSectionVersionInformation (item.ID);
					foreach (VersionInformation inf in info)
						item.History.Add (inf);

					return item;
				} 
			}
			return null;
		}
		public List<GalreTia.Gateway.Client.Data.VariableSectionItem> GetProgramItemDatas ()
		{
			return new List<GalreTia.Gateway.Client.Data.VariableSectionItem> ();
		}
		public List<GalreTia.Gateway.Client.Data.VariableSectionItem> GetProjectItemDatas ()
		{
			return new List<GalreTia.Gateway.Client.Data.VariableSectionItem> ();
		}
		public GalreTia.Gateway.Client.Data.VariableSectionItem GetDatabaseItemData (Guid id)
		{
			DatabaseResult result;
			GalreTia.Gateway.Client.Data.VariableSectionItem item = GetDatabaseItemData (id, out result);
			// Only UpdateInProgress is turned into an exception. NotFound and NoDatabase both
			// return null without any error.
			if (result == DatabaseResult.UpdateInProgress)
				throw new Exception ("Data currently not found on Gateway: Gateway database is updating");
			else
				return item;
		}
		public GalreTia.Gateway.Client.Data.VariableSectionItem GetDatabaseItemData (Guid id, int version)
		{
			GalreTia.Gateway.Client.Data.VariableSectionItem data = null;
			if (Database != null) {
				GalreTia.GARNONIX.Physical.VariableSection vs = Database.GetVariableSection (id, version);
				if (vs != null) { //found a variablesection in the database, so use that
					data = new GalreTia.Gateway.Client.Data.VariableSectionItem () {
						Definition = vs
					};
				}
				// This uses the same retry rule as the out-result overload, but it throws instead
				// of reporting a status. When the version is missing from a complete database,
				// null is returned.
				if (vs == null && !Database.IsDatabaseComplete ()) {
					//could not find the element, but the Gateway database is still updating
					//so the client must retry
					throw new Exception ("Data currently not found on Gateway: Gateway database is updating");
				}
			}
			return data;
		}
		public IEnumerable<VersionInformation> GetDatabaseItemHistory (Guid id)
		{
			if (Database != null)
				return Database.GetVariableSectionVersionInformation (id);
			else
				return new List<VersionInformation> (0);
		}

		public VariableSectionOverviewItem CreateItem (GalreTia.Gateway.Client.Data.VariableSectionItem data, ItemLocation loc, ItemState itmstate)
		{
			// The definition is cloned, so edits to the item do not change the source data.
			// Because of the "as" cast, the Definition is null if Clone returns anything other
			// than a VariableSection.
			return new VariableSectionOverviewItem () { 
				Data = new GalreTia.Gateway.Client.Data.VariableSectionDefinition () { 
					Definition = data.Definition.Clone () as VariableSection }, 
				Location = loc, 
				State = itmstate
			};
		}
		public GalreTia.Gateway.Client.Data.VariableSectionItem CreateNewData ()
		{
			return new GalreTia.Gateway.Client.Data.VariableSectionItem () { Definition = new VariableSection () };
		}
		public bool TryResolveContentClash (GalreTia.Gateway.Client.Data.VariableSectionItem referencedata, GalreTia.Gateway.Client.Data.VariableSectionItem newdata, out GalreTia.Gateway.Client.Data.VariableSectionItem proposedresolution)
		{
			throw new NotSupportedException ();
		}
		public void SaveItemDataInDatabase (GalreTia.Gateway.Client.Data.VariableSectionItem itm)
		{
			if (Database != null)
				Database.SaveVariableSection (itm.Definition);
		}
		public void SaveItemDataInProgram (GalreTia.Gateway.Client.Data.VariableSectionItem itm)
		{
			//nothing to do
		}
		public void SaveItemDataInProject (GalreTia.Gateway.Client.Data.VariableSectionItem itm)
		{
			//nothing to do
		}
		public void DeleteItemDataInDatabase (GalreTia.Gateway.Client.Data.VariableSectionItem itm)
		{
			if (Database != null) {
				// This changes the caller's own definition object before saving, so afterwards the
				// caller's item shows the Deleted status as well.
				itm.Definition.Status = GalreTia.GARNONIX.General.DatabaseStatus.Deleted;
				Database.SaveVariableSection (itm.Definition);
			}
		}
		public void DeleteItemDataInProgram (GalreTia.Gateway.Client.Data.VariableSectionItem itm)
		{
			//nothing to do
		}
		public void DeleteItemDataInProject (GalreTia.Gateway.Client.Data.VariableSectionItem itm)
		{
			//nothing to do
		}
		public GalreTia.Gateway.Client.Data.VariableSectionItem GetDatabaseItemData (Guid id, out DatabaseResult result)
		{
			// NotFound stays as the result when the database answers but has no such id and
			// reports itself complete.
			result = DatabaseResult.NotFound;
			GalreTia.Gateway.Client.Data.VariableSectionItem data = null;
			if (Database != null) {
				GalreTia.GARNONIX.Physical.VariableSection vs = Database.GetVariableSection (id);
				if (vs != null) { //found a variablesection in the database, so use that
					data = new GalreTia.Gateway.Client.Data.VariableSectionItem () {
						Definition = vs
					};
					result = DatabaseResult.Success;
				} else if (!Database.IsDatabaseComplete ()) {
					//could not find the element, but the Gateway database is still updating
					//so the client must retry
					result = DatabaseResult.UpdateInProgress;
				}
			} else
				result = DatabaseResult.NoDatabase;
			return data;
		}
		public void SaveItemDataInDatabase (List<GalreTia.Gateway.Client.Data.VariableSectionItem> itm)
		{
			if (Database != null) {
				List<VariableSection> items = new List<VariableSection> ();
				foreach (GalreTia.Gateway.Client.Data.VariableSectionItem vsi in itm)
					items.Add (vsi.Definition);
				// All definitions are sent in one SaveVariableSections call, not as one save per
				// item.
				Database.SaveVariableSections (items);
			}
		}
		public void SaveItemDataInProgram (List<GalreTia.Gateway.Client.Data.VariableSectionItem> itm)
		{
			throw new NotSupportedException ();
		}
		public void SaveItemDataInProject (List<GalreTia.Gateway.Client.Data.VariableSectionItem> itm)
		{
			throw new NotSupportedException ();
		}
		#endregion



	}
}
