using System;
using System.Collections.Generic;
using System.Linq;
using GalreTia.Gateway.Client.Data;
using GalreTia.Gateway.Client.Services;
using GalreTia.MVVM;
using GalreTia.GARNONIX.General;
using System.Collections.ObjectModel;

namespace GalreTia.Gateway.Client
{
    public class NutDataContainer : Notifier, IDataContainer
    {



        #region private fields


        /// <summary> Underlying queue to queue up service requests </summary>
        private RequestQueue _requestqueue;

        private IDataProvider<NutOverviewItem, Data.NutItem> _provider;

        /// <summary> Title of the container </summary>
        private string _title;
        /// <summary> The conflict lock manages the excluvie access of modifying the unresolved conflicts. </summary>
        private readonly object _conflictlock = new object();
        /// <summary> Loaded lock that manages thread protection on database loaded that is ubic when updating entries. </summary>
        private object loadedLock = new object();
        /// <summary> Database loaded flag. </summary>
        private bool _databaseLoaded;
        /// <summary> Program loaded flag. </summary>
        private bool _programLoaded;
        /// <summary> Project loaded flag. </summary>
        private bool _projectLoaded;
        /// <summary> Update complete flag. </summary>
        private bool _updatesComplete;

        #endregion

        #region private methods

        /// <summary>
        /// Adds a new item to the collection.
        /// 
        /// </summary>
        public void AddItem()
        {
            AddItem(_provider.CreateNewData(), false, ItemLocation.Unused);
        }

        /// <summary>
        /// Adds a new item to the collection with the passed location.
        /// </summary>
        /// <param name="data"></param>
        /// <param name="loc"></param>
        public void AddItem(object data, ItemLocation loc = ItemLocation.Unused)
        {
            if (data.GetType() == typeof(Data.NutItem))
            {
                AddItem(data as Data.NutItem, loc: loc);
            }
            else
            {
                throw new ArgumentException("Not correct type");
            }
        }

        /// <summary>
        /// Add a new item to the collection.
        /// </summary>
        /// <param name="wait">Whether the call should wait untill the item is
        /// succesfully added. This boolean only waits for the item no matter how
        /// big the queue is. Running a project in the wait queues everything in
        /// the wait queue with a special wait command the backend can optimise.</param>
        /// <param name="loc">Where the item should be located, when
        /// non ubic flag is given, the location is automatically determined.</param>
        public void AddItem(Data.NutItem data, bool wait = false, ItemLocation loc = ItemLocation.Unused)
        {

            if (wait)
            {
                _requestqueue.WaitFor(
                    () =>
                    {
                        this.TryAddOrMergeItem(_provider.CreateItem(data, loc, ItemState.New), data);
                    }
                );
            }
            else
            {
                _requestqueue.Enqueue(
                    () =>
                    {
                        this.TryAddOrMergeItem(_provider.CreateItem(data, loc, ItemState.New), data);
                    }
                 );
            }
        }


        #endregion

        #region public methods



        /// <summary>
        /// Creates a new container instance.
        /// 
        /// For the data provider, any implementation of the IDataProvider interface is possible. Currently there
        /// is a local, gateway and general provider. This gives the possibility for writing special comparison providers.
        /// </summary>
        ///
        /// <param name="provider">Data provider for the container.</param>
        ///
        public NutDataContainer(IDataProvider<NutOverviewItem, Data.NutItem> provider, DataContainerItemOptions itemmode = DataContainerItemOptions.Complete)
        {
            _requestqueue = new RequestQueue();
            _provider = provider;
            Items = new ObservableCollection<Item>();
            ItemMode = itemmode;
            UnresolvedConflicts = new ObservableCollection<ContainerConflict>();
            ExternalDatabaseUpdates = new ObservableCollection<Guid>();
        }

        private bool ContainsLocation(ItemLocation reflocation, ItemLocation testlocation)
        {
            // True only when every flag in testlocation is set in reflocation. Example:
            // Program|Database tested for Program gives true; Program tested for Program|Database
            // gives false.
            return (reflocation & testlocation) == testlocation;
        }

        /// <summary>
        /// Loads the database items.
        /// This method lays the foundation for the object ID list.
        /// </summary>
        private void LoadDatabaseItems()
        {
            // Held for the whole reload so ResolveConflict, which takes the same lock, cannot run
            // against a half-rebuilt Items list. A second Load after a successful one returns
            // early until Clear resets DatabaseLoaded.
            lock (loadedLock)
            {
                // no async operation needed for the moment
                if (DatabaseLoaded)
                {
                    return;
                }

                ExternalDatabaseUpdates.Clear();

                // firest loop: pour out all values that are from the database, keep the other values in the list
                //              it is possible that the values exist in the project

                bool trackStillItems = Items.Count > 0;
                int index = 0;
                // Walks Items by index because entries are removed in place; index only advances
                // when an item is kept, so the element that shifts into a removed slot is examined
                // next. On an empty list the loop never runs.
                while (trackStillItems)
                {
                    // only remove values that are not present in the program...
                    if (ContainsLocation(Items[index].Overview.Location, ItemLocation.Program) || ContainsLocation(Items[index].Overview.Location, ItemLocation.Project))
                    {
                        // CanCommit is read before the location changes, because dropping the
                        // Database flag itself makes the model look edited. When the item was
                        // unedited beforehand, Commit re-baselines it so this reload does not
                        // count as a user edit.
                        bool editstate = Items[index].Model.CanCommit;
                        Items[index].Overview.Location &= ~ItemLocation.Database;
                        // restore the edit state if possible
                        if (!editstate)
                        {
                            Items[index].Model.Commit();
                        }
                        index++;
                    }
                    else
                    {
                        Items.RemoveAt(index);
                    }
                    trackStillItems = index < Items.Count; // check boundaries
                }



                // Second loop: keep a juggle with the values, the items that are already in the object don't have to be updated;
                //              those may contain references that are hard to keep in sync with the database - keeping track of
                //              those references (and changes in those reference), is not necessarily a lot of (if at all) a benfit.


                int OriginalItemCount = Items.Count;

                List<NutOverviewItem> items = _provider.GetDatabaseItems();
                
                List<Guid> ExternalDatabaseUpdatesList = new List<Guid>();

                foreach (var dt in items)
                {
                    bool addItem = false;
                    int victimindex = -1;
                    index = 0;
                    // search for the item in the list and disregard changes when found
                    for (; index < OriginalItemCount && !addItem; index++)
                    {
                        if (Items[index].Overview.ID == dt.ID)
                        {
                            victimindex = index;
                            if (Items[index].Overview.Version == dt.Version)
                            {
                                // only touch the data when the time stamps are not as they were. This prevents a lot of load from the server.
                                var ud = _provider.GetDatabaseItemData(dt.ID, dt.Version);
                                // The database data is fetched only when the versions agree; a
                                // differing version goes straight to the update list without a
                                // server round trip.
                                addItem = Items[index].GetBackgroundData(Items[index].Overview.Version).Equals(ud);
                            }
                        }
                    }

                    if (addItem) // item exists already, but there might be some editing.
                    {
                        bool editstate = Items[victimindex].Model.CanCommit;
                        Items[victimindex].Overview.Location |= ItemLocation.Database;
                        // restore the edit state if possible
                        if (!editstate)
                        {
                            Items[victimindex].Model.Commit();
                        }
                    }
                    else if (victimindex != -1) // item is an update for an existing item that is not in an edit state..
                    {
                        // already existing updates are added to the waiting list.
                        ExternalDatabaseUpdatesList.Add(dt.ID);
                    }
                    else // item needs to be processed as a new item. Check merge conflicts.
                    {
                        // In any mode other than Complete no data is fetched here, so the item
                        // enters the list with empty BackgroundData and its data is loaded on
                        // demand through GetBackgroundData.
                        Data.NutItem nutitem = ItemMode == DataContainerItemOptions.Complete ? _provider.GetDatabaseItemData(dt.ID, dt.Version) : null;
                        AddToItemList(dt, nutitem);
                    }
                }

                // after all items are merged, look for conflicts: the merge might have been done incorrectly because of the total
                // number of items. When the value is some kind of historical change that might have been in a different input file,
                // that change may not be filtered out. After merging the duplicates might still be resolved.

                var temp = new List<ContainerConflict>();
                foreach (var conf in UnresolvedConflicts)
                {
                    temp.Add(conf);
                }

                UnresolvedConflicts.Clear();
                foreach (var conf in temp)
                {
                    TryAddOrMergeItem(conf.ProposedItem, conf.ProposedItemData);
                }


                // (latest) updates step: add to updates to the list of updates.
                DatabaseLoaded = true;

                foreach (var id in ExternalDatabaseUpdatesList)
                {
                    ExternalDatabaseUpdates.Add(id);
                }

            }


        }


        /// <summary>
        /// Loads the items that are stored in the local program.
        /// </summary>
        private void LoadProgramItems()
        {
            var progitems = _provider.GetProgramItemDatas();
            foreach (var prgdt in progitems)
            {
                // Program items are merged after the database items because Load enqueues them in
                // that order; a matching ID merges into the database entry and adds the Program
                // flag instead of creating a second entry.
                TryAddOrMergeItem(_provider.CreateItem(prgdt, ItemLocation.Program, ItemState.Existing), prgdt);
            }
            ProgramLoaded = true;
        }

        /// <summary>
        /// Loads the items that are stored in the local project.
        /// </summary>
        private void LoadProjectItems()
        {
            var projitems = _provider.GetProjectItemDatas();
            foreach (var projdt in projitems)
            {
                TryAddOrMergeItem(_provider.CreateItem(projdt, ItemLocation.Project, ItemState.Existing), projdt);
            }
            ProjectLoaded = true;
        }

        /// <summary>
        /// All conflict additions go through this lock so concurrent merges do not interleave
        /// changes to UnresolvedConflicts.
        /// </summary>
        private void AddConflict(ConflictType descr, NutOverviewItem itm, Data.NutItem dt, List<ContainerConflict.Candidate> cand)
        {
            lock (_conflictlock)
            {
                UnresolvedConflicts.Add(new ContainerConflict(descr, itm, dt, cand));
            }
        }

