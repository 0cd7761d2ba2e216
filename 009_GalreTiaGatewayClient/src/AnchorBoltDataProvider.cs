/*
 * Serves anchor bolt definitions from the gateway Database: it reads them as overview items with
 * their version history, fetches one definition by id or by id and version, saves single or
 * batched definitions, and deletes by marking a definition Hidden and saving it again. Each
 * database method first checks the Database property. With no database, reads return null or an
 * empty list and writes do nothing. The out-result overload of GetDatabaseItemData is the core
 * lookup, and the other lookups build on it. Program and project reads return empty lists, and
 * their writes do nothing.
 */
using GalreTia.Gateway.Client.Services;
using GalreTia.GARNONIX.General;
using GalreTia.GARNONIX.Physical.Connections;
using System;
using System.Collections.Generic;

namespace GalreTia.Gateway.Client
{
    public class AnchorBoltDataProvider : IDataProvider<AnchorBoltOverviewItem, Data.AnchorBoltItem>
    {
        /// <summary>
        /// Set this before calling any method. While it is null, every method behaves as if there
        /// were no database rather than throwing.
        /// </summary>
        public Database Database { get; set; }

        public List<AnchorBoltOverviewItem> GetDatabaseItems()
        {
            List<AnchorBoltOverviewItem> defs = new List<AnchorBoltOverviewItem>();
            if (Database != null)
            {
                List<AnchorBolt> rawdefs = Database.GetAllAnchorBolts();
                // A null answer from the database is treated like an empty one: the empty list is
                // returned and the history pass is skipped.
                if (rawdefs == null)
                {
                    return defs;
                }
                foreach (AnchorBolt def in rawdefs)
                {
                    // Hidden is the status that DeleteItemDataInDatabase writes, so a deleted bolt
                    // stays stored but is left out of the overview.
                    if (def.Status != DatabaseStatus.Hidden)
                    {
                        AnchorBoltOverviewItem itm;
                        itm = new AnchorBoltOverviewItem()
                        {
                            Location = ItemLocation.Database,
                            State = ItemState.Existing,
                            Data = new Data.AnchorBoltDefinition()
                            {
                                Definition = def
                            }
                        };
                        defs.Add(itm);
                    }
                }
                //from here: add history
                foreach (AnchorBoltOverviewItem itm in defs)
                {
                    // History is added in a second pass over the kept items only, with one version
                    // query per item. With three visible bolts and one hidden bolt, this makes
                    // three calls.
                    List<VersionInformation> versions = Database.GetAnchorBoltVersionInformation(itm.ID);
                    foreach (VersionInformation v in versions)
                    {
                        itm.History.Add(v);
                    }
                }
            }
            return defs;
        }

