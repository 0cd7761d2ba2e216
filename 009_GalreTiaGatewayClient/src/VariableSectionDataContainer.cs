/*
 * Keeps one observable list of variable-section items gathered from a central database, the
 * program and the project, with ItemLocation flags recording where each copy lives. Loads,
 * additions and database refreshes are handed to a RequestQueue. Each incoming item is merged by
 * ID using version histories, otherwise matched by content hashes, and clashes are parked as
 * ContainerConflict entries until ResolveConflict settles them. Saving routes each changed item to
 * a database write, a database delete or local program/project saves, and polls the database
 * within a time limit until a write shows up. While ExternalDatabaseUpdates holds IDs, database
 * saves and deletes are refused.
 */
using GalreTia.Gateway.Client.Data;
using GalreTia.Gateway.Client.Services;
using GalreTia.MVVM;
using GalreTia.GARNONIX.General;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using static GalreTia.Gateway.Client.VariableSectionDataContainer;

namespace GalreTia.Gateway.Client
{
    /// <summary>
    /// Container managing VariableSection objects.
    /// </summary>
    public class VariableSectionDataContainer : Notifier, IDataContainer
    {
        /// <summary>
        /// Work submitted with Enqueue or WaitFor goes through this queue: the three loads, item
        /// additions, database refreshes, Clear and conflict resolution. SaveItem, SaveItems and
        /// DeleteItem are not queued themselves and run on the caller.
        /// </summary>
        private RequestQueue _requestqueue = new RequestQueue();
        /// <summary>
        /// Source for all database, program and project reads and writes here, and the factory
        /// (CreateItem) that turns raw data into an overview item with a given location and state.
        /// </summary>
        private IDataProvider<VariableSectionOverviewItem, Data.VariableSectionItem> _provider;

        private string _title;
        /// <summary>
        /// Title of the container
        /// </summary>
        public string Title
        {
            get
            {
                return _title;
            }
            set
            {
                _title = value;
                OnPropertyChanged(nameof(Title));
            }
        }

        /// <summary>
        /// Only use when external updates are present.
        /// </summary>
        public ObservableCollection<Guid> ExternalDatabaseUpdates { get; private set; }

        /// <summary>
        /// The list tracking the items
        /// </summary>
        public ObservableCollection<Item> Items { get; private set; }

        /// <summary>
        /// Defines the amount of data downloaded.
        /// </summary>
        public DataContainerItemOptions ItemMode { get; private set; }

        /// <summary>
        /// List containing unresolved conflicts
        /// </summary>
        public ObservableCollection<ContainerConflict> UnresolvedConflicts { get; private set; }

        /// <summary>
        /// Set at the end of LoadDatabaseItems and cleared only by Clear; while set, further
        /// database loads return at once, and ResolveConflict requires it.
        /// </summary>
        private bool _databaseLoaded;
        /// <summary>
        /// Indicator that the database load has been loaded.
        /// </summary>
        public bool DatabaseLoaded
        {
            get
            {
                return _databaseLoaded;
            }
            private set
            {
                _databaseLoaded = value;
                OnPropertyChanged(nameof(DatabaseLoaded));
            }
        }

        /// <summary>
        /// Set by LoadProgramItems once every program item has passed through TryAddOrMergeItem;
        /// Clear leaves it set.
        /// </summary>
        private bool _programLoaded;
        public bool ProgramLoaded
        {
            get
            {
                return _programLoaded;
            }
            private set
            {
                _programLoaded = value;
                OnPropertyChanged(nameof(ProgramLoaded));
            }
        }

        /// <summary>
        /// Project counterpart of _programLoaded, set by LoadProjectItems.
        /// </summary>
        private bool _projectLoaded;
        public bool ProjectLoaded
        {
            get
            {
                return _projectLoaded;
            }
            private set
            {
                _projectLoaded = value;
                OnPropertyChanged(nameof(ProjectLoaded));
            }
        }

        /// <summary>
        /// Lowered by UpdateItems only when a batch starts while ExternalDatabaseUpdates already
        /// holds IDs, and raised again in that batch's finally block; batches that start with no
        /// pending updates leave it unchanged.
        /// </summary>
        private bool _updatesComplete;
        /// <summary>
        /// Expresses whether an update with external database changes has completed.
        /// </summary>
        public bool UpdatesComplete
        {
            get
            {
                return _updatesComplete;
            }
            private set
            {
                _updatesComplete = value;
                OnPropertyChanged(nameof(UpdatesComplete));
            }
        }

        /// <summary>
        /// With the default Complete mode, LoadDatabaseItems fetches the data of every new database
        /// item; in any other mode such items get only their overview and load data on demand
        /// through Item.GetBackgroundData.
        /// </summary>
        public VariableSectionDataContainer(IDataProvider<VariableSectionOverviewItem, Data.VariableSectionItem> provider, DataContainerItemOptions itemmode = DataContainerItemOptions.Complete)
        {
            _provider = provider;
            Items = new ObservableCollection<Item>();
            ItemMode = itemmode;
            UnresolvedConflicts = new ObservableCollection<ContainerConflict>();
            ExternalDatabaseUpdates = new ObservableCollection<Guid>();
        }

        readonly object _conflictlock = new object();
        /// <summary>
        /// Wraps the arguments in a ContainerConflict with a fresh ID and appends it under
        /// _conflictlock; the proposed item itself is not added to Items.
        /// </summary>
        private void AddConflict(ConflictType descr, VariableSectionOverviewItem itm, Data.VariableSectionItem dt, List<ContainerConflict.Candidate> cand)
        {
            lock (_conflictlock)
            {
                UnresolvedConflicts.Add(new ContainerConflict(descr, itm, dt, cand));
            }
        }

        /// <summary>
        /// Bit-mask test that every flag of testlocation is set in reflocation. Example:
        /// reflocation Program|Database with testlocation Program gives true; with testlocation
        /// Program|Project it gives false because Project is missing.
        /// </summary>
        private bool ContainsLocation(ItemLocation reflocation, ItemLocation testlocation)
        {
            return (reflocation & testlocation) == testlocation;
        }

        /// <summary>
        /// Held for the whole database load and by ResolveConflict, so a conflict is not resolved
        /// while the list is being rebuilt.
        /// </summary>
        private object loadedLock = new object();
        /// <summary>
        /// Rebuilds the database side of the list: prunes entries that exist only through the
        /// database, matches every database item against the remaining local entries, replays
        /// parked conflicts against the new list, then marks the load done. A second call before
        /// Clear returns immediately.
        /// </summary>
        private void LoadDatabaseItems()
        {
            lock (loadedLock)
            {
                if (DatabaseLoaded)
                {
                    return;
                }
                // Pending external updates are dropped because the whole database is compared
                // again below.
                ExternalDatabaseUpdates.Clear();
                bool ready = (Items.Count > 0);
                int i = 0;
                // i advances only when an entry is kept; after RemoveAt the next entry slides into
                // index i, and ready turns false once i passes the end.
                while (ready)
                {
                    // Entries held by the program or project survive with their Database flag
                    // removed; entries with neither flag came from an earlier database load and
                    // are removed.
                    if (ContainsLocation(Items[i].Overview.Location, ItemLocation.Program) || ContainsLocation(Items[i].Overview.Location, ItemLocation.Project))
                    {
                        // CanCommit is read before the flag is stripped; if the entry had no
                        // pending change, Commit makes the stripped location the saved one so it
                        // does not show as an edit. Reading Model builds the EditModel if none
                        // existed.
                        bool hasmodel = Items[i].Model.CanCommit;
                        Items[i].Overview.Location &= ~ItemLocation.Database;
                        if (!hasmodel)
                        {
                            Items[i].Model.Commit();
                        }
                        ++i;
                    }
                    else
                    {
                        Items.RemoveAt(i);
                    }
                    ready = (i < Items.Count);
                }
                // Only the entries kept above are searched; database items appended in the loop
                // below are never matched against each other.
                int localcount = Items.Count;
                List<VariableSectionOverviewItem> dbitems = _provider.GetDatabaseItems();
                // IDs present locally but with a different version or different data; they are
                // published as external updates after the load.
                List<Guid> unexpectedids = new List<Guid>();
                foreach (VariableSectionOverviewItem itm in dbitems)
                {
                    bool found = false;
                    int index = -1;
                    // The loop stops at the first entry whose ID, version and data all match;
                    // index keeps the last entry with the same ID even when the version differs.
                    for (i = 0; i < localcount && !found; i++)
                    {
                        if (Items[i].Overview.ID == itm.ID)
                        {
                            index = i;
                            // Data is compared only for equal versions; the local side comes from
                            // GetBackgroundData, which may itself fetch that version from the
                            // database.
                            if (Items[i].Overview.Version == itm.Version)
                            {
                                var itmdata = _provider.GetDatabaseItemData(itm.ID, itm.Version);
                                found = Items[i].GetBackgroundData(Items[i].Overview.Version).Equals(itmdata);
                            }
                        }
                    }
                    // Matching entry: the Database flag is added, committing only when nothing
                    // else was pending, as in the pruning loop.
                    if (found)
                    {
                        var hasmodel = Items[index].Model.CanCommit;
                        Items[index].Overview.Location |= ItemLocation.Database;
                        if (!hasmodel)
                        {
                            Items[index].Model.Commit();
                        }
                    }
                    else if (index != -1)
                    {
                        // Same ID but another version or content: the local copy stays as it is
                        // and the ID is reported.
                        unexpectedids.Add(itm.ID);
                    }
                    else
                    {
                        // A database item with no local counterpart: its data is fetched only in
                        // Complete mode, otherwise it is listed with its overview alone.
                        var itmdata = (ItemMode == DataContainerItemOptions.Complete) ? _provider.GetDatabaseItemData(itm.ID, itm.Version) : null;
                        AddToItemList(itm, itmdata);
                    }
                }

                // The conflicts are copied and the list cleared first, since TryAddOrMergeItem may
                // add to UnresolvedConflicts and changing a collection inside its own foreach
                // throws. Each proposal is merged again against the refreshed list; those that
                // still clash return as new conflicts with new IDs.
                List<ContainerConflict> conflicts = new List<ContainerConflict>();
                foreach (ContainerConflict c in UnresolvedConflicts)
                {
                    conflicts.Add(c);
                }
                UnresolvedConflicts.Clear();
                foreach (ContainerConflict c in conflicts)
                {
                    TryAddOrMergeItem(c.ProposedItem, c.ProposedItemData);
                }
                // Set before the IDs are published, so handlers reacting to
                // ExternalDatabaseUpdates already see the load as done.
                DatabaseLoaded = true;

                foreach (Guid id in unexpectedids)
                {
                    ExternalDatabaseUpdates.Add(id);
                }
            }
        }