        /// <summary>
        /// Inspect the content of an item.
        /// </summary>
        /// <param name="listitem">Listitem that is the base of candidacy</param>
        /// <param name="newitm">the new item</param>
        /// <param name="newitmdata">Data for the new item.</param>
        /// <param name="candidates">List of candidates</param>
        private void InspectContent(Item listitem, NutOverviewItem newitm, Data.NutItem newitmdata, ref List<ContainerConflict.Candidate> candidates)
        {
            if (newitmdata != null)
            {
                // check the history for possible matches
                if (listitem.Overview.History != null && listitem.Overview.History.Count > 0)
                {
                    foreach (var his in listitem.Overview.History)
                    {
                        // Each history record is tested separately, so one list item can
                        // contribute several candidates, one per matching version.
                        if (his.CriticalContentHashCode == newitmdata.GetCriticalContentHashCode())
                        {
                            candidates.Add(new ContainerConflict.Candidate(listitem, his.ContentHashCode == newitmdata.GetContentHashCode(), his.Version));
                        }
                    }
                }
                else
                {
                    var his = listitem.BackgroundData.Count > 0 ? listitem.BackgroundData[0] : new DataVersion(listitem.Overview.Version, listitem.GetBackgroundData(listitem.Overview.Version));
                    if (his.Data != null && his.Data.GetCriticalContentHashCode() == newitmdata.GetCriticalContentHashCode())
                    {
                        candidates.Add(new ContainerConflict.Candidate(listitem, his.Data.HasEqualContent(newitmdata), his.Version));
                    }
                }

            }
        }

        /// <summary>
        /// Adds an item to the list.
        /// </summary>
        /// <param name="data">Item data to be added.</param>
        private void AddToItemList(NutOverviewItem itm, Data.NutItem itmdata)
        {
            Item listitem = new Item(itm, _provider);
            if (itmdata != null)
            {
                listitem.BackgroundData.Add(new DataVersion(itm.Version, itmdata));
            }
            listitem.Overview.Edited = listitem.Overview.State == ItemState.New;
            Items.Add(listitem); 
        }

        private void AddToItemList(Guid ID)
        {
            // A null result from the provider means the ID is no longer known to the database, and
            // nothing is added.
            NutOverviewItem itm = _provider.GetDatabaseItem(ID);
            if (itm != null)
            {
                Item listitem = new Item(itm, _provider);
                Data.NutItem itmdata = _provider.GetDatabaseItemData(itm.ID, itm.Version);
                listitem.BackgroundData.Add(new DataVersion(itm.Version, itmdata));
                listitem.Overview.Edited = listitem.Overview.State == ItemState.New;
                Items.Add(listitem);
            }
        }

        /// <summary>
        /// The first list item with the same ID takes the new item. TryMergeItem reports true on an
        /// ID match even when it only records a conflict, so a conflicting item is never added a
        /// second time. Only when no ID matches is a content duplicate search made; failing that,
        /// the item is appended.
        /// </summary>
        private void TryAddOrMergeItem(NutOverviewItem itm, Data.NutItem itmdata)
        {
            bool added = false;

            int i = 0;
            while (!added && i < Items.Count)
            {
                added = TryMergeItem(Items[i++], itm, itmdata);
            }
            // it could be something completely new but problems might be there:
            // disallow duplicates for the moment.
            // at the moment the only candidate is the one defined in the new item and a
            // possible update in the database, but the new item could also be updated
            // to overwrite an existing value and there is not way to cach that at this point.
            // For the first attempt, this behavior is not considered breaking so, the remaining
            // time will be designatedto internal and external usage for now.

            // possibleduplicate searching: if history records are identical or valid other items in the list
            // can be used as well. In stead of merging, both items are brought forward in the conflict list
            // the choice is then given to the user to resolve the issue
            if (!added)
            {
                added = TryFindPossibleDuplicates(itm, itmdata);
            }
            if (!added)
            {
                AddToItemList(itm, itmdata);
            }

        }

        /// <summary>
        /// Both sides carry history. equalHistoryRecords counts the matching leading records and
        /// stops at the first mismatch. Example: list history v1,v2 against new v1,v2,v3 gives 2,
        /// which equals the shorter length, so the new item is treated as a newer version of the
        /// same line.
        /// </summary>
        private void TryMergeItemBothWithHistory(Item listitem, NutOverviewItem newitm, Data.NutItem newitmdata)
        {
            ObservableCollection<VersionInformation> listhis = listitem.Overview.History;
            ObservableCollection<VersionInformation> newhis = newitm.History;

            int equalHistoryRecords = 0;

            int count = 0;
            int lim = System.Math.Min(listhis.Count, newhis.Count);
            while (count < lim)
            {
                var a = listhis[count];
                var b = newhis[count];

                // The post-increment on count happens inside the comparison, so both indices read
                // the same position before it advances.
                if (listhis[count].Equals(newhis[count++]))
                {
                    equalHistoryRecords++;
                }
                else
                {
                    count = lim; // end the loop
                }
            }

            if (listhis.Count < newhis.Count) // in database saved version is updated
            {
                // everything is equal, the listitem is updated to contain the data of the new item
                if (equalHistoryRecords == listhis.Count)
                {
                    // Update copies into the existing overview instead of replacing it, so
                    // bindings and EditModel subscriptions that hold the overview stay valid.
                    listitem.Overview.Update(newitm); // keep references equal!
                    listitem.Overview.Location |= newitm.Location;
                    if (listitem.GetBackgroundData(newitm.Version) == null)
                    {
                        listitem.BackgroundData.Add(new DataVersion(newitm.Version, newitmdata));
                    }
                    listitem.Model.ReplaceCurrentData(newitmdata, loc: listitem.Overview.Location);
                    listitem.Model.Commit();
                    // After taking the newer database version the local copies are rewritten at
                    // once, so program and project do not keep the older data.
                    ExecuteLocalSave(listitem);
                    listitem.Model.IsEnabled = true;
                }
                else // not everything is equal: version_unclear
                {
                    List<ContainerConflict.Candidate> cands = new List<ContainerConflict.Candidate>();
                    cands.Add(new ContainerConflict.Candidate(listitem, false, listhis[listhis.Count - 1].Version));
                    AddConflict(ConflictType.DifferentHistory, newitm, newitmdata, cands);
                }
            }
            else if (listhis.Count == newhis.Count) // exactly the same: items are likely due to a difference in location
            {
                if (equalHistoryRecords == listhis.Count)
                {
                    listitem.Overview.Location |= newitm.Location;
                    // past items don't matter in location (in history), so it is safe to apply the new location!
                    // it is also possible to just switch out the complete time line: this is also possible by just swapping out the items:
                    // the update mechanism carries care of unknown newer versions and the data can still be obtained by the history record!!!
                    int count2 = 0;
                    bool canadd = false;
                    // BackgroundData is kept in ascending version order. The new version is
                    // inserted before the first higher version; the loop also stops when that
                    // version is already present. Example: cached 1,3 and incoming 2 gives 1,2,3.
                    while (!canadd && count2 < listitem.BackgroundData.Count)
                    {
                        var rs = listitem.BackgroundData[count2++];
                        if (rs.Version == newitm.Version)
                        {
                            canadd = true;
                        }
                        else if (rs.Version > newitm.Version)
                        {
                            // count2 has already been incremented past rs, so count2 - 1 is the
                            // index of the higher version the new entry goes in front of.
                            listitem.BackgroundData.Insert(count2 - 1 , new DataVersion(newitm.Version, newitmdata)); //at least one item
                            canadd = true;
                        }
                    }

                    // check if the version is already added
                    if (!canadd && listitem.GetBackgroundData(newitm.Version) == null)
                    {
                        listitem.BackgroundData.Add(new DataVersion(newitm.Version, newitmdata));
                    }

                }
                else // one or more items don't match, keep them as they are and raise a version unclear datasheet
                {
                    List<ContainerConflict.Candidate> cands = new List<ContainerConflict.Candidate>();
                    cands.Add(new ContainerConflict.Candidate(listitem, false, listhis[listhis.Count - 1].Version));
                    AddConflict(ConflictType.DifferentHistory, newitm, newitmdata, cands);
                }

            }
            else // datafile is the same but one item is ahead in history: items are likely due to a difference in location or update
            {
                // The list item is ahead in history; when the new item's whole history is a prefix
                // of the list history it is an older copy from another location and only location
                // and cache are merged.
                if (equalHistoryRecords == newhis.Count)
                {

                    listitem.Overview.Location |= newitm.Location;
                    // past items don't matter in location (in history), so it is safe to apply the new location!
                    // it is also possible to just switch out the complete time line: this is also possible by just swapping out the items:
                    // the update mechanism carries care of unknown newer versions and the data can still be obtained by the history record!!!
                    int count2 = 0;
                    bool canadd = false;
                    while (!canadd && count2 < listitem.BackgroundData.Count)
                    {
                        var rs = listitem.BackgroundData[count2++];
                        if (rs.Version == newitm.Version)
                        {
                            canadd = true;
                        }
                        else if (rs.Version > newitm.Version)
                        {
                            listitem.BackgroundData.Insert(count2 - 1, new DataVersion(newitm.Version, newitmdata)); //at least one item
                            canadd = true;
                        }
                    }

                    // check if the version is already added
                    if (!canadd && listitem.GetBackgroundData(newitm.Version) == null)
                    {
                        listitem.BackgroundData.Add(new DataVersion(newitm.Version, newitmdata));
                    }

                }
                else // one or more items don't match, keep them as they are and raise a version unclear datasheet
                {
                    List<ContainerConflict.Candidate> cands = new List<ContainerConflict.Candidate>();
                    cands.Add(new ContainerConflict.Candidate(listitem, false, listhis[listhis.Count - 1].Version));
                    AddConflict(ConflictType.DifferentHistory, newitm, newitmdata, cands);
                }
            }

        }

