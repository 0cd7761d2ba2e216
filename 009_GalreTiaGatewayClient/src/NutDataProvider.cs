/*
 * Connects the client's nut overview and data items to nut definitions held in the gateway
 * Database. Reading all nuts keeps the ones that are not Hidden and then adds each one's version
 * history. Single lookups report through a DatabaseResult, or throw while the database is
 * incomplete and the nut is missing. Saves pass definitions straight to the database, and deletes
 * set the status to Hidden and save. Without a Database, reads give null or empty results and
 * writes do nothing, and the program and project members never hold any nuts.
 */
using GalreTia.Gateway.Client.Services;
using GalreTia.GARNONIX.General;
using GalreTia.GARNONIX.Physical.Connections;
using System;
using System.Collections.Generic;

namespace GalreTia.Gateway.Client
{
    public class NutDataProvider : IDataProvider<NutOverviewItem, Data.NutItem>
    {
        /// <summary>
        /// Nothing fails while this is null. Reads return null or empty results, and saves and
        /// deletes are skipped.
        /// </summary>
        public Database Database { get; set; }

        public List<NutOverviewItem> GetDatabaseItems()
        {
            List<NutOverviewItem> defs = new List<NutOverviewItem>();
            if (Database != null)
            {
                List<Nut> rawdefs = Database.GetAllNuts();
                // A null list from the database is handled like an empty one and returns an empty
                // result.
                if (rawdefs == null)
                {
                    return defs;
                }
                foreach (Nut def in rawdefs)
                {
                    // Hidden nuts were deleted through DeleteItemDataInDatabase and are left out,
                    // so the list shows only visible nuts.
                    if (def.Status != DatabaseStatus.Hidden)
                    {
                        NutOverviewItem itm;
                        itm = new NutOverviewItem()
                        {
                            Location = ItemLocation.Database,
                            State = ItemState.Existing,
                            Data = new Data.NutDefinition()
                            {
                                Definition = def
                            }
                        };
                        defs.Add(itm);
                    }
                }
                //from here: add history
                foreach (NutOverviewItem itm in defs)
                {
                    // Fills each kept item's History from the database in a second loop, with one
                    // version query per visible nut.
                    List<VersionInformation> versions = Database.GetNutVersionInformation(itm.ID);
                    foreach (VersionInformation v in versions)
                    {
                        itm.History.Add(v);
                    }
                }
            }
            return defs;
        }

