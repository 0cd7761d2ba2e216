/*
 * Gathers section items from a database, the program and the project into one observable list,
 * merging entries that share an ID and turning any merge it cannot settle into a conflict for the
 * user to resolve. Load queues a database pass and then program and project passes on a request
 * queue. Each entry in those passes runs through TryAddOrMergeItem, which tries an ID merge, then
 * a content-based duplicate search, and otherwise appends. Each Item pairs an overview with cached
 * data versions and a lazily built EditModel that holds current and saved state with undo and
 * redo. Saves write to the database, program and project according to location flags and then
 * commit the model, and while ExternalDatabaseUpdates holds any ID the database save and delete
 * paths refuse to run.
 */
using GalreTia.Gateway.Client.Data;
using GalreTia.Gateway.Client.Services;
using GalreTia.MVVM;
using GalreTia.GARNONIX.General;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

namespace GalreTia.Gateway.Client
{
    /// <summary>
    /// The shared state is Items, UnresolvedConflicts and ExternalDatabaseUpdates. Loads, queued
    /// adds, updates and conflict resolution reach it through _requestqueue, while SaveItem,
    /// SaveItems, DeleteItem, ResetAllItemsToLastSaved and AddError change it directly, without the
    /// queue.
    /// </summary>
    public class CustomSectionDataContainer : Notifier, IDataContainer
    {
        // Tracking variables
        private RequestQueue _requestqueue;

        /// <summary>
        /// Taken only around additions in AddConflict; the Remove and Clear calls on
        /// UnresolvedConflicts elsewhere do not take it.
        /// </summary>
        private readonly object _conflictlock = new object();
        /// <summary>
        /// Held for the whole database pass and for every conflict resolution, so a conflict is not
        /// resolved while LoadDatabaseItems is rebuilding Items and retrying older conflicts.
        /// </summary>
        private object loadedLock = new object();

        /// <summary>
        /// Source of all item data: database reads, writes and deletes, the program and project
        /// item lists and saves, and CreateItem, which wraps data in an overview item with a given
        /// location and state.
        /// </summary>
        private IDataProvider<CustomSectionOverviewItem, Data.CustomSectionItem> _provider;

        private string _title;

        /// <summary>
        /// Each flag raises PropertyChanged through its setter below; only DatabaseLoaded is ever
        /// set back to false, by Clear.
        /// </summary>
        private bool _databaseLoaded, _programLoaded, _projectLoaded, _updatesComplete;

        // Public interface
        public string Title
        {
            get { return _title; }
            set
            {
                _title = value;
                this.OnPropertyChanged(nameof(Title));
            }
        }

        /// <summary>
        /// The merged list that every load, merge, update and save path reads and changes; its
        /// items are located by Overview.ID with linear scans.
        /// </summary>
        public ObservableCollection<Item> Items { get; private set; }

        /// <summary>
        /// IDs whose database revision differs from the copy in Items and was not applied; while
        /// any are present, SaveOnDatabase and DeleteOnDatabase stop and report an error instead of
        /// writing.
        /// </summary>
        public ObservableCollection<Guid> ExternalDatabaseUpdates { get; private set; }

        /// <summary>
        /// Pairs a version number with the data read for that version; Item.BackgroundData holds
        /// these, and the merge paths insert them in ascending version order where they can.
        /// </summary>
        public class DataVersion {
            public int Version { get; private set; }

            public Data.CustomSectionItem Data { get; private set; }

            public DataVersion(int v, Data.CustomSectionItem dt) {
                Version = v;
                Data = dt;
            }
        }



        /// <summary>
        /// With Complete, database items added during the database pass get their data read at
        /// once; any other mode adds them without background data, which GetBackgroundData later
        /// reads on demand.
        /// </summary>
        public DataContainerItemOptions ItemMode { get; private set; }


        /// <summary>
        /// Proposals that could not be merged automatically; each waits here until ResolveConflict
        /// removes it, or until the next database pass clears the list and feeds every proposal
        /// through the merge again.
        /// </summary>
        public ObservableCollection<ContainerConflict> UnresolvedConflicts { get; private set; }

        /// <summary>
        /// Set true at the end of LoadDatabaseItems and false by Clear; while it is false
        /// LoadDatabaseItems rebuilds the list, and ResolveConflict throws instead of resolving.
        /// </summary>
        public bool DatabaseLoaded
        {
            get { return _databaseLoaded; }
            private set
            {
                _databaseLoaded = value;
                this.OnPropertyChanged(nameof(DatabaseLoaded));
            }
        }
        /// <summary>
        /// Set when the program pass ends; nothing in this class sets it back to false, so after
        /// Clear and a new Load it stays true throughout.
        /// </summary>
        public bool ProgramLoaded
        {
            get { return _programLoaded; }
            private set
            {
                _programLoaded = value; 
                this.OnPropertyChanged(nameof(ProgramLoaded));
            }
        }
        public bool ProjectLoaded
        {
            get { return _projectLoaded; }
            private set
            {
                _projectLoaded = value; 
                this.OnPropertyChanged(nameof(ProjectLoaded));
            }
        }

        /// <summary>
        /// Set false only by UpdateItems when external updates are pending as its batch starts, and
        /// back to true when that batch ends, even if it throws.
        /// </summary>
        public bool UpdatesComplete
        {
            get { return _updatesComplete; }
            private set
            {
                _updatesComplete = value; 
                this.OnPropertyChanged(nameof(UpdatesComplete));
            }
        }



        /// <summary>
        /// Nothing is loaded here; Load queues the passes. Without an itemmode argument, database
        /// items are read with their data.
        /// </summary>
        public CustomSectionDataContainer(IDataProvider<CustomSectionOverviewItem, Data.CustomSectionItem> provider, DataContainerItemOptions itemmode = DataContainerItemOptions.Complete)
        {
            _requestqueue = new RequestQueue();
            _provider = provider;
            Items = new ObservableCollection<Item>();
            ItemMode = itemmode;
            UnresolvedConflicts = new ObservableCollection<ContainerConflict>();
            ExternalDatabaseUpdates = new ObservableCollection<Guid>();
        }


        /// <summary>
        /// Each call wraps the proposal and its candidates in a new ContainerConflict with its own
        /// ID, so the same proposal can appear in several conflicts.
        /// </summary>
        private void AddConflict(ConflictType descr, CustomSectionOverviewItem itm, Data.CustomSectionItem dt, List<ContainerConflict.Candidate> cand)
        {
            lock (_conflictlock)
            {
                UnresolvedConflicts.Add(new ContainerConflict(descr, itm, dt, cand));
            }
        }
        /// <summary>
        /// True when every flag of testlocation is set in reflocation. Example: with reflocation
        /// Program|Database, testlocation Database gives Database == Database, true, while
        /// testlocation Project masks to nothing and gives false. A testlocation with no flags
        /// always gives true.
        /// </summary>
        private bool ContainsLocation(ItemLocation reflocation, ItemLocation testlocation)
        {
            return (reflocation & testlocation) == testlocation;
        }


        /// <summary>
        /// Rebuilds the database part of the list: drops the database flag from every kept item,
        /// reads all database items, re-marks those whose version and data match, records differing
        /// ones as external updates, appends unknown ones, and finally retries every unresolved
        /// conflict.
        /// </summary>
        private void LoadDatabaseItems()
        {

            lock (loadedLock)
            {
                // A second queued database pass does nothing until Clear resets the flag.
                if (DatabaseLoaded)
                    return;
                // Emptied first because this pass works out again which IDs differ from the
                // database.
                ExternalDatabaseUpdates.Clear();
                // The loop keeps items that are in the program or project and removes items known
                // only from the database. Example: locations [Database, Program|Database, Project]
                // leave [Program, Project], with index ending at 2.
                var allok = Items.Count > 0;
                int index = 0;
                while (allok)
                {
                    if (ContainsLocation(Items[index].Overview.Location, ItemLocation.Program) || ContainsLocation(Items[index].Overview.Location, ItemLocation.Project))
                    {
                        // Reading Model builds an EditModel for the item if it had none. CanCommit
                        // is read before the flag changes, so an item without pending edits is
                        // committed afterwards and the lost database flag does not show as an
                        // unsaved edit.
                        var canCommit = Items[index].Model.CanCommit;
                        Items[index].Overview.Location &= ~ItemLocation.Database;
                        if (!canCommit)
                        {
                            Items[index].Model.Commit();
                        }
                        index++;
                    }
                    else
                    {
                        Items.RemoveAt(index);
                    }
                    allok = index < Items.Count;
                }
                // The search below only covers items kept from before, so database items appended
                // during this loop are never matched against one another.
                var listitemcount = Items.Count;



                var dbitms = _provider.GetDatabaseItems();
                var externalupdates = new List<System.Guid>();
                foreach (var dbitm in dbitms)
                {
                    var found = false;
                    var listindex = -1;
                    // An ID match sets listindex even when the version or data differ; found is
                    // true only when the versions agree and the cached data for that version
                    // equals the database data.
                    for (index = 0; index < listitemcount && !found; index++)
                    {
                        if (Items[index].Overview.ID == dbitm.ID)
                        {
                            listindex = index;
                            if (Items[index].Overview.Version == dbitm.Version)
                            {
                                var dbdata = _provider.GetDatabaseItemData(dbitm.ID, dbitm.Version);
                                // GetBackgroundData reads the database for that version when it is
                                // not cached, and caches what it reads.
                                found = Items[index].GetBackgroundData(Items[index].Overview.Version).Equals(dbdata);
                            }
                        }
                    }
                    if (found)
                    {
                        // Same pattern as above: the database flag is added back and, if nothing
                        // else was pending, committed so it is part of the saved state.
                        var commit = Items[listindex].Model.CanCommit;
                        Items[listindex].Overview.Location |= ItemLocation.Database;
                        if (!commit)
                        {
                            Items[listindex].Model.Commit();
                        }
                    }
                    else
                    {
                        // The ID is in the list but its version or data differ; the list item is
                        // left unchanged and the ID is published as an external update after the
                        // pass.
                        if (listindex != -1)
                        {
                            // A different database version already exists in the container
                            externalupdates.Add(dbitm.ID);
                        }
                        else
                        {
                            // An ID not in the list is appended, with its data only in Complete
                            // mode.
                            var dbitmdata = ItemMode == DataContainerItemOptions.Complete ? _provider.GetDatabaseItemData(dbitm.ID, dbitm.Version) : null;
                            AddToItemList(dbitm, dbitmdata);
                        }

                    }
                }

                // Conflicts are copied out and the list emptied before retrying, because each
                // retry may add a new conflict to UnresolvedConflicts while it is being walked;
                // proposals that still do not merge come back as fresh conflicts.
                var nocontainerconflicts = new List<ContainerConflict>();
                foreach (var conflict in UnresolvedConflicts)
                {
                    nocontainerconflicts.Add(conflict);
                }
                UnresolvedConflicts.Clear();
                foreach (var conflict in nocontainerconflicts)
                {
                    TryAddOrMergeItem(conflict.ProposedItem, conflict.ProposedItemData);
                }

                // Set before the external updates are published, so listeners of
                // ExternalDatabaseUpdates already see the pass as done.
                DatabaseLoaded = true;

                foreach (var exc in externalupdates)
                {
                    ExternalDatabaseUpdates.Add(exc);
                }
                
            }
        }

