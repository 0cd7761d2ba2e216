/*
 * Keeps one list of washer items built from three sources, the central database, the program and
 * the project, and matches entries by ID, version history and content hashes. Matches are merged,
 * and mismatches go to a list of conflicts that the user resolves later. Loading, adding and most
 * update work go through a RequestQueue, either queued with Enqueue or run with WaitFor when later
 * code depends on the result. Database loading also holds a lock that conflict resolution shares.
 * Each Item pairs an overview with cached versions of its data and an EditModel that is built on
 * demand and tracks current state, saved state and undo/redo. Saving writes to the database first,
 * polls it until the new save time appears, then writes the program and project copies and commits
 * the model.
 */
using GalreTia.Gateway.Client.Data;
using GalreTia.Gateway.Client.Services;
using GalreTia.MVVM;
using GalreTia.GARNONIX.General;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.ServiceModel;

namespace GalreTia.Gateway.Client {
    /// <summary>
    /// Implements IDataContainer; Title, the three load flags and UpdatesComplete raise change
    /// notifications through Notifier's OnPropertyChanged when set.
    /// </summary>
    public class WasherDataContainer : Notifier, IDataContainer {
        /// <summary>
        /// Enqueue is used where the caller does not need the result; WaitFor is used where the
        /// following code depends on the change, such as the forced database update after a save.
        /// </summary>
        RequestQueue _requestqueue;
        IDataProvider<WasherOverviewItem, Data.WasherItem> _provider;
        string _title;

        /// <summary>
        /// DatabaseLoaded makes LoadDatabaseItems return at once when already set, gates
        /// ResolveConflict, and is cleared by Clear so that a later Load rebuilds the database
        /// part.
        /// </summary>
        bool _databaseLoaded;
        bool _programLoaded;
        bool _projectLoaded;
        bool _updatesComplete;

        public string Title { get => _title; set { _title = value; OnPropertyChanged(nameof(Title)); } }
        public ObservableCollection<Item> Items { get; private set; }
        /// <summary>
        /// IDs whose database version differs from the listed one; while this is non-empty,
        /// database saves and deletes are refused with an error on the item and an ErrorReceived
        /// event.
        /// </summary>
        public ObservableCollection<Guid> ExternalDatabaseUpdates { get; private set; }
        /// <summary>
        /// Only Complete mode fetches data for database items that are new during a load; other
        /// modes leave it to GetBackgroundData to fetch data when it is first asked for.
        /// </summary>
        public DataContainerItemOptions ItemMode { get; private set; }
        /// <summary>
        /// Filled through AddConflict; LoadDatabaseItems empties it and retries every entry, and
        /// ResolveConflict removes an entry once it is handled.
        /// </summary>
        public ObservableCollection<ContainerConflict> UnresolvedConflicts { get; private set; }

        public bool DatabaseLoaded { get => _databaseLoaded; private set { _databaseLoaded = value; OnPropertyChanged(nameof(DatabaseLoaded)); } }
        public bool ProgramLoaded { get => _programLoaded; private set { _programLoaded = value; OnPropertyChanged(nameof(ProgramLoaded)); } }
        public bool ProjectLoaded { get => _projectLoaded; private set { _projectLoaded = value; OnPropertyChanged(nameof(ProjectLoaded)); } }

        public bool UpdatesComplete { get => _updatesComplete; private set { _updatesComplete = value; OnPropertyChanged(nameof(UpdatesComplete)); } }

        /// <summary>
        /// Held while AddConflict appends a conflict.
        /// </summary>
        private readonly object _conflictlock = new object();

        /// <summary>
        /// Loads nothing; Load must be called to fill Items.
        /// </summary>
        public WasherDataContainer(IDataProvider<WasherOverviewItem, Data.WasherItem> provider, DataContainerItemOptions itemmode = DataContainerItemOptions.Complete) {
            _requestqueue = new RequestQueue();
            _provider = provider;
            Items = new ObservableCollection<Item>();
            ItemMode = itemmode;
            UnresolvedConflicts = new ObservableCollection<ContainerConflict>();
            ExternalDatabaseUpdates = new ObservableCollection<Guid>();
        }

        /// <summary>
        /// Each call creates a ContainerConflict with a fresh ID, so retrying the same proposal
        /// creates a new entry rather than reusing the old one.
        /// </summary>
        void AddConflict(ConflictType descr, WasherOverviewItem itm, Data.WasherItem dt, List<ContainerConflict.Candidate> cand) {
            lock(_conflictlock) {
                UnresolvedConflicts.Add(new ContainerConflict(descr, itm, dt, cand));
            }
        }

        /// <summary>
        /// True when every bit of testlocation is also set in reflocation; for example, reference
        /// Program|Database with test Database gives true, and with test Project gives false.
        /// </summary>
        bool ContainsLocation(ItemLocation reflocation, ItemLocation testlocation) {
            return (reflocation & testlocation) == testlocation;
        }

        private object loadedLock = new object();
        /// <summary>
        /// Drops the Database bit from every listed item, removes items that sit in neither program
        /// nor project, then merges the database overviews back: same ID, version and data regains
        /// the bit, same ID with a different version is deferred to ExternalDatabaseUpdates, and an
        /// unknown ID is added. Stored conflicts are then retried.
        /// </summary>
        void LoadDatabaseItems() {
            lock(loadedLock) {
                if(DatabaseLoaded) { return; }
                ExternalDatabaseUpdates.Clear();
                // The index is managed by hand because RemoveAt shifts later items; lidx advances
                // only when an item is kept. For example, [A in Program, B only in Database, C in
                // Project] leaves [A, C] with the Database bit cleared on both.
                bool doLoop = Items.Count > 0;
                int lidx = 0;
                while(doLoop) {
                    if(ContainsLocation(Items[lidx].Overview.Location, ItemLocation.Program) || ContainsLocation(Items[lidx].Overview.Location, ItemLocation.Project)) {
                        // CanCommit is read before the location change; an item with no pending
                        // edit is committed afterwards so the removed bit does not count as an
                        // edit, while an item already being edited keeps its pending state.
                        var s = Items[lidx].Model.CanCommit;
                        Items[lidx].Overview.Location &= ~ItemLocation.Database;
                        if(!s) { Items[lidx].Model.Commit(); }
                        ++lidx;
                    } else { Items.RemoveAt(lidx); }
                    doLoop = lidx < Items.Count;
                }

                // Captured so the search below covers only the items that were present before this
                // load and never the database items appended during the loop.
                int itmcnt = Items.Count;

                var dbitms = _provider.GetDatabaseItems();

                List<System.Guid> updateqeueu = new List<System.Guid>();

                foreach(var itm in dbitms) {   
                    bool isMerged = false;
                    int itmindex = -1;
                    #region Search for preexisting item
                    // Stops at the first merge; itmindex keeps the last item with a matching ID
                    // even when no merge happened, which selects the version-mismatch branch.
                    for(lidx = 0; lidx < itmcnt && !isMerged; ++lidx) {
                        if(Items[lidx].Overview.ID == itm.ID) {
                            itmindex = lidx;
                            // Data is fetched only when the versions agree; the cached background
                            // data for that version is then compared with Equals.
                            if(Items[lidx].Overview.Version == itm.Version) { //same versions, compare data
                                var dt = _provider.GetDatabaseItemData(itm.ID, itm.Version);
                                isMerged = Items[lidx].GetBackgroundData(Items[lidx].Overview.Version).Equals(dt);
                            }
                        }
                    }
                    #endregion
                    if(isMerged) {
                        var s = Items[itmindex].Model.CanCommit;
                        Items[itmindex].Overview.Location |= ItemLocation.Database;
                        if(!s) { Items[itmindex].Model.Commit(); }
                    } else if(itmindex != -1) { //Item exists but version mismatches
                        // Not handled here; the ID is published in ExternalDatabaseUpdates only
                        // after DatabaseLoaded has been set.
                        updateqeueu.Add(itm.ID);
                    } else { //Item is new
                        // Outside Complete mode the data is null, so AddToItemList adds the item
                        // with no background entry.
                        var dt = ItemMode == DataContainerItemOptions.Complete ? _provider.GetDatabaseItemData(itm.ID, itm.Version) : null;
                        AddToItemList(itm, dt);
                    }
                }
                #region Copy conflicts
                // Copied and cleared before retrying because TryAddOrMergeItem can add new
                // conflicts to UnresolvedConflicts, and changing an ObservableCollection while
                // enumerating it throws.
                List<ContainerConflict> tmpconflicts = new List<ContainerConflict>();
                foreach(var c in UnresolvedConflicts) {
                    tmpconflicts.Add(c);
                }
                UnresolvedConflicts.Clear();
                foreach(var c in tmpconflicts) {
                    TryAddOrMergeItem(c.ProposedItem, c.ProposedItemData);
                }
                #endregion
                DatabaseLoaded = true;
                foreach(var uq in updateqeueu) { ExternalDatabaseUpdates.Add(uq); }
            }
        }

        /// <summary>
        /// Wraps each program data item in an overview marked Program and Existing, then merges it;
        /// unlike the database load, this takes no lock.
        /// </summary>
        void LoadProgramItems() {
            var items = _provider.GetProgramItemDatas();
            foreach(var itm in items) {
                TryAddOrMergeItem(_provider.CreateItem(itm, ItemLocation.Program, ItemState.Existing), itm);
            }
            ProgramLoaded = true;
        }