        /// <summary>
        /// Wraps each program data record as an Existing item with the Program flag and merges it:
        /// an entry with the same ID is handled by TryMergeItem, otherwise the item is parked as a
        /// possible duplicate or appended.
        /// </summary>
        private void LoadProgramItems()
        {
            List<Data.VariableSectionItem> progitms = _provider.GetProgramItemDatas();
            foreach (Data.VariableSectionItem itmdata in progitms)
            {
                TryAddOrMergeItem(_provider.CreateItem(itmdata, ItemLocation.Program, ItemState.Existing), itmdata);
            }
            ProgramLoaded = true;
        }

        /// <summary>
        /// Same pass for project data with the Project flag; Load queues it after the program pass.
        /// </summary>
        private void LoadProjectItems()
        {
            List<Data.VariableSectionItem> progitms = _provider.GetProjectItemDatas();
            foreach (Data.VariableSectionItem itmdata in progitms)
            {
                TryAddOrMergeItem(_provider.CreateItem(itmdata, ItemLocation.Project, ItemState.Existing), itmdata);
            }
            ProjectLoaded = true;
        }

        /// <summary>
        /// Collects duplicate candidates by comparing critical content hashes; a match yields a
        /// candidate whose SharesContent says whether the full content matches too. Null new data
        /// yields nothing. With a history, each matching history entry adds its own candidate, so
        /// one list item can appear several times with different versions.
        /// </summary>
        private void InspectContent(Item listitem, VariableSectionOverviewItem newitm, Data.VariableSectionItem newitmdata, ref List<ContainerConflict.Candidate> candidates)
        {
            if (newitmdata != null)
            {
                if (listitem.Overview.History != null && listitem.Overview.History.Count > 0)
                {
                    foreach (VersionInformation vi in listitem.Overview.History)
                    {
                        if (vi.CriticalContentHashCode == newitmdata.GetCriticalContentHashCode())
                        {
                            candidates.Add(new ContainerConflict.Candidate(listitem, vi.ContentHashCode == newitmdata.GetContentHashCode(), vi.Version));
                        }
                    }
                }
                else
                {
                    // Without a history the first background version is compared; an item holding
                    // none loads its current version on demand.
                    DataVersion dv = listitem.BackgroundData.Count > 0 ? listitem.BackgroundData[0] : new DataVersion(listitem.Overview.Version, listitem.GetBackgroundData(listitem.Overview.Version));
                    // Null data, for example when the version could not be loaded, adds no
                    // candidate; full equality is checked here with HasEqualContent instead of a
                    // hash.
                    if (dv.Data != null && dv.Data.GetCriticalContentHashCode() == newitmdata.GetCriticalContentHashCode())
                    {
                        candidates.Add(new ContainerConflict.Candidate(listitem, dv.Data.HasEqualContent(newitmdata), dv.Version));
                    }
                }
            }
        }

        /// <summary>
        /// Appends a fresh Item without merging; data, when given, becomes its only background
        /// version. Edited is set for New items so unsaved additions are marked, without building
        /// an EditModel.
        /// </summary>
        private void AddToItemList(VariableSectionOverviewItem itm, Data.VariableSectionItem itmdata)
        {
            Item listitem = new Item(itm, _provider);
            if (itmdata != null) listitem.BackgroundData.Add(new DataVersion(itm.Version, itmdata));
            listitem.Overview.Edited = (listitem.Overview.State == ItemState.New);
            Items.Add(listitem);
        }

        /// <summary>
        /// Adds a database item by ID, always with its data regardless of ItemMode; an ID the
        /// database does not return adds nothing.
        /// </summary>
        private void AddToItemList(Guid ID)
        {
            var itm = _provider.GetDatabaseItem(ID);
            if (itm != null)
            {
                var listitem = new Item(itm, _provider);
                var itmdata = _provider.GetDatabaseItemData(itm.ID, itm.Version);
                listitem.BackgroundData.Add(new DataVersion(itm.Version, itmdata));
                listitem.Overview.Edited = (listitem.Overview.State == ItemState.New);
                Items.Add(listitem);
            }
        }

        /// <summary>
        /// Tries, in order, an ID merge with each listed entry, a content-based duplicate search,
        /// and plain appending. The first entry with the same ID ends the search even if the merge
        /// only raised a conflict, and a possible duplicate is parked as a conflict instead of
        /// being appended.
        /// </summary>
        private void TryAddOrMergeItem(VariableSectionOverviewItem itm, Data.VariableSectionItem itmdata)
        {
            bool merged = false;
            int itemcount = 0;
            while (!merged && itemcount < Items.Count)
            {
                merged = TryMergeItem(Items[itemcount++], itm, itmdata);
            }
            if (!merged)
            {
                merged = TryFindPossibleDuplicates(itm, itmdata);
            }
            if (!merged)
            {
                AddToItemList(itm, itmdata);
            }
        }

        /// <summary>
        /// Both sides carry histories: curversion counts the leading entries the two share,
        /// stopping at the first difference. Example: list [a,b] and new [a,b,c] give 2, so the new
        /// item is a later version; list [a,b] and new [a,x,c] give 1 and a DifferentHistory
        /// conflict.
        /// </summary>
        private void TryMergeItemBothWithHistory(Item listitem, VariableSectionOverviewItem newitm, Data.VariableSectionItem newitmdata)
        {
            ObservableCollection<VersionInformation> listitemhistory = listitem.Overview.History;
            ObservableCollection<VersionInformation> newitemhistory = newitm.History;

            int curversion = 0;
            int histcount = 0;
            int histmaxcount = System.Math.Min(listitemhistory.Count, newitemhistory.Count);

            // histcount is advanced inside the comparison; setting it to histmaxcount on a
            // difference ends the loop.
            while (histcount < histmaxcount)
            {
                if (listitemhistory[histcount].Equals(newitemhistory[histcount++]))
                {
                    ++curversion;
                }
                else
                {
                    histcount = histmaxcount;
                }
            }

            // New history is longer; when the list item's whole history is a prefix of it, the
            // list item is moved forward to the new version.
            if (listitemhistory.Count < newitemhistory.Count)
            {
                if (curversion == listitemhistory.Count)
                {
                    // The overview takes the new version, the data is cached, becomes the current
                    // and committed state, and is written to the program and project copies named
                    // by the merged location. Reading Model builds the EditModel if needed.
                    listitem.Overview.Update(newitm);
                    listitem.Overview.Location |= newitm.Location;
                    if (listitem.GetBackgroundData(newitm.Version) == null)
                    {
                        listitem.BackgroundData.Add(new DataVersion(newitm.Version, newitmdata));
                    }
                    listitem.Model.ReplaceCurrentData(newitmdata, listitem.Overview.Location);
                    listitem.Model.Commit();
                    ExecuteLocalSave(listitem);
                    listitem.Model.IsEnabled = true;
                }
                else
                {
                    //inform the container that the item its merging into has diverged histories;
                    List<ContainerConflict.Candidate> cand = new List<ContainerConflict.Candidate>();
                    // The candidate points at the list item's latest history version;
                    // SharesContent is false since the histories differ.
                    cand.Add(new ContainerConflict.Candidate(listitem, false, listitemhistory[listitemhistory.Count - 1].Version));
                    AddConflict(ConflictType.DifferentHistory, newitm, newitmdata, cand);
                }
                return;
            }
            else if (listitemhistory.Count == newitemhistory.Count)
            {
                // Identical histories: only the location flags and the cached data of this version
                // are merged; the current edit state is left alone.
                if (curversion == listitemhistory.Count)
                {
                    listitem.Overview.Location |= newitm.Location;
                    int bgcount = 0;
                    bool inserted = false;
                    // Keeps BackgroundData in version order: stops when the version is already
                    // cached, otherwise inserts before the first higher version. Example: cached
                    // [1,3] and new version 2 give [1,2,3]; bgcount was already advanced, so
                    // bgcount - 1 is the position of the higher entry.
                    while (!inserted && bgcount < listitem.BackgroundData.Count)
                    {
                        DataVersion itm = listitem.BackgroundData[bgcount++];
                        if (itm.Version == newitm.Version)
                        {
                            inserted = true;
                        }
                        else if (itm.Version > newitm.Version)
                        {
                            listitem.BackgroundData.Insert(bgcount - 1, new DataVersion(newitm.Version, newitmdata));
                            inserted = true;
                        }
                    }

                    // Reached only when every cached version is lower. GetBackgroundData then asks
                    // the database; if it finds the version it caches the database copy itself,
                    // and only when it finds nothing is the new data appended.
                    if (!inserted && listitem.GetBackgroundData(newitm.Version) == null)
                    {
                        listitem.BackgroundData.Add(new DataVersion(newitm.Version, newitmdata));
                    }
                    return;
                }
                else
                {
                    List<ContainerConflict.Candidate> cand = new List<ContainerConflict.Candidate>();
                    cand.Add(new ContainerConflict.Candidate(listitem, false, listitemhistory[listitemhistory.Count - 1].Version));
                    AddConflict(ConflictType.DifferentHistory, newitm, newitmdata, cand);
                }
            }
            else
            {
                // New history is shorter: when it is a prefix of the list item's history, the new
                // item is an older version and only its location and data are merged.
                if (curversion == newitemhistory.Count)
                {
                    listitem.Overview.Location |= newitm.Location;
                    int bgcount = 0;
                    bool inserted = false;
                    while (!inserted && bgcount < listitem.BackgroundData.Count)
                    {
                        DataVersion itm = listitem.BackgroundData[bgcount++];
                        if (itm.Version == newitm.Version)
                        {
                            inserted = true;
                        }
                        else if (itm.Version > newitm.Version)
                        {
                            listitem.BackgroundData.Insert(bgcount - 1, new DataVersion(newitm.Version, newitmdata));
                            inserted = true;
                        }
                    }
                    if (!inserted && listitem.GetBackgroundData(newitm.Version) == null)
                    {
                        listitem.BackgroundData.Add(new DataVersion(newitm.Version, newitmdata));
                    }
                    return;
                }
                else
                {
                    List<ContainerConflict.Candidate> cand = new List<ContainerConflict.Candidate>();
                    cand.Add(new ContainerConflict.Candidate(listitem, false, listitemhistory[listitemhistory.Count - 1].Version));
                    AddConflict(ConflictType.DifferentHistory, newitm, newitmdata, cand);
                    return;
                }
            }
        }