        /// <summary>
        /// Each program item is wrapped as an existing item located in the program and merged by ID
        /// or content with what is already listed; the flag is set even when there were no items.
        /// </summary>
        private void LoadProgramItems()
        {
            var items = _provider.GetProgramItemDatas();
            foreach (var item in items)
            {
                TryAddOrMergeItem(_provider.CreateItem(item, ItemLocation.Program, ItemState.Existing), item);
            }
            ProgramLoaded = true;
        }

        /// <summary>
        /// Same as the program pass, with the project location; Load queues it last.
        /// </summary>
        private void LoadProjectItems()
        {
            var items = _provider.GetProjectItemDatas();
            foreach (var item in items)
            {
                TryAddOrMergeItem(_provider.CreateItem(item, ItemLocation.Project, ItemState.Existing), item);
            }
            ProjectLoaded = true;
        }


        /// <summary>
        /// Adds candidates for a possible duplicate of newitm found by content. With history, every
        /// history entry whose critical hash equals the new data's gives a candidate, sharing
        /// content when the full content hash also matches. Without history, one comparison against
        /// the item's first cached version. Null data adds nothing.
        /// </summary>
        private void InspectContent(Item listitem, CustomSectionOverviewItem newitm, Data.CustomSectionItem newitmdata, ref List<ContainerConflict.Candidate> candidates)
        {
            if (newitmdata != null)
            {
                // At least the static data is equal

                if (listitem.Overview.History != null && listitem.Overview.History.Count > 0)
                {
                    // item has history available, which is enough to resolve if the content has been created before and can thus be merged
                    foreach (var h in listitem.Overview.History)
                    {
                        if (h.CriticalContentHashCode == newitmdata.GetCriticalContentHashCode())
                        {
                            // merge with the following:
                            candidates.Add(new ContainerConflict.Candidate(listitem, h.ContentHashCode == newitmdata.GetContentHashCode(), h.Version));
                        }
                    }
                }
                else
                {
                    // item has no hitory, so we can only check the current version
                    var listitemcurdata = listitem.BackgroundData.Count > 0 ? listitem.BackgroundData[0] : new DataVersion(listitem.Overview.Version, listitem.GetBackgroundData(listitem.Overview.Version));

                    if (listitemcurdata.Data != null && listitemcurdata.Data.GetCriticalContentHashCode() == newitmdata.GetCriticalContentHashCode())
                    {
                        candidates.Add(new ContainerConflict.Candidate(listitem, listitemcurdata.Data.HasEqualContent(newitmdata), listitemcurdata.Version));
                    }
                }
            }
        }

        private void AddToItemList(CustomSectionOverviewItem itm, Data.CustomSectionItem itmdata)
        {
            // The data is cached under the overview's version when given. Edited is true only for
            // New items, so they show as pending while existing ones do not.
            var item = new Item(itm, _provider);
            if (itmdata != null)
                item.BackgroundData.Add(new DataVersion(itm.Version, itmdata));
            item.Overview.Edited = item.Overview.State == ItemState.New;


            Items.Add(item);
        }

        private void AddToItemList(Guid ID)
        {
            // Reads the overview from the database and appends it with its data cached; a null
            // overview adds nothing.
            var itm = _provider.GetDatabaseItem(ID);
            if (itm != null)
            {
                var item = new Item(itm, _provider);
                var itmdata = _provider.GetDatabaseItemData(itm.ID, itm.Version);
                item.BackgroundData.Add(new DataVersion(itm.Version, itmdata));

                item.Overview.Edited = item.Overview.State == ItemState.New;
                Items.Add(item);
            }
        }




        // Trying all

        private void TryAddOrMergeItem(CustomSectionOverviewItem itm, Data.CustomSectionItem itmdata)
        {
            // The first list item with the same ID decides. TryMergeItem returns true for any ID
            // match, even one that ended in a conflict, so a known ID never reaches the duplicate
            // search or gets appended twice. An unknown ID is checked for content duplicates,
            // which raise a conflict instead of appending.
            var merged = false;
            int index = 0;
            while (!merged && index < Items.Count)
            {
                merged = TryMergeItem(Items[index++], itm, itmdata);
            }

            if (!merged)
            {
                // check any duplicates based on content
                merged = TryFindPossibleDuplicates(itm, itmdata);

            }

            if (!merged)
            {
                AddToItemList(itm, itmdata);
            }
        }
            

        /// <summary>
        /// Counts how many leading history entries both sides share and branches on which history
        /// is longer. Example: list [v1,v2] and new [v1,v2,v3] share 2, equal to the list's count,
        /// so the list is a prefix and takes over the new data. New [v1,x,v3] shares only 1 and
        /// gives a DifferentHistory conflict.
        /// </summary>
        private void TryMergeItemBothWithHistory(Item listitem, CustomSectionOverviewItem newitm, Data.CustomSectionItem newitmdata)
        {
            var a = listitem.Overview.History;
            var b = newitm.History;
            var mergedcount = 0;
            var j = 0;
            var count = System.Math.Min(a.Count, b.Count);
            while (j < count)
            {
                var o = a[j];
                var n = b[j];
                // j is advanced inside the index; on the first unequal entry j jumps to count and
                // ends the loop, so mergedcount is the length of the common prefix.
                if (a[j].Equals(b[j++]))
                {
                    mergedcount++;
                }
                else
                {
                    j = count;
                }
            }
            if (a.Count < b.Count)
            {
                if (mergedcount == a.Count)
                {

                    // The list history is a prefix of the new one: the overview takes the new
                    // information, gains the new location, the new version is cached, the model's
                    // data is replaced and committed, and the item is written back to program and
                    // project before the model is enabled again.
                    listitem.Overview.Update(newitm);
                    listitem.Overview.Location |= newitm.Location;
                    // GetBackgroundData may itself read and cache this version from the database;
                    // only when that returns null is the supplied data cached.
                    if (listitem.GetBackgroundData(newitm.Version) == null)
                    {
                        listitem.BackgroundData.Add(new DataVersion(newitm.Version, newitmdata));
                    }
                    // local is subset, so overwrite local with external (which is okay because local wasn't changed)
                    listitem.Model.ReplaceCurrentData(newitmdata, listitem.Overview.Location);
                    listitem.Model.Commit();
                    ExecuteLocalSave(listitem);
                    listitem.Model.IsEnabled = true;

                }
                else
                {
                    // histories are difffrent
                    var cand = new List<ContainerConflict.Candidate>();
                    // The single candidate names the list item at its latest history version and
                    // is marked as not sharing content.
                    cand.Add(new ContainerConflict.Candidate(listitem, false, a[a.Count - 1].Version));
                    AddConflict(ConflictType.DifferentHistory, newitm, newitmdata, cand);
                }
            }
            else if (a.Count == b.Count)
            {
                if (mergedcount == a.Count)
                {
                    // equal histories
                    listitem.Overview.Location |= newitm.Location;
                    // Walks the cache in order and stops at an entry with the same version, or
                    // inserts before the first higher version. Example: cached [1,3] and new
                    // version 2: after 1, k is 1; then 3 > 2 inserts at k - 1, giving [1,2,3].
                    // Reaching the end without a stop appends only if GetBackgroundData finds
                    // nothing.
                    var k = 0;
                    var found = false;
                    while (!found && k < listitem.BackgroundData.Count)
                    {
                        var bv = listitem.BackgroundData[k++];
                        if (bv.Version == newitm.Version)
                        {
                            found = true;
                        }
                        else if (bv.Version > newitm.Version)
                        {
                            listitem.BackgroundData.Insert(k - 1, new DataVersion(newitm.Version, newitmdata));
                            found = true;
                        }
                    }
                    if (!found && listitem.GetBackgroundData(newitm.Version) == null)
                    {
                        listitem.BackgroundData.Add(new DataVersion(newitm.Version, newitmdata));
                    }

                }
                else
                {
                    // histories are different
                    var cand = new List<ContainerConflict.Candidate>();
                    cand.Add(new ContainerConflict.Candidate(listitem, false, a[a.Count - 1].Version));
                    AddConflict(ConflictType.DifferentHistory, newitm, newitmdata, cand);
                }
            }
            else
            {
                // The new history is a prefix of the list's: only the location is taken over and
                // the new version cached with the same ordered insert, while the overview keeps
                // its longer history.
                if (mergedcount == b.Count)
                {
                    // new is subset
                    listitem.Overview.Location |= newitm.Location;
                    var k = 0;
                    var found = false;
                    while (!found && k < listitem.BackgroundData.Count)
                    {
                        var bv = listitem.BackgroundData[k++];
                        if (bv.Version == newitm.Version)
                        {
                            found = true;
                        }
                        else if (bv.Version > newitm.Version)
                        {
                            listitem.BackgroundData.Insert(k - 1, new DataVersion(newitm.Version, newitmdata));
                            found = true;
                        }
                    }
                    if (!found && listitem.GetBackgroundData(newitm.Version) == null)
                    {
                        listitem.BackgroundData.Add(new DataVersion(newitm.Version, newitmdata));
                    }
                }
                else
                {
                    // histories are difffrent
                    var cand = new List<ContainerConflict.Candidate>();
                    cand.Add(new ContainerConflict.Candidate(listitem, false, a[a.Count - 1].Version));
                    AddConflict(ConflictType.DifferentHistory, newitm, newitmdata, cand);
                }
            }
        }

