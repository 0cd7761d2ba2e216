using GalreTia.Gateway.Client.Data;
using GalreTia.Gateway.Client.Services;
using GalreTia.MVVM;
using GalreTia.GARNONIX.General;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;

namespace GalreTia.Gateway.Client {
    public class ParametricSectionDataContainer : Notifier, IDataContainer {
        #region State variables

        // If having many issues with transer message timeouts consider changing queue solution to use Blocking Queing:
        // https://stackoverflow.com/questions/10176311/blockingcollection-vs-concurrentqueue/10176498
        // This solves the issue (and probably problems with delay between send and receive)
        RequestQueue _requestqueue;
        IDataProvider<ParametricSectionOverviewItem, Data.ParametricSectionItem> _provider;

        string _title;
        bool _databaseLoaded, _programLoaded, _projectLoaded, _updatesComplete;

        readonly object _conflictlock = new object();
        private object loadedLock = new object();

        #endregion

        public string Title { get => _title; set { _title = value; OnPropertyChanged(nameof(Title)); } }

        public ObservableCollection<Item> Items { get; private set; } // Has to be observable to have binding in GUI
        public ObservableCollection<Guid> ExternalDatabaseUpdates { get; private set; } // Also needs to be observable for binding
        public DataContainerItemOptions ItemMode { get; private set; }

        public ObservableCollection<ContainerConflict> UnresolvedConflicts { get; private set; }

        public bool DatabaseLoaded { get => _databaseLoaded; private set { _databaseLoaded = value; OnPropertyChanged(nameof(DatabaseLoaded)); } }
        public bool ProgramLoaded { get => _programLoaded; private set { _programLoaded = value; OnPropertyChanged(nameof(ProgramLoaded)); } }
        public bool ProjectLoaded { get => _projectLoaded; private set { _projectLoaded = value; OnPropertyChanged(nameof(ProjectLoaded)); } }

        public bool UpdatesComplete { get => _updatesComplete; private set { _updatesComplete = value; OnPropertyChanged(nameof(UpdatesComplete)); } }

        public ParametricSectionDataContainer(IDataProvider<ParametricSectionOverviewItem, Data.ParametricSectionItem> provider, DataContainerItemOptions itemmode = DataContainerItemOptions.Complete) {
            _requestqueue = new RequestQueue();
            _provider = provider;
            Items = new ObservableCollection<Item>();
            ItemMode = itemmode;
            UnresolvedConflicts = new ObservableCollection<ContainerConflict>();
            ExternalDatabaseUpdates = new ObservableCollection<Guid>();
        }

        #region Private helpers

        /// <summary>
        /// Add a detected conflict to a list that should be view-able to the user
        /// </summary>
        private void AddConflict(ConflictType descr, ParametricSectionOverviewItem itm, Data.ParametricSectionItem dt, List<ContainerConflict.Candidate> cand) {
            lock (_conflictlock) {
                UnresolvedConflicts.Add(new ContainerConflict(descr, itm, dt, cand));
            }
        }
        /// <summary>
        /// Checks if the reference ItemLocation is included in the test ItemLocation
        /// </summary>
        /// <param name="reflocation"></param>
        /// <param name="testlocation"></param>
        /// <returns></returns>
        private bool ContainsLocation(ItemLocation reflocation, ItemLocation testlocation) {
            // Flag test: true only when every flag set in testlocation is also set in reflocation.
            // Example: reflocation = Program|Database and testlocation = Database gives true,
            // while testlocation = Program|Project gives false because Project is missing.
            return (reflocation & testlocation) == testlocation;
        }
        /// <summary>
        /// Initial request for loading the database
        /// </summary>
        private void LoadDatabaseItems() {
            lock (loadedLock) {
                if (DatabaseLoaded) {
                    return;
                }
                ExternalDatabaseUpdates.Clear();
                bool hasItems = Items.Count > 0;
                int i = 0;
                // The index only moves forward when an item is kept. RemoveAt shifts the next item
                // into slot i, so advancing after a removal would skip it. hasItems is recomputed
                // at the bottom because Items.Count shrinks as items are removed.
                while (hasItems) {
                    // Check if the item is NOT from database, if so, simply convert the item from database to program
                    if (ContainsLocation(Items[i].Overview.Location, ItemLocation.Program) || ContainsLocation(Items[i].Overview.Location, ItemLocation.Project)) {
                        // CanCommit is read before the Database flag is dropped. If the item had
                        // no pending edits, it is committed afterwards so the location change is
                        // not shown to the user as an unsaved edit.
                        bool commit = Items[i].Model.CanCommit;
                        Items[i].Overview.Location &= ~ItemLocation.Database;
                        if (!commit) {
                            Items[i].Model.Commit();
                        }
                        i++;
                    }
                    // Remove all items that are only available from database, assuming that the database is the newer source and hence containing the relevant information
                    // NOTE: This is bad since it deletes all items in the current data set too quickly, better would be to check which of the two items is the latest (if a datbaase item version is the same, they are prefered to be identical)
                    // Optimal solution: First download all relevant database items from server and make a data set of these. Thereafter identify the program and project items.
                    else {
                        Items.RemoveAt(i);
                    }
                    hasItems = i < Items.Count;
                }
                int plitemcount = Items.Count;
                List<ParametricSectionOverviewItem> dbitems = _provider.GetDatabaseItems();
                List<Guid> updateitems = new List<Guid>();
                foreach (ParametricSectionOverviewItem dbitem in dbitems) {
                    bool done = false;
                    int ind = -1;
                    // The scan is bounded by plitemcount, the count before any database items were
                    // appended. Items added by AddToItemList in this same loop are never matched
                    // against later database entries. Only an equal ID and version whose
                    // background data equals the database data counts as the same item.
                    for (i = 0; (i < plitemcount) && !done; i++) {
                        if (Items[i].Overview.ID == dbitem.ID) {
                            ind = i;
                            if (Items[i].Overview.Version == dbitem.Version) {
                                Data.ParametricSectionItem dbitemdata = _provider.GetDatabaseItemData(dbitem.ID, dbitem.Version); //This check guarantees that we should not download data twice, because GetBackgroundData uses the same method
                                done = Items[i].GetBackgroundData(Items[i].Overview.Version).Equals(dbitemdata); //If automatic conflict solving is implemented one should only compare critical data.
                            }
                        }
                    }
                    if (done) {
                        // Same pattern as the first pass: an item with no pending edits gets the
                        // Database flag and a commit, so joining the database location does not
                        // mark it as edited.
                        bool commit = Items[ind].Model.CanCommit;
                        Items[ind].Overview.Location |= ItemLocation.Database;
                        if (!commit) {
                            Items[ind].Model.Commit();
                        }
                    }
                    else {
                        // The ID is known locally but the version or content differs. The item is
                        // not merged; it is only listed as an external update so the user decides
                        // when to take it.
                        if (ind != -1) {
                            updateitems.Add(dbitem.ID);
                        }
                        else {
                            // In Complete mode the item data is downloaded now. Otherwise null is
                            // passed and the data is fetched later on demand through
                            // GetBackgroundData.
                            Data.ParametricSectionItem itmd = (ItemMode == DataContainerItemOptions.Complete ? _provider.GetDatabaseItemData(dbitem.ID, dbitem.Version) : null);
                            AddToItemList(dbitem, itmd);
                        }
                    }
                }
                // The pending conflicts are copied out and the list is cleared before re-merging.
                // Each conflict is then judged again against the freshly loaded database items,
                // and any that still clash are added back through AddConflict.
                var conflicts = new List<ContainerConflict>();
                foreach (var conflict in UnresolvedConflicts) {
                    conflicts.Add(conflict);
                }
                UnresolvedConflicts.Clear();
                foreach (var conflict in conflicts) {
                    TryAddOrMergeItem(conflict.ProposedItem, conflict.ProposedItemData);
                }
                // DatabaseLoaded turns true before the update IDs are published. ResolveConflict
                // takes the same lock and refuses to run while this flag is false.
                DatabaseLoaded = true;
                foreach (Guid id in updateitems) {
                    ExternalDatabaseUpdates.Add(id);
                }
            }
        }
        /// <summary>
        /// Loads any program items
        /// </summary>
        private void LoadProgramItems() {
            // Each program item is created as Existing at the Program location and then goes
            // through the normal merge. An item whose ID is already in the list is merged or
            // flagged instead of added twice.
            var dts = _provider.GetProgramItemDatas();
            foreach (var dt in dts) {
                TryAddOrMergeItem(_provider.CreateItem(dt, ItemLocation.Program, ItemState.Existing), dt);
            }
            ProgramLoaded = true;
        }
        /// <summary>
        /// Loads any project items
        /// </summary>
        private void LoadProjectItems() {
            // Same as the program pass, but with the Project location.
            var dts = _provider.GetProjectItemDatas();
            foreach (var dt in dts) {
                TryAddOrMergeItem(_provider.CreateItem(dt, ItemLocation.Project, ItemState.Existing), dt);
            }
            ProjectLoaded = true;
        }
        /// <summary>
        /// Look in the containers items for any items that contain the same content. 
        /// This method is used to detect Early Saves
        /// </summary>
        /// <param name="listitem">Current list item</param>
        /// <param name="newitm">Item to merge into the list</param>
        /// <param name="newitmdata">Item data</param>
        /// <param name="candidates">List to which any found candidates are added</param>
        private void InspectContent(Item listitem, ParametricSectionOverviewItem newitm, Data.ParametricSectionItem newitmdata, ref List<ContainerConflict.Candidate> candidates) {
            // Null data cannot be compared, so no candidates are produced and the item is never
            // taken for a possible duplicate.
            if (newitmdata != null) {
                if ((listitem.Overview.History != null) && (listitem.Overview.History.Count > 0)) {
                    foreach (var histitem in listitem.Overview.History) { // Iterate all former version to see if any resemable the new item
                        // A match on the critical hash makes a candidate. SharesContent is true
                        // only when the full content hash also matches. Each matching history
                        // version adds its own candidate.
                        if (histitem.CriticalContentHashCode == newitmdata.GetCriticalContentHashCode()) {
                            candidates.Add(new ContainerConflict.Candidate(listitem, (histitem.ContentHashCode == newitmdata.GetContentHashCode()), histitem.Version));
                        }
                    }
                }
                else { // Item without history, simply check the version background data (this assumation is somewhat valid, since a new version will gain a history for all following versions)
                    // Without a history only the first background entry is compared; an item holding
                    // none loads its current version on demand.
                    DataVersion histitem = listitem.BackgroundData.Count > 0 ? listitem.BackgroundData[0] : new DataVersion(listitem.Overview.Version, listitem.GetBackgroundData(listitem.Overview.Version));
                    if (histitem.Data != null && histitem.Data.GetCriticalContentHashCode() == newitmdata.GetCriticalContentHashCode()) {
                        candidates.Add(new ContainerConflict.Candidate(listitem, (histitem.Data.HasEqualContent(newitmdata)), histitem.Version));
                    }
                }
            }
        }

