/*
 * Two adapters expose import conflicts for custom sections and for variable sections through the
 * IImportItems interface, each reading from its own database on the shared Model. A caller gets
 * the pending conflicts from GetAllConflicts and reads each conflict's proposed and existing items
 * and its conflict type. The Get* item accessors then read the name, ID, read-only flag, version
 * and last-saved time of those items. The chosen ConflictSolution goes back through
 * ResolveConflict. The classes are identical apart from the database they use, the concrete
 * conflict and item types they cast to, and the TBDTaalBox entry they return as the item name.
 */
namespace GalreTia
{
	using System;
	using System.Collections;
	using Galretia;
	using GalreTia.Gateway.Client;
	
	
	[Borland.Delphi.TUnitNameAttribute("GalreTia.Import")]
	public class TImportCustomSectionItems : IImportItems
	{
		/// <summary>
		/// Left null by the parameterless constructor, so it must be assigned before
		/// GetAllConflicts or ResolveConflict runs, since both dereference it.
		/// </summary>
		public GalreTia.Gateway.Client.Delphi.Model model;
		
		public TImportCustomSectionItems()
		{
		}
		
		public TImportCustomSectionItems(GalreTia.Gateway.Client.Delphi.Model model)
		{
			this.model = model;
		}
		
		public System.Collections.ArrayList GetAllConflicts()
		{
			System.Collections.ArrayList result;
			
			int i;
			int stop;
			
			result = new System.Collections.ArrayList();
			// With no unresolved conflicts, stop is -1, the loop body never runs and an empty list
			// is returned.
			stop = (model.CustomSectionDatabase.UnresolvedConflicts.Count - 1);
			for (i = 0; i <= stop; i++)
			{
				// Each call builds a new ArrayList holding the same conflict objects, so adding or
				// removing list entries leaves the database's own collection untouched.
				result.Add(model.CustomSectionDatabase.UnresolvedConflicts[i]);
			}
			
			return result;
		}
		
		public string GetItemName()
		{
			string result;
			
			result = Galretia.TBDTaalBox.GetString(Galretia.TBDTaalBox.eq.qw, 72);
			
			return result;
		}
		
		public ConflictSolution DefaultSolution()
		{
			ConflictSolution result;
			
			// Offered as the choice when the caller has no other preference; ResolveConflict
			// accepts any ConflictSolution.
			result = ConflictSolution.csReplaceExisting;
			
			return result;
		}
		
		public object GetConflictingItem(object conflict)
		{
			object result;
			
			// The `as` cast yields null for any other object type, so a foreign conflict object
			// raises NullReferenceException here rather than an InvalidCastException.
			result = (conflict as CustomSectionDataContainer.ContainerConflict).ProposedItem;
			
			return result;
		}
		
		public object GetExistingItem(object conflict)
		{
			object result;
			
			// The existing item is not fixed: it is the overview of whichever candidate
			// SelectedCandidateIndex currently points to, and that index must lie within
			// Candidates.
			result = (conflict as CustomSectionDataContainer.ContainerConflict).Candidates[(conflict as CustomSectionDataContainer.ContainerConflict).SelectedCandidateIndex].ListItem.Overview;
			
			return result;
		}
		
		public string GetName(object item)
		{
			string result;
			
			// The item must be a CustomSectionOverviewItem, as GetConflictingItem and
			// GetExistingItem return; this rule also holds for the accessors below.
			result = (item as CustomSectionOverviewItem).Name.Default;
			
			return result;
		}
		
		public System.Guid GetID(object item)
		{
			System.Guid result;
			
			result = (item as CustomSectionOverviewItem).ID;
			
			return result;
		}
		
		public bool GetIsReadOnly(object item)
		{
			bool result;
			
			result = (item as CustomSectionOverviewItem).ReadOnly;
			
			return result;
		}
		
		public int GetVersion(object item)
		{
			int result;
			
			result = (item as CustomSectionOverviewItem).Version;
			
			return result;
		}
		