        // Item from list has a history, new item has no history
        private void TryMergeItemListItemWithHistory(Item listitem, CustomSectionOverviewItem newitm, Data.CustomSectionItem newitmdata)
        {
            // Builds a history record from the new item and its data so it can be compared with
            // the list item's history entries directly.
            var newitminf = new VersionInformation(newitm.Version, newitm.LastSaved, newitmdata.GetStaticHashCode(), newitmdata.GetContentHashCode(), newitmdata.GetCriticalContentHashCode());
            var found = false;
            int index = 0;
            while (!found && index < listitem.Overview.History.Count)
            {
                var inf = listitem.Overview.History[index++];
                found = inf.Equals(newitminf);
            }
            // An identical history entry means this version is already known; only the location is
            // added and the data cached.
            if (found)
            {
                listitem.Overview.Location |= newitm.Location;
                // Also update the model
                if (listitem.HasModel)
                {
                    // The model only tracks the loc property and keeps the other info in the Overview item
                    listitem.Model.CurrentState.Location = listitem.Overview.Location;
                    listitem.Model.SavedState.Location |= newitm.Location;


                }

                // Same ordered insert of the new version into the cache as in the history merge
                // above.
                var c = 0;
                var exists = false;
                while (!exists && c < listitem.BackgroundData.Count)
                {
                    var bv = listitem.BackgroundData[c++];
                    if (bv.Version == newitm.Version)
                    {
                        exists = true;
                    }
                    else if (bv.Version > newitm.Version)
                    {
                        listitem.BackgroundData.Insert(c - 1, new DataVersion(newitm.Version, newitmdata));
                        exists = true;
                    }
                }
                if (!exists && listitem.GetBackgroundData(newitm.Version) == null)
                {
                    listitem.BackgroundData.Add(new DataVersion(newitm.Version, newitmdata));
                }
            }
            else
            {
                // In range, the version indexes the history directly, entry i holding version i +
                // 1. Example: version 3 reads History[2]. Equal hash and equal cached data add the
                // location, unequal data gives ContentClash, no data for that version changes
                // nothing, and a different hash is a ContentClash.
                if (newitm.Version > 0 && newitm.Version <= listitem.Overview.History.Count)
                {
                    var hc = listitem.Overview.History[newitm.Version - 1];
                    if (hc.ContentHashCode == newitmdata.GetContentHashCode())
                    {
                        var tobecheckeditm = listitem.GetBackgroundData(newitm.Version);
                        if (tobecheckeditm != null)
                        {
                            if (tobecheckeditm.HasEqualContent(newitmdata))
                            {
                                listitem.Overview.Location |= newitm.Location;
                            }
                            else
                            {
                                var cand = new List<ContainerConflict.Candidate>();
                                cand.Add(new ContainerConflict.Candidate(listitem, false, newitm.Version));
                                AddConflict(ConflictType.ContentClash, newitm, newitmdata, cand);
                            }
                        }
                    }
                    else
                    {
                        var cand = new List<ContainerConflict.Candidate>();
                        cand.Add(new ContainerConflict.Candidate(listitem, false, newitm.Version));
                        AddConflict(ConflictType.ContentClash, newitm, newitmdata, cand);
                    }
                }
                else
                {
                    // Version number is invalid
                    found = false;
                    index = 0;
                    var hcfound = false;
                    while (!found && index < listitem.Overview.History.Count)
                    {
                        var hc = listitem.Overview.History[index++];
                        found = hc.ContentHashCode == newitmdata.GetContentHashCode();
                        if (found)
                        {
                            var tobecheckeditem = listitem.GetBackgroundData(hc.Version);
                            if (tobecheckeditem != null)
                            {
                                found = tobecheckeditem.HasEqualContent(newitmdata);
                            }
                            else
                            {
                                hcfound = true;
                            }
                        }
                    }
                    if (found)
                    {
                        // we can take over the location information
                        listitem.Overview.Location |= newitm.Location;
                    }
                    else if (!hcfound)
                    {
                        var cand = new List<ContainerConflict.Candidate>();
                        cand.Add(new ContainerConflict.Candidate(listitem, false, newitm.Version));
                        AddConflict(ConflictType.ContentClash, newitm, newitmdata, cand);
                    }
                }
            }
        }

        // Item from list doesn't have a history, new item has one
        private void TryMergeItemNewItemWithHistory(Item listitem, CustomSectionOverviewItem newitm, Data.CustomSectionItem newitmdata)
        {
            // Everytime a model is out there, you'll have to use the model's data (if it is an enabled model)
            // If the model is disables it doesn't matter waht you use, because it is busy editing intrinsically
            // So the model has to be taken over completely
            // Make sure the listitem actually has a model
            // Assumes the list item has at least one background entry. It is not used when a model
            // exists.
            var lstversion = listitem.BackgroundData[0].Data;
            // Without a model this throws ArgumentException, which passes through TryMergeItem to
            // whatever load or add was running.
            if (listitem.HasModel)
            {
                // The model overrules the version information in the background version
                var savestate = listitem.Model.CurrentState.Data;

                if (savestate.Item.HasEqualContent(newitmdata))
                {
                    // The state of the new item is equal to the background data, but doesn't have history information
                    // So we take over the history information that we can save with the new item that has it first in the list
                    listitem.Overview.Update(newitm);
                    // IMPORTANT Keep Unused flag in the model, as the model is tasked with saving all the locations including the Database existance
                    // Only after the save will the model communicate the new location flags to the overview through the shared items
                    listitem.Overview.Location |= savestate.Location;

                    // The first cache entry is overwritten and recorded under version 1, whatever
                    // newitm.Version is.
                    listitem.BackgroundData[0] = new DataVersion(1, newitmdata);
                    listitem.Model.ReplaceCurrentData(newitmdata, listitem.Overview.Location);
                    listitem.Model.Commit();
                    // The adopted data is committed and written back to program and project before
                    // the model is enabled again.
                    ExecuteLocalSave(listitem);
                    listitem.Model.IsEnabled = true;
                }
                else
                {
                    // The state of an edited version of the item is not equal to the background data
                    // Let the user decide what is more important
                    var cand = new ContainerConflict.Candidate(listitem, false, newitm.Version);
                    var list = new List<ContainerConflict.Candidate>();
                    list.Add(cand);
                    AddConflict(ConflictType.ContentClash, newitm, newitmdata, list);
                }

            }
            else
            {
                throw new ArgumentException("Model is not in an edit state");
            }

        }

        /// <summary>
        /// Needs at least one cached version. Equal content lets the overview take over the new
        /// information and location; otherwise the clash goes to the user as a ContentClash
        /// conflict.
        /// </summary>
        private void TryMergeItemWithoutHistory(Item listitem, CustomSectionOverviewItem newitm, Data.CustomSectionItem newitmdata)
        {
            if (listitem.BackgroundData[0].Data.HasEqualContent(newitmdata))
            {
                listitem.Overview.Update(newitm);
                listitem.Overview.Location |= newitm.Location;
            }
            else
            {
                // if not, we have a clash with content
                var cand = new ContainerConflict.Candidate(listitem, false, newitm.Version);
                var list = new List<ContainerConflict.Candidate>();
                list.Add(cand);
                AddConflict(ConflictType.ContentClash, newitm, newitmdata, list);
            }
        }

        /// <summary>
        /// Returns true exactly when the IDs match, whatever the outcome; which merge runs depends
        /// on which side has a non-empty history.
        /// </summary>
        private bool TryMergeItem(Item listitem, CustomSectionOverviewItem newitm, Data.CustomSectionItem newitmdata)
        {
            // Merges books in many ways, it is an important function

            var merged = false;

            if (listitem.Overview.ID == newitm.ID)
            {
                var aC = listitem.Overview.History != null && listitem.Overview.History.Count > 0;
                var bC = newitm.History != null && newitm.History.Count > 0;


                if (aC && bC)
                {
                    // both have a collection, that means both are converted
                    TryMergeItemBothWithHistory(listitem, newitm, newitmdata);
                }
                else if (aC)
                {
                    TryMergeItemListItemWithHistory(listitem, newitm, newitmdata);
                }
                else if (bC)
                {
                    TryMergeItemNewItemWithHistory(listitem, newitm, newitmdata);
                }
                else
                {
                    TryMergeItemWithoutHistory(listitem, newitm, newitmdata);
                }
                merged = true;
            }
            return merged;
        }

        /// <summary>
        /// Called only after no ID matched. Collects content candidates from every list item, then
        /// walks them from the end, removing each one that some earlier candidate beats. Example:
        /// [A(false,v2), B(true,v1), C(false,v3)]: C loses to B, B beats A, so [A,B] remain. A
        /// raised conflict returns true so the caller does not append.
        /// </summary>
        private bool TryFindPossibleDuplicates(CustomSectionOverviewItem newitm, Data.CustomSectionItem newitmdata)
        {
            // Merges books without history if the content fits
            var candidates = new List<ContainerConflict.Candidate>();
            foreach (var listitem in Items)
            {
                InspectContent(listitem, newitm, newitmdata, ref candidates);
            }
            /* Start remove lesser candidates */
            for (int i = candidates.Count - 1; i >= 0; i--)
            {
                var curitm = candidates[i];
                var isbetter = false;
                for (int j = i - 1; j >= 0 && !isbetter; j--)
                {
                    isbetter = candidates[j].IsBetterThan(curitm);
                }
                if (isbetter)
                {
                    candidates.RemoveAt(i);
                }
            }

            /* end remove lesser candidates */
            if (candidates.Count > 0)
            {
                AddConflict(ConflictType.PossibleDuplicate, newitm, newitmdata, candidates);
                return true;
            }
            return false;
        }





