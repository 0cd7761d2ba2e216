/*
 * Handles parametric sections stored in an optional Database: it lists them as overview items,
 * reads one as an item data object pairing the section with its SectionProperties, and saves or
 * soft-deletes them. A null Database turns reads into empty lists or null and writes into no-ops.
 * Single-item reads go through GetDatabaseItemData(id, out result), and the plain-id overload
 * raises an exception when that result is UpdateInProgress. Deleting rewrites the section with
 * Status Deprecated, and both overview reads then skip it.
 */
using System;
using System.Collections.Generic;

using GalreTia.Gateway.Client.Data;
using GalreTia.Gateway.Client.Services;
using GalreTia.GARNONIX.General;
using GalreTia.GARNONIX.Analysis;
using GalreTia.GARNONIX.Physical;

namespace GalreTia.Gateway.Client
{
    public class ParametricSectionDataProvider : IDataProvider<ParametricSectionOverviewItem, Data.ParametricSectionItem>
    {
        /// <summary>
        /// Checked for null at the start of every database path. Null means no lookups, no writes,
        /// and a NoDatabase result from the out-result lookup.
        /// </summary>
        public Database Database { get; set; }

        /// <summary>
        /// Keeps each parametric section that is not Deprecated, then fetches version history for
        /// each kept item separately. With m live sections that is m + 1 database calls.
        /// </summary>
        public List<ParametricSectionOverviewItem> GetDatabaseItems()
        {
            List<ParametricSectionOverviewItem> itms = new List<ParametricSectionOverviewItem>();

            if (Database != null)
            {
                List<ParametricSection> dbitms = Database.GetAllParametricSections();

                // No sections from the database, whether as null or as an empty list, gives an
                // empty overview.
                if (dbitms == null)
                {
                    return itms;
                }

                ParametricSectionOverviewItem itm;
                foreach (ParametricSection def in dbitms)
                {
                    // Deprecated marks a soft-deleted section (see DeleteItemDataInDatabase), so
                    // it is not listed.
                    if (def.Status != DatabaseStatus.Deprecated)
                    {
                        itm = new ParametricSectionOverviewItem()
                        {
                            Location = ItemLocation.Database,
                            State = ItemState.Existing,
                            Data = new ParametricSectionDefinition() { Definition = def },
                        };

                        itms.Add(itm);
                    }
                }

                // Update HISTORY

                List<VersionInformation> vis;
                // Only items that survived the filter get a history lookup.
                foreach (ParametricSectionOverviewItem itm1 in itms)
                {
                    vis = Database.GetParametricSectionVersionInformation(itm1.ID);

                    foreach (VersionInformation vi in vis)
                    {
                        itm1.History.Add(vi);
                    }
                }
            }

            return itms;
        }