        #region Items managing

        /// <summary>
        /// Add an item to the item list
        /// Background data is treated specifically since the item data might be queued for download in queue. (Only download the data once)
        /// An item without background data will automatically be calculated for comparison operation
        /// </summary>
        /// <param name="itm">Overview item to add</param>
        /// <param name="itmdata">Data for the item, (can be set to null)</param>
        private void AddToItemList(ParametricSectionOverviewItem itm, Data.ParametricSectionItem itmdata) {
            // Background data is stored under the overview's version so later lookups by that
            // version find it without another download.
            Item toadd = new Item(itm, _provider);
            if (itmdata != null) {
                toadd.BackgroundData.Add(new DataVersion(itm.Version, itmdata));
            }
            // A New item starts as edited, so it shows as unsaved until committed.
            toadd.Overview.Edited = (toadd.Overview.State == ItemState.New);
            Items.Add(toadd);
        }
        /// <summary>
        /// Adds an item from the database to the list
        /// The user have to update the entire container content to get the latest
        /// </summary>
        /// <param name="ID">ID to add for the list</param>
        private void AddToItemList(Guid ID) {
            // A null overview from the database means nothing is added. The data for the
            // overview's version is downloaded right away and stored as background data.
            ParametricSectionOverviewItem itm = _provider.GetDatabaseItem(ID);
            if (itm != null) {
                Item toadd = new Item(itm, _provider);
                Data.ParametricSectionItem itmd = _provider.GetDatabaseItemData(itm.ID, itm.Version);
                toadd.BackgroundData.Add(new DataVersion(itm.Version, itmd));
                toadd.Overview.Edited = (toadd.Overview.State == ItemState.New);
                Items.Add(toadd);
            }
        }
        /// <summary>
        /// Try to merge the new item with potential existing item. 
        /// If no merge occured the new item is added as a new item
        /// </summary>
        /// <param name="itm">Overview of new item</param>
        /// <param name="itmdata">Data of the new item</param>
        private void TryAddOrMergeItem(ParametricSectionOverviewItem itm, Data.ParametricSectionItem itmdata) {
            bool isdone = false;
            int i = 0;
            // Stops at the first item with the same ID: TryMergeItem returns true on an ID match
            // whether it merged or raised a conflict. The duplicate search runs only when no ID
            // matched.
            while (!isdone && (i < Items.Count)) {
                isdone = TryMergeItem(Items[i++], itm, itmdata);
            }
            if (!isdone) {
                isdone = TryFindPossibleDuplicates(itm, itmdata);
            }
            // Reached only when no ID matched and no content candidate was found.
            if (!isdone) {
                AddToItemList(itm, itmdata);
            }
        }
        /// <summary>
        /// Merge a new item with an existing item with the same ID
        /// Both items have a history
        /// </summary>
        /// <param name="listitem">Item in the container to verify</param>
        /// <param name="newitm">Definition of the new item to merge</param>
        /// <param name="newitmdata">Data of the new item to merge</param>
        private void TryMergeItemBothWithHistory(Item listitem, ParametricSectionOverviewItem newitm, Data.ParametricSectionItem newitmdata) {
            ObservableCollection<VersionInformation> listhistory = listitem.Overview.History;
            ObservableCollection<VersionInformation> newhistory = newitm.History;

            // equalcount is the length of the common prefix of both histories. Setting i to
            // maxsize ends the loop at the first mismatch. Example: list [v1,v2] and new
            // [v1,v2,v3] gives equalcount 2.
            int equalcount = 0, i = 0, maxsize = System.Math.Min(listhistory.Count, newhistory.Count);
            while (i < maxsize) {
                VersionInformation itm1 = listhistory[i], itm2 = newhistory[i];
                if (listhistory[i].Equals(newhistory[i++])) {
                    equalcount++;
                }
                else {
                    i = maxsize;
                }
            }
            //Handle the different cases
            if (listhistory.Count < newhistory.Count) {
                if (equalcount == listhistory.Count) {
                    listitem.Overview.Update(newitm);
                    listitem.Overview.Location |= newitm.Location;
                    if (listitem.GetBackgroundData(newitm.Version) == null) {
                        listitem.BackgroundData.Add(new DataVersion(newitm.Version, newitmdata));
                    }
                    // The replaced data is committed at once and saved locally, so the merge does
                    // not show as a user edit.
                    listitem.Model.ReplaceCurrentData(newitmdata, listitem.Overview.Location);
                    listitem.Model.Commit();
                    ExecuteLocalSave(listitem);
                    listitem.Model.IsEnabled = true;
                }
                else {
                    List<ContainerConflict.Candidate> cand = new List<ContainerConflict.Candidate>();
                    // Conflicting histories: the only candidate offered is the list item's latest
                    // version, with SharesContent false.
                    cand.Add(new ContainerConflict.Candidate(listitem, false, listhistory[listhistory.Count - 1].Version));
                    AddConflict(ConflictType.DifferentHistory, newitm, newitmdata, cand);
                }
            }
            else if (listhistory.Count == newhistory.Count) {
                // Equal length with a fully matching history means the same version. Only the
                // location is joined, and the data is stored under its version if it is missing.
                if (equalcount == listhistory.Count) {
                    listitem.Overview.Location |= newitm.Location;
                    int j = 0;
                    bool done = false;
                    // BackgroundData is kept ordered by version. The new data goes in front of the
                    // first higher version, and nothing is inserted when that version is already
                    // present. Example: versions [1,3] plus 2 gives [1,2,3].
                    while (!done && (j < listitem.BackgroundData.Count)) { // Insert data at the correct index, data shouldn't necessarily be sequential
                        DataVersion background = listitem.BackgroundData[j++];
                        if (background.Version == newitm.Version) {
                            done = true;
                        }
                        else if (background.Version > newitm.Version) {
                            // j was already advanced past the entry, so j - 1 is the index of the
                            // higher version.
                            listitem.BackgroundData.Insert(j - 1, new DataVersion(newitm.Version, newitmdata));
                            done = true;
                        }
                    }
                    // Reached when every stored version is lower, or the list is empty, so the
                    // data is appended at the end.
                    if (!done && (listitem.GetBackgroundData(newitm.Version) == null)) { // Data have older version than any data in the list background, data should be added last
                        listitem.BackgroundData.Add(new DataVersion(newitm.Version, newitmdata));
                    }
                }
                else {
                    List<ContainerConflict.Candidate> cand = new List<ContainerConflict.Candidate>();
                    cand.Add(new ContainerConflict.Candidate(listitem, false, listhistory[listhistory.Count - 1].Version));
                    AddConflict(ConflictType.DifferentHistory, newitm, newitmdata, cand);
                }
            }
            else {
                // The list history is longer. If the new history is fully its prefix, the new item
                // is an older copy of the same line: only the location is joined and its data
                // stored; the list item's data is left unchanged.
                if (equalcount == newhistory.Count) {
                    listitem.Overview.Location |= newitm.Location;
                    int j = 0;
                    bool done = false;
                    while (!done && (j < listitem.BackgroundData.Count)) { // Insert data at the correct index, data shouldn't necessarily be sequential
                        DataVersion background = listitem.BackgroundData[j++];
                        if (background.Version == newitm.Version) {
                            done = true;
                        }
                        else if (background.Version > newitm.Version) {
                            listitem.BackgroundData.Insert(j - 1, new DataVersion(newitm.Version, newitmdata));
                            done = true;
                        }
                    }
                    if (!done && (listitem.GetBackgroundData(newitm.Version) == null)) {  // Data have older version than any data in the list background, data should be added last
                        listitem.BackgroundData.Add(new DataVersion(newitm.Version, newitmdata));
                    }
                }
                else {
                    List<ContainerConflict.Candidate> cand = new List<ContainerConflict.Candidate>();
                    cand.Add(new ContainerConflict.Candidate(listitem, false, listhistory[listhistory.Count - 1].Version));
                    AddConflict(ConflictType.DifferentHistory, newitm, newitmdata, cand);
                }
            }
        }
        /// <summary>
        /// Merge a new item with an existing item with the same ID
        /// The container item has a history
        /// </summary>
        /// <param name="listitem">Item in the container to verify</param>
        /// <param name="newitm">Definition of the new item to merge</param>
        /// <param name="newitmdata">Data of the new item to merge</param>
        private void TryMergeItemListItemWithHistory(Item listitem, ParametricSectionOverviewItem newitm, Data.ParametricSectionItem newitmdata) {
            // Builds history info for the new item from its data so it can be compared with each
            // entry of the list item's history.
            var newversion = new VersionInformation(newitm.Version, newitm.LastSaved, newitmdata.GetStaticHashCode(), newitmdata.GetContentHashCode(), newitmdata.GetCriticalContentHashCode());
            bool done = false;
            int i = 0;
            while (!done && (i < listitem.Overview.History.Count)) {
                VersionInformation histitem = listitem.Overview.History[i++];
                done = histitem.Equals(newversion);
            }
            // An exact history match means the new source holds a known version. The location is
            // joined on the overview and, if a model exists, on both the current and saved states
            // so the extra location does not show as an unsaved change.
            if (done) { // New item's version exist in list item's history
                listitem.Overview.Location |= newitm.Location;
                if (listitem.HasModel) {
                    listitem.Model.CurrentState.Location = listitem.Overview.Location;
                    listitem.Model.SavedState.Location |= newitm.Location;
                }
                int j = 0;
                bool done2 = false;
                while (!done2 && (j < listitem.BackgroundData.Count)) { // Insert data at the correct index, data shouldn't necessarily be sequential
                    DataVersion background = listitem.BackgroundData[j++];
                    if (background.Version == newitm.Version) {
                        done2 = true;
                    }
                    else if (background.Version > newitm.Version) {
                        listitem.BackgroundData.Insert(j - 1, new DataVersion(newitm.Version, newitmdata));
                        done2 = true;
                    }
                }
                if (!done2 && (listitem.GetBackgroundData(newitm.Version) == null)) { // Data have older version than any data in the list background, data should be added last
                    listitem.BackgroundData.Add(new DataVersion(newitm.Version, newitmdata));
                }
            }
            else { // Check for overlapping histories
                // Versions start at 1, so version n is at History[n - 1]. The range check keeps
                // version 0 and versions beyond the history out of the lookup.
                if (newitm.Version > 0 && newitm.Version <= listitem.Overview.History.Count) { // Check for equivalent in temporal info
                    VersionInformation histitem = listitem.Overview.History[newitm.Version - 1];
                    if (histitem.ContentHashCode == newitmdata.GetContentHashCode()) {  // Versions start at 1, thus index 0
                        Data.ParametricSectionItem itmd = listitem.GetBackgroundData(newitm.Version);
                        // When the background data for that version is not loaded, nothing
                        // happens: no location is added and no conflict is raised.
                        if (itmd != null) {
                            if (itmd.HasEqualContent(newitmdata)) {
                                listitem.Overview.Location |= newitm.Location;
                            }
                            else {
                                List<ContainerConflict.Candidate> cand = new List<ContainerConflict.Candidate>();
                                cand.Add(new ContainerConflict.Candidate(listitem, false, newitm.Version));
                                AddConflict(ConflictType.ContentClash, newitm, newitmdata, cand);
                            }
                        }
                    }
                    else {
                        List<ContainerConflict.Candidate> cand = new List<ContainerConflict.Candidate>();
                        cand.Add(new ContainerConflict.Candidate(listitem, false, newitm.Version));
                        AddConflict(ConflictType.ContentClash, newitm, newitmdata, cand);
                    }
                }
                else {
                    done = false;
                    i = 0;
                    bool dwload = false;
                    // Fallback for versions outside the history: any history entry with the same
                    // content hash is checked with a full content compare, because equal hashes
                    // alone do not prove equal content.
                    while (!done && (i < listitem.Overview.History.Count)) {
                        VersionInformation histitem = listitem.Overview.History[i++];
                        done = histitem.ContentHashCode == newitmdata.GetContentHashCode();
                        if (done) { // If the hash codes are similar a more thorough comparison is executed. (Identical hashcodes doesn't inherently insure identical content)
                            Data.ParametricSectionItem itmd = listitem.GetBackgroundData(histitem.Version);
                            if (itmd != null) { //This should always be true
                                done = itmd.HasEqualContent(newitmdata);
                            }
                            else {
                                // The history matched by hash but its data is not loaded, so no
                                // decision can be made. The later code raises no conflict in that
                                // case.
                                dwload = true;
                            }
                        }
                    }
                    // Note that done holds the result of the last hash match checked, so a failed
                    // full compare lets the search go on to later entries.
                    if (done) {
                        listitem.Overview.Location |= newitm.Location;
                    }
                    else {
                        if (!dwload) {
                            List<ContainerConflict.Candidate> cand = new List<ContainerConflict.Candidate>();
                            cand.Add(new ContainerConflict.Candidate(listitem, false, newitm.Version));
                            AddConflict(ConflictType.ContentClash, newitm, newitmdata, cand);
                        }
                        // Avoiding undetermined condition since not all data is downloaded prior to loading a new item. 
                    }
                }
            }
        }
        /// <summary>
        /// Merge a new item with an existing item with the same ID
        /// The new item has a history
        /// </summary>
        /// <param name="listitem">Item in the container to verify</param>
        /// <param name="newitm">Definition of the new item to merge</param>
        /// <param name="newitmdata">Data of the new item to merge</param>
        private void TryMergeItemNewItemWithHistory(Item listitem, ParametricSectionOverviewItem newitm, Data.ParametricSectionItem newitmdata) {
            // The container item has no history and the new one has, so the local item's current
            // edit is compared with the incoming data. This throws if no edit model was created
            // for the list item.
            var containeritemdata = listitem.BackgroundData[0].Data;
            if (!listitem.HasModel) {
                throw new ArgumentException("Model is not in an edit state");
            }
            var editmodel = listitem.Model.CurrentState.Data;
            // On equal content the list item takes over the incoming overview. Background slot 0
            // is replaced with the incoming data under version 1, and the result is committed and
            // saved locally so it does not show as unsaved.
            if (editmodel.Item.HasEqualContent(newitmdata)) {
                listitem.Overview.Update(newitm);
                listitem.Overview.Location |= editmodel.Location;
                listitem.BackgroundData[0] = new DataVersion(1, newitmdata);
                listitem.Model.ReplaceCurrentData(newitmdata, listitem.Overview.Location);
                listitem.Model.Commit();
                ExecuteLocalSave(listitem);
                listitem.Model.IsEnabled = true;
            }
            else {
                List<ContainerConflict.Candidate> cand = new List<ContainerConflict.Candidate>();
                cand.Add(new ContainerConflict.Candidate(listitem, false, newitm.Version));
                AddConflict(ConflictType.ContentClash, newitm, newitmdata, cand);
            }
        }
        /// <summary>
        /// Merge a new item with an existing item with the same ID
        /// Neither of the items have histories
        /// </summary>
        /// <param name="listitem">Item in the container to verify</param>
        /// <param name="newitm">Definition of the new item to merge</param>
        /// <param name="newitmdata">Data of the new item to merge</param>
        private void TryMergeItemWithoutHistory(Item listitem, ParametricSectionOverviewItem newitm, Data.ParametricSectionItem newitmdata) {
            // Neither side has history, so content equality decides. BackgroundData[0] must exist
            // here.
            if (listitem.BackgroundData[0].Data.HasEqualContent(newitmdata)) {
                listitem.Overview.Update(newitm);
                listitem.Overview.Location |= newitm.Location;
            }
            else {
                List<ContainerConflict.Candidate> cand = new List<ContainerConflict.Candidate>();
                cand.Add(new ContainerConflict.Candidate(listitem, false, newitm.Version));
                AddConflict(ConflictType.ContentClash, newitm, newitmdata, cand);
            }
        }
        /// <summary>
        /// Attempts to merge a new item into an existing item
        /// </summary>
        /// <param name="listitem">Item whose ID to compare with the new item</param>
        /// <param name="newitm">Definition of the new item</param>
        /// <param name="newitmdata">Data of the new item</param>
        /// <returns>True if merge occured (i.e. IDs can be assumed the same), False if IDs identifies as different</returns>
        private bool TryMergeItem(Item listitem, ParametricSectionOverviewItem newitm, Data.ParametricSectionItem newitmdata) {
            bool ismerged = false;
            // Returns true on any ID match, even when the merge ended in a conflict. This stops
            // TryAddOrMergeItem from adding a second item with the same ID.
            if (listitem.Overview.ID == newitm.ID) {
                bool hasHistory = (listitem.Overview.History != null) && (listitem.Overview.History.Count > 0);
                bool newHasHistory = (newitm.History != null) && (newitm.History.Count > 0);
                if (hasHistory && newHasHistory) { // Both items have histories
                    TryMergeItemBothWithHistory(listitem, newitm, newitmdata);
                }
                else if (hasHistory) { // Only list item has a history - database is the newer source
                    TryMergeItemListItemWithHistory(listitem, newitm, newitmdata);
                }
                else if (newHasHistory) { // Only new item has a history - program is the newer source
                    TryMergeItemNewItemWithHistory(listitem, newitm, newitmdata);
                }
                else { // Neither items have histories - assume that either one is the latest version
                    TryMergeItemWithoutHistory(listitem, newitm, newitmdata);
                }
                ismerged = true;
            }
            return ismerged;
        }
        bool TryFindPossibleDuplicates(ParametricSectionOverviewItem newitm, Data.ParametricSectionItem newitmdata) {
            List<ContainerConflict.Candidate> cand = new List<ContainerConflict.Candidate>();
            // Every container item is checked for content matches, which also covers items under
            // other IDs.
            foreach (Item itm in Items) {
                InspectContent(itm, newitm, newitmdata, ref cand);
            }
            /* Check if a potential candidate is NOT != to another 
            *  1) Iterate items. 
            *  2) Iterate again and compare item to item (don't include self compare)
            *  3) If any item from step 2 == item from 1, remove item from step 1 list to get unique items
            *  4) Iterate over resulting item from step 3 and check bool; (both true or both false all versions are different, else select true, if no true found last version gets selected
            */
            for (int i = cand.Count - 1; i >= 0; i--) { // Index list from last to start, simplify removal of list items
                bool done = false;
                var tst = cand[i];
                for (int j = i - 1; !done && (j >= 0); j--) { // Compare index against remaining list items, break on identical entries
                    done = cand[j].IsBetterThan(tst);
                }
                if (done) {
                    cand.RemoveAt(i);
                }
            }
            // Any remaining candidate turns the new item into a PossibleDuplicate conflict instead
            // of a new list entry, and true tells the caller not to add it.
            if (cand.Count > 0) {
                AddConflict(ConflictType.PossibleDuplicate, newitm, newitmdata, cand);
                return true;
            }
            else {
                return false;
            }
        }