        private void TryMergeItemListItemWithHistory(Item listitem, NutOverviewItem newitm, Data.NutItem newitmdata)
        {

            // A VersionInformation is built from the new data so it can be compared record for
            // record with the list item's history entries.
            VersionInformation vi = new VersionInformation(newitm.Version, newitm.LastSaved, newitmdata.GetStaticHashCode(), newitmdata.GetContentHashCode(), newitmdata.GetCriticalContentHashCode());
            
            // match, load multiple locations, but don't add background data
            bool match = false;
            int count = 0;
            while (!match && count < listitem.Overview.History.Count) 
            {
                VersionInformation vis = listitem.Overview.History[count++];
                match = vis.Equals(vi);
            }
            if (match)
            {
                listitem.Overview.Location |= newitm.Location;
                if (listitem.HasModel)
                {
                    listitem.Model.CurrentState.Location = listitem.Overview.Location;
                    // The saved state also gets the new location, so gaining a location from a
                    // merge does not show the item as edited.
                    listitem.Model.SavedState.Location |= newitm.Location;
                }

                int count2 = 0;
                bool canadd = false;
                while (!canadd && count2 < listitem.BackgroundData.Count)
                {
                    DataVersion rs = listitem.BackgroundData[count2++];
                    if (rs.Version == newitm.Version)
                    {
                        canadd = true;
                    }
                    else if (rs.Version > newitm.Version)
                    {
                        listitem.BackgroundData.Insert(count2 -1, new DataVersion(newitm.Version, newitmdata)); //at least one item
                        canadd = true;
                    }
                }

                // check if the version is already added
                if (!canadd && listitem.GetBackgroundData(newitm.Version) == null)
                {
                    listitem.BackgroundData.Add(new DataVersion(newitm.Version, newitmdata));
                }
            }
            else if (newitm.Version > 0 && newitm.Version <= listitem.Overview.History.Count) // not match and included in bounds.
            {
                // it might be that the item references an older version that is newer than the database item, it needs to be checked.
                var histarget = listitem.Overview.History[newitm.Version - 1];
                //check if the target item is not an ending point
                if (histarget.ContentHashCode == newitmdata.GetContentHashCode())
                {
                    Data.NutItem olditem = listitem.GetBackgroundData(newitm.Version);
                    // When that version is not cached and cannot be loaded nothing is recorded:
                    // neither a location merge nor a conflict.
                    if (olditem != null)
                    {
                        if (olditem.HasEqualContent(newitmdata))
                        {
                            listitem.Overview.Location |= newitm.Location;
                        }
                        else // content clash
                        {
                            List<ContainerConflict.Candidate> cands = new List<ContainerConflict.Candidate>();
                            cands.Add(new ContainerConflict.Candidate(listitem, false, newitm.Version));
                            AddConflict(ConflictType.ContentClash, newitm, newitmdata, cands); ;
                        }
                    }
                }
                else // missing version, creates nothing but an unclear database version!
                {
                    List<ContainerConflict.Candidate> cands = new List<ContainerConflict.Candidate>();
                    cands.Add(new ContainerConflict.Candidate(listitem, false, newitm.Version));
                    AddConflict(ConflictType.ContentClash, newitm, newitmdata, cands); ;
                }
            }
            else // go simply by equal contentHashViolation or show content conflict
            {
                match = false;
                count = 0;
                // mightBeCorrect is set when the content hash matches a history version whose data
                // cannot be obtained; the content cannot then be confirmed, so no conflict is
                // raised for it.
                bool mightBeCorrect = false;
                while (!match && count < listitem.Overview.History.Count)
                {
                    VersionInformation vis = listitem.Overview.History[count++];
                    match = vis.ContentHashCode == newitmdata.GetContentHashCode();

                    if (match) // check further: if the item doesn't match and there is unloaded background data, warn the user that the version might be correct
                    {
                        Data.NutItem cmpdt = listitem.GetBackgroundData(vis.Version);
                        if (cmpdt != null)
                        {
                            // The hash match is confirmed against the actual cached data, since
                            // equal hashes alone do not prove equal content.
                            match = cmpdt.HasEqualContent(newitmdata);
                        }
                        else
                        {
                            mightBeCorrect = true;
                        }
                    }
                }
                if (match)
                {
                    listitem.Overview.Location |= newitm.Location; // content is equal, so all is fine!
                }
                else
                {
                    if (!mightBeCorrect)
                    {
                        List<ContainerConflict.Candidate> cands = new List<ContainerConflict.Candidate>();
                        cands.Add(new ContainerConflict.Candidate(listitem, false, newitm.Version));
                        AddConflict(ConflictType.ContentClash, newitm, newitmdata, cands); ;
                    }
                }
            }
        }

        /// <summary>
        /// The list item has no history but the new one does, which happens when a locally created
        /// item meets its database copy. This requires an open edit model and throws otherwise.
        /// </summary>
        private void TryMergeItemNewItemWithHistory(Item listitem, NutOverviewItem newitm, Data.NutItem newitmdata)
        {
            Data.NutItem db = listitem.BackgroundData[0].Data;

            // item can only be an editable state when it is a new item in an edit state
            // as editable state, this item is only empty because the model has not been opened yet
            if (!listitem.HasModel)
            {
                throw new ArgumentException("Model is not in an edit state");
            }
            EditModel.DataProvider em = listitem.Model.CurrentState.Data; // newitm is always in a editable model 

            // this version claim needs to be ubic because the history of the edited version is completely unknow 
            if (!em.Item.HasEqualContent(newitmdata))
            {
                List<ContainerConflict.Candidate> cands = new List<ContainerConflict.Candidate>();
                cands.Add(new ContainerConflict.Candidate(listitem, false, newitm.Version));
                AddConflict(ConflictType.ContentClash, newitm, newitmdata, cands); ;
            }
            else
            {
                listitem.Overview.Update(newitm); // keep references of overview alive
                listitem.Overview.Location |= em.Location;
                // Replaces the first cached entry with version 1 of the new data, so the
                // unversioned local data no longer takes part in version lookups.
                listitem.BackgroundData[0] = new DataVersion(1, newitmdata);
                listitem.Model.ReplaceCurrentData(newitmdata, loc: listitem.Overview.Location);
                listitem.Model.Commit();
                ExecuteLocalSave(listitem);
                listitem.Model.IsEnabled = true;
            }
        }

        private void TryMergeItemWithoutHistory(Item listitem, NutOverviewItem newitm, Data.NutItem newitmdata)
        {
            // Neither side has history, so only the first cached data is compared; at least one
            // background entry must exist.
            if (listitem.BackgroundData[0].Data.HasEqualContent(newitmdata))
            {
                 listitem.Overview.Update(newitm); // keep references of overview alive
                 listitem.Overview.Location |= newitm.Location;
            }
            else // not equal, conflict
            {
                List<ContainerConflict.Candidate> cands = new List<ContainerConflict.Candidate>();
                cands.Add(new ContainerConflict.Candidate(listitem, false, newitm.Version));
                AddConflict(ConflictType.ContentClash, newitm, newitmdata, cands); ;
            }
        }

        /// <summary>
        /// Returns true whenever the IDs match, whatever the merge outcome, so the caller stops
        /// searching and does not append a duplicate entry.
        /// </summary>
        private bool TryMergeItem(Item listitem, NutOverviewItem newitm, Data.NutItem newitmdata)
        {
            bool added = false;

            if (listitem.Overview.ID == newitm.ID)
            {
                bool listHistoryAvailable = listitem.Overview.History != null && listitem.Overview.History.Count > 0;
                bool newHistoryAvailable = newitm.History != null && newitm.History.Count > 0;

                // processes the different cases:
                // listitem is up to date, but new item is is not!

                if (listHistoryAvailable && newHistoryAvailable)
                {
                    TryMergeItemBothWithHistory(listitem, newitm, newitmdata);
                }
                else if (listHistoryAvailable)
                {
                    TryMergeItemListItemWithHistory(listitem, newitm, newitmdata);
                }
                else if (newHistoryAvailable)
                {
                    TryMergeItemNewItemWithHistory(listitem, newitm, newitmdata);
                }
                else
                {
                    TryMergeItemWithoutHistory(listitem, newitm, newitmdata);
                }

                added = true;
            }
            return added;
        }