        /// <summary>
        /// Writes one item's current data to the database and then reloads it into the list. Data
        /// counts as unchanged only when the static hashes match and the full data is equal; a
        /// missing database copy or a different static hash always writes.
        /// </summary>
        private void SaveOnDatabase(Item itm)
        {
            if (ExternalDatabaseUpdates.Count == 0)
            {
                try
                {
                    bool datadifferentfromdb = true;
                    // due to a bug in the earlier DB system, the last saved member could not be trusted
                    // as a workaround, we'll first check if the definitions are equal, as they are 99.99% unlikely to BE different, if the chrt is the same
                    var dbdata = _provider.GetDatabaseItemData(itm.Overview.ID);
                    if (dbdata != null && itm.Model.CurrentState.Item.Data.GetStaticHashCode() == dbdata.GetStaticHashCode())
                    {
                        datadifferentfromdb = !itm.Model.CurrentState.Item.Data.Equals(dbdata);
                    }


                    if (datadifferentfromdb)
                    {

                        // Reference time for the poll below: the database copy's LastSaved when
                        // one exists, else the overview's.
                        var dblasterdit = itm.Overview.LastSaved;
                        // it is unlikely that counting on the registered time will succeed as synchronization might differ doesn't work for external files
                        // so we down true
                        if (dbdata != null)
                        {
                            dblasterdit = dbdata.LastSaved;
                        }


                        _provider.SaveItemDataInDatabase(itm.Model.CurrentState.Data.Item);
                        // The item counts as existing once the write call returns, before the poll
                        // confirms it.
                        itm.Overview.State = ItemState.Existing;
                        // Polls until LastSaved differs from the reference or 15 seconds pass. A
                        // null read keeps polling, and a failed read retries within that time.
                        var timeout = DateTime.Now;
                        var check = true;
                        while (check)
                        {
                            try
                            {
                                DatabaseResult res;
                                dbdata = _provider.GetDatabaseItemData(itm.Overview.ID, out res);
                                // The deadline is checked after each read, so a read that succeeds
                                // past the deadline just ends polling; no timeout error is added
                                // to the item here.
                                if (DateTime.Now.Subtract(timeout).TotalSeconds > ContainerConstants.DatabaseResponseTime)
                                {
                                    // repsonse timeout
                                    check = false;
                                }
                                else if (dbdata != null)
                                {
                                    check = dbdata.LastSaved == dblasterdit;
                                }
                            }
                            catch (Exception)
                            {
                                check = DateTime.Now.Subtract(timeout).TotalSeconds <= ContainerConstants.DatabaseResponseTime;
                            }

                        }

                        // The forced update runs through WaitFor, applies the database revision
                        // even when it differs from the edit, and replaces the list item with a
                        // fresh one; an ID not in Items is appended instead.
                        UpdateDatabaseItem(itm.Overview.ID, true);
                    }
                }
                catch (Exception ex)
                {
                    // A failure in the check, write, poll or reload becomes a Save error on the
                    // model, which SaveItem and SaveItems check before committing.
                    itm.Model.Errors.Add(new Error { Description = ex.Message, Group = ErrorGroup.Save });
                }
            }
            else
            {
                // The refusal is reported twice: once to ErrorReceived listeners and once as a
                // Save error on the item.
                OnError(this, new ErrorEventArgs(ErrorType.Database, "The local database is not synced with the central database. Refresh your database before saving."));
                itm.Model.Errors.Add(new Error { Description = "The local database is not synced with the central database. Refresh your database before saving.", Group = ErrorGroup.Save });
            }

        }


        /// <summary>
        /// Batch form of the single save: unchanged items are skipped, all changed data goes out in
        /// one write, then every item is polled until its LastSaved moves past its reference or the
        /// shared deadline passes. Confirmed items are reloaded; the rest get a timeout error.
        /// </summary>
        private void SaveOnDatabase(List<Item> itm)
        {
            if (ExternalDatabaseUpdates.Count == 0)
            {
                try
                {
                    // These three lists stay aligned: entry i of each belongs to the same changed
                    // item.
                    var itmlist = new List<Item>();
                    var itmdatalist = new List<Data.CustomSectionItem>();
                    var itmdatedatecheck = new List<DateTime>();

                    foreach (var itmtocheck in itm)
                    {
                        bool datadifferentfromdb = true;
                        // due to a bug in the earlier DB system, the last saved member could not be trusted
                        // as a workaround, we'll first check if the definitions are equal, as they are 99.99% unlikely to BE different, if the chrt is the same
                        var dbdata = _provider.GetDatabaseItemData(itmtocheck.Overview.ID);
                        if (dbdata != null && itmtocheck.Model.CurrentState.Item.Data.GetStaticHashCode() == dbdata.GetStaticHashCode())

                        {
                            datadifferentfromdb = !itmtocheck.Model.CurrentState.Item.Data.Equals(dbdata);
                        }
                        if (datadifferentfromdb)
                        {
                            itmlist.Add(itmtocheck);
                            itmdatalist.Add(itmtocheck.Model.CurrentState.Data.Item);

                            var dblasterdit = itmtocheck.Overview.LastSaved;
                            // it is unlikely that counting on the registered time will succeed as synchronization might differ doesn't work for external files
                            // so we down true
                            if (dbdata != null)
                            {
                                dblasterdit = dbdata.LastSaved;
                            }

                            itmdatedatecheck.Add(dblasterdit);
                        }
                    }
                    if (itmlist.Count > 0)
                    {
                        _provider.SaveItemDataInDatabase(itmdatalist);
                        foreach (var i in itmlist)
                        {
                            i.Overview.State = ItemState.Existing;
                        }


                        var timeout = DateTime.Now;
                        var check = true;
                        // Flags only ever go from false to true, so an item confirmed in one round
                        // is not read again as pending.
                        var completelist = new bool[itmlist.Count];
                        while (check)
                        {
                            try
                            {
                                for (int i = 0; i < itmlist.Count; i++)
                                {
                                    Data.CustomSectionItem dbdata;
                                    DatabaseResult res;
                                    dbdata = _provider.GetDatabaseItemData(itmlist[i].Overview.ID, out res);
                                    completelist[i] = completelist[i] || (dbdata != null && dbdata.LastSaved > itmdatedatecheck[i]);
                                }
                                var timecheck = DateTime.Now;
                                var dif = timecheck.Subtract(timeout);
                                // The deadline grows with the batch: the smaller of
                                // DatabaseResponseTime times the item count and
                                // DatabaseMaxmimumResponseTime. Example: for three items it is
                                // three response times unless the maximum is smaller.
                                if (dif.TotalSeconds > System.Math.Min(ContainerConstants.DatabaseResponseTime * itmlist.Count, ContainerConstants.DatabaseMaxmimumResponseTime))
                                {
                                    // repsonse timeout
                                    check = false;
                                }
                                else
                                {
                                    // check becomes true as soon as any flag is still false, so
                                    // polling continues until every item is confirmed.
                                    var i = 0;
                                    check = false;
                                    while (!check && i < completelist.Length)
                                    {
                                        check = !completelist[i++];
                                    }
                                }

                            }
                            catch (Exception)
                            {
                                // A failed round is retried while within the deadline, keeping the
                                // flags already set.
                                check = DateTime.Now.Subtract(timeout).TotalSeconds <= System.Math.Min(ContainerConstants.DatabaseResponseTime * itmlist.Count, ContainerConstants.DatabaseMaxmimumResponseTime);
                            }

                        }


                        for (int i = 0; i < itmlist.Count; i++)
                        {

                            // Each confirmed item is replaced in Items by its database revision
                            // through the forced update.
                            if (completelist[i])
                            {
                                UpdateDatabaseItem(itmlist[i].Overview.ID, true);
                            }
                            else
                            {
                                itmlist[i].Model.Errors.Add(new Error { Description = "Server response timeout", Group = ErrorGroup.Save });
                            }

                        }
                    }
                }
                catch (Exception ex)
                {
                    // A failed read or write puts its message on every item of the batch, as the single save does for its item.
                    foreach (var itmtocheck in itm)
                    {
                        itmtocheck.Model.Errors.Add(new Error { Description = ex.Message, Group = ErrorGroup.Save });
                    }
                }
            }
            else
            {
                OnError(this, new ErrorEventArgs(ErrorType.Database, "The local database is not synced with the central database. Refresh your database before saving."));
                foreach (var itmtocheck in itm)
                {
                    itmtocheck.Model.Errors.Add(new Error { Description = "The local database is not synced with the central database. Refresh your database before saving.", Group = ErrorGroup.Save });
                }
            }
        }

        /// <summary>
        /// Removes the item's current data from the central database. The model is re-enabled
        /// whether or not that succeeds, but the sync guard below skips this entirely and only adds
        /// a Save error to the model.
        /// </summary>
        private void DeleteOnDatabase(Item itm)
        {
            if (ExternalDatabaseUpdates.Count == 0)
            {
                try
                {
                    // Deletes using the model's current data; SaveItem and SaveItems run
                    // ExecuteLocalSave after this.
                    _provider.DeleteItemDataInDatabase(itm.Model.CurrentState.Data.Item);
                }
                catch (Exception ex)
                {
                    itm.Model.Errors.Add(new Error { Description = ex.Message, Group = ErrorGroup.Save });
                }
                finally
                {
                    itm.Model.IsEnabled = true;
                }

            }
            else
            {
                OnError(this, new ErrorEventArgs(ErrorType.Database, "The local database is not synced with the central database. Refresh your database first."));
                itm.Model.Errors.Add(new Error { Description = "The local database is not synced with the central database. Refresh your database first.", Group = ErrorGroup.Save });
            }
        }

        /// <summary>
        /// Writes the item to program and project according to the overview's location; with
        /// neither flag nothing is written.
        /// </summary>
        private void ExecuteLocalSave(Item itm)
        {
            try
            {
                // With a model its current data is saved; otherwise the last cached version, which
                // is the newest when the cache was kept in order.
                var itmdata = itm.HasModel ? itm.Model.CurrentState.Data.Item : itm.BackgroundData[itm.BackgroundData.Count - 1].Data;
                if (ContainsLocation(itm.Overview.Location, ItemLocation.Program))
                {
                    itm.Overview.State = ItemState.Existing;
                    _provider.SaveItemDataInProgram(itmdata);
                }
                if (ContainsLocation(itm.Overview.Location, ItemLocation.Project))
                {
                    itm.Overview.State = ItemState.Existing;
                    _provider.SaveItemDataInProject(itmdata);
                }
            }
            catch (Exception ex)
            {
                // Reading Model here builds a model for an item that had none, so the error has
                // somewhere to go.
                itm.Model.Errors.Add(new Error { Description = ex.Message, Group = ErrorGroup.Save });
            }
        }