        #endregion

        #region Save

        /// <summary>
        /// Save a single item on the database
        /// </summary>
        /// <param name="itm">ID of the item to save</param>
        private void SaveOnDatabase(Item itm) {
            // Saving is refused while external database updates are pending. The user must accept
            // or refresh them first so the save is not based on stale data.
            if (ExternalDatabaseUpdates.Count == 0) {
                try {
                    bool cancommit = true;
                    Data.ParametricSectionItem comparedata = _provider.GetDatabaseItemData(itm.Overview.ID);
                    // Equal static hashes mean the same version line, so only real data changes
                    // are saved. Equal data means nothing to commit.
                    if (comparedata != null && itm.Model.CurrentState.Item.Data.GetStaticHashCode() == comparedata.GetStaticHashCode()) { // This stat hash is true for all instances that is not an increment in the version
                        cancommit = !(itm.Model.CurrentState.Item.Data.Equals(comparedata));
                    }
                    if (cancommit) {
                        // The previous LastSaved, taken from the database copy when one exists, is
                        // the marker the polling below waits to see change.
                        DateTime tOld = itm.Overview.LastSaved;
                        if (comparedata != null) {
                            tOld = comparedata.LastSaved;
                        }
                        _provider.SaveItemDataInDatabase(itm.Model.CurrentState.Data.Item); //This has sideefects on the DataContainerof item.Model.CurrentState
                        itm.Overview.State = ItemState.Existing;
                        // Polls until the database copy shows a new LastSaved or 15 seconds pass.
                        // Read exceptions keep the loop polling within that time.
                        bool wait = true;
                        var tO = DateTime.Now;
                        while (wait) {
                            try {
                                DatabaseResult res;
                                comparedata = _provider.GetDatabaseItemData(itm.Overview.ID, out res);
                                if (DateTime.Now.Subtract(tO).TotalSeconds > ContainerConstants.DatabaseResponseTime) { // Add a timeout and assume that savefailed
                                    wait = false;
                                }
                                else if (comparedata != null) {
                                    wait = comparedata.LastSaved == tOld;
                                }
                            }
                            catch (Exception) {
                                wait = DateTime.Now.Subtract(tO).TotalSeconds <= ContainerConstants.DatabaseResponseTime;
                            }
                        }
                        // Always refreshes the item from the database with force, including after
                        // a timeout.
                        UpdateDatabaseItem(itm.Overview.ID, true);
                    }
                }
                catch (Exception ex) {
                    itm.Model.Errors.Add(new Error() { Description = ex.Message, Group = ErrorGroup.Save });
                }
            }
            else {
                _ErrorReceived((this), new ErrorEventArgs(ErrorType.Database, "The local database is not synced with the central database. Refresh your database before saving.", null));
                itm.Model.Errors.Add(new Error() { Description = "The local database is not synced with the central database. Refresh your database before saving.", Group = ErrorGroup.Save });
            }
        }
        /// <summary>
        /// Save multiple items on the database
        /// </summary>
        /// <param name="itm">List of items to save</param>
        private void SaveOnDatabase(List<Item> itm) {
            if (ExternalDatabaseUpdates.Count == 0) {
                try {
                    // The three lists stay index-aligned: entry i of lstofitems, lstofdt and
                    // lastsaveevent all belong to the same item.
                    List<Item> lstofitems = new List<Item>(); // Hold all items that need a received response (i.e. results in something new on the database)
                    List<Data.ParametricSectionItem> lstofdt = new List<Data.ParametricSectionItem>();
                    List<DateTime> lastsaveevent = new List<DateTime>();
                    foreach (Item i in itm) {
                        bool cancommit = true;
                        Data.ParametricSectionItem comparedata = _provider.GetDatabaseItemData(i.Overview.ID);
                        if (comparedata != null && i.Model.CurrentState.Item.Data.GetStaticHashCode() == comparedata.GetStaticHashCode()) { // This stat hash is true for all instances that is not an increment in the version
                            cancommit = !(i.Model.CurrentState.Item.Data.Equals(comparedata));
                        }
                        if (cancommit) {
                            lstofitems.Add(i);
                            lstofdt.Add(i.Model.CurrentState.Data.Item);
                            DateTime tOld = i.Overview.LastSaved;
                            if (comparedata != null) {
                                tOld = comparedata.LastSaved;
                            }
                            lastsaveevent.Add(tOld);
                        }
                    }
                    if (lstofitems.Count > 0) {
                        _provider.SaveItemDataInDatabase(lstofdt);
                        foreach (Item i in lstofitems) {
                            i.Overview.State = ItemState.Existing;
                        }
                        bool wait = true;
                        var t0 = DateTime.Now;
                        // done[i] is sticky through |=, so an item seen as saved stays done even if a
                        // later read returns null.
                        bool[] done = new bool[lstofitems.Count];
                        while (wait) {
                            try {
                                for (int i = 0; i < lstofitems.Count; i++) { // Check for the database updates corresponding to the items to identify job complete
                                    DatabaseResult res;
                                    Data.ParametricSectionItem comparedata = _provider.GetDatabaseItemData(lstofitems[i].Overview.ID, out res);
                                    done[i] |= comparedata == null ? false : comparedata.LastSaved > lastsaveevent[i];
                                }
                                var t = DateTime.Now;
                                double delay = t.Subtract(t0).TotalSeconds;
                                // The timeout is 15 s per item, capped at 60 s. Example: 3 items wait
                                // up to 45 s, and 5 or more wait up to 60 s.
                                if (delay > System.Math.Min(ContainerConstants.DatabaseResponseTime * lstofitems.Count, ContainerConstants.DatabaseMaxmimumResponseTime)) { // Add a linear and capped timeout (a single file has 15s to comple. Each additional adds 15s, however limited total to <= 60s)
                                    wait = false;
                                }
                                else { // Only compute truth values if no timeout has occured
                                    wait = done.Contains(false); // Keep waiting while any instance is still pending completion
                                }
                            }
                            catch (Exception) {
                                wait = DateTime.Now.Subtract(t0).TotalSeconds <= System.Math.Min(ContainerConstants.DatabaseResponseTime * lstofitems.Count, ContainerConstants.DatabaseMaxmimumResponseTime);
                            }
                        }
                        // Only confirmed items are refreshed from the database; the rest get a save
                        // timeout error.
                        for (int i = 0; i < lstofitems.Count; i++) {
                            if (done[i]) {
                                UpdateDatabaseItem(lstofitems[i].Overview.ID, true);
                            }
                            else {
                                lstofitems[i].Model.Errors.Add(new Error() { Description = "Server response timeout", Group = ErrorGroup.Save });
                            }
                        }
                    }
                }
                catch (Exception ex) {
                    // A failed read or write puts its message on every item of the batch, as the single save does for its item.
                    foreach (Item i in itm) {
                        i.Model.Errors.Add(new Error() { Description = ex.Message, Group = ErrorGroup.Save });
                    }
                }
            }
            else {
                _ErrorReceived((this), new ErrorEventArgs(ErrorType.Database, "The local database is not synced with the central database. Refresh your database before saving.", null));
                foreach (Item i in itm) {
                    i.Model.Errors.Add(new Error() { Description = "The local database is not synced with the central database. Refresh your database before saving.", Group = ErrorGroup.Save });
                }
            }
        }
        /// <summary>
        /// Delete an item on the database
        /// </summary>
        /// <param name="itm">ID of the item to delete</param>
        private void DeleteOnDatabase(Item itm) {
            // Same sync guard as saving. IsEnabled is restored in finally even when the delete
            // throws.
            if (ExternalDatabaseUpdates.Count == 0) {
                try {
                    _provider.DeleteItemDataInDatabase(itm.Model.CurrentState.Data.Item); // Sending new data with the UnUsed flag does the tresk
                }
                catch (Exception ex) {
                    itm.Model.Errors.Add(new Error() { Description = ex.Message, Group = ErrorGroup.Save });
                }
                finally {
                    itm.Model.IsEnabled = true;
                }
            }
            else {
                _ErrorReceived((this), new ErrorEventArgs(ErrorType.Database, "The local database is not synced with the central database. Refresh your database first.", null));
                itm.Model.Errors.Add(new Error() { Description = "The local database is not synced with the central database. Refresh your database first.", Group = ErrorGroup.Save });
            }
        }
        /// <summary>
        /// Performs a save action locally (i.e. on User Application or Project Session)
        /// The itm must be based on Program and/or Project location
        /// </summary>
        /// <param name="itm">ID of the item to save</param>
        private void ExecuteLocalSave(Item itm) {
            try {
                ParametricSectionOverviewItem locitem = itm.Overview;
                // Uses the edit model's current data when a model exists, otherwise the latest
                // stored background data.
                Data.ParametricSectionItem curitem = (itm.HasModel ? itm.Model.CurrentState.Data.Item : itm.BackgroundData[itm.BackgroundData.Count - 1].Data);
                // Program and Project are checked separately, so an item at both locations is
                // written to both.
                if (ContainsLocation(locitem.Location, ItemLocation.Program)) {
                    locitem.State = ItemState.Existing;
                    _provider.SaveItemDataInProgram(curitem);
                }
                if (ContainsLocation(locitem.Location, ItemLocation.Project)) {
                    locitem.State = ItemState.Existing;
                    _provider.SaveItemDataInProject(curitem);
                }
            }
            catch (Exception ex) {
                itm.Model.Errors.Add(new Error() { Description = ex.Message, Group = ErrorGroup.Save });
            }
        }

