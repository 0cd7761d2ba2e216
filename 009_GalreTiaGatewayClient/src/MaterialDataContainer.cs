/*
 * Gathers material items from a database, a program and a project into one observable list, merges
 * copies that share an ID or look alike, records what cannot be merged as conflicts, and writes
 * edits back to each store. Load queues three loaders on the request queue, and each incoming item
 * goes through TryAddOrMergeItem: first a merge by ID, chosen by which side has a version history,
 * then a duplicate search by content hashes, and otherwise a plain add. Each Item holds an
 * overview, a cache of fetched versions and an EditModel that is built on first use. The EditModel
 * keeps the edited state, the last committed snapshot and an undo history, and copies changes to
 * and from the overview. SaveItem and SaveItems sort items by location into database saves,
 * database deletes and local saves, then commit the ones that raised no errors. While
 * ExternalDatabaseUpdates holds any ID, database writes are refused until those updates are
 * accepted or the database is reloaded.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using GalreTia.Gateway.Client.Data;
using GalreTia.Gateway.Client.Services;
using GalreTia.MVVM;
using GalreTia.GARNONIX.General;


namespace GalreTia.Gateway.Client
{
    /// <summary>
    /// Owns Items and UnresolvedConflicts. Loads, queued updates and conflict resolution run
    /// through _requestqueue, while the save, delete and reset methods change the list directly on
    /// the caller's thread.
    /// </summary>
    public class MaterialDataContainer : Notifier, IDataContainer
    {
        #region EditModel support classes

        /// <summary>
        /// Immutable pair of a version number and that version's data. Item.BackgroundData uses it
        /// as its cache entry type.
        /// </summary>
        public class DataVersion
        {
            public int Version { get; private set; }
            public Data.MaterialItem Data { get; private set; }

            public DataVersion(int v, Data.MaterialItem dt)
            {
                Version = v;
                Data = dt;
            }
        }

        /// <summary>
        /// Editing state for one list item. CurrentState is the live data that views edit,
        /// SavedState is the snapshot from the last commit, and the undo engine records each change
        /// to CurrentState. Two handlers copy changes between CurrentState and the overview, and
        /// each one detaches the other while it writes so that the change does not bounce back.
        /// </summary>
        public class EditModel : Notifier
        {
            MaterialOverviewItem _overview = null;
            UndoRedoEngine _undoredo;
            /// <summary>
            /// Stays null until the first Commit unless the item was Existing when the model was
            /// built. A null value makes CanCommit true.
            /// </summary>
            DataProvider _ss = null;
            /// <summary>
            /// Reused for every older version that is shown, so only one read-only snapshot is
            /// alive at a time.
            /// </summary>
            StateProvider _oldversioncontainer;
            int _selversion;
            /// <summary>
            /// Supplied by the owning Item as its GetBackgroundData, which reads from the version
            /// cache and falls back to the provider.
            /// </summary>
            Func<int, Data.MaterialItem> _getversion;
            /// <summary>
            /// When false, changes to CurrentState leave no undo entry. It stays false until the
            /// "Loaded" baseline is saved, and ReplaceCurrentData turns it off briefly when only
            /// non-content fields change.
            /// </summary>
            bool _undoredoactive;

            public DataProvider SavedState
            {
                get { return _ss; }
                set
                {
                    _ss = value;
                    OnPropertyChanged("SavedState");
                }
            }
            public StateProvider CurrentState { get; private set; }
            /// <summary>
            /// The getter has a side effect: it sets IsEnabled. With one version, or with the
            /// latest one selected, it returns the live CurrentState. Otherwise it loads the
            /// selected version into the shared read-only container with Database as its location.
            /// Example: versions {1,2,3} with 2 selected gives IsEnabled false and a container
            /// holding version 2's data.
            /// </summary>
            public StateProvider SelectedVersionState
            {
                get
                {
                    if (!HasVersions || _selversion == AvailableVersions.Last())
                    {
                        IsEnabled = true;
                        return CurrentState;
                    }
                    IsEnabled = false;
                    Data.MaterialItem dt = _getversion(_selversion);
                    DataProvider dp = new DataProvider() { Item = dt, Location = ItemLocation.Database };
                    _oldversioncontainer.Data = dp;
                    return _oldversioncontainer;
                }
            }

            public ObservableCollection<int> AvailableVersions { get; private set; }
            /// <summary>
            /// A new item's list holds only the placeholder 0, so it has no versions to choose
            /// from.
            /// </summary>
            public bool HasVersions { get { return AvailableVersions.Count > 1; } }

            /// <summary>
            /// Views that bind to SelectedVersionState or IsEnabled re-read them when the selection
            /// changes, because the setter raises all three names.
            /// </summary>
            public int SelectedVersion
            {
                get { return _selversion; }
                set
                {
                    _selversion = value;
                    OnPropertyChanged("SelectedVersion");
                    OnPropertyChanged("IsEnabled");
                    OnPropertyChanged("SelectedVersionState");
                }
            }
            /// <summary>
            /// True when a new item has been given a location, when the item is marked deleted,
            /// when nothing has been committed yet, or when the location or the data differs from
            /// the snapshot. The data check compares CurrentState.Data with SavedState through
            /// DataProvider.Equals, which compares both item and location. Example: an existing,
            /// unedited item gives false on every clause.
            /// </summary>
            public bool CanCommit
            {
                get
                {
                    return 
                        ((_overview.State == ItemState.New && CurrentState.Location != ItemLocation.Unused) || _overview.State == ItemState.Deleted)
                        || (SavedState == null || !CurrentState.Location.Equals(SavedState.Location) || !CurrentState.Data.Equals(SavedState));
                }
            }
            public bool CanUndo { get { return _undoredo.CanUndo; } }
            public bool CanRedo { get { return _undoredo.CanRedo; } }
            /// <summary>
            /// A manual switch. IsEnabled is true only when this flag is set and the latest version
            /// is selected.
            /// </summary>
            private bool _en = true;
            public bool IsEnabled
            {
                get
                {
                    bool res = HasVersions ? _selversion == AvailableVersions.Last() : true;
                    return _en ? res : false;
                }
                set { _en = value; OnPropertyChanged("IsEnabled"); }
            }

            public ObservableCollection<Error> Errors { get; private set; }

            /// <summary>
            /// The order of steps matters. The version list, the current data and the saved
            /// snapshot come first, then the undo engine and the handlers. The "Loaded" baseline is
            /// saved while recording is still off, and only then does recording start. Selecting
            /// the latest version last enables editing, and the overview's Edited flag is synced at
            /// the very end.
            /// </summary>
            public EditModel(MaterialOverviewItem overview, Func<int, Data.MaterialItem> getversion)
            {
                Errors = new ObservableCollection<Error>();

                _getversion = getversion;
                _overview = overview;
                _overview.PropertyChanged += Overview_PropertyChanged;
                _undoredoactive = false;
                _getversion = getversion;
                AvailableVersions = new ObservableCollection<int>();
                // Any change to the version list can change the selection, IsEnabled and
                // HasVersions, so all three are raised again.
                AvailableVersions.CollectionChanged += delegate (object s, NotifyCollectionChangedEventArgs e)
                {
                    OnPropertyChanged("SelectedVersion");
                    OnPropertyChanged(nameof(IsEnabled));
                    OnPropertyChanged(nameof(HasVersions));
                };
                // Version 0 means the item was never saved and gets the placeholder list [0]. Any
                // other value lists every version from 1 upwards; for example, 3 gives [1,2,3].
                int v = overview.Version;
                if (v == 0)
                    AvailableVersions.Add(0);
                else
                {
                    for (int i = 1; i <= v; i++)
                        AvailableVersions.Add(i);
                }
                _oldversioncontainer = new StateProvider();
                Data.MaterialItem dt = getversion(v);
                CurrentState = new StateProvider()
                {
                    Data = new DataProvider()
                    {
                        Item = dt,
                        Location = _overview.Location
                    }
                };
                // A new item gets no snapshot, so it stays committable until its first Commit.
                if(overview.State == ItemState.Existing)
                {
                    SavedState = (DataProvider)CurrentState.Data.Clone();
                }
                _undoredo = new UndoRedoEngine(CurrentState);
                // Only CanUndo and CanRedo are passed through to this model's listeners; other
                // engine properties are ignored.
                _undoredo.PropertyChanged += delegate (object s, PropertyChangedEventArgs e)
                {
                    switch (e.PropertyName)
                    {
                        case nameof(CanUndo):
                        case nameof(CanRedo):
                            OnPropertyChanged(e.PropertyName);
                            break;
                        default:
                            return;
                    }
                };
                CurrentState.PropertyChanged += CurrentState_PropertyChanged;

                // The baseline is saved before _undoredoactive is set, so the first undo returns
                // to the loaded data and not to an empty state.
                _undoredo.SaveState("Loaded", new object[0], false);
                _undoredoactive = true;
                SelectedVersion = AvailableVersions.Last();
                _overview.Edited = CanCommit;
            }

            /// <summary>
            /// Builds undo arguments from the chain of change notices, walking it from its last
            /// entry to its first. Each sender adds its type name, then the value of a public
            /// instance property named ID (matched without case) if it has one, then the changed
            /// property's name. Example: two senders, only one with an ID, give 5 arguments.
            /// </summary>
            private static object[] CreateUndoArgumentsFromTrace(PropertyChangedEventArgsWithTracking e)
            {
                var origin = e.Origin;
                List<object> args = new List<object>();
                for (int i = 0; i < origin.Count; i++)
                {
                    var p = origin[origin.Count - 1 - i];
                    Type t = p.Sender.GetType();
                    args.Add(t.ToString());
                    var idi = t.GetProperty("ID", System.Reflection.BindingFlags.IgnoreCase | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
                    if(idi != null)
                        args.Add(idi.GetValue(p.Sender, null));
                    args.Add(p.PropertyName);
                }
                return args.ToArray();
            }

            /// <summary>
            /// Does nothing when there is nothing to commit. Otherwise it snapshots a clone of the
            /// current data and location, and clears the overview's Edited flag.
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
            /// Acts only when the data or the location differs. When the content is equal and the
            /// location is unchanged, the swap is done with recording off, so a change limited to
            /// version or save metadata adds no undo step. Every stored undo and redo snapshot then
            /// gets the new version and save time. The new version is added to the list and
            /// selected.
            /// </summary>
            public void ReplaceCurrentData(Data.MaterialItem data, ItemLocation loc)
            {
                if (!data.Equals(CurrentState.Data.Item) || !loc.Equals(CurrentState.Location))
                {
                    // Read before the swap so that the placeholder 0 can be told apart from a real
                    // version.
                    int v = CurrentState.Item.Data.Version;
                    if (data.HasEqualContent(CurrentState.Data.Item) && loc == CurrentState.Data.Location)
                    {
                        bool c = _undoredoactive;
                        _undoredoactive = false;
                        CurrentState.Data = new DataProvider()
                        {
                            Item = (Data.MaterialItem)data.Clone(),
                            Location = loc
                        };
                        _undoredoactive = c;
                    }
                    else
                    {
                        CurrentState.Data = new DataProvider()
                        {
                            Item = (Data.MaterialItem)data.Clone(),
                            Location = loc
                        };
                    }
                    _undoredo.UpdateVersionInformation(data.Version, data.LastSaved);
                    // The placeholder 0 is dropped when the first real version arrives. Example:
                    // [0] becomes [1] after a first database save returns version 1.
                    if (v == 0)
                    {
                        AvailableVersions.Remove(v);
                    }
                    AvailableVersions.Add(data.Version);
                    SelectedVersion = data.Version;
                    OnPropertyChanged(nameof(CanUndo));
                    OnPropertyChanged(nameof(CanRedo));
                }
            }

            /// <summary>
            /// Undo and Redo move one step each and are ignored when the engine has nothing to
            /// move.
            /// </summary>
            public void Undo()
            {
                if (_undoredo.CanUndo)
                    _undoredo.ExecuteUndo(1);
            }
            public void Redo()
            {
                if(_undoredo.CanRedo)
                    _undoredo.ExecuteRedo(1);
            }

            /// <summary>
            /// Walks backwards so that RemoveAt never shifts an entry that has not been checked
            /// yet.
            /// </summary>
            public void ClearErrors(ErrorGroup grp)
            {
                int i = Errors.Count;
                while(--i >= 0)
                {
                    if(Errors[i].Group == grp)
                    {
                        Errors.RemoveAt(i);
                    }
                }
            }
            /// <summary>
            /// Skips recording while recording is off or while the engine is itself replaying an
            /// undo or redo, so a replay never creates new entries. Tracked notices give detailed
            /// arguments; plain ones record only the property name. The name, location and Edited
            /// state are then pushed to the overview.
            /// </summary>
            private void CurrentState_PropertyChanged(object sender, PropertyChangedEventArgs e)
            {
                if (_undoredoactive && !_undoredo.Executing)
                {
                    string undostr = "EditInformation";
                    if (e.GetType() == typeof(PropertyChangedEventArgsWithTracking))
                        _undoredo.SaveState(undostr, CreateUndoArgumentsFromTrace(e as PropertyChangedEventArgsWithTracking), true);
                    else
                        _undoredo.SaveState(undostr, new object[] { e.PropertyName }, true);
                }
                OnPropertyChanged("CanCommit");

                // Detached so that the writes below do not run Overview_PropertyChanged and copy
                // the values straight back into CurrentState.
                _overview.PropertyChanged -= Overview_PropertyChanged;
                _overview.Update(CurrentState.Item);
                _overview.Name.Data = CurrentState.Item.Data.Name;
                _overview.Location = CurrentState.Location;
                _overview.Edited = CanCommit;
                _overview.PropertyChanged += Overview_PropertyChanged;
            }

            /// <summary>
            /// The reverse direction: a name or location set on the overview is copied into
            /// CurrentState. The CurrentState handler is detached meanwhile, so this leaves no undo
            /// entry and causes no echo. Edited is written with this handler detached, so any
            /// notice from that write does not re-enter here.
            /// </summary>
            void Overview_PropertyChanged(object sender, PropertyChangedEventArgs e)
            {
                CurrentState.PropertyChanged -= CurrentState_PropertyChanged;
                CurrentState.Item.Definition.Name.Data = _overview.Name.Data;
                CurrentState.Location = _overview.Location;
                CurrentState.PropertyChanged += CurrentState_PropertyChanged;

                _overview.PropertyChanged -= Overview_PropertyChanged;
                _overview.Edited = CanCommit;
                _overview.PropertyChanged += Overview_PropertyChanged;

                OnPropertyChanged("CanCommit");
            }

            /// <summary>
            /// Pairs one item's data with its location. Clone deep-clones the item through its own
            /// Clone and copies the location. Equals compares both parts, and CanCommit relies on
            /// that.
            /// </summary>
            public class DataProvider : ICloneable, IEquatable<DataProvider>
            {
                public Data.MaterialItem Item { get; set; }
                public ItemLocation Location { get; set; }

                public object Clone()
                {
                    return new DataProvider()
                    {
                        Item = (Data.MaterialItem)Item.Clone(),
                        Location = Location
                    };
                }

                public bool Equals(DataProvider other)
                {
                    return 
                        Item.Equals(other.Item) &&
                        Location.Equals(other.Location);
                }
            }
            /// <summary>
            /// A notifying wrapper around a DataProvider. Setting Location writes into the wrapped
            /// provider and raises "Location", which the EditModel's handler records as an edit.
            /// </summary>
            public class StateProvider : NotifyObject<DataProvider>
            {
                public MaterialItem Item { get; private set; }

                public ItemLocation Location
                {
                    get { return _data.Location; }
                    set { _data.Location = value; OnPropertyChanged("Location"); }
                }
            }

            /// <summary>
            /// Adds a way to restamp snapshots in place. UpdateVersionInformation writes one
            /// version and save time into every stored snapshot on both stacks, so an undo after a
            /// save does not bring back an outdated version number.
            /// </summary>
            internal class MementoManager : GalreTia.MVVM.MementoManager<DataProvider>
            {
                public void UpdateVersionInformation(int v, DateTime dt)
                {
                    foreach(var item in _undoStack)
                    {
                        item.State.Item.Version = v;
                        item.State.Item.LastSaved = dt;
                    }
                    foreach (var item in _redoStack)
                    {
                        item.State.Item.Version = v;
                        item.State.Item.LastSaved = dt;
                    }
                }
            }
            /// <summary>
            /// Wires the engine to the MementoManager above, passes on its CanUndo and CanRedo
            /// changes, and watches the given StateProvider.
            /// </summary>
            internal class UndoRedoEngine : UndoRedoEngine<DataProvider>
            {
                public UndoRedoEngine(StateProvider stateprovider)
                {
                    _mm = new MementoManager();
                    _mm.PropertyChanged += delegate (object s, PropertyChangedEventArgs e)
                    {
                        switch (e.PropertyName)
                        {
                            case "CanUndo":
                                this.OnPropertyChanged(nameof(CanUndo));
                                break;
                            case "CanRedo":
                                this.OnPropertyChanged(nameof(CanRedo));
                                break;
                        }
                    };
                    _provider = stateprovider;
                }

                public void UpdateVersionInformation (int v, DateTime dt)
                {
                    (_mm as MementoManager).UpdateVersionInformation(v, dt);
                }
            }
        }

        /// <summary>
        /// An incoming item that could not be merged automatically, together with the list items it
        /// may correspond to. Each conflict gets its own new Guid. SelectedCandidateIndex chooses
        /// which candidate ResolveConflict uses and starts at 0.
        /// </summary>
        public class ContainerConflict : Notifier
        {
            int _selcandidateIndex;
            public Guid ID { get; private set; }
            public ConflictType Description { get; private set; }
            public MaterialOverviewItem ProposedItem { get; private set; }
            public Data.MaterialItem ProposedItemData { get; private set; }
            public List<Candidate> Candidates { get; private set; }
            public int SelectedCandidateIndex
            {
                get { return _selcandidateIndex; }
                set { _selcandidateIndex = value; OnPropertyChanged("SelectedCandidateIndex"); }
            }

            public ContainerConflict(ConflictType d, MaterialOverviewItem pi, Data.MaterialItem pid, List<Candidate> cand)
            {
                ID = Guid.NewGuid();
                Description = d;
                ProposedItem = pi;
                ProposedItemData = pid;
                Candidates = cand;
            }

            /// <summary>
            /// One possible match for a conflicting item. SharesContent means the full content hash
            /// matched as well as the critical one.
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
                /// A candidate that shares content beats one that does not, and a tie is broken by
                /// the higher version. Examples: (shares, v2) beats (not, v5); (not, v5) beats
                /// (not, v3); two equal candidates are not better than each other.
                /// </summary>
                internal bool IsBetterThan(Candidate c)
                {
                    if (SharesContent == c.SharesContent)
                        return Version > c.Version;
                    else
                        return SharesContent;
                }
            }
        }

        /// <summary>
        /// One list entry: the overview shown in lists, a cache of versions fetched so far, and an
        /// EditModel built on first access.
        /// </summary>
        public class Item : Notifier
        {
            MaterialOverviewItem _ov = null;
            EditModel _v = null;
            IDataProvider<MaterialOverviewItem, Data.MaterialItem> _prov;
            /// <summary>
            /// Held only inside GetBackgroundData, around its search of the cache and the add that
            /// may follow.
            /// </summary>
            private object _backgrounddatalock = new object();

            public MaterialOverviewItem Overview
            {
                get { return _ov; }
                private set { _ov = value; OnPropertyChanged("Overview"); }
            }
            public ObservableCollection<DataVersion> BackgroundData { get; private set; }
            /// <summary>
            /// First access builds the EditModel, which reads the current version and may call the
            /// provider. Code that only inspects an item checks HasModel so that it does not
            /// trigger this.
            /// </summary>
            public EditModel Model
            {
                get
                {
                    if (_v == null)
                    {
                        _v = new EditModel(_ov, GetBackgroundData);
                    }
                    return _v;
                }
            }

            public bool HasModel { get { return _v != null; } }

            public Item(MaterialOverviewItem overview, IDataProvider<MaterialOverviewItem, Data.MaterialItem> prov)
            {
                BackgroundData = new ObservableCollection<DataVersion>();
                Overview = overview;
                _prov = prov;
            }

            /// <summary>
            /// Searches the cache linearly for the version. On a miss it asks the provider for this
            /// overview's ID and that version, and caches the result only when it is not null. A
            /// null result is returned as is and fetched again on the next call.
            /// </summary>
            public Data.MaterialItem GetBackgroundData(int version)
            {
                lock (_backgrounddatalock)
                {
                    int i = 0;
                    Data.MaterialItem result = null;
                    DataVersion dv;
                    while (i < BackgroundData.Count && result == null)
                    {
                        dv = BackgroundData[i++];
                        if (dv.Version == version)
                            result = dv.Data;
                    }
                    if (result == null)
                    {
                        result = _prov.GetDatabaseItemData(_ov.ID, version);
                        if (result != null)
                            BackgroundData.Add(new DataVersion(version, result));
                    }
                    return result;
                }
            }

            /// <summary>
            /// The next Model access builds a fresh EditModel from the overview and the cache, so
            /// undo history and saved snapshot are lost.
            /// </summary>
            public void ResetModel()
            {
                _v = null;
            }
        }

        /// <summary>
        /// Raised when a conflict is resolved onto an existing item. It tells listeners which
        /// proposed overview is now represented by which list Item.
        /// </summary>
        public class ItemReplaceEventArgs : EventArgs
        {
            public Item TargeMaterialOverviewItem { get; private set; }
            public MaterialOverviewItem OrginalItem { get; private set; }

            public ItemReplaceEventArgs(MaterialOverviewItem orig, Item by)
            {
                TargeMaterialOverviewItem = by;
                OrginalItem = orig;
            }
        }
        #endregion

        private RequestQueue _requestqueue;
        private IDataProvider<MaterialOverviewItem, Data.MaterialItem> _provider;
        private string _title;
        private bool _databaseLoaded;
        private bool _programLoaded;
        private bool _projectLoaded;
        private bool _updatesComplete;

        /// <summary>
        /// AddConflict takes this lock around its add to UnresolvedConflicts.
        /// </summary>
        private readonly object _conflictlock = new object();

        public string Title
        {
            get
            {
                return _title;
            }
            set
            {
                _title = value;
                OnPropertyChanged("Title");
            }
        }

        public ObservableCollection<Item> Items { get; private set; }
        /// <summary>
        /// IDs whose database version could not be applied to the list. While any are listed,
        /// SaveOnDatabase and DeleteOnDatabase refuse to write. LoadDatabaseItems and
        /// AcceptExternalUpdates empty the list.
        /// </summary>
        public ObservableCollection<Guid> ExternalDatabaseUpdates { get; private set; }
        /// <summary>
        /// With Complete, LoadDatabaseItems fetches full data for each new database item. Otherwise
        /// it adds overviews only, and data is fetched on demand through GetBackgroundData.
        /// </summary>
        public DataContainerItemOptions ItemMode { get; private set; }
        public ObservableCollection<ContainerConflict> UnresolvedConflicts { get; private set; }

        public bool DatabaseLoaded
        {
            get { return _databaseLoaded; }
            private set { _databaseLoaded = value; OnPropertyChanged(nameof(DatabaseLoaded)); }
        }
        public bool ProgramLoaded
        {
            get { return _programLoaded; }
            private set { _programLoaded = value; OnPropertyChanged(nameof(ProgramLoaded)); }
        }
        public bool ProjectLoaded
        {
            get { return _projectLoaded; }
            private set { _projectLoaded = value; OnPropertyChanged(nameof(ProjectLoaded)); }
        }
        public bool UpdatesComplete
        {
            get { return _updatesComplete; }
            private set { _updatesComplete = value; OnPropertyChanged(nameof(UpdatesComplete)); }
        }

        public MaterialDataContainer(IDataProvider<MaterialOverviewItem, Data.MaterialItem> provider, DataContainerItemOptions itemmode = DataContainerItemOptions.Complete)
        {
            _requestqueue = new RequestQueue();
            _provider = provider;
            Items = new ObservableCollection<Item>();
            ItemMode = itemmode;
            UnresolvedConflicts = new ObservableCollection<ContainerConflict>();
            ExternalDatabaseUpdates = new ObservableCollection<Guid>();
        }

        private void AddConflict(ConflictType descr, MaterialOverviewItem itm, Data.MaterialItem dt, List<ContainerConflict.Candidate> cand)
        {
            lock (_conflictlock)
            {
                UnresolvedConflicts.Add(new ContainerConflict(descr, itm, dt, cand));
            }
        }

        /// <summary>
        /// ItemLocation is combined as bit flags; this checks that every bit of testlocation is set
        /// in reflocation. Example: Program|Database tested for Database gives true, and Program
        /// alone gives false.
        /// </summary>
        private bool ContainsLocation(ItemLocation reflocation, ItemLocation testlocation)
        {
            return (reflocation & testlocation) == testlocation;
        }
        
        private object loadedLock = new object();
        /// <summary>
        /// Reloads the database side in three phases. First, items that are only in the database
        /// are dropped and the Database flag is stripped from the rest. Second, the database list
        /// is matched against the kept items by ID, version and data. Third, the stored conflicts
        /// are replayed now that the database items are present. Clear must reset DatabaseLoaded
        /// before this runs again.
        /// </summary>
        private void LoadDatabaseItems()
        {
            lock(loadedLock)
            {
                if (DatabaseLoaded)
                    return;

                // Cleared because the reload itself decides again which IDs differ from the list.
                ExternalDatabaseUpdates.Clear();
                bool cont = Items.Count > 0;
                int i = 0;
                bool committed;
                // A while loop because RemoveAt shifts the list: i moves on only when the item is
                // kept.
                while (cont)
                {
                    if (ContainsLocation(Items[i].Overview.Location, ItemLocation.Program) || ContainsLocation(Items[i].Overview.Location, ItemLocation.Project))
                    {
                        // Items that had no pending changes are committed after the flag is
                        // stripped, so losing the Database bit does not show as an unsaved edit.
                        committed = Items[i].Model.CanCommit;
                        Items[i].Overview.Location &= ~ItemLocation.Database;
                        if (!committed)
                        {
                            Items[i].Model.Commit();
                        }
                        i++;
                    }
                    else
                        Items.RemoveAt(i);
                    cont = i < Items.Count;
                }

                // Only the items kept in the first phase are searched. Items appended below are
                // not compared again within this loop; for example, with 3 kept items a new 4th is
                // never tested against the rest of the database list.
                int olditmcount = Items.Count;
                List<MaterialOverviewItem> newitms = _provider.GetDatabaseItems();
                List<Guid> sideless = new List<Guid>();
                foreach (MaterialOverviewItem newitm in newitms)
                {
                    bool matchFound = false;
                    int foundIndex = -1;
                    // The loop stops at the first full match. foundIndex keeps the last item with
                    // the same ID even when version or data differed.
                    for (i = 0; i < olditmcount && !matchFound; i++)
                    {
                        if (Items[i].Overview.ID == newitm.ID)
                        {
                            foundIndex = i;
                            if (Items[i].Overview.Version == newitm.Version)
                            {
                                Data.MaterialItem dt = _provider.GetDatabaseItemData(newitm.ID, newitm.Version);
                                // A matching version is not enough: the cached data for that
                                // version must also equal the freshly fetched data.
                                matchFound = Items[i].GetBackgroundData(Items[i].Overview.Version).Equals(dt);
                            }
                        }
                    }
                    if (matchFound)
                    {
                        // Update match
                        committed = Items[foundIndex].Model.CanCommit;
                        Items[foundIndex].Overview.Location = Items[foundIndex].Overview.Location | ItemLocation.Database;
                        if (!committed)
                        {
                            Items[foundIndex].Model.Commit();
                        }
                    }
                    else
                    {
                        // Same ID but a different version or different data: the list item is kept
                        // as it is and the ID is reported as an external update.
                        if (foundIndex != -1)
                        {
                            sideless.Add(newitm.ID);
                        }
                        else
                        {
                            Data.MaterialItem dt = ItemMode.Equals(DataContainerItemOptions.Complete) ? _provider.GetDatabaseItemData(newitm.ID, newitm.Version) : null;
                            AddToItemList(newitm, dt);
                        }
                    }
                }

                // The conflicts are copied first because TryAddOrMergeItem may add new conflicts
                // to UnresolvedConflicts while this loop runs. Any conflict that is still
                // unresolved is simply recorded again.
                List<ContainerConflict> backups = new List<ContainerConflict>();
                foreach (var v in UnresolvedConflicts)
                    backups.Add(v);
                UnresolvedConflicts.Clear();
                foreach (var v in backups)
                    TryAddOrMergeItem(v.ProposedItem, v.ProposedItemData);

                DatabaseLoaded = true;
                // Published after DatabaseLoaded is set. Until AcceptExternalUpdates runs, these
                // IDs block database writes.
                foreach (var v in sideless)
                    ExternalDatabaseUpdates.Add(v);
            }
        }
        /// <summary>
        /// Each program item is wrapped as an Existing overview with the Program location and
        /// merged. LoadProjectItems below does the same for the project.
        /// </summary>
        private void LoadProgramItems()
        {
            var list = _provider.GetProgramItemDatas();
            foreach (Data.MaterialItem dt in list)
            {
                TryAddOrMergeItem(_provider.CreateItem(dt, ItemLocation.Program, ItemState.Existing), dt);
            }
            ProgramLoaded = true;
        }
        private void LoadProjectItems()
        {
            var list = _provider.GetProjectItemDatas();
            foreach (Data.MaterialItem dt in list)
            {
                TryAddOrMergeItem(_provider.CreateItem(dt, ItemLocation.Project, ItemState.Existing), dt);
            }
            ProjectLoaded = true;
        }
        


        /// <summary>
        /// Adds candidates for one list item whose content resembles the incoming data; null data
        /// adds nothing. With a history, each entry whose critical-content hash matches becomes a
        /// candidate, and it counts as sharing content when the full content hash also matches.
        /// </summary>
        private void InspectContent(Item listitem, MaterialOverviewItem newitm, Data.MaterialItem newitmdata, ref List<ContainerConflict.Candidate> candidates)
        {
            // inspect
            if (newitmdata != null)
            {
                if (listitem.Overview.History != null && listitem.Overview.History.Count > 0)
                {
                    foreach (var v in listitem.Overview.History)
                        if (v.CriticalContentHashCode == newitmdata.GetCriticalContentHashCode())
                            candidates.Add(new ContainerConflict.Candidate(listitem, v.ContentHashCode == newitmdata.GetContentHashCode(), v.Version));
                }
                else
                {
                    // Without a history, only the first cached version is compared; an item holding
                    // none loads its current version on demand.
                    var backgroundData = listitem.BackgroundData.Count > 0 ? listitem.BackgroundData[0] : new DataVersion(listitem.Overview.Version, listitem.GetBackgroundData(listitem.Overview.Version));
                    // Here sharing content is decided by comparing the data itself, not by hashes.
                    if (backgroundData.Data != null && backgroundData.Data.GetCriticalContentHashCode() == newitmdata.GetCriticalContentHashCode())
                        candidates.Add(new ContainerConflict.Candidate(listitem, backgroundData.Data.HasEqualContent(newitmdata), backgroundData.Version));
                }
            }
        }
        /// <summary>
        /// Caches the data only when it is given, which is not the case for overview-only loads.
        /// New items start as Edited, so they show as unsaved.
        /// </summary>
        private void AddToItemList(MaterialOverviewItem itm, Data.MaterialItem itmdata)
        {
            Item li = new Item(itm, _provider);
            if(itmdata != null)
                li.BackgroundData.Add(new DataVersion(itm.Version, itmdata));
            li.Overview.Edited = li.Overview.State == ItemState.New;
            Items.Add(li);
        }
        /// <summary>
        /// Fetches the overview and current data from the database by ID. Nothing is added when the
        /// database has no such item.
        /// </summary>
        private void AddToItemList(Guid ID)
        {
            MaterialOverviewItem oi = _provider.GetDatabaseItem(ID);
            if (oi != null)
            {
                Item item = new Item(oi, _provider);
                var itemdata = _provider.GetDatabaseItemData(oi.ID, oi.Version);
                item.BackgroundData.Add(new DataVersion(oi.Version, itemdata));
                item.Overview.Edited = item.Overview.State == ItemState.New;
                Items.Add(item);
            }
        }
        /// <summary>
        /// The first list item with the same ID takes the incoming item, whether the outcome is a
        /// merge or a conflict. Only when no ID matches does the duplicate search run, and a plain
        /// add happens only when that search finds nothing. Example: a new ID whose critical hash
        /// matches an existing item becomes a PossibleDuplicate conflict and is not added.
        /// </summary>
        private void TryAddOrMergeItem(MaterialOverviewItem itm, Data.MaterialItem itmdata)
        {
            bool done = false;
            int i = 0;
            while (!done && i < Items.Count)
            {
                done = TryMergeItem(Items[i++], itm, itmdata);
            }
            if (!done)
            {
                done = TryFindPossibleDuplicates(itm, itmdata);
            }
            if (!done)
            {
                AddToItemList(itm, itmdata);
            }
        }

        /// <summary>
        /// Counts the common prefix of the two histories, stopping at the first entry where they
        /// differ. The shorter history must be a full prefix of the longer one. Example: list [a,b]
        /// and new [a,b,c] give commonC 2, the full list length, so the newer data is joined in.
        /// List [a,x] and new [a,b,c] give 1, which makes a DifferentHistory conflict naming the
        /// list's latest version.
        /// </summary>
        private void TryMergeItemBothWithHistory(Item listitem, MaterialOverviewItem newitm, Data.MaterialItem newitmdata)
        {
            var lhist = listitem.Overview.History;
            var nhist = newitm.History;
            int commonC = 0, k = 0;
            int minCount = System.Math.Min(lhist.Count, nhist.Count);
            while (k < minCount)
            {
                if (lhist[k].Equals(nhist[k]))
                {
                    k++;
                    commonC++;
                }
                else
                    k = minCount;
            }
            if (lhist.Count < nhist.Count)
            {
                if (commonC == lhist.Count)
                {
                    // join
                    listitem.Overview.Update(newitm);
                    listitem.Overview.Location |= newitm.Location;
                    // GetBackgroundData may fetch the version from the provider and cache it
                    // itself; the incoming data is added only when nothing could be found.
                    if (listitem.GetBackgroundData(newitm.Version) == null)
                        listitem.BackgroundData.Add(new DataVersion(newitm.Version, newitmdata));
                    // update model
                    listitem.Model.ReplaceCurrentData(newitmdata, listitem.Overview.Location);
                    listitem.Model.Commit();
                    // After the join, the newer data is also written to any program or project
                    // location the merged item now covers.
                    ExecuteLocalSave(listitem);
                    listitem.Model.IsEnabled = true;
                }
                else
                {
                    // conflict
                    List<ContainerConflict.Candidate> candidates = new List<ContainerConflict.Candidate>();
                    candidates.Add(new ContainerConflict.Candidate(listitem, false, lhist[lhist.Count - 1].Version));
                    AddConflict(ConflictType.DifferentHistory, newitm, newitmdata, candidates);
                }
            }
            else if (lhist.Count == nhist.Count)
            {
                if (commonC == lhist.Count)
                {
                    listitem.Overview.Location |= newitm.Location;
                    // Keeps BackgroundData in ascending version order: it stops at an equal
                    // version, which is already cached, or inserts before the first larger one.
                    // Example: cached [1,3] and incoming 2 insert at index 1, giving [1,2,3].
                    // Because i was already incremented, the slot is i - 1.
                    int i = 0;
                    bool added = false;
                    while (!added && i < listitem.BackgroundData.Count)
                    {
                        var version = listitem.BackgroundData[i++];
                        if (version.Version == newitm.Version)
                            added = true;
                        else if (version.Version > newitm.Version)
                        {
                            listitem.BackgroundData.Insert(i - 1, new DataVersion(newitm.Version, newitmdata));
                            added = true;
                        }
                    }
                    if (!added && listitem.GetBackgroundData(newitm.Version) == null)
                        listitem.BackgroundData.Add(new DataVersion(newitm.Version, newitmdata));
                }
                else
                {
                    List<ContainerConflict.Candidate> candidates = new List<ContainerConflict.Candidate>();
                    candidates.Add(new ContainerConflict.Candidate(listitem, false, lhist[lhist.Count - 1].Version));
                    AddConflict(ConflictType.DifferentHistory, newitm, newitmdata, candidates);
                }
            }
            else
            {
                // The incoming history is an older prefix of the list's, so only the location and
                // the cached version are merged; the list's newer data stays.
                if (commonC == nhist.Count)
                {
                    listitem.Overview.Location |= newitm.Location;
                    int i = 0;
                    bool added = false;
                    while (!added && i < listitem.BackgroundData.Count)
                    {
                        var version = listitem.BackgroundData[i++];
                        if (version.Version == newitm.Version)
                            added = true;
                        else if (version.Version > newitm.Version)
                        {
                            listitem.BackgroundData.Insert(i - 1, new DataVersion(newitm.Version, newitmdata));
                            added = true;
                        }
                    }
                    if (!added && listitem.GetBackgroundData(newitm.Version) == null)
                        listitem.BackgroundData.Add(new DataVersion(newitm.Version, newitmdata));
                }
                else
                {
                    List<ContainerConflict.Candidate> candidates = new List<ContainerConflict.Candidate>();
                    candidates.Add(new ContainerConflict.Candidate(listitem, false, lhist[lhist.Count - 1].Version));
                    AddConflict(ConflictType.DifferentHistory, newitm, newitmdata, candidates);
                }
            }
        }
        /// <summary>
        /// The list item has a history and the incoming item does not. An exact entry match only
        /// merges location and caches the version. Otherwise, an in-range version is checked
        /// against its own history entry, and an out-of-range version is checked against any entry
        /// with the same content hash. A mismatch that can be confirmed becomes a ContentClash
        /// conflict.
        /// </summary>
        private void TryMergeItemListItemWithHistory(Item listitem, MaterialOverviewItem newitm, Data.MaterialItem newitmdata)
        {
            VersionInformation vi = new VersionInformation(newitm.Version, newitm.LastSaved, newitmdata.GetStaticHashCode(), newitmdata.GetContentHashCode(), newitmdata.GetCriticalContentHashCode());
            bool matched = false;
            int i = 0;
            while (!matched && i < listitem.Overview.History.Count)
            {
                var vhi = listitem.Overview.History[i++];
                matched = vhi.Equals(vi);
            }
            if (matched)
            {
                listitem.Overview.Location |= newitm.Location;
                if (listitem.HasModel)
                {
                    // Both the model's current and saved locations get the new bit, so CanCommit,
                    // which compares the two, does not report the merge as an edit.
                    listitem.Model.CurrentState.Location = listitem.Overview.Location;
                    listitem.Model.SavedState.Location |= newitm.Location;
                }

                i = 0;
                bool added = false;
                while (!added && i < listitem.BackgroundData.Count)
                {
                    var version = listitem.BackgroundData[i++];
                    if (version.Version == newitm.Version)
                        added = true;
                    else if (version.Version > newitm.Version)
                    {
                        listitem.BackgroundData.Insert(i - 1, new DataVersion(newitm.Version, newitmdata));
                        added = true;
                    }
                }
                if (!added && listitem.GetBackgroundData(newitm.Version) == null)
                    listitem.BackgroundData.Add(new DataVersion(newitm.Version, newitmdata));
            }
            else
            {
                if (newitm.Version > 0 && newitm.Version <= listitem.Overview.History.Count)
                {
                    // History entries are read by position: version n is expected at index n - 1.
                    // Example: version 2 reads entry 1.
                    VersionInformation check = listitem.Overview.History[newitm.Version - 1];
                    if (check.ContentHashCode == newitmdata.GetContentHashCode())
                    {
                        Data.MaterialItem checkdata = listitem.GetBackgroundData(newitm.Version);
                        // When the hash matches but no data for that version can be found, nothing
                        // happens: no merge and no conflict.
                        if (checkdata != null)
                        {
                            if (checkdata.HasEqualContent(newitmdata))
                                listitem.Overview.Location |= newitm.Location;
                            else
                            {
                                // content mismatch conflict
                                List<ContainerConflict.Candidate> candidates = new List<ContainerConflict.Candidate>();
                                candidates.Add(new ContainerConflict.Candidate(listitem, false, newitm.Version));
                                AddConflict(ConflictType.ContentClash, newitm, newitmdata, candidates);
                            }
                        }
                    }
                    else
                    {
                        List<ContainerConflict.Candidate> candidates = new List<ContainerConflict.Candidate>();
                        candidates.Add(new ContainerConflict.Candidate(listitem, false, newitm.Version));
                        AddConflict(ConflictType.ContentClash, newitm, newitmdata, candidates);
                    }
                }
                else
                {
                    // major conflict
                    matched = false;
                    i = 0;
                    bool hasblanks = false;
                    while (!matched && i < listitem.Overview.History.Count)
                    {
                        var vhi = listitem.Overview.History[i++];
                        matched = vhi.ContentHashCode == newitmdata.GetContentHashCode();
                        if (matched)
                        {
                            var itmData = listitem.GetBackgroundData(vhi.Version);
                            if (itmData != null)
                                matched = itmData.HasEqualContent(newitmdata);
                            else
                                hasblanks = true;
                        }
                    }
                    if (matched)
                        listitem.Overview.Location |= newitm.Location;
                    else
                    {
                        // When some hash hits could not be confirmed because their data was
                        // missing, no conflict is recorded and the item stays unmerged.
                        if (!hasblanks)
                        {
                            List<ContainerConflict.Candidate> candidates = new List<ContainerConflict.Candidate>();
                            candidates.Add(new ContainerConflict.Candidate(listitem, false, newitm.Version));
                            AddConflict(ConflictType.ContentClash, newitm, newitmdata, candidates);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// The incoming item has a history and the list item does not. This path requires that the
        /// list item's model already exists and throws otherwise. If the content equals the model's
        /// current data, the list item takes the incoming identity and version and is committed and
        /// saved locally; if not, a ContentClash conflict is recorded.
        /// </summary>
        private void TryMergeItemNewItemWithHistory(Item listitem, MaterialOverviewItem newitm, Data.MaterialItem newitmdata)
        {
            var itmv = listitem.BackgroundData[0];
            var itm = itmv.Data;

            if (!listitem.HasModel)
                throw new ArgumentException("Model is not in an edit state");

            var dt = listitem.Model.CurrentState.Data;

            if (!dt.Item.HasEqualContent(newitmdata))
            {
                List<ContainerConflict.Candidate> candidates = new List<ContainerConflict.Candidate>();
                candidates.Add(new ContainerConflict.Candidate(listitem, false, newitm.Version));
                AddConflict(ConflictType.ContentClash, newitm, newitmdata, candidates);
            }
            else
            {
                // update overview
                listitem.Overview.Update(newitm);
                // The model's location is added back after Update, so the locations the list item
                // already had are kept.
                listitem.Overview.Location |= dt.Location;

                // set version info
                listitem.BackgroundData[0] = new DataVersion(1, newitmdata);

                // update model
                listitem.Model.ReplaceCurrentData(newitmdata, listitem.Overview.Location);

                // commit model
                listitem.Model.Commit();
                ExecuteLocalSave(listitem);
                listitem.Model.IsEnabled = true;
            }
        }
        /// <summary>
        /// Neither side has a history, so the only test is content equality against the first
        /// cached version. This requires at least one cached entry.
        /// </summary>
        private void TryMergeItemWithoutHistory(Item listitem, MaterialOverviewItem newitm, Data.MaterialItem newitmdata)
        {
            if (listitem.BackgroundData[0].Data.HasEqualContent(newitmdata))
            {
                // no change
                listitem.Overview.Update(newitm);
                listitem.Overview.Location |= newitm.Location;
            }
            else
            {
                List<ContainerConflict.Candidate> candidates = new List<ContainerConflict.Candidate>();
                candidates.Add(new ContainerConflict.Candidate(listitem, false, newitm.Version));
                AddConflict(ConflictType.ContentClash, newitm, newitmdata, candidates);
            }
        }
        /// <summary>
        /// Picks one of four merge paths by whether each side has a non-empty history. It returns
        /// true on any ID match, even when the path only records a conflict, so the caller stops
        /// there and never adds a second copy.
        /// </summary>
        private bool TryMergeItem(Item listitem, MaterialOverviewItem newitm, Data.MaterialItem newitmdata)
        {
            bool done = false;
            if (listitem.Overview.ID == newitm.ID)
            {
                bool lhc = listitem.Overview.History != null && listitem.Overview.History.Count > 0;
                bool nhc = newitm.History != null && newitm.History.Count > 0;
                if (lhc && nhc)
                {
                    TryMergeItemBothWithHistory(listitem, newitm, newitmdata);
                }
                else if(lhc)
                {
                    TryMergeItemListItemWithHistory(listitem, newitm, newitmdata);
                }
                else if(nhc)
                {
                    TryMergeItemNewItemWithHistory(listitem, newitm, newitmdata);
                }
                else
                {
                    // No history on both items
                    TryMergeItemWithoutHistory(listitem, newitm, newitmdata);
                }
                done = true;
            }
            return done;
        }
        /// <summary>
        /// Collects look-alike candidates from every list item, then prunes from the end: a
        /// candidate is dropped when an earlier one beats it. Example: [A(not,3), B(shares,1),
        /// C(not,5)] drops C because B beats it; B and A stay because nothing earlier beats them.
        /// Any survivor turns the incoming item into a PossibleDuplicate conflict.
        /// </summary>
        private bool TryFindPossibleDuplicates(MaterialOverviewItem newitm, Data.MaterialItem newitmdata)
        {
            List<ContainerConflict.Candidate> candidates = new List<ContainerConflict.Candidate>();
            foreach (Item item in Items)
                InspectContent(item, newitm, newitmdata, ref candidates);
            {
                /// Prune
                for (int i = candidates.Count - 1; i >= 0; i--)
                {
                    bool hasBest = false;
                    ContainerConflict.Candidate me = candidates[i];
                    for (int k = i - 1; !hasBest && k >= 0; k--)
                    {
                        hasBest = candidates[k].IsBetterThan(me);
                    }
                    if (hasBest)
                        candidates.RemoveAt(i);
                }
                /// Done
                if (candidates.Count > 0)
                {
                    // assume duplicate
                    AddConflict(ConflictType.PossibleDuplicate, newitm, newitmdata, candidates);
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Refused while external updates are pending. Otherwise the database copy is read first,
        /// and the save is skipped when the static hashes match and the data is equal. After
        /// saving, it polls until the copy's LastSaved changes or DatabaseResponseTime seconds
        /// pass, then forces a refresh of the list item from the database.
        /// </summary>
        private void SaveOnDatabase(Item itm)
        {
            if (ExternalDatabaseUpdates.Count == 0)
            {
                try
                {
                    bool doSave = true;
                    var localitem = _provider.GetDatabaseItemData(itm.Overview.ID);
                    if (localitem != null && itm.Model.CurrentState.Item.Data.GetStaticHashCode() == localitem.GetStaticHashCode())
                    {
                        doSave = !itm.Model.CurrentState.Item.Data.Equals(localitem);
                    }
                    if (doSave)
                    {
                        // The overview's save time is the baseline when the database has no copy
                        // yet.
                        DateTime previousSave = itm.Overview.LastSaved;
                        if (localitem != null)
                            previousSave = localitem.LastSaved;
                        _provider.SaveItemDataInDatabase(itm.Model.CurrentState.Data.Item);
                        itm.Overview.State = ItemState.Existing;
                        DateTime start = DateTime.Now;
                        bool isstart = true;
                        while (isstart)
                        {
                            try
                            {
                                DatabaseResult res;
                                localitem = _provider.GetDatabaseItemData(itm.Overview.ID, out res);
                                if( DateTime.Now.Subtract(start).TotalSeconds > ContainerConstants.DatabaseResponseTime)
                                {
                                    isstart = false;
                                }
                                else if (localitem != null)
                                {
                                    // Polling continues while LastSaved still equals the old
                                    // value; a null read also keeps polling until the time limit.
                                    isstart = localitem.LastSaved == previousSave;
                                }
                            }
                            catch (Exception)
                            {
                                // A failed read does not end the loop early; polling goes on until
                                // the time limit is reached.
                                isstart = DateTime.Now.Subtract(start).TotalSeconds <= ContainerConstants.DatabaseResponseTime;
                            }
                        }
                        // Runs even after a timeout. The forced refresh replaces the list item
                        // with whatever the database holds now.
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
        /// The batch version of the single save. Unchanged items are filtered out, the rest are
        /// saved in one call, and each is polled until its database LastSaved is later than before.
        /// The time limit is the smaller of DatabaseResponseTime times the item count and
        /// DatabaseMaxmimumResponseTime, so three items get three times the single limit unless the
        /// maximum is lower.
        /// </summary>
        private void SaveOnDatabase(List<Item> itm)
        {
            if (ExternalDatabaseUpdates.Count == 0)
            {
                try
                {
                    List<Item> trimmeditms = new List<Item>();
                    List<Data.MaterialItem> trimmeddata = new List<Data.MaterialItem>();
                    List<DateTime> previousSaves = new List<DateTime>();
                    DateTime start;
                    bool isstart;
                    Data.MaterialItem localitem;
                    foreach (Item item in itm)
                    {
                        bool add = true;
                        localitem = _provider.GetDatabaseItemData(item.Overview.ID);
                        if (localitem != null && item.Model.CurrentState.Item.Data.GetStaticHashCode() == localitem.GetStaticHashCode())
                        {
                            add = !item.Model.CurrentState.Item.Data.Equals(localitem);
                        }
                        if (add)
                        {
                            trimmeditms.Add(item);
                            trimmeddata.Add(item.Model.CurrentState.Data.Item);
                            DateTime ps = item.Overview.LastSaved;
                            if (localitem != null)
                                ps = localitem.LastSaved;
                            previousSaves.Add(ps);
                        }
                    }
                    if (trimmeditms.Count > 0)
                    {
                        _provider.SaveItemDataInDatabase(trimmeddata);
                        foreach (Item item in trimmeditms)
                        {
                            item.Overview.State = ItemState.Existing;
                        }
                        start = DateTime.Now;
                        isstart = true;
                        // Each flag stays true once set, so an item seen as updated in one pass
                        // still counts in later passes.
                        bool[] found = new bool[trimmeditms.Count];
                        while (isstart)
                        {
                            try
                            {
                                DatabaseResult res;
                                int i;
                                for (i = 0; i < trimmeditms.Count; i++)
                                {
                                    localitem = _provider.GetDatabaseItemData(trimmeditms[i].Overview.ID, out res);
                                    found[i] = found[i] || (localitem != null && localitem.LastSaved > previousSaves[i]);
                                }
                                var current = DateTime.Now;
                                var timedif = current.Subtract(start);
                                var timeout = System.Math.Min(ContainerConstants.DatabaseResponseTime * trimmeditms.Count, ContainerConstants.DatabaseMaxmimumResponseTime);
                                if (timedif.TotalSeconds > timeout)
                                {
                                    isstart = false;
                                }
                                else 
                                {
                                    // Check if all has succeeded
                                    bool gotall = true;
                                    // The loop ends early only when every item has been seen
                                    // updated.
                                    for(i = 0; gotall && i < found.Length; i++)
                                    {
                                        gotall = found[i];
                                    }
                                    if (gotall)
                                        isstart = false;
                                }
                            }
                            catch (Exception)
                            {
                                isstart = DateTime.Now.Subtract(start).TotalSeconds <= System.Math.Min(ContainerConstants.DatabaseResponseTime * trimmeditms.Count, ContainerConstants.DatabaseMaxmimumResponseTime);
                            }
                        }
                        // Update succeeded
                        int itmindex;
                        // Items seen as updated are refreshed from the database. The others get a
                        // timeout error, which also keeps them uncommitted in SaveItems.
                        for(itmindex = 0; itmindex < trimmeditms.Count; itmindex++)
                        {
                            if (found[itmindex])
                            {
                                UpdateDatabaseItem(trimmeditms[itmindex].Overview.ID, true);
                            }
                            else
                            {
                                trimmeditms[itmindex].Model.Errors.Add(new Error() { Description = "Server response timeout", Group = ErrorGroup.Save });
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    // A failed read or write puts its message on every item of the batch, as the single save does for its item.
                    foreach (Item item in itm)
                    {
                        item.Model.Errors.Add(new Error() { Description = e.Message, Group = ErrorGroup.Save });
                    }
                }
            }
            else
            {
                _ErrorReceived(this, new ErrorEventArgs(ErrorType.Database, "The local database is not synced with the central database. Refresh your database before saving.", null));
                foreach (Item item in itm)
                {
                    item.Model.Errors.Add(new Error() { Description = "The local database is not synced with the central database. Refresh your database before saving.", Group = ErrorGroup.Save });
                }
            }
        }

        /// <summary>
        /// Refused while external updates are pending. Otherwise the current data is deleted in the
        /// database, a failure is recorded as a save error, and the model is re-enabled whether or
        /// not the delete succeeded.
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
                _ErrorReceived(this, new ErrorEventArgs(ErrorType.Database, "The local database is not synced with the central database. Refresh your database first.", null));
                itm.Model.Errors.Add(new Error() { Description = "The local database is not synced with the central database. Refresh your database first.", Group = ErrorGroup.Save });
            }
        }
        
        /// <summary>
        /// Uses the model's current data when a model exists, and otherwise the last cached
        /// version, which must exist. The data is written to the program and/or the project
        /// according to the location bits. A failure is recorded on the model, and reading Model
        /// here builds it if it does not exist yet.
        /// </summary>
        private void ExecuteLocalSave(Item itm)
        {
            try
            {
                Data.MaterialItem dt = (itm.HasModel) ? itm.Model.CurrentState.Data.Item : itm.BackgroundData[itm.BackgroundData.Count - 1].Data;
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
            catch(Exception e)
            {
                itm.Model.Errors.Add(new Error() { Description = e.Message, Group = ErrorGroup.Save });
            }
        }

        /// <summary>
        /// Queued in this order, so program and project items are merged against the database
        /// entries that are already in the list.
        /// </summary>
        public void Load()
        {
            _requestqueue.Enqueue(LoadDatabaseItems);
            _requestqueue.Enqueue(LoadProgramItems);
            _requestqueue.Enqueue(LoadProjectItems);
        }

        /// <summary>
        /// Creates fresh data from the provider and queues it as a New item with the Unused
        /// location.
        /// </summary>
        public void AddItem()
        {
            AddItem(_provider.CreateNewData(), false);
        }
        public void AddItem(object data, ItemLocation loc = ItemLocation.Unused)
        {
            // The exact type is compared, so an instance of a subclass of MaterialItem is
            // rejected.
            if (data.GetType() == typeof(Data.MaterialItem))
                AddItem((Data.MaterialItem)data, false, loc);
            else
                throw new ArgumentException("Not correct type");
        }
        public void AddItem(Data.MaterialItem data, bool wait = false, ItemLocation loc = ItemLocation.Unused)
        {
            // With wait the add goes through WaitFor, otherwise through Enqueue. Either way the
            // data becomes a New overview and goes through the normal merge path.
            if (wait)
                _requestqueue.WaitFor(() =>
                {
                    TryAddOrMergeItem(_provider.CreateItem(data, loc, ItemState.New), data);
                });
            else
                _requestqueue.Enqueue(() =>
                {
                    TryAddOrMergeItem(_provider.CreateItem(data, loc, ItemState.New), data);
                });
        }

        /// <summary>
        /// Applies the database's current data to the list item at index. Forced calls, or calls
        /// where the content equals the model's data, clear the pending mark and either handle a
        /// deletion or rebuild the item. Any other call marks the ID as pending, once.
        /// </summary>
        private void PerformDatabaseItemUpdate(int index, Guid id, bool force)
        {
            bool hassideless = false;
            int i = 0;
            while (!hassideless && i < ExternalDatabaseUpdates.Count)
                hassideless = ExternalDatabaseUpdates[i++] == id;
            // Get updated material
            Data.MaterialItem dt = _provider.GetDatabaseItemData(id);
            // Unforced calls compare with the model's current data, which builds the model if it
            // does not exist yet.
            if (force || dt.HasEqualContent(Items[index].Model.CurrentState.Item.Data))
            {
                // Listitem and update match
                if (hassideless)
                    ExternalDatabaseUpdates.Remove(id);
                if (dt.Definition.Status == GalreTia.GARNONIX.General.DatabaseStatus.Deleted)
                {
                    // A deleted database item is dropped from the list when it has no location.
                    // When it is only in the database, it is dropped if it was already pending and
                    // otherwise marked pending, so the deletion must be accepted first. When it is
                    // also in the program or project, only the Database bit is removed.
                    if (Items[index].Overview.Location == ItemLocation.Unused)
                        Items.RemoveAt(index);
                    else if (Items[index].Overview.Location == ItemLocation.Database)
                    {
                        if(hassideless)
                            Items.RemoveAt(index);
                        else
                            ExternalDatabaseUpdates.Add(Items[index].Overview.ID);
                    }
                    else
                    {
                        bool committed = Items[index].Model.CanCommit;
                        /// Only remove the database link
                        Items[index].Overview.Location &= ~ItemLocation.Database;
                        // Items that had no pending changes are committed after losing the flag,
                        // so they do not show as edited.
                        if (!committed)
                        {
                            Items[index].Model.Commit();
                        }
                    }
                }
                else
                {
                    var itmhistory = _provider.GetDatabaseItemHistory(id);
                    // The non-database bits are kept and Database is added again. Example:
                    // Program|Database gives Program, and the new overview gets Program|Database.
                    var normalLocation = Items[index].Overview.Location & ~ItemLocation.Database;
                    var overview = _provider.CreateItem(dt, normalLocation | ItemLocation.Database, ItemState.Existing);
                    foreach (var v in itmhistory)
                        overview.History.Add(v);
                    Item item = new Item(overview, _provider);
                    item.BackgroundData.Add(new DataVersion(overview.Version, dt));
                    // The slot gets a brand-new Item, so the old model, its undo history and its
                    // cached versions are dropped.
                    Items[index] = item;
                }
            }
            else if (!hassideless)
            {
                ExternalDatabaseUpdates.Add(id);
            }
        }
        /// <summary>
        /// Updates the list item of a material from the database
        /// </summary>
        private void UpdateDatabaseItem(Guid id, bool force = false)
        {
            // Forced updates run through WaitFor with the index found now. Unforced ones are
            // queued and look the ID up again when they run, because the list may have changed in
            // between. An ID that is not in the list is added from the database.
            int i = 0;
            int index = -1;
            for (i = 0; i < Items.Count && index == -1; i++)
            {
                if (Items[i].Overview.ID == id)
                {
                    index = i;
                }
            }
            if(index != -1)
            {
                if (force)
                    _requestqueue.WaitFor(() => { PerformDatabaseItemUpdate(index, id, force); });
                else
                    _requestqueue.Enqueue(() =>
                    {
                        int idx = Items.IndexOf(Items.FirstOrDefault(x => x.Overview.ID == id));
                        if (idx != -1)
                            PerformDatabaseItemUpdate(idx, id, force);
                    });
            }
            else
            {
                _requestqueue.WaitFor(() => { AddToItemList(id); });
            }
        }
        public void UpdateItem(object data)
        {
            // Only Guid values are acted on; anything else is ignored.
            if (data is Guid)
                UpdateDatabaseItem((Guid)data);
        }

        /// <summary>
        /// Runs as one queued step. UpdatesComplete is cleared only when external updates were
        /// already pending at the start, and the finally block sets it again even when an update
        /// throws. Each Guid updates its list item or adds the item from the database.
        /// </summary>
        public void UpdateItems(List<object> data)
        {
            _requestqueue.Enqueue(() =>
            {
                bool totregister = false;
                if (ExternalDatabaseUpdates.Count > 0)
                {
                    UpdatesComplete = false;
                    totregister = true;
                }
                try
                {
                    foreach (var itm in data)
                        if (itm is Guid)
                        {
                            // Get the listitem if available
                            int i = 0;
                            int index = -1;
                            for (i = 0; i < Items.Count && index == -1; i++)
                            {
                                if (Items[i].Overview.ID == (Guid)itm)
                                {
                                    index = i;
                                }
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
                finally
                {
                    if (totregister)
                        UpdatesComplete = true;
                }
            });
        }

        /// <summary>
        /// Forces the update of the first pending ID, then removes that ID if it is still listed.
        /// An ID whose update did not go through is therefore not retried in this pass.
        /// </summary>
        public void AcceptExternalUpdates()
        {
            _requestqueue.WaitFor(() =>
            {
                while (ExternalDatabaseUpdates.Count > 0)
                {
                    Guid attemptedguid = ExternalDatabaseUpdates[0];
                    UpdateDatabaseItem(attemptedguid, true);
                    // Attempt to remove failed guid, however it is assumed that failed updates are because of a lack of connecting to the server
                    // And if not so, it will be tripple checked on the next reload. 
                    int i;
                    bool done = false;
                    for(i = 0; i < ExternalDatabaseUpdates.Count && !done; i++)
                    {
                        if (ExternalDatabaseUpdates[i] == attemptedguid)
                        {
                            done = true;
                            ExternalDatabaseUpdates.RemoveAt(i);
                        }
                    }
                }
            });
        }
        /// <summary>
        /// Walks backwards so that removals do not shift items still to be visited. New items whose
        /// location is not exactly Project are removed. Among items with a model, those without a
        /// snapshot, or still New, are removed unless their location is exactly Project. Edited
        /// items get their saved data and location back through ReplaceCurrentData, and unedited
        /// ones get only their saved location back. Items without a model are left as they are.
        /// </summary>
        public void ResetAllItemsToLastSaved()
        {
            for (int i = Items.Count - 1; i > -1; i--)
            {
                var item = Items[i];
                if (item.Overview.State == ItemState.New && item.Overview.Location != ItemLocation.Project)
                {
                    Items.RemoveAt(i);
                }
                else if (item.HasModel)
                {
                    if ((item.Model.SavedState == null || item.Overview.State == ItemState.New) && item.Overview.Location != ItemLocation.Project)
                    {
                        Items.RemoveAt(i);
                        continue;
                    }
                    if(item.Model.SavedState != null)
                    {
                        if (item.Overview.Edited)
                        {
                            item.Model.ReplaceCurrentData(item.Model.SavedState.Item, item.Model.SavedState.Location);
                        }
                        else
                        {
                            if (item.Model.SavedState.Location != item.Model.CurrentState.Location)
                            {
                                item.Model.CurrentState.Location = item.Model.SavedState.Location;
                            }
                        }
                    }
                }
            }
        }

        public void Clear()
        {
            // Resetting DatabaseLoaded lets the next LoadDatabaseItems run again instead of
            // returning early.
            _requestqueue.Enqueue(() =>
            {
                Items.Clear();
                DatabaseLoaded = false;
            });
        }

        /// <summary>
        /// Works on items that are not read-only and have changes; each is disabled and its old
        /// save errors are cleared. Unused or deleted items are also marked for removal from the
        /// list. Example: an item moved from Program|Database to Program has lost Database from its
        /// current location but still has it in its snapshot, so it is deleted in the database and
        /// saved in the program.
        /// </summary>
        public void SaveItems(List<Item> value)
        {
            List<Item> SaveInChanged = new List<Item>();
            List<Item> DeleteInChanged = new List<Item>();
            List<Item> RemoveInCurrent = new List<Item>();
            List<Item> SaveLocal = new List<Item>();

            // The four lists are built first so that every item is sorted by its own state before
            // any save changes those states.
            foreach (var v in value)
            {
                if (!v.Overview.ReadOnly && v.Model.CanCommit)
                {
                    v.Model.IsEnabled = false;
                    v.Model.ClearErrors(ErrorGroup.Save);
                    if (v.Model.CurrentState.Location == ItemLocation.Unused || v.Overview.State == ItemState.Deleted)
                    {
                        RemoveInCurrent.Add(v);
                    }
                    if (ContainsLocation(v.Model.CurrentState.Location, ItemLocation.Database))
                    {
                        SaveInChanged.Add(v);
                    }
                    else if (v.Model.SavedState != null && ContainsLocation(v.Model.SavedState.Location, ItemLocation.Database))
                    {
                        DeleteInChanged.Add(v);
                    }
                    else
                    {
                        SaveLocal.Add(v);
                    }
                }
            }
            // Removal from the list happens before any write, while the writes still use the
            // removed items' models.
            foreach (var v in RemoveInCurrent)
                Items.Remove(v);
            SaveOnDatabase(SaveInChanged);
            foreach (var v in SaveInChanged)
            {
                // Database items are also written to their program or project locations after the
                // batch database save.
                ExecuteLocalSave(v);
                v.Model.IsEnabled = true;
            }
            foreach (var v in DeleteInChanged)
            {
                DeleteOnDatabase(v);
                ExecuteLocalSave(v);
                v.Model.IsEnabled = true;
            }
            foreach (var v in SaveLocal)
            {
                ExecuteLocalSave(v);
                v.Model.IsEnabled = true;
            }

            // Commit items
            foreach (var item in value)
            {
                // Items left Unused are not committed, and items with errors keep their changes
                // pending, so CanCommit stays true for another try.
                if (item.Model.CurrentState.Location != ItemLocation.Unused && item.Model.Errors.Count == 0)
                {
                    item.Model.Commit();
                }
            }
        }


        /// <summary>
        /// The single-item form of SaveItems. The database save or delete comes first, and the
        /// local save always follows. The final commit runs even when the item had nothing to save,
        /// and then it only commits if CanCommit is true.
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

        public void DeleteItem(Item itm)
        {
            // The model is opened first, so its saved state keeps the database location to delete from.
            itm.Model.CurrentState.Location = itm.Overview.Location = ItemLocation.Unused;
            // Marked Deleted so that SaveItem both removes the item from the list and treats it as
            // committable.
            itm.Overview.State = ItemState.Deleted;
            SaveItem(itm);
        }
        /// <summary>
        /// Every item is marked first and then saved in one batch, so all database deletes go
        /// through the batch sorting.
        /// </summary>
        public void DeleteItems(List<Item> itm)
        {
            foreach (var i in itm)
            {
                i.Model.CurrentState.Location = i.Overview.Location = ItemLocation.Unused;
                i.Overview.State = ItemState.Deleted;
            }
            SaveItems(itm);
        }

        /// <summary>
        /// Adds a copy as a new Unused item with a fresh ID, version 0 and "(Copy)" appended to its
        /// default name. Its Properties.ID is one more than the highest among the list items'
        /// current versions, and at least 1. Example: IDs 1, 4 and 2 give 5, and an empty list
        /// gives 1. Reading each current version may fetch it from the provider.
        /// </summary>
        public void DuplicateItem(Data.MaterialItem itm)
        {
            itm = itm.Clone() as Data.MaterialItem;
            itm.Definition.ID = Guid.NewGuid();
            itm.Definition.Version = 0;
            itm.Definition.Name.Default += "(Copy)";
            Item li; Data.MaterialItem litm;
            int i, j;
            for (i = 0, j = 1; i < Items.Count; i++)
            {
                li = Items[i];
                litm = li.GetBackgroundData(li.Overview.Version);
                if (litm.Properties.ID >= j)
                    j = litm.Properties.ID + 1;
            }
            itm.Properties.ID = j;
            // MaterialID is pointed at the new definition ID, so the copy does not refer to its
            // source.
            itm.Properties.MaterialID = itm.Definition.ID;
            AddItem(itm, false, ItemLocation.Unused);
        }

        public void AddError(Guid id, Error error)
        {
            // Every item with a matching ID gets the error, because the loop runs to the end of
            // the list.
            bool found = false;
            int i = 0;
            while(!found && i < Items.Count)
            {
                Item live = Items[i++];
                if (live.Overview.ID == id)
                {
                    live.Model.Errors.Add(error);
                }
            }
        }

        public void ResolveConflict(ContainerConflict conflict, ConflictSolution solution)
        {
            // The queue's step is taken before loadedLock, in the order a queued load takes both, so
            // neither waits for the other and the lists change on one thread at a time.
            _requestqueue.WaitFor(() => { lock(loadedLock)
            {
                // Conflicts are resolved only after the database has been loaded; before that the
                // call throws AccessViolationException.
                if (DatabaseLoaded)
                {
                    switch (solution)
                    {
                        // Keeps the proposed data as a separate, writable item at version 0 with a
                        // fresh UTC save time. A new Guid is drawn when a list item already uses
                        // the proposed ID.
                        case ConflictSolution.AddAsNew:
                            _requestqueue.WaitFor(() =>
                            {
                                // Just add a new item
                                Guid newid = conflict.ProposedItemData.ID;
                                foreach (var v in Items)
                                {
                                    if (v.Overview.ID == newid)
                                        newid = Guid.NewGuid();
                                }
                                conflict.ProposedItemData.ID = newid;
                                conflict.ProposedItemData.Definition.ReadOnly = false;
                                conflict.ProposedItemData.Version = 0;
                                conflict.ProposedItemData.LastSaved = DateTime.UtcNow;
                                conflict.ProposedItem.Data = new MaterialDefinition() { Definition = conflict.ProposedItemData.Definition };
                                var newover = _provider.CreateItem(conflict.ProposedItemData, conflict.ProposedItem.Location, conflict.ProposedItem.State);
                                Item item = new Item(newover, _provider);
                                item.BackgroundData.Add(new DataVersion(0, conflict.ProposedItemData));
                                item.Overview.Edited = item.Overview.State == ItemState.New;
                                Items.Add(item);

                                UnresolvedConflicts.Remove(conflict);
                            });
                            break;
                        case ConflictSolution.ChangeToExisting:
                            // Change the item to the existing one and merge the existing item
                            if (conflict.Candidates.Count > 0)
                            {
                                // Uses the first candidate unless SelectedCandidateIndex was
                                // changed. Only the location is merged; the candidate's data
                                // stays, and listeners swap the proposed item for the candidate
                                // through ItemReplaced.
                                var cand = conflict.Candidates[conflict.SelectedCandidateIndex];
                                // Add the changed location
                                cand.ListItem.Overview.Location |= conflict.ProposedItem.Location;
                                // Replace the source item
                                OnItemReplaced(conflict.ProposedItem, cand.ListItem);

                                UnresolvedConflicts.Remove(conflict);
                            }
                            else
                                throw new Exception("missing a candidate to change");
                            break;
                        case ConflictSolution.UpdateExisting:
                            // Just update the changes into the existing item
                            // Update the changed item
                            if (conflict.Candidates.Count > 0)
                            {
                                var cand = conflict.Candidates[conflict.SelectedCandidateIndex];
                                // The proposed content is cloned but takes the candidate's ID,
                                // version and save time, so it becomes the candidate's next edit
                                // and not a separate item.
                                var upditm = (Data.MaterialItem)conflict.ProposedItemData.Clone();
                                upditm.ID = cand.ListItem.Overview.ID;
                                upditm.Version = cand.ListItem.Overview.Version;
                                upditm.LastSaved = cand.ListItem.Overview.LastSaved;
                                var ss = cand.ListItem.Model.CurrentState.Data;
                                EditModel.DataProvider dp = (EditModel.DataProvider)ss.Clone();
                                dp.Item = upditm;
                                dp.Location |= conflict.ProposedItem.Location;
                                // SavedState is left untouched, so the change shows as an unsaved
                                // edit on the candidate until it is saved.
                                cand.ListItem.Model.CurrentState.Data = dp;

                                OnItemReplaced(conflict.ProposedItem, cand.ListItem);

                                UnresolvedConflicts.Remove(conflict);
                            }
                            else
                                throw new Exception("missing a candidate to change");
                            break;
                        default:
                            // Any other solution value throws NotImplementedException.
                            throw new NotImplementedException("Can't resolve conflict yet for " + solution.ToString());
                    }
                }
                else
                    throw new AccessViolationException("Container update in progress");
            } });
        }
        #region Events
        /// <summary>
        /// Raised only by ResolveConflict, for the ChangeToExisting and UpdateExisting solutions.
        /// </summary>
        public event EventHandler<ItemReplaceEventArgs> ItemReplaced;
        protected void OnItemReplaced(MaterialOverviewItem orig, Item by)
        {
            ItemReplaced?.Invoke(this, new ItemReplaceEventArgs(orig, by));
        }

        /// <summary>
        /// Raised when a database save or delete is refused because external updates are pending;
        /// the same message is also added to the item's Errors.
        /// </summary>
        public event EventHandler<ErrorEventArgs> ErrorReceived;
        private void _ErrorReceived(object sender, ErrorEventArgs e)
        {
            ErrorReceived?.Invoke(this, e);
        }
        #endregion
    }
}
