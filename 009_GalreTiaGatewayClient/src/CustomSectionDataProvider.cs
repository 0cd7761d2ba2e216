/*
 * Reads, saves and soft-deletes custom section records through an optional Database, wrapping each
 * one either in an overview item for listing or in an item data object that pairs the definition
 * with its section properties. Every database path first checks that Database is set. When it is
 * null, reads give empty lists or null, and saves and deletes do nothing. Single-item reads all
 * rest on GetDatabaseItemData(id, out result); the other overloads turn its UpdateInProgress
 * result into an exception. Deleting marks the definition Deprecated and saves it again, and the
 * overview reads then skip it.
 */
using System;
using System.Collections.Generic;

using GalreTia.Gateway.Client.Data;
using GalreTia.Gateway.Client.Services;
using GalreTia.GARNONIX.General;
using GalreTia.GARNONIX.Physical;
using GalreTia.GARNONIX.Analysis;

namespace GalreTia.Gateway.Client
{
    public class CustomSectionDataProvider : IDataProvider<CustomSectionOverviewItem, Data.CustomSectionItem>
    {
        /// <summary>
        /// When null, every database method short-circuits: reads return empty lists or null, saves
        /// and deletes do nothing, and GetDatabaseItemData(id, out result) reports NoDatabase.
        /// </summary>
        public Database Database { get; set; }

        /// <summary>
        /// Builds one overview item per non-deprecated custom section, then fills each item's
        /// History with a separate version lookup. A list of n live sections therefore costs n + 1
        /// database calls: one for GetAllCustomSections and one per kept item.
        /// </summary>
        public List<CustomSectionOverviewItem> GetDatabaseItems()
        {
            List<CustomSectionOverviewItem> itms = new List<CustomSectionOverviewItem>();

            if (Database != null)
            {
                List<CustomSection> dbitms = Database.GetAllCustomSections();

                // A null list from the database is treated like an empty one rather than as an
                // error.
                if (dbitms == null)
                {
                    return itms;
                }

                CustomSectionOverviewItem itm;
                foreach (CustomSection def in dbitms)
                {
                    // Deprecated entries are the soft-deleted records written by
                    // DeleteItemDataInDatabase, so they are left out of the overview.
                    if (def.Status != DatabaseStatus.Deprecated)
                    {
                        itm = new CustomSectionOverviewItem()
                        {
                            Location = ItemLocation.Database,
                            State = ItemState.Existing,
                            Data = new CustomSectionDefinition() { Definition = def },
                        };

                        itms.Add(itm);
                    }
                }

                // Update HISTORY

                List<VersionInformation> vis;
                // Runs only over items kept by the first loop, so deprecated sections never
                // trigger a version lookup.
                foreach (CustomSectionOverviewItem itm1 in itms)
                {
                    vis = Database.GetCustomSectionVersionInformation(itm1.ID);

                    foreach (VersionInformation vi in vis)
                    {
                        itm1.History.Add(vi);
                    }
                }
            }

            return itms;
        }