        /// <summary>
        /// Returns without waiting. The queue gets the database pass first, then the program and
        /// project passes, which merge against the database items already listed.
        /// </summary>
        public void Load()
        {
            _requestqueue.Enqueue(LoadDatabaseItems);

            _requestqueue.Enqueue(LoadProgramItems);

            _requestqueue.Enqueue(LoadProjectItems);
        }

        /// <summary>
        /// New data from the provider is queued as a new item with no location.
        /// </summary>
        public void AddItem()
        {
            AddItem(_provider.CreateNewData(), false, ItemLocation.Unused);
        }

        public void AddItem(object data, ItemLocation loc = ItemLocation.Unused)
        {
            // An exact type check: a subclass of CustomSectionItem is rejected, and null data
            // throws on GetType.
            if (data.GetType() == typeof(Data.CustomSectionItem))
            {
                AddItem((Data.CustomSectionItem)data, false, loc);
            }
            else
                throw new ArgumentException("Not correct type");
        }

        /// <summary>
        /// The item is created as New, so its model counts as committable once it has a location;
        /// wait chooses between WaitFor and Enqueue.
        /// </summary>
        public void AddItem(Data.CustomSectionItem data, bool wait = false, ItemLocation loc = ItemLocation.Unused)
        {
            if (wait)
            {
                _requestqueue.WaitFor(() =>
                {
                    TryAddOrMergeItem(_provider.CreateItem(data, loc, ItemState.New), data);
                });

            }
            else
            {
                _requestqueue.Enqueue(() =>
                {
                    TryAddOrMergeItem(_provider.CreateItem(data, loc, ItemState.New), data);
                });
            }

        }

        /// <summary>
        /// index is resolved when the update is requested; a queued update resolves it again when
        /// it runs. force applies the database revision even when it differs from the current
        /// edit. Without force, a differing revision is only recorded as an external update.
        /// </summary>
        private void PerformDatabaseItemUpdate(int index, Guid id, bool force)
        {
            // find if the id is in the external updates list
            var foundext = false;
            // Remembers whether the ID was already recorded as an external update, which decides
            // removal below and what happens to database-only items.
            int ei = 0;
            while (ei < ExternalDatabaseUpdates.Count && !foundext)
            {
                foundext = ExternalDatabaseUpdates[ei] == id;
                ei++;
            }

            var dbitmdata = _provider.GetDatabaseItemData(id);
            // Without force the revision is applied only when its content equals the model's
            // current data; reading Model builds one if needed.
            if (force || dbitmdata.HasEqualContent(Items[index].Model.CurrentState.Item.Data))
            {
                if (foundext)
                {
                    ExternalDatabaseUpdates.Remove(id);
                }

                // The item is gone from the database. With no location it leaves the list;
                // database-only items are removed if already recorded, else recorded now, so a
                // later forced update removes them. Others just lose the database flag, e.g.
                // Program|Database becomes Program.
                if (dbitmdata.Definition.Status == GARNONIX.General.DatabaseStatus.NonAvailable)
                {
                    // item no longer exists in db
                    if (Items[index].Overview.Location == 0)
                    {
                        Items.RemoveAt(index);
                    }
                    else
                    {
                        if (Items[index].Overview.Location == ItemLocation.Database)
                        {
                            if (foundext)
                            {
                                // the item was already deleted, so remove it from the list
                                Items.RemoveAt(index);
                            }
                            else
                            {
                                ExternalDatabaseUpdates.Add(Items[index].Overview.ID);
                            }
                        }
                        else
                        {
                            var canCommit = Items[index].Model.CanCommit;

                            Items[index].Overview.Location &= ~ItemLocation.Database;
                            // As in the database pass, the dropped flag is committed when no other
                            // edit is pending, so it does not show as unsaved.
                            if (!canCommit)
                            {
                                Items[index].Model.Commit();
                            }
                        }
                    }

                }
                else
                {
                    // item exists in db.
                    var hist = _provider.GetDatabaseItemHistory(id);
                    // Other location flags are kept and the database flag is added, with the
                    // database history copied onto the fresh overview.
                    var loc = Items[index].Overview.Location & ~ItemLocation.Database;

                    var ovitem = _provider.CreateItem(dbitmdata, loc | ItemLocation.Database, ItemState.Existing);
                    foreach (var h in hist)
                    {
                        ovitem.History.Add(h);
                    }

                    // This rebuilds the list item, but it also resets the editing for that item
                    var edititem = new Item(ovitem, _provider);
                    edititem.BackgroundData.Add(new DataVersion(ovitem.Version, dbitmdata));
                    // The old Item with its model, undo history and cached versions is replaced at
                    // the same position by one built from the database revision.
                    Items[index] = edititem;

                }
            }
            else if (!foundext)
            {
                // A differing revision already recorded is not added again, so each ID appears at
                // most once from this path.
                ExternalDatabaseUpdates.Add(id);
            }
        }
        /// <summary>
        /// Finds the first list item with the ID. Forced updates run through WaitFor with the index
        /// found now; unforced ones are enqueued and find the index again when they run. An ID not
        /// in the list is appended from the database through WaitFor.
        /// </summary>
        private void UpdateDatabaseItem(Guid id, bool force = false)
        {
            // find the index
            var index = 0;
            var foundindex = -1;
            while (index < Items.Count && foundindex == -1)
            {
                if (Items[index].Overview.ID == id)
                {
                    foundindex = index;
                }
                index++;
            }
            if (foundindex != -1)
            {
                if (force)
                {
                    _requestqueue.WaitFor(() => { PerformDatabaseItemUpdate(foundindex, id, force); });
                }
                else
                {
                    _requestqueue.Enqueue(() =>
                    {
                        // The index is looked up again, as Items may have changed since queuing.
                        var current = Items.IndexOf(Items.FirstOrDefault(x => x.Overview.ID == id));
                        if (current != -1)
                        {
                            PerformDatabaseItemUpdate(current, id, force);
                        }
                    });
                }
            }
            else
            {
                _requestqueue.WaitFor(() =>
                {
                    AddToItemList(id);

                });
            }
        }
           
        /// <summary>
        /// Only a Guid is acted on, as an unforced update; any other value is ignored.
        /// </summary>
        public void UpdateItem(object data)
        {
            // implies that this data is updated IN the database, 
            // and after this update the item in the list will have the revision in the database as content
            // this means that external updates from chat are not possible
            if(data is Guid)
            {
                UpdateDatabaseItem((Guid)data, false);
            }
        }

        /// <summary>
        /// Queued batch of unforced updates. Each Guid is looked up afresh inside the action, so
        /// removals made by earlier entries do not shift later ones; unknown IDs are appended from
        /// the database and non-Guid entries are skipped.
        /// </summary>
        public void UpdateItems(List<object> data)
        {
            // Again, causing the update means the updates are internal
            // so this is the update that is central, doesn't make sense to convert this without formal conflicts
            _requestqueue.Enqueue(() =>
            {
                bool needsupdatecheck = false;
                if(ExternalDatabaseUpdates.Count > 0)
                {
                    UpdatesComplete = false;
                    needsupdatecheck = true;
                }
                try
                {
                    foreach (var d in data)
                    {
                        if(d is Guid)
                        {
                            var index = 0;
                            var foundindex = -1;
                            while (index < Items.Count && foundindex == -1)
                            {
                                if (Items[index].Overview.ID == (Guid)d)
                                {
                                    foundindex = index;
                                }
                                index++;
                            }

                            if (foundindex != -1)
                            {
                                PerformDatabaseItemUpdate(foundindex, (Guid)d, false);
                            }
                            else
                            {
                                AddToItemList((Guid)d);
                            }
                        }
                    }


                }
                finally
                {
                    if (needsupdatecheck)
                    {
                        UpdatesComplete = true;
                    }
                }
            });


        }

        /// <summary>
        /// Applies every recorded external update by force inside one queued step. The explicit
        /// removal after each update covers IDs not in Items, where the update only appends the
        /// item and leaves the ID recorded; without it this loop would not end.
        /// </summary>
        public void AcceptExternalUpdates()
        {

            _requestqueue.WaitFor(() =>
            {
                while (ExternalDatabaseUpdates.Count > 0)
                {
                    var id = ExternalDatabaseUpdates[0];
                    UpdateDatabaseItem(id, true);
                    int index = 0;
                    var done = false;
                    while (index < ExternalDatabaseUpdates.Count && !done)
                    {
                        if (ExternalDatabaseUpdates[index] == id)
                        {
                            done = true;
                            ExternalDatabaseUpdates.RemoveAt(index);
                        }
                        index++;
                    }


                }
            });
        }


        /// <summary>
        /// Runs without the queue and walks backwards so RemoveAt does not skip entries. New items
        /// are removed unless their location is exactly Project; Program|Project, for example, is
        /// removed. Kept items with a saved state get their data and location restored, or only
        /// their location when the data was not edited.
        /// </summary>
        public void ResetAllItemsToLastSaved()
        {
            for (int i = Items.Count - 1; i > -1; i--)
            {
                var itm = Items[i];
                if (itm.Overview.State == ItemState.New &&
                        itm.Overview.Location != ItemLocation.Project)
                {
                    Items.RemoveAt(i);
                }
                else if (itm.HasModel)
                {
                    // Items with a model but nothing saved, or still new, are dropped under the
                    // same exact-Project rule.
                    if (itm.Model.SavedState == null ||
                        itm.Overview.State == ItemState.New)
                    {
                        if (itm.Overview.Location != ItemLocation.Project)
                        {
                            // Only remove if it's not a project item.
                            Items.RemoveAt(i);
                            continue;
                        }
                    }

                    if (itm.Model.SavedState != null)
                    {
                        if (itm.Overview.Edited)
                        {
                            // Reset even with no problems. This will stop the save 
                            // button from showing if there are no changes
                            itm.Model.ReplaceCurrentData(itm.Model.SavedState.Item, itm.Model.SavedState.Location);
                        }
                        else if (itm.Model.SavedState.Location != itm.Model.CurrentState.Location)
                        {
                            // Setting the location runs the model's change handler, which copies
                            // it to the overview and refreshes Edited.
                            itm.Model.CurrentState.Location = itm.Model.SavedState.Location;
                        }
                    }
                }
            }
        }