        public AnchorBoltOverviewItem GetDatabaseItem(Guid ID)
        {
            Data.AnchorBoltItem def = GetDatabaseItemData(ID);
            if (def != null)
            {
                // GetDatabaseItemData does not check Status, so the Hidden filter is applied here,
                // and a hidden bolt returns null just like a missing one.
                if (def.Definition.Status != DatabaseStatus.Hidden)
                {
                    AnchorBoltOverviewItem itm = new AnchorBoltOverviewItem()
                    {
                        Location = ItemLocation.Database,
                        State = ItemState.Existing,
                        Data = new Data.AnchorBoltDefinition()
                        {
                            Definition = def.Definition
                        }
                    };
                    //from here: add history
                    List<VersionInformation> versions = Database.GetAnchorBoltVersionInformation(itm.ID);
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

        public List<Data.AnchorBoltItem> GetProgramItemDatas()
        {
            return new List<Data.AnchorBoltItem>();
        }

        public List<Data.AnchorBoltItem> GetProjectItemDatas()
        {
            return new List<Data.AnchorBoltItem>();
        }

        public Data.AnchorBoltItem GetDatabaseItemData(Guid id)
        {
            DatabaseResult result;
            Data.AnchorBoltItem def = GetDatabaseItemData(id, out result);
            // Only UpdateInProgress becomes an exception. NotFound and NoDatabase both come back
            // as null, so callers of this overload cannot tell them apart.
            if (result == DatabaseResult.UpdateInProgress)
            {
                throw new Exception("Data currently not found on Gateway: Gateway database is updating");
            }
            return def;
        }

        /// <summary>
        /// Looks up one stored version. The completeness check runs only after a miss: it throws
        /// while the database is incomplete, and it returns null for a miss on a complete database
        /// or when no database is set.
        /// </summary>
        public Data.AnchorBoltItem GetDatabaseItemData(Guid id, int version)
        {
            Data.AnchorBoltItem @default = null;
            if (Database != null)
            {
                AnchorBolt rawdef = Database.GetAnchorBolt(id, version);
                if (rawdef != null)
                {
                    @default = new Data.AnchorBoltItem()
                    {
                        Definition = rawdef
                    };
                }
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
                return Database.GetAnchorBoltVersionInformation(id);
            }
            else
            {
                return new List<VersionInformation>();
            }
        }

        public AnchorBoltOverviewItem CreateItem(Data.AnchorBoltItem data, ItemLocation loc, ItemState itmstate)
        {
            // The definition goes through Clone() and is cast back with as, instead of being
            // assigned directly as GetDatabaseItem does. If Clone returns something other than an
            // AnchorBolt, Definition is null.
            return new AnchorBoltOverviewItem()
            {
                Data = new Data.AnchorBoltDefinition() { Definition = data.Definition.Clone() as AnchorBolt },
                Location = loc,
                State = itmstate
            };
        }

        public Data.AnchorBoltItem CreateNewData()
        {
            return new Data.AnchorBoltItem() { Definition = new AnchorBolt() };
        }

        public void SaveItemDataInDatabase(Data.AnchorBoltItem itm)
        {
            if (Database != null)
            {
                Database.SaveAnchorBolt(itm.Definition);
            }
        }

        public void SaveItemDataInProgram(Data.AnchorBoltItem itm)
        {

        }

        public void SaveItemDataInProject(Data.AnchorBoltItem itm)
        {

        }

        /// <summary>
        /// Deletion is soft. The status is changed on the caller's definition before the save so
        /// that the stored record carries Hidden, and the read methods then skip it. With no
        /// database, the definition is left unchanged.
        /// </summary>
        public void DeleteItemDataInDatabase(Data.AnchorBoltItem itm)
        {
            if (Database != null)
            {
                itm.Definition.Status = DatabaseStatus.Hidden;
                Database.SaveAnchorBolt(itm.Definition);
            }
        }

        public void DeleteItemDataInProgram(Data.AnchorBoltItem itm)
        {

        }

        public void DeleteItemDataInProject(Data.AnchorBoltItem itm)
        {

        }

        /// <summary>
        /// Success means the bolt was found. UpdateInProgress means it is missing while
        /// IsDatabaseComplete is false. NotFound means it is missing from a complete database,
        /// which is the starting value set below. NoDatabase means Database is null. The item is
        /// non-null only for Success.
        /// </summary>
        public Data.AnchorBoltItem GetDatabaseItemData(Guid id, out DatabaseResult result)
        {
            result = DatabaseResult.NotFound;
            Data.AnchorBoltItem def = null;
            if (Database != null)
            {
                AnchorBolt rawdef = Database.GetAnchorBolt(id);
                if (rawdef != null)
                {
                    def = new Data.AnchorBoltItem()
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
        /// Unwraps each definition in list order and saves them in a single SaveAnchorBolts call.
        /// An empty list still makes that call.
        /// </summary>
        public void SaveItemDataInDatabase(List<Data.AnchorBoltItem> itm)
        {
            if (Database != null)
            {
                List<AnchorBolt> defs = new List<AnchorBolt>();
                foreach (Data.AnchorBoltItem itm1 in itm)
                {
                    defs.Add(itm1.Definition);
                }
                Database.SaveAnchorBolts(defs);
            }
        }
        /// <summary>
        /// Never proposes a resolution: the out value is always null and the result always false.
        /// </summary>
        public bool TryResolveContentClash(Data.AnchorBoltItem referencedata, Data.AnchorBoltItem newdata, out Data.AnchorBoltItem proposedresolution)
        {
            proposedresolution = null;
            return false;
        }

        public void SaveItemDataInProgram(List<Data.AnchorBoltItem> itm)
        {

        }

        public void SaveItemDataInProject(List<Data.AnchorBoltItem> itm)
        {

        }
    }
}