        /// <summary>
        /// Returns null both when the section is missing and when it is deprecated, so the two
        /// cases look the same to the caller. A database that is still updating surfaces as the
        /// exception thrown by GetDatabaseItemData(id).
        /// </summary>
        public CustomSectionOverviewItem GetDatabaseItem(Guid ID)
        {
            Data.CustomSectionItem itmdata = GetDatabaseItemData(ID);

            if (itmdata != null)
            {
                if (itmdata.Definition.Status != DatabaseStatus.Deprecated)
                {
                    CustomSectionOverviewItem itm = new CustomSectionOverviewItem()
                    {
                        Location = ItemLocation.Database,
                        State = ItemState.Existing,
                        Data = new CustomSectionDefinition() { Definition = itmdata.Definition },
                    };

                    // Database is known to be set here, because GetDatabaseItemData only returns
                    // data when a database exists.
                    List<VersionInformation> vis = Database.GetCustomSectionVersionInformation(itm.ID);
                    foreach (VersionInformation vi in vis)
                    {
                        itm.History.Add(vi);
                    }

                    return itm;
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Returns a new empty list on every call; the project overload below behaves the same way.
        /// </summary>
        public List<Data.CustomSectionItem> GetProgramItemDatas()
        {
            return new List<Data.CustomSectionItem>();
        }

        public List<Data.CustomSectionItem> GetProjectItemDatas()
        {
            return new List<Data.CustomSectionItem>();
        }

        /// <summary>
        /// Wraps the out-result overload and turns only UpdateInProgress into an exception.
        /// NotFound and NoDatabase both come back as a plain null.
        /// </summary>
        public Data.CustomSectionItem GetDatabaseItemData(Guid id)
        {
            DatabaseResult dbresult;
            Data.CustomSectionItem origindata = GetDatabaseItemData(id, out dbresult);
            if (dbresult == DatabaseResult.UpdateInProgress)
            {
                throw new Exception("Data currently not found on Gateway: Gateway database is updating");
            }

            return origindata;
        }

        /// <summary>
        /// Fetches one stored version directly and checks completeness only after a miss. A null
        /// result while IsDatabaseComplete is false throws. A null result from a complete database,
        /// or from no database at all, is returned as null.
        /// </summary>
        public Data.CustomSectionItem GetDatabaseItemData(Guid id, int version)
        {
            Data.CustomSectionItem origindata = null;
            if (Database != null)
            {
                origindata = Database.GetCustomSectionItem(id, version);
            }

            if (origindata == null && Database != null && !Database.IsDatabaseComplete())
            {
                throw new Exception("Data currently not found on Gateway: Gateway database is updating");
            }

            return origindata;
        }

        /// <summary>
        /// With no database the caller gets a new empty list, so the result can be enumerated
        /// without a null check; otherwise the database's result is passed straight through.
        /// </summary>
        public IEnumerable<VersionInformation> GetDatabaseItemHistory(Guid id)
        {
            if (Database != null)
            {
                return Database.GetCustomSectionVersionInformation(id);
            }
            else
            {
                return new List<VersionInformation>();
            }
        }

        /// <summary>
        /// Stores a clone of data.Definition, not data.Definition itself. Only the definition is
        /// carried over, not the properties. The as-cast yields a null Definition if Clone returns
        /// some other type.
        /// </summary>
        public CustomSectionOverviewItem CreateItem(Data.CustomSectionItem data, ItemLocation loc, ItemState itmstate)
        {
            CustomSectionOverviewItem itm = new CustomSectionOverviewItem()
            {
                Data = new CustomSectionDefinition() { Definition = data.Definition.Clone() as CustomSection },
                Location = loc,
                State = itmstate
            };

            return itm;
        }

        /// <summary>
        /// A blank item whose definition and section properties are both freshly constructed, ready
        /// to be filled in before its first save.
        /// </summary>
        public Data.CustomSectionItem CreateNewData()
        {
            return new Data.CustomSectionItem()
            {
                Definition = new CustomSection(),
                Properties = new SectionProperties(),
            };
        }

        public bool TryResolveContentClash(Data.CustomSectionItem referencedata, Data.CustomSectionItem newdata, out Data.CustomSectionItem proposedresolution)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Properties may be null when the item came from GetDatabaseItemData and no section
        /// properties were stored for that id; the value is passed on unchanged.
        /// </summary>
        public void SaveItemDataInDatabase(Data.CustomSectionItem itm)
        {
            if (Database != null)
            {
                Database.SaveCustomSection(itm.Definition, itm.Properties);
            }
        }

        public void SaveItemDataInProgram(Data.CustomSectionItem itm)
        {
        }

        public void SaveItemDataInProject(Data.CustomSectionItem itm)
        {
        }

        /// <summary>
        /// Soft delete: the record stays in the database with Status set to Deprecated, which
        /// GetDatabaseItems and GetDatabaseItem then skip. The status is changed on the caller's
        /// own definition object, and only when a database is set.
        /// </summary>
        public void DeleteItemDataInDatabase(Data.CustomSectionItem itm)
        {
            if (Database != null)
            {
                itm.Definition.Status = DatabaseStatus.Deprecated;
                Database.SaveCustomSection(itm.Definition, itm.Properties);
            }
        }

        public void DeleteItemDataInProgram(Data.CustomSectionItem itm)
        {
        }

        public void DeleteItemDataInProject(Data.CustomSectionItem itm)
        {
        }

        /// <summary>
        /// Core lookup behind the other single-item reads. result starts as NotFound and changes in
        /// only three cases. It becomes Success when the definition exists, UpdateInProgress when
        /// the definition is missing and IsDatabaseComplete is false, and NoDatabase when Database
        /// is null. For example, an unknown id in a complete database leaves NotFound and returns
        /// null.
        /// </summary>
        public Data.CustomSectionItem GetDatabaseItemData(Guid id, out DatabaseResult result)
        {
            result = DatabaseResult.NotFound;
            Data.CustomSectionItem itmdata = null;
            if (Database != null)
            {
                CustomSection def = Database.GetCustomSection(id);
                if (def != null)
                {
                    // Properties are looked up by the same id as the definition. A missing
                    // properties record still gives Success, with Properties left null.
                    SectionProperties props = Database.GetSectionProperties(id);
                    itmdata = new Data.CustomSectionItem()
                    {
                        Definition = def,
                        Properties = props == null ? null : props
                    };

                    result = DatabaseResult.Success;
                }
                else
                {
                    if (!Database.IsDatabaseComplete())
                    {
                        result = DatabaseResult.UpdateInProgress;
                    }
                }
            }
            else
            {
                result = DatabaseResult.NoDatabase;
            }
            
            return itmdata;
        }

        /// <summary>
        /// Splits the items into two parallel lists, so the properties at index i belong to the
        /// definition at index i, and stores them with a single SaveCustomSections call. An empty
        /// input passes two empty lists.
        /// </summary>
        public void SaveItemDataInDatabase(List<Data.CustomSectionItem> itm)
        {
            if (Database != null)
            {
                List<CustomSection> definitions = new List<CustomSection>();
                List<SectionProperties> properties = new List<SectionProperties>();

                foreach (Data.CustomSectionItem sec in itm)
                {
                    definitions.Add(sec.Definition);
                    properties.Add(sec.Properties);
                }

                Database.SaveCustomSections(definitions, properties);
            }
        }

        public void SaveItemDataInProgram(List<Data.CustomSectionItem> itm)
        {
            throw new NotImplementedException();
        }

        public void SaveItemDataInProject(List<Data.CustomSectionItem> itm)
        {
            throw new NotImplementedException();
        }
    }
}