        public void Clear()
        {
            // Queued; after it, the next Load reads the database again. Conflicts, external
            // updates and the program and project flags are left as they are.
            _requestqueue.Enqueue(() =>
            {
                Items.Clear();
                DatabaseLoaded = false;
            });
        }


        /// <summary>
        /// Runs without the queue. Only writable items with something to commit are saved; each is
        /// disabled and its Save errors cleared, then sorted by location into a database save, a
        /// database delete when only the saved state had Database, or a local-only save. Deleted or
        /// location-less items also leave Items.
        /// </summary>
        public void SaveItems(List<Item> value)
        {
            var localdbitms = new List<Item>();
            var itmwdels = new List<Item>();
            var dellist = new List<Item>();
            var locallist = new List<Item>();
            foreach (var itm in value)
            {
                if (!itm.Overview.ReadOnly && itm.Model.CanCommit)
                {
                    itm.Model.IsEnabled = false;
                    itm.Model.ClearErrors(ErrorGroup.Save);
                    if (itm.Model.CurrentState.Location == 0 ||
                        itm.Overview.State == ItemState.Deleted)
                    {
                        dellist.Add(itm);
                    }
                    // A deleted item can be both in dellist and in the delete group, as its saved
                    // state may still include Database.
                    if (ContainsLocation(itm.Model.CurrentState.Location, ItemLocation.Database))
                    {    
                        localdbitms.Add(itm);
                    }
                    else
                    {
                        if (itm.Model.SavedState != null && ContainsLocation(itm.Model.SavedState.Location, ItemLocation.Database))
                        {
                            itmwdels.Add(itm);
                        }
                        else
                        {
                            locallist.Add(itm);
                        }
                    }
                }
            }
            foreach (var itm in dellist)
            {
                Items.Remove(itm);
            }


            // One batched write covers every item whose current location includes the database.
            SaveOnDatabase(localdbitms);

            // After the batch, each item is also written to program and project and re-enabled.
            foreach (var itm in localdbitms)
            {
                ExecuteLocalSave(itm);
                itm.Model.IsEnabled = true;

            }


            foreach (var itm in itmwdels)
            {
                // Example: current location Program with saved Program|Database removes the
                // database copy and then saves to the program.
                DeleteOnDatabase(itm);
                ExecuteLocalSave(itm);
                itm.Model.IsEnabled = true;
            }

            foreach (var itm in locallist)
            {
                ExecuteLocalSave(itm);
                itm.Model.IsEnabled = true;
            }

            // Commits every passed item except those whose location is Unused or whose save left
            // an error.
            foreach (var itm in value)
            {
                // Read-only items and items with nothing to commit also reach this loop; Commit
                // itself does nothing when CanCommit is false.
                if (itm.Model.CurrentState.Location != ItemLocation.Unused && itm.Model.Errors.Count == 0)
                {
                    itm.Model.Commit();
                }
            }

        }

        /// <summary>
        /// Single-item form of SaveItems with the same order: disable, clear Save errors, drop
        /// deleted items from the list, write or delete in the database, save locally, enable, then
        /// commit when the location is set and no error remains.
        /// </summary>
        public void SaveItem(Item itm)
        {
            if (!itm.Overview.ReadOnly && itm.Model.CanCommit)
            {
                itm.Model.IsEnabled = false;
                itm.Model.ClearErrors(ErrorGroup.Save);
                // Do this first, because when the model is removed, there will be no
                // site effects, because all binding to the other state is removed.
                if (itm.Model.CurrentState.Location == 0 ||
                    itm.Overview.State == ItemState.Deleted)
                {
                    Items.Remove(itm);
                }

                // This includes deleting
                if (ContainsLocation(itm.Model.CurrentState.Location, ItemLocation.Database))
                {
                    SaveOnDatabase(itm);
                }
                else
                {
                    if (itm.Model.SavedState != null && ContainsLocation(itm.Model.SavedState.Location, ItemLocation.Database))
                    {
                        DeleteOnDatabase(itm);
                    }
                }

                ExecuteLocalSave(itm);
                itm.Model.IsEnabled = true;
            }
            

            // Gets rid of warnings if set an ok, means it's empty.
            if (itm.Model.CurrentState.Location != ItemLocation.Unused && itm.Model.Errors.Count == 0)
            {
                itm.Model.Commit();
            }
        }
        public void DeleteItem(Item itm)
        {
            // Hook to locations here to make sure nothing in the correct save routines changes
            itm.Model.CurrentState.Location = itm.Overview.Location = ItemLocation.Unused;
            itm.Overview.State = ItemState.Deleted;
            this.SaveItem(itm);
        }
        public void DeleteItems(List<Item> itm)
        {
            // Hook to locations here to make sure nothing in the correct save routines changes
            foreach(var i in itm)
            {
                // Same marking as the single delete, for each item before the batch save runs.
                i.Model.CurrentState.Location = i.Overview.Location = ItemLocation.Unused;
                i.Overview.State = ItemState.Deleted;
            }
            
            this.SaveItems(itm);
        }

        public void DuplicateItem(Data.CustomSectionItem itm)
        {
            // The clone gets a new ID, version 0 and a "(Copy)" suffix so it is a separate item
            // and not a later version of the original.
            itm = itm.Clone() as Data.CustomSectionItem;
            itm.Definition.ID = Guid.NewGuid();
            itm.Definition.Version = 0;
            itm.Definition.Name.Default += "(Copy)";
            var id = 1;
            // Properties.ID becomes one more than the largest among listed items' data at their
            // overview versions. Example: 1, 4 and 2 give 5; an empty list gives 1.
            for (int i = 0; i < Items.Count; i++)
            {
                var item = Items[i];
                var itmdata = item.GetBackgroundData(item.Overview.Version);
                if (itmdata.Properties.ID >= id)
                {
                    id = itmdata.Properties.ID + 1;
                }
            }
            itm.Properties.ID = id;
            itm.Properties.SectionID = itm.Definition.ID;
            // Picks the typed overload, so the copy is queued as a new item with no location and
            // still passes through the content duplicate check.
            AddItem(itm);
        }

        public void AddError(Guid id, Error error)
        {
            var done = false;
            int index = 0;
            // Scans the whole list and adds the error to every item with that ID; reading Model
            // builds a model where none exists.
            while (!done && index < Items.Count)
            {
                var itm = Items[index++];
                if (itm.Overview.ID == id)
                {
                    itm.Model.Errors.Add(error);
                }
            }
        }

        public void ResolveConflict(ContainerConflict conflict, ConflictSolution solution)
        {
            // The queue's step is taken before loadedLock, in the order a queued load takes both, so
            // neither waits for the other and the lists change on one thread at a time.
            _requestqueue.WaitFor(() => { lock (loadedLock)
            {
                // Resolving requires a finished database pass; otherwise AccessViolationException
                // is thrown inside the queued step.
                if (DatabaseLoaded)
                {
                    switch (solution)
                    {
                        // Adds the proposal as a separate new item through a nested WaitFor. A
                        // clashing ID is replaced by a new Guid; the data is made writable,
                        // version 0 and stamped with the current UTC time, and cached as version
                        // 0.
                        case ConflictSolution.AddAsNew:
                            // no checks: we can have the same data in multiple list items
                            // So just add it to the list, and make sure nothin strange happens (like enable commits).
                            _requestqueue.WaitFor(() =>
                            {
                                // when the item is from an external source, we can encounter the same IDs from different sources
                                // It wil never be written to the database, but to a seperate location. In that case we'll assign a new ID
                                var newid = conflict.ProposedItemData.ID;
                                foreach (var li in Items)
                                {
                                    if (li.Overview.ID == newid)
                                    {
                                        newid = Guid.NewGuid();
                                    }
                                }
                                conflict.ProposedItemData.ID = newid;
                                conflict.ProposedItemData.Definition.ReadOnly = false;    
                                conflict.ProposedItemData.Version = 0;
                                conflict.ProposedItemData.LastSaved = DateTime.UtcNow;
                                conflict.ProposedItem.Data = new Data.CustomSectionDefinition() { Definition = conflict.ProposedItemData.Definition };
                                var opvitem = _provider.CreateItem(conflict.ProposedItemData, conflict.ProposedItem.Location, conflict.ProposedItem.State);
                                var edititem = new Item(opvitem, _provider);
                                edititem.BackgroundData.Add(new DataVersion(0, conflict.ProposedItemData));
                                edititem.Overview.Edited = edititem.Overview.State == ItemState.New;
                                Items.Add(edititem);
                                UnresolvedConflicts.Remove(conflict);
                            });
                            break;
                        // Only the selected candidate's location gains the proposal's flags and
                        // listeners are told the proposal now maps to it; no data changes.
                        // SelectedCandidateIndex starts at 0, and an empty candidate list throws.
                        case ConflictSolution.ChangeToExisting:
                            // This means the item is in the correct place, this doesn't merge anything
                            // with the current item, the selecte item of the userinterface is changed
                            if (conflict.Candidates.Count > 0)
                            {
                                var candidate = conflict.Candidates[conflict.SelectedCandidateIndex];
                                candidate.ListItem.Overview.Location |= conflict.ProposedItem.Location;
                                OnItemReplaced(conflict.ProposedItem, candidate.ListItem);

                                UnresolvedConflicts.Remove(conflict);

                            }
                            else
                            {
                                throw new Exception("missing a candidate to change");
                            }
                            break;
                        // The proposal's content replaces the candidate's current edit data while
                        // the candidate keeps its ID, version and save time; the location gains
                        // the proposal's flags. It stays an unsaved edit until the item is saved.
                        case ConflictSolution.UpdateExisting:
                            // This merges and overwrites the current item in the model. This replaces it with the new data without losing any links in the location
                            // so 1. update the model information, keeping the required info the same
                            // 2. Take over location information
                            // 3. remove conflict
                            if (conflict.Candidates.Count > 0)
                            {
                                var candidate = conflict.Candidates[conflict.SelectedCandidateIndex];
                                var newdata = (Data.CustomSectionItem)conflict.ProposedItemData.Clone();
                                newdata.ID = candidate.ListItem.Overview.ID;
                                newdata.Version = candidate.ListItem.Overview.Version;
                                newdata.LastSaved = candidate.ListItem.Overview.LastSaved;


                                var provider = (EditModel.DataProvider)candidate.ListItem.Model.CurrentState.Data.Clone();
                                provider.Item = newdata;
                                provider.Location |= conflict.ProposedItem.Location;
                                candidate.ListItem.Model.CurrentState.Data = provider;

                                OnItemReplaced(conflict.ProposedItem, candidate.ListItem);

                                UnresolvedConflicts.Remove(conflict);
                            }
                            else
                            {
                                throw new Exception("missing a candidate to change");
                            }
                            break;
                        default:
                            // Any other solution throws and leaves the conflict listed.
                            throw new NotImplementedException("Can't resolve conflict yet for " + solution.ToString());
                    }
                }
                else
                {
                    throw new AccessViolationException("Container update in progress");
                }
            } });
        }

