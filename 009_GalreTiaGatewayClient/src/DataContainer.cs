/*
 * Keeps one observable list of items gathered from three locations (database, program and
 * project), merging entries that share an ID and recording mismatches as conflicts for later
 * resolution. Load, Reload and the update methods put work on a RequestQueue. Each queued loader
 * reads data from the provider and passes every item through TryAddOrMergeItem, which tries an ID
 * match first, then a content-based duplicate search, and otherwise appends the item. Merging
 * compares version histories and, depending on their lengths and common prefix, extends background
 * data, saves locally or records a conflict. ResolveConflict later applies a chosen solution and
 * may raise ItemReplaced.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using GalreTia.MVVM;
using GalreTia.GARNONIX;
namespace GalreTia.Gateway.Client
{
    public partial class DataContainer<TItem, TData, TViewModel> : Notifier, IDataContainer
        where TItem : IItem
        where TData : IData, ICloneable, IEquatable<TData>, IEquatableContent<TData>, IHasheable, new()
        where TViewModel : NotifyObject<TData>
    {
        //Members
        #region Members
        private RequestQueue _requestqueue;
        /// <summary>
        /// The provider supplies item data to the loaders, receives every save, and builds item
        /// overviews through CreateItem.
        /// </summary>
        private IDataProvider<TItem, TData> _provider;
        #endregion
        //Properties
        #region Properties
        public string Title
        {
            get { return _title; }
            set { _title = value; OnPropertyChanged("Title"); }
        }
        private string _title;

        /// <summary>
        /// The merged list. Each entry pairs an overview with its versioned BackgroundData and,
        /// when edited, a Model. Queued loaders and conflict resolution add entries, and
        /// TryRemoveItemFromList removes them.
        /// </summary>
        public ObservableCollection<Item<TItem, TData, TViewModel>> Items
        {
            get;
            private set;
        } 

        /// <summary>
        /// In Identify mode the database loader does not fetch item data, so database items arrive
        /// with default(TData).
        /// </summary>
        public DataContainerItemOptions ItemMode{
            get;
            private set;
        }

        /// <summary>
        /// Conflicts raised while merging wait here until ResolveConflict removes them.
        /// </summary>
        public ObservableCollection<ContainerConflict<TItem, TData, TViewModel>> UnresolvedConflicts{
            get;
            private set;
        }
        /// <summary>
        /// Guards additions to UnresolvedConflicts made by AddConflict.
        /// </summary>
        private readonly Object _conflictlock = new Object();

        #endregion
        #region EventHandlers
        /// <summary>
        /// Raised when a conflict is resolved by pointing the proposed item at an existing list
        /// item, under ChangeToExisting or UpdateExisting.
        /// </summary>
        public event EventHandler<ItemReplaceEventArgs> ItemReplaced;
        public class ItemReplaceEventArgs : EventArgs
        {
            public Item<TItem, TData, TViewModel> TargetItem
            {
                get;
                private set;
            }
            public TItem OrginalItem
            {
                get;
                private set;
            }
            public ItemReplaceEventArgs(TItem orig, Item<TItem, TData, TViewModel> by)
            {
                TargetItem = by;
                OrginalItem = orig;
            }
        }
        protected void OnItemReplaced(TItem orig, Item<TItem, TData, TViewModel> by)
        {if(ItemReplaced!=null) ItemReplaced(this, new ItemReplaceEventArgs(orig, by));}
        #endregion

        #region Constructors
        /// <summary>
        /// Only sets up empty collections and the queue. Nothing is read until Load, Reload or an
        /// update method queues work.
        /// </summary>
        public DataContainer(IDataProvider<TItem, TData> provider, DataContainerItemOptions itemmode=DataContainerItemOptions.Complete)
        {
            _requestqueue = new RequestQueue();
            _provider = provider;
            Items = new ObservableCollection<Item<TItem, TData, TViewModel>>();
            ItemMode = itemmode;
            UnresolvedConflicts = new ObservableCollection<ContainerConflict<TItem, TData, TViewModel>>();
        }

        #endregion

        /// <summary>
        /// Every merge path that records a conflict passes through here, so each addition to
        /// UnresolvedConflicts happens under the lock.
        /// </summary>
        private void AddConflict(ConflictType descr, TItem itm, TData dt,List<ContainerConflict<TItem,TData,TViewModel>.Candidate> cand){
            lock(_conflictlock){
                UnresolvedConflicts.Add(new ContainerConflict<TItem, TData, TViewModel>(descr, itm, dt, cand));
            }
        }
        //generic load methods
        private bool ContainsLocation(ItemLocation reflocation, ItemLocation testlocation){
            // Bitwise flag test that is true when every bit of testlocation is set in reflocation.
            // For example, with Program|Project as the reference, testing Project gives true and
            // testing Database gives false.
            return (reflocation & testlocation) == testlocation;
        }

        /// <summary>
        /// Runs as queued work. Each database item gets its data at its own version, unless
        /// ItemMode is Identify.
        /// </summary>
        private void LoadDatabaseItems(){ //executed in seperate thread
            //Gets all the items from the database
            List<TItem> items = _provider.GetDatabaseItems();
            TData data; 
            // Items are merged one at a time, so a database item can merge with an item added
            // earlier in the same loop.
            foreach(TItem itm in items){
                //step 1: based on the mode, get the associated data
                data =(ItemMode==DataContainerItemOptions.Identify)?default(TData): _provider.GetDatabaseItemData(itm.ID, itm.Version); 
                //step 2: check if the item maybe exists in the list
                TryAddOrMergeItem(itm, data);
            }
        }
        /// <summary>
        /// Program data carries no overview of its own, so the provider builds one marked Program
        /// and Existing before merging.
        /// </summary>
        private void LoadProgramItems(){ //executed in seperate thread
            List<TData> items = _provider.GetProgramItemDatas();
            foreach (TData itmdata in items) {
                TryAddOrMergeItem(_provider.CreateItem(itmdata,ItemLocation.Program, ItemState.Existing), itmdata);
            }
        }

        /// <summary>
        /// Same as LoadProgramItems but for project data, with the location set to Project.
        /// </summary>
        private void LoadProjectItems()
        { //executed in seperate thread
            List<TData> items = _provider.GetProjectItemDatas();
            foreach (TData itmdata in items) {
                TryAddOrMergeItem(_provider.CreateItem(itmdata, ItemLocation.Project, ItemState.Existing), itmdata);
            }
        }

        /// <summary>
        /// TryMergeItem returns true on any ID match, even when the match ends in a conflict, so
        /// the search stops at the first list item with the same ID.
        /// </summary>
        private void TryAddOrMergeItem(TItem itm, TData itmdata)
        { //executed in seperate thread
            bool added = false;
            int i = 0;
            //Stap 1: Try to find if the item is known in the current list
            while (!added && i < Items.Count)
                added = TryMergeItem(Items[i++], itm, itmdata);

            //Step 2: Not found, search for possible duplicates;
            if (!added){
                added= TryFindPossibleDuplicates(itm, itmdata);
            }

            //Step 3: not found, just add it
            if (!added){
                // Reached only when neither an ID match nor a duplicate candidate was found.
                Item<TItem, TData, TViewModel> newlistitem = new Item<TItem, TData, TViewModel>(itm, _provider);
                // In Identify mode the database loader passes default(TData). For a reference
                // TData that is null, and no background version is stored.
                if (itmdata != null)
                    newlistitem.BackgroundData.Add(new DataVersion<TData>(itm.Version, itmdata));
                Items.Add(newlistitem);
            }
        }


        /// <summary>
        /// Counts the length s of the common history prefix and branches on which history is
        /// longer. For example, a list history [a,b] and an incoming history [a,b,c] give s=2,
        /// which equals the list count, so the incoming item cleanly extends the list item.
        /// </summary>
        private void TryMergeItemBothWithHistory(Item<TItem, TData, TViewModel> listitem, TItem newitm, TData newitmdata)
        {
            //Find first matching version
            ObservableCollection<VersionInformation> lhistory = listitem.Overview.History;
            ObservableCollection<VersionInformation> nhistory = newitm.History;
            int s=0;
            // On the first mismatch i is set to end to stop the loop, so s counts only leading
            // equal entries. For example, [a,b,c] against [a,x] gives s=1.
            for (int i = 0, end = Math.Min(lhistory.Count, nhistory.Count); i < end; )
                if (lhistory[i].Equals(nhistory[i++]))
                    s++;
                else { i = end; }

            // The incoming item has more history. It may be applied only if the whole list history
            // is its prefix.
            if (lhistory.Count < nhistory.Count)
            {
                if (s==lhistory.Count){ //clean situation, can we savely add history possibilities now, just replace data, all history in list
                    listitem.Overview.Update(newitm); //update meta data
                    listitem.Overview.Location |= newitm.Location;

                    listitem.BackgroundData.Add(new DataVersion<TData>(newitm.Version, newitmdata));
                    // The order matters: the current data is replaced using the merged location,
                    // committed, and then written by ExecuteLocalSave to each local location in
                    // the overview, before the model is enabled again.
                    listitem.Model.ReplaceCurrentData(newitmdata, listitem.Overview.Location);
                    listitem.Model.Commit();
                    ExecuteLocalSave(listitem);
                    listitem.Model.IsEnabled = true;
                }else {                    //we have a clash, different h count and history (clashing)
                    List<ContainerConflict<TItem, TData, TViewModel>.Candidate> c = new List<ContainerConflict<TItem, TData, TViewModel>.Candidate>();
                    // The candidate is tagged with the list item's latest history version.
                    c.Add(new ContainerConflict<TItem, TData, TViewModel>.Candidate(listitem, false, lhistory[lhistory.Count - 1].Version));
                    AddConflict(ConflictType.DifferentHistory, newitm, newitmdata, c);
                }
            }else if (lhistory.Count == nhistory.Count){ // {clean case but nothing to update in data} these are the same with different data
                if (s== lhistory.Count) {
                    //add data to the list after inserting BH
                    listitem.Overview.Location |= newitm.Location;
                    // This insertion keeps BackgroundData sorted by ascending Version, and an
                    // existing entry of the same version is kept. For example, versions [1,3] with
                    // a new version 2: at i=2, x=3 is greater than 2, so the entry is inserted at
                    // index 1, giving [1,2,3]. A new version 5 finds no larger entry and is
                    // appended.
                    int i = 0;
                    bool inserted = false;
                    while (!inserted && i<listitem.BackgroundData.Count){
                        DataVersion<TData> x = listitem.BackgroundData[i++];
                        if (x.Version == newitm.Version) inserted = true;
                        else if (x.Version > newitm.Version) { 
                            //must be inserted
                            listitem.BackgroundData.Insert(i - 1, new DataVersion<TData>(newitm.Version, newitmdata));
                            inserted = true;
                        }
                    }if (!inserted) {
                        listitem.BackgroundData.Add(new DataVersion<TData>(newitm.Version, newitmdata));
                    }
                }else{
                    List<ContainerConflict<TItem, TData, TViewModel>.Candidate> c = new List<ContainerConflict<TItem, TData, TViewModel>.Candidate>();
                    c.Add(new ContainerConflict<TItem, TData, TViewModel>.Candidate(listitem, false, lhistory[lhistory.Count - 1].Version));                    
                    AddConflict(ConflictType.DifferentHistory, newitm, newitmdata, c);
                }
            }else{
                // The incoming history is shorter. It is accepted only as a prefix of the list
                // history, and its data is stored with the same sorted insertion as above.
                if (s == nhistory.Count)
                {
                    listitem.Overview.Location |= newitm.Location;
                    int i = 0;
                    bool inserted = false;
                    while (!inserted && i < listitem.BackgroundData.Count)
                    {
                        DataVersion<TData> x = listitem.BackgroundData[i++];
                        if (x.Version == newitm.Version) inserted = true;
                        else if (x.Version > newitm.Version)
                        {
                            //must be inserted
                            listitem.BackgroundData.Insert(i - 1, new DataVersion<TData>(newitm.Version, newitmdata));
                            inserted = true;
                        }
                    }
                    if (!inserted)
                    {
                        listitem.BackgroundData.Add(new DataVersion<TData>(newitm.Version, newitmdata));
                    }
                }else{
                    List<ContainerConflict<TItem, TData, TViewModel>.Candidate> c = new List<ContainerConflict<TItem, TData, TViewModel>.Candidate>();
                    c.Add(new ContainerConflict<TItem, TData, TViewModel>.Candidate(listitem, false, lhistory[lhistory.Count - 1].Version));
                    AddConflict(ConflictType.DifferentHistory, newitm, newitmdata, c);
                }
            }
        }
        /// <summary>
        /// Reads BackgroundData[0], so the list item must hold at least one background version.
        /// </summary>
        private void TryMergeItemNewItemWithHistory(Item<TItem, TData, TViewModel> listitem, TItem newitm, TData newitmdata)
        {
            //Situation: we have a new item known in this pack, but is already known in the list but without history
            TItem listitmoverview = listitem.Overview;
            TData listitmdata = listitem.BackgroundData[0].Data;

            // A New list item is still being created locally. The incoming item is accepted only
            // if it matches what the editor currently holds.
            if (listitmoverview.State == ItemState.New)
            { //pack is newer than the current editing state
                if (!listitem.HasModel)
                    throw new ArgumentException("Model is not in an edit state");
                TData modeldata = listitem.Model.CurrentState.Data.Item;
                // On equal content, the list item adopts the incoming metadata, stores the data as
                // background version 1, and then commits and saves as in the history merge.
                if (modeldata.HasEqualContent(newitmdata))
                {
                    listitem.Overview.Update(newitm);
                    listitem.Overview.Location |= listitem.Model.CurrentState.Data.Location;
                    listitem.BackgroundData[0] = new DataVersion<TData>(1,newitmdata);
                    listitem.Model.ReplaceCurrentData(newitmdata, listitem.Overview.Location);
                    listitem.Model.Commit();
                    ExecuteLocalSave(listitem);
                    listitem.Model.IsEnabled = true; //in case it was locked
                }
                else
                {
                    List<ContainerConflict<TItem, TData, TViewModel>.Candidate> c = new List<ContainerConflict<TItem, TData, TViewModel>.Candidate>();
                    c.Add(new ContainerConflict<TItem, TData, TViewModel>.Candidate(listitem, false, newitm.Version));
                    AddConflict(ConflictType.ContentClash, newitm, newitmdata, c);
                }
            }
            else
            { //the pack is newer or not known in this program
                // For a list item that is not New, a content match only adds the incoming
                // location. Any difference becomes a ContentClash.
                if (listitem.BackgroundData[0].Data.HasEqualContent(newitmdata))
                    listitem.Overview.Location |= newitm.Location;
                else
                {
                    List<ContainerConflict<TItem, TData, TViewModel>.Candidate> c = new List<ContainerConflict<TItem, TData, TViewModel>.Candidate>();
                    c.Add(new ContainerConflict<TItem, TData, TViewModel>.Candidate(listitem, false, newitm.Version));
                    AddConflict(ConflictType.ContentClash, newitm, newitmdata, c);
                }
            }
        }
        /// <summary>
        /// With no history on either side, the first background version is the only thing to
        /// compare. Equal content merges the locations, and different content becomes a
        /// ContentClash.
        /// </summary>
        private void TryMergeItemWithoutHistory(Item<TItem, TData, TViewModel> listitem, TItem newitm, TData newitmdata){
            //Situation: we have a new item known in this pack, but is already known in the list but without history
            if (listitem.BackgroundData[0].Data.HasEqualContent(newitmdata))
                listitem.Overview.Location |= newitm.Location;
            else {
                List<ContainerConflict<TItem, TData, TViewModel>.Candidate> c = new List<ContainerConflict<TItem, TData, TViewModel>.Candidate>();
                c.Add(new ContainerConflict<TItem, TData, TViewModel>.Candidate(listitem, false, newitm.Version));
                AddConflict(ConflictType.ContentClash, newitm, newitmdata, c);
            }
        }

        /// <summary>
        /// Only the ID decides a match. The presence of history on each side then picks one of four
        /// merge routines, and merged is true even when that routine records a conflict.
        /// </summary>
        private bool TryMergeItem(Item<TItem, TData, TViewModel> listitem, TItem newitm, TData newitmdata)
        {
            bool merged = false;
            TItem lv = listitem.Overview;
            if (lv.ID==newitm.ID)
            {
                // A null history and an empty history both count as no history.
                bool l = lv.History!=null && listitem.Overview.History.Count > 0;
                bool n = newitm.History != null && newitm.History.Count > 0;
                if (l && n)
                {
                    TryMergeItemBothWithHistory(listitem,newitm,newitmdata);
                }else if (l){ //new item pack itm has no history
                    TryMergeItemListItemWithHistory(listitem, newitm, newitmdata);
                }else if (n){ //itm in the list have no history yet
                    TryMergeItemNewItemWithHistory(listitem, newitm, newitmdata);
                }else { //No History anywhere
                    TryMergeItemWithoutHistory(listitem, newitm, newitmdata);
                }
                merged = true;
            }
            return merged;
        }

        /// <summary>
        /// InspectContent is called for every list item with a shared candidate list, which is then
        /// pruned. Any surviving candidate turns the new item into a PossibleDuplicate conflict
        /// instead of a fresh list entry.
        /// </summary>
        private bool TryFindPossibleDuplicates(TItem newitm, TData newitmdata){
            List<ContainerConflict<TItem, TData, TViewModel>.Candidate> cand= new List<ContainerConflict<TItem, TData, TViewModel>.Candidate>();
            foreach(var i in Items) InspectContent(i, newitm, newitmdata, ref cand);
            // Walks from the end. Each candidate is dropped if any candidate before it
            // IsBetterThan it. For example, with candidates [A,B,C], C is removed when A or B
            // beats it, and then B is tested against A.
            for (int i = cand.Count - 1; i >= 0;)
            {
                ContainerConflict<TItem, TData, TViewModel>.Candidate c = cand[i--];
                //comparison cuts the list down to the best candidates
                bool worse = false;
                int x = 0;
                while (!worse && x <= i) worse = cand[x++].IsBetterThan(c);
                // i was decremented when c was read, so c sits at index i + 1.
                if (worse) cand.RemoveAt(i + 1);
            }if (cand.Count > 0)
            {
                AddConflict(ConflictType.PossibleDuplicate, newitm, newitmdata, cand);
                return true;
            }
            return false;
        }
        
        
        /// <summary>
        /// Any exception becomes a Save-group error on the model. The finally block re-enables the
        /// model that SaveItem disabled, whether or not the save succeeded.
        /// </summary>
        private void SaveOnDatabase(Item<TItem,TData,TViewModel> itm)
        {
            try
            {
                _provider.SaveItemDataInDatabase(itm.Model.CurrentState.Data.Item);
            }
            catch (Exception e)
            {
                itm.Model.Errors.Add(new Error { Description = e.Message, Group = ErrorGroup.Save });
            }
            finally
            {
                itm.Model.IsEnabled = true;
            }
        }
        /// <summary>
        /// Follows the same error and re-enable pattern as SaveOnDatabase.
        /// </summary>
        private void DeleteOnDatabase(Item<TItem,TData,TViewModel> itm)
        {
            try
            {
                throw new NotImplementedException("DeleteOnDatabase");
            }
            catch (Exception e)
            {
                itm.Model.Errors.Add(new Error { Description = e.Message, Group = ErrorGroup.Save });
            }
            finally
            {
                itm.Model.IsEnabled = true;
            }
        }
        /// <summary>
        /// Writes only to the program and project locations, never to the database.
        /// </summary>
        private void ExecuteLocalSave(Item<TItem,TData,TViewModel> itm)
        {
            try
            {
                // Uses the edited model's current data if there is a model, otherwise the last
                // BackgroundData entry, which is the highest version given the sorted insertion.
                TData data =itm.HasModel? itm.Model.CurrentState.Data.Item: itm.BackgroundData[itm.BackgroundData.Count-1].Data ;
                if (ContainsLocation(itm.Overview.Location, ItemLocation.Program))
                    _provider.SaveItemDataInProgram(data);
                if (ContainsLocation(itm.Overview.Location, ItemLocation.Project))
                    _provider.SaveItemDataInProject(data);
            }catch(Exception e){
                itm.Model.Errors.Add(new Error { Description = e.Message, Group = ErrorGroup.Save });
            }
        }

        /**
         * To make a clean reload posible, a part (based on the ItemLocation parameter) of all objects need to be removed.
         * This method enables this. When an item is removed from our local list, no matter from which source location
         * it loses its life
         */
        private void TryRemoveItemFromList(Item<TItem, TData, TViewModel> x, ItemLocation loc)
        {
                //test if this item has a model, this might change location data in the model!
                if (ContainsLocation(x.Overview.Location, loc) && x.HasModel){
                    // An item with uncommitted edits blocks unloading, and the exception aborts
                    // the rest of the queued reload.
                    if (x.Model.CanCommit)
                        throw new ArgumentException("Can't unload an edited unsaved item");
                    EditModel<TItem, TData, TViewModel>.StateProvider ms = x.Model.CurrentState; //otherwise, after using set once (in constructor of statedata) the model cannot change itself anymore
                    // Clears only the unloaded location bit from the model state, leaving any
                    // other location bits set.
                    ms.Location &= ~loc;
                }

            //update and if needed delete from list on overview
            x.Overview.Location &= ~loc;
            // The item stays while any location remains. For example, an overview with
            // Program|Database that is reloaded for Database keeps Program and stays in the list.
            if (x.Overview.Location == ItemLocation.Unused)
                Items.Remove(x);
        }
        //Load Methods

        public void Load(){
            // The loaders are enqueued in this order, so program and project items merge by ID
            // into entries the database loader created.
            _requestqueue.Enqueue(LoadDatabaseItems);
            _requestqueue.Enqueue(LoadProgramItems);
            _requestqueue.Enqueue(LoadProjectItems);
        }
        /// <summary>
        /// For each location flag present in loc, one job is queued that strips that location from
        /// every item and then reloads it.
        /// </summary>
        public void Reload(ItemLocation loc){
            if (ContainsLocation(loc, ItemLocation.Database))
                _requestqueue.Enqueue(() =>
                {
                    // Iterates over a ToList snapshot because TryRemoveItemFromList may remove
                    // entries from Items, and changing a collection while enumerating it throws.
                    foreach (Item<TItem, TData, TViewModel> x in Items.ToList())
                        TryRemoveItemFromList(x, ItemLocation.Database);
                    LoadDatabaseItems();
                });
            if (ContainsLocation(loc, ItemLocation.Program))
                _requestqueue.Enqueue(() =>
                {
                    foreach (Item<TItem, TData, TViewModel> x in Items.ToList())
                        TryRemoveItemFromList(x, ItemLocation.Program);
                    LoadProgramItems();
                });
            if (ContainsLocation(loc, ItemLocation.Project))
                _requestqueue.Enqueue(() =>
                {
                    foreach (Item<TItem, TData, TViewModel> x in Items.ToList())
                        TryRemoveItemFromList(x, ItemLocation.Project);
                    LoadProjectItems();
                });
        }

        //update
        public void AddItem()
        {
            // The provider creates fresh data, which follows the typed AddItem path without
            // waiting.
            AddItem(_provider.CreateNewData());
        }
        /// <summary>
        /// The type must match exactly, and the data is always enqueued rather than waited for.
        /// </summary>
        public void AddItem(object data, ItemLocation loc = ItemLocation.Unused)
        {
            // The type must match exactly; a subclass of TData is rejected.
            if (data.GetType() == typeof(TData)) AddItem((TData)data, false, loc);
            else
            {
                throw new ArgumentException("Not correct type");
            }
        }
        /// <summary>
        /// wait chooses between RequestQueue.WaitFor and Enqueue. Either way the item is created
        /// with ItemState.New at the given location.
        /// </summary>
        public void AddItem(TData data, bool wait = false, ItemLocation loc = ItemLocation.Unused)
        {
            if (wait)
            _requestqueue.WaitFor(() => TryAddOrMergeItem( _provider.CreateItem(data,loc, ItemState.New), data));
            else
            _requestqueue.Enqueue(() => TryAddOrMergeItem(_provider.CreateItem(data,loc,ItemState.New), data));
        }
        /// <summary>
        /// Fetches the latest data and the full history for the ID. The item is built at the
        /// Database location with that history attached, so TryMergeItem takes a history-based
        /// merge path when the ID is already listed.
        /// </summary>
        public void UpdateDatabaseItem(Guid id)
        {
            _requestqueue.Enqueue(() =>
            {
                TData gotten = _provider.GetDatabaseItemData(id);
                IEnumerable<VersionInformation> history = _provider.GetDatabaseItemHistory(id);
                TItem itm = _provider.CreateItem(gotten,ItemLocation.Database, ItemState.Existing );
                foreach (var x in history) { itm.History.Add(x); }
                TryAddOrMergeItem(itm, gotten);
            });
        }
        public void UpdateItem(object data)
        {
            // Only a Guid triggers an update, and any other value is ignored.
            if (data is Guid) UpdateDatabaseItem((Guid)data);
        }
        public void UpdateItems(List<object> data)
        {
            throw new NotImplementedException("UpdateItems");
        }

        public void Clear(){
            // Clearing is queued, so it runs as queued work after whatever was enqueued before it.
            _requestqueue.Enqueue(() => { Items.Clear(); });
        }

        //Save, delete, duplicate
        public void SaveItem(Item<TItem, TData, TViewModel> itm)
        {
            // Nothing happens unless the model has uncommitted changes. The model is disabled for
            // the duration, and each branch below re-enables it.
            if (itm.Model.CanCommit)
            {
                itm.Model.IsEnabled = false;
                itm.Model.ClearErrors(ErrorGroup.Save);
                ItemTracker<TItem, TData, TViewModel> tracker = itm.Model.SavedState;
                // If the current location includes Database, the item is saved there. If only the
                // saved state had Database, the database path is DeleteOnDatabase. Otherwise the
                // item is saved only locally.
                if (ContainsLocation(itm.Model.CurrentState.Location, ItemLocation.Database))
                    SaveOnDatabase(itm);
                else if (itm.Model.SavedState != null && ContainsLocation(itm.Model.SavedState.Location, ItemLocation.Database))
                    DeleteOnDatabase(itm);
                else
                {
                    ExecuteLocalSave(itm);
                    itm.Model.IsEnabled = true;
                }
            }
        }
        public void DeleteItem(Item<TItem, TData, TViewModel> itm)
        {
            throw new NotImplementedException("delete");
        }
        public void DuplicateItem(Item<TItem, TData, TViewModel> itm)
        {
            throw new NotImplementedException("duplicate");
        }

        /// <summary>
        /// Scans Items and adds the error to the model of each entry whose overview ID matches.
        /// </summary>
        public void AddError(Guid id, Error error)
        {
            bool f=false;
            int i=0;
            while (!f && i < Items.Count)
            {
                Item<TItem, TData, TViewModel> itm = Items[i++];
                if (itm.Overview.ID == id){
                    itm.Model.Errors.Add(error);
                }
            }
        }

        //Conflict resolution
        public void ResolveConflict(ContainerConflict<TItem,TData,TViewModel> conflict, ConflictSolution solution)
        {
            // AddAsNew runs as queued work. The other two solutions act at once on the selected
            // candidate.
            switch (solution)
            {
                case ConflictSolution.AddAsNew:
                    _requestqueue.Enqueue(() =>
                    {
                        //Proposed item needs to be adapted to the correct id!
                        Guid id = conflict.ProposedItemData.ID;
                        // Each list item whose overview ID equals the current id replaces it with
                        // a new Guid.
                        foreach (var i in Items) if (i.Overview.ID == id) id = Guid.NewGuid();
                        //adaption
                        conflict.ProposedItemData.ID = id;
                        // With version 0 and an empty history, the data is added as a fresh item,
                        // and its background entry is stored at version 0.
                        conflict.ProposedItemData.Version = 0; //Zero ! no prior history
                        conflict.ProposedItemData.LastSaved = DateTime.UtcNow;
                        //get a new listitem
                        TItem newvw = _provider.CreateItem(conflict.ProposedItemData,conflict.ProposedItem.Location, conflict.ProposedItem.State);
                        Item<TItem,TData,TViewModel> newitm = new Item<TItem,TData,TViewModel>(newvw,_provider);
                        newitm.BackgroundData.Add(new DataVersion<TData>(0,conflict.ProposedItemData));
                        //add item
                        Items.Add(newitm);
                        //remove conflict
                        UnresolvedConflicts.Remove(conflict);
                    });
                    break;
                // The proposed item is not added. Its location is folded into the selected
                // candidate, and listeners learn of the replacement through ItemReplaced.
                case ConflictSolution.ChangeToExisting:
                    if (conflict.Candidates.Count > 0)
                    {
                        ContainerConflict<TItem, TData, TViewModel>.Candidate bestcand = conflict.Candidates[conflict.SelectedCandidateIndex];
                        bestcand.ListItem.Overview.Location |= conflict.ProposedItem.Location;
                        OnItemReplaced(conflict.ProposedItem,bestcand.ListItem);
                        UnresolvedConflicts.Remove(conflict);
                    }
                    else throw new Exception("missing a candidate to change");
                    break;
                case ConflictSolution.UpdateExisting: //Update version in overview and model
                    if (conflict.Candidates.Count > 0)
                    {
                        ContainerConflict<TItem, TData, TViewModel>.Candidate bestcand = conflict.Candidates[conflict.SelectedCandidateIndex];
                        // The proposed data is cloned and stamped with the candidate's ID, Version
                        // and LastSaved, so only the content changes.
                        TData newdata = (TData)conflict.ProposedItemData.Clone();
                        //update to id,version,lastsaved of overview, perhaps not neccecary if this is set correctly on has data compare
                        newdata.ID = bestcand.ListItem.Overview.ID;
                        newdata.Version = bestcand.ListItem.Overview.Version;
                        newdata.LastSaved = bestcand.ListItem.Overview.LastSaved;
                        //Update to correct location in overview
                        //First clone the model's current state data provider
                        EditModel<TItem, TData, TViewModel>.DataProvider newmodelstate = (EditModel<TItem, TData, TViewModel>.DataProvider)bestcand.ListItem.Model.CurrentState.Data.Clone();
                        newmodelstate.Item = newdata;
                        newmodelstate.Location |= conflict.ProposedItem.Location;
                        bestcand.ListItem.Model.CurrentState.Data = newmodelstate;
                        OnItemReplaced(conflict.ProposedItem, bestcand.ListItem);
                        UnresolvedConflicts.Remove(conflict);
                    }else throw new Exception("missing a candidate to change");
                    break;
                // Any solution not handled above throws NotImplementedException.
                default:
                    throw new NotImplementedException("Can't resolve conflict yet for " + solution);
            }
        }
    }
}
