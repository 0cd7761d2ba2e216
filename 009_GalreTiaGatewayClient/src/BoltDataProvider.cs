/*
 * Maps bolt definitions between the gateway Database and the client's overview and data item
 * types. Lookups go through the out-result overload of GetDatabaseItemData, which reports whether
 * a bolt was found, is missing, or may still arrive because the database is updating.
 * GetDatabaseItem adds a Hidden filter and version history on top of that lookup. Deletion saves
 * the definition again with Hidden status, so reads that filter on Hidden stop showing it. A null
 * Database turns reads into null or empty results and writes into no-ops, and program and project
 * storage are not used.
 */
using GalreTia.Gateway.Client.Services;
using GalreTia.GARNONIX.General;
using GalreTia.GARNONIX.Physical.Connections;
using System;
using System.Collections.Generic;

namespace GalreTia.Gateway.Client
{
    public class BoltDataProvider : IDataProvider<BoltOverviewItem, Data.BoltItem>
    {
        /// <summary>
        /// Null is a valid state that means no database, and each method checks for it before use.
        /// </summary>
        public Database Database { get; set; }

        public List<BoltOverviewItem> GetDatabaseItems()
        {
            List<BoltOverviewItem> defs = new List<BoltOverviewItem>();
            if (Database != null)
            {
                List<Bolt> rawdefs = Database.GetAllBolts();
                // A null bolt list gives the same empty result as a missing database.
                if (rawdefs == null)
                {
                    return defs;
                }
                foreach (Bolt def in rawdefs)
                {
                    // Skipping Hidden bolts here keeps deleted bolts out of the list, while
                    // GetDatabaseItemData(id) still returns them.
                    if (def.Status != DatabaseStatus.Hidden)
                    {
                        BoltOverviewItem itm;
                        itm = new BoltOverviewItem()
                        {
                            Location = ItemLocation.Database,
                            State = ItemState.Existing,
                            Data = new Data.BoltDefinition()
                            {
                                Definition = def
                            }
                        };
                        defs.Add(itm);
                    }
                }
                //from here: add history
                foreach (BoltOverviewItem itm in defs)
                {
                    // Runs after filtering, so only visible bolts get a version query, one call
                    // per bolt.
                    List<VersionInformation> versions = Database.GetBoltVersionInformation(itm.ID);
                    foreach (VersionInformation v in versions)
                    {
                        itm.History.Add(v);
                    }
                }
            }
            return defs;
        }