        /* Event Handling */
        /// <summary>
        /// Occurs when an item is replaced by a merge. An event is required, because the replaced item must also be updated in the spawning class
        /// </summary>
        public event EventHandler<ItemReplaceEventArgs> ItemReplaced;

        /// <summary>
        /// The proposed overview and the list item it maps to are passed on, so listeners holding
        /// the proposal can switch to the listed item.
        /// </summary>
        protected void OnItemReplaced(CustomSectionOverviewItem orig, Item by)
        {
            ItemReplaced?.Invoke(this, new ItemReplaceEventArgs(orig, by));
        }

        public event EventHandler<ErrorEventArgs> ErrorReceived;

        /// <summary>
        /// The sender argument is ignored; listeners always receive the container as sender.
        /// </summary>
        void OnError(object sender, ErrorEventArgs e)
        {
            ErrorReceived?.Invoke(this, e);
        }


        // Embedded Classes

        public class EditModel : Notifier
        {
            /// <summary>
            /// Clone copies the item through its own Clone; Equals compares both the item data and
            /// the location.
            /// </summary>
            public class DataProvider : ICloneable, IEquatable<DataProvider>
            {
                public Data.CustomSectionItem Item { get; set; }
                public ItemLocation Location { get; set; }

                public object Clone()
                {
                    return new DataProvider
                    {
                        Item = (Data.CustomSectionItem)this.Item.Clone(),
                        Location = Location
                    };
                }

                public bool Equals(DataProvider other)
                {
                    return this.Item.Equals(other.Item) && Location == other.Location;
                }
            }

            public class StateProvider : NotifyObject<DataProvider>
            {
                public CustomSectionItem Item { get; private set; }

                /// <summary>
                /// The location lives in the wrapped DataProvider; setting it raises a change that
                /// the model's handler turns into an undo step and an overview update.
                /// </summary>
                public ItemLocation Location
                {
                    get { return _data.Location; }
                    set
                    {

                        _data.Location = value;
                        this.OnPropertyChanged(nameof(Location));
                    }
                }

            }

            private CustomSectionOverviewItem _overview;