        /// <summary>
        /// List item has a history, new item has none. A VersionInformation is built from the new
        /// data's hashes; if it equals any history entry, the two are the same version and only
        /// location and cached data are merged.
        /// </summary>
        private void TryMergeItemListItemWithHistory(Item listitem, VariableSectionOverviewItem newitm, Data.VariableSectionItem newitmdata)
        {
            VersionInformation v = new VersionInformation(newitm.Version, newitm.LastSaved, newitmdata.GetStaticHashCode(), newitmdata.GetContentHashCode(), newitmdata.GetCriticalContentHashCode());

            bool veq = false;
            int vi = 0;
            while (!veq && vi < listitem.Overview.History.Count)
            {
                VersionInformation cmp = listitem.Overview.History[vi++];
                veq = cmp.Equals(v);
            }
            if (veq)
            {
                listitem.Overview.Location |= newitm.Location;
                // With a model, the merged location goes into both current and saved state, so
                // CanCommit does not count it as an unsaved change.
                if (listitem.HasModel)
                {
                    listitem.Model.CurrentState.Location = listitem.Overview.Location;
                    listitem.Model.SavedState.Location |= newitm.Location;
                }
                int bgcount = 0;
                bool inserted = false;
                while (!inserted && bgcount < listitem.BackgroundData.Count)
                {
                    DataVersion itm = listitem.BackgroundData[bgcount++];
                    if (itm.Version == newitm.Version)
                    {
                        inserted = true;
                    }
                    else if (itm.Version > newitm.Version)
                    {
                        listitem.BackgroundData.Insert(bgcount - 1, new DataVersion(newitm.Version, newitmdata));
                        inserted = true;
                    }
                }
                if (!inserted && listitem.GetBackgroundData(newitm.Version) == null)
                {
                    listitem.BackgroundData.Add(new DataVersion(newitm.Version, newitmdata));
                }
                return;
            }
            else if (newitm.Version > 0 && newitm.Version <= listitem.Overview.History.Count)
            {
                // History entry k-1 is taken as version k, so the history is expected in version
                // order starting at 1. Example: version 3 is checked against History[2].
                VersionInformation vref = listitem.Overview.History[newitm.Version - 1];
                if (vref.ContentHashCode == newitmdata.GetContentHashCode())
                {
                    // The cached or database copy of that version confirms the equal hash: equal
                    // content only merges the location, differing content is a ContentClash. When
                    // no copy of that version can be obtained, the method ends without merging or
                    // a conflict.
                    var bdversion = listitem.GetBackgroundData(newitm.Version);
                    if (bdversion != null)
                    {
                        if (bdversion.HasEqualContent(newitmdata))
                        {
                            listitem.Overview.Location |= newitm.Location;
                            return;
                        }
                        else
                        {
                            List<ContainerConflict.Candidate> cand = new List<ContainerConflict.Candidate>();
                            cand.Add(new ContainerConflict.Candidate(listitem, false, newitm.Version));
                            AddConflict(ConflictType.ContentClash, newitm, newitmdata, cand);
                            return;
                        }
                    }
                }
                else
                {
                    // Different content under an existing version number is a ContentClash.
                    List<ContainerConflict.Candidate> cand = new List<ContainerConflict.Candidate>();
                    cand.Add(new ContainerConflict.Candidate(listitem, false, newitm.Version));
                    AddConflict(ConflictType.ContentClash, newitm, newitmdata, cand);
                    return;
                }
            }
            else
            {
                // Version 0 or beyond the history: any history entry with the same content hash is
                // searched. A hash match is confirmed by the stored data when it can be loaded and
                // accepted on the hash alone when it cannot; a confirmed mismatch moves on to the
                // next entry.
                veq = false;
                vi = 0;
                bool hint = false;
                while (!veq && vi < listitem.Overview.History.Count)
                {
                    VersionInformation cmp = listitem.Overview.History[vi++];
                    veq = cmp.ContentHashCode == newitmdata.GetContentHashCode();
                    if (veq)
                    {
                        var bdversion = listitem.GetBackgroundData(cmp.Version);
                        if (bdversion != null) veq = bdversion.HasEqualContent(newitmdata);
                        else hint = true;
                    }
                }
                if (veq)
                {
                    listitem.Overview.Location |= newitm.Location;
                    return;
                }
                else
                {
                    // No history entry matched, so the new item is parked as a ContentClash.
                    if (!hint)
                    {
                        List<ContainerConflict.Candidate> cand = new List<ContainerConflict.Candidate>();
                        cand.Add(new ContainerConflict.Candidate(listitem, false, newitm.Version));
                        AddConflict(ConflictType.ContentClash, newitm, newitmdata, cand);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// List item has no history, new item has one. The list item must already have an
        /// EditModel, and reading BackgroundData[0] needs at least one cached version; its current
        /// edit data must equal the new data, otherwise a ContentClash is raised.
        /// </summary>
        private void TryMergeItemNewItemWithHistory(Item listitem, VariableSectionOverviewItem newitm, Data.VariableSectionItem newitmdata)
        {
            var bd = listitem.BackgroundData[0].Data;

            if (!listitem.HasModel) throw new ArgumentException("Model is not in an edit state");
            EditModel.DataProvider cmp = listitem.Model.CurrentState.Data;
            if (!cmp.Item.HasEqualContent(newitmdata))
            {
                List<ContainerConflict.Candidate> cand = new List<ContainerConflict.Candidate>();
                cand.Add(new ContainerConflict.Candidate(listitem, false, newitm.Version));
                AddConflict(ConflictType.ContentClash, newitm, newitmdata, cand);
                return;
            }
            // Equal content: the overview takes the new item's data and ORs in the location of its
            // own current edit state, the first cached version is replaced and labelled version 1
            // whatever newitm.Version is, and the data is committed and saved locally.
            listitem.Overview.Update(newitm);
            listitem.Overview.Location |= cmp.Location;
            listitem.BackgroundData[0] = new DataVersion(1, newitmdata);
            listitem.Model.ReplaceCurrentData(newitmdata, listitem.Overview.Location);
            listitem.Model.Commit();
            ExecuteLocalSave(listitem);
            listitem.Model.IsEnabled = true;
        }

        /// <summary>
        /// Neither side has a history: the first cached version of the list item decides. Equal
        /// content updates the overview and merges locations; different content is a ContentClash.
        /// The list item must hold at least one cached version.
        /// </summary>
        private void TryMergeItemWithoutHistory(VariableSectionDataContainer.Item listitem, VariableSectionOverviewItem newitm, Data.VariableSectionItem newitmdata)
        {
            if (listitem.BackgroundData[0].Data.HasEqualContent(newitmdata))
            {
                listitem.Overview.Update(newitm);
                listitem.Overview.Location |= newitm.Location;
            }
            else
            {
                List<ContainerConflict.Candidate> cand = new List<ContainerConflict.Candidate>();
                cand.Add(new ContainerConflict.Candidate(listitem, false, newitm.Version));
                AddConflict(ConflictType.ContentClash, newitm, newitmdata, cand);
            }
        }

        /// <summary>
        /// Returns true for any ID match, whatever the merge did, so TryAddOrMergeItem appends no
        /// second entry with that ID; the branch is chosen by which sides have a non-empty history.
        /// </summary>
        private bool TryMergeItem(Item listitem, VariableSectionOverviewItem newitm, Data.VariableSectionItem newitmdata)
        {
            bool found = false;
            //first try an ID check
            if (listitem.Overview.ID == newitm.ID)
            {
                bool listitemHasHistory = (listitem.Overview.History != null && listitem.Overview.History.Count > 0);
                bool newitemhashistory = (newitm.History != null && newitm.History.Count > 0);
                if (listitemHasHistory && newitemhashistory)
                {
                    TryMergeItemBothWithHistory(listitem, newitm, newitmdata);
                }
                else if (listitemHasHistory)
                {
                    TryMergeItemListItemWithHistory(listitem, newitm, newitmdata);
                }
                else if (newitemhashistory)
                {
                    //All other Items are new
                    TryMergeItemNewItemWithHistory(listitem, newitm, newitmdata);
                }
                else
                {
                    TryMergeItemWithoutHistory(listitem, newitm, newitmdata);
                }
                found = true;
            }
            return found;
        }

        /// <summary>
        /// Gathers content candidates from every listed item, prunes them, and raises one
        /// PossibleDuplicate conflict when any remain; the returned flag keeps the caller from
        /// appending the item.
        /// </summary>
        private bool TryFindPossibleDuplicates(VariableSectionOverviewItem newitm, Data.VariableSectionItem newitmdata)
        {
            List<ContainerConflict.Candidate> candidates = new List<ContainerConflict.Candidate>();
            foreach (Item listitem in Items)
            {
                InspectContent(listitem, newitm, newitmdata, ref candidates);
            }
            // Walks from the end and drops a candidate when any earlier one beats it. Example: [A
            // shares v2, B not v5, C shares v3]: C stays (B lacks content, A has a lower version),
            // B falls to A, A stays, leaving [A, C]. A later better candidate never removes an
            // earlier one.
            for (int i = candidates.Count - 1; i >= 0; i--)
            {
                var candidateb = candidates[i];
                bool better = false;
                for (int j = i - 1; !better && j >= 0; j--)
                {
                    better = candidates[j].IsBetterThan(candidateb);
                }
                if (better)
                {
                    //remove inner candidate with lower version level if there is a better candidate
                    candidates.RemoveAt(i);
                }
            }
            if (candidates.Count > 0)
            {
                AddConflict(ConflictType.PossibleDuplicate, newitm, newitmdata, candidates);
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Writes one item's current data to the database unless pending external updates block it.
        /// The write is skipped when the database copy has the same static hash and compares equal.
        /// Afterwards the database is polled until the item's LastSaved differs from the value
        /// known before, then the entry is refreshed from the database.
        /// </summary>
        private void SaveOnDatabase(Item itm)
        {
            if (ExternalDatabaseUpdates.Count == 0)
            {
                try
                {
                    bool execsave = true;
                    // The database copy is null for an item not stored there yet; then the write
                    // always happens.
                    var dbitem = _provider.GetDatabaseItemData(itm.Overview.ID);
                    if (dbitem != null && itm.Model.CurrentState.Item.Data.GetStaticHashCode() == dbitem.GetStaticHashCode())
                    {
                        execsave = !itm.Model.CurrentState.Item.Data.Equals(dbitem);
                    }
                    if (execsave)
                    {
                        // The reference timestamp is the database's own LastSaved when a copy
                        // exists, otherwise the overview's.
                        DateTime lastknwonsave = itm.Overview.LastSaved;
                        if (dbitem != null)
                        {
                            lastknwonsave = dbitem.LastSaved;
                        }
                        _provider.SaveItemDataInDatabase(itm.Model.CurrentState.Data.Item);
                        // The state becomes Existing as soon as the write call returns, before the
                        // poll confirms it.
                        itm.Overview.State = ItemState.Existing;
                        DateTime first = DateTime.Now;
                        bool savecheck = true;
                        // Exceptions while polling retry the read within the 15 second limit.
                        while (savecheck)
                        {
                            try
                            {
                                dbitem = _provider.GetDatabaseItemData(itm.Overview.ID, out DatabaseResult dbr);
                                TimeSpan lapsed = DateTime.Now.Subtract(first);
                                // The poll ends after ContainerConstants.DatabaseResponseTime
                                // seconds whether or not a change was seen; a null read keeps
                                // polling.
                                if (lapsed.TotalSeconds > ContainerConstants.DatabaseResponseTime)
                                {
                                    savecheck = false;
                                }
                                else if (dbitem != null)
                                {
                                    savecheck = (dbitem.LastSaved == lastknwonsave);
                                }
                            }
                            catch (Exception)
                            {
                                savecheck = DateTime.Now.Subtract(first).TotalSeconds <= ContainerConstants.DatabaseResponseTime;
                            }
                        }
                        // The forced refresh runs even after a timeout and replaces the list entry
                        // with what the database now returns.
                        UpdateDatabaseItem(itm.Overview.ID, true);
                    }
                }
                catch (Exception e)
                {
                    // Any failure in the check, write or refresh lands as a Save error on the
                    // item; nothing is rethrown.
                    itm.Model.Errors.Add(new Error() { Description = e.Message, Group = ErrorGroup.Save });
                }
            }
            else
            {
                // Refused while external updates are pending: ErrorReceived is raised and the item
                // gets the same message as a Save error.
                _ErrorReceived(this, new ErrorEventArgs(Services.ErrorType.Database, "The local database is not synced with the central database. Refresh your database before saving.", null));
                itm.Model.Errors.Add(new Error() { Description = "The local database is not synced with the central database. Refresh your database before saving.", Group = ErrorGroup.Save });
            }
        }

        /// <summary>
        /// Batch variant: items whose database copy already equals their data are left out, the
        /// rest go in one SaveItemDataInDatabase call, and each written item is confirmed or
        /// flagged on its own.
        /// </summary>
        private void SaveOnDatabase(List<Item> itm)
        {
            if (ExternalDatabaseUpdates.Count == 0)
            {
                try
                {
                    // items, itmdata and lastknownsaves are filled together, so index i refers to
                    // the same item in all three.
                    List<Item> items = new List<Item>();
                    List<Data.VariableSectionItem> itmdata = new List<Data.VariableSectionItem>();
                    List<DateTime> lastknownsaves = new List<DateTime>();
                    foreach (Item i in itm)
                    {
                        bool execsave = true;
                        var dbitmdata = _provider.GetDatabaseItemData(i.Overview.ID);
                        if (dbitmdata != null && i.Model.CurrentState.Item.Data.GetStaticHashCode() == dbitmdata.GetStaticHashCode())
                        {
                            execsave = !i.Model.CurrentState.Item.Data.Equals(dbitmdata);
                        }
                        if (execsave)
                        {
                            items.Add(i);
                            itmdata.Add(i.Model.CurrentState.Data.Item);
                            DateTime lastknwonsave = i.Overview.LastSaved;
                            if (dbitmdata != null) lastknwonsave = dbitmdata.LastSaved;
                            lastknownsaves.Add(lastknwonsave);
                        }
                    }
                    if (items.Count > 0)
                    {
                        _provider.SaveItemDataInDatabase(itmdata);
                        foreach (Item i in items)
                        {
                            i.Overview.State = ItemState.Existing;
                        }
                        DateTime first = DateTime.Now;
                        bool savecheck = true;
                        // found[i] stays true once item i has shown a LastSaved later than its
                        // reference; unlike the single save, this needs a later timestamp, not
                        // just a different one.
                        bool[] found = new bool[items.Count];
                        while (savecheck)
                        {
                            try
                            {
                                for (int i = 0; i < items.Count; i++)
                                {
                                    Data.VariableSectionItem dbitmdata = _provider.GetDatabaseItemData(items[i].Overview.ID, out DatabaseResult dbr);
                                    found[i] = found[i] || ((dbitmdata != null) ? (dbitmdata.LastSaved > lastknownsaves[i]) : false);
                                }
                                DateTime sec = DateTime.Now;
                                TimeSpan lapsed = sec.Subtract(first);
                                // The time limit grows with the batch but is capped:
                                // Min(DatabaseResponseTime × count, DatabaseMaxmimumResponseTime).
                                // Example: 4 items allow four single-item limits unless the cap is
                                // smaller.
                                if (lapsed.TotalSeconds > System.Math.Min(ContainerConstants.DatabaseResponseTime * items.Count, ContainerConstants.DatabaseMaxmimumResponseTime))
                                {
                                    savecheck = false;
                                }
                                else
                                {
                                    savecheck = false;
                                    // Sets savecheck at the first unconfirmed item, so polling
                                    // goes on while any item is unconfirmed. Example: found
                                    // [true,false] leaves savecheck true; [true,true] leaves it
                                    // false.
                                    for (int fc = 0; !savecheck && fc < found.Length; savecheck = !found[fc], fc++) ;
                                }
                            }
                            catch (Exception)
                            {
                                savecheck = DateTime.Now.Subtract(first).TotalSeconds <= System.Math.Min(ContainerConstants.DatabaseResponseTime * items.Count, ContainerConstants.DatabaseMaxmimumResponseTime);
                            }
                        }

                        // Only confirmed items are refreshed from the database; the others keep
                        // their entry and get a timeout error.
                        for (int i = 0; i < items.Count; ++i)
                        {
                            if (found[i])
                            {
                                UpdateDatabaseItem(items[i].Overview.ID, true);
                            }
                            else
                            {
                                items[i].Model.Errors.Add(new Error() { Description = "Server response timeout", Group = ErrorGroup.Save });
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    // A failed read or write puts its message on every item of the batch, as the single save does for its item.
                    foreach (Item i in itm)
                    {
                        i.Model.Errors.Add(new Error() { Description = e.Message, Group = ErrorGroup.Save });
                    }
                }
            }
            else
            {
                _ErrorReceived(this, new ErrorEventArgs(Services.ErrorType.Database, "The local database is not synced with the central database. Refresh your database before saving.", null));
                foreach (Item i in itm)
                {
                    i.Model.Errors.Add(new Error() { Description = "The local database is not synced with the central database. Refresh your database before saving.", Group = ErrorGroup.Save });
                }
            }

        }

        /// <summary>
        /// Removes the item's current data from the database unless external updates are pending. A
        /// failure becomes a Save error and the model is re-enabled either way; the refused path
        /// leaves IsEnabled to the caller.
        /// </summary>
        private void DeleteOnDatabase(Item itm)
        {
            if (ExternalDatabaseUpdates.Count == 0)
            {
                try
                {
                    _provider.DeleteItemDataInDatabase(itm.Model.CurrentState.Data.Item);
                }
                catch (Exception e)
                {
                    itm.Model.Errors.Add(new Error() { Description = e.Message, Group = ErrorGroup.Save });
                }
                finally
                {
                    itm.Model.IsEnabled = true;
                }
            }
            else
            {
                _ErrorReceived(this, new ErrorEventArgs(Services.ErrorType.Database, "The local database is not synced with the central database. Refresh your database first.", null));
                itm.Model.Errors.Add(new Error() { Description = "The local database is not synced with the central database. Refresh your database first.", Group = ErrorGroup.Save });
            }
        }

        /// <summary>
        /// Writes the item's data to each local store named by its location: program, project, both
        /// or neither. The data is the current edit state when a model exists, otherwise the last
        /// entry of BackgroundData. A failure is stored on Model, which builds the EditModel if
        /// needed.
        /// </summary>
        private void ExecuteLocalSave(Item itm)
        {
            try
            {
                var itmdt = itm.HasModel ? itm.Model.CurrentState.Data.Item : itm.BackgroundData[itm.BackgroundData.Count - 1].Data;
                if (ContainsLocation(itm.Overview.Location, ItemLocation.Program))
                {
                    // The state is set to Existing before each write, so it is Existing even when
                    // that write then fails.
                    itm.Overview.State = ItemState.Existing;
                    _provider.SaveItemDataInProgram(itmdt);
                }
                if (ContainsLocation(itm.Overview.Location, ItemLocation.Project))
                {
                    itm.Overview.State = ItemState.Existing;
                    _provider.SaveItemDataInProject(itmdt);
                }
            }
            catch (Exception e)
            {
                itm.Model.Errors.Add(new Error() { Description = e.Message, Group = ErrorGroup.Save });
            }
        }
        /// <summary>
        /// The database pass is queued first, so program and project items merge against the
        /// database entries. Repeated calls rerun the program and project passes, while the
        /// database pass returns early until Clear resets DatabaseLoaded.
        /// </summary>
        public void Load()
        {
            _requestqueue.Enqueue(LoadDatabaseItems);
            _requestqueue.Enqueue(LoadProgramItems);
            _requestqueue.Enqueue(LoadProjectItems);
        }

        /// <summary>
        /// Creates blank data through the provider and queues it as a New, Unused item without
        /// waiting.
        /// </summary>
        public void AddItem()
        {
            AddItem(_provider.CreateNewData(), false, ItemLocation.Unused);
        }

        public void AddItem(object data, ItemLocation loc = ItemLocation.Unused)
        {
            // Exact type check: a subclass of Data.VariableSectionItem is rejected, and null data
            // throws from GetType.
            if (data.GetType() == typeof(Data.VariableSectionItem))
            {
                AddItem((Data.VariableSectionItem)data, false, loc);
            }
            else
            {
                throw new ArgumentException("Not correct type");
            }
        }

        /// <summary>
        /// wait chooses WaitFor over Enqueue. CreateItem runs inside the queued work, and the item
        /// is always created as New, passing through the same ID and duplicate checks as loaded
        /// items.
        /// </summary>
        public void AddItem(Data.VariableSectionItem data, bool wait = false, ItemLocation loc = ItemLocation.Unused)
        {
            if (wait)
            {
                _requestqueue.WaitFor(() => { TryAddOrMergeItem(_provider.CreateItem(data, loc, ItemState.New), data); });
            }
            else
            {
                _requestqueue.Enqueue(() => { TryAddOrMergeItem(_provider.CreateItem(data, loc, ItemState.New), data); });
            }
        }

        /// <summary>
        /// Applies the database state of the item at index. It applies when forced or when the
        /// database content equals the item's current edit data; otherwise the ID is recorded once
        /// as an external update. index must be valid for Items when the work runs.
        /// </summary>
        private void PerformDatabaseItemUpdate(int index, Guid id, bool force)
        {
            bool externalref = false;
            int extC = 0;
            // externalref: whether the ID is already listed as a pending external update.
            while (!externalref && extC < ExternalDatabaseUpdates.Count)
            {
                externalref = ExternalDatabaseUpdates[extC++] == id;
            }
            var itmdata = _provider.GetDatabaseItemData(id);
            if (force || itmdata.HasEqualContent(Items[index].Model.CurrentState.Item.Data))
            {
                if (externalref) ExternalDatabaseUpdates.Remove(id);
                // Deleted in the database: an Unused entry goes away; an entry located only in the
                // database goes away when it was a listed external update and is otherwise
                // recorded as one; any other entry just loses its Database flag.
                if (itmdata.Definition.Status == GalreTia.GARNONIX.General.DatabaseStatus.Deleted)
                {
                    if (Items[index].Overview.Location == ItemLocation.Unused)
                    {
                        Items.RemoveAt(index);
                    }
                    else if (Items[index].Overview.Location == ItemLocation.Database)
                    {
                        if (externalref) Items.RemoveAt(index);
                        else ExternalDatabaseUpdates.Add(Items[index].Overview.ID);
                    }
                    else
                    {
                        // As in LoadDatabaseItems, Commit runs only when nothing was pending, so
                        // the dropped flag does not show as an edit.
                        var hasmodel = Items[index].Model.CanCommit;
                        Items[index].Overview.Location &= ~ItemLocation.Database;
                        if (!hasmodel) Items[index].Model.Commit();
                    }
                }
                else
                {
                    // Not deleted: a fresh overview with the database history and the local flags
                    // plus Database replaces the entry. The new Item has no EditModel yet, so the
                    // old model's edits, undo history and errors are dropped.
                    var databaseHistory = _provider.GetDatabaseItemHistory(id);
                    ItemLocation orgItmLoc = Items[index].Overview.Location & ~ItemLocation.Database;
                    var itmov = _provider.CreateItem(itmdata, orgItmLoc | ItemLocation.Database, ItemState.Existing);
                    foreach (VersionInformation versInfo in databaseHistory)
                    {
                        itmov.History.Add(versInfo);
                    }

                    var itm = new Item(itmov, _provider);
                    itm.BackgroundData.Add(new DataVersion(itmov.Version, itmdata));
                    Items[index] = itm;
                }
            }
            else
            {
                if (!externalref)
                {
                    ExternalDatabaseUpdates.Add(id);
                }
            }
        }

        /// <summary>
        /// Finds the first entry with the ID. A forced update runs through WaitFor with the index
        /// found now; an unforced one is queued. An ID with no entry is added from the database.
        /// </summary>
        private void UpdateDatabaseItem(Guid id, bool force = false)
        {
            int i = 0;
            int index = -1;
            while (i < Items.Count && index == -1)
            {
                if (Items[i].Overview.ID == id)
                {
                    index = i;
                }
                ++i;
            }
            if (index != -1)
            {
                if (force)
                {
                    _requestqueue.WaitFor(() => { PerformDatabaseItemUpdate(index, id, force); });
                }
                else
                {
                    _requestqueue.Enqueue(() =>
                    {
                        // The index is looked up again, as Items may have changed since queuing.
                        int current = Items.IndexOf(Items.FirstOrDefault(x => x.Overview.ID == id));
                        if (current != -1)
                        {
                            PerformDatabaseItemUpdate(current, id, force);
                        }
                    });
                }
            }
            else
            {
                _requestqueue.WaitFor(() => { AddToItemList(id); });
            }
        }

        /// <summary>
        /// Only a Guid is acted on; any other value is ignored. The update is unforced, so a
        /// locally changed item is recorded as an external update rather than overwritten.
        /// </summary>
        public void UpdateItem(object data)
        {
            if (data is Guid)
            {
                UpdateDatabaseItem((Guid)data);
            }
        }

        /// <summary>
        /// Queues one pass over the given IDs: known IDs get an unforced update, unknown ones are
        /// added from the database, non-Guid entries are skipped.
        /// </summary>
        public void UpdateItems(List<object> data)
        {
            _requestqueue.Enqueue(() =>
            {
                // Remembers that UpdatesComplete was lowered by this batch, so only this batch
                // raises it again.
                bool disconnectwarngin = false;
                if (ExternalDatabaseUpdates.Count > 0)
                {
                    UpdatesComplete = false;
                    disconnectwarngin = true;
                }
                try
                {
                    foreach (object itm in data)
                    {
                        if (itm is Guid)
                        {
                            int i = 0;
                            int index = -1;
                            while (i < Items.Count && index == -1)
                            {
                                if (Items[i].Overview.ID == (Guid)itm)
                                {
                                    index = i;
                                }
                                ++i;
                            }
                            if (index != -1)
                            {
                                PerformDatabaseItemUpdate(index, (Guid)itm, false);
                            }
                            else
                            {
                                AddToItemList((Guid)itm);
                            }
                        }
                    }
                }
                finally
                {
                    if (disconnectwarngin) UpdatesComplete = true;
                }
            });
        }

        /// <summary>
        /// Forces every pending external update in turn, overwriting local edits with database
        /// data. Each pass takes the first ID, forces its refresh, then removes one listing of that
        /// ID if it is still there, for example when the ID had no entry and was only added from
        /// the database.
        /// </summary>
        public void AcceptExternalUpdates()
        {
            _requestqueue.WaitFor(() =>
            {
                while (ExternalDatabaseUpdates.Count > 0)
                {
                    var guid = ExternalDatabaseUpdates[0];
                    UpdateDatabaseItem(guid, true);
                    int i = 0;
                    bool found = false;
                    while (i < ExternalDatabaseUpdates.Count && !found)
                    {
                        if (ExternalDatabaseUpdates[i] == guid)
                        {
                            found = true;
                            ExternalDatabaseUpdates.RemoveAt(i);
                        }
                        ++i;
                    }
                }
            });
        }

        /// <summary>
        /// Discards unsaved work in place: New items are removed unless their location is exactly
        /// Project, and other modelled items get their saved data or saved location back. It walks
        /// backwards so removals do not shift unvisited entries; items without a model are
        /// untouched, and nothing is queued.
        /// </summary>
        public void ResetAllItemsToLastSaved()
        {
            for (int i = Items.Count - 1; i > -1; i--)
            {
                Item itm = Items[i];
                if (itm.Overview.State == ItemState.New && itm.Overview.Location != ItemLocation.Project)
                {
                    Items.RemoveAt(i);
                }
                else if (itm.HasModel)
                {
                    // Also removes items without a saved snapshot, again keeping those located
                    // only in Project.
                    if (itm.Model.SavedState == null || itm.Overview.State == ItemState.New)
                    {
                        if (itm.Overview.Location != ItemLocation.Project)
                        {
                            Items.RemoveAt(i);
                            continue;
                        }
                    }

                    if (itm.Model.SavedState != null)
                    {
                        // Edited items get their saved data and location back; unedited ones only
                        // have a changed location reverted.
                        if (itm.Overview.Edited)
                        {
                            itm.Model.ReplaceCurrentData(itm.Model.SavedState.Item, itm.Model.SavedState.Location);
                        }
                        else if (itm.Model.SavedState.Location != itm.Model.CurrentState.Location)
                        {
                            itm.Model.CurrentState.Location = itm.Model.SavedState.Location;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Queued; empties the list and allows a new database load. Conflicts, pending external
        /// updates and the ProgramLoaded and ProjectLoaded flags are kept.
        /// </summary>
        public void Clear()
        {
            _requestqueue.Enqueue(() =>
            {
                Items.Clear();
                DatabaseLoaded = false;
            });
        }

        /// <summary>
        /// Routes each writable item with pending changes: database write when its current location
        /// has Database, database delete when only the saved location had it, local save otherwise.
        /// Items being deleted are removed from Items first but still follow their route.
        /// </summary>
        public void SaveItems(List<Item> value)
        {
            List<Item> todblist = new List<Item>();
            List<Item> fromdblist = new List<Item>();
            List<Item> todelete = new List<Item>();
            List<Item> tolocal = new List<Item>();

            foreach (Item itm in value)
            {
                // Read-only items and items with nothing to commit are skipped; CanCommit builds
                // the EditModel when missing. Items being saved are disabled and lose earlier Save
                // errors.
                if (!itm.Overview.ReadOnly && itm.Model.CanCommit)
                {
                    itm.Model.IsEnabled = false;
                    itm.Model.ClearErrors(ErrorGroup.Save);
                    if (itm.Model.CurrentState.Location == ItemLocation.Unused || itm.Overview.State == ItemState.Deleted)
                    {
                        todelete.Add(itm);
                    }
                    if (ContainsLocation(itm.Model.CurrentState.Location, ItemLocation.Database))
                    {
                        todblist.Add(itm);
                    }
                    else if (itm.Model.SavedState != null && ContainsLocation(itm.Model.SavedState.Location, ItemLocation.Database))
                    {
                        fromdblist.Add(itm);
                    }
                    else
                    {
                        tolocal.Add(itm);
                    }
                }
            }
            foreach (Item itm in todelete)
            {
                Items.Remove(itm);
            }

            // One batched database write; each of these items is then saved locally and
            // re-enabled.
            SaveOnDatabase(todblist);
            foreach (Item itm in todblist)
            {
                ExecuteLocalSave(itm);
                itm.Model.IsEnabled = true;
            }

            // Items leaving the database are deleted there, then saved to their remaining local
            // stores.
            foreach (Item itm in fromdblist)
            {
                DeleteOnDatabase(itm);
                ExecuteLocalSave(itm);
                itm.Model.IsEnabled = true;
            }

            foreach (Item itm in tolocal)
            {
                ExecuteLocalSave(itm);
                itm.Model.IsEnabled = true;
            }

            // Commits every item in value that is still in use and has no save error, including
            // ones that had nothing to commit.
            foreach (Item itm in value)
            {
                if (itm.Model.CurrentState.Location != ItemLocation.Unused && itm.Model.Errors.Count == 0)
                {
                    itm.Model.Commit();
                }
            }
        }

        /// <summary>
        /// Single-item form of SaveItems with the same routing; the local save runs on every route.
        /// The final commit sits outside the first check and does nothing when CanCommit is false.
        /// </summary>
        public void SaveItem(Item itm)
        {
            if (!itm.Overview.ReadOnly && itm.Model.CanCommit)
            {
                itm.Model.IsEnabled = false;
                itm.Model.ClearErrors(ErrorGroup.Save);
                if (itm.Model.CurrentState.Location == ItemLocation.Unused || itm.Overview.State == ItemState.Deleted)
                {
                    Items.Remove(itm);
                }
                if (ContainsLocation(itm.Model.CurrentState.Location, ItemLocation.Database))
                {
                    SaveOnDatabase(itm);
                }
                else if (itm.Model.SavedState != null && ContainsLocation(itm.Model.SavedState.Location, ItemLocation.Database))
                {
                    DeleteOnDatabase(itm);
                }

                ExecuteLocalSave(itm);
                itm.Model.IsEnabled = true;
            }
            if (itm.Model.CurrentState.Location != ItemLocation.Unused && itm.Model.Errors.Count == 0)
            {
                itm.Model.Commit();
            }
        }

        /// <summary>
        /// Marks the item Unused and Deleted, then saves: SaveItem removes it from Items, deletes
        /// it from the database when its saved location had Database, and skips the final commit.
        /// </summary>
        public void DeleteItem(Item itm)
        {
            itm.Model.CurrentState.Location = itm.Overview.Location = ItemLocation.Unused;
            itm.Overview.State = ItemState.Deleted;
            SaveItem(itm);
        }

        /// <summary>
        /// Batch form of DeleteItem, routed through SaveItems.
        /// </summary>
        public void DeleteItems(List<Item> itm)
        {
            foreach (Item i in itm)
            {
                i.Model.CurrentState.Location = i.Overview.Location = ItemLocation.Unused;
                i.Overview.State = ItemState.Deleted;
            }
            SaveItems(itm);
        }

        /// <summary>
        /// Clones the data, gives the clone a new ID, version 0 and "(Copy)" after its default
        /// name, and queues it as a New, Unused item; the source data is left unchanged.
        /// </summary>
        public void DuplicateItem(Data.VariableSectionItem itm)
        {
            itm = (Data.VariableSectionItem)itm.Clone();
            itm.Definition.ID = System.Guid.NewGuid();
            itm.Definition.Version = 0;
            itm.Definition.Name.Default += "(Copy)";
            AddItem(itm);
        }

        public void AddError(Guid id, Error error)
        {
            bool found = false;
            int i = 0;
            // The loop runs over the whole list, so every entry with this ID receives the error;
            // reading Model builds the EditModel if missing.
            while (!found && i < Items.Count)
            {
                Item itm = Items[i++];
                if (itm.Overview.ID == id)
                {
                    itm.Model.Errors.Add(error);
                }
            }
        }

        /// <summary>
        /// Only allowed after a completed database load; otherwise it throws.
        /// </summary>
        public void ResolveConflict(ContainerConflict conflict, ConflictSolution solution)
        {
            // The queue's step is taken before loadedLock, in the order a queued load takes both, so
            // neither waits for the other and the lists change on one thread at a time.
            _requestqueue.WaitFor(() => { lock (loadedLock)
            {
                // AddAsNew lists the proposal as its own item; ChangeToExisting adds its location
                // to the selected candidate and reports the replacement; UpdateExisting puts its
                // data into the candidate as an uncommitted edit. Each removes the conflict; other
                // solutions throw.
                if (DatabaseLoaded)
                {
                    switch (solution)
                    {
                        case ConflictSolution.AddAsNew:
                            _requestqueue.WaitFor(() =>
                            {
                                // The proposal keeps its ID unless a listed item already uses it,
                                // in which case a fresh Guid is taken; it is then made editable,
                                // reset to version 0 and stamped with the current UTC time.
                                var newitmid = conflict.ProposedItemData.ID;
                                foreach (var listed in Items)
                                {
                                    if (listed.Overview.ID == newitmid)
                                    {
                                        newitmid = System.Guid.NewGuid();
                                    }
                                }
                                conflict.ProposedItemData.ID = newitmid;
                                conflict.ProposedItemData.Definition.ReadOnly = false;
                                conflict.ProposedItemData.Version = 0;
                                conflict.ProposedItemData.LastSaved = DateTime.UtcNow;
                                // The proposed overview's Data is replaced by a new definition
                                // wrapper around the changed data before the list item is created.
                                conflict.ProposedItem.Data = new VariableSectionDefinition() { Definition = conflict.ProposedItemData.Definition };
                                var itmov = _provider.CreateItem(conflict.ProposedItemData, conflict.ProposedItem.Location, conflict.ProposedItem.State);
                                var itm = new Item(itmov, _provider);
                                // Version 0 is cached as the only background version; Edited is
                                // set for New items as in AddToItemList.
                                itm.BackgroundData.Add(new DataVersion(0, conflict.ProposedItemData));
                                itm.Overview.Edited = (itm.Overview.State == ItemState.New);
                                Items.Add(itm);
                                UnresolvedConflicts.Remove(conflict);
                            });
                            break;

                        case ConflictSolution.ChangeToExisting:
                            // A candidate is required; SelectedCandidateIndex picks it and must be
                            // within Candidates.
                            if (conflict.Candidates.Count > 0)
                            {
                                var newitmlocation = conflict.Candidates[conflict.SelectedCandidateIndex];
                                // The proposal is not listed itself; the existing item takes over
                                // its location flags, and ItemReplaced lets listeners switch from
                                // the proposal to that item.
                                newitmlocation.ListItem.Overview.Location |= conflict.ProposedItem.Location;
                                OnItemReplaced(conflict.ProposedItem, newitmlocation.ListItem);
                                UnresolvedConflicts.Remove(conflict);
                            }
                            else
                            {
                                throw new Exception("missing a candidate to change");
                            }
                            break;

                        case ConflictSolution.UpdateExisting:
                            if (conflict.Candidates.Count > 0)
                            {
                                var newitmlocation = conflict.Candidates[conflict.SelectedCandidateIndex];
                                // The proposed content is cloned and given the candidate's ID,
                                // version and LastSaved, so it becomes a new state of that item
                                // instead of another item.
                                var itemtoinsert = (Data.VariableSectionItem)conflict.ProposedItemData.Clone();
                                itemtoinsert.ID = newitmlocation.ListItem.Overview.ID;
                                itemtoinsert.Version = newitmlocation.ListItem.Overview.Version;
                                itemtoinsert.LastSaved = newitmlocation.ListItem.Overview.LastSaved;
                                // A cloned state holding the new data and merged location replaces
                                // CurrentState.Data; nothing is committed here.
                                EditModel.DataProvider state = (EditModel.DataProvider)newitmlocation.ListItem.Model.CurrentState.Data.Clone();
                                state.Item = itemtoinsert;
                                state.Location |= conflict.ProposedItem.Location;
                                newitmlocation.ListItem.Model.CurrentState.Data = state;
                                OnItemReplaced(conflict.ProposedItem, newitmlocation.ListItem);
                                UnresolvedConflicts.Remove(conflict);
                            }
                            else
                            {
                                throw new Exception("missing a candidate to change");
                            }
                            break;

                        default:
                            throw new NotImplementedException("Can't resolve conflict yet for " + solution.ToString());

                    }
                }
                else
                {
                    throw new AccessViolationException("Container update in progress");
                }
            } });
        }

        #region events
        public event EventHandler<ItemReplaceEventArgs> ItemReplaced;
        /// <summary>
        /// Raises ItemReplaced with the proposed overview and the list item that now stands for it.
        /// </summary>
        protected void OnItemReplaced(VariableSectionOverviewItem orig, Item by)
        {
            if (ItemReplaced != null)
                ItemReplaced(this, new ItemReplaceEventArgs(orig, by));
        }

        /// <summary>
        /// Payload of ItemReplaced: the overview that was proposed and the list item chosen in its
        /// place.
        /// </summary>
        public class ItemReplaceEventArgs : EventArgs
        {
            public Item TargeVariableSectionOverviewItem { get; private set; }
            public VariableSectionOverviewItem OrginalItem { get; private set; }

            public ItemReplaceEventArgs(VariableSectionOverviewItem orig, Item by)
            {
                TargeVariableSectionOverviewItem = by;
                OrginalItem = orig;
            }
        }

        public event EventHandler<ErrorEventArgs> ErrorReceived;
        /// <summary>
        /// Re-raises with the container as sender, whatever sender is passed in.
        /// </summary>
        private void _ErrorReceived(object sender, ErrorEventArgs e)
        {
            if (ErrorReceived != null)
            {
                ErrorReceived(this, e);
            }
        }
        #endregion
        #region classes
        /// <summary>
        /// One cached data version of an item, paired with its version number; both are fixed once
        /// built.
        /// </summary>
        public class DataVersion
        {
            public int Version { get; private set; }
            public Data.VariableSectionItem Data { get; private set; }

            public DataVersion(int v, Data.VariableSectionItem dt)
            {
                Version = v;
                Data = dt;
            }
        }

        /// <summary>
        /// Edit state of one item: CurrentState is the live, editable data and location, SavedState
        /// the snapshot from the last Commit. It records changes for undo/redo, offers the item's
        /// versions for read-only viewing, and collects errors. Two handlers mirror changes between
        /// CurrentState and the overview, each detaching the other while writing so the copy does
        /// not echo back.
        /// </summary>
        public class EditModel : Notifier
        {
            private VariableSectionOverviewItem _overview;

            private DataProvider _ss;

            /// <summary>
            /// The container containing information how the model was saved before
            /// </summary>
            public DataProvider SavedState
            {
                get
                {
                    return _ss;
                }
                set
                {
                    _ss = value;
                    OnPropertyChanged(nameof(SavedState));
                }
            }

            private UndoRedoEngine _undoredo;

            public StateProvider CurrentState
            {
                get;
                private set;
            }

            /// <summary>
            /// Reused holder for older versions shown read-only, so browsing versions leaves
            /// CurrentState untouched.
            /// </summary>
            private StateProvider _oldversioncontainer;
            private int _selversion;
            /// <summary>
            /// Version lookup; Item passes its GetBackgroundData.
            /// </summary>
            private Func<int, Data.VariableSectionItem> _getversion;
            /// <summary>
            /// Returns CurrentState when the latest version is selected, otherwise a read-only copy
            /// of the selected version loaded through _getversion with Database location. Reading
            /// it also sets IsEnabled, overwriting the flag set earlier. Example: versions [1,2,3]
            /// with 2 selected disables editing and yields version 2.
            /// </summary>
            public StateProvider SelectedVersionState
            {
                get
                {
                    if (!HasVersions || (_selversion == AvailableVersions[AvailableVersions.Count - 1]))
                    {
                        IsEnabled = true;
                        return CurrentState;
                    }
                    else
                    {
                        IsEnabled = false;
                        Data.VariableSectionItem itm = _getversion(_selversion);
                        DataProvider data = new DataProvider() { Item = itm, Location = ItemLocation.Database };
                        _oldversioncontainer.Data = data;
                        return _oldversioncontainer;
                    }
                }
            }

            /// <summary>
            /// While false, changes to CurrentState are not recorded for undo; it is off during
            /// construction and during silent replacement.
            /// </summary>
            private bool _undoredoactive;

            public ObservableCollection<int> AvailableVersions { get; private set; }
            /// <summary>
            /// A single version, such as the placeholder 0 of a new item, leaves nothing to choose.
            /// </summary>
            public bool HasVersions
            {
                get
                {
                    return AvailableVersions.Count > 1;
                }
            }
            public int SelectedVersion
            {
                get
                {
                    return _selversion;
                }
                set
                {
                    _selversion = value;
                    OnPropertyChanged(nameof(SelectedVersion));
                    OnPropertyChanged(nameof(IsEnabled));
                    OnPropertyChanged(nameof(SelectedVersionState));
                }
            }

            /// <summary>
            /// New items with a location other than Unused, and Deleted items, can always be
            /// committed; otherwise a missing snapshot or any difference in data or location
            /// counts. Example: an Existing item saved as Program whose current location is
            /// Program|Database returns true.
            /// </summary>
            public bool CanCommit
            {
                get
                {
                    if ((_overview.State == ItemState.New && CurrentState.Location != ItemLocation.Unused) || _overview.State == ItemState.Deleted)
                    {
                        return true;
                    }
                    else
                    {
                        return SavedState == null || (CurrentState.Location != SavedState.Location || !CurrentState.Data.Equals(SavedState));
                    }
                }
            }

            public bool CanUndo
            {
                get { return _undoredo.CanUndo; }
            }
            public bool CanRedo
            {
                get { return _undoredo.CanRedo; }
            }

            /// <summary>
            /// Manual enable flag; IsEnabled returns false whenever an older version is selected,
            /// whatever _en holds.
            /// </summary>
            private bool _en = true;
            public bool IsEnabled
            {
                get
                {
                    bool enabled = (!HasVersions || (_selversion == AvailableVersions[AvailableVersions.Count - 1]));
                    return _en ? enabled : false;
                }
                set
                {
                    _en = value;
                    OnPropertyChanged(nameof(IsEnabled));
                }
            }

            public ObservableCollection<Error> Errors { get; private set; }

            /// <summary>
            /// Version list: an unsaved version 0 gives [0], version N gives 1..N, so 3 gives
            /// [1,2,3]. Current data comes from getversion for the overview's version. Only
            /// Existing items get a SavedState snapshot, so New items stay committable. The initial
            /// state is recorded for undo before recording is switched on, and the newest version
            /// is selected.
            /// </summary>
            public EditModel(VariableSectionOverviewItem overview, Func<int, Data.VariableSectionItem> getversion)
            {
                Errors = new ObservableCollection<Error>();
                _getversion = getversion;
                _overview = overview;
                _overview.PropertyChanged += _overview_PropertyChanged;
                _undoredoactive = false;
                _getversion = getversion;
                AvailableVersions = new ObservableCollection<int>();
                // Changes to the version list refresh the properties derived from it.
                AvailableVersions.CollectionChanged += (s, e) =>
                {
                    OnPropertyChanged(nameof(SelectedVersion));
                    OnPropertyChanged(nameof(IsEnabled));
                    OnPropertyChanged(nameof(HasVersions));
                };
                int curversion = overview.Version;
                if (curversion == 0)
                {
                    AvailableVersions.Add(0);
                }
                else
                {
                    for (int v = 1; v <= curversion; v++)
                    {
                        AvailableVersions.Add(v);
                    }
                }
                _oldversioncontainer = new StateProvider();
                Data.VariableSectionItem itm = getversion(curversion);
                CurrentState = new StateProvider() { Data = new DataProvider() { Item = itm, Location = _overview.Location } };
                if (overview.State == ItemState.Existing)
                {
                    SavedState = (DataProvider)CurrentState.Data.Clone();
                }

                _undoredo = new UndoRedoEngine(CurrentState);
                // Only CanUndo and CanRedo changes of the engine are passed on to listeners of the
                // model.
                _undoredo.PropertyChanged += (s, e) =>
                {
                    switch (e.PropertyName)
                    {
                        case "CanUndo":
                        case "CanRedo":
                            OnPropertyChanged(e.PropertyName);
                            break;
                    }
                };
                CurrentState.PropertyChanged += CurrentState_PropertyChanged;
                _undoredo.SaveState("Loaded", new object[0], false);

                _undoredoactive = true;

                SelectedVersion = AvailableVersions[AvailableVersions.Count - 1];
                _overview.Edited = this.CanCommit;
            }

            /// <summary>
            /// Flattens a change trace into undo arguments, walking from its last entry to its
            /// first: per entry the sender's type name, the value of a public instance ID property
            /// when the type has one (any case), then the changed property name. Example: trace
            /// [X.Default, Y.Name] with Y having ID gives [Y type, Y.ID, "Name", X type,
            /// "Default"].
            /// </summary>
            private static object[] CreateUndoArgumentsFromTrace(PropertyChangedEventArgsWithTracking e)
            {
                List<PropertyChangedEventArgsWithTracking.Trace> trace = e.Origin;
                List<object> rv = new List<object>();
                for (int i = 0; i < trace.Count; i++)
                {
                    PropertyChangedEventArgsWithTracking.Trace itm = trace[trace.Count - 1 - i];
                    Type t = itm.Sender.GetType();
                    rv.Add(t.ToString());
                    var idprop = t.GetProperty("ID", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.IgnoreCase);
                    if (idprop != null)
                    {
                        rv.Add(idprop.GetValue(itm.Sender, null));
                    }
                    rv.Add(itm.PropertyName);
                }
                return rv.ToArray();
            }

            /// <summary>
            /// Takes a deep copy of the current data and location as the saved state and clears
            /// Edited; with nothing to commit it does nothing.
            /// </summary>
            internal void Commit()
            {
                if (CanCommit)
                {
                    SavedState = (DataProvider)CurrentState.Data.Clone();
                    _overview.Edited = false;
                    OnPropertyChanged(nameof(CanCommit));
                }
            }

            /// <summary>
            /// Acts only when data or location differ. A change of metadata alone, with equal
            /// content and location, is made with undo recording off; otherwise recording stays as
            /// it was. Then every undo/redo snapshot gets the new version and LastSaved, the
            /// placeholder version 0 is dropped on the first real version, and the new version is
            /// added and selected.
            /// </summary>
            public void ReplaceCurrentData(Data.VariableSectionItem data, ItemLocation loc)
            {

                if (!data.Equals(CurrentState.Data.Item) || loc != CurrentState.Location)
                {
                    // Taken before the replacement; 0 here means the version list still holds the
                    // placeholder.
                    var oldversion = CurrentState.Item.Data.Version;
                    if (data.HasEqualContent(CurrentState.Data.Item) && loc == CurrentState.Data.Location)
                    {
                        bool uractive = _undoredoactive;
                        _undoredoactive = false;
                        CurrentState.Data = new DataProvider() { Item = (Data.VariableSectionItem)data.Clone(), Location = loc };
                        _undoredoactive = uractive;
                    }
                    else
                    {
                        CurrentState.Data = new DataProvider() { Item = (Data.VariableSectionItem)data.Clone(), Location = loc };
                    }
                    _undoredo.UpdateVersionInformation(data.Version, data.LastSaved);
                    if (oldversion == 0)
                    {
                        AvailableVersions.Remove(oldversion);//remove the zero reference version when a "real" version is encountered
                    }
                    AvailableVersions.Add(data.Version);
                    SelectedVersion = data.Version;

                    OnPropertyChanged(nameof(CanUndo));
                    OnPropertyChanged(nameof(CanRedo));
                }
            }

            public void Undo()
            {
                if (_undoredo.CanUndo)
                {
                    _undoredo.ExecuteUndo(1);
                }
            }

            public void Redo()
            {
                if (_undoredo.CanRedo)
                {
                    _undoredo.ExecuteRedo(1);
                }
            }

            /// <summary>
            /// Walks backwards so RemoveAt does not skip entries; errors of other groups stay.
            /// </summary>
            public void ClearErrors(ErrorGroup grp)
            {
                int i = Errors.Count;
                while (--i >= 0)
                {
                    if (Errors[i].Group == grp)
                    {
                        Errors.RemoveAt(i);
                    }
                }
            }

            /// <summary>
            /// Records an undo step for each change, except while recording is off or the engine is
            /// itself applying undo/redo; tracked events record the full property path. Then data,
            /// name and location are copied into the overview with the overview handler detached,
            /// so the copy does not trigger _overview_PropertyChanged.
            /// </summary>
            private void CurrentState_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
            {
                if (_undoredoactive)
                {
                    if (!_undoredo.Executing)
                    {
                        if (e.GetType() == typeof(PropertyChangedEventArgsWithTracking))
                        {
                            _undoredo.SaveState("EditInformation", CreateUndoArgumentsFromTrace((PropertyChangedEventArgsWithTracking)e), true);
                        }
                        else
                        {
                            _undoredo.SaveState("EditInformation", new object[] { e.PropertyName }, true);
                        }
                    }
                }
                OnPropertyChanged(nameof(CanCommit));

                _overview.PropertyChanged -= _overview_PropertyChanged;
                _overview.Update(CurrentState.Item);
                _overview.Name.Data = CurrentState.Item.Data.Name;
                _overview.Location = CurrentState.Location;
                _overview.Edited = CanCommit;
                _overview.PropertyChanged += _overview_PropertyChanged;
            }

            /// <summary>
            /// Reverse direction: name and location set on the overview are written into
            /// CurrentState with its handler detached, so such changes are not recorded for undo.
            /// Edited is then recomputed with this handler detached, since setting it raises the
            /// overview's event again.
            /// </summary>
            private void _overview_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
            {
                CurrentState.PropertyChanged -= CurrentState_PropertyChanged;
                CurrentState.Item.Definition.Name.Data = _overview.Name.Data;
                CurrentState.Location = _overview.Location;
                CurrentState.PropertyChanged += CurrentState_PropertyChanged;

                _overview.PropertyChanged -= _overview_PropertyChanged;
                _overview.Edited = CanCommit;
                _overview.PropertyChanged += _overview_PropertyChanged;

                OnPropertyChanged(nameof(CanCommit));
            }

            /// <summary>
            /// Data plus location of one state. Clone deep-copies the data through its own Clone;
            /// Equals compares data equality and location.
            /// </summary>
            public class DataProvider : ICloneable, IEquatable<DataProvider>
            {
                public Data.VariableSectionItem Item { get; set; }
                public ItemLocation Location { get; set; }

                public object Clone()
                {
                    return new DataProvider() { Item = (Data.VariableSectionItem)this.Item.Clone(), Location = this.Location };
                }

                public bool Equals(DataProvider other)
                {
                    return Item.Equals(other.Item) && Location == other.Location;
                }
            }

            /// <summary>
            /// Notifying wrapper around a DataProvider; Location reads and writes the wrapped
            /// provider's location and announces the change.
            /// </summary>
            public class StateProvider : NotifyObject<DataProvider>
            {
                public VariableSectionItem Item
                {
                    get; private set;
                }

                public ItemLocation Location
                {
                    get
                    {
                        return _data.Location;
                    }
                    set
                    {
                        _data.Location = value;
                        OnPropertyChanged(nameof(Location));
                    }
                }
            }

            /// <summary>
            /// Undo/redo engine over a StateProvider, using the MementoManager below so stored
            /// snapshots can be re-stamped; its CanUndo and CanRedo changes are passed on.
            /// </summary>
            internal class UndoRedoEngine : MVVM.UndoRedoEngine<DataProvider>
            {
                public UndoRedoEngine(StateProvider stateprovider) : base()
                {
                    _mm = new MementoManager();
                    _mm.PropertyChanged += (s, ev) =>
                    {
                        switch (ev.PropertyName)
                        {
                            case "CanUndo":
                                OnPropertyChanged(ev.PropertyName);
                                break;
                            case "CanRedo":
                                OnPropertyChanged(ev.PropertyName);
                                break;
                        }
                    };
                    _provider = stateprovider;
                }

                public void UpdateVersionInformation(int v, DateTime dt)
                {
                    (_mm as MementoManager).UpdateVersionInformation(v, dt);
                }
            }

            internal class MementoManager : MVVM.MementoManager<DataProvider>
            {
                /// <summary>
                /// Stamps the given version and LastSaved on every snapshot in both stacks, so undo
                /// or redo after a save restores content under the current version number instead
                /// of an older one.
                /// </summary>
                public void UpdateVersionInformation(int v, DateTime dt)
                {
                    foreach (var m in _undoStack)
                    {
                        m.State.Item.Version = v;
                        m.State.Item.LastSaved = dt;
                    }
                    foreach (var m in _redoStack)
                    {
                        m.State.Item.Version = v;
                        m.State.Item.LastSaved = dt;
                    }
                }
            }
        }

        /// <summary>
        /// List entry: an overview, cached data versions, and an EditModel built on first use.
        /// </summary>
        public class Item : Notifier
        {
            private VariableSectionOverviewItem _ov;
            public VariableSectionOverviewItem Overview
            {
                get
                {
                    return _ov;
                }
                private set
                {
                    _ov = value;
                    OnPropertyChanged(nameof(Overview));
                }
            }

            /// <summary>
            /// Not reliable, but contains varying data versions of this item. All data in here is reflected in the history if present. Make sure data is available before using the getter method.
            /// </summary>
            public ObservableCollection<DataVersion> BackgroundData { get; private set; }

            private EditModel _v;
            /// <summary>
            /// Builds the EditModel on first access with GetBackgroundData as its version lookup;
            /// the container reads Model on many paths, so HasModel is the way to check without
            /// creating one.
            /// </summary>
            public EditModel Model
            {
                get
                {
                    if (_v == null) _v = new EditModel(_ov, GetBackgroundData);
                    return _v;
                }
            }

            public bool HasModel { get { return !(_v == null); } }

            private IDataProvider<VariableSectionOverviewItem, Data.VariableSectionItem> _prov;
            /// <summary>
            /// Serialises lookups and lazy loads in GetBackgroundData for this item.
            /// </summary>
            private object _backgrounddatalock = new object();
            public Item(VariableSectionOverviewItem overview, IDataProvider<VariableSectionOverviewItem, Data.VariableSectionItem> prov)
            {
                BackgroundData = new ObservableCollection<DataVersion>();
                Overview = overview;
                _prov = prov;
            }

            /// <summary>
            /// Returns the first cached entry for the version; otherwise asks the provider for this
            /// ID and version and caches a non-null result at the end of the list, so lazily loaded
            /// versions are not sorted. Returns null when the provider has no such version.
            /// </summary>
            public Data.VariableSectionItem GetBackgroundData(int version)
            {
                lock (_backgrounddatalock)
                {
                    int itmC = 0;
                    Data.VariableSectionItem orc = null;
                    while (itmC < BackgroundData.Count && orc == null)
                    {
                        var itm = BackgroundData[itmC++];
                        if (itm.Version == version) orc = itm.Data;
                    }
                    if (orc == null)
                    {
                        orc = _prov.GetDatabaseItemData(_ov.ID, version);
                        if (orc != null)
                        {
                            BackgroundData.Add(new DataVersion(version, orc));
                        }
                    }
                    return orc;
                }
            }

            /// <summary>
            /// Drops the EditModel; the next Model access builds a fresh one from the overview and
            /// cache, discarding unsaved edits and undo history.
            /// </summary>
            public void ResetModel()
            {
                _v = null;
            }
        }

        /// <summary>
        /// A proposed item that could not be merged, with its data, the kind of clash and the list
        /// items it may belong to.
        /// </summary>
        public class ContainerConflict : Notifier
        {
            public Guid ID { get; private set; }
            public ConflictType Description { get; private set; }
            public VariableSectionOverviewItem ProposedItem { get; private set; }
            public Data.VariableSectionItem ProposedItemData { get; private set; }
            public List<Candidate> Candidates { get; private set; }

            /// <summary>
            /// Index into Candidates that ResolveConflict uses; 0 until set.
            /// </summary>
            private int _selcandidateIndex;
            public int SelectedCandidateIndex
            {
                get
                {
                    return _selcandidateIndex;
                }
                set
                {
                    _selcandidateIndex = value;
                    OnPropertyChanged(nameof(SelectedCandidateIndex));
                }
            }

            public ContainerConflict(ConflictType d, VariableSectionOverviewItem pi, Data.VariableSectionItem pid, List<Candidate> cand)
            {
                ID = Guid.NewGuid();
                Description = d;
                ProposedItem = pi;
                ProposedItemData = pid;
                Candidates = cand;
            }

            /// <summary>
            /// SharesContent means full content equality, not only the critical hash; Version is
            /// the version of the list item that matched.
            /// </summary>
            public class Candidate
            {
                public Item ListItem { get; private set; }
                public bool SharesContent { get; private set; }
                public int Version { get; private set; }

                public Candidate(Item li, bool cont, int v)
                {
                    ListItem = li;
                    SharesContent = cont;
                    Version = v;
                }

                /// <summary>
                /// Content sharing outranks version; with equal sharing the higher version wins,
                /// and equal versions are not better. Example: (shares, v1) beats (not, v4); (not,
                /// v4) beats (not, v2).
                /// </summary>
                internal bool IsBetterThan(Candidate c)
                {
                    if (SharesContent == c.SharesContent)
                    {
                        return Version > c.Version;
                    }
                    else
                    {
                        return SharesContent;
                    }
                }
            }
        }
        #endregion
    }
}
