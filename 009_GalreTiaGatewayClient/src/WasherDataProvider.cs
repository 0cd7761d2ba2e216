/*
 * Lists, fetches, saves and deletes washer definitions in the gateway Database on behalf of the
 * client's overview and data item types. Lookups by id go through the out-result overload of
 * GetDatabaseItemData, which separates a missing washer from one that may still arrive because the
 * database is updating. The one-argument overload turns the updating case into an exception, and
 * GetDatabaseItem then drops Hidden washers and adds version history. Delete does not remove
 * anything: it saves the washer with Hidden status. With a null Database, every call returns null
 * or an empty result or does nothing, and program and project storage are never read or written.
 */
using GalreTia.Gateway.Client.Services;
using GalreTia.GARNONIX.General;
using GalreTia.GARNONIX.Physical.Connections;
using System;
using System.Collections.Generic;

namespace GalreTia.Gateway.Client
{
    public class WasherDataProvider : IDataProvider<WasherOverviewItem, Data.WasherItem>
    {
        /// <summary>
        /// Leaving this null is allowed: the methods return null or empty results and skip writes
        /// instead of throwing.
        /// </summary>
        public Database Database { get; set; }

        public List<WasherOverviewItem> GetDatabaseItems()
        {
            List<WasherOverviewItem> defs = new List<WasherOverviewItem>();
            if (Database != null)
            {
                List<Washer> rawdefs = Database.GetAllWashers();
                // If the database returns no list at all, the caller still gets an empty list and
                // no history is queried.
                if (rawdefs == null)
                {
                    return defs;
                }
                foreach (Washer def in rawdefs)
                {
                    // Excludes washers marked Hidden by DeleteItemDataInDatabase, so the list
                    // holds only washers that have not been deleted.
                    if (def.Status != DatabaseStatus.Hidden)
                    {
                        WasherOverviewItem itm;
                        itm = new WasherOverviewItem()
                        {
                            Location = ItemLocation.Database,
                            State = ItemState.Existing,
                            Data = new Data.WasherDefinition()
                            {
                                Definition = def
                            }
                        };
                        defs.Add(itm);
                    }
                }
                //from here: add history
                foreach (WasherOverviewItem itm in defs)
                {
                    // The history loop runs after filtering, so each visible washer costs one
                    // version query and hidden ones cost none.
                    List<VersionInformation> versions = Database.GetWasherVersionInformation(itm.ID);
                    foreach (VersionInformation v in versions)
                    {
                        itm.History.Add(v);
                    }
                }
            }
            return defs;
        }