        /// <summary>
        /// Same as the program load but with the Project location; running it after the program
        /// load lets project items merge into program items with the same ID.
        /// </summary>
        void LoadProjectItems() {
            var items = _provider.GetProjectItemDatas();
            foreach(var itm in items) {
                TryAddOrMergeItem(_provider.CreateItem(itm, ItemLocation.Project, ItemState.Existing), itm);
            }
            ProjectLoaded = true;
        }

        /// <summary>
        /// Adds duplicate candidates for one list item. With history, every entry whose critical
        /// hash matches adds a candidate, marked SharesContent when the full content hash also
        /// matches. For example, with critical matches at versions 2 and 3 and a content match only
        /// at 3, the candidates are (v2, false) and (v3, true). Null data adds nothing.
        /// </summary>
        void InspectContent(Item listitem, WasherOverviewItem newitm, Data.WasherItem newitmdata, ref List<ContainerConflict.Candidate> candidates) {
            //If there is data compare dynamic parts
            if(newitmdata != null) {
                if(listitem.Overview.History != null && listitem.Overview.History.Count > 0) {
                    foreach(var h in listitem.Overview.History) {
                        if(h.CriticalContentHashCode == newitmdata.GetCriticalContentHashCode()) {
                            candidates.Add(new ContainerConflict.Candidate(listitem, (h.ContentHashCode == newitmdata.GetContentHashCode()), h.Version));
                        }
                    }
                } else {
                    // Without history, only the first background entry is compared; an item
                    // holding none loads its current version on demand.
                    var db = listitem.BackgroundData.Count > 0 ? listitem.BackgroundData[0] : new DataVersion(listitem.Overview.Version, listitem.GetBackgroundData(listitem.Overview.Version));
                    // Here full content is compared with HasEqualContent instead of a second hash.
                    if(db.Data != null && db.Data.GetCriticalContentHashCode() == newitmdata.GetCriticalContentHashCode()) {
                        candidates.Add(new ContainerConflict.Candidate(listitem, db.Data.HasEqualContent(newitmdata), db.Version));
                    }
                }
            }
        }

        /// <summary>
        /// Null data leaves BackgroundData empty; Edited starts true only for items in the New
        /// state.
        /// </summary>
        void AddToItemList(WasherOverviewItem itm, Data.WasherItem itmdata) {
            var listitem = new Item(itm, _provider);
            if(itmdata != null) listitem.BackgroundData.Add(new DataVersion(itm.Version, itmdata));
            listitem.Overview.Edited = listitem.Overview.State == ItemState.New;
            Items.Add(listitem);
        }

        /// <summary>
        /// Reads the overview and the data for its version from the database; when the database
        /// returns no overview, nothing is added.
        /// </summary>
        void AddToItemList(Guid ID) {
            var itm = _provider.GetDatabaseItem(ID);
            if(itm != null) {
                var listitem = new Item(itm, _provider);
                var itmdata = _provider.GetDatabaseItemData(itm.ID, itm.Version);
                listitem.BackgroundData.Add(new DataVersion(itm.Version, itmdata));
                listitem.Overview.Edited = listitem.Overview.State == ItemState.New;
                Items.Add(listitem);
            }
        }
        /// <summary>
        /// Tries, in order, a merge with an item of the same ID, then a content-based duplicate
        /// search, and adds a new entry only when both decline. A same-ID match always counts as
        /// handled, even if it only raised a conflict.
        /// </summary>
        void TryAddOrMergeItem(WasherOverviewItem itm, Data.WasherItem itmdata) {
            bool merged = false;
            int idx = 0;
            while(!merged && idx < Items.Count) {
                merged = TryMergeItem(Items[idx++], itm, itmdata);
            }
            if(!merged) merged = TryFindPossibleDuplicates(itm, itmdata);
            if(!merged) {
                AddToItemList(itm, itmdata);
            }
        }

        /// <summary>
        /// First counts the shared prefix of both histories, then branches on their lengths. For
        /// example, list [v1,v2] and new [v1,v2,v3] share 2, which equals the list length, so the
        /// list item takes the new version; new [v1,x,v3] shares 1, which raises DifferentHistory
        /// against list version 2.
        /// </summary>
        void TryMergeItemBothWithHistory(Item listitem, WasherOverviewItem newitm, Data.WasherItem newitmdata) {
            ObservableCollection<VersionInformation> listitemhist = listitem.Overview.History, newitmhist = newitm.History;
            int sharedhistory = 0;
            int maxindex = System.Math.Min(listitemhist.Count, newitmhist.Count);
            int i = 0;
            // i is incremented inside the Equals call; on the first mismatch i jumps to maxindex,
            // which ends the loop with sharedhistory holding the prefix length.
            while(i < maxindex) {
                VersionInformation lv = listitemhist[i], nv = newitmhist[i];
                if(listitemhist[i].Equals(newitmhist[i++])) {
                    ++sharedhistory;
                } else { i = maxindex; }
            }
            if(listitemhist.Count < newitmhist.Count) {
                if(sharedhistory == listitemhist.Count) { //previous version is included in new version
                    listitem.Overview.Update(newitm);
                    listitem.Overview.Location |= newitm.Location;
                    // GetBackgroundData falls back to the database and caches what it finds, so
                    // this check can itself add the entry; the new data is added only when neither
                    // source has that version.
                    if(listitem.GetBackgroundData(newitm.Version) == null) {
                        listitem.BackgroundData.Add(new DataVersion(newitm.Version, newitmdata));
                    }
                    // The model is built here if it did not yet exist; committing right after the
                    // replacement makes the new version the saved state, so the update is not
                    // shown as an edit.
                    listitem.Model.ReplaceCurrentData(newitmdata, listitem.Overview.Location);
                    listitem.Model.Commit();
                    // Writes the new data to the program and/or project copies according to the
                    // merged location flags.
                    ExecuteLocalSave(listitem);
                    listitem.Model.IsEnabled = true;
                } else { //Conflict with latest version
                    List<ContainerConflict.Candidate> pd = new List<ContainerConflict.Candidate>() { new ContainerConflict.Candidate(listitem, false, listitemhist[listitemhist.Count - 1].Version) };
                    AddConflict(ConflictType.DifferentHistory, newitm, newitmdata, pd);
                }
            } else if(listitemhist.Count == newitmhist.Count) {
                // Equal lengths with a full match describe the same history, so only the location
                // is merged and the data is cached if its version is missing.
                if(sharedhistory == listitemhist.Count) { //previous version is included in new version
                    listitem.Overview.Location |= newitm.Location;
                    int insertindex = 0;
                    bool inserted = false;
                    // Keeps BackgroundData in ascending version order: the loop stops at an equal
                    // version or inserts before the first larger one. For example, [1,3] with new
                    // version 2 reads 3 with insertindex now 2, inserts at 1 and gives [1,2,3];
                    // with no larger version the Add below appends.
                    while(!inserted && insertindex < listitem.BackgroundData.Count) {
                        var db = listitem.BackgroundData[insertindex++];
                        if(db.Version == newitm.Version) {
                            inserted = true;
                        } else if(db.Version > newitm.Version) {
                            listitem.BackgroundData.Insert(insertindex - 1, new DataVersion(newitm.Version, newitmdata));
                            inserted = true;
                        }
                    }
                    if(!inserted && listitem.GetBackgroundData(newitm.Version) == null) listitem.BackgroundData.Add(new DataVersion(newitm.Version, newitmdata));
                } else { //Conflict with latest version
                    List<ContainerConflict.Candidate> pd = new List<ContainerConflict.Candidate>() { new ContainerConflict.Candidate(listitem, false, listitemhist[listitemhist.Count - 1].Version) };
                    AddConflict(ConflictType.DifferentHistory, newitm, newitmdata, pd);
                }
            } else { //history is embedded in item
                // The new history is shorter and is a prefix of the list's, so the new item is an
                // older version of the same line and is cached like the equal case.
                if(sharedhistory == newitmhist.Count) {
                    listitem.Overview.Location |= newitm.Location;
                    int insertindex = 0;
                    bool inserted = false;
                    while(!inserted && insertindex < listitem.BackgroundData.Count) {
                        var db = listitem.BackgroundData[insertindex++];
                        if(db.Version == newitm.Version) {
                            inserted = true;
                        } else if(db.Version > newitm.Version) {
                            listitem.BackgroundData.Insert(insertindex - 1, new DataVersion(newitm.Version, newitmdata));
                            inserted = true;
                        }
                    }
                    if(!inserted && listitem.GetBackgroundData(newitm.Version) == null) listitem.BackgroundData.Add(new DataVersion(newitm.Version, newitmdata));
                } else { //Conflict with latest version
                    List<ContainerConflict.Candidate> pd = new List<ContainerConflict.Candidate>() { new ContainerConflict.Candidate(listitem, false, listitemhist[listitemhist.Count - 1].Version) };
                    AddConflict(ConflictType.DifferentHistory, newitm, newitmdata, pd);
                }
            }
        }

