/*
 * Adapts two model databases, materials and parametric sections, to IImportItems so callers can
 * handle conflicts from either the same way. Both classes have one shape: GetAllConflicts gathers
 * the database's unresolved conflicts, the getters cast an object argument to that database's
 * conflict or overview-item type and read one member, and ResolveConflict passes a conflict and
 * the chosen ConflictSolution back to the database. Each class reaches its database through the
 * model field, which only the one-argument constructor sets, so an instance built without
 * arguments needs model assigned before GetAllConflicts or ResolveConflict is called.
 */
using System;
using System.Text;
using Borland.Delphi;
using System.Collections;
using GalreTia;
using Language;
using GalreTia.Units;
using GalreTia.GARNONIX.SectionTools;
using GalreTia.Gateway.Client;
using GalreTia.Gateway.Client.Delphi;
using Model = GalreTia.Gateway.Client.Delphi.Model;

namespace GalreTia
{
    #region Materials
    /// <summary>
    /// Description of TImportMaterialItems:Wird für den Materialimport benötigt:
    /// </summary>
    [TUnitName("GalreTia.Import")]
    public class TImportMaterialItems : IImportItems
    {
        /// <summary>
        /// Null after the parameterless constructor until assigned.
        /// </summary>
        public Model model;

        #region Constructor

        public TImportMaterialItems()
        {

        }


        public TImportMaterialItems(Model model)
        {
            this.model = model;
        }

        #endregion
        #region Methods

        public ArrayList GetAllConflicts()
        {
            // Copies the entries into a new list, so later additions to or removals from the
            // unresolved conflicts leave the returned list unchanged.
            ArrayList Result = new ArrayList();

            for (int N = 0; N <= model.MaterialDatabase.UnresolvedConflicts.Count - 1; N++)
            {
                Result.Add(model.MaterialDatabase.UnresolvedConflicts[N]);
            }

            return Result;
        }


        public string GetItemName()
        {
            // Entry 81 of the string table that also supplies the frame's button captions.
            return Galretia.TBDTaalBox.GetString(Galretia.TBDTaalBox.eq.qw, 81);
        }


        public ConflictSolution DefaultSolution()
        {
            // Always UseProposedVersion, whatever the conflict.
            ConflictSolution Result = ConflictSolution.UseProposedVersion;

            return Result;
        }


        public object GetConflictingItem(object conflict)
        {
            return (conflict as MaterialDataContainer.ContainerConflict).ProposedItem;
        }


        public object GetExistingItem(object conflict)
        {
            // The existing item is the overview of the candidate at SelectedCandidateIndex, which
            // is why the getters below cast to an overview item.
            return (conflict as MaterialDataContainer.ContainerConflict).Candidates[(conflict as MaterialDataContainer.ContainerConflict).SelectedCandidateIndex].ListItem.Overview;
        }


        public string GetName(object item)
        {
            // Each getter casts with as, so an argument of another type becomes null and reading
            // its member throws NullReferenceException.
            return (item as MaterialOverviewItem).Name.Default;
        }


        public Guid GetID(object item)
        {
            return (item as MaterialOverviewItem).ID;
        }


        public bool GetIsReadOnly(object item)
        {
            return (item as MaterialOverviewItem).ReadOnly;
        }


        public int GetVersion(object item)
        {
            return (item as MaterialOverviewItem).Version;
        }


        public System.DateTime GetDateTime(object item)
        {
            return (item as MaterialOverviewItem).LastSaved;
        }


        public ConflictType GetConflictType(object conflict)
        {
            // The conflict's Description is what is reported as its ConflictType.
            return (conflict as MaterialDataContainer.ContainerConflict).Description;
        }



        public void ResolveConflict(object conflict, ConflictSolution solution)
        {
            // A conflict of another type reaches the database as null.
            model.MaterialDatabase.ResolveConflict(conflict as MaterialDataContainer.ContainerConflict, solution);
        }


        #endregion
    }
    #endregion


    #region ParametricSections
    /// <summary>
    /// Description of TImportParametricSectionItems:vWird für den Profilimport benötigt:
    /// </summary>
    [TUnitName("GalreTia.Import")]
    public class TImportParametricSectionItems : IImportItems
    {
        /// <summary>
        /// Null after the parameterless constructor until assigned.
        /// </summary>
        public Model model;

        #region Constructor

        public TImportParametricSectionItems()
        {

        }


        public TImportParametricSectionItems(Model model)
        {
            this.model = model;
        }

        #endregion
        #region Methods

        public ArrayList GetAllConflicts()
        {
            // The same copy as for materials, taken from the parametric section database.
            ArrayList Result = new ArrayList();

            for (int N = 0; N <= model.ParametricSectionDatabase.UnresolvedConflicts.Count - 1; N++)
            {
                Result.Add(model.ParametricSectionDatabase.UnresolvedConflicts[N]);
            }

            return Result;
        }


        public string GetItemName()
        {
            // Entry 82 of the same string table.
            return Galretia.TBDTaalBox.GetString(Galretia.TBDTaalBox.eq.qw, 82);
        }


        public ConflictSolution DefaultSolution()
        {
            // Also always UseProposedVersion.
            ConflictSolution Result = ConflictSolution.UseProposedVersion;

            return Result;
        }


        public object GetConflictingItem(object conflict)
        {
            return (conflict as ParametricSectionDataContainer.ContainerConflict).ProposedItem;
        }


        public object GetExistingItem(object conflict)
        {
            // The selected candidate's overview, which the getters below cast to
            // ParametricSectionOverviewItem.
            return (conflict as ParametricSectionDataContainer.ContainerConflict).Candidates[(conflict as ParametricSectionDataContainer.ContainerConflict).SelectedCandidateIndex].ListItem.Overview;
        }


        public string GetName(object item)
        {
            // An argument of another type becomes null here, and reading its member throws.
            return (item as ParametricSectionOverviewItem).Name.Default;
        }


        public Guid GetID(object item)
        {
            return (item as ParametricSectionOverviewItem).ID;
        }


        public bool GetIsReadOnly(object item)
        {
            return (item as ParametricSectionOverviewItem).ReadOnly;
        }


        public int GetVersion(object item)
        {
            return (item as ParametricSectionOverviewItem).Version;
        }


        public System.DateTime GetDateTime(object item)
        {
            return (item as ParametricSectionOverviewItem).LastSaved;
        }


        public ConflictType GetConflictType(object conflict)
        {
            return (conflict as ParametricSectionDataContainer.ContainerConflict).Description;
        }



        public void ResolveConflict(object conflict, ConflictSolution solution)
        {
            // A conflict of another type reaches the database as null.
            model.ParametricSectionDatabase.ResolveConflict(conflict as ParametricSectionDataContainer.ContainerConflict, solution);
        }


        #endregion
    }
    #endregion
}