        public NutOverviewItem GetDatabaseItem(Guid ID)
        {
            // Throws if the nut is missing while the database is still updating, and gives null if
            // it is missing otherwise or if there is no database.
            Data.NutItem def = GetDatabaseItemData(ID);
            if (def != null)
            {
                // The Hidden check lives here and not in GetDatabaseItemData, so a deleted nut can
                // still be read as data but not as an overview item.
                if (def.Definition.Status != DatabaseStatus.Hidden)
                {
                    NutOverviewItem itm = new NutOverviewItem()
                    {
                        Location = ItemLocation.Database,
                        State = ItemState.Existing,
                        Data = new Data.NutDefinition()
                        {
                            Definition = def.Definition
                        }
                    };
                    //from here: add history
                    List<VersionInformation> versions = Database.GetNutVersionInformation(itm.ID);
                    foreach (VersionInformation v in versions)
                    {
                        itm.History.Add(v);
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

        public List<Data.NutItem> GetProgramItemDatas()
        {
            return new List<Data.NutItem>();
        }

        public List<Data.NutItem> GetProjectItemDatas()
        {
            return new List<Data.NutItem>();
        }

        /// <summary>
        /// Exposes only the lookup result. UpdateInProgress is raised as an exception, while
        /// NotFound and NoDatabase both appear as null.
        /// </summary>
        public Data.NutItem GetDatabaseItemData(Guid id)
        {
            DatabaseResult result;
            Data.NutItem def = GetDatabaseItemData(id, out result);
            if (result == DatabaseResult.UpdateInProgress)
            {
                throw new Exception("Data currently not found on Gateway: Gateway database is updating");
            }
            return def;
        }

        /// <summary>
        /// Returns one specific stored version of a nut. A miss raises the same exception as the
        /// id-only lookup when the database is incomplete, and returns null when it is complete.
        /// </summary>
        public Data.NutItem GetDatabaseItemData(Guid id, int version)
        {
            Data.NutItem def = null;
            if (Database != null)
            {
                Nut rawdef = Database.GetNut(id, version);
                if (rawdef != null)
                {
                    def = new Data.NutItem()
                    {
                        Definition = rawdef
                    };
                }
                // Completeness is checked only after a miss, so an existing version is returned
                // during an update.
                if (rawdef == null && !Database.IsDatabaseComplete())
                {
                    throw new Exception("Data currently not found on Gateway: Gateway database is updating");
                }
            }
            return def;
        }

        public IEnumerable<VersionInformation> GetDatabaseItemHistory(Guid id)
        {
            if (Database != null)
            {
                return Database.GetNutVersionInformation(id);
            }
            else
            {
                return new List<VersionInformation>();
            }
        }

        public NutOverviewItem CreateItem(Data.NutItem data, ItemLocation loc, ItemState itmstate)
        {
            // Uses the definition produced by Clone() and cast with as, so the overview item does
            // not share the caller's definition object. Definition is null if Clone returns
            // something that is not a Nut.
            return new NutOverviewItem()
            {
                Data = new Data.NutDefinition() { Definition = data.Definition.Clone() as Nut },
                Location = loc,
                State = itmstate
            };
        }

        public Data.NutItem CreateNewData()
        {
            return new Data.NutItem() { Definition = new Nut() };
        }

        public void SaveItemDataInDatabase(Data.NutItem itm)
        {
            if (Database != null)
            {
                Database.SaveNut(itm.Definition);
            }
        }

        public void SaveItemDataInProgram(Data.NutItem itm)
        {

        }

        public void SaveItemDataInProject(Data.NutItem itm)
        {

        }

        /// <summary>
        /// A soft delete: Hidden is written onto the caller's definition first and then saved, so
        /// the stored record keeps its data but is filtered out of the overview reads.
        /// </summary>
        public void DeleteItemDataInDatabase(Data.NutItem itm)
        {
            if (Database != null)
            {
                itm.Definition.Status = DatabaseStatus.Hidden;
                Database.SaveNut(itm.Definition);
            }
        }

        public void DeleteItemDataInProgram(Data.NutItem itm)
        {

        }

        public void DeleteItemDataInProject(Data.NutItem itm)
        {

        }

        /// <summary>
        /// Sets NotFound up front and overwrites it in three cases. It becomes Success when the nut
        /// is found, UpdateInProgress on a miss while IsDatabaseComplete is false, and NoDatabase
        /// when there is no database. A non-null item comes back only with Success.
        /// </summary>
        public Data.NutItem GetDatabaseItemData(Guid id, out DatabaseResult result)
        {
            result = DatabaseResult.NotFound;
            Data.NutItem def = null;
            if (Database != null)
            {
                Nut rawdef = Database.GetNut(id);
                if (rawdef != null)
                {
                    def = new Data.NutItem()
                    {
                        Definition = rawdef
                    };
                    result = DatabaseResult.Success;
                }
                else
                {
                    // An incomplete database means the nut may still arrive, so the miss is
                    // reported as UpdateInProgress instead of NotFound.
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
            return def;
        }

        /// <summary>
        /// Saves all definitions in one SaveNuts call, in the list's order. An empty list is still
        /// passed on.
        /// </summary>
        public void SaveItemDataInDatabase(List<Data.NutItem> itm)
        {
            if (Database != null)
            {
                List<Nut> defs = new List<Nut>();
                foreach (Data.NutItem itm1 in itm)
                {
                    defs.Add(itm1.Definition);
                }
                Database.SaveNuts(defs);
            }
        }
        /// <summary>
        /// Never resolves a clash: the proposal is null and the return value is false for every
        /// input.
        /// </summary>
        public bool TryResolveContentClash(Data.NutItem referencedata, Data.NutItem newdata, out Data.NutItem proposedresolution)
        {
            proposedresolution = null;
            return false;
        }

        public void SaveItemDataInProgram(List<Data.NutItem> itm)
        {

        }

        public void SaveItemDataInProject(List<Data.NutItem> itm)
        {

        }
    }
}