        /// <summary>
        /// Builds a VersionInformation from the new item's version, save time and three hashes. If
        /// it equals an entry in the list's history, the location is merged and the data cached.
        /// Otherwise a version inside the history range is checked against that entry, and a
        /// version outside it is searched for by content.
        /// </summary>
        void TryMergeItemListItemWithHistory(Item listitem, WasherOverviewItem newitm, Data.WasherItem newitmdata) { //List Item defines history, newitm should always be latest
            VersionInformation vi = new VersionInformation(newitm.Version, newitm.LastSaved, newitmdata.GetStaticHashCode(), newitmdata.GetContentHashCode(), newitmdata.GetCriticalContentHashCode());
            bool workedwithhistory = false;
            int i = 0;
            while(!workedwithhistory && i < listitem.Overview.History.Count) {
                var h = listitem.Overview.History[i++];
                workedwithhistory = h.Equals(vi);
            }
            if(workedwithhistory) { //add changes to object as newest, expand history if nessecary
                listitem.Overview.Location |= newitm.Location;
                // Only an existing model is updated, since reading Model would build one.
                if(listitem.HasModel) {
                    listitem.Model.CurrentState.Location = listitem.Overview.Location;
                    // SavedState also receives the new location bits, so CanCommit, which compares
                    // the current and saved locations, does not count the loaded location as an
                    // edit.
                    listitem.Model.SavedState.Location |= newitm.Location;
                }
                int insertindex = 0;
                bool inserted = false;
                while(!inserted && insertindex < listitem.BackgroundData.Count) {
                    var db = listitem.BackgroundData[insertindex++];
                    if(db.Version == newitm.Version) {
                        inserted = true;
                    } else if(db.Version > newitm.Version) {
                        listitem.BackgroundData.Insert(insertindex - 1, new DataVersion(newitm.Version, newitmdata));
                        inserted = true;
                    }
                }
                if(!inserted && listitem.GetBackgroundData(newitm.Version) == null) listitem.BackgroundData.Add(new DataVersion(newitm.Version, newitmdata));
            } else if(newitm.Version > 0 && newitm.Version <= listitem.Overview.History.Count) {
                // Version n is stored at index n-1; for example, version 2 reads History[1].
                var listitemhistver = listitem.Overview.History[newitm.Version - 1];
                if(listitemhistver.ContentHashCode == newitmdata.GetContentHashCode()) {
                    var itmhistver = listitem.GetBackgroundData(newitm.Version);
                    // When neither the cache nor the database has data for that version, no branch
                    // runs and the item is left unchanged.
                    if(itmhistver != null) {
                        if(itmhistver.HasEqualContent(newitmdata)) {
                            listitem.Overview.Location |= newitm.Location;
                        } else {
                            List<ContainerConflict.Candidate> pd = new List<ContainerConflict.Candidate>() { new ContainerConflict.Candidate(listitem, false, newitm.Version) };
                            AddConflict(ConflictType.ContentClash, newitm, newitmdata, pd); //items are not the same
                        }
                    }
                } else {
                    List<ContainerConflict.Candidate> pd = new List<ContainerConflict.Candidate>() { new ContainerConflict.Candidate(listitem, false, newitm.Version) };
                    AddConflict(ConflictType.ContentClash, newitm, newitmdata, pd);//version mismatch 
                }
            } else { //our version is unique but might contain the same information on some other version.
                // Looks for any version with the same content hash. A hash match with cached data
                // is confirmed by HasEqualContent, and the scan goes on if that fails; a hash
                // match with no data sets deepsearch. For example, a hash match at version 1 with
                // no data and no other match sets deepsearch, so no conflict is raised and the
                // item is left unchanged.
                workedwithhistory = false;
                i = 0;
                bool deepsearch = false;
                while(!workedwithhistory && i < listitem.Overview.History.Count) {
                    var h = listitem.Overview.History[i++]; //if hash's are different { no deep search } else { do a deep search }
                    workedwithhistory = h.ContentHashCode == newitmdata.GetContentHashCode();
                    if(workedwithhistory) {
                        var stdat = listitem.GetBackgroundData(h.Version);
                        if(stdat != null) {
                            workedwithhistory = stdat.HasEqualContent(newitmdata);
                        } else { deepsearch = true; }
                    }
                }
                if(workedwithhistory) {
                    listitem.Overview.Location |= newitm.Location;
                } else {
                    if(!deepsearch) {
                        List<ContainerConflict.Candidate> pd = new List<ContainerConflict.Candidate>() { new ContainerConflict.Candidate(listitem, false, newitm.Version) };
                        AddConflict(ConflictType.ContentClash, newitm, newitmdata, pd);//version mismatch 
                    }
                }
            }
        }

        /// <summary>
        /// The list item has no history, so the new item's history is adopted if the model's
        /// current data has the same content; otherwise ContentClash is raised. The list item must
        /// already have an EditModel and at least one background entry.
        /// </summary>
        void TryMergeItemNewItemWithHistory(Item listitem, WasherOverviewItem newitm, Data.WasherItem newitmdata) { //newitm defines history, listitem should never have any
            var dt = listitem.BackgroundData[0].Data;
            if(!listitem.HasModel) throw new ArgumentException("Model is not in an edit state");
            var mdat = listitem.Model.CurrentState.Data;
            {
                if(mdat.Item.HasEqualContent(newitmdata)) {
                    listitem.Overview.Update(newitm);
                    listitem.Overview.Location |= mdat.Location;
                    // The first background slot is overwritten with the new data labelled version
                    // 1, and the model is given that data and committed, then saved locally and
                    // re-enabled.
                    listitem.BackgroundData[0] = new DataVersion(1, newitmdata); //move new version to back ground
                    listitem.Model.ReplaceCurrentData(newitmdata, listitem.Overview.Location);
                    listitem.Model.Commit();
                    ExecuteLocalSave(listitem);
                    listitem.Model.IsEnabled = true;
                } else {
                    List<ContainerConflict.Candidate> pd = new List<ContainerConflict.Candidate>() { new ContainerConflict.Candidate(listitem, false, newitm.Version) };
                    AddConflict(ConflictType.ContentClash, newitm, newitmdata, pd);//version mismatch and both versions clash on content
                }
            }
        }

