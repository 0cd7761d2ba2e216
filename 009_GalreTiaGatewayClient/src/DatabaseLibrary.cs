/*
 * Keeps an observable list of overview entries alongside a cache of full item data, and merges
 * entries from the database, the program and the project, recording each source as a flag bit on
 * the entry's Location. The caller supplies every fetch, match, save and delete step as a
 * delegate, so the class only orders them. Most public operations run under _itemslock through
 * PerformThreadSafeAction or PerformThreadSafeFunction, which log exceptions instead of rethrowing
 * them. Editing goes through buffered ItemModel objects: their CanCommit changes flow back into
 * the entries' Edited and DataEdited flags, and SaveItem commits a model and then calls the store
 * delegates for each location gained or lost.
 */
using GalreTia.MVVM;
using GalreTia.GARNONIX.General;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Runtime.CompilerServices;
using GalreTia.Gateway.Client.Data;

namespace GalreTia.Gateway.Client
{
    // DatabaseLibrary class
    #region DatabaseLibrary

    /// <summary>
    /// A library that integrates a client-database collection.
    /// </summary>
    /// <typeparam name="TOverview">The type of items in the <seealso cref="Overview"/> list.</typeparam>
    /// <typeparam name="TItem">The type of the <see cref="NotifyObject{TData}"/> object that is used by the <see cref="CurrentState"/> property. Must provide a <see langword="public"/>, parameterless constructor.</typeparam>
    /// <typeparam name="TItemData">The data type of the client-database item that contains the information.</typeparam>
    public class DatabaseLibrary<TOverview, TItem, TItemData> : Notifier, IDatabaseLibrary 
        where TOverview : IOverviewItem, new()
        where TItem : NotifyObject<TItemData>, new()
        where TItemData : IDatabaseLibraryItemData<TItemData>, new()
    {
        /// <summary>
        /// Either logger may be null; LogDebug and LogTrace invoke them with ?. so logging is then
        /// skipped.
        /// </summary>
        private readonly Action<string> _logDebug;
        private readonly Action<string> _logTrace;
        /// <summary>
        /// Queried before every database fetch during refresh and before each database save or
        /// delete in SaveItem.
        /// </summary>
        private Func<bool> _dbIsRunning;
        private string _title;
        private Func<List<TOverview>> _getDBOverview;
        private Func<TItemData, TOverview> _createoverviewfromitem;
        /// <summary>
        /// Full data for overview entries. It can hold fewer items than Overview has entries,
        /// because outside Complete mode database data is only fetched on demand by
        /// RequestItemImpl.
        /// </summary>
        private List<TItemData> _items;
        /// <summary>
        /// Models handed out by RequestItemModel. When an entry's data is replaced, its model is
        /// dropped so the next request builds a fresh one from the new data.
        /// </summary>
        private List<ItemModel> _bufferedmodels;
        /// <summary>
        /// The only way entries are matched to cached items and models, apart from the ID plus
        /// Version comparisons in AddItemImpl, RefreshAllDatabaseItemsImpl and
        /// RefreshDatabaseItemImpl.
        /// </summary>
        private Func<TOverview, TItemData, bool> _isCorrespondingItem;
        private Func<Guid, TItemData> _getDBItem;
        private Action<TItemData> _saveItemInDB;
        private Action<TItemData> _saveItemInProgram;
        private Action<TItemData> _saveItemInProject;
        private Action<TItemData> _deleteItemInDB;
        private Action<TItemData> _deleteItemInProgram;
        private Action<TItemData> _deleteItemInProject;

        /// <summary>
        /// With no argument, CallerMemberName fills in the calling method's name, so LogDebug()
        /// inside RefreshAllDatabaseItemsImpl logs "RefreshAllDatabaseItemsImpl".
        /// </summary>
        private void LogDebug([CallerMemberName()] string message = "") => _logDebug?.Invoke(message);
        private void LogTrace([CallerMemberName()] string message = "") => _logTrace?.Invoke(message);

        #region Properties

        /// <summary>
        /// Gets or sets the title for this library collection.
        /// </summary>
        public string Title
        {
            get { return _title; }
            // Raises PropertyChanged on every set, even when the value does not change.
            set { _title = value; OnPropertyChanged(nameof(Title)); }
        }

        /// <summary>
        /// Gets the currently loaded items.
        /// </summary>
        public ObservableCollection<TOverview> Overview { get; private set; }

        /// <summary>
        /// With Complete, refreshes fetch and cache database data eagerly. Any other mode adds only
        /// the overview entry and leaves fetching to RequestItemImpl.
        /// </summary>
        public DatabaseItemOptions DatabaseItemMode { get; private set; }

        /// <summary>
        /// Guards Overview, _items and _bufferedmodels for both thread-safe wrappers and for the
        /// explicit lock in SaveItem. Monitor locks are reentrant, so nested calls on one thread do
        /// not deadlock.
        /// </summary>
        private object _itemslock = new object();

        #endregion
        /// <summary>
        /// Generates a new instance of the <seealso cref="DatabaseLibrary{TOverview, TItem, TItemData}"/> class.
        /// </summary>
        public DatabaseLibrary(
            Action<string> logDebug,
            Action<string> logTrace,
            Func<bool> dbconnected,
            Func<List<TOverview>> getdatabaseoverview,
            Func<TItemData, TOverview> createoverviewfromitem,
            Func<Guid, TItemData> getdatabaseitem,
            Func<TOverview, TItemData, bool> isCorrespondingData,
            Action<TItemData> saveInDB,
            Action<TItemData> saveInProgram,
            Action<TItemData> saveInProject,
            Action<TItemData> delInDB,
            Action<TItemData> delInProgram,
            Action<TItemData> delInProject,
            DatabaseItemOptions itemmode = DatabaseItemOptions.Complete)
        {
            // Goes through the property setter, so PropertyChanged fires during construction.
            Title = "unknown database";
            DatabaseItemMode = itemmode;
            _logDebug = logDebug;
            _logTrace = logTrace;
            _dbIsRunning = dbconnected;
            _getDBOverview = getdatabaseoverview;
            _createoverviewfromitem = createoverviewfromitem;
            _getDBItem = getdatabaseitem;
            _isCorrespondingItem = isCorrespondingData;
            _saveItemInDB = saveInDB;
            _saveItemInProgram = saveInProgram;
            _saveItemInProject = saveInProject;
            _deleteItemInDB = delInDB;
            _deleteItemInProgram = delInProgram;
            _deleteItemInProject = delInProject;
            // Creates the collections. Every other method depends on Reset having run.
            Reset();
        }

        #region Save/Load

        /// <summary>
        /// Flattens a chain of tracked property changes into undo arguments. It walks Origin from
        /// its last trace to its first and, for each trace, adds the sender's type name, then the
        /// value of a public instance property named ID if one exists (matched case-insensitively),
        /// then the changed property name. For Origin [A, B], where only B has an ID, the result is
        /// [typeB, idB, propB, typeA, propA].
        /// </summary>
        private static object[] CreateUndoArgumentsFromTrace(PropertyChangedEventArgsWithTracking e)
        {
            List<PropertyChangedEventArgsWithTracking.Trace> traceorigin = e.Origin;

            List<object> undoargs = new List<object>();
            for(var i =0;i< traceorigin.Count;i++)
            {
                PropertyChangedEventArgsWithTracking.Trace trace = traceorigin[traceorigin.Count - 1 - i];

                Type t = trace.Sender.GetType();
                undoargs.Add(t.ToString());

                var prop = t.GetProperty("ID", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.IgnoreCase);
                if(prop != null)
                {
                    var val = prop.GetValue(trace.Sender, null);
                    undoargs.Add(val);
                }
              
                undoargs.Add(trace.PropertyName);
            }

            return undoargs.ToArray();
        }

        #endregion // Save/Load
        #region Management

        /// <summary>
        /// New collection instances are assigned rather than cleared, so references to the earlier
        /// Overview keep pointing at the old list.
        /// </summary>
        public void Reset() => PerformThreadSafeAction(ResetImpl);

        private void ResetImpl()
        {
            Overview = new ObservableCollection<TOverview>();
            _items = new List<TItemData>();
            _bufferedmodels = new List<ItemModel>();
        }

        /// <summary>
        /// Runs under the lock; an exception is logged, not thrown to the caller.
        /// </summary>
        public void AddItem(TItemData itm, ItemLocation location = ItemLocation.Project) => PerformThreadSafeAction(()=> AddItemImpl(itm, location));

        /// <summary>
        /// Matches on ID plus Version, not on the predicate. On a match, it adds the location bit
        /// and caches data only if none is cached. Otherwise it adds both a new entry and the data.
        /// For example, an existing Database entry added again with Project becomes
        /// Database|Project.
        /// </summary>
        private void AddItemImpl(TItemData itm, ItemLocation location = ItemLocation.Project)
        {
            TOverview ov = _createoverviewfromitem(itm);
            ov.Location = location;

            TOverview o = default(TOverview);
            bool exists = false;
            int index = 0;

            while (!exists && index < Overview.Count)
            {
                // Post-increment moves index past each entry; once the loop stops on a match, o is
                // the matched entry.
                o = Overview[index++];
                exists = ov.ID == o.ID && ov.Version == o.Version;
            }

            if (exists)
            {
                exists = false;
                index = 0;

                while (!exists && index< _items.Count)
                {
                    TItemData item = _items[index++];

                    exists = _isCorrespondingItem(o, item);
                }

                // Existing cached data is kept rather than replaced by itm; data is only added for
                // an entry that had none, such as one loaded overview-only.
                if (!exists)
                {
                    _items.Add(itm);
                }

                o.Location |= location;
            }
            else
            {
                _items.Add(itm);
                Overview.Add(ov);
            }
        }
        /// <summary>
        /// If the lookup throws, the wrapper logs the exception and returns default, which callers
        /// cannot tell apart from "not found".
        /// </summary>
        public TItemData RequestItem(TOverview ov) => PerformThreadSafeFunction(()=>RequestItemImpl(ov));

        /// <summary>
        /// Returns cached data first. It fetches from the database only when nothing is cached and
        /// Location equals exactly Database, and caches the fetched item. An entry marked
        /// Database|Project with nothing cached yields default.
        /// </summary>
        private TItemData RequestItemImpl(TOverview ov)
        {
            TItemData item = default(TItemData);
            bool item_found = false;
            int index = 0;

            while (!item_found && index < _items.Count)
            {
                TItemData itm = _items[index++];
                item_found = _isCorrespondingItem(ov, itm);

                if (item_found)
                {
                    item = itm;
                }
            }

            // Equality test, not a bit test, so combined locations never trigger a fetch here.
            if (!item_found && ov.Location == ItemLocation.Database)
            {
                item = _getDBItem(ov.ID);
                _items.Add(item);
            }

            return item;
        }
        /// <summary>
        /// Entries whose Location is exactly loc are removed together with their cached data and
        /// buffered model. Entries that also belong elsewhere only lose the loc bit, so
        /// Database|Program with loc Database becomes Program and keeps its data.
        /// </summary>
        private void RemoveOldItems(ItemLocation loc)
        {
            int i = 0;

            while (i < Overview.Count)
            {
                TOverview h = Overview[i++];

                if(h.Location == loc)
                {
                    int j = 0;
                    bool exists = false;

                    while (!exists && j < _items.Count)
                    {
                        var itm = _items[j++];
                        exists = _isCorrespondingItem(h, itm);

                        if (exists)
                        {
                            // --j steps back to the matched slot before removing it; exists then
                            // ends the loop, so only the first matching item goes.
                            _items.RemoveAt(--j);

                            RemoveItemModel(h);
                        }
                    }

                    // --i undoes the post-increment, so the entry that shifts into the freed slot
                    // is examined next rather than skipped.
                    Overview.RemoveAt(--i);
                }
                else if((h.Location & loc) == loc)
                {
                    // Entries that lack the loc bit are left untouched.
                    h.Location &= ~loc;
                }
            }
        }
        /// <summary>
        /// For each incoming item, finds the entry via the predicate. On a match, it adds the loc
        /// bit and then either replaces the cached data (unless the entry is also in the database,
        /// where the cached database copy wins), fetches from the database when nothing is cached,
        /// or caches the incoming item. Unmatched items get a new entry with exactly loc.
        /// </summary>
        private void AddNewItemsImpl(ItemLocation loc, IEnumerable<TItemData> newlist)
        {
            foreach (var item in newlist)
            {
                TOverview overview = default(TOverview);
                bool exists = false;
                int index = 0;

                while (!exists && index < Overview.Count)
                {
                    var ov = Overview[index++];
                    exists = _isCorrespondingItem(ov, item);

                    if (exists)
                    {
                        overview = ov;
                    }
                }

                // overview keeps its default, null for a class type, when no entry matched.
                if (overview != null)
                {
                    overview.Location |= loc;
                    exists = false;
                    index = 0;

                    while (!exists && index < _items.Count)
                    {
                        var itm = _items[index++];
                        exists = _isCorrespondingItem(overview, itm);
                    }

                    if (exists)
                    {
                        // The loc bit was just added, so this tests whether the entry also belongs
                        // to the database. Callers pass only Program or Project.
                        if (!overview.ContainsLocation(ItemLocation.Database))
                        {
                            // index - 1 is the matched slot, because the loop's post-increment
                            // left index one past it.
                            _items[index - 1] = item;

                            // The replaced data invalidates any buffered model built from the old
                            // data.
                            RemoveItemModel(overview);
                        }
                    }
                    else if (overview.ContainsLocation(ItemLocation.Database))
                    {
                        _items.Add(_getDBItem(overview.ID));
                    }
                    else
                    {
                        _items.Add(item);
                    }
                }
                else
                {
                    overview = _createoverviewfromitem(item);
                    overview.Location = loc;
                    Overview.Add(overview);
                    _items.Add(item);
                }
            }
        }

        public void RefreshAllDatabaseItems() => PerformThreadSafeAction(RefreshAllDatabaseItemsImpl);

        /// <summary>
        /// First strips the Database bit from every entry, which removes database-only entries. If
        /// the database is reachable, it then merges the fetched overview by ID and Version.
        /// Matching entries regain the bit, and any cached data is replaced by a fresh fetch. New
        /// entries are appended, with data fetched only in Complete mode. If the database is not
        /// reachable, entries simply lose the Database bit.
        /// </summary>
        private void RefreshAllDatabaseItemsImpl()
        {
            LogDebug();
            RemoveOldItems(ItemLocation.Database);

            if (_dbIsRunning())
            {
                List<TOverview> firstnewlist = _getDBOverview();
                TOverview temp = default(TOverview);

                foreach (var ov in firstnewlist)
                {
                    // Set before adding, so each newly appended entry carries exactly the Database
                    // bit.
                    ov.Location = ItemLocation.Database;

                    int index = 0;
                    bool overviewexists = false;

                    while (!overviewexists && index < Overview.Count)
                    {
                        temp = Overview[index++];
                        // A different Version is no match. A program entry at v2 plus a database
                        // entry at v3 therefore end up as two separate entries.
                        overviewexists = temp.ID == ov.ID && temp.Version == ov.Version;

                        if (overviewexists)
                        {
                            temp.Location |= ItemLocation.Database;

                            var c = 0;
                            bool exists = false;

                            while (!exists && c < _items.Count)
                            {
                                var itm = _items[c++];
                                exists = _isCorrespondingItem(temp, itm);

                                if (exists)
                                {
                                    var item = _getDBItem(temp.ID);
                                    // --c returns to the matched slot; exists ends the loop after
                                    // the first replacement.
                                    _items[--c] = item;
                                    RemoveItemModel(temp);
                                }
                            }
                        }
                    }

                    if (!overviewexists)
                    {
                        Overview.Add(ov);
                        if(DatabaseItemMode == DatabaseItemOptions.Complete)
                        {
                            _items.Add(_getDBItem(ov.ID));
                        }
                    }
                }


            }
        }
        public void RefreshDatabaseItem(Guid id) => PerformThreadSafeAction(()=>RefreshDatabaseItemImpl(id));

        /// <summary>
        /// Fetches one item and replaces the overview entry of the same version or exactly one version older. For
        /// example, if the list holds v3 and the database returns v4, v4 replaces v3 in place and
        /// keeps its other location bits.
        /// </summary>
        private void RefreshDatabaseItemImpl(Guid id)
        {
            TItemData item = default(TItemData);
            // With the database not reachable, item stays default and the method does nothing.
            if (_dbIsRunning())
            {
                item = _getDBItem(id);
            }

            if (item != null)
            {
                TOverview ov = _createoverviewfromitem(item);
                ov.Location = ItemLocation.Database;

                bool exists = false;
                int index = 0;
                TOverview old = default(TOverview);

                while (!exists && index < Overview.Count)
                {
                    var _ov = Overview[index++];
                    // The first entry in list order that satisfies either version condition is
                    // taken.
                    exists = _ov.ID == ov.ID && (_ov.Version == ov.Version || _ov.Version + 1 == ov.Version);

                    if (exists)
                    {
                        old = _ov;
                    }
                }

                if (old != null)
                {
                    RemoveItemModel(old);

                    // Keeps the replaced entry's other bits; an old Program|Project entry becomes
                    // Database|Program|Project.
                    ov.Location |= old.Location;
                    Overview[index-1] = ov;

                    exists = false;
                    index = 0;

                    while (!exists && index < _items.Count)
                    {
                        var itm = _items[index++];
                        // The search uses the replaced entry, so the cached data belonging to it
                        // is what gets overwritten.
                        exists = _isCorrespondingItem(old, itm);

                        if (exists)
                        {
                            _items[--index] = item;
                        }
                    }

                    // Outside Complete mode, data is cached only if the entry already had cached
                    // data.
                    if (!exists && DatabaseItemMode == DatabaseItemOptions.Complete)
                    {
                        _items.Add(item);
                    }
                }
                else
                {
                    Overview.Add(ov);
                    if (DatabaseItemMode == DatabaseItemOptions.Complete)
                    {
                        _items.Add(item);
                    }
                }

                // A non-default DatabaseStatus takes the Database bit off the new entry. If no
                // location remains, the entry and its cached data are dropped.
                if (ov.DatabaseStatus != default(DatabaseStatus))
                {
                    ov.Location = ov.Location & ~ItemLocation.Database;
                    if (ov.Location == ItemLocation.Unused)
                    {
                        exists = false;
                        index = 0;
                        while (!exists && index < _items.Count)
                        {
                            var itm = _items[index++];
                            exists = _isCorrespondingItem(ov, itm);

                            if (exists)
                            {
                                _items.RemoveAt(--index);
                            }
                        }

                        Overview.Remove(ov);
                    }
                }


                // The fresh data is pushed to the program and project stores for the bits the
                // entry still has, including after a status-driven removal of the Database bit.
                if ((ov.Location & ItemLocation.Program) == ItemLocation.Program && _saveItemInProgram != null)
                {
                    _saveItemInProgram(item);
                }
                if ((ov.Location & ItemLocation.Project) == ItemLocation.Project && _saveItemInProject != null)
                {
                    _saveItemInProject(item);
                }
            }
        }
        public void RefreshAllProgramItems(IEnumerable<TItemData> newlist)
        {
            // Logged outside the lock, so the call is recorded even while another thread holds the
            // lock.
            LogDebug();
            PerformThreadSafeAction(() => RefreshAllItemsImpl(ItemLocation.Program, newlist));
        }
        public void RefreshAllProjectItems(IEnumerable<TItemData> newlist)
        {
            LogDebug();
            PerformThreadSafeAction(()=>RefreshAllItemsImpl(ItemLocation.Project, newlist));
        }

        /// <summary>
        /// Removing before adding means entries missing from newlist lose this location, while
        /// listed ones regain it. An entry that was project-only is rebuilt as a new entry with the
        /// new data, and its buffered model is discarded.
        /// </summary>
        private void RefreshAllItemsImpl(ItemLocation itemLocation, IEnumerable<TItemData> newlist)
        {
            RemoveOldItems(itemLocation);
            AddNewItemsImpl(itemLocation, newlist);
        }
        /// <summary>
        /// Removes the first buffered model whose SavedState item matches ov. RequestItemModel
        /// matches on CurrentState data instead, so the two can differ while a model has
        /// uncommitted edits.
        /// </summary>
        private void RemoveItemModel(TOverview ov)
        {
            int index = 0;
            bool itemfound = false;
            while (!itemfound && index < _bufferedmodels.Count)
            {
                var itm = _bufferedmodels[index++];

                itemfound = _isCorrespondingItem(ov, itm.SavedState.Item );

                if (itemfound)
                {
                    _bufferedmodels.RemoveAt(--index);
                }
            }
        }

        /// <summary>
        /// Acts only on entries flagged Edited, which BufferedItemModel_PropertyChanged sets. It
        /// commits, syncs the entry, swaps the committed data into _items, and removes the entry if
        /// it is now Unused. Then, for each location, it saves if the location is present and
        /// deletes if the location was present before. For example, old Database|Project and new
        /// Project means a project save and a database delete.
        /// </summary>
        public void SaveItem(TOverview ovitm)
        {
            if (ovitm.Edited == true)
            {
                ItemModel itmmodel = RequestItemModel(ovitm);

                if (itmmodel.CanCommit)
                {
                    // Captured before Commit, because Commit replaces SavedState and the old
                    // location is needed to decide deletions.
                    ItemModel.DataProvider oldstate = itmmodel.SavedState;
                    ItemLocation oldlocation = oldstate.Location;

                    ItemModel.StateProvider newstate = itmmodel.CurrentState;

                    // Commit stores a clone of the current data, so _items receives a copy that
                    // later edits do not alter.
                    itmmodel.Commit();

                    ovitm.Location = newstate.Location;
                    ovitm.State = ItemState.Existing;
                    ovitm.Edited = false;
                    ovitm.DataEdited = false;

                    ovitm.SyncWithItem(newstate.Item.Data);

                    bool refound = false;
                    int index = 0;
                    lock (_itemslock)
                    {
                        TItemData itm;
                        while (!refound &&  index < _items.Count)
                        {
                            itm = _items[index++];
                            refound = _isCorrespondingItem(ovitm, itm);
                            if (refound)
                            {
                                _items[--index] = itmmodel.SavedState.Item;
                            }
                        }

                        if(refound && ovitm.Location == ItemLocation.Unused)
                        {
                            // After the --index in the loop, index points at the replaced slot.
                            _items.RemoveAt(index);
                        }
                    }

                    if (ovitm.Location == ItemLocation.Unused)
                    {
                        Overview.Remove(ovitm);
                    }

                    if(!refound)
                    {
                        // Thrown after the entry is updated and before any store delegate runs.
                        // SaveItem is not wrapped, so the caller receives it.
                        throw new Exception("The old item couldn't be found in the list");
                    }

                    if(ovitm.ContainsLocation(ItemLocation.Project))
                    {
                        _saveItemInProject?.Invoke(itmmodel.SavedState.Item);
                    }
                    else if((oldlocation & ItemLocation.Project) == ItemLocation.Project)
                    {
                        _deleteItemInProject?.Invoke(itmmodel.SavedState.Item);
                    }

                    if(ovitm.ContainsLocation(ItemLocation.Program))
                    {
                        _saveItemInProgram?.Invoke(itmmodel.SavedState.Item);
                    }
                    else if((oldlocation & ItemLocation.Program) == ItemLocation.Program)
                    {
                        _deleteItemInProgram?.Invoke(itmmodel.SavedState.Item);
                    }

                    // A database save needs a non-null delegate and a reachable database. The
                    // delete branch checks only that the database is reachable.
                    if (ovitm.ContainsLocation(ItemLocation.Database) && _saveItemInDB != null && _dbIsRunning())
                    {
                        _saveItemInDB(itmmodel.SavedState.Item);
                    }
                    else if((oldlocation & ItemLocation.Database) == ItemLocation.Database && _dbIsRunning())
                    {
                        _deleteItemInDB(itmmodel.SavedState.Item);
                    }
                }

                // Cleared even when nothing could be committed, such as an edit that returned to
                // the saved state.
                ovitm.Edited = false;
                ovitm.DataEdited = false;
            }
        }
        public void DeleteItem(TOverview ovitm)
        {
            // Setting Location raises a change through CurrentState, which makes the model raise
            // CanCommit. The handler below then sets the entry's Edited flag and its Unused
            // location, so SaveItem proceeds and deletes from every former location.
            ItemModel ov = RequestItemModel(ovitm);
            ov.CurrentState.Location = ItemLocation.Unused;
            SaveItem(ovitm);
        }
        /// <summary>
        /// Returns the buffered model whose current data matches ov, or builds one from RequestItem
        /// using the entry's location and state, buffers it and subscribes to it. It returns null
        /// when no data is available. The scan of _bufferedmodels runs outside the lock.
        /// </summary>
        public ItemModel RequestItemModel(TOverview ov)
        {
            LogDebug();
            LogTrace("Getting an ItemModel for " + ov.Name.Default + Environment.NewLine 
                + "{" + ov.ID + "}.v" + ov.Version + Environment.NewLine
                + "In database: " + ((ov.Location & ItemLocation.Database) == ItemLocation.Database) + Environment.NewLine
                + "In program: " + ((ov.Location & ItemLocation.Program) == ItemLocation.Program) + Environment.NewLine
                + "In project: " + ((ov.Location & ItemLocation.Project) == ItemLocation.Project) + Environment.NewLine);

            int index = 0;
            while (index < _bufferedmodels.Count)
            {
                ItemModel itm = _bufferedmodels[index++];
                if (_isCorrespondingItem(ov, itm.CurrentState.Data.Item))
                {
                    return itm;
                }
            }

            TItemData item = RequestItem(ov);

            if (item != null)
            {
                ItemModel itm = new ItemModel(item, ov.Location, ov.State);

                _bufferedmodels.Add(itm);
                itm.PropertyChanged += BufferedItemModel_PropertyChanged;

                return itm;
            }
            return null;
        }

        /// <summary>
        /// On each CanCommit change, mirrors the model onto every matching entry. Edited reflects
        /// any difference, location and state included, while DataEdited compares only the item
        /// data against the saved item.
        /// </summary>
        private void BufferedItemModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (sender is ItemModel model)
            {
                switch (e.PropertyName)
                {
                    case nameof(ItemModel.CanCommit):
                        {
                            foreach (TOverview overview in Overview)
                            {
                                if (_isCorrespondingItem(overview, model.CurrentState.Data.Item))
                                {
                                    overview.Edited = model.CanCommit;
                                    overview.Location = model.CurrentState.Location;

                                    var i = model.CurrentState.Item;
                                    TItemData data = i.Data;
                                    overview.DataEdited = !data.Equals(model.SavedState.Item);
                                }
                            }
                            break;
                        }
                    default:
                        {
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Performs the given action, holding the thread lock. If an error occurs within the code block, the exception will be logged.
        /// </summary>
        /// <param name="actionImpl">The action that should be performed within the thread lock.</param>
        private void PerformThreadSafeAction(Action actionImpl)
        {
            bool threadlocked = false;
            try
            {
                // Enter waits until another thread holding the lock releases it.
                Monitor.Enter(_itemslock, ref threadlocked);
                actionImpl();
            }
            catch (Exception e)
            {
                // Logs the wrapper's own name first, then the full exception text.
                LogDebug();
                LogDebug(e.ToString());
            }
            finally
            {
                if (threadlocked)
                {
                    Monitor.Exit(_itemslock);
                }
            }
        }
        /// <summary>
        /// Performs the given function, holding the thread lock. If an error occurs within the code block, the exception will be logged.
        /// </summary>
        /// <param name="functionImpl">The function that should be performed within the thread lock.</param>
        private TResult PerformThreadSafeFunction<TResult>(Func<TResult> functionImpl)
        {
            bool threadlocked = false;
            try
            {
                Monitor.Enter(_itemslock, ref threadlocked);
                return functionImpl();
            }
            catch (Exception e)
            {
                LogDebug();
                LogDebug(e.ToString());
                // Reached only on failure, so callers get default (null for a class type) instead
                // of an exception.
                return default(TResult);
            }
            finally
            {
                if (threadlocked)
                {
                    Monitor.Exit(_itemslock);
                }
            }
        }

        #endregion ManagementAndCrawl
        #region ItemModel

        /// <summary>
        /// A database item model collection.
        /// </summary>
        public class ItemModel : Notifier
        {
            /// <summary>
            /// Snapshots CurrentState for undo and redo; it is created after CurrentState, which it
            /// depends on.
            /// </summary>
            private UndoRedoEngine<DataProvider> _undoredo;
            private DataProvider _ss;
            /// <summary>
            /// Stays false during construction, so setting up the model records no edit entries.
            /// </summary>
            private bool _undoredosavestateactive = false;

            /// <summary>
            /// The buffered state to track editing data.
            /// </summary>
            public DataProvider SavedState
            {
                get { return _ss; }
                set
                {
                    _ss = value;
                    OnPropertyChanged(nameof(SavedState));
                }
            }

            /// <summary>
            /// The current state to track editing data.
            /// </summary>
            public StateProvider CurrentState
            {
                get;
                private set;
            }

            /// <summary>
            /// Generates a new instance of the <see cref="ItemModel"/> class.
            /// </summary>
            public ItemModel(TItemData originalitem, ItemLocation loc, ItemState state)
            {
                // SavedState holds the given item itself, while CurrentState gets a clone, so
                // edits never touch the saved data until Commit.
                SavedState = new DataProvider() { Item = originalitem, Location = loc, State = state };
                CurrentState = new StateProvider()
                {
                    Data = (DataProvider)SavedState.Clone(),
                };

                _undoredo = new UndoRedoEngine<DataProvider>(CurrentState);
                // Re-raises CanUndo and CanRedo changes, because those properties forward to the
                // engine and would otherwise not notify.
                _undoredo.PropertyChanged += (s, e) => 
                {
                    switch (e.PropertyName)
                    {
                        case nameof(UndoRedoEngine<DataProvider>.CanUndo):
                        case nameof(UndoRedoEngine<DataProvider>.CanRedo):
                            {
                                OnPropertyChanged(e.PropertyName);
                                break;
                            }
                        default:
                            {
                                break;
                            }
                    }
                };
                CurrentState.PropertyChanged += CurrentState_PropertyChanged;
                // The "Loaded" snapshot is the base state that undo returns to; recording of edits
                // is enabled only after it exists.
                _undoredo.SaveState("Loaded", new object[0], false);
                _undoredosavestateactive = true;
            }

            /// <summary>
            /// Gets a value representing if the current data can be committed.
            /// </summary>
            public bool CanCommit => SavedState == null || !CurrentState.Data.Equals(SavedState);

            #region Undo/Redo

            public bool CanUndo => _undoredo.CanUndo;

            public bool CanRedo => _undoredo.CanRedo;

            /// <summary>
            /// Records an undo step for each change, except while the engine is executing an undo
            /// or redo, which would otherwise record its own replay. CanCommit is raised for every
            /// change, which drives the library's Edited flags.
            /// </summary>
            private void CurrentState_PropertyChanged(object sender, PropertyChangedEventArgs e)
            {
                if (_undoredosavestateactive == true)
                {
                    if (_undoredo.Executing == false)
                    {
                        // Exact type test: a subclass of the tracking arguments falls to the plain
                        // branch and records only the property name.
                        if (e.GetType() == typeof(PropertyChangedEventArgsWithTracking))
                        {
                            _undoredo.SaveState("EditInformation", CreateUndoArgumentsFromTrace(e as PropertyChangedEventArgsWithTracking), true);
                        }
                        else
                        {
                            _undoredo.SaveState("EditInformation", new object[] { e.PropertyName }, true);
                        }
                    }
                }

                OnPropertyChanged(nameof(CanCommit));
            }

            internal void Commit()
            {
                if (CanCommit == true)
                {
                    // Cloned so that edits made after the commit do not alter the saved state.
                    SavedState = (DataProvider)CurrentState.Data.Clone();
                    OnPropertyChanged(nameof(CanCommit));
                }
            }

            /// <summary>
            /// Undos the previous command.
            /// </summary>
            public void Undo()
            {
                // Checked first, so calling Undo with nothing to undo does nothing.
                if (_undoredo.CanUndo)
                {
                    _undoredo.ExecuteUndo();
                }
            }
            /// <summary>
            /// Redos the previous command.
            /// </summary>
            public void Redo()
            {
                if (_undoredo.CanRedo)
                {
                    _undoredo.ExecuteRedo();
                }
            }

            #endregion //Undo/Redo
            #region Dependent Classes

            /// <summary>
            /// One snapshot of an item with its location and state. It is compared to decide
            /// CanCommit and cloned for commits.
            /// </summary>
            public class DataProvider : ICloneable, IEquatable<DataProvider>
            {
                public TItemData Item { get; set; }

                public ItemLocation Location { get; set; }

                public ItemState State { get; set; }

                public object Clone()
                {
                    DataProvider cp = new DataProvider();
                    // How deep the copy goes depends on TItemData's Clone.
                    cp.Item = (TItemData)Item.Clone();
                    cp.Location = Location;
                    cp.State = State;
                    return cp;
                }

                /// <summary>
                /// Differing location or state alone makes the snapshots unequal, which is how
                /// DeleteItem's Unused location becomes committable.
                /// </summary>
                public bool Equals(DataProvider other)
                {
                    if (Location != other.Location)
                    {
                        return false;
                    }
                    if (State != other.State)
                    {
                        return false;
                    }
                    return Item.Equals(other.Item);
                }
            }

            /// <summary>
            /// Exposes the wrapped snapshot's Location and State with change notification. The
            /// setters write into the underlying data, so the change is visible both to
            /// CurrentState.Data and to ItemModel's handler.
            /// </summary>
            public class StateProvider : NotifyObject<DataProvider>
            {
                public TItem Item { get; private set; }

                public ItemLocation Location
                {
                    get { return _data.Location; }
                    set 
                    { _data.Location = value; OnPropertyChanged(nameof(Location)); }
                }
                public ItemState State
                {
                    get { return _data.State; }
                    set
                    { _data.State = value; OnPropertyChanged(nameof(State)); }
                }
            }

            #endregion //Dependent Classes
        }
        #endregion //ItemModel
    }

    #endregion // DatabaseLibrary
}