        #endregion

        #endregion

        #region Public container mothods

        /// <summary>
        /// Loads data from the gateway and into the container
        /// </summary>
        public void Load() {
            // All three loads go through the request queue in this order. The database comes
            // first, so program and project items are merged against database IDs.
            _requestqueue.Enqueue(new Action(LoadDatabaseItems)); // LoadDatabaseItems until database has been fetched
            _requestqueue.Enqueue(new Action(LoadProgramItems)); // Load program items - items are only added or merged if not contained database IDs
            _requestqueue.Enqueue(new Action(LoadProjectItems)); // Load project items - items are only added or merged if not contained  database IDs
        }
        /// <summary>
        /// Adds a default item to the container
        /// </summary>
        public void AddItem() {
            AddItem(_provider.CreateNewData(), false, ItemLocation.Unused);
        }
        /// <summary>
        /// Adds an item of valid type to the container
        /// </summary>
        /// <param name="data">Item to add to the container - must be Data.ParametricSectionItem type</param>
        /// <param name="loc">Location of the item</param>
        public void AddItem(Object data, ItemLocation loc = ItemLocation.Unused) {
            // Only the exact type Data.ParametricSectionItem is accepted, not derived types.
            if (data.GetType() == typeof(Data.ParametricSectionItem)) {
                AddItem((Data.ParametricSectionItem)data, false, loc);
            }
            else {
                throw new ArgumentException("Not correct type");
            }
        }
        /// <summary>
        /// Adds an item of specific type to the container
        /// </summary>
        /// <param name="data">Item data to add to the container</param>
        /// <param name="wait">Set to true for instant processing in queue</param>
        /// <param name="loc">Location of the item</param>
        public void AddItem(Data.ParametricSectionItem data, bool wait = false, ItemLocation loc = ItemLocation.Unused) {
            // wait = true runs the add through WaitFor; otherwise the add is queued and this
            // returns at once.
            if (wait) {
                _requestqueue.WaitFor(() => {
                    TryAddOrMergeItem(_provider.CreateItem(data, loc, ItemState.New), data);
                });
            }
            else {
                _requestqueue.Enqueue(() => {
                    TryAddOrMergeItem(_provider.CreateItem(data, loc, ItemState.New), data);
                });
            }
        }
        /// <summary>
        /// Perform the update to match the items in the container with the most recent overview item
        /// </summary>
        /// <param name="index">Index in the container</param>
        /// <param name="id">ID for the list</param>
        /// <param name="force">Default to false - check if container item content is in line with the database item content prior to update</param>
        private void PerformDatabaseItemUpdate(int index, Guid id, bool force) {
            bool extinseassrc = false;
            // The loop's update clause sets extinseassrc before incrementing i, so it stops on the
            // first match. The result records whether the ID was already pending as an external
            // update.
            for (int i = 0; (i < ExternalDatabaseUpdates.Count) && !extinseassrc; extinseassrc = (ExternalDatabaseUpdates[i] == id), i++) { } // Check if the item is on the external update list prior to update - assign truth value
            var itemdata = _provider.GetDatabaseItemData(id);
            // Without force the update applies only if the database content equals the local
            // current data. Otherwise the ID is listed as an external update so unsaved local work
            // is not overwritten.
            if (force || (itemdata.HasEqualContent(Items[index].Model.CurrentState.Item.Data))) { // this should execute normally, and should only be skipped with force on ResetAllItemsToLastSaved() if unsaved data is present after the revert is completed
                if (extinseassrc) {
                    ExternalDatabaseUpdates.Remove(id);
                }
                if (itemdata.Definition.Status == GalreTia.GARNONIX.General.DatabaseStatus.Deleted) {
                    // A deleted database item is removed from the list when it has no location
                    // left. When it is only at the Database location, it is removed only if the
                    // user already saw it as an external update; otherwise it is listed for the
                    // user to confirm.
                    if (Items[index].Overview.Location == ItemLocation.Unused) { //Remove items with no location
                        Items.RemoveAt(index);
                    }
                    else if (Items[index].Overview.Location == ItemLocation.Database) {
                        if (extinseassrc) { //Remove deleted database item if it was the only present location
                            Items.RemoveAt(index);
                        }
                        else { //Add to the external queue to delete the item. Use this if to avoid repeated deletion request sent to the user
                            ExternalDatabaseUpdates.Add(Items[index].Overview.ID);
                        }
                    }
                    else { // Item have a different location, just remove the location flag since no updates have been uploaded
                        // The item still lives in the program or project, so only the Database
                        // flag is dropped. An item without pending edits is committed so the
                        // dropped flag does not show as an edit.
                        bool commit = Items[index].Model.CanCommit;
                        Items[index].Overview.Location &= ~ItemLocation.Database;
                        if (!commit) {
                            Items[index].Model.Commit();
                        }
                    }
                }
                else { // Item have not been deleted from database
                    var history = _provider.GetDatabaseItemHistory(id);
                    // Keeps the item's program and project flags and adds Database back. The list
                    // entry is replaced by a fresh Item, so any existing edit model and background
                    // data are dropped.
                    var location = (Items[index].Overview.Location & ~ItemLocation.Database); // Presever the position for the item
                    var overvw = _provider.CreateItem(itemdata, location | ItemLocation.Database, ItemState.Existing);
                    foreach (var item in history) {
                        overvw.History.Add(item);
                    }
                    Item itm = new Item(overvw, _provider);
                    itm.BackgroundData.Add(new DataVersion(overvw.Version, itemdata));
                    Items[index] = itm;
                }
            }
            else if (!extinseassrc) {
                ExternalDatabaseUpdates.Add(id);
            }
        }
        /// <summary>
        /// Update the container with item from the server
        /// </summary>
        /// <param name="id">ID of the item to reload</param>
        /// <param name="force">Default to false - setting the value to true will ignore the check if the item is in a state of external change</param>
        private void UpdateDatabaseItem(Guid id, bool force = false) {
            int itemIndex;
            for (itemIndex = 0; (itemIndex < Items.Count); itemIndex++) { // First resolve which item to update
                if (Items[itemIndex].Overview.ID == id) {
                    // Forced updates run through WaitFor and non-forced ones are queued; a queued
                    // update looks the index up again, as Items may have changed by then.
                    if (force) {
                        _requestqueue.WaitFor(() => {
                            PerformDatabaseItemUpdate(itemIndex, id, force);
                        });
                    }
                    else {
                        _requestqueue.Enqueue(() => {
                            int current = Items.IndexOf(Items.FirstOrDefault(x => x.Overview.ID == id));
                            if (current != -1) {
                                PerformDatabaseItemUpdate(current, id, force);
                            }
                        });
                    }
                    return;
                }
            }
            // An ID not in the container is added from the database.
            _requestqueue.WaitFor(() => {
                AddToItemList(id); // Just add the item if it wasn't found in container
            });
        }
        /// <summary>
        /// Update method for a single item
        /// </summary>
        /// <param name="data">Item that should be valid for the method, i.e. a GUID</param>
        public void UpdateItem(Object data) {//Initial coarse method, user should select item in the gui list, thereafter only the selceted item should be refreshed
            if (data is Guid) {
                UpdateDatabaseItem((Guid)data, false); // Have to set force to false, need check if external change pending - otherwise undone or unsaved changes are automatically resolved to an old version
            }
        }
        /// <summary>
        /// Update method for multiple items - the data array can have mixed item types
        /// </summary>
        /// <param name="data">Items of mixed typ in a list</param>
        public void UpdateItems(List<Object> data) {//Initial coarse method, user should select items in the gui list, thereafter only the selceted item should be refreshed
            _requestqueue.Enqueue(new Action(() => {
                bool flg = false;
                try {
                    // UpdatesComplete is set false only while external updates are pending, and
                    // set back in finally even if an update throws.
                    if (ExternalDatabaseUpdates.Count > 0) {
                        UpdatesComplete = false;
                        flg = true;
                    }
                    foreach (Object o in data) {
                        if (o is Guid) {
                            int itemIndex = -1;
                            for (int i = 0; (i < Items.Count) && (itemIndex == -1); i++) { // First resolve which item to update
                                if (Items[i].Overview.ID == (Guid)o) {
                                    itemIndex = i;
                                }
                            }
                            if (itemIndex != -1) {
                                // Uses the non-forced path, so items with differing local content
                                // are listed as external updates instead of being overwritten.
                                PerformDatabaseItemUpdate(itemIndex, (Guid)o, false); // Force update is not applicable since the update should continue even in the presence of pending changes
                            }
                            else {
                                AddToItemList((Guid)o); // Just add the item if it wasn't found in container
                            }
                        }
                    }
                }
                finally {
                    if (flg) {
                        UpdatesComplete = true;
                    }
                }
            }));
        }
        /// <summary>
        /// Accepts all pending external database updates
        /// </summary>
        public void AcceptExternalUpdates() {
            _requestqueue.WaitFor(() => {
                // Each pass force-updates the first pending ID and then removes one matching
                // entry, so the loop ends even if the forced update did not remove the ID itself.
                while (ExternalDatabaseUpdates.Count > 0) {
                    Guid itm = ExternalDatabaseUpdates[0];
                    UpdateDatabaseItem(itm, true); // Should always be successfull
                    int i = 0;
                    for (bool doneExits = false; i < ExternalDatabaseUpdates.Count && !doneExits; i++) {
                        if (ExternalDatabaseUpdates[i] == itm) {
                            doneExits = true;
                            ExternalDatabaseUpdates.RemoveAt(i);
                        }
                    }
                }
            });
        }
        /// <summary>
        /// Resets container items
        /// Local entries are removed from the container
        /// Items with database sources are reset to their latest saved edit location
        /// </summary>
        public void ResetAllItemsToLastSaved() {
            // Walks backwards so RemoveAt does not shift entries not yet visited.
            for (int i = Items.Count - 1; i > -1; i--) {
                Item itm = Items[i];
                // New items not bound solely to the project are dropped; a New item whose location
                // is exactly Project is kept.
                if (itm.Overview.State == ItemState.New && itm.Overview.Location != ItemLocation.Project) { // Indicates Information from User Application
                    Items.RemoveAt(i);
                }
                else if (itm.HasModel) {
                    // With no saved state, or a New state, the item is dropped unless its location
                    // is exactly Project.
                    if (itm.Model.SavedState == null || itm.Overview.State == ItemState.New) {
                        if (itm.Overview.Location != ItemLocation.Project) {
                            Items.RemoveAt(i);
                            continue;
                        }
                    }
                    if (itm.Model.SavedState != null) {
                        // Edited items get their saved data and location back. Unedited items only
                        // have a differing location restored.
                        if (itm.Overview.Edited) {
                            itm.Model.ReplaceCurrentData(itm.Model.SavedState.Item, itm.Model.SavedState.Location);
                        }
                        else if (itm.Model.SavedState.Location != itm.Model.CurrentState.Location) {
                            itm.Model.CurrentState.Location = itm.Model.SavedState.Location;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Clears the container content
        /// </summary>
        public void Clear() {
            // Queued, so the clear runs after any loads or updates already in the queue. Clearing
            // DatabaseLoaded lets LoadDatabaseItems run again.
            _requestqueue.Enqueue(new Action(() => {
                Items.Clear();
                DatabaseLoaded = false;
            }));
        }

        /// <summary>
        /// Saves a selected collection of items
        /// </summary>
        /// <param name="value">List of items to save</param>
        public void SaveItems(List<Item> value) {
            List<Item> saveondb = new List<Item>(), deleteondb = new List<Item>(), savelocal = new List<Item>();
            List<Item> deleteinlist = new List<Item>();
            foreach (Item itm in value) {
                // Only writable items with something to commit are processed; they are disabled in
                // the GUI while saving.
                if (!itm.Overview.ReadOnly && itm.Model.CanCommit) { // CanCommit is true even if only the Location have been changed - hence test for unused location as de facto delete indicator
                    itm.Model.IsEnabled = false;
                    itm.Model.ClearErrors(ErrorGroup.Save);
                    // Unused location or Deleted state means the item is removed from the list
                    // after this loop, so the list is not changed while it is being iterated.
                    if (itm.Model.CurrentState.Location == ItemLocation.Unused || itm.Overview.State == ItemState.Deleted) {
                        deleteinlist.Add(itm);
                    }
                    // Database in the current location means save to the database. Database only
                    // in the saved location means the item left the database and must be deleted
                    // there.
                    if (ContainsLocation(itm.Model.CurrentState.Location, ItemLocation.Database)) {
                        saveondb.Add(itm);
                    }
                    else if (itm.Model.SavedState != null && ContainsLocation(itm.Model.SavedState.Location, ItemLocation.Database)) {
                        deleteondb.Add(itm);
                    }
                    else {
                        savelocal.Add(itm);
                    }
                }
            }
            foreach (Item itm in deleteinlist) { //Remove all indicated list items
                Items.Remove(itm);
            }
            // All database saves go out as one batch; deletes are sent one at a time.
            SaveOnDatabase(saveondb); // Multi save procedure for all lists entries that have been saved
            foreach (var itm in saveondb) {
                ExecuteLocalSave(itm);
                itm.Model.IsEnabled = true;
            }
            foreach (var itm in deleteondb) {
                DeleteOnDatabase(itm); // Individual save procedure for all items that have been deleted
                ExecuteLocalSave(itm);
                itm.Model.IsEnabled = true;
            }
            foreach (var itm in savelocal) {
                ExecuteLocalSave(itm);
                itm.Model.IsEnabled = true;
            }
            // Items moved to Unused are not committed, so their saved state still records the
            // database location they came from.
            foreach (var itm in value) {
                if (itm.Model.CurrentState.Location != ItemLocation.Unused && itm.Model.Errors.Count == 0) {
                    itm.Model.Commit();
                }
            }
        }
        /// <summary>
        /// Save a selected item
        /// </summary>
        /// <param name="itm">Item to save</param>
        public void SaveItem(Item itm) {
            if (!itm.Overview.ReadOnly && itm.Model.CanCommit) { // CanCommit is true even if only the Location have been changed - hence test for unused location as de facto delete indicator
                itm.Model.IsEnabled = false;
                itm.Model.ClearErrors(ErrorGroup.Save);
                // The item is removed from the list before the save, but the save and local writes
                // still run on it.
                if (itm.Model.CurrentState.Location == ItemLocation.Unused || itm.Overview.State == ItemState.Deleted) {
                    Items.Remove(itm);
                }
                if (ContainsLocation(itm.Model.CurrentState.Location, ItemLocation.Database)) {
                    SaveOnDatabase(itm);
                }
                else if (itm.Model.SavedState != null && ContainsLocation(itm.Model.SavedState.Location, ItemLocation.Database)) {
                    DeleteOnDatabase(itm);
                }
                ExecuteLocalSave(itm);
                itm.Model.IsEnabled = true;
            }
            // Runs even when no save happened; Commit itself does nothing when CanCommit is false.
            if (itm.Model.CurrentState.Location != ItemLocation.Unused && itm.Model.Errors.Count == 0) {
                itm.Model.Commit();
            }
        }
        /// <summary>
        /// Delete a selected item
        /// </summary>
        /// <param name="itm">Item to delete</param>
        public void DeleteItem(Item itm) {
            // Just change the container state identifiers. Target item deletion in this function, UserInputMethods and InputElement
            itm.Model.CurrentState.Location = itm.Overview.Location = ItemLocation.Unused;
            // Unused location plus Deleted state are what SaveItem reads as a delete request.
            itm.Overview.State = ItemState.Deleted;
            SaveItem(itm); // This method automatically identifies if the item should be removed from the container sources
        }
        /// <summary>
        /// Delete a selected collection of items
        /// </summary>
        /// <param name="itm">Items to delete</param>
        public void DeleteItems(List<Item> itm) {
            foreach (var indit in itm) {
                indit.Model.CurrentState.Location = indit.Overview.Location = ItemLocation.Unused;
                indit.Overview.State = ItemState.Deleted; // The state property triggers the re-evaluation of the UserInterfaceElements
            }
            SaveItems(itm); // This method automatically identifies if the item should be removed from the container sources
        }
        /// <summary>
        /// Duplicates the selected item
        /// </summary>
        /// <param name="itm">Item to duplicate</param>
        public void DuplicateItem(Data.ParametricSectionItem itm) {
            // Works on a clone, so the passed item is not changed. The new ID and version 0 make
            // it a fresh item.
            itm = itm.Clone() as Data.ParametricSectionItem;
            itm.Definition.ID = Guid.NewGuid();
            itm.Definition.Version = 0;
            itm.Definition.Name.Default += "(Copy)";

            // Properties.ID becomes one above the highest ID currently in the list. Example:
            // existing IDs 3 and 7 give 8; an empty list gives 1.
            int autoprop = 1;
            for (int k = 0; k < Items.Count; k++) {
                var i = Items[k];
                // Fetches the current version's data per item, which may download it if it is not
                // stored yet.
                var itemdata = i.GetBackgroundData(i.Overview.Version);
                if (itemdata.Properties.ID >= autoprop) {
                    autoprop = itemdata.Properties.ID + 1;
                }
            }
            itm.Properties.ID = autoprop;
            itm.Properties.SectionID = itm.Definition.ID;
            AddItem(itm, false, ItemLocation.Unused);
        }

        public void AddError(Guid id, Error error) {
            bool done = false;
            int i = 0;
            // The error is added to every item with this ID, not just the first.
            while (!done && (i < Items.Count)) {
                Item itm = Items[i++];
                if (itm.Overview.ID == id) {
                    itm.Model.Errors.Add(error);
                }
            }
        }

        public void ResolveConflict(ContainerConflict conflict, ConflictSolution solution) {
            // Conflicts are resolved only after the database has loaded; otherwise this throws.
            // The queue's step is taken before loadedLock, in the order a queued load takes both, so
            // neither waits for the other and the lists change on one thread at a time.
            _requestqueue.WaitFor(() => { lock (loadedLock) {
                if (DatabaseLoaded) {
                    switch (solution) {
                        case ConflictSolution.AddAsNew:
                            _requestqueue.WaitFor(() => {
                                // A fresh ID is drawn whenever an existing item uses the current
                                // one, so the added item does not clash by ID with the items
                                // already checked.
                                Guid newid = conflict.ProposedItemData.ID;
                                foreach (Item i in Items) {
                                    if (i.Overview.ID == newid) {
                                        newid = Guid.NewGuid();
                                    }
                                }
                                conflict.ProposedItemData.ID = newid;
                                conflict.ProposedItemData.Definition.ReadOnly = false;
                                conflict.ProposedItemData.Version = 0;
                                conflict.ProposedItemData.LastSaved = DateTime.UtcNow;
                                conflict.ProposedItem.Data = new ParametricSectionDefinition() { Definition = conflict.ProposedItemData.Definition };
                                var overviewItem = _provider.CreateItem(conflict.ProposedItemData, conflict.ProposedItem.Location, conflict.ProposedItem.State);
                                Item itm = new Item(overviewItem, _provider);
                                // The copy is stored as a new version-0 item with its own data,
                                // then the conflict is removed.
                                itm.BackgroundData.Add(new DataVersion(0, conflict.ProposedItemData));
                                itm.Overview.Edited = (itm.Overview.State == ItemState.New);
                                Items.Add(itm);
                                UnresolvedConflicts.Remove(conflict);
                            });
                            break;
                        case ConflictSolution.ChangeToExisting:
                            if (conflict.Candidates.Count > 0) {
                                var cand = conflict.Candidates[conflict.SelectedCandidateIndex];
                                // The proposed item is not added; its location is joined onto the
                                // chosen existing item and listeners are told to swap references.
                                cand.ListItem.Overview.Location |= conflict.ProposedItem.Location;
                                OnItemReplaced(conflict.ProposedItem, cand.ListItem);
                                UnresolvedConflicts.Remove(conflict);
                            }
                            else {
                                throw new Exception("missing a candidate to change");
                            }
                            break;
                        case ConflictSolution.UpdateExisting:
                            if (conflict.Candidates.Count > 0) {
                                var cand = conflict.Candidates[conflict.SelectedCandidateIndex];
                                // The proposed content takes the chosen item's ID, version and
                                // LastSaved, so it becomes an edit of that item. It is set as
                                // current data but not committed, so it shows as unsaved.
                                Data.ParametricSectionItem newItemData = (Data.ParametricSectionItem)conflict.ProposedItemData.Clone();
                                newItemData.ID = cand.ListItem.Overview.ID;
                                newItemData.Version = cand.ListItem.Overview.Version;
                                newItemData.LastSaved = cand.ListItem.Overview.LastSaved;
                                EditModel.DataProvider editModelData = (EditModel.DataProvider)cand.ListItem.Model.CurrentState.Data.Clone();
                                editModelData.Item = newItemData;
                                editModelData.Location |= conflict.ProposedItem.Location;
                                cand.ListItem.Model.CurrentState.Data = editModelData;
                                OnItemReplaced(conflict.ProposedItem, cand.ListItem);
                                UnresolvedConflicts.Remove(conflict);
                            }
                            else {
                                throw new Exception("missing a candidate to change");
                            }
                            break;
                        default:
                            throw new NotImplementedException("Can't resolve conflict yet for " + solution);
                    }
                }
                else {
                    throw new AccessViolationException("Container update in progress");
                }
            } });
        }

        #endregion

        #region Constructs

        /// <summary>
        /// Holds information about version data
        /// </summary>
        public class DataVersion {
            public int Version { get; private set; }
            public Data.ParametricSectionItem Data { get; private set; }
            public DataVersion(int v, Data.ParametricSectionItem dt) {
                Version = v;
                Data = dt;
            }
        }
        /// <summary>
        /// Container edit model that enables the item to have a version that differentiate.
        /// The versioning makes it possible to compared loaded values with saved, and to hand implicit undo- and redo options
        /// </summary>
        public class EditModel : Notifier {
            /// <summary>
            /// Forwards CanUndo and CanRedo changes from the memento manager to listeners of the
            /// engine.
            /// </summary>
            internal class UndoRedoEngine : UndoRedoEngine<DataProvider> {
                public UndoRedoEngine(StateProvider stateprovider) {
                    _mm = new MementoManager();
                    _mm.PropertyChanged += (s, e) => {
                        switch (e.PropertyName) {
                            case nameof(CanUndo):
                                OnPropertyChanged(nameof(CanUndo));
                                break;
                            case nameof(CanRedo):
                                OnPropertyChanged(nameof(CanRedo));
                                break;
                        }
                    };
                    _provider = stateprovider;
                }
                public void UpdateVersionInformation(int v, DateTime dt) {
                    ((MementoManager)_mm).UpdateVersionInformation(v, dt);
                }
            }
            internal class MementoManager : MementoManager<DataProvider> {
                /// <summary>
                /// Stamps every undo and redo snapshot with the new version and save time, so
                /// stepping back through history does not revert those fields.
                /// </summary>
                public void UpdateVersionInformation(int v, DateTime dt) {
                    foreach (var undo in _undoStack) {
                        undo.State.Item.Version = v;
                        undo.State.Item.LastSaved = dt;
                    }
                    foreach (var redo in _redoStack) {
                        redo.State.Item.Version = v;
                        redo.State.Item.LastSaved = dt;
                    }
                }
            }

            #region State Variables

            ParametricSectionOverviewItem _overview;

            UndoRedoEngine _undoredo;

            DataProvider _ss;
            StateProvider _oldversioncontainer;

            int _selversion;
            Func<int, Data.ParametricSectionItem> _getversion;

            /// <summary>
            /// _en starts true so a new model is enabled before anything disables it.
            /// </summary>
            bool _undoredoactive, _en = true; // _en need to be true when initialized

            #endregion

            #region Structs

            /// <summary>
            /// Container edit model provider so that an item can be given more advanced data i.e. <see cref="SavedState"/>
            /// </summary>
            public class DataProvider : ICloneable, IEquatable<DataProvider> {
                public Data.ParametricSectionItem Item { get; set; }
                public ItemLocation Location { get; set; }

                public object Clone() {
                    return new DataProvider() { Item = (Data.ParametricSectionItem)Item.Clone(), Location = Location };
                }
                public bool Equals(DataProvider other) {
                    return (Item.Equals(other.Item) && (Location == other.Location));
                }
            }
            /// <summary>
            /// Container state provider for the edit model This version fires propertychanged when info is updated
            /// </summary>
            public class StateProvider : NotifyObject<DataProvider> {
                public ParametricSectionItem Item { get; private set; }
                public ItemLocation Location { get => _data.Location; set { _data.Location = value; OnPropertyChanged(nameof(Location)); } }
            }

            #endregion

            #region Container model

            /// <summary>
            /// Saved state for contanier item
            /// This is the latest saved state, if state has both project and database locations, this state is onlly useed for the project location
            /// </summary>
            public DataProvider SavedState {
                get => _ss;
                set { _ss = value; OnPropertyChanged(nameof(SavedState)); }
            }
            /// <summary>
            /// Current state for the item
            /// </summary>
            public StateProvider CurrentState { get; private set; }
            /// <summary>
            /// Selected state for the item - gives the item preview functionality
            /// </summary>
            public StateProvider SelectedVersionState {
                get {
                    // The latest version returns the live state. Older versions load into a
                    // separate reusable container marked Database and disable editing, so a
                    // preview is never edited.
                    if (HasVersions == false || _selversion == AvailableVersions[AvailableVersions.Count - 1]) {
                        IsEnabled = true;
                        return CurrentState;
                    }
                    else {
                        IsEnabled = false;
                        Data.ParametricSectionItem a = _getversion.Invoke(_selversion);
                        var p2 = new DataProvider() { Item = a, Location = ItemLocation.Database };
                        _oldversioncontainer.Data = p2; // need to restore data providerinstance since the containter is still used for sesible undo operations
                        return _oldversioncontainer;
                    }
                }
            }
            /// <summary>
            /// Available container item versions for the edit
            /// </summary>
            public ObservableCollection<int> AvailableVersions { get; private set; }
            /// <summary>
            /// Check if the container have different versions
            /// </summary>
            public bool HasVersions => AvailableVersions.Count > 1;
            /// <summary>
            /// Version for the edit model
            /// </summary>
            public int SelectedVersion {
                get => _selversion;
                set { _selversion = value; OnPropertyChanged(nameof(SelectedVersion)); OnPropertyChanged(nameof(IsEnabled)); OnPropertyChanged(nameof(SelectedVersionState)); }
            }
            /// <summary>
            /// Check if current model can save new data to file
            /// </summary>
            public bool CanCommit {
                get {
                    // New items count as committable once they have a location, and deleted items
                    // always do. Otherwise a missing saved state means committable, and a saved
                    // state means a location or data difference is needed.
                    if (((_overview.State == ItemState.New) && (CurrentState.Location != ItemLocation.Unused)) || _overview.State == ItemState.Deleted) {
                        return true;
                    }
                    else {
                        if (SavedState != null) { //SavedState is eventual null if the item have a new overview
                            return ((CurrentState.Location != SavedState.Location) || (!CurrentState.Data.Equals(SavedState)));
                        }
                        return true;
                    }
                }
            }
            /// <summary>
            /// Check if current item state can be undone
            /// </summary>
            public bool CanUndo => _undoredo.CanUndo;
            /// <summary>
            /// Check if currently undone changes can be redone
            /// </summary>
            public bool CanRedo => _undoredo.CanRedo;
            /// <summary>
            /// Enables the GUI to disable the model
            /// </summary>
            public bool IsEnabled { //Need to call an propertychange on enable flag
                get {
                    // Enabled only when the latest version is selected and the flag is set.
                    bool b = (HasVersions == false || _selversion == AvailableVersions[AvailableVersions.Count - 1]);
                    return (_en ? b : false);
                }
                set { _en = value; OnPropertyChanged(nameof(IsEnabled)); }
            }
            /// <summary>
            /// Container edit model errors
            /// </summary>
            public ObservableCollection<Error> Errors { get; private set; }

            #endregion

            #region Constructs

            /// <summary>
            /// Construct a new edit model for the item
            /// </summary>
            /// <param name="overview">Container overviewitem</param>
            /// <param name="getversion">Method for getting versionized data - should access data prior to request it from the data provider</param>
            public EditModel(ParametricSectionOverviewItem overview, Func<int, Data.ParametricSectionItem> getversion) {
                Errors = new ObservableCollection<Error>();

                _getversion = getversion;
                _overview = overview;
                _overview.PropertyChanged += Overview_PropertyChanged; //Updated container, initiate listener when Location or other changeable properties change on the overview
                _undoredoactive = false;
                _getversion = getversion;
                AvailableVersions = new ObservableCollection<int>();
                AvailableVersions.CollectionChanged += (s, e) => {
                    OnPropertyChanged(nameof(SelectedVersion));
                    OnPropertyChanged(nameof(IsEnabled));
                    OnPropertyChanged(nameof(HasVersions));
                };
                // Version 0 offers only version 0; version n offers 1..n. Example: version 3 gives
                // [1,2,3].
                var v = overview.Version;
                if (v == 0) {
                    AvailableVersions.Add(0);
                }
                else {
                    for (int i = 1; i <= v; i++) {
                        AvailableVersions.Add(i);
                    }
                }
                _oldversioncontainer = new StateProvider();
                // Current data is loaded for the overview's version. Only Existing items start
                // with a saved state, so new items stay committable.
                var data = getversion.Invoke(v);
                CurrentState = new StateProvider() { Data = new DataProvider() { Item = data, Location = _overview.Location } };
                if (overview.State == ItemState.Existing) {
                    SavedState = (DataProvider)CurrentState.Data.Clone();
                }
                _undoredo = new UndoRedoEngine(CurrentState);
                _undoredo.PropertyChanged += (s, e) => {
                    switch (e.PropertyName) {
                        case nameof(CanUndo):
                            OnPropertyChanged(e.PropertyName);
                            break;
                        case nameof(CanRedo):
                            OnPropertyChanged(e.PropertyName);
                            break;
                    }
                };
                CurrentState.PropertyChanged += CurrentState_PropertyChanged;
                // The loaded state is the base undo entry. Undo recording starts only afterwards,
                // so setup changes are not recorded.
                _undoredo.SaveState("Loaded", new object[0], false);
                _undoredoactive = true;
                SelectedVersion = AvailableVersions[AvailableVersions.Count - 1];
                _overview.Edited = CanCommit;
            }

            #endregion

            #region Private methods

            /// <summary>
            /// Helper method to create undo action to handle property change contraction
            /// </summary>
            /// <param name="e">Trace of property change</param>
            /// <returns></returns>
            private static object[] CreateUndoArgumentsFromTrace(PropertyChangedEventArgsWithTracking e) {
                var trace = e.Origin;
                List<object> undoargs = new List<object>();
                // The trace is read from its last entry backwards. Each level adds the sender type
                // name, its public ID property value when there is one, and the property name.
                for (int i = 0; i < trace.Count; i++) {//Stack and get indecies reverse
                    PropertyChangedEventArgsWithTracking.Trace distaceFrom = trace[trace.Count - 1 - i];
                    Type t = (distaceFrom.Sender).GetType();
                    undoargs.Add(t.ToString());
                    var idSource = t.GetProperty("ID", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.IgnoreCase);
                    if (idSource != null) {
                        undoargs.Add(idSource.GetValue(distaceFrom.Sender));
                    }
                    undoargs.Add(distaceFrom.PropertyName);
                }
                return undoargs.ToArray();
            }
            /// <summary>
            /// Set the CurrentState as the saved state
            /// </summary>
            internal void Commit() {
                // Commit does nothing when nothing differs, so repeated commits cost nothing.
                if (CanCommit) {
                    SavedState = (DataProvider)CurrentState.Data.Clone();
                    _overview.Edited = false;
                    OnPropertyChanged(nameof(CanCommit));
                }
            }
            /// <summary>
            /// Replace the current item with new data and location - this operation doesn't flag edit state - that part is handled in Current CurrentState_PropertyChanged(...)
            /// </summary>
            /// <param name="data">Item data to replace current data</param>
            /// <param name="loc">Location of the item</param>
            public void ReplaceCurrentData(Data.ParametricSectionItem data, ItemLocation loc) {
                // Nothing changes when the data and location are already equal.
                if (!data.Equals(CurrentState.Data.Item) || loc != CurrentState.Location) { // Just compare against location if the user have changed the location, versions might have changed without the user updating the fields
                    int cntv = (CurrentState.Item).Data.Version; // Get container version
                    // When only version fields differ, the swap runs with undo recording off, so a
                    // version bump is not recorded as a user edit.
                    if (data.HasEqualContent(CurrentState.Data.Item) && loc == CurrentState.Data.Location) { // Edge case data is just the same save for the version number - don't trigger response
                        bool rstore = _undoredoactive; //temp var to restore state
                        _undoredoactive = false; //disable undo  
                        // The data is cloned so later edits to the state do not change the
                        // caller's instance.
                        CurrentState.Data = new DataProvider() { Item = (Data.ParametricSectionItem)data.Clone(), Location = loc }; // Need to clone data since it also can be summited to the entry edit and thereby actively edited
                        _undoredoactive = rstore; //restore undo state
                    }
                    else {
                        CurrentState.Data = new DataProvider() { Item = (Data.ParametricSectionItem)data.Clone(), Location = loc }; // Need to clone data since it also can be summited to the entry edit and thereby actively edited
                    }
                    _undoredo.UpdateVersionInformation(data.Version, data.LastSaved);
                    // A new item's placeholder version 0 is replaced by the saved version, then
                    // the new version is selected.
                    if (cntv == 0) { // If container version is 0, it is a new item and the version should be removed and replaced by the new version
                        AvailableVersions.Remove(cntv);
                    }
                    AvailableVersions.Add(data.Version);
                    SelectedVersion = data.Version;
                    OnPropertyChanged(nameof(CanUndo));
                    OnPropertyChanged(nameof(CanRedo));
                }
            }

            #endregion

            #region Public methods

            /// <summary>
            /// Execute undo operation on the container edit model
            /// </summary>
            public void Undo() {
                if (_undoredo.CanUndo) {
                    _undoredo.ExecuteUndo(1);
                }
            }
            /// <summary>
            /// Execute redo operation on the container edit model
            /// </summary>
            public void Redo() {
                if (_undoredo.CanRedo) {
                    _undoredo.ExecuteRedo(1);
                }
            }
            /// <summary>
            /// Clear all container edit errors related to a group
            /// </summary>
            /// <param name="grp">Group to remove errors for</param>
            public void ClearErrors(ErrorGroup grp) {
                int ind = Errors.Count;
                while ((ind -= 1) >= 0) {
                    if (Errors[ind].Group == grp) {
                        Errors.RemoveAt(ind);
                    }
                }
            }

            #endregion

            #region Events handling

            private void CurrentState_PropertyChanged(object sender, PropertyChangedEventArgs e) {
                // Changes caused by undo or redo themselves are not recorded again.
                if (_undoredoactive && !_undoredo.Executing) {
                    switch (e.PropertyName) {
                        default:
                            //Determine edit state
                            if (e.GetType() == typeof(PropertyChangedEventArgsWithTracking)) {
                                var args = CreateUndoArgumentsFromTrace((PropertyChangedEventArgsWithTracking)e);
                                _undoredo.SaveState("EditInformation", args, true);
                            }
                            else {
                                _undoredo.SaveState("EditInformation", new object[] { e.PropertyName }, true);
                            }
                            break;
                    }
                }
                OnPropertyChanged(nameof(CanCommit)); //Trigger to avoid needing to write to the working copy


                // The overview listener is detached while the overview is written from the current
                // state; otherwise Overview_PropertyChanged would write back into the current
                // state.
                _overview.PropertyChanged -= Overview_PropertyChanged;
                _overview.Update(CurrentState.Item); // Resets all overview properties on edit - this step should eleminate any saved versions
                _overview.Name.Data = CurrentState.Item.Data.Name;
                _overview.Location = CurrentState.Location;
                _overview.Edited = CanCommit; //Trigger need set edited
                _overview.PropertyChanged += Overview_PropertyChanged;
            }
            private void Overview_PropertyChanged(object sender, PropertyChangedEventArgs e) {
                // Mirror of the above: the current-state handler is detached while the overview's
                // name and location are copied in, so no undo step or loop is triggered.
                CurrentState.PropertyChanged -= CurrentState_PropertyChanged;
                //This is a bit overkill, since it updates all properties independently of if it is the Name that triggers, or if the refresh button have been called

                CurrentState.Item.Definition.Name.Data = _overview.Name.Data; // Issue, the name don't propegate back if the user select "Save and close" UserInterFaceElements are still connected to the Overview
                CurrentState.Location = _overview.Location;

                CurrentState.PropertyChanged += CurrentState_PropertyChanged;
                _overview.PropertyChanged -= Overview_PropertyChanged;
                _overview.Edited = CanCommit;
                _overview.PropertyChanged += Overview_PropertyChanged;

                OnPropertyChanged(nameof(CanCommit));
            }

            #endregion
        }
        /// <summary>
        /// Encapsulates data and corresponding edit model
        /// </summary>
        public class Item : Notifier {
            #region State variables

            ParametricSectionOverviewItem _ov;
            EditModel _v;

            IDataProvider<ParametricSectionOverviewItem, Data.ParametricSectionItem> _prov;
            private object _backgrounddatalock = new object();

            #endregion

            public ParametricSectionOverviewItem Overview {
                get => _ov;
                private set { _ov = value; OnPropertyChanged(nameof(Overview)); }
            }
            public ObservableCollection<DataVersion> BackgroundData { get; private set; } // Background data is flagged as data from the earliest possible source
            public EditModel Model {
                get {
                    // The edit model is built lazily on first access; HasModel reports whether
                    // that happened without creating one.
                    if (_v == null) {
                        _v = new EditModel(_ov, GetBackgroundData);
                    }
                    return _v;
                }
            }
            public bool HasModel => !(_v == null);

            public Item(ParametricSectionOverviewItem overview, IDataProvider<ParametricSectionOverviewItem, Data.ParametricSectionItem> prov) {
                BackgroundData = new ObservableCollection<DataVersion>();
                Overview = overview;
                _prov = prov;
            }
            /// <summary>
            /// Market as single thread to eliminate issue with asynchronously refetched backgrounddata that removes the calculated indexes, i.e. reports a backgrounddata empty exception when not
            /// </summary>
            /// <param name="version">Version to request in background data</param>
            /// <returns>Background data for requested request</returns>
            public Data.ParametricSectionItem GetBackgroundData(int version) {
                // The lock makes the search and the provider fetch one step per item. The first
                // fetch of a missing version is cached, and a null result is not cached, so it is
                // requested again next time.
                lock (_backgrounddatalock) {
                    int i = 0;
                    Data.ParametricSectionItem dt = null;
                    while (i < BackgroundData.Count && dt == null) {
                        DataVersion check = BackgroundData[i++];
                        if (check.Version == version) {
                            dt = check.Data;
                        }
                    }
                    if (dt == null) {
                        dt = _prov.GetDatabaseItemData(_ov.ID, version); // Request new data from provider if nothing present in the container instance
                        if (dt != null) {
                            BackgroundData.Add(new DataVersion(version, dt));
                        }
                    }
                    return dt;
                }
            }

            /// <summary>
            /// Clear the associated edit model - triggers a creation of a new model when is next requested
            /// </summary>
            public void ResetModel() {
                _v = null;
            }
        }
        /// <summary>
        /// Handles the version conflict
        /// </summary>
        public class ContainerConflict : Notifier {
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
                /// A candidate sharing content beats one that does not; between equals the higher
                /// version wins. Example: (true, v2) beats (false, v5), and (false, v5) beats
                /// (false, v3).
                /// </summary>
                internal bool IsBetterThan(Candidate c) {
                    if (this.SharesContent == c.SharesContent) {
                        return this.Version > c.Version;
                    }
                    else {
                        return this.SharesContent;
                    }
                }
            }

            #region State Variables
            int _selcandidateIndex;
            #endregion

            #region Public Properties

            public Guid ID { get; private set; } // Constant for the conflict - enables GUI positioning
            public ConflictType Description { get; private set; } // What type of conflict
            public ParametricSectionOverviewItem ProposedItem { get; private set; } // The item that is in conflict
            public Data.ParametricSectionItem ProposedItemData { get; private set; } // Data for the item that is in conflict
            public List<Candidate> Candidates { get; private set; } // Optional candidates to resolve the issue (if candidates exist the item data is already present in the list)
            /// <summary>
            /// Used as an index into Candidates when resolving, so it must stay within its range.
            /// </summary>
            public int SelectedCandidateIndex { get => _selcandidateIndex; set { _selcandidateIndex = value; OnPropertyChanged(nameof(SelectedCandidateIndex)); } }

            #endregion

            public ContainerConflict(ConflictType d, ParametricSectionOverviewItem pi, Data.ParametricSectionItem pid, List<Candidate> cand) {
                ID = Guid.NewGuid();
                Description = d;
                ProposedItem = pi;
                ProposedItemData = pid;
                Candidates = cand;
            }
        }
        public class ItemReplaceEventArgs : EventArgs {
            public Item TargeParametricSectionOverviewItem { get; private set; }
            public ParametricSectionOverviewItem OrginalItem { get; private set; }
            public ItemReplaceEventArgs(ParametricSectionOverviewItem orig, Item by) {
                TargeParametricSectionOverviewItem = by;
                OrginalItem = orig;
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Event used to replace the item in the container - ensures that the data is updated for an additional method
        /// </summary>
        public event EventHandler<ItemReplaceEventArgs> ItemReplaced;

        protected void OnItemReplaced(ParametricSectionOverviewItem orig, Item by) {
            ItemReplaced?.Invoke((this), new ItemReplaceEventArgs(orig, by));
        }

        /// <summary>
        /// Event used to indicate container error events - currently only used for indicating GUI instruction paths to the user
        /// </summary>
        public event EventHandler<ErrorEventArgs> ErrorReceived;
        private void _ErrorReceived(object sender, ErrorEventArgs e) {
            ErrorReceived?.Invoke(this, e);
        }

        #endregion
    }
}