        private bool TryFindPossibleDuplicates(NutOverviewItem newitm, Data.NutItem newitmdata)
        {
            List<ContainerConflict.Candidate> candidates = new List<ContainerConflict.Candidate>();
            foreach (var listitem in Items)
            {
                InspectContent(listitem, newitm, newitmdata, ref candidates);
            }

            if (candidates.Count > 0)
            {
                // The list is inspectected for similar candidates, with respectect to later versions and alternative content overlap.

                // construct a simple Q1 quartile based selection process: don't select future items that are already removed in a previous
                // step of the validation process and don't select a possible update that is complete: that should not be needed anyways!
                // also strive for a equal content result, instead of the overlap with newer version that is quite bit wrong!

                for (int outer = candidates.Count - 1; outer >= 0; outer--)
                {
                    var c = candidates[outer];
                    for (int inner = outer - 1; inner >= 0; inner--)
                    {
                        if (candidates[inner].IsBetterThan(c))
                        {
                            candidates.RemoveAt(outer);
                            break;
                        }
                    }
                }

                // The filter always keeps index 0, so this branch is always taken once any
                // candidate was found.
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
            else
            {
                return false;
            }

        }

        /// <summary>
        /// Executes a service request for saving an item on the database.
        /// </summary>
        /// <param name="itm">Item that needs to be saved. </param>
        private void SaveOnDatabase(Item itm)
        {
            // Saving to the central database is refused while external updates are pending, so a
            // save cannot silently overwrite a newer server version; the user is told to refresh
            // instead.
            if (ExternalDatabaseUpdates.Count == 0)
            {
                try
                {
                    itm.Model.CurrentState.Item.Definition.Status = DatabaseStatus.Original;
                    // Check if item is equal to database source equivalent if any.
                    bool save = true;
                    Data.NutItem ItemDataEquivalent = _provider.GetDatabaseItemData(itm.Overview.ID);
                    if (ItemDataEquivalent != null)
                    {
                        // Only a static hash match triggers the full Equals check, so unchanged
                        // items are not sent to the server again.
                        if (itm.Model.CurrentState.Item.Data.GetStaticHashCode() == ItemDataEquivalent.GetStaticHashCode())
                        {
                            save = !itm.Model.CurrentState.Item.Data.Equals(ItemDataEquivalent);
                        }
                    }

                    if (save)
                    {
                        DateTime SaveTime = itm.Overview.LastSaved;
                        //item is not similar to its counterpart, transfer to database.
                        if (ItemDataEquivalent != null)
                        {
                            // When a server copy exists, the baseline time is the server's
                            // LastSaved; the wait below ends once the server reports a different
                            // time.
                            SaveTime = ItemDataEquivalent.LastSaved; // parts need to change, this date based on the data of the new object.
                        }
                        _provider.SaveItemDataInDatabase(itm.Model.CurrentState.Data.Item);
                        itm.Overview.State = ItemState.Existing;
                        //item does no longer matche, so set it to the same as that is in the database, after it has been put in the database

                        // ugly way to synchronise item
                        DateTime SyncStart = DateTime.Now;
                        bool waitForCallBack = true;
                        // Polls the server until the stored item shows a new LastSaved or 15
                        // seconds pass. A failing call keeps waiting, and a null result neither
                        // ends the wait nor changes it, so in those cases only the timeout stops
                        // the loop.
                        while (waitForCallBack)
                        {
                            try
                            {
                                DatabaseResult res;
                                ItemDataEquivalent = _provider.GetDatabaseItemData(itm.Overview.ID, out res);
                                if (DateTime.Now.Subtract(SyncStart).TotalSeconds > ContainerConstants.DatabaseResponseTime) // 15 second breake!
                                {
                                    waitForCallBack = false;
                                }
                                else if (ItemDataEquivalent != null)
                                {
                                    waitForCallBack = ItemDataEquivalent.LastSaved == SaveTime; // no real extra check that is already done by the called function.
                                }
                            }
                            catch (Exception)
                            {
                                waitForCallBack = DateTime.Now.Subtract(SyncStart).TotalSeconds <= ContainerConstants.DatabaseResponseTime; // connection with database lost, assume that the item is not updated!
                            }

                        };
                        // force makes the refresh run synchronously through WaitFor and replace
                        // the list entry with the server version even when the content differs.
                        UpdateDatabaseItem(itm.Overview.ID, true);
                    }
                }
                catch (Exception e)
                {
                    itm.Model.Errors.Add(new Error() { Description = e.Message, Group = ErrorGroup.Save });
                }
            }
            else
            {
                _ErrorReceived(this, new ErrorEventArgs(ErrorType.Database, "The local database is not synced with the central database. Refresh your database before saving.", null));
                itm.Model.Errors.Add(new Error() { Description = "The local database is not synced with the central database. Refresh your database before saving.", Group = ErrorGroup.Save });
            }

        }

        /// <summary>
        /// Saves items in the database.
        /// </summary>
        /// <param name="itm"></param>
        private void SaveOnDatabase(List<Item> itm)
        {
            // The batch save follows the same pending-update guard as the single save and reports
            // the same error.
            if (ExternalDatabaseUpdates.Count == 0)
            {
                try
                {
                    // filter out all items that are no separately defined and only update the status
                    List<Item> SeparateItems = new List<Item>();
                    List<Data.NutItem> Itemdata = new List<Data.NutItem>();
                    List<DateTime> SavedTimes = new List<DateTime>();
                    foreach (var it in itm)
                    {
                        it.Model.CurrentState.Item.Definition.Status = DatabaseStatus.Original;
                        // Check if item is equal to database source equivalent if any.
                        bool save = true;
                        Data.NutItem ItemDataEquivalent = _provider.GetDatabaseItemData(it.Overview.ID);
                        if (ItemDataEquivalent != null)
                        {
                            if (it.Model.CurrentState.Item.Data.GetStaticHashCode() == ItemDataEquivalent.GetStaticHashCode())
                            {
                                save = !it.Model.CurrentState.Item.Data.Equals(ItemDataEquivalent);
                            }
                        }

                        if (save)
                        {
                            SeparateItems.Add(it);
                            Itemdata.Add(it.Model.CurrentState.Data.Item);
                            DateTime SaveTime = it.Overview.LastSaved;
                            //item is not similar to its counterpart, transfer to database.
                            if (ItemDataEquivalent != null)
                            {
                                SaveTime = ItemDataEquivalent.LastSaved; // parts need to change, this date based on the data of the new object.
                            }
                            SavedTimes.Add(SaveTime);
                        }
                    }
                    // Unchanged items are filtered out beforehand; when none remain no server call is
                    // made and nothing is waited for.
                    if (SeparateItems.Count > 0)
                    {
                        _provider.SaveItemDataInDatabase(Itemdata);
                        foreach (var it in SeparateItems)
                        {
                            it.Overview.State = ItemState.Existing;
                        }

                        // ugly way to synchronise items
                        DateTime SyncStart = DateTime.Now;
                        bool waitForCallBack = true;
                        // Processed is set per item once the server's LastSaved is later than the
                        // recorded baseline and stays set on later polls.
                        bool[] Processed = new bool[SeparateItems.Count];
                        while (waitForCallBack)
                        {
                            try
                            {
                                for (int it = 0; it < SeparateItems.Count; it++)
                                {

                                    var itm2 = _provider.GetDatabaseItemData(SeparateItems[it].Overview.ID, out DatabaseResult res);
                                    Processed[it] = Processed[it] || (itm2 != null ? itm2.LastSaved > SavedTimes[it] : false);

                                }
                                DateTime SyncStop = DateTime.Now;
                                TimeSpan TimeOut = SyncStop.Subtract(SyncStart);

                                // Allows 15 seconds per item, capped at 60. Example: 2 items wait up
                                // to 30 seconds; 10 items still wait only 60.
                                if (TimeOut.TotalSeconds > System.Math.Min(ContainerConstants.DatabaseResponseTime * SeparateItems.Count, ContainerConstants.DatabaseMaxmimumResponseTime)) // 15 second per item breake, max 60 seconds
                                {
                                    waitForCallBack = false;
                                }
                                else
                                {
                                    // The loop body is empty: the iterator sets waitForCallBack to
                                    // true on the first unprocessed item and the loop stops there, so
                                    // the wait ends only when every item is processed.
                                    waitForCallBack = false;
                                    for (int it = 0; !waitForCallBack && it < Processed.Length; waitForCallBack = !Processed[it], it++)
                                    {

                                    }
                                }

                            }
                            catch (Exception)
                            {
                                waitForCallBack = DateTime.Now.Subtract(SyncStart).TotalSeconds <= System.Math.Min(ContainerConstants.DatabaseResponseTime * SeparateItems.Count, ContainerConstants.DatabaseMaxmimumResponseTime); // connection with database lost, assume that the item is not updated!
                            }

                        };

                        for (int it = 0; it < SeparateItems.Count; it++)
                        {
                            if (Processed[it])
                            {
                                UpdateDatabaseItem(SeparateItems[it].Overview.ID, true);
                            }
                            else
                            {
                                // Items the server did not confirm in time get an error instead of a
                                // refresh, and their list entry keeps the local data.
                                SeparateItems[it].Model.Errors.Add(new Error() { Description = "Server response timeout", Group = ErrorGroup.Save });
                            }
                        }
                    }

                }
                catch (Exception e)
                {
                    // A failed read or write puts its message on every item of the batch, as the single save does for its item.
                    foreach (var it in itm)
                    {
                        it.Model.Errors.Add(new Error() { Description = e.Message, Group = ErrorGroup.Save });
                    }
                }
            }
            else
            {
                _ErrorReceived(this, new ErrorEventArgs(ErrorType.Database, "The local database is not synced with the central database. Refresh your database before saving.", null));
                foreach (var it in itm)
                {
                    it.Model.Errors.Add(new Error() { Description = "The local database is not synced with the central database. Refresh your database before saving.", Group = ErrorGroup.Save });
                }
            }


        }

        /// <summary>
        /// Deletes an item from the database.
        /// </summary>
        /// <param name="itm">Item to be deleted.</param>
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
                    // The model is re-enabled in finally, so a failed delete does not leave the
                    // item locked in the UI.
                    itm.Model.IsEnabled = true;
                }
            }
            else
            {
                _ErrorReceived(this, new ErrorEventArgs(ErrorType.Database, "The local database is not synced with the central database. Refresh your database first.", null));
                itm.Model.Errors.Add(new Error() { Description = "The local database is not synced with the central database. Refresh your database first.", Group = ErrorGroup.Save });
            }
        }

        /// <summary>
        /// Saves an item to the (local) providers (program, project) it is registered in.
        /// </summary>
        /// <param name="itm">Item to be saved.</param>
        private void ExecuteLocalSave(Item itm)
        {
            try
            {
                // Without an open model the last cached version is written; this assumes
                // BackgroundData holds at least one entry and that the last entry is the newest.
                Data.NutItem dt = itm.HasModel ? itm.Model.CurrentState.Data.Item : itm.BackgroundData[itm.BackgroundData.Count - 1].Data;
                if (ContainsLocation(itm.Overview.Location, ItemLocation.Program))
                {
                    itm.Overview.State = ItemState.Existing;
                    _provider.SaveItemDataInProgram(dt);
                }
                if (ContainsLocation(itm.Overview.Location, ItemLocation.Project))
                {
                    itm.Overview.State = ItemState.Existing;
                    _provider.SaveItemDataInProject(dt);
                }
            }
            catch (Exception e)
            {
                // A failure in program or project saving is recorded as a save error on the item
                // instead of propagating to the caller.
                itm.Model.Errors.Add(new Error() { Description = e.Message, Group = ErrorGroup.Save });
            }
        }

        #endregion


        #region IUpdatableGateway Members

        /// <summary>
        /// Gateway Title 
        /// </summary>
        public string Title
        {
            get { return _title; }
            set
            {
                _title = value;
                this.OnPropertyChanged("Title");
            }
        }

        /// <summary>
        /// Loads the source data of the container, this command may override
        /// all unsaved data.
        /// </summary>
        public void Load()
        {
            // The three loads run in queue order: database first, then program, then project, so
            // local items merge into database entries instead of the reverse.
            _requestqueue.Enqueue(LoadDatabaseItems);
            _requestqueue.Enqueue(LoadProgramItems);
            _requestqueue.Enqueue(LoadProjectItems);
        }

        /// <summary>
        /// Returns the items of the container on default format.
        /// </summary>
        public ObservableCollection<Item> Items
        {
            get;
            private set;
        }

        /// <summary>
        /// Replaces an item in the data container with an item from the external database.
        /// </summary>
        /// <param name="data">ID of the item that has been updated. </param>
        public void UpdateItem(object data)
        {
            if (data is Guid)
            {
                UpdateDatabaseItem((Guid)data);
            }
        }

        /// <summary>
        /// Updates a database item based on the ID value of the item
        /// </summary>
        /// <param name="id">ID of the database item.</param>
        private void UpdateDatabaseItem(Guid id, bool force = false)
        {


            int i;
            // A linear search by ID. When no match is found, i equals Items.Count and the ID is
            // loaded as a new list item.
            for (i = 0; i < Items.Count; i++)
            {
                if (Items[i].Overview.ID == id)
                    break;
            }

            if (i < Items.Count)
            {
                if (force)
                {
                    _requestqueue.WaitFor(() => { PerformDatabaseItemUpdate(i, id, force); });
                }
                else
                {
                    // The index is looked up again when the queued request runs, since an insert
                    // or removal before it runs can shift the entry.
                    _requestqueue.Enqueue(() =>
                    {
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
        /// Without force the update is applied only when the server content equals the current
        /// model data; otherwise the ID goes into ExternalDatabaseUpdates for the user to accept.
        /// Reading the model here creates the edit model when it is missing.
        /// </summary>
        private void PerformDatabaseItemUpdate(int index, Guid id, bool force)
        {
            // check whether the update is already waiting in the list of external updates.
            bool registered = false;
            for (int i = 0; i < ExternalDatabaseUpdates.Count && !registered; i++)
            {
                registered = ExternalDatabaseUpdates[i] == id;
            }

            // obtains the new item and performs the update.
            Data.NutItem newItem = _provider.GetDatabaseItemData(id);
            if (force || newItem.HasEqualContent(Items[index].Model.CurrentState.Item.Data))
            {
                if (registered)
                {
                    ExternalDatabaseUpdates.Remove(id);
                }

                if (newItem.Definition.Status == DatabaseStatus.Deleted)
                {
                    // A deleted server item disappears only when it is unused or held solely in
                    // the database and the update was already pending or accepted. If it also
                    // lives in program or project, just the Database flag is dropped.
                    if (Items[index].Overview.Location == ItemLocation.Unused)
                    {
                        Items.RemoveAt(index);
                    }
                    else if (Items[index].Overview.Location == ItemLocation.Database)
                    {
                        if (registered)
                        {
                            Items.RemoveAt(index);
                        }
                        else
                        {
                            ExternalDatabaseUpdates.Add(Items[index].Overview.ID);
                        }
                    }
                    else
                    {
                        // in other cases the item may saved and possibly a new deleted item is repalced in the database immediately.
                        // so that check is required.
                        bool editstate = Items[index].Model.CanCommit;
                        Items[index].Overview.Location &= ~ItemLocation.Database;

                        // invalid data is re-applied automatically if the commit state is false.
                        if (!editstate)
                        {
                            Items[index].Model.Commit();
                        }
                    }
                }
                else // update all (local) data that there reference is right, not the content references that are correct
                {
                    // find reference of the item with new checksum and data.
                    var history = _provider.GetDatabaseItemHistory(id);

                    // don't overwrit the database data! this data is overwritten again by correct database references
                    // ListItems are preserved (simple reference) but the data is replaced with correct database items
                    // and therefore, the containing content is also replaced with current database references.

                    //the database transfers the complete set of waiting references to the client
                    //however it might mismatch the data of the item that the client has the data of.
                    //so it is safe to only update the database reference itself.
                    ItemLocation lb = Items[index].Overview.Location & ~ItemLocation.Database;
                    // Local locations are kept and Database is re-added, so the replacement entry
                    // is still listed under program and project.
                    NutOverviewItem nutitem = _provider.CreateItem(newItem, ItemLocation.Database | lb, ItemState.Existing);

                    foreach (var hist in history)
                    {
                        nutitem.History.Add(hist);
                    }

                    Item listitem = new Item(nutitem, _provider);
                    listitem.BackgroundData.Add(new DataVersion(nutitem.Version, newItem));

                    // The whole list entry is replaced, so a previously open edit model and its
                    // undo history are discarded.
                    Items[index] = listitem;// replace a new value!

                }
            }
            else if (!registered)
            {
                ExternalDatabaseUpdates.Add(id);
            }
        }

        public void UpdateItems(List<object> data)
        {
            _requestqueue.Enqueue(() =>
            {
                bool isUpdatingItems = false;
                // UpdatesComplete is cleared only when updates were already pending at the start,
                // and is set again in finally even when a step throws.
                if (ExternalDatabaseUpdates.Count > 0)
                {
                    UpdatesComplete = false;
                    isUpdatingItems = true;
                }
                try
                {
                    foreach (var dt in data)
                    {
                        if (dt is Guid)
                        {

                            //put the title somewhere in the gateway, this is not the location for that.
                            int i;
                            for (i = 0; i < Items.Count; i++)
                            {
                                if (Items[i].Overview.ID == (Guid)dt)
                                    break;
                            }

                            if (i < Items.Count)
                            {
                                PerformDatabaseItemUpdate(i, (Guid)dt, false);
                            }
                            else
                            {
                                AddToItemList((Guid)dt);
                            }
                        }
                    }
                }
                finally
                {
                    if (isUpdatingItems)
                    {
                        UpdatesComplete = true;
                    }
                }
            });
        }

        /// <summary>
        /// Accepts external updates.
        /// </summary>
        public void AcceptExternalUpdates()
        {
            _requestqueue.WaitFor(() =>
            {
                // Repeats until the update list is empty. Each forced update runs synchronously,
                // and the ID is then removed in case the update did not remove it.
                while (ExternalDatabaseUpdates.Count > 0)
                {
                    var id = ExternalDatabaseUpdates[0];
                    this.UpdateDatabaseItem(id, force: true);
                    int i = 0;
                    bool removed = false;
                    while (i < ExternalDatabaseUpdates.Count && !removed)
                    {
                        if (ExternalDatabaseUpdates[i] == id)
                        {
                            removed = true;
                            ExternalDatabaseUpdates.RemoveAt(i);
                        }
                        i++;
                    }

                };
            });
        }

        /// <summary>
        /// Resets all items to the last saved value. Missining items will be added
        /// added items are removed. Items saved after load, may change their location
        /// from project to database if idendentical on the database, this doesn't
        /// count as a difference items that are in the edit mode that have already changed
        /// are reset as well.
        /// 
        /// When a reset is done on a database loaded container, this method is not thread
        /// safe withouth a coincidentally called AcceptExtneralUpdates.
        /// </summary>
        public void ResetAllItemsToLastSaved()
        {
            // Walks backwards so RemoveAt does not shift entries that have not yet been visited.
            for (int i = Items.Count - 1; i > -1; i--)
            {
                Item itm = Items[i];
                // New items are dropped unless their location is exactly Project; a project-only
                // item is reset instead.
                if (itm.Overview.State == ItemState.New && itm.Overview.Location != ItemLocation.Project)
                {
                    Items.RemoveAt(i);
                }
                else if (itm.HasModel)
                {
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
                        // need their location aligned.
                        if (itm.Overview.Edited)
                        {
                            itm.Model.ReplaceCurrentData(itm.Model.SavedState.Item, itm.Model.SavedState.Location);
                        }
                        else
                        {
                            if (itm.Model.SavedState.Location != itm.Model.CurrentState.Location)
                            {
                                // edit mode is not true, so data is equal and liste is adjancted
                                itm.Model.CurrentState.Location = itm.Model.SavedState.Location;
                            }
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Clears out the complete gateway, this method is not persistent, the gateway
        /// is refilled when load is called.
        /// </summary>
        public void Clear()
        {
            _requestqueue.Enqueue(() => 
            {
                // Only the database flag is reset; ProgramLoaded and ProjectLoaded remain set,
                // though Load reloads all three sources.
                Items.Clear();
                DatabaseLoaded = false;
            });
        }

        /// <summary>
        /// Saves a selection of items in the container.
        /// </summary>
        /// <param name="value">Items to be saved in the container.</param>
        public void SaveItems(List<Item> value)
        {

            List<Item> databaseedititems = new List<Item>();
            List<Item> deletedatabaseitems = new List<Item>();
            List<Item> removeitems = new List<Item>();
            List<Item> localitems = new List<Item>();

            foreach (var itm in value)
            {
                // Read-only and unchanged items are skipped completely; only items with pending
                // changes are disabled and then saved or removed.
                if (!itm.Overview.ReadOnly && itm.Model.CanCommit)
                {
                    itm.Model.IsEnabled = false;
                    itm.Model.ClearErrors(ErrorGroup.Save);
                    // delete if there is not a single location that is saveable anymore
                    if (itm.Model.CurrentState.Location == ItemLocation.Unused || itm.Overview.State == ItemState.Deleted)
                    {
                        removeitems.Add(itm);
                    }
                    // An item can be removed from the list and still saved or deleted below, since
                    // these checks are independent of the removal.
                    if (ContainsLocation(itm.Model.CurrentState.Location, ItemLocation.Database))
                    {
                        databaseedititems.Add(itm);
                    }
                    else
                    {
                        if (itm.Model.SavedState != null && ContainsLocation(itm.Model.SavedState.Location, ItemLocation.Database))
                        {
                            // database location is removed that was initially present
                            deletedatabaseitems.Add(itm);
                        }
                        else
                        {
                            localitems.Add(itm);
                        }
                    }
                }
            }

            foreach (var itm in removeitems)
            {
                Items.Remove(itm);
            }

            // remote save first, then local save!
            SaveOnDatabase(databaseedititems);

            foreach (var itm in databaseedititems)
            {
                ExecuteLocalSave(itm);
                itm.Model.IsEnabled = true;
            }

            foreach (var itm in deletedatabaseitems)
            {
                DeleteOnDatabase(itm);
                ExecuteLocalSave(itm);
                itm.Model.IsEnabled = true;
            }

            foreach (var itm in localitems)
            {
                ExecuteLocalSave(itm);
                itm.Model.IsEnabled = true;
            }

            // Every item in the selection is committed, including skipped ones, unless its current
            // location is Unused or its save left an error.
            foreach (var itm in value)
            {
                if (itm.Model.CurrentState.Location != ItemLocation.Unused && itm.Model.Errors.Count == 0)
                {
                    itm.Model.Commit();
                }
            }
        }

        /// <summary>
        /// Saves one item in the container.
        /// </summary>
        /// <param name="itm">Item to be saved in the container.</param>
        public void SaveItem(Item itm)
        {
            // The same sequence as SaveItems for a single item: disable, clear old save errors,
            // remove when it has no location left, write or delete on the database, then save
            // locally.
            if(!itm.Overview.ReadOnly && itm.Model.CanCommit)
            {
                itm.Model.IsEnabled = false;
                itm.Model.ClearErrors(ErrorGroup.Save);
                // delete if there is not a single location that is saveable anymore
                if (itm.Model.CurrentState.Location == ItemLocation.Unused || itm.Overview.State == ItemState.Deleted)
                {
                    Items.Remove(itm);
                }


                // remote save first, then local save!
                // if database save does not succeed, the item data is not completely defined.
                if (ContainsLocation(itm.Model.CurrentState.Location, ItemLocation.Database))
                {
                    SaveOnDatabase(itm);
                }
                else
                {
                    if (itm.Model.SavedState != null && ContainsLocation(itm.Model.SavedState.Location, ItemLocation.Database))
                    {
                        // database location is removed that was initially present
                        DeleteOnDatabase(itm);
                    }
                }

                ExecuteLocalSave(itm);
                itm.Model.IsEnabled = true;
            }
            if(itm.Model.CurrentState.Location != ItemLocation.Unused && itm.Model.Errors.Count == 0)
            {
                itm.Model.Commit();
            }


            
        }

        /// <summary>
        /// Deletes an item in the container.
        /// </summary>
        /// <param name="itm">Item to be deleted in the container.</param>
        public void DeleteItem(Item itm)
        {
            // Clearing the location and marking Deleted makes CanCommit true, so SaveItem goes on
            // to remove the item and delete its database copy when the saved state held one.
            itm.Model.CurrentState.Location = itm.Overview.Location = ItemLocation.Unused;
            itm.Overview.State = ItemState.Deleted;
            SaveItem(itm);
        }
        /// <summary>
        /// Deletes a set of items in the container.
        /// </summary>
        /// <param name="itm">Items to be deleted in the container.</param>
        public void DeleteItems(List<Item> itm)
        {
            foreach (var it in itm)
            {
                it.Model.CurrentState.Location = it.Overview.Location = ItemLocation.Unused;
                it.Overview.State = ItemState.Deleted;
            }
            SaveItems(itm);
        }

        /// <summary>
        /// Duplicates a set of items.
        /// </summary>
        /// <param name="itm">Item data to duplicate. </param>
        public void DuplicateItem(Data.NutItem itm)
        {
            // The clone gets a new ID and version 0, so it is handled as a new item and cannot
            // merge into the original through an ID match.
            itm = (itm.Clone() as Data.NutItem);
            // set ID and version
            itm.Definition.ID = Guid.NewGuid();
            itm.Definition.Version = 0;
            itm.Definition.Name.Default += "(Copy)";
            // Loads the current version of every list item into cache, presumably so a following
            // duplicate search can compare content without a server call.
            for (int i = 0; i < Items.Count; i++)
            {
                var cit = Items[i];
                cit.GetBackgroundData(cit.Overview.Version);
            }
            // the ListItem is created here
            AddItem(itm, false, ItemLocation.Unused);
        }

        /// <summary>
        /// Adds an error to an item.
        /// </summary>
        /// <param name="id">ID of item to add error to.</param>
        /// <param name="error">Error message.</param>
        public void AddError(Guid id, Error error)
        {
            bool found = false;
            int count = 0;

            // found is never set, so the loop visits every item and adds the error to each one
            // with the given ID.
            while (!found && count < Items.Count)
            {
                Item itm = Items[count++];

                if (itm.Overview.ID == id)
                {
                    itm.Model.Errors.Add(error);
                }
            }
        }

        /// <summary>
        /// Resolves a container item conflict.
        /// </summary>
        /// <param name="conflict">Conflict to resolve.</param>
        /// <param name="solution">Solution how to resolve it.</param>
        public void ResolveConflict(ContainerConflict conflict, ConflictSolution solution)
        {
            // Shares the lock with LoadDatabaseItems, so conflicts are resolved only against a
            // fully loaded list; before the database load it throws.
            // The queue's step is taken before loadedLock, in the order a queued load takes both, so
            // neither waits for the other and the lists change on one thread at a time.
            _requestqueue.WaitFor(() => { lock (loadedLock) // makes exclusive access to function occur.
            {
                if (DatabaseLoaded) // the conflicts can't be solved by the database because list is not loaded yet.
                {
                    switch (solution)
                    {
                        case ConflictSolution.AddAsNew:
                            _requestqueue.WaitFor(() =>
                            {
                                // create a new ListItem
                                // change ListItem ID if it already excists
                                Guid id = conflict.ProposedItemData.ID;
                                // A new ID is drawn when the proposed ID is already in use, so the
                                // item added as new does not collide with an existing entry.
                                foreach (var listed in Items)
                                {
                                    if (listed.Overview.ID == id)
                                    {
                                        id = Guid.NewGuid();
                                    }
                                }
                                conflict.ProposedItemData.ID = id;
                                conflict.ProposedItemData.Definition.ReadOnly = false;
                                conflict.ProposedItemData.Version = 0;
                                conflict.ProposedItemData.LastSaved = DateTime.UtcNow;
                                conflict.ProposedItem.Data = new NutDefinition() { Definition = conflict.ProposedItemData.Definition };

                                NutOverviewItem itm = _provider.CreateItem(conflict.ProposedItemData, conflict.ProposedItem.Location, conflict.ProposedItem.State);
                                Item listitem = new Item(itm, _provider);

                                listitem.BackgroundData.Add(new DataVersion(0, conflict.ProposedItemData));
                                listitem.Overview.Edited = listitem.Overview.State == ItemState.New;
                                Items.Add(listitem);
                                UnresolvedConflicts.Remove(conflict);
                            });

                            break;
                        case ConflictSolution.ChangeToExisting:
                            if (conflict.Candidates.Count > 0)
                            {
                                var cand = conflict.Candidates[conflict.SelectedCandidateIndex];
                                cand.ListItem.Overview.Location |= conflict.ProposedItem.Location;
                                // Only the location is added to the chosen candidate; its data
                                // stays as it is, and listeners are told that the proposed item
                                // now maps to that candidate.
                                OnItemReplaced(conflict.ProposedItem, cand.ListItem); // beware: location is not effected!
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
                                var cand = conflict.Candidates[conflict.SelectedCandidateIndex];
                                // The proposed data is cloned and given the candidate's ID,
                                // version and save time, so it replaces the candidate's content as
                                // an edit without starting a new version line.
                                Data.NutItem data = conflict.ProposedItemData.Clone() as Data.NutItem;
                                data.ID = cand.ListItem.Overview.ID;
                                data.Version = cand.ListItem.Overview.Version;
                                data.LastSaved = cand.ListItem.Overview.LastSaved;

                                EditModel.DataProvider newdata = cand.ListItem.Model.CurrentState.Data.Clone() as EditModel.DataProvider;
                                newdata.Item = data;
                                newdata.Location |= conflict.ProposedItem.Location;

                                cand.ListItem.Model.CurrentState.Data = newdata;
                                OnItemReplaced(conflict.ProposedItem, cand.ListItem); // beware: location is overwritten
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

        



        /// <summary>
        /// List of External Database updates.
        /// </summary>
        /// <remarks>
        /// This is a public notification list that only contains the external update items that might be shortly after 
        /// an edit attempt can be removed from queue because of a already processed change.
        /// </remarks>
        public ObservableCollection<Guid> ExternalDatabaseUpdates
        {
            get;
            private set;
        }

        /// <summary>
        /// How items are loaded, this deposits the lazy loading of complete nut item.
        /// </summary>
        public DataContainerItemOptions ItemMode
        {
            get;
            private set;
        }

        /// <summary>
        /// List of unresolved conflicts.
        /// </summary>
        public ObservableCollection<ContainerConflict> UnresolvedConflicts
        {
            get;
            private set;
        }

        /// <summary> Database loaded property. </summary>
        public bool DatabaseLoaded
        {
            get { return _databaseLoaded; }
            private set
            {
                _databaseLoaded = value;
                this.OnPropertyChanged("DatabaseLoaded");
            }
        }

        /// <summary> Program loaded property. </summary>
        public bool ProgramLoaded
        {
            get { return _programLoaded; }
            private set
            {
                _programLoaded = value;
                this.OnPropertyChanged("ProgramLoaded");
            }
        }

        /// <summary> Project loaded property. </summary>
        public bool ProjectLoaded
        {
            get { return _projectLoaded; }
            private set
            {
                _projectLoaded = value;
                this.OnPropertyChanged("ProjectLoaded");
            }
        }

        /// <summary> Update completed property. </summary>
        public bool UpdatesComplete
        {
            get { return _updatesComplete; }
            private set
            {
                _updatesComplete = value;
                this.OnPropertyChanged("UpdatesComplete");
            }
        }

        #endregion

        #region sub classes

        public class ItemReplaceEventArgs : EventArgs
        {
            public Item TargeNutOverviewItem
            {
                get;
                private set;
            }
            public NutOverviewItem OrginalItem
            {
                get;
                private set;
            }

            public ItemReplaceEventArgs(NutOverviewItem orig, Item by)
            {
                TargeNutOverviewItem = by;
                OrginalItem = orig;
            }
        }

        public event EventHandler<ItemReplaceEventArgs> ItemReplaced;

        protected void OnItemReplaced(NutOverviewItem orig, Item by)
        {
            ItemReplaced?.Invoke(this, new ItemReplaceEventArgs(orig, by));
        }

        public event EventHandler<ErrorEventArgs> ErrorReceived;
        private void _ErrorReceived(object sender, ErrorEventArgs e)
        {
            ErrorReceived?.Invoke(this, e);
        }

        /// <summary>
        /// Contains a data version of an item.
        /// 
        /// This item objects need to be created to be able to load several versions of an item in the background.
        /// The data contained prevents reloading the information every time back and fourth, for history browsing.
        /// </summary>
        public class DataVersion
        {
            /// <summary> Data property. </summary>
            public Data.NutItem Data { get; private set; }

            /// <summary> Version property </summary>
            public int Version { get;  private set; }

            /// <summary>
            /// Initializes a new instance of the Linked Data class.
            /// </summary>
            ///
            /// <param name="v">   The Version Information to process. </param>
            /// <param name="dt">  Data to create the object with. </param>
            public DataVersion(int v, Data.NutItem dt)
            {
                Version = v;
                Data = dt;
            }
        }

        /// <summary>
        /// Represents a data container item in edit mode, this object has the possibility to undo and redo edit acts on the data container.
        /// </summary>
        public class EditModel : Notifier
        {
            #region inner state provider class

            /// <summary>
            /// State provider that centralises the number of state properties from the container.
            ///
            /// These properties create the necessity for extra blocking code when they are replaced with the from the backend
            /// to pervent the edit commit from containing errors.
            /// </summary>
            public class DataProvider : ICloneable, IEquatable<DataProvider>
            {
                public Data.NutItem Item
                {
                    get;
                    set;
                }

                /// <summary>
                /// Location indicator type switch that indicates where the item is located.
                /// </summary>
                public ItemLocation Location
                {
                    get;
                    set;
                }


                public object Clone()
                {
                    return new DataProvider()
                    {
                        Item = this.Item.Clone() as Data.NutItem,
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
                public NutItem Item
                {
                    get;
                    private set;
                }

                public ItemLocation Location
                {
                    get { return _data.Location; }
                    set
                    {
                        _data.Location = value;
                        this.OnPropertyChanged("Location");
                    }
                }

            }



            #endregion



            #region private fields

            /// <summary> Overview property. </summary>
            private NutOverviewItem _overview;
            /// <summary> Undo redo engine for the container. </summary>
            private UndoRedoEngine _undoredo;
            /// <summary> Saved state if any. </summary>
            private DataProvider _ss;
            /// <summary> Conatiner for the old version selection </summary>
            private StateProvider _oldversioncontainer;
            /// <summary> Selected version </summary>
            private int _selversion;
            /// <summary> Version provider for the target item.</summary>
            private Func<int, Data.NutItem> _getversion;
            /// <summary> flag for the undoredoengine</summary>
            private bool _undoredoactive;

            #endregion

            #region nested engine classes


            /// <summary>
            /// Rewrites version and save time on every undo and redo snapshot, so stepping back
            /// after a merge does not restore an older version number.
            /// </summary>
            internal class MementoManager : MementoManager<EditModel.DataProvider>
            {
                public void UpdateVersionInformation(int v, DateTime dt)
                {

                    foreach (var itm in _undoStack)
                    {
                        itm.State.Item.Version = v;
                        itm.State.Item.LastSaved = dt;
                    }

                    foreach (var itm in _redoStack)
                    {
                        itm.State.Item.Version = v;
                        itm.State.Item.LastSaved = dt;
                    }

                }
            }

            internal class UndoRedoEngine : UndoRedoEngine<EditModel.DataProvider>
            {

                public UndoRedoEngine(StateProvider stateprovider) : base()
                {
                    _mm = new MementoManager();
                    _mm.PropertyChanged += (s, e) =>
                    {
                        switch (e.PropertyName)
                        {
                            case "CanUndo": this.OnPropertyChanged("CanUndo"); break;
                            case "CanRedo": this.OnPropertyChanged("CanRedo"); break;

                        }
                    };
                    _provider = stateprovider;
                }

                public void UpdateVersionInformation(int v, DateTime dt)
                {
                    (_mm as MementoManager).UpdateVersionInformation(v, dt);
                }
            }


            #endregion


            /// <summary>
            /// Version 0 means unversioned and lists only version 0; otherwise versions 1..Version
            /// are listed. Example: Version 3 gives 1,2,3 and selects 3.
            /// </summary>
            public EditModel(NutOverviewItem overview, Func<int, Data.NutItem> getversion)
            {
                Errors = new ObservableCollection<Error>();
                _getversion = getversion;
                _overview = overview;
                _overview.PropertyChanged += Overview_PropertyChanged;
                _undoredoactive = false;

                _getversion = getversion;

                AvailableVersions = new ObservableCollection<int>();
                // if version change alter occurs, the view needs to be updated.
                AvailableVersions.CollectionChanged += (s, e) =>
                {
                    OnPropertyChanged("SelectedVersion");
                    OnPropertyChanged("IsEnabled");
                    OnPropertyChanged("HasVersions");
                };


                int maxversion = overview.Version;
                if (maxversion == 0)
                {
                    AvailableVersions.Add(0);// default version
                }
                else
                {
                    for (int i = 1; i <= maxversion; i++)
                    {
                        AvailableVersions.Add(i);
                    }
                }


                _oldversioncontainer = new StateProvider();

                Data.NutItem dt = getversion(maxversion);
                CurrentState = new StateProvider()
                {
                    Data = new DataProvider()
                    {
                        Item = dt,
                        Location = _overview.Location
                    }
                };


                // Only existing items start with a saved state; a new item has none, so CanCommit
                // reports it as changed.
                if (overview.State == ItemState.Existing)
                {
                    SavedState = CurrentState.Data.Clone() as DataProvider;
                }
                _undoredo = new UndoRedoEngine(CurrentState);
                _undoredo.PropertyChanged += (s, e) =>
                {
                    switch(e.PropertyName)
                    {
                        case "CanUndo": this.OnPropertyChanged(e.PropertyName); break;
                        case "CanRedo": this.OnPropertyChanged(e.PropertyName); break;
                    }
                };
                CurrentState.PropertyChanged += CurrentState_PropertyChanged;
                // The initial snapshot is taken before undo tracking is switched on, so the loaded
                // state is the undo floor.
                _undoredo.SaveState("Loaded", new object[0], false);
                _undoredoactive = true;

                SelectedVersion = AvailableVersions[AvailableVersions.Count - 1];
                _overview.Edited = CanCommit;

            }

            private static object[] CreateUndoArgumentsFromTrace(PropertyChangedEventArgsWithTracking e)
            {

                var data = e.Origin;
                List<object> arguments = new List<object>();
                for (int i = 0; i < data.Count; i++)
                {
                    var trc = data[(data.Count - i) - 1];
                    Type sendertype = trc.Sender.GetType();
                    arguments.Add(sendertype.ToString());
                    var idproperty = sendertype.GetProperty("ID", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.IgnoreCase);
                    if (idproperty != null)
                    {
                        arguments.Add(idproperty.GetValue(trc.Sender, null));
                    }
                    arguments.Add(trc.PropertyName);
                }
                return arguments.ToArray();
            }
            /// <summary>
            /// Sets the container in a unedited state, with as committed state the current state.
            /// </summary>
            internal void Commit()
            {
                if (CanCommit)
                {
                    SavedState = CurrentState.Data.Clone() as DataProvider;
                    _overview.Edited = false;
                    OnPropertyChanged("CanCommit");
                }
            }

            public void ReplaceCurrentData(Data.NutItem data, ItemLocation loc)
            {
                // check if sender is not already equal to newitem, this ensures that every attribute is set up right.
                if (!data.Equals(CurrentState.Data.Item) || loc != CurrentState.Location)
                {
                    // first version is an unversioned (0) so, this value may be replaced by the first real version, as 0 (unversioned) is already 
                    // set as version
                    int previousversion = CurrentState.Item.Data.Version;
                    if (data.HasEqualContent(CurrentState.Data.Item) && loc == CurrentState.Data.Location)
                    {
                        bool undo = _undoredoactive;
                        _undoredoactive = false;
                        CurrentState.Data = new DataProvider()
                        {
                            Item = data.Clone() as Data.NutItem,
                            Location = loc
                        };
                        _undoredoactive = undo;

                    }
                    else
                    {
                        CurrentState.Data = new DataProvider()
                        {
                            Item = data.Clone() as Data.NutItem,
                            Location = loc
                        };
                    }
                    _undoredo.UpdateVersionInformation(data.Version, data.LastSaved);




                    // Version 0 stands for the unversioned initial state and is replaced by the
                    // first real version instead of being kept alongside it.
                    if (previousversion == 0) // the ability to replace the 0 version is given, because of the state that
                    {                         // the initial state creates.
                        AvailableVersions.Remove(previousversion);
                    }
                    AvailableVersions.Add(data.Version);
                    SelectedVersion = data.Version;

                    OnPropertyChanged("CanUndo"); // transaction counts two updates as one.
                    OnPropertyChanged("CanRedo");
                }
            }

            /// <summary>
            /// Undoes an editing step.
            /// 
            /// This implementation steps back only a single step because the overlapping undo
            /// engine memento function is rather inefficient.
            /// </summary>
            public void Undo()
            {
                if (_undoredo.CanUndo)
                {
                    _undoredo.ExecuteUndo(1);
                }
            }

            /// <summary>
            /// Redoes a editing step.
            /// 
            /// This implementation stimulates only a single step redo because the overlapping undo
            /// engine memento function is rather inefficient.
            /// </summary>
            public void Redo()
            {
                if (_undoredo.CanRedo)
                {
                    _undoredo.ExecuteRedo(1);
                }
            }

            /// <summary>
            /// Clears out the error list for a given group.
            /// </summary>
            /// <param name="grp">Group to be cleared.</param>
            public void ClearErrors(ErrorGroup grp)
            {
                int i = Errors.Count;
                // Walks backwards so RemoveAt does not skip the entry that moves into the freed
                // index.
                while((i = i-1) >= 0)
                {
                    if (Errors[i].Group == grp)
                    {
                        Errors.RemoveAt(i);
                    }
                }
            }

            public StateProvider CurrentState
            {
                get;
                private set;
            }

            public StateProvider SelectedVersionState
            {
                get
                {
                    // Any selection other than the newest version shows a read-only database copy
                    // and disables editing; reading this property also changes IsEnabled.
                    if (HasVersions && _selversion != AvailableVersions[AvailableVersions.Count - 1])
                    {
                        IsEnabled = false;
                        var itm = _getversion(_selversion);
                        DataProvider dp = new DataProvider() {Item = itm, Location = ItemLocation.Database};
                        _oldversioncontainer.Data = dp;
                        return _oldversioncontainer;
                    }
                    else
                    {
                        IsEnabled = true;
                        return CurrentState;
                    }
                }
            }

            /// <summary>
            /// Saved state property, of the full property transfer object.
            /// </summary>
            public DataProvider SavedState
            {
                get { return _ss; }
                set
                {
                    _ss = value;
                    this.OnPropertyChanged("SavedState");
                }
            }

            private bool _en = true;

            /// <summary>
            /// Enabled state of the model. This value is not really
            /// supported as it has the same funcitonality as the 
            /// IsEditable state 
            /// </summary>
            public bool IsEnabled
            {
                get
                {
                    // Editing is allowed only when the newest version is selected and the model
                    // has not been disabled, for example during a save.
                    var normalVersionEdit =  HasVersions ? _selversion == AvailableVersions[AvailableVersions.Count - 1] : true;

                    if (_en)
                    {
                        return normalVersionEdit;
                    }
                    else
                    {
                        return false;
                    }
                }
                set
                {
                    _en = value;  
                    this.OnPropertyChanged("IsEnabled");
                }
            }


            /// <summary>
            /// Collection of available and accessable background data.
            /// 
            /// This way the user can access old versions of the item,
            /// </summary>
            public ObservableCollection<int> AvailableVersions
            {
                get;
                private set;
            }
            public bool HasVersions
            {
                get
                {
                    return AvailableVersions.Count > 1;
                }
            }

            public int SelectedVersion
            {
                get { return _selversion; }
                set
                {
                    _selversion = value;
                    this.OnPropertyChanged("SelectedVersion");
                    this.OnPropertyChanged("IsEnabled");
                    this.OnPropertyChanged("SelectedVersionState");
                }
            }

            /// <summary>
            /// Can commit indicator property show if the contents of the item is updated or the location are changed. this value
            /// can't be changed with the saved state, so if the version is edited and commit is true than the saved state is removed
            /// and the value is used when restored.
            /// </summary>
            public bool CanCommit
            {
                get
                {
                    // New items with a location and deleted items can always be committed;
                    // otherwise the current state is compared with the saved state, and a missing
                    // saved state counts as changed.
                    if ((_overview.State == ItemState.New && CurrentState.Location != ItemLocation.Unused) || _overview.State == ItemState.Deleted)
                    {
                        return true;
                    }
                    else
                    {
                        return SavedState == null ? true : (
                            CurrentState.Location != SavedState.Location ||
                            !CurrentState.Data.Equals(SavedState)
                            );
                    }
                }
            }

            /// <summary>
            /// Indicator whether the last undo opertion can be reapplied.
            /// </summary>
            public bool CanUndo
            {
                get
                {
                    return _undoredo.CanUndo;
                }
            }

            /// <summary>
            /// Indicator if a redo operation can be applied ontop of the last undo operation.
            /// </summary>
            public bool CanRedo
            {
                get
                {
                    return _undoredo.CanRedo;
                }
            }

            /// <summary>
            /// Errors that verify validation or other critical errors.
            /// </summary>
            public ObservableCollection<Error> Errors
            {
                get;
                private set;
            }




            /// <summary>
            /// if any edit acts occur that are not already invoked through the edit modle, they are
            /// resent to the edit model and stored in the undo redo engine when not already stored.
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            private void CurrentState_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
            {

                // Changes made by undo or redo execution, or with tracking paused, are not
                // recorded again.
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

                OnPropertyChanged("CanCommit");
                // The overview handler is unsubscribed while the overview is updated, so the two
                // change handlers do not trigger each other endlessly.
                _overview.PropertyChanged -= Overview_PropertyChanged;
                _overview.Update(CurrentState.Item);
                ((NotifyObject<AliasedString>)_overview.Name).Data = CurrentState.Item.Data.Name;
                _overview.Location = CurrentState.Location;
                _overview.Edited = CanCommit;
                _overview.PropertyChanged += Overview_PropertyChanged;
            }

            private void Overview_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
            {
                // Mirror image of CurrentState_PropertyChanged: only name and location flow back
                // from the overview, with the opposite handler detached meanwhile.
                CurrentState.PropertyChanged -= CurrentState_PropertyChanged;
                ((NotifyObject<AliasedString>)CurrentState.Item.Definition.Name).Data = ((NotifyObject<AliasedString>)_overview.Name).Data;
                CurrentState.Location = _overview.Location;
                CurrentState.PropertyChanged += CurrentState_PropertyChanged;

                _overview.PropertyChanged -= Overview_PropertyChanged;
                _overview.Edited = CanCommit;
                _overview.PropertyChanged += Overview_PropertyChanged;

                OnPropertyChanged("CanCommit");
            }


        }


        /// <summary>
        /// Item that represents a container entry. This item contains the background data of references,
        /// the overview and open edit capability.
        /// </summary>
        public class Item : Notifier
        {
            #region private fields

            /// <summary> Overview property. </summary>
            NutOverviewItem _ov;
            /// <summary> Model property. </summary>
            EditModel _v;
            /// <summary> Model provider property. </summary>
            IDataProvider<NutOverviewItem, Data.NutItem> _prov;
            #endregion

            /// <summary> Background data property. </summary>
            private object _backgrounddatalock = new object();

            /// <summary>
            /// Initializes a new instance of the Item class.
            ///
            /// In general, this class object is created by the data storage backend of the
            /// client application.
            /// </summary>
            ///
            /// <param name="overview">   Overview of the nut item </param>
            public Item(NutOverviewItem overview, IDataProvider<NutOverviewItem, Data.NutItem> prov)
            {
                BackgroundData = new ObservableCollection<DataVersion>();
                this.Overview = overview;
                _prov = prov;
            }

            /// <summary>
            /// Gets a background data version from the gateway.
            /// </summary>
            /// <param name="version">Version of the background data.</param>
            /// <returns>Item data with the given version.</returns>
            public Data.NutItem GetBackgroundData(int version)
            {
                // Looks in the cache first and fetches from the database only on a miss; fetched
                // data is cached. A null result is not cached, so the fetch is repeated on the
                // next call.
                lock (_backgrounddatalock)
                {
                    int count = 0;
                    Data.NutItem itm = null;
                    while (count < BackgroundData.Count && itm == null)
                    {
                        var dv = BackgroundData[count++];
                        if (dv.Version == version)
                        {
                            itm = dv.Data;
                        }
                    }

                    if (itm == null)
                    {
                        // only load data if version is not a 'delta'
                        // read data again and force model creation if not already there.
                        itm = _prov.GetDatabaseItemData(_ov.ID, version);
                        if (itm != null)
                        {
                            BackgroundData.Add(new DataVersion(version, itm));
                        }
                    }

                    return itm;
                }
            }

            /// <summary>
            /// Resets the edit model to recreate the model after changes occurred to the option
            /// data.
            /// </summary>
            public void ResetModel()
            {
                _v = null;
            }

            #region properties

            /// <summary>
            /// Overview of the item.
            /// </summary>
            ///
            /// <value>   The expanded information. </value>
            public NutOverviewItem Overview
            {
                get { return _ov; }
                private set
                {
                    _ov = value;
                    this.OnPropertyChanged("Overview");
                }
            }

            /// <summary>
            /// Background data that is preserved for update, items that are not added to the Items list in
            /// the container, are because of updates not used, but possibly still needed in the version mechanism
            /// when an update does not erase any of the data.
            /// 
            /// The first item always has the relative empty item, that is doing an update simpel by the version system,
            /// cause version 0 is the version of the relative empty item.
            /// </summary>
            ///
            /// <value>   Information describing the background. </value>
            public ObservableCollection<DataVersion> BackgroundData
            {
                get;
                private set;
            }

            /// <summary>
            /// Edit model for the item. This object gets created when getting in an edit state,
            /// the result is still a list.
            ///
            /// This is an extra safeguard against loading (possibly) additional not important
            /// references while loading an item.
            /// </summary>
            ///
            /// <value>   The model. </value>
            public EditModel Model
            {
                get
                {
                    // The edit model is created lazily on first access, which loads the newest
                    // version's data; HasModel checks for it without creating one.
                    if (_v == null)
                    {
                        _v = new EditModel(_ov, GetBackgroundData);
                    }
                    return _v;
                }
            }

            public bool HasModel
            {
                get { return !(_v == null); }
            }
            #endregion

        }

        /// <summary>
        /// Represents a conflict of a ListItem some kind during the input of a datafile.
        /// </summary>
        public class ContainerConflict : Notifier
        {

            #region nested  classes

            /// <summary>
            /// Candidate variable represents a combinatoric option of an item to choose by the user.
            /// </summary>
            public class Candidate
            {
                /// <summary>
                /// Complete data of the list item that needs to be investigated.
                /// </summary>
                public Item ListItem
                {
                    get;
                    private set;
                }



                /// <summary>
                /// indicator variable that indicates that the both items are identical
                /// and it is possible to save the variable.
                /// </summary>
                public bool SharesContent
                {
                    get;
                    private set;
                }

                /// <summary>
                /// version of the item that needs to be investigated.
                /// </summary>
                public int Version
                {
                    get;
                    private set;
                }

                /// <summary>
                /// An item that shares content always beats one that does not; between equals the
                /// higher version wins.
                /// </summary>
                internal bool IsBetterThan(Candidate c)
                {
                    if (SharesContent != c.SharesContent)
                    {
                        return SharesContent;
                    }
                    else
                    {
                        return Version > c.Version;
                    }
                }

                public Candidate(Item li, bool cont, int v)
                {
                    ListItem = li;
                    SharesContent = cont;
                    Version = v;
                }
            }

            #endregion

            List<Candidate> _candidates;
            int _selcandidateIndex;

            /// <summary>
            /// Initializes a new instance of the ListConflict class.
            ///
            /// This contructor initializes the ubic ID value to identify the conflict in the system.
            /// </summary>
            ///
            /// <param name="d">   Conflict description. </param>
            public ContainerConflict(ConflictType d, NutOverviewItem pi, Data.NutItem pid, List<Candidate> cand)
            {
                ID = Guid.NewGuid();
                Description = d;
                ProposedItem = pi;
                ProposedItemData = pid;
                _candidates = cand;
            }

            /// <summary>
            /// ubic identifier of the conflict.
            /// </summary>
            public Guid ID
            {
                get;
                private set;
            }


            /// <summary>
            /// Conflict descriptiom property.
            /// </summary>
            public ConflictType Description
            {
                get;
                private set;
            }



            /// <summary>
            /// List item variable.
            /// </summary>
            public NutOverviewItem ProposedItem
            {
                get;
                private set;
            }

            public Data.NutItem ProposedItemData
            {
                get;
                private set;
            }




            /// <summary>
            /// List of candidates
            /// </summary>
            public List<Candidate> Candidates
            {
                get { return _candidates; }
                private set { _candidates = value; }
            }

            /// <summary> Selected candidate index property. </summary>
            public int SelectedCandidateIndex
            {
                get { return _selcandidateIndex; }
                set
                {
                    _selcandidateIndex = value;
                    OnPropertyChanged("SelectedCandidateIndex");
                }
            }
        }

        #endregion
    }
}