        /// <summary>
        /// Compares only the first background entry by content; a match takes the new overview and
        /// merges the location, and a difference raises ContentClash. At least one background entry
        /// is required.
        /// </summary>
        void TryMergeItemWithoutHistory(Item listitem, WasherOverviewItem newitm, Data.WasherItem newitmdata) { //Both have no history and match by ID
            if(listitem.BackgroundData[0].Data.HasEqualContent(newitmdata)) {
                listitem.Overview.Update(newitm);
                listitem.Overview.Location |= newitm.Location;
            } else {
                List<ContainerConflict.Candidate> pd = new List<ContainerConflict.Candidate>() { new ContainerConflict.Candidate(listitem, false, newitm.Version) };
                AddConflict(ConflictType.ContentClash, newitm, newitmdata, pd);//version mismatch and both versions clash on content
            }
        }
        /// <summary>
        /// Returns true for every ID match, whatever the helper did, so TryAddOrMergeItem stops at
        /// the first item with that ID and does not add a second one. The helper is chosen by which
        /// side has a non-empty history.
        /// </summary>
        bool TryMergeItem(Item listitem, WasherOverviewItem newitm, Data.WasherItem newitmdata) {
            var result = false;
            if(listitem.Overview.ID == newitm.ID) {
                var liH = listitem.Overview.History != null && listitem.Overview.History.Count > 0;
                var nwH = newitm.History != null && newitm.History.Count > 0;
                if(liH && nwH == true) {
                    TryMergeItemBothWithHistory(listitem, newitm, newitmdata);
                } else if(liH) { //listitem has history newitm has no (or 0 but just dont) history
                    TryMergeItemListItemWithHistory(listitem, newitm, newitmdata);
                } else if(nwH) { //new item has history we need to check the content
                    TryMergeItemNewItemWithHistory(listitem, newitm, newitmdata);
                } else { //items are different but both have no history
                    TryMergeItemWithoutHistory(listitem, newitm, newitmdata);
                }
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Collects candidates from every listed item, prunes those beaten by an earlier candidate,
        /// and raises one PossibleDuplicate conflict with the survivors; it returns false when
        /// there are none, which lets the caller add the item.
        /// </summary>
        bool TryFindPossibleDuplicates(WasherOverviewItem newitm, Data.WasherItem newitmdata) {
            List<ContainerConflict.Candidate> candidates = new List<ContainerConflict.Candidate>();
            foreach(var itm in Items) {
                InspectContent(itm, newitm, newitmdata, ref candidates);
            }
            {
                int i = candidates.Count - 1;
                // Walking from the back, a candidate is removed when any candidate before it is
                // better. For example, [(A, v3, shares), (B, v1, not shares)]: for B, A shares
                // content, so B is removed and only A remains. A candidate is judged only against
                // those before it.
                for(i = candidates.Count -1; i >= 0; --i) { //Go return all items starting with the last item
                    var ci = candidates[i];
                    var doloop = false;
                    for(int j = i - 1; !doloop && j >= 0; --j) { //From the index we are browsing now look towards the front
                        doloop = candidates[j].IsBetterThan(ci);
                    }
                    if(doloop) { candidates.RemoveAt(i); }
                }
                if(candidates.Count > 0) {
                    AddConflict(ConflictType.PossibleDuplicate, newitm, newitmdata, candidates);
                    return true;
                } else {
                    return false;
                }
            }
        }

        /// <summary>
        /// Refused while external updates are pending. Otherwise it marks the definition Release,
        /// skips the write when the database copy is equal, writes, polls until the database shows
        /// a new LastSaved or DatabaseResponseTime seconds pass, and then forces a reload of the
        /// item from the database. Exceptions become Save errors on the model.
        /// </summary>
        void SaveOnDatabase(Item itm) {
            if(ExternalDatabaseUpdates.Count == 0) {
                //Save main item to database
                try {
                    itm.Model.CurrentState.Item.Definition.Status = DatabaseStatus.Release;
                    bool doupdate = true;
                    // The database copy for this ID, used both for the equality check and for the
                    // save time to wait past.
                    var cmpDbItem = _provider.GetDatabaseItemData(itm.Overview.ID);
                    if(cmpDbItem != null) {
                        // The cheap static hash is compared first; only when it matches does the
                        // full Equals decide, and a different static hash always causes a write.
                        if(itm.Model.CurrentState.Item.Data.GetStaticHashCode() == cmpDbItem.GetStaticHashCode()) {
                            doupdate = !itm.Model.CurrentState.Item.Data.Equals(cmpDbItem);
                        }
                    }
                    if(doupdate) {

                        //set last saved information to distinguis between old and new items in db
                        var trck = itm.Overview.LastSaved;
                        // The database copy's save time is preferred when one exists, because the
                        // polling below waits for the database to report a value different from
                        // this one.
                        if(cmpDbItem != null) {
                            trck = cmpDbItem.LastSaved;
                        }

                        _provider.SaveItemDataInDatabase(itm.Model.CurrentState.Data.Item);
                        itm.Overview.State = ItemState.Existing;

                        var wt = DateTime.Now; //wait for server to timeout
                        bool dowait = true;
                        // Ends after DatabaseResponseTime seconds, or once a read returns a copy
                        // whose LastSaved differs from trck; a null read keeps waiting, and a
                        // thrown read keeps waiting until the same timeout.
                        while(dowait) {
                            try {
                                DatabaseResult res; // use in loop because we stop the loop if there are no errors
                                cmpDbItem = _provider.GetDatabaseItemData(itm.Overview.ID, out res);

                                if(DateTime.Now.Subtract(wt).TotalSeconds > ContainerConstants.DatabaseResponseTime) {
                                    dowait = false;
                                } else {
                                    if(cmpDbItem != null) {
                                        dowait = cmpDbItem.LastSaved == trck; //will loop until database result is avaiable or internal timeout
                                    }
                                }
                            } catch(Exception) { dowait = DateTime.Now.Subtract(wt).TotalSeconds <= ContainerConstants.DatabaseResponseTime; } //loop until item is stable for some seconds
                        }
                        // Runs after the wait even when it timed out; the forced update rebuilds
                        // the list item from the database data and history in place of the edited
                        // one.
                        UpdateDatabaseItem(itm.Overview.ID, true);
                    }//else no save databse changes needed                    
                } catch(Exception ex) { itm.Model.Errors.Add(new Error() { Description = ex.Message, Group = ErrorGroup.Save }); }
            } else {
                // The message is raised through ErrorReceived and also added to the item as a Save
                // error.
                _ErrorReceived(this, new ErrorEventArgs(ErrorType.Database, "The local database is not synced with the central database. Refresh your database before saving.", null));
                itm.Model.Errors.Add(new Error() { Description = "The local database is not synced with the central database. Refresh your database before saving.", Group = ErrorGroup.Save });
            }
        }

        /// <summary>
        /// Batch form of the single save: changed items are collected with their save times,
        /// written in one SaveItemDataInDatabase call, then polled together. Items that are not
        /// confirmed in time get a "Server response timeout" error instead of the forced reload.
        /// </summary>
        void SaveOnDatabase(List<Item> itm) {
            if(ExternalDatabaseUpdates.Count == 0) {
                try {
                    //Save main item to database
                    var targets = new List<Item>();
                    var commititems = new List<Data.WasherItem>();
                    // Parallel to targets and commititems: index i in all three refers to the same
                    // item.
                    var savestate = new List<System.DateTime>();
                    foreach(var i in itm) {
                        i.Model.CurrentState.Item.Definition.Status = DatabaseStatus.Release;

                        bool doupdate = true;
                        var cmpDbItem = _provider.GetDatabaseItemData(i.Overview.ID);
                        if(cmpDbItem != null) {
                            if(i.Model.CurrentState.Item.Data.GetStaticHashCode() == cmpDbItem.GetStaticHashCode()) {
                                doupdate = !i.Model.CurrentState.Item.Data.Equals(cmpDbItem);
                            }
                        }
                        if(doupdate) {

                            targets.Add(i);
                            commititems.Add(i.Model.CurrentState.Data.Item);

                            //set last saved information to distinguis between old and new items in db
                            var trck = i.Overview.LastSaved;
                            if(cmpDbItem != null) {
                                trck = cmpDbItem.LastSaved;
                            }
                            savestate.Add(trck);
                        }
                    }
                    if(targets.Count > 0) {

                        _provider.SaveItemDataInDatabase(commititems);
                        foreach(var t in targets) {
                            t.Overview.State = ItemState.Existing;
                        }

                        var wt = DateTime.Now; //wait for server to timeout
                        bool dowait = true;
                        // One latch per target, false until the database shows a newer save for
                        // that item.
                        bool[] itemstable = new bool[targets.Count];
                        while(dowait) {
                            try {
                                for(int i = 0; i < targets.Count; ++i) {
                                    DatabaseResult res; // use in loop because we stop the loop if there are no errors
                                    var cmpDbItem = _provider.GetDatabaseItemData(targets[i].Overview.ID, out res);
                                    // Once true a flag stays true; it becomes true when the
                                    // database copy's LastSaved is later than the recorded time,
                                    // and a null read leaves it false.
                                    itemstable[i] = itemstable[i] ? itemstable[i] : (cmpDbItem == null ? false : cmpDbItem.LastSaved > savestate[i]);
                                }

                                var curTime = DateTime.Now;
                                var dt = curTime.Subtract(wt);
                                // The time limit grows with the batch: DatabaseResponseTime times
                                // the number of targets, capped at DatabaseMaxmimumResponseTime.
                                // For example, 3 targets allow three response times unless the cap
                                // is lower.
                                if(dt.TotalSeconds > System.Math.Min(ContainerConstants.DatabaseResponseTime * targets.Count, ContainerConstants.DatabaseMaxmimumResponseTime)) {
                                    dowait = false;
                                } else {
                                    // Keeps polling while any flag is still false; the scan stops
                                    // at the first unconfirmed item.
                                    dowait = false;
                                    for(int i = 0; !dowait && i < itemstable.Length; ++i)
                                        dowait = !itemstable[i];
                                }
                            } catch(Exception) { dowait = DateTime.Now.Subtract(wt).TotalSeconds <= System.Math.Min(ContainerConstants.DatabaseResponseTime * targets.Count, ContainerConstants.DatabaseMaxmimumResponseTime); } //loop until item is stable for some seconds
                        }

                        for(int i = 0; i < targets.Count; ++i) {
                            if(itemstable[i]) {
                                UpdateDatabaseItem(targets[i].Overview.ID, true);
                            } else {
                                targets[i].Model.Errors.Add(new Error() { Description = "Server response timeout", Group = ErrorGroup.Save });
                            }
                        }

                    }//else no save databse changes needed                    

                } catch(Exception ex) {
                    // A failed read or write puts its message on every item of the batch, as the single save does for its item.
                    foreach(var i in itm) {
                        i.Model.Errors.Add(new Error() { Description = ex.Message, Group = ErrorGroup.Save });
                    }
                }
            } else {
                _ErrorReceived(this, new ErrorEventArgs(ErrorType.Database, "The local database is not synced with the central database. Refresh your database before saving.", null));
                foreach(var i in itm) {
                    i.Model.Errors.Add(new Error() { Description = "The local database is not synced with the central database. Refresh your database before saving.", Group = ErrorGroup.Save });
                }
            }
        }

        /// <summary>
        /// Deletes the database copy of the model's current item; the finally block re-enables the
        /// model whether or not the delete succeeded, while the refused path leaves IsEnabled to
        /// the caller.
        /// </summary>
        void DeleteOnDatabase(Item itm) {
            if(ExternalDatabaseUpdates.Count == 0) { //Save main item to database
                try {
                    _provider.DeleteItemDataInDatabase(itm.Model.CurrentState.Data.Item);
                } catch(Exception ex) {
                    itm.Model.Errors.Add(new Error() { Description = ex.Message, Group = ErrorGroup.Save });
                } finally { itm.Model.IsEnabled = true; }
            } else {
                _ErrorReceived(this, new ErrorEventArgs(ErrorType.Database, "The local database is not synced with the central database. Refresh your database first.", null));
                itm.Model.Errors.Add(new Error() { Description = "The local database is not synced with the central database. Refresh your database first.", Group = ErrorGroup.Save });
            }
        }

        /// <summary>
        /// Writes the model's current data if a model exists, else the last background entry, to
        /// the program and/or project according to the location flags, setting the state to
        /// Existing before each write. In the catch, reading Model builds an EditModel if none
        /// exists.
        /// </summary>
        void ExecuteLocalSave(Item itm) {
            try {
                var dt = itm.HasModel ? itm.Model.CurrentState.Data.Item : itm.BackgroundData[itm.BackgroundData.Count - 1].Data;
                if(ContainsLocation(itm.Overview.Location, ItemLocation.Program)) {
                    itm.Overview.State = ItemState.Existing;
                    _provider.SaveItemDataInProgram(dt);
                }
                if(ContainsLocation(itm.Overview.Location, ItemLocation.Project)) {
                    itm.Overview.State = ItemState.Existing;
                    _provider.SaveItemDataInProject(dt);
                }
            } catch(Exception ex) { itm.Model.Errors.Add(new Error() { Description = ex.Message, Group = ErrorGroup.Save }); }
        }

        #region Public Functions

        /// <summary>
        /// The database load is queued first so that program and project items merge against
        /// database items. Conflicts raised by the later loads stay in UnresolvedConflicts until
        /// they are resolved or a later database load retries them.
        /// </summary>
        public void Load() {
            _requestqueue.Enqueue(LoadDatabaseItems);
            _requestqueue.Enqueue(LoadProgramItems);
            _requestqueue.Enqueue(LoadProjectItems);
        }

        /// <summary>
        /// Starts from the provider's fresh data, with the Unused location and without waiting.
        /// </summary>
        public void AddItem() {
            AddItem(_provider.CreateNewData());
        }
        public void AddItem(object data, ItemLocation loc = ItemLocation.Unused) {
            // Only an exact Data.WasherItem is accepted; derived types throw.
            if(data.GetType() == typeof(Data.WasherItem)) {
                AddItem((Data.WasherItem)data, false, loc);
            } else throw new ArgumentException("Not correct type");
        }
        /// <summary>
        /// The overview is created in the New state and then goes through the normal merge, so data
        /// whose ID is already listed merges into that item or raises a conflict instead of being
        /// added twice.
        /// </summary>
        public void AddItem(Data.WasherItem data, bool wait = false, ItemLocation loc = ItemLocation.Unused) {
            if(wait) {
                _requestqueue.WaitFor(() => {
                    TryAddOrMergeItem(_provider.CreateItem(data, loc, ItemState.New), data);
                });
            } else {
                _requestqueue.Enqueue(() => {
                    TryAddOrMergeItem(_provider.CreateItem(data, loc, ItemState.New), data);
                });
            }
        }

        /// <summary>
        /// Applies the database copy of one item when forced, or when its content equals the
        /// model's current data; otherwise the ID is recorded as a pending external update. An
        /// Obsolete database status removes the item or its Database bit, and any other status
        /// replaces the list item with a fresh one.
        /// </summary>
        void PerformDatabaseItemUpdate(int index, Guid id, bool force) {
            bool isExternal = false;
            // The assignment runs after each check, and the comma then advances k. For example,
            // with [a, b] and id b: k=0 gives false, k=1 gives true, and the loop exits.
            for(int k = 0; k < ExternalDatabaseUpdates.Count && !isExternal; isExternal = ExternalDatabaseUpdates[k] == id, ++k) ;
            var dbitmdata = _provider.GetDatabaseItemData(id);
            if(force || dbitmdata.HasEqualContent(Items[index].Model.CurrentState.Item.Data)) {
                if(isExternal) { ExternalDatabaseUpdates.Remove(id); }
                if(dbitmdata.Definition.Status == DatabaseStatus.Obsolete) { //item is deleted
                    // An exact comparison, so only an item located nowhere, or only in the
                    // database, takes these branches; any other combination falls through to
                    // dropping the Database bit.
                    if(Items[index].Overview.Location == ItemLocation.Unused) {
                        Items.RemoveAt(index);//delete current item
                    } else if(Items[index].Overview.Location == ItemLocation.Database) {
                        if(isExternal) { //will call remove 
                            Items.RemoveAt(index);//delete current item
                        } else {
                            // The ID was not pending here, so it is recorded, and a later forced
                            // pass through AcceptExternalUpdates removes the item.
                            ExternalDatabaseUpdates.Add(Items[index].Overview.ID); //mark as needs force update
                        }
                    } else {
                        // CanCommit is read before the bit is cleared, so an item with no pending
                        // edit is committed again and does not appear edited.
                        var b = Items[index].Model.CanCommit;
                        Items[index].Overview.Location &= ~ItemLocation.Database; //delete database location key
                        if(!b) { Items[index].Model.Commit(); }
                    }
                } else { //Update database item
                    // The replacement keeps the old program and project bits plus Database, and
                    // copies the database history. The old Item, with its model, edits and cached
                    // versions, is dropped.
                    var dbitemhist = _provider.GetDatabaseItemHistory(id);
                    var wloc = Items[index].Overview.Location & ~ItemLocation.Database;
                    var overview = _provider.CreateItem(dbitmdata, wloc | ItemLocation.Database, ItemState.Existing);
                    foreach(var v in dbitemhist) {
                        overview.History.Add(v);
                    }
                    var itm = new Item(overview, _provider);
                    itm.BackgroundData.Add(new DataVersion(overview.Version, dbitmdata));
                    Items[index] = itm; //swap out item directly
                }
            } else { //Update will be performed when model is not commiting
                if(!isExternal) ExternalDatabaseUpdates.Add(id);
            }
        }

        /// <summary>
        /// Finds the item by ID. A forced update runs at once through WaitFor with the index found
        /// now. A normal one is queued and looks the index up again. An unknown ID is fetched from
        /// the database and added.
        /// </summary>
        void UpdateDatabaseItem(Guid id, bool force = false) {
            #region Find Index
            var idx = 0;
            int fidx = -1;
            // The index is captured now; an enqueued update looks it up again when it runs, since
            // Items may have changed.
            for(; idx < Items.Count && fidx == -1; ++idx) {
                if(Items[idx].Overview.ID == id) { fidx = idx; }
            }
            if(fidx != -1) {
                if(force) {
                    _requestqueue.WaitFor(() => {
                        PerformDatabaseItemUpdate(fidx, id, force);
                    });
                } else {
                    _requestqueue.Enqueue(() => {
                        var cidx = Items.ToList().FindIndex(x => x.Overview.ID == id);
                        if(cidx != -1) {
                            PerformDatabaseItemUpdate(cidx, id, force);
                        }
                    });
                }
            } else { _requestqueue.WaitFor(() => { AddToItemList(id); }); }
            #endregion
        }

        /// <summary>
        /// Only Guid values are handled; anything else is ignored.
        /// </summary>
        public void UpdateItem(object data) {
            if(data is System.Guid) {
                UpdateDatabaseItem((Guid)data);
            }
        }

        /// <summary>
        /// Queued. When external updates are pending at the start, UpdatesComplete is false while
        /// it runs and is set true in finally even if an update throws; otherwise the flag is not
        /// touched. Each Guid is updated without force if listed, or added from the database, and
        /// non-Guid entries are skipped.
        /// </summary>
        public void UpdateItems(List<object> data) {
            _requestqueue.Enqueue(() => {

                bool externalFlag = false;
                if(ExternalDatabaseUpdates.Count > 0) {
                    UpdatesComplete = false;
                    externalFlag = true;
                }

                try {
                    foreach(var dt in data) {
                        if(dt is System.Guid) {
                            #region Find Index
                            var idx = 0;
                            int fidx = -1;
                            for(; idx < Items.Count && fidx == -1; ++idx) {
                                if(Items[idx].Overview.ID == (System.Guid)dt) { fidx = idx; }
                            }
                            if(fidx != -1) {
                                PerformDatabaseItemUpdate(fidx, (Guid)dt, false);
                            } else { AddToItemList((Guid)dt); }
                            #endregion
                        }
                    }
                } finally {
                    if(externalFlag) {
                        UpdatesComplete = true;
                    }
                }
            });
        }

        /// <summary>
        /// Drains the pending IDs from the front: each is updated with force, and its first
        /// remaining occurrence is then removed if the update left it in the list.
        /// </summary>
        public void AcceptExternalUpdates() {
            _requestqueue.WaitFor(() => {
                while(ExternalDatabaseUpdates.Count > 0) {
                    var i = ExternalDatabaseUpdates[0];
                    //perform forced update because we only want to update after the changes are comitted and saved
                    UpdateDatabaseItem(i, true);
                    //above function removes update key only if it can handle it right away.
                    int j = 0;
                    for(bool found = false; j < ExternalDatabaseUpdates.Count && !found; ++j) {
                        if(ExternalDatabaseUpdates[j] == i) {
                            found = true;
                            ExternalDatabaseUpdates.RemoveAt(j);
                        }
                    }
                }
            });
        }

        /// <summary>
        /// Walks backwards so RemoveAt does not shift items not yet visited. New items, and items
        /// never saved, are removed unless their location is exactly Project. Edited items get
        /// their saved data back, and unedited ones only their saved location.
        /// </summary>
        public void ResetAllItemsToLastSaved() {
            for(int i = Items.Count - 1; i > -1; --i) {
                var v = Items[i];
                if(v.Overview.State == ItemState.New && v.Overview.Location != ItemLocation.Project) { //remove new items that are not saved projects
                    Items.RemoveAt(i);
                } else if(v.HasModel) {
                    if(v.Model.SavedState == null || v.Overview.State == ItemState.New) {
                        if(v.Overview.Location != ItemLocation.Project) {
                            Items.RemoveAt(i);
                            continue;
                        }
                    }
                    if(v.Model.SavedState != null) {
                        if(v.Overview.Edited) {
                            // ReplaceCurrentData records this as an undoable change unless only
                            // version metadata differs.
                            v.Model.ReplaceCurrentData(v.Model.SavedState.Item, v.Model.SavedState.Location);
                        } else if(v.Model.SavedState.Location != v.Model.CurrentState.Location) {
                            v.Model.CurrentState.Location = v.Model.SavedState.Location;
                        }
                    }
                }
            }//delete changes in the overview for a item that exists on the database as much as possible
        }

        /// <summary>
        /// Queued so it runs after earlier requests; conflicts and pending external IDs are kept,
        /// and the next database load clears the pending IDs.
        /// </summary>
        public void Clear() {
            _requestqueue.Enqueue(() => {
                Items.Clear();
                DatabaseLoaded = false;
            });
        }

        /// <summary>
        /// Skips read-only items and items with no pending change, and disables the rest while
        /// saving. Items now Unused or Deleted leave the list first. The rest are sorted into a
        /// database save, a database delete (the saved state had Database but the current one does
        /// not), or a local-only save; local copies are written after the database work.
        /// </summary>
        public void SaveItems(List<Item> value) {
            List<Item> savedatabase = new List<Item>();
            List<Item> savelocal = new List<Item>();
            List<Item> removefromlist = new List<Item>();
            List<Item> localonly = new List<Item>();
            foreach(var v in value) {
                if(!v.Overview.ReadOnly && v.Model.CanCommit) { //cant save Readonly items
                    v.Model.IsEnabled = false;
                    v.Model.ClearErrors(ErrorGroup.Save);
                    if(v.Model.CurrentState.Location == ItemLocation.Unused || v.Overview.State == ItemState.Deleted) { //if the item is no longer used it needs to be removed after a save
                        removefromlist.Add(v);
                    }

                    if(ContainsLocation(v.Model.CurrentState.Location, ItemLocation.Database)) { //save database version
                        savedatabase.Add(v);
                    } else if(v.Model.SavedState != null && ContainsLocation(v.Model.SavedState.Location, ItemLocation.Database)) { //SavedState is set item needs to be deleted from database
                        savelocal.Add(v);
                    } else {
                        localonly.Add(v);
                    }
                }
            }
            foreach(var rm in removefromlist) {
                Items.Remove(rm);
            }
            #region Database
            // One batched database write for every item whose current location includes Database,
            // followed by its local copies.
            SaveOnDatabase(savedatabase);
            foreach(var sdb in savedatabase) {
                ExecuteLocalSave(sdb);
                sdb.Model.IsEnabled = true;
            }
            foreach(var sdel in savelocal) {
                DeleteOnDatabase(sdel);
                ExecuteLocalSave(sdel);
                sdel.Model.IsEnabled = true;
            }
            #endregion 
            foreach(var sl in localonly) {
                ExecuteLocalSave(sl);
                sl.Model.IsEnabled = true;
            }
            // Covers every passed item, including skipped ones; Commit itself does nothing when
            // CanCommit is false, and items with save errors stay uncommitted so they still show
            // as edited.
            foreach(var v in value) {
                if(v.Model.CurrentState.Location != ItemLocation.Unused && v.Model.Errors.Count == 0)
                    v.Model.Commit();
            }
        }

        /// <summary>
        /// Single-item form of SaveItems: removal from the list, database save or delete, local
        /// save, re-enable, and a commit only when the item is still used and has no errors.
        /// </summary>
        public void SaveItem(Item itm) {
            if(!itm.Overview.ReadOnly && itm.Model.CanCommit) { //cant save Readonly items
                itm.Model.IsEnabled = false;
                itm.Model.ClearErrors(ErrorGroup.Save);
                if(itm.Model.CurrentState.Location == ItemLocation.Unused || itm.Overview.State == ItemState.Deleted) { //if the item is no longer used it needs to be removed after a save
                    Items.Remove(itm);
                }

                if(ContainsLocation(itm.Model.CurrentState.Location, ItemLocation.Database)) { //save database version
                    SaveOnDatabase(itm);
                } else if(itm.Model.SavedState != null && ContainsLocation(itm.Model.SavedState.Location, ItemLocation.Database)) { //SavedState is set item needs to be deleted from database
                    DeleteOnDatabase(itm);
                }
                ExecuteLocalSave(itm);
                itm.Model.IsEnabled = true;
            }
            if(itm.Model.CurrentState.Location != ItemLocation.Unused && itm.Model.Errors.Count == 0)
                itm.Model.Commit();
        }

        /// <summary>
        /// Marks the item Unused and Deleted, which makes CanCommit true, then saves. The item
        /// therefore leaves the list, is deleted from the database when its saved state had
        /// Database, and is not committed because it is Unused.
        /// </summary>
        public void DeleteItem(Item itm) {
            itm.Model.CurrentState.Location = itm.Overview.Location = ItemLocation.Unused;
            itm.Overview.State = ItemState.Deleted;
            SaveItem(itm);
        }

        public void DeleteItems(List<Item> itm) {
            foreach(var i in itm) {
                i.Model.CurrentState.Location = i.Overview.Location = ItemLocation.Unused;
                i.Overview.State = ItemState.Deleted;
            }
            SaveItems(itm);
        }

        /// <summary>
        /// Works on a clone with a new ID, version 0 and "(Copy)" appended to the default name, and
        /// queues it like any new item.
        /// </summary>
        public void DuplicateItem(Data.WasherItem itm) {
            itm = itm.Clone() as Data.WasherItem;
            itm.Definition.ID = Guid.NewGuid();
            itm.Definition.Version = 0;
            itm.Definition.Name.Default += "(Copy)";
            foreach(var i in Items) {
                var data = i.GetBackgroundData(i.Overview.Version);
            }
            AddItem(itm);
        }

        /// <summary>
        /// Adds the error to each item whose overview ID matches; an ID not in the list is ignored,
        /// and reading Model builds a model if needed.
        /// </summary>
        public void AddError(Guid id, Error error) {
            bool found = false;
            int index = 0;
            while(!found && index < Items.Count) {
                var itm = Items[index++];
                if(itm.Overview.ID == id) {
                    itm.Model.Errors.Add(error);
                }
            }
        }

        public void ResolveConflict(ContainerConflict conflict, ConflictSolution solution) {
            // The queue's step is taken before loadedLock, in the order a queued load takes both, so
            // neither waits for the other and the lists change on one thread at a time.
            _requestqueue.WaitFor(() => { lock(loadedLock) {
                // Conflicts can be resolved only after the database part has loaded; otherwise
                // AccessViolationException is thrown.
                if(DatabaseLoaded) {
                    switch(solution) {
                        // The proposed data becomes a new unlocked item with version 0 and a new
                        // save time; its ID is replaced with a new Guid when a listed item already
                        // uses it. The item is built from it and the conflict is dropped.
                        case ConflictSolution.AddAsNew:
                            _requestqueue.WaitFor(() => {
                            //Add a new item the easiest solution, edge case: automatically generated ID is the same as current version item
                            var nID = conflict.ProposedItemData.ID;
                                foreach(var lItem in Items) {
                                    if(lItem.Overview.ID == nID) { nID = Guid.NewGuid(); }
                                }
                                conflict.ProposedItemData.ID = nID;
                                conflict.ProposedItemData.Definition.ReadOnly = false;
                                conflict.ProposedItemData.Version = 0;
                                conflict.ProposedItemData.LastSaved = DateTime.UtcNow;
                                conflict.ProposedItem.Data = new WasherDefinition() { Definition = conflict.ProposedItemData.Definition }; //unlock item first
                             //NEW item is cleaned now cleate item
                            var overview = _provider.CreateItem(conflict.ProposedItemData, conflict.ProposedItem.Location, conflict.ProposedItem.State);
                                var listitem = new Item(overview, _provider);
                                // The background entry is stored as version 0, matching the
                                // version just set on the data.
                                listitem.BackgroundData.Add(new DataVersion(0, conflict.ProposedItemData));
                                listitem.Overview.Edited = listitem.Overview.State == ItemState.New;
                                Items.Add(listitem);
                                UnresolvedConflicts.Remove(conflict);
                            });
                            break;
                        // Only the selected candidate's location gains the proposed location and
                        // ItemReplaced is raised; the candidate's data is not changed.
                        case ConflictSolution.ChangeToExisting:
                            //Accept changes to existing object
                            if(conflict.Candidates.Count > 0) {
                                // SelectedCandidateIndex starts at 0, so the first candidate is
                                // used unless the user picked another.
                                var candidate = conflict.Candidates[conflict.SelectedCandidateIndex];
                                candidate.ListItem.Overview.Location |= conflict.ProposedItem.Location; //add new location
                                OnItemReplaced(conflict.ProposedItem, candidate.ListItem);
                                UnresolvedConflicts.Remove(conflict);
                            } else throw new Exception("missing a candidate to change");
                            break;
                        // Puts the proposed content into the candidate's current model state under
                        // the candidate's ID, version and save time, with the location merged.
                        // This is not committed, so it shows as a pending edit that a later save
                        // writes.
                        case ConflictSolution.UpdateExisting:
                            if(conflict.Candidates.Count > 0) {
                                var candidate = conflict.Candidates[conflict.SelectedCandidateIndex];
                                var candDataItem = (Data.WasherItem)conflict.ProposedItemData.Clone();
                                candDataItem.ID = candidate.ListItem.Overview.ID; //Sync the ids for UPDATE
                                candDataItem.Version = candidate.ListItem.Overview.Version; //Sync the ids for UPDATE
                                candDataItem.LastSaved = candidate.ListItem.Overview.LastSaved;
                                var dp = (EditModel.DataProvider)candidate.ListItem.Model.CurrentState.Data.Clone();
                                dp.Item = candDataItem;
                                dp.Location |= conflict.ProposedItem.Location; //add new location
                                candidate.ListItem.Model.CurrentState.Data = dp;
                                OnItemReplaced(conflict.ProposedItem, candidate.ListItem);
                                UnresolvedConflicts.Remove(conflict);
                            } else throw new Exception("missing a candidate to change");
                            break;
                        default:
                            throw new NotImplementedException("Can't resolve conflict yet for " + solution.ToString());
                    }
                } else throw new AccessViolationException("Container update in progress");
            } });
        }

        #endregion

        /// <summary>
        /// Pairs one version number with its data for an item's cache; both are fixed once created.
        /// </summary>
        public class DataVersion {
            public int Version { get; private set; }
            public Data.WasherItem Data { get; private set; }
            public DataVersion(int v, Data.WasherItem dt) {
                Version = v;
                Data = dt;
            }
        }

        /// <summary>
        /// Holds the editable state of one item: CurrentState is live, SavedState is the last
        /// committed copy, and an undo/redo engine records changes. Two handlers copy name and
        /// location between the overview and CurrentState, each detaching the other so a change
        /// does not bounce back.
        /// </summary>
        public class EditModel : Notifier {
            #region Components
            bool _en = true;
            WasherOverviewItem _overview;
            UndoRedoEngine _undoredo;
            DataProvider _ss;
            StateProvider _oldversioncontainer;
            int _selversion;
            Func<int, Data.WasherItem> _getversion;
            bool _undoredoactive;
            #endregion
            public DataProvider SavedState { get { return _ss; } set { _ss = value; OnPropertyChanged(nameof(SavedState)); } }
            public StateProvider CurrentState { get; private set; }
            /// <summary>
            /// The latest version, or an item with a single version, returns CurrentState and
            /// enables editing. An older version is read through the version callback into a
            /// separate container marked Database, and editing is disabled while it is shown. The
            /// getter itself changes IsEnabled.
            /// </summary>
            public StateProvider SelectedVersionState {
                get {
                    if(HasVersions ? _selversion == AvailableVersions[AvailableVersions.Count - 1] : true) {
                        IsEnabled = true;
                        return CurrentState; //show most recent version
                    } else { //historical version
                        IsEnabled = false;
                        var washingdata = _getversion(_selversion);
                        var dp = new DataProvider() { Item = washingdata, Location = ItemLocation.Database };
                        _oldversioncontainer.Data = dp;
                        return _oldversioncontainer;
                    }
                }
            }
            public ObservableCollection<int> AvailableVersions { get; private set; }
            /// <summary>
            /// A new item holds only [0] and an item at version 1 holds [1]; both count as having
            /// no versions.
            /// </summary>
            public bool HasVersions { get { return AvailableVersions.Count > 1; } }
            public int SelectedVersion {
                get { return _selversion; }
                set {
                    _selversion = value;
                    OnPropertyChanged(nameof(SelectedVersion));
                    OnPropertyChanged(nameof(IsEnabled));
                    OnPropertyChanged(nameof(SelectedVersionState));
                }
            }
            /// <summary>
            /// &amp;&amp; binds tighter than ||, so the first test is (New and not Unused) or
            /// Deleted. With no saved state there is always something to commit; otherwise a
            /// location or data difference counts. For example, a New item located Unused with no
            /// saved state still returns true at the second test.
            /// </summary>
            public bool CanCommit {
                get {
                    if(_overview.State == ItemState.New && CurrentState.Location != ItemLocation.Unused || _overview.State == ItemState.Deleted) { return true; }
                    if(SavedState == null) { return true; }
                    // DataProvider.Equals compares the item with Equals and the location exactly.
                    return CurrentState.Location != SavedState.Location || !CurrentState.Data.Equals(SavedState);
                }
            }
            public bool CanUndo { get { return _undoredo.CanUndo; } }
            public bool CanRedo { get { return _undoredo.CanRedo; } }
            public bool IsEnabled {
                // False while an older version is selected, or while the model has been disabled,
                // for example during a save.
                get { return (HasVersions ? _selversion == AvailableVersions[AvailableVersions.Count - 1] : true) && _en; }
                set { _en = value; OnPropertyChanged(nameof(IsEnabled)); }
            }
            public ObservableCollection<Error> Errors { get; private set; }

            /// <summary>
            /// Builds the version list, loads the data for the overview's version through the
            /// callback, copies it into SavedState when the item already exists, records the
            /// initial undo state with recording off, and selects the latest version.
            /// </summary>
            public EditModel(WasherOverviewItem overview, Func<int, Data.WasherItem> getversion) {
                #region Initializers
                Errors = new ObservableCollection<Error>();
                _getversion = getversion;
                _overview = overview;
                _overview.PropertyChanged += Overview_PropertyChanged;
                _undoredoactive = false;

                _getversion = getversion;

                AvailableVersions = new ObservableCollection<int>();
                AvailableVersions.CollectionChanged += (object s, NotifyCollectionChangedEventArgs e) => { OnPropertyChanged(nameof(SelectedVersion)); OnPropertyChanged(nameof(IsEnabled)); OnPropertyChanged(nameof(HasVersions)); };
                int ov = overview.Version;
                // Version 0 gives [0]; version n gives [1..n], so version 3 gives [1,2,3].
                if(ov == 0) {
                    AvailableVersions.Add(0);
                } else {
                    for(int v = 1; v <= ov; ++v) { AvailableVersions.Add(v); }
                }

                _oldversioncontainer = new StateProvider();
                // The callback is Item.GetBackgroundData, so this reads the cache or fetches that
                // version from the database.
                var data = getversion(ov);
                CurrentState = new StateProvider() { Data = new DataProvider() { Item = data, Location = _overview.Location } };
                if(overview.State == ItemState.Existing) {
                    SavedState = CurrentState.Data.Clone() as DataProvider;
                }
                _undoredo = new UndoRedoEngine(CurrentState);
                _undoredo.PropertyChanged += (object s, PropertyChangedEventArgs e) => {
                    switch(e.PropertyName) {
                        case "CanUndo":
                        case "CanRedo":
                            OnPropertyChanged(e.PropertyName);
                            break;
                    }
                };
                CurrentState.PropertyChanged += CurrentState_PropertyChanged;
                #endregion

                // The baseline is saved while _undoredoactive is still false; change events raised
                // before this line are not recorded as edits.
                _undoredo.SaveState("Loaded", new object[0], false);
                _undoredoactive = true;
                SelectedVersion = AvailableVersions[AvailableVersions.Count - 1];
                _overview.Edited = CanCommit;
            }

            /// <summary>
            /// Turns the tracked change chain into undo arguments, walking from the last origin
            /// entry to the first. Each entry adds the sender's type name, the value of its public
            /// instance ID property if it has one (any casing), and the property name. For example,
            /// two entries give [type1, id1, prop1, type0, prop0] when only the second sender has
            /// an ID.
            /// </summary>
            static object[] CreateUndoArgumentsFromTrace(PropertyChangedEventArgsWithTracking e) {
                var st = e.Origin;
                List<object> rt = new List<object>();
                for(int i = 0; i < st.Count; ++i) {
                    var tr = st[st.Count - 1 - i];
                    Type cs = tr.Sender.GetType();
                    rt.Add(cs.ToString());
                    System.Reflection.PropertyInfo prop = cs.GetProperty("ID", BindingFlags.Public | BindingFlags.IgnoreCase | BindingFlags.Instance);
                    if(prop != null) {
                        rt.Add(prop.GetValue(tr.Sender, null));
                    }
                    rt.Add(tr.PropertyName);
                }
                return rt.ToArray();
            }

            /// <summary>
            /// SavedState is a clone, so later edits to CurrentState do not change it.
            /// </summary>
            internal void Commit() {
                if(CanCommit) {
                    SavedState = CurrentState.Data.Clone() as DataProvider;
                    _overview.Edited = false;
                    OnPropertyChanged(nameof(CanCommit));
                }
            }

            /// <summary>
            /// Does nothing when both data and location are equal. A change only in version
            /// metadata is applied with recording paused, so no undo step is added. The stored
            /// undo/redo states get the new version and save time, and version 0 gives way to the
            /// new version. For example, the first save turns [0] into [1] and selects 1.
            /// </summary>
            public void ReplaceCurrentData(Data.WasherItem data, ItemLocation loc) {
                if(!data.Equals(CurrentState.Data.Item) || loc != CurrentState.Location) {
                    var od = CurrentState.Item.Data.Version;
                    if(data.HasEqualContent(CurrentState.Data.Item) && loc == CurrentState.Data.Location) {
                        bool ta = _undoredoactive; _undoredoactive = false;
                        // Recording is switched off around the swap so the change handler skips
                        // the undo snapshot, and the previous setting is restored afterwards.
                        CurrentState.Data = new DataProvider() { Item = data.Clone() as Data.WasherItem, Location = loc };
                        _undoredoactive = ta;
                    } else {
                        CurrentState.Data = new DataProvider() { Item = data.Clone() as Data.WasherItem, Location = loc };
                    }
                    _undoredo.UpdateVersionInformation(data.Version, data.LastSaved);

                    if(od == 0) {
                        AvailableVersions.Remove(od);
                    }
                    AvailableVersions.Add(data.Version);
                    SelectedVersion = data.Version;

                    OnPropertyChanged(nameof(CanUndo));
                    OnPropertyChanged(nameof(CanRedo));
                }
            }

            public void Undo() {
                if(_undoredo.CanUndo) { _undoredo.ExecuteUndo(1); }
            }
            public void Redo() {
                if(_undoredo.CanRedo) { _undoredo.ExecuteRedo(1); }
            }

            /// <summary>
            /// Walks backwards so RemoveAt does not skip entries; errors of other groups stay.
            /// </summary>
            public void ClearErrors(ErrorGroup grp) {
                int i = Errors.Count;
                while(--i >= 0) {
                    if(Errors[i].Group == grp) {
                        Errors.RemoveAt(i);
                    }
                }
            }

            /// <summary>
            /// Records an undo step unless recording is off or the engine is itself running an undo
            /// or redo; tracked events give a detailed argument trace. It then pushes data, name,
            /// location and Edited into the overview with the overview handler detached, so the
            /// overview does not write back into CurrentState.
            /// </summary>
            void CurrentState_PropertyChanged(object sender, PropertyChangedEventArgs e) {
                if(_undoredoactive && !_undoredo.Executing) {
                    // An exact type check; a type derived from
                    // PropertyChangedEventArgsWithTracking takes the plain branch and records only
                    // the property name.
                    if(e.GetType() == typeof(PropertyChangedEventArgsWithTracking)) {
                        _undoredo.SaveState("EditInformation", CreateUndoArgumentsFromTrace(e as PropertyChangedEventArgsWithTracking), true);
                    } else {
                        _undoredo.SaveState("EditInformation", new object[] { e.PropertyName }, true);
                    }
                }
                OnPropertyChanged(nameof(CanCommit));
                _overview.PropertyChanged -= Overview_PropertyChanged;
                _overview.Update(CurrentState.Item);
                _overview.Name.Data = CurrentState.Item.Data.Name;
                _overview.Location = CurrentState.Location;
                _overview.Edited = CanCommit;
                _overview.PropertyChanged += Overview_PropertyChanged;

            }

            /// <summary>
            /// The reverse direction: copies the overview's name and location into CurrentState
            /// with the state handler detached, so no undo step is recorded, then refreshes Edited
            /// with its own handler detached.
            /// </summary>
            void Overview_PropertyChanged(object sender, PropertyChangedEventArgs e) {
                CurrentState.PropertyChanged -= CurrentState_PropertyChanged;
                CurrentState.Item.Definition.Name.Data = _overview.Name.Data;
                CurrentState.Location = _overview.Location;
                CurrentState.PropertyChanged += CurrentState_PropertyChanged;

                _overview.PropertyChanged -= Overview_PropertyChanged;
                _overview.Edited = CanCommit;
                _overview.PropertyChanged += Overview_PropertyChanged;
                OnPropertyChanged(nameof(CanCommit));
            }

            /// <summary>
            /// Clone copies the item through its own Clone and keeps the location; Equals compares
            /// the item by Equals and the location exactly.
            /// </summary>
            public class DataProvider : ICloneable, IEquatable<DataProvider> {
                public Data.WasherItem Item { get; set; }
                public ItemLocation Location { get; set; }
                public object Clone() {
                    return new DataProvider() { Item = this.Item.Clone() as Data.WasherItem, Location = this.Location };
                }

                public bool Equals(DataProvider other) {
                    return this.Item.Equals(other.Item) && this.Location == other.Location;
                }
            }

            /// <summary>
            /// Location reads and writes the wrapped DataProvider's location and raises a change
            /// notification, which CurrentState_PropertyChanged picks up as an edit.
            /// </summary>
            public class StateProvider : NotifyObject<DataProvider> {
                public WasherItem Item { get; private set; }
                public ItemLocation Location { get => _data.Location; set { _data.Location = value; OnPropertyChanged(nameof(Location)); } }
            }

            /// <summary>
            /// Rewrites version and save time in every stored undo and redo snapshot, so undoing
            /// after a save restores content without bringing back an old version number.
            /// </summary>
            internal class MementoManager : GalreTia.MVVM.MementoManager<DataProvider> {
                public void UpdateVersionInformation(int v, DateTime dt) {
                    foreach(var usm in _undoStack) {
                        usm.State.Item.Version = v;
                        usm.State.Item.LastSaved = dt;
                    }
                    foreach(var usm in _redoStack) {
                        usm.State.Item.Version = v;
                        usm.State.Item.LastSaved = dt;
                    }
                }
            }

            /// <summary>
            /// Replaces the base memento manager with the subclass above and forwards its CanUndo
            /// and CanRedo notifications to listeners of the engine.
            /// </summary>
            internal class UndoRedoEngine : GalreTia.MVVM.UndoRedoEngine<DataProvider> {
                public UndoRedoEngine(StateProvider stateprovider) : base() {
                    _mm = new MementoManager();
                    _mm.PropertyChanged += (object s, PropertyChangedEventArgs e) => {
                        switch(e.PropertyName) {
                            case "CanUndo":
                            case "CanRedo":
                                OnPropertyChanged(e.PropertyName);
                                break;
                        }
                    };
                    _provider = stateprovider;
                }

                public void UpdateVersionInformation(int v, DateTime dt) {
                    (_mm as MementoManager).UpdateVersionInformation(v, dt);
                }
            }
        }

        /// <summary>
        /// One listed item: its overview, a cache of data by version, and an EditModel built on
        /// first use.
        /// </summary>
        public class Item : Notifier {
            WasherOverviewItem _ov;
            EditModel _v;
            IDataProvider<WasherOverviewItem, Data.WasherItem> _prov;
            public WasherOverviewItem Overview { get { return _ov; } private set { _ov = value; OnPropertyChanged(nameof(Overview)); } }
            public ObservableCollection<DataVersion> BackgroundData { get; private set; }
            /// <summary>
            /// Built on first access with GetBackgroundData as the version source; HasModel checks
            /// without building one.
            /// </summary>
            public EditModel Model { get { if(_v == null) { _v = new EditModel(_ov, GetBackgroundData); } return _v; } }
            public bool HasModel { get { return !(_v == null); } }
            public Item(WasherOverviewItem overview, IDataProvider<WasherOverviewItem, Data.WasherItem> prov) {
                BackgroundData = new ObservableCollection<DataVersion>();
                Overview = overview;
                _prov = prov;
            }

            object _backgrounddatalock = new object();
            /// <summary>
            /// Returns the first cached entry for the version, or fetches it from the database by
            /// ID and version and appends it. A null result is not cached, so a missing version is
            /// requested again on each call. Fetched entries are appended, not sorted.
            /// </summary>
            public Data.WasherItem GetBackgroundData(int version) {
                lock(_backgrounddatalock) {
                    int i = 0;
                    Data.WasherItem itmdt = null;
                    while(i < BackgroundData.Count && itmdt == null) {
                        var t = BackgroundData[i++];
                        if(t.Version == version) {
                            itmdt = t.Data;
                        }
                    }
                    if(itmdt == null) {
                        itmdt = _prov.GetDatabaseItemData(_ov.ID, version);
                        if(itmdt != null) {
                            BackgroundData.Add(new DataVersion(version, itmdt));
                        }
                    }
                    return itmdt;
                }
            }

            /// <summary>
            /// The next access to Model builds a new EditModel from the overview and background
            /// data, losing unsaved edits and undo history.
            /// </summary>
            public void ResetModel() {
                _v = null;
            }
        }

        /// <summary>
        /// Each conflict gets its own ID; the candidate list is the one passed in, not a copy.
        /// </summary>
        public class ContainerConflict : Notifier {
            public Guid ID { get; private set; }
            public ConflictType Description { get; private set; }
            public WasherOverviewItem ProposedItem { get; private set; }
            public Data.WasherItem ProposedItemData { get; private set; }
            int _selcandidateIndex;
            public List<Candidate> Candidates { get; private set; }
            public int SelectedCandidateIndex {
                get { return _selcandidateIndex; }
                set { _selcandidateIndex = value; OnPropertyChanged(nameof(SelectedCandidateIndex)); }
            }
            public ContainerConflict(ConflictType d, WasherOverviewItem pi, Data.WasherItem pid, List<Candidate> cand) {
                ID = Guid.NewGuid();
                Description = d;
                ProposedItem = pi;
                ProposedItemData = pid;
                Candidates = cand;
            }

            public class Candidate {
                public Item ListItem { get; private set; }
                public bool SharesContent { get; private set; }
                public int Version { get; private set; }
                public Candidate(Item li, bool cont, int v) {
                    ListItem = li;
                    SharesContent = cont;
                    Version = v;
                }

                /// <summary>
                /// A candidate that shares content beats one that does not; otherwise the higher
                /// version wins. For example, (shares, v1) beats (not shares, v5), (not shares, v3)
                /// beats (not shares, v2), and equal versions give false.
                /// </summary>
                internal bool IsBetterThan(Candidate c) {
                    if(SharesContent == c.SharesContent) {
                        return Version > c.Version;
                    } else { return SharesContent; }
                }
            }

        }

        /// <summary>
        /// Carries the proposed overview from a conflict and the listed item chosen to stand in for
        /// it.
        /// </summary>
        public class ItemReplaceEventArgs : EventArgs {
            public Item TargeWasherOverviewItem { get; private set; }
            public WasherOverviewItem OrginalItem { get; private set; }
            public ItemReplaceEventArgs(WasherOverviewItem orig, Item by) {
                TargeWasherOverviewItem = by;
                OrginalItem = orig;
            }
        }

        public event EventHandler<ItemReplaceEventArgs> ItemReplaced;
        /// <summary>
        /// Raised when a conflict is resolved onto an existing item; nothing happens when no
        /// handler is attached.
        /// </summary>
        protected void OnItemReplaced(WasherOverviewItem orig, Item by) {
            if(ItemReplaced != null) ItemReplaced(this, new ItemReplaceEventArgs(orig, by));
        }

        public event EventHandler<ErrorEventArgs> ErrorReceived;

        /// <summary>
        /// The sender argument is not used; handlers always receive this container as sender.
        /// </summary>
        void _ErrorReceived(object sender, ErrorEventArgs e) {
            if(ErrorReceived != null) ErrorReceived(this, e);
        }
    }
}