            /// <summary>
            /// Stamps a new version number and save time onto every stored undo and redo state, so
            /// stepping back after a save does not restore the old version number.
            /// </summary>
            internal class MementoManager : MementoManager<DataProvider>
            {
                public void UpdateVersionInformation(int v, DateTime dt)
                {
                    foreach (var me in _undoStack)
                    {
                        me.State.Item.Version = v;
                        me.State.Item.LastSaved = dt;
                    }
                    foreach (var me in _redoStack)
                    {
                        me.State.Item.Version = v;
                        me.State.Item.LastSaved = dt;
                    }
                }

            }
            internal class UndoRedoEngine : GalreTia.MVVM.UndoRedoEngine<DataProvider>
            {
                /// <summary>
                /// The memento manager's CanUndo and CanRedo changes are re-raised as this engine's
                /// own, and the states it records come from the given state provider.
                /// </summary>
                public UndoRedoEngine(StateProvider stateprovider)
                {
                    _mm = new MementoManager();
                    ((Notifier)_mm).PropertyChanged += (s, e) =>
                    {
                        switch (e.PropertyName)
                        {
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


                public void UpdateVersionInformation(int v, DateTime dt)
                {
                    ((MementoManager)_mm).UpdateVersionInformation(v, dt);
                }


            }

            private DataProvider _ss;

            /// <summary>
            /// Reused to show an older version; its data is replaced each time such a version is
            /// selected.
            /// </summary>
            private StateProvider _oldversioncontainer;

            private UndoRedoEngine _undoredo;

            private int _selversion;

            /// <summary>
            /// The owning Item's GetBackgroundData, so a version that is not cached is read from
            /// the database.
            /// </summary>
            private Func<int, Data.CustomSectionItem> _getversion;

            /// <summary>
            /// Off during construction and while ReplaceCurrentData swaps in data with equal
            /// content, so those changes record no undo step.
            /// </summary>
            private bool _undoredoactive;

            public DataProvider SavedState
            {
                get { return _ss; }
                set
                {
                    _ss = value;
                    this.OnPropertyChanged(nameof(SavedState));
                }
            }

            public StateProvider CurrentState { get; private set; }

            /// <summary>
            /// Reading this changes IsEnabled. The latest version, or no versions to choose from,
            /// gives CurrentState and enables editing; an older one disables the model and shows
            /// that version as database data. Example: versions [1,2,3] with 2 selected shows
            /// version 2 read-only.
            /// </summary>
            public StateProvider SelectedVersionState
            {
                get
                {
                    if (!HasVersions || _selversion == this.AvailableVersions[AvailableVersions.Count - 1])
                    {
                        IsEnabled = true;
                        return CurrentState;
                    }
                    else
                    {
                        IsEnabled = false;
                        var item = _getversion(_selversion);
                        var dataProvider = new DataProvider
                        {
                            Item = item,
                            Location = ItemLocation.Database
                        };

                        _oldversioncontainer.Data = dataProvider;
                        return _oldversioncontainer;
                    }


                }

            }

            public ObservableCollection<int> AvailableVersions { get; private set; }

            /// <summary>
            /// A single version, whether the placeholder 0 or version 1, counts as nothing to
            /// browse.
            /// </summary>
            public bool HasVersions
            {
                get { return AvailableVersions.Count > 1; }
            }

            public int SelectedVersion
            {
                get { return _selversion; }
                set
                {
                    _selversion = value;
                    this.OnPropertyChanged(nameof(SelectedVersion));
                    this.OnPropertyChanged(nameof(IsEnabled));
                    this.OnPropertyChanged(nameof(SelectedVersionState));
                }
            }

            /// <summary>
            /// True for new items with a location, deleted items, or items never saved; otherwise
            /// when location or data differ from the saved state. Example: an existing item whose
            /// only change is an added Program flag can commit.
            /// </summary>
            public bool CanCommit
            {
                get
                {
                    if ((_overview.State == ItemState.New && CurrentState.Location != 0) ||
                        _overview.State == ItemState.Deleted)
                    {
                        return true;
                    }
                    else if (SavedState == null)
                    {
                        return true;
                    }
                    else
                    {
                        return (CurrentState.Location != SavedState.Location ||
                        !CurrentState.Data.Equals(SavedState));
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

            private bool _en = true;

            /// <summary>
            /// Both conditions must hold: not disabled through the setter, and the latest version
            /// selected or none to choose from; browsing an older version reports false even while
            /// _en is true.
            /// </summary>
            public bool IsEnabled
            {
                get
                {
                    var isop = !HasVersions || _selversion == this.AvailableVersions[AvailableVersions.Count - 1];
                    if (!_en)
                    {
                        return false;
                    }
                    return isop;
                }
                set
                {
                    _en = value;
                    this.OnPropertyChanged(nameof(IsEnabled));
                }
            }

            public ObservableCollection<Error> Errors { get; private set; }

            /// <summary>
            /// A version 0 overview gets the single placeholder version 0; version n gets [1..n],
            /// e.g. 3 gives [1,2,3]. Current state starts from that version's data and the overview
            /// location, saved state only for existing items, then a Loaded undo state is recorded
            /// and the latest version selected.
            /// </summary>
            public EditModel(CustomSectionOverviewItem overview, Func<int, Data.CustomSectionItem> getversion)
            {
                Errors = new ObservableCollection<Error>();
                _getversion = getversion;
                _overview = overview;
                _overview.PropertyChanged += Overview_PropertyChanged;
                _undoredoactive = false;

                _getversion = getversion;
                AvailableVersions = new ObservableCollection<int>();
                AvailableVersions.CollectionChanged += (s, e) =>
                {
                    this.OnPropertyChanged(nameof(SelectedVersion));
                    this.OnPropertyChanged(nameof(IsEnabled));
                    this.OnPropertyChanged(nameof(HasVersions));
                };
                var version = overview.Version;
                if (version == 0)
                {
                    AvailableVersions.Add(0);
                }
                else
                {
                    for (int i = 1; i <= version; i++)
                    {
                        AvailableVersions.Add(i);
                    }
                }
                _oldversioncontainer = new StateProvider();

                var item = getversion(version);
                CurrentState = new StateProvider
                {
                    Data = new DataProvider
                    {
                        Item = item,
                        Location = _overview.Location
                    }
                };


                if (overview.State == ItemState.Existing)
                {
                    SavedState = (DataProvider)CurrentState.Data.Clone();
                }
                _undoredo = new UndoRedoEngine(CurrentState);
                ((Notifier)_undoredo).PropertyChanged += (s, e) =>
                {
                    switch (e.PropertyName)
                    {
                        case nameof(_undoredo.CanUndo):
                        case nameof(_undoredo.CanRedo):
                            OnPropertyChanged(e.PropertyName);
                            break;
                    }

                };
                ((Notifier)CurrentState).PropertyChanged += CurrentState_PropertyChanged;

                // Recorded before undo tracking is switched on, so it is the base state that later
                // edits are undone back to.
                _undoredo.SaveState("Loaded", new object[0], false);
                _undoredoactive = true;
                // Make sure you can scrub through the items
                SelectedVersion = this.AvailableVersions[AvailableVersions.Count - 1];

                // A new item with a location, or one never saved, shows as edited from the start.
                _overview.Edited = CanCommit;


            }

            /// <summary>
            /// Emits entries from the last hop of the trace to the first: each hop's sender type
            /// name, its public instance ID property value if the type has one (case ignored), and
            /// the property name. Example: trace [A, B] gives B's type, ID and property, then A's.
            /// </summary>
            private static object[] CreateUndoArgumentsFromTrace(PropertyChangedEventArgsWithTracking e)
            {
                var origintrace = e.Origin;
                var undoargs = new List<object>();
                for (int i = 0; i < origintrace.Count; i++)
                {
                    // Now we have to travel to name paths back to their roots. Every object in our 
                    // program has an id, making that our primary instructor for storage and recovery
                    var trace = origintrace[origintrace.Count - 1 - i];
                    var cls = trace.Sender.GetType();
                    undoargs.Add(cls.ToString());
                    var id = cls.GetProperty("ID", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.IgnoreCase);
                    if (id != null)
                    {
                        undoargs.Add(id.GetValue(trace.Sender, null));
                    }

                    undoargs.Add(trace.PropertyName);
                }
                return undoargs.ToArray();
            }

            /// <summary>
            /// Does nothing when there is nothing to commit; otherwise snapshots the current data
            /// as saved and clears the overview's Edited flag.
            /// </summary>
            internal void Commit()
            {
                if (this.CanCommit)
                {
                    this.SavedState = (DataProvider)CurrentState.Data.Clone();

                    _overview.Edited = false;
                    this.OnPropertyChanged(nameof(CanCommit));
                }
            }

            /// <summary>
            /// Does nothing when data and location already match. Equal content with the same
            /// location only refreshes the stored copy without an undo step; anything else is a
            /// normal undoable change. Either way undo states get the new version and time, and
            /// that version is added and selected.
            /// </summary>
            public void ReplaceCurrentData(Data.CustomSectionItem data, ItemLocation loc)
            {
                // Thsi is required when a newly loaded item is loaded from the database
                if (!(data.Equals(CurrentState.Data.Item) && loc == CurrentState.Location))
                {
                    // Read before the swap, so the placeholder version 0 of a never-saved item can
                    // be dropped. Example: [0] becomes [1] when saved data at version 1 arrives.
                    var prevver = CurrentState.Item.Data.Version;
                    if (data.HasEqualContent(CurrentState.Data.Item) && loc == CurrentState.Data.Location)
                    {
                        // The current state is used as archive for the background data, and we only need to update 
                        // the current version information. This is allowed by turning off undo/redo
                        var restoreundo = _undoredoactive;
                        _undoredoactive = false;
                        CurrentState.Data = new DataProvider
                        {
                            Item = (Data.CustomSectionItem)data.Clone(),
                            Location = loc
                        };
                        _undoredoactive = restoreundo;
                    }
                    else
                    {
                        // A fresh set of data, this new base for update will never be clashed with that of the other versions
                        // But the undo/redo functionality should work on this set, so don't turn this off
                        CurrentState.Data = new DataProvider
                        {
                            Item = (Data.CustomSectionItem)data.Clone(),
                            Location = loc
                        };

                    }
                    _undoredo.UpdateVersionInformation(data.Version, data.LastSaved);

                    if (prevver == 0)
                    {
                        AvailableVersions.Remove(prevver);
                    }
                    AvailableVersions.Add(data.Version);
                    SelectedVersion = data.Version;

                    OnPropertyChanged(nameof(_undoredo.CanUndo));
                    OnPropertyChanged(nameof(_undoredo.CanRedo));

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
            /// Walks backwards so RemoveAt does not skip the entry after a removed one.
            /// </summary>
            public void ClearErrors(ErrorGroup grp)
            {
                int i = Errors.Count;
                while ((--i) >= 0)
                {
                    if (Errors[i].Group == grp)
                    {
                        Errors.RemoveAt(i);
                    }
                }
            }

            /// <summary>
            /// Records an undo step unless tracking is off or the engine is replaying; tracked
            /// changes store their origin path, others just the property name. The data is then
            /// pushed to the overview with the overview handler detached, so the copy does not come
            /// back as an overview change.
            /// </summary>
            private void CurrentState_PropertyChanged(object sender, PropertyChangedEventArgs e)
            {
                if (_undoredoactive && !_undoredo.Executing)
                {
                    if (e.GetType() == typeof(PropertyChangedEventArgsWithTracking))
                    {
                        _undoredo.SaveState("EditInformation", CreateUndoArgumentsFromTrace(e as PropertyChangedEventArgsWithTracking), true);
                    }
                    else
                    {
                        _undoredo.SaveState("EditInformation", new object[] { e.PropertyName }, true);
                    }
                }
                this.OnPropertyChanged(nameof(CanCommit));
                _overview.PropertyChanged -= Overview_PropertyChanged;
                _overview.Update(CurrentState.Item);
                _overview.Name.Data = CurrentState.Item.Data.Name;

                _overview.Location = CurrentState.Location;
                _overview.Edited = CanCommit;
                _overview.PropertyChanged += Overview_PropertyChanged;
            }

            /// <summary>
            /// The reverse copy of name and location into CurrentState, with that handler detached
            /// so no undo step is recorded and nothing is copied back; Edited is then refreshed
            /// with this handler detached as well.
            /// </summary>
            private void Overview_PropertyChanged(object sender, PropertyChangedEventArgs e)
            {
                ((Notifier)this.CurrentState).PropertyChanged -= CurrentState_PropertyChanged;
                this.CurrentState.Item.Definition.Name.Data = _overview.Name.Data;
                this.CurrentState.Location = _overview.Location;
                ((Notifier)this.CurrentState).PropertyChanged += CurrentState_PropertyChanged;

                _overview.PropertyChanged -= Overview_PropertyChanged;
                _overview.Edited = CanCommit;
                _overview.PropertyChanged += Overview_PropertyChanged;
                this.OnPropertyChanged(nameof(CanCommit));


            }
        }

        /// <summary>
        /// One listed entry: its overview, the versions of its data read so far, and an EditModel
        /// built on first use.
        /// </summary>
        public class Item : Notifier
        {
            private CustomSectionOverviewItem _ov;
            private EditModel _v;

            private IDataProvider<CustomSectionOverviewItem, Data.CustomSectionItem> _prov;

            public CustomSectionOverviewItem Overview
            {
                get { return _ov; }
                private set
                {
                    _ov = value;
                    this.OnPropertyChanged(nameof(Overview));
                }
            }

            public ObservableCollection<DataVersion> BackgroundData { get; private set; }

            /// <summary>
            /// Built on first access from the current overview and cache; many container paths read
            /// Model, so most listed items gain one. HasModel tests without building.
            /// </summary>
            public EditModel Model {
                get
                {
                    if(_v == null)
                    {
                        _v = new EditModel(_ov, GetBackgroundData);
                    }
                    return _v;
                } }

            public bool HasModel
            {
                get { return _v != null; }
            }

            private object _backgrounddatalock = new object();

            public Item(CustomSectionOverviewItem overview, IDataProvider<CustomSectionOverviewItem, Data.CustomSectionItem> prov)
            {
                BackgroundData = new ObservableCollection<DataVersion>();
                Overview = overview;
                _prov = prov;
            }

            /// <summary>
            /// Returns the first cached entry with that version; on a miss it reads that version
            /// from the database and appends it, unsorted. Returns null when the database has none
            /// either.
            /// </summary>
            public Data.CustomSectionItem GetBackgroundData(int version)
            {
                lock (_backgrounddatalock)
                {
                    int index = 0;
                    Data.CustomSectionItem item = null;
                    while (index < BackgroundData.Count && item == null)
                    {
                        var dv = BackgroundData[index++];
                        if (dv.Version == version)
                        {
                            item = dv.Data;
                        }
                    }
                    if (item == null)
                    {
                        item = _prov.GetDatabaseItemData(_ov.ID, version);
                        if (item != null)
                        {
                            BackgroundData.Add(new DataVersion(version, item));
                        }
                    }
                    return item;
                }
            }
            
            /// <summary>
            /// The next Model access builds a fresh model from the current overview and cache,
            /// without the previous edits, undo history or errors.
            /// </summary>
            public void ResetModel()
            {
                _v = null;
            }
        }

        /// <summary>
        /// A proposal that could not be merged, its conflict type and the list items it might
        /// belong to; SelectedCandidateIndex starts at 0, which ResolveConflict uses unless
        /// changed.
        /// </summary>
        public class ContainerConflict : Notifier
        {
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
                /// Sharing content beats not sharing; between equals the higher version wins, and
                /// equal versions are not better. Example: (true, 1) beats (false, 5), and (false,
                /// 3) beats (false, 2).
                /// </summary>
                internal bool IsBetterThan(Candidate c)
                {
                    if(SharesContent == c.SharesContent)
                    {
                        return Version > c.Version;
                    }
                    else
                    {
                        return SharesContent;
                    }
                }
            }

            private int _selcandidateIndex;
            public Guid ID { get; private set; }

            public ConflictType Description { get; private set; }

            public CustomSectionOverviewItem ProposedItem { get; private set; }
            public Data.CustomSectionItem ProposedItemData { get; private set; }
            public List<Candidate> Candidates { get; private set; }
            public int SelectedCandidateIndex
            {
                get { return _selcandidateIndex; }
                set
                {
                    _selcandidateIndex = value;
                    this.OnPropertyChanged(nameof(SelectedCandidateIndex));
                }
            }

            public ContainerConflict(ConflictType d, CustomSectionOverviewItem pi, Data.CustomSectionItem pid, List<Candidate> cand)
            {
                // A fresh ID for each conflict, so two conflicts for the same proposal stay
                // distinct.
                ID = System.Guid.NewGuid();

                Description = d;
                ProposedItem = pi;
                ProposedItemData = pid;
                Candidates = cand;
            }


        }

        public class ItemReplaceEventArgs : EventArgs
        {
            public Item TargeCustomSectionOverviewItem { get; private set; }
            public CustomSectionOverviewItem OrginalItem { get; private set; }

            /// <summary>
            /// by is the listed item that now stands for the proposal orig.
            /// </summary>
            public ItemReplaceEventArgs(CustomSectionOverviewItem orig, Item by)
            {
                TargeCustomSectionOverviewItem = by;
                OrginalItem = orig;
            }
        }
    }
}