        public WasherOverviewItem GetDatabaseItem(Guid ID)
        {
            // This lookup can throw while the gateway database is still updating, so callers of
            // GetDatabaseItem must expect that exception as well as a null result.
            Data.WasherItem def = GetDatabaseItemData(ID);
            if (def != null)
            {
                // A hidden washer is returned as null here, although GetDatabaseItemData would
                // still hand back its data.
                if (def.Definition.Status != DatabaseStatus.Hidden)
                {
                    WasherOverviewItem itm = new WasherOverviewItem()
                    {
                        Location = ItemLocation.Database,
                        State = ItemState.Existing,
                        Data = new Data.WasherDefinition()
                        {
                            Definition = def.Definition
                        }
                    };
                    //from here: add history
                    List<VersionInformation> versions = Database.GetWasherVersionInformation(itm.ID);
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

        public List<Data.WasherItem> GetProgramItemDatas()
        {
            // Hands out a new empty list each time.
            return new List<Data.WasherItem>();
        }

        public List<Data.WasherItem> GetProjectItemDatas()
        {
            return new List<Data.WasherItem>();
        }

        /// <summary>
        /// Of the four results, only UpdateInProgress turns into an exception. Success returns the
        /// item, and NotFound and NoDatabase return null.
        /// </summary>
        public Data.WasherItem GetDatabaseItemData(Guid id)
        {
            DatabaseResult result;
            Data.WasherItem def = GetDatabaseItemData(id, out result);
            if (result == DatabaseResult.UpdateInProgress)
            {
                throw new Exception("Data currently not found on Gateway: Gateway database is updating");
            }
            return def;
        }

        /// <summary>
        /// Fetches a given version of a washer. It has no DatabaseResult: a miss throws while the
        /// database is incomplete and returns null once it is complete.
        /// </summary>
        public Data.WasherItem GetDatabaseItemData(Guid id, int version)
        {
            Data.WasherItem def = null;
            if (Database != null)
            {
                Washer rawdef = Database.GetWasher(id, version);
                if (rawdef != null)
                {
                    def = new Data.WasherItem()
                    {
                        Definition = rawdef
                    };
                }
                // The exception is raised only when nothing was found, so a found version is
                // returned even during an update.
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
                return Database.GetWasherVersionInformation(id);
            }
            else
            {
                return new List<VersionInformation>();
            }
        }

        public WasherOverviewItem CreateItem(Data.WasherItem data, ItemLocation loc, ItemState itmstate)
        {
            // Stores Clone()'s result, cast with as, in the new item instead of the caller's
            // definition. A Clone result that is not a Washer leaves Definition null.
            return new WasherOverviewItem()
            {
                Data = new Data.WasherDefinition() { Definition = data.Definition.Clone() as Washer },
                Location = loc,
                State = itmstate
            };
        }

        public Data.WasherItem CreateNewData()
        {
            // Wraps a newly constructed Washer that has not been saved anywhere yet.
            return new Data.WasherItem() { Definition = new Washer() };
        }

        public void SaveItemDataInDatabase(Data.WasherItem itm)
        {
            if (Database != null)
            {
                Database.SaveWasher(itm.Definition);
            }
        }

        public void SaveItemDataInProgram(Data.WasherItem itm)
        {

        }

        public void SaveItemDataInProject(Data.WasherItem itm)
        {

        }

        /// <summary>
        /// The definition is marked Hidden first and then saved, so the stored washer is the hidden
        /// one. The caller's object keeps the new status.
        /// </summary>
        public void DeleteItemDataInDatabase(Data.WasherItem itm)
        {
            if (Database != null)
            {
                itm.Definition.Status = DatabaseStatus.Hidden;
                Database.SaveWasher(itm.Definition);
            }
        }

        public void DeleteItemDataInProgram(Data.WasherItem itm)
        {

        }

        public void DeleteItemDataInProject(Data.WasherItem itm)
        {

        }

        /// <summary>
        /// The result stays NotFound unless one of three cases applies. It becomes Success when the
        /// washer is returned, UpdateInProgress when it is missing during an incomplete database,
        /// and NoDatabase when Database is null. For example, an unknown id during an update gives
        /// UpdateInProgress and null.
        /// </summary>
        public Data.WasherItem GetDatabaseItemData(Guid id, out DatabaseResult result)
        {
            result = DatabaseResult.NotFound;
            Data.WasherItem def = null;
            if (Database != null)
            {
                Washer rawdef = Database.GetWasher(id);
                if (rawdef != null)
                {
                    def = new Data.WasherItem()
                    {
                        Definition = rawdef
                    };
                    result = DatabaseResult.Success;
                }
                else
                {
                    // A miss counts as NotFound only once IsDatabaseComplete is true.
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
        /// Unwraps the items in list order and saves their definitions with one SaveWashers call,
        /// even when the list is empty.
        /// </summary>
        public void SaveItemDataInDatabase(List<Data.WasherItem> itm)
        {
            if (Database != null)
            {
                List<Washer> defs = new List<Washer>();
                foreach (Data.WasherItem itm1 in itm)
                {
                    defs.Add(itm1.Definition);
                }
                Database.SaveWashers(defs);
            }
        }
        /// <summary>
        /// Always returns false with a null proposal, so no clash is ever resolved automatically.
        /// </summary>
        public bool TryResolveContentClash(Data.WasherItem referencedata, Data.WasherItem newdata, out Data.WasherItem proposedresolution)
        {
            proposedresolution = null;
            return false;
        }

        public void SaveItemDataInProgram(List<Data.WasherItem> itm)
        {

        }

        public void SaveItemDataInProject(List<Data.WasherItem> itm)
        {

        }
    }
}