		public System.DateTime GetDateTime(object item)
		{
			System.DateTime result;
			
			result = (item as CustomSectionOverviewItem).LastSaved;
			
			return result;
		}
		
		public ConflictType GetConflictType(object conflict)
		{
			ConflictType result;
			
			result = (conflict as CustomSectionDataContainer.ContainerConflict).Description;
			
			return result;
		}
		
		public void ResolveConflict(object conflict, ConflictSolution solution)
		{
			// The conflict is handed back in its concrete type, so it must come from this
			// adapter's GetAllConflicts.
			model.CustomSectionDatabase.ResolveConflict((conflict as CustomSectionDataContainer.ContainerConflict), solution);
		}
	}
	
	
	[Borland.Delphi.TUnitNameAttribute("GalreTia.Import")]
	public class TImportVariableSectionItems : IImportItems
	{
		public GalreTia.Gateway.Client.Delphi.Model model;
		
		public TImportVariableSectionItems()
		{
		}
		
		public TImportVariableSectionItems(GalreTia.Gateway.Client.Delphi.Model model)
		{
			this.model = model;
		}
		
		public System.Collections.ArrayList GetAllConflicts()
		{
			System.Collections.ArrayList result;
			
			int i;
			int stop;
			
			result = new System.Collections.ArrayList();
			stop = (model.VariableSectionDatabase.UnresolvedConflicts.Count - 1);
			for (i = 0; i <= stop; i++)
			{
				result.Add(model.VariableSectionDatabase.UnresolvedConflicts[i]);
			}
			
			return result;
		}
		
		public string GetItemName()
		{
			string result;
			
			// Apart from this entry number, the item name follows the same pattern as the
			// custom-section adapter.
			result = Galretia.TBDTaalBox.GetString(Galretia.TBDTaalBox.eq.qw, 69);
			
			return result;
		}
		
		public ConflictSolution DefaultSolution()
		{
			ConflictSolution result;
			
			result = ConflictSolution.csReplaceExisting;
			
			return result;
		}
		
		public object GetConflictingItem(object conflict)
		{
			object result;
			
			result = (conflict as VariableSectionDataContainer.ContainerConflict).ProposedItem;
			
			return result;
		}
		
		public object GetExistingItem(object conflict)
		{
			object result;
			
			// As in the custom-section adapter, the result tracks the currently selected
			// candidate, so changing SelectedCandidateIndex changes which item is compared.
			result = (conflict as VariableSectionDataContainer.ContainerConflict).Candidates[(conflict as VariableSectionDataContainer.ContainerConflict).SelectedCandidateIndex].ListItem.Overview;
			
			return result;
		}
		
		public string GetName(object item)
		{
			string result;
			
			// Items must be VariableSectionOverviewItem instances; with any other type the `as`
			// cast yields null and the member access fails.
			result = (item as VariableSectionOverviewItem).Name.Default;
			
			return result;
		}
		
		public System.Guid GetID(object item)
		{
			System.Guid result;
			
			result = (item as VariableSectionOverviewItem).ID;
			
			return result;
		}
		
		public bool GetIsReadOnly(object item)
		{
			bool result;
			
			result = (item as VariableSectionOverviewItem).ReadOnly;
			
			return result;
		}
		
		public int GetVersion(object item)
		{
			int result;
			
			result = (item as VariableSectionOverviewItem).Version;
			
			return result;
		}
		
		public System.DateTime GetDateTime(object item)
		{
			System.DateTime result;
			
			result = (item as VariableSectionOverviewItem).LastSaved;
			
			return result;
		}
		
		public ConflictType GetConflictType(object conflict)
		{
			ConflictType result;
			
			result = (conflict as VariableSectionDataContainer.ContainerConflict).Description;
			
			return result;
		}
		
		public void ResolveConflict(object conflict, ConflictSolution solution)
		{
			// Conflicts from the custom-section adapter do not fit here: the cast yields null
			// before the database call.
			model.VariableSectionDatabase.ResolveConflict((conflict as VariableSectionDataContainer.ContainerConflict), solution);
		}
	}
}