        public BoltOverviewItem GetDatabaseItem(Guid ID)
        {
            Data.BoltItem def = GetDatabaseItemData(ID);
            if (def != null)
            {
                // A found bolt whose status is Hidden yields null, the same as a bolt that does
                // not exist.
                if (def.Definition.Status != DatabaseStatus.Hidden)
                {
                    BoltOverviewItem itm = new BoltOverviewItem()
                    {
                        Location = ItemLocation.Database,
                        State = ItemState.Existing,
                        Data = new Data.BoltDefinition()
                        {
                            Definition = def.Definition
                        }
                    };
                    //from here: add history
                    List<VersionInformation> versions = Database.GetBoltVersionInformation(itm.ID);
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

        public List<Data.BoltItem> GetProgramItemDatas()
        {
            // A new empty list is returned on every call.
            return new List<Data.BoltItem>();
        }

        public List<Data.BoltItem> GetProjectItemDatas()
        {
            return new List<Data.BoltItem>();
        }

        public Data.BoltItem GetDatabaseItemData(Guid id)
        {
            DatabaseResult result;
            Data.BoltItem def = GetDatabaseItemData(id, out result);
            // Turns the UpdateInProgress result into an exception, because a miss during an update
            // may be a bolt that has not arrived yet. A miss on a complete database, or no
            // database at all, gives null.
            if (result == DatabaseResult.UpdateInProgress)
            {
                throw new Exception("Data currently not found on Gateway: Gateway database is updating");
            }
            return def;
        }

        /// <summary>
        /// The versioned lookup checks completeness itself instead of using a DatabaseResult, and
        /// throws directly when the bolt is absent during an update.
        /// </summary>
        public Data.BoltItem GetDatabaseItemData(Guid id, int version)
        {
            Data.BoltItem @default = null;
            if (Database != null)
            {
                Bolt rawdef = Database.GetBolt(id, version);
                if (rawdef != null)
                {
                    @default = new Data.BoltItem()
                    {
                        Definition = rawdef
                    };
                }
                // This is checked only when nothing was found, so a version that exists is
                // returned even while the database is updating.
                if (rawdef == null && !Database.IsDatabaseComplete())
                {
                    throw new Exception("Data currently not found on Gateway: Gateway database is updating");
                }
            }
            return @default;
        }

        public IEnumerable<VersionInformation> GetDatabaseItemHistory(Guid id)
        {
            if (Database != null)
            {
                return Database.GetBoltVersionInformation(id);
            }
            else
            {
                return new List<VersionInformation>();
            }
        }

        public BoltOverviewItem CreateItem(Data.BoltItem data, ItemLocation loc, ItemState itmstate)
        {
            // The overview item gets Clone()'s result cast with as, not the caller's definition
            // object. A Clone result that is not a Bolt leaves Definition null.
            return new BoltOverviewItem()
            {
                Data = new Data.BoltDefinition() { Definition = data.Definition.Clone() as Bolt },
                Location = loc,
                State = itmstate
            };
        }

        public Data.BoltItem CreateNewData()
        {
            return new Data.BoltItem() { Definition = new Bolt() };
        }

        public void SaveItemDataInDatabase(Data.BoltItem itm)
        {
            if (Database != null)
            {
                Database.SaveBolt(itm.Definition);
            }
        }

        public void SaveItemDataInProgram(Data.BoltItem itm)
        {

        }

        public void SaveItemDataInProject(Data.BoltItem itm)
        {

        }

        public void DeleteItemDataInDatabase(Data.BoltItem itm)
        {
            if (Database != null)
            {
                // Status must be set before SaveBolt so that the saved record is the hidden one.
                // This also changes the caller's definition, even though nothing is removed from
                // storage.
                itm.Definition.Status = DatabaseStatus.Hidden;
                Database.SaveBolt(itm.Definition);
            }
        }

        public void DeleteItemDataInProgram(Data.BoltItem itm)
        {

        }

        public void DeleteItemDataInProject(Data.BoltItem itm)
        {

        }

        /// <summary>
        /// The result starts as NotFound and changes only in three cases. It becomes Success when a
        /// bolt is returned, UpdateInProgress on a miss while IsDatabaseComplete is false, and
        /// NoDatabase when Database is null. For example, asking for an unknown id after the update
        /// has finished leaves NotFound and returns null.
        /// </summary>
        public Data.BoltItem GetDatabaseItemData(Guid id, out DatabaseResult result)
        {
            result = DatabaseResult.NotFound;
            Data.BoltItem def = null;
            if (Database != null)
            {
                Bolt rawdef = Database.GetBolt(id);
                if (rawdef != null)
                {
                    def = new Data.BoltItem()
                    {
                        Definition = rawdef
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
            return def;
        }

        /// <summary>
        /// Collects the definitions in list order and hands them to SaveBolts in one call, which
        /// also happens for an empty list.
        /// </summary>
        public void SaveItemDataInDatabase(List<Data.BoltItem> itm)
        {
            if (Database != null)
            {
                List<Bolt> defs = new List<Bolt>();
                foreach (Data.BoltItem itm1 in itm)
                {
                    defs.Add(itm1.Definition);
                }
                Database.SaveBolts(defs);
            }
        }
        /// <summary>
        /// Always reports that no resolution was found, with a null proposal.
        /// </summary>
        public bool TryResolveContentClash(Data.BoltItem referencedata, Data.BoltItem newdata, out Data.BoltItem proposedresolution)
        {
            proposedresolution = null;
            return false;
        }

        public void SaveItemDataInProgram(List<Data.BoltItem> itm)
        {

        }

        public void SaveItemDataInProject(List<Data.BoltItem> itm)
        {

        }
    }
}