        /// <summary>
        /// Returns null for missing and deprecated sections alike. If the database is still
        /// updating, the exception comes from GetDatabaseItemData before any overview item is
        /// built.
        /// </summary>
        public ParametricSectionOverviewItem GetDatabaseItem(Guid ID)
        {
            Data.ParametricSectionItem itmdata = GetDatabaseItemData(ID);

            if (itmdata != null)
            {
                if (itmdata.Definition.Status != DatabaseStatus.Deprecated)
                {
                    ParametricSectionOverviewItem itm = new ParametricSectionOverviewItem()
                        {
                            Location = ItemLocation.Database,
                            State = ItemState.Existing,
                            Data = new ParametricSectionDefinition() { Definition = itmdata.Definition },
                        };

                    // Reaching this line means GetDatabaseItemData found data, which only happens
                    // with a database set, so Database is not null here.
                    List<VersionInformation> vis = Database.GetParametricSectionVersionInformation(itm.ID);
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
        /// Always a new empty list; the project variant below does the same.
        /// </summary>
        public List<Data.ParametricSectionItem> GetProgramItemDatas()
        {
            return new List<Data.ParametricSectionItem>();
        }

        public List<Data.ParametricSectionItem> GetProjectItemDatas()
        {
            return new List<Data.ParametricSectionItem>();
        }

        /// <summary>
        /// Only UpdateInProgress is turned into an exception; a missing section or a missing
        /// database both give null.
        /// </summary>
        public Data.ParametricSectionItem GetDatabaseItemData(Guid id)
        {
            DatabaseResult dbresult;
            Data.ParametricSectionItem origindata = GetDatabaseItemData(id, out dbresult);
            if (dbresult == DatabaseResult.UpdateInProgress)
            {
                throw new Exception("Data currently not found on Gateway: Gateway database is updating");
            }

            return origindata;
        }

        /// <summary>
        /// Reads one stored version. After a miss it throws if the database reports itself
        /// incomplete. A miss on a complete database, or having no database, returns null.
        /// </summary>
        public Data.ParametricSectionItem GetDatabaseItemData(Guid id, int version)
        {
            Data.ParametricSectionItem origindata = null;
            if (Database != null)
            {
                origindata = Database.GetParametricSectionItem(id, version);
            }

            if (origindata == null && Database != null && !Database.IsDatabaseComplete())
            {
                throw new Exception("Data currently not found on Gateway: Gateway database is updating");
            }

            return origindata;
        }

        /// <summary>
        /// Without a database this returns a new empty list instead of null; with one, the
        /// database's result is returned directly.
        /// </summary>
        public IEnumerable<VersionInformation> GetDatabaseItemHistory(Guid id)
        {
            if (Database != null)
            {
                return Database.GetParametricSectionVersionInformation(id);
            }
            else
            {
                return new List<VersionInformation>();
            }
        }

        /// <summary>
        /// Wraps a clone of the section definition, not the instance held by data, and takes no
        /// properties. The as-cast leaves Definition null if Clone returns a different type.
        /// </summary>
        public ParametricSectionOverviewItem CreateItem(Data.ParametricSectionItem data, ItemLocation loc, ItemState itmstate)
        {
            ParametricSectionOverviewItem itm = new ParametricSectionOverviewItem()
            {
                Data = new ParametricSectionDefinition() { Definition = data.Definition.Clone() as ParametricSection },
                Location = loc,
                State = itmstate
            };

            return itm;
        }

        /// <summary>
        /// New item with a default ParametricSection and default SectionProperties, to be filled in
        /// before the first save.
        /// </summary>
        public Data.ParametricSectionItem CreateNewData()
        {
            return new Data.ParametricSectionItem()
            {
                Definition = new ParametricSection(),
                Properties = new SectionProperties(),
            };
        }

        public bool TryResolveContentClash(Data.ParametricSectionItem referencedata, Data.ParametricSectionItem newdata, out Data.ParametricSectionItem proposedresolution)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Passes definition and properties together. Properties can be null when the item was read
        /// without stored properties.
        /// </summary>
        public void SaveItemDataInDatabase(Data.ParametricSectionItem itm)
        {
            if (Database != null)
            {
                Database.SaveParametricSection(itm.Definition, itm.Properties);
            }
        }

        public void SaveItemDataInProgram(Data.ParametricSectionItem itm)
        {
        }

        public void SaveItemDataInProject(Data.ParametricSectionItem itm)
        {
        }

        /// <summary>
        /// Soft delete: the caller's definition gets Status Deprecated and is saved back, so the
        /// record remains stored but is hidden from the overview reads. Nothing changes when no
        /// database is set.
        /// </summary>
        public void DeleteItemDataInDatabase(Data.ParametricSectionItem itm)
        {
            if (Database != null)
            {
                itm.Definition.Status = DatabaseStatus.Deprecated;
                Database.SaveParametricSection(itm.Definition, itm.Properties);
            }
        }

        public void DeleteItemDataInProgram(Data.ParametricSectionItem itm)
        {
        }

        public void DeleteItemDataInProject(Data.ParametricSectionItem itm)
        {
        }

        /// <summary>
        /// Lookup behind the other single-item reads. result begins as NotFound. It becomes Success
        /// when the section exists, UpdateInProgress when the section is missing and
        /// IsDatabaseComplete is false, and NoDatabase when there is no database. For example, an
        /// unknown id during an incomplete update returns null with UpdateInProgress.
        /// </summary>
        public Data.ParametricSectionItem GetDatabaseItemData(Guid id, out DatabaseResult result)
        {
            result = DatabaseResult.NotFound;
            Data.ParametricSectionItem itmdata = null;
            if (Database != null)
            {
                ParametricSection def = Database.GetParametricSection(id);
                if (def != null)
                {
                    // Uses the same GetSectionProperties lookup as custom sections, keyed by the
                    // section id. No stored properties still yields Success, with Properties left
                    // null.
                    SectionProperties props = Database.GetSectionProperties(id);
                    itmdata = new Data.ParametricSectionItem()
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
        /// Collects definitions and properties into two lists kept in step, so index i pairs the
        /// two halves of one item, then saves them with a single SaveParametricSections call. Empty
        /// input sends two empty lists.
        /// </summary>
        public void SaveItemDataInDatabase(List<Data.ParametricSectionItem> itm)
        {
            if (Database != null)
            {
                List<ParametricSection> definitions = new List<ParametricSection>();
                List<SectionProperties> properties = new List<SectionProperties>();

                foreach (Data.ParametricSectionItem sec in itm)
                {
                    definitions.Add(sec.Definition);
                    properties.Add(sec.Properties);
                }

                Database.SaveParametricSections(definitions, properties);
            }
        }

        public void SaveItemDataInProgram(List<Data.ParametricSectionItem> itm)
        {
            throw new NotImplementedException();
        }

        public void SaveItemDataInProject(List<Data.ParametricSectionItem> itm)
        {
            throw new NotImplementedException();
        }
    }
}
