/*
 * Keeps one list of bolt items drawn from three stores (a database, a program location and a
 * project location), merges copies that share an ID or look-alike content, and writes edits back
 * to each store the item's location flags name. Load queues one loader per store, and each loaded
 * item passes through TryAddOrMergeItem. That method merges the item into the entry with the same
 * ID by comparing version histories, raises a conflict for look-alike content, or appends a new
 * entry. Each list entry caches fetched versions and lazily builds an EditModel, which holds
 * current and saved state with undo/redo and keeps its overview item in step through paired change
 * handlers. Saving sorts edited items by location into database writes (polled for confirmation),
 * database deletes and local saves, then commits them. Database changes reported from elsewhere
 * are applied at once or parked in ExternalDatabaseUpdates, and while any are parked every
 * database save or delete is refused.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Collections.ObjectModel;
using System.Reflection;
using GalreTia.MVVM;
using GalreTia.Gateway.Client;
using GalreTia.Gateway.Client.Data;
using GalreTia.GARNONIX;
using GalreTia.Gateway.Client.Services;
using GalreTia.GARNONIX.General;

namespace GalreTia.Gateway.Client {
    /// <summary>
    /// Items, UnresolvedConflicts and ExternalDatabaseUpdates are changed both from tasks passed to
    /// _requestqueue and directly by the public save, delete and reset methods on the caller's
    /// thread.
    /// </summary>
    public class BoltDataContainer : Notifier, IDataContainer {

        /// <summary>
        /// Fixed pair of a version number and the item data stored under it; Item.BackgroundData
        /// keeps a list of these as a per-item cache of fetched versions.
        /// </summary>
        public class DataVersion {
            public int Version { get; private set; }

            public Data.BoltItem Data { get; private set; }

            public DataVersion(int v, Data.BoltItem dt) {
                Version = v;
                Data = dt;
            }
        }

        /// <summary>
        /// Edit session for one list item. CurrentState holds the live data and location,
        /// SavedState holds a clone taken at the last commit, and CanCommit compares the two. Older
        /// versions can be browsed read-only through SelectedVersion and SelectedVersionState.
        /// </summary>
        public class EditModel : Notifier {

            /// <summary>
            /// Snapshot unit that the undo/redo engine stores. Clone copies the item through its
            /// own Clone and carries the location enum value over, so a stored snapshot keeps its
            /// item when the live item is edited.
            /// </summary>
            public class DataProvider : ICloneable, IEquatable<DataProvider> {

                public Data.BoltItem Item { get; set; }

                public ItemLocation Location { get; set; }

                public object Clone() {
                    DataProvider result = new DataProvider() { Item=(Data.BoltItem)Item.Clone(), Location=Location };
                    return result;
                }

                /// <summary>
                /// Equal when the items are Equal and the locations match. A null other or a null
                /// Item throws here. CanCommit calls this with SavedState to detect edits.
                /// </summary>
                public bool Equals(DataProvider other) {
                    return Item.Equals(other.Item) && Location == other.Location;
                }
            }

            /// <summary>
            /// Wraps the current DataProvider in a NotifyObject so that edits raise property
            /// changes. EditModel feeds those changes to the undo engine and to the overview item.
            /// </summary>
            public class StateProvider : NotifyObject<DataProvider> {

                public BoltItem Item { get; private set; }

                /// <summary>
                /// Reads and writes the location inside the wrapped DataProvider. The setter raises
                /// Location, so CurrentState_PropertyChanged records an undo step and pushes the
                /// new location to the overview.
                /// </summary>
                public ItemLocation Location {
                    get { return _data.Location; }
                    set { _data.Location = value; OnPropertyChanged("Location"); }
                }
            }

            /// <summary>
            /// Extends the generic memento manager so that snapshots already on the stacks can be
            /// restamped after a save.
            /// </summary>
            internal class MementoManager : MVVM.MementoManager<DataProvider> {

                /// <summary>
                /// Writes the new version and save time into every snapshot on both stacks. An undo
                /// or redo made after a save then restores data carrying the latest stored version
                /// and time, not the ones in force when the snapshot was taken.
                /// </summary>
                public void UpdateVersionInformation(int v, DateTime dt) {
                    foreach (IMemento<DataProvider> val in _undoStack) {
                        val.State.Item.Version = v;
                        val.State.Item.LastSaved = dt;
                    }
                    foreach (IMemento<DataProvider> val in _redoStack) {
                        val.State.Item.Version = v;
                        val.State.Item.LastSaved = dt;
                    }
                }
            }

            internal class UndoRedoEngine : MVVM.UndoRedoEngine<DataProvider> {

                /// <summary>
                /// Relays CanUndo and CanRedo changes from the memento manager as changes of the
                /// engine itself; EditModel relays them once more to its own bindings.
                /// </summary>
                public UndoRedoEngine(StateProvider stateprovider) {
                    _mm = new MementoManager();
                    _mm.PropertyChanged += delegate (object s, System.ComponentModel.PropertyChangedEventArgs e) {
                        switch (e.PropertyName) {
                            case "CanUndo": {
                                    OnPropertyChanged("CanUndo");
                                    break;
                                }
                            case "CanRedo": {
                                    OnPropertyChanged("CanRedo");
                                    break;
                                }
                        }
                    };
                    _provider = stateprovider;
                }

                /// <summary>
                /// The cast targets the MementoManager created in the constructor, which is the
                /// subclass that has UpdateVersionInformation.
                /// </summary>
                public void UpdateVersionInformation(int v, DateTime dt) {
                    (_mm as MementoManager).UpdateVersionInformation(v, dt);
                }
            }

            /// <summary>
            /// Overview entry of the same list item. Its Name and Location are kept in step with
            /// CurrentState in both directions by the two change handlers at the end of this class.
            /// </summary>
            private BoltOverviewItem _overview;

            private UndoRedoEngine _undoredo;

            /// <summary>
            /// Clone of CurrentState.Data at the last commit. It stays null for an item that has
            /// never been committed, which makes CanCommit true.
            /// </summary>
            private DataProvider _ss;
            public DataProvider SavedState {
                get { return _ss; }
                set {
                    _ss = value;
                    OnPropertyChanged("SavedState");
                }
            }

            public StateProvider CurrentState { get; private set; }

            /// <summary>
            /// Reused holder for read-only views of older versions, so browsing history never
            /// overwrites CurrentState.
            /// </summary>
            private StateProvider _oldversioncontainer;

            /// <summary>
            /// Returns CurrentState when there is no history or the newest version (the last entry
            /// of AvailableVersions) is selected. Otherwise it loads the selected version through
            /// _getversion, wraps it with location Database in the reused holder and returns that.
            /// Reading this property also sets IsEnabled, so the getter changes state.
            /// </summary>
            public StateProvider SelectedVersionState {
                get {
                    if (!HasVersions || _selversion == AvailableVersions[AvailableVersions.Count - 1]) {
                        IsEnabled = true;
                        return CurrentState;
                    } else {
                        IsEnabled = false;
                        Data.BoltItem itm = _getversion(_selversion);
                        DataProvider prov = new DataProvider() { Item = itm, Location = ItemLocation.Database };
                        _oldversioncontainer.Data = prov;
                        return _oldversioncontainer;
                    }
                }
            }

            private int _selversion;

            /// <summary>
            /// Version loader handed in by Item, which passes its GetBackgroundData: the version is
            /// served from the cache or fetched from the provider and cached.
            /// </summary>
            private Func<int, Data.BoltItem> _getversion;

            /// <summary>
            /// Version numbers offered for browsing, built in ascending order by the constructor
            /// and extended at the end by ReplaceCurrentData. The last entry is treated as the
            /// current one.
            /// </summary>
            public ObservableCollection<int> AvailableVersions { get; private set; }

            /// <summary>
            /// A single version, including the lone 0 of an unsaved item, leaves nothing to browse.
            /// </summary>
            public bool HasVersions { get { return AvailableVersions.Count > 1; } }

            /// <summary>
            /// Also raises IsEnabled and SelectedVersionState, because both depend on whether the
            /// newest version is selected.
            /// </summary>
            public int SelectedVersion {
                get { return _selversion; }
                set {
                    _selversion = value;
                    OnPropertyChanged("SelectedVersion");
                    OnPropertyChanged("IsEnabled");
                    OnPropertyChanged("SelectedVersionState");
                }
            }

            /// <summary>
            /// True when there is something to save: a new item that has been placed somewhere, an
            /// item marked deleted, an item with no saved state, or one whose location or data
            /// differs from SavedState. For example, an existing item whose location went from
            /// Program to Program|Database can commit even though its data is unchanged.
            /// </summary>
            public bool CanCommit {
                get {
                    // && binds tighter than ||, so this reads as (new and placed) or deleted. A
                    // new item that is still Unused falls through to the SavedState test, which is
                    // also true while SavedState is null.
                    if (_overview.State == ItemState.New && CurrentState.Location != ItemLocation.Unused || _overview.State == ItemState.Deleted) {
                        return true;
                    } else {
                        if (SavedState == null) {
                            return true;
                        } else {
                            // The location test comes first and short-circuits; otherwise
                            // DataProvider.Equals compares item and location of the whole
                            // snapshot.
                            return CurrentState.Location != SavedState.Location || !CurrentState.Data.Equals(SavedState);
                        }
                    }
                }
            }

            public bool CanUndo { get { return _undoredo.CanUndo; } }

            public bool CanRedo { get { return _undoredo.CanRedo; } }

            /// <summary>
            /// Manual enable flag, combined with the newest-version test in IsEnabled. The save
            /// methods clear it while work is in progress and set it again afterwards.
            /// </summary>
            private bool _en = true;
            public bool IsEnabled {
                get { return (!HasVersions || _selversion == AvailableVersions[AvailableVersions.Count - 1]) && _en; }
                set { _en = value; OnPropertyChanged("IsEnabled"); }
            }

            public ObservableCollection<Error> Errors { get; private set; }

            /// <summary>
            /// Off while the constructor builds the initial state, and while ReplaceCurrentData
            /// swaps in data of equal content, so those changes record no undo step.
            /// </summary>
            private bool _undoredoactive;

            /// <summary>
            /// Order matters: versions and CurrentState are set up first, then the undo engine,
            /// then the handlers, then the base snapshot. Only after that is recording switched on
            /// and the newest version selected, so setup produces no undo steps.
            /// </summary>
            public EditModel(BoltOverviewItem overview, Func<int, Data.BoltItem> getversion) {
                Errors = new ObservableCollection<Error>();
                _getversion = getversion;
                _overview = overview;
                _overview.PropertyChanged += Overview_PropertyChanged;
                _undoredoactive = false;
                _getversion = getversion;
                AvailableVersions = new ObservableCollection<int>();
                AvailableVersions.CollectionChanged += delegate (object s, NotifyCollectionChangedEventArgs e) {
                    OnPropertyChanged("SelectedVersion");
                    OnPropertyChanged("IsEnabled");
                    OnPropertyChanged("HasVersions");
                };
                int latestversion = overview.Version;
                // Versions run from 1 to latest. An item that has never been saved has version 0
                // and gets the single entry 0, which ReplaceCurrentData removes once a real
                // version arrives. For version 3 the list becomes 1, 2, 3.
                if (latestversion == 0) {
                    AvailableVersions.Add(0);
                } else {
                    for (int l = 1; l <= latestversion; l++) {
                        AvailableVersions.Add(l);
                    }
                }
                _oldversioncontainer = new StateProvider();
                // The newest version is loaded through the same loader used for history browsing,
                // so it also lands in the item's BackgroundData.
                Data.BoltItem itm = getversion(latestversion);
                CurrentState = new StateProvider() { Data = new DataProvider() { Item = itm, Location = _overview.Location } };
                // Only existing items start with a saved state; new ones keep SavedState null, so
                // CanCommit stays true until their first commit.
                if (overview.State == ItemState.Existing) {
                    SavedState = (DataProvider)CurrentState.Data.Clone();
                }
                _undoredo = new UndoRedoEngine(CurrentState);
                ((Notifier)_undoredo).PropertyChanged += delegate (object s, System.ComponentModel.PropertyChangedEventArgs e) {
                    switch (e.PropertyName) {
                        case "CanUndo":
                        case "CanRedo": {
                                OnPropertyChanged(e.PropertyName);
                                break;
                            }
                    }
                };
                ((Notifier)CurrentState).PropertyChanged += CurrentState_PropertyChanged;
                // The Loaded snapshot is the base undo state. It is stored while _undoredoactive
                // is still false.
                _undoredo.SaveState("Loaded", new object[0], false);
                _undoredoactive = true;
                // Selecting the newest version also raises SelectedVersionState and IsEnabled; the
                // overview then gets its initial Edited flag from CanCommit.
                SelectedVersion = AvailableVersions[AvailableVersions.Count - 1];
                _overview.Edited = CanCommit;
            }

            /// <summary>
            /// Flattens a tracked property-change chain into undo arguments, walking e.Origin from
            /// its last entry to its first. Each sender adds its type name, then the value of a
            /// public ID property when its type has one (matched case-insensitively), then the
            /// property name. A trace [(X, A), (Y, B)] where Y has ID 7 gives [Y's type, 7, B, X's
            /// type, A].
            /// </summary>
            static private object[] CreateUndoArgumentsFromTrace(PropertyChangedEventArgsWithTracking e) {
                List<PropertyChangedEventArgsWithTracking.Trace> trc = e.Origin;
                List<object> args = new List<object>();
                for (int i = 0; i < trc.Count; i++) {
                    PropertyChangedEventArgsWithTracking.Trace t = trc[trc.Count - 1 - i];
                    Type tp = t.Sender.GetType();
                    args.Add(tp.ToString());
                    PropertyInfo idpt = tp.GetProperty("ID", BindingFlags.IgnoreCase | BindingFlags.Instance | BindingFlags.Public);
                    if (idpt != null) {
                        args.Add(idpt.GetValue(t.Sender, null));
                    }
                    args.Add(t.PropertyName);
                }
                return args.ToArray();
            }

            /// <summary>
            /// Does nothing unless CanCommit. It stores a clone of CurrentState.Data as SavedState,
            /// clears the overview's Edited flag and re-raises CanCommit, which now reads false
            /// unless the item is new-and-placed or deleted.
            /// </summary>
            internal void Commit() {
                if (CanCommit) {
                    SavedState = (DataProvider)CurrentState.Data.Clone();
                    _overview.Edited = false;
                    OnPropertyChanged("CanCommit");
                }
            }

            /// <summary>
            /// Loads data from outside (a merge, a reset to the saved state, a resolved conflict)
            /// into CurrentState and makes its version the selected, newest entry. Nothing happens
            /// when the item and the location are already equal.
            /// </summary>
            public void ReplaceCurrentData(Data.BoltItem data, ItemLocation loc) {
                if (!data.Equals(CurrentState.Data.Item) || loc != CurrentState.Location) {
                    int oldversion = CurrentState.Item.Data.Version;
                    // When the content is equal and the location unchanged, so that only other
                    // fields differ, the swap runs with undo recording off. The previous flag is
                    // restored afterwards rather than forced on.
                    if (data.HasEqualContent(CurrentState.Data.Item) && loc == CurrentState.Data.Location) {
                        bool active = _undoredoactive;
                        _undoredoactive = false;
                        CurrentState.Data = new DataProvider() { Item = (Data.BoltItem)data.Clone(), Location = loc }; //do not add unnecessary steps to the undo stack
                        _undoredoactive = active;
                    } else {
                        CurrentState.Data = new DataProvider() { Item = (Data.BoltItem)data.Clone(), Location = loc };
                    }
                    // Restamps every stored undo and redo snapshot with the incoming version and
                    // save time.
                    _undoredo.UpdateVersionInformation(data.Version, data.LastSaved);
                    // The placeholder version 0 of an unsaved item is dropped once real data
                    // arrives. The list [0] with incoming version 1 becomes [1].
                    if (oldversion == 0) {
                        AvailableVersions.Remove(oldversion);
                    }
                    // Appended at the end and selected, so this version becomes the one IsEnabled
                    // treats as current.
                    AvailableVersions.Add(data.Version);
                    SelectedVersion = data.Version;
                    // Raised explicitly so that bindings re-read the undo state after the data
                    // swap.
                    OnPropertyChanged("CanUndo");
                    OnPropertyChanged("CanRedo");
                }
            }

            /// <summary>
            /// Steps back one snapshot, and does nothing when there is nothing to undo.
            /// </summary>
            public void Undo() {
                if (_undoredo.CanUndo) {
                    _undoredo.ExecuteUndo(1);
                }
            }

            public void Redo() {
                if (_undoredo.CanRedo) {
                    _undoredo.ExecuteRedo(1);
                }
            }

            /// <summary>
            /// Walks backwards so that RemoveAt does not shift entries still to be checked. For
            /// groups [Save, other, Save] and grp Save, index 2 and then index 0 are removed,
            /// leaving [other].
            /// </summary>
            public void ClearErrors(ErrorGroup grp) {
                int i = Errors.Count;
                while ((--i) >= 0) {
                    if (Errors[i].Group == grp) {
                        Errors.RemoveAt(i);
                    }
                }
            }

            /// <summary>
            /// Every change to CurrentState records an undo step, unless recording is off or the
            /// engine is itself applying an undo or redo. The change is then mirrored onto the
            /// overview item.
            /// </summary>
            private void CurrentState_PropertyChanged(object sender, PropertyChangedEventArgs e) {
                if (_undoredoactive && !_undoredo.Executing) {
                    // Exact type test: tracked events contribute the whole sender chain as undo
                    // arguments, and plain events only the property name.
                    if (e.GetType() == typeof(PropertyChangedEventArgsWithTracking)) {
                        _undoredo.SaveState("EditInformation", CreateUndoArgumentsFromTrace(e as PropertyChangedEventArgsWithTracking), true);
                    } else {
                        _undoredo.SaveState("EditInformation", new object[] { e.PropertyName }, true);
                    }
                }
                OnPropertyChanged("CanCommit");
                // The overview handler is detached while the overview is written. Without that,
                // Overview_PropertyChanged would copy the same values back into CurrentState and
                // trigger this handler again.
                _overview.PropertyChanged -= Overview_PropertyChanged;
                _overview.Update(CurrentState.Item);
                ((NotifyObject<AliasedString>)_overview.Name).Data = CurrentState.Item.Data.Name;
                _overview.Location = CurrentState.Location;
                _overview.Edited = CanCommit;
                _overview.PropertyChanged += Overview_PropertyChanged;
            }

            /// <summary>
            /// Reverse direction: copies name and location from the overview into CurrentState with
            /// the CurrentState handler detached, so the copy records no undo step and does not
            /// bounce back. Edited is then written with this handler detached for the same reason.
            /// </summary>
            private void Overview_PropertyChanged(object sender, PropertyChangedEventArgs e) {
                ((Notifier)CurrentState).PropertyChanged -= CurrentState_PropertyChanged;
                ((NotifyObject<AliasedString>)CurrentState.Item.Definition.Name).Data = ((NotifyObject<AliasedString>)_overview.Name).Data;
                CurrentState.Location = _overview.Location;
                ((Notifier)CurrentState).PropertyChanged += CurrentState_PropertyChanged;
                _overview.PropertyChanged -= Overview_PropertyChanged;
                _overview.Edited = CanCommit;
                _overview.PropertyChanged += Overview_PropertyChanged;
                OnPropertyChanged("CanCommit");
            }
        }

        /// <summary>
        /// One entry of the container list. It holds the overview, a cache of fetched versions and
        /// an EditModel that is created on first access.
        /// </summary>
        public class Item : Notifier {

            private BoltOverviewItem _ov;

            private IDataProvider<BoltOverviewItem, Data.BoltItem> _prov;

            public BoltOverviewItem Overview {
                get { return _ov; }
                private set {
                    _ov = value;
                    OnPropertyChanged("Overview");
                }
            }

            /// <summary>
            /// Cache of version data. The merge code inserts into it before the first higher
            /// version; InspectContent and the no-history merge read index 0, and ExecuteLocalSave
            /// reads the last index.
            /// </summary>
            public ObservableCollection<DataVersion> BackgroundData { get; private set; }

            private EditModel _v;

            /// <summary>
            /// Created lazily, so entries that are only listed do not load their data. The first
            /// read fetches the overview's current version through GetBackgroundData.
            /// </summary>
            public EditModel Model {
                get {
                    if (_v == null) {
                        _v = new EditModel(_ov, GetBackgroundData);
                    }
                    return _v;
                }
            }

            /// <summary>
            /// Lets callers test for an edit session without creating one.
            /// </summary>
            public bool HasModel { get { return _v != null; } }

            /// <summary>
            /// Guards the lookup and fetch in GetBackgroundData.
            /// </summary>
            private object _backgrounddatalock = new object();

            public Item(BoltOverviewItem overview, IDataProvider<BoltOverviewItem, Data.BoltItem> prov) : base() {
                BackgroundData = new ObservableCollection<DataVersion>();
                Overview = overview;
                _prov = prov;
            }

            /// <summary>
            /// Linear search of the cache by version; on a miss it fetches from the provider by ID
            /// and version and caches only non-null results. A null result is returned uncached, so
            /// later calls ask the provider again.
            /// </summary>
            public Data.BoltItem GetBackgroundData(int version) {
                lock (_backgrounddatalock) {
                    int i = 0;
                    Data.BoltItem result = null;
                    while (i < BackgroundData.Count && result == null) {
                        var val = BackgroundData[i++];
                        if (val.Version == version) {
                            result = val.Data;
                        }
                    }
                    if (result == null) {
                        result = _prov.GetDatabaseItemData(_ov.ID, version);
                        if (result != null) {
                            BackgroundData.Add(new DataVersion(version, result));
                        }
                    }
                    return result;
                }
            }

            /// <summary>
            /// Drops the edit session. The next Model read builds a new one from the overview's
            /// current version, without the old undo history or unsaved edits.
            /// </summary>
            public void ResetModel() {
                _v = null;
            }
        }

        /// <summary>
        /// A proposed item that could not be merged automatically, together with the list entries
        /// it may correspond to. ResolveConflict acts on the candidate at SelectedCandidateIndex.
        /// </summary>
        public class ContainerConflict : Notifier {

            public Guid ID { get; private set; }

            public ConflictType Description { get; private set; }

            public BoltOverviewItem ProposedItem { get; private set; }

            public Data.BoltItem ProposedItemData { get; private set; }

            public List<Candidate> Candidates { get; private set; }
            private int _selcandidateIndex;
            public int SelectedCandidateIndex {
                get { return _selcandidateIndex; }
                set { _selcandidateIndex = value; OnPropertyChanged("SelectedCandidateIndex"); }
            }

            public ContainerConflict(ConflictType d, BoltOverviewItem pi, Data.BoltItem pid, List<Candidate> cand) {
                // A fresh Guid per conflict, separate from the item IDs.
                ID = Guid.NewGuid();
                Description = d;
                ProposedItem = pi;
                ProposedItemData = pid;
                Candidates = cand;
            }

            /// <summary>
            /// A list entry that may match a proposed item; SharesContent tells whether the full
            /// content matched and not only the critical part.
            /// </summary>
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
                /// Matching content outranks a higher version. When both have the same content flag
                /// the higher version wins, and equal versions are not better. (shares, v2) beats
                /// (not, v5), and (not, v5) beats (not, v3).
                /// </summary>
                internal bool IsBetterThan(Candidate c) {
                    if (SharesContent == c.SharesContent) {
                        return Version > c.Version;
                    } else {
                        return SharesContent;
                    }
                }
            }
        }

        /// <summary>
        /// Raised when a conflict is resolved onto an existing list entry, carrying the proposed
        /// overview and the entry that takes its place.
        /// </summary>
        public event EventHandler<ItemReplaceEventArgs> ItemReplaced;

        public class ItemReplaceEventArgs : EventArgs {

            public Item TargeBoltOverviewItem { get; private set; }

            public BoltOverviewItem OrginalItem { get; private set; }

            public ItemReplaceEventArgs(BoltOverviewItem orig, Item by) {
                TargeBoltOverviewItem = by;
                OrginalItem = orig;
            }
        }

        protected void OnItemReplaced(BoltOverviewItem orig, Item by) {
            if (ItemReplaced != null) {
                ItemReplaced.Invoke(this, new ItemReplaceEventArgs(orig, by));
            }
        }

        public event EventHandler<ErrorEventArgs> ErrorReceived;

        /// <summary>
        /// Passes provider errors on with the container as sender.
        /// </summary>
        private void _ErrorReceived(object sender, ErrorEventArgs e) {
            if (ErrorReceived != null) {
                ErrorReceived.Invoke(this, e);
            }
        }

        private RequestQueue _requestqueue;

        private IDataProvider<BoltOverviewItem, Data.BoltItem> _provider;

        private string _title;
        public string Title {
            get { return _title; }
            set {
                _title = value;
                OnPropertyChanged("Title");
            }
        }

        public ObservableCollection<Item> Items { get; private set; }

        /// <summary>
        /// IDs of database items changed elsewhere whose changes were not applied because the local
        /// copy differs. While it holds any entry, every database save or delete is refused with an
        /// error.
        /// </summary>
        public ObservableCollection<Guid> ExternalDatabaseUpdates { get; private set; }

        /// <summary>
        /// With Complete, items found only in the database are listed with their data; otherwise
        /// only their overview is listed and the data is fetched on demand.
        /// </summary>
        public DataContainerItemOptions ItemMode { get; private set; }

        public ObservableCollection<ContainerConflict> UnresolvedConflicts { get; private set; }
        private readonly object _conflictlock = new object();
        /// <summary>
        /// Conflict entries are added under _conflictlock.
        /// </summary>
        private void AddConflict(ConflictType descr, BoltOverviewItem itm, Data.BoltItem dt, List<ContainerConflict.Candidate> cand) {
            lock (_conflictlock) {
                UnresolvedConflicts.Add(new ContainerConflict(descr, itm, dt, cand));
            }
        }

        private bool _databaseLoaded;
        /// <summary>
        /// Set at the end of LoadDatabaseItems and cleared by Clear. LoadDatabaseItems returns at
        /// once while it is true, and ResolveConflict refuses to run while it is false.
        /// </summary>
        public bool DatabaseLoaded {
            get { return _databaseLoaded; }
            private set {
                _databaseLoaded = value;
                OnPropertyChanged("DatabaseLoaded");
            }
        }

        private bool _programLoaded;
        public bool ProgramLoaded {
            get { return _programLoaded; }
            private set {
                _programLoaded = value;
                OnPropertyChanged("ProgramLoaded");
            }
        }

        private bool _projectLoaded;
        public bool ProjectLoaded {
            get { return _projectLoaded; }
            private set {
                _projectLoaded = value;
                OnPropertyChanged("ProjectLoaded");
            }
        }

        private bool _updatesComplete;
        /// <summary>
        /// Only UpdateItems touches this: it is cleared when a batch starts while parked updates
        /// exist and set again when that batch ends.
        /// </summary>
        public bool UpdatesComplete {
            get { return _updatesComplete; }
            private set {
                _updatesComplete = value;
                OnPropertyChanged("UpdatesComplete");
            }
        }

        /// <summary>
        /// Only creates the empty collections; nothing is loaded until Load is called.
        /// </summary>
        public BoltDataContainer(IDataProvider<BoltOverviewItem, Data.BoltItem> provider, DataContainerItemOptions itemmode = DataContainerItemOptions.Complete) : base() {
            _requestqueue = new RequestQueue();
            _provider = provider;
            Items = new ObservableCollection<Item>();
            ItemMode = itemmode;
            UnresolvedConflicts = new ObservableCollection<ContainerConflict>();
            ExternalDatabaseUpdates = new ObservableCollection<Guid>();
        }

        /// <summary>
        /// Bit test: true when every bit of testlocation is set in reflocation. Program|Database
        /// contains Database, while Program alone does not.
        /// </summary>
        private bool ContainsLocation(ItemLocation reflocation, ItemLocation testlocation) {
            return ((reflocation & testlocation) == testlocation);
        }

        /// <summary>
        /// Reconciles the list with the database. It strips the Database flag from local entries
        /// and drops entries held nowhere locally, restores the flag where version and data match
        /// the database, parks differing entries as external updates and lists database-only items.
        /// Parked conflicts are then retried.
        /// </summary>
        private void LoadDatabaseItems() {
            lock (loadedLock) {
                if (DatabaseLoaded) { return; } //Prevent double loading
                                                //Check for items in database on list update items in the list accordingly and remove if not on list, mark to 

                ExternalDatabaseUpdates.Clear();

                // First pass: entries also held in Program or Project stay but lose the Database
                // bit, so only a match found below restores it. Other entries are removed without
                // advancing i, because RemoveAt shifts the next entry into slot i.
                bool items = Items.Count > 0;
                int i = 0;
                while (items) {
                    if (ContainsLocation(Items[i].Overview.Location, ItemLocation.Program) || ContainsLocation(Items[i].Overview.Location, ItemLocation.Project)) {
                        // CanCommit is read before the location change. An entry without pending
                        // edits is committed afterwards, so the location change alone does not
                        // mark it edited; real edits stay uncommitted. Reading Model here creates
                        // the edit session of every kept entry.
                        bool move = Items[i].Model.CanCommit;
                        Items[i].Overview.Location &= ~ItemLocation.Database;
                        if (!move) {
                            Items[i].Model.Commit();
                        }
                        ++i;
                    } else {
                        Items.RemoveAt(i);
                    }
                    items = i < Items.Count;
                }
                // Only entries present before this loop are compared; entries appended by
                // AddToItemList below are not searched again.
                int length = Items.Count;
                List<BoltOverviewItem> inDatabase = _provider.GetDatabaseItems();
                List<Guid> updates = new List<Guid>();
                foreach (BoltOverviewItem dbit in inDatabase) {
                    bool exists = false;
                    int j = -1;
                    // Finds the entry with the same ID. exists becomes true only when its version
                    // equals the database version and its cached data for that version Equals the
                    // stored data; j records the ID match either way.
                    for (i = 0; i < length && !exists; i++) {
                        if (Items[i].Overview.ID == dbit.ID) {
                            j = i;
                            if (Items[i].Overview.Version == dbit.Version) {
                                //List Item has the same version as the item in the database
                                Data.BoltItem itmdata = _provider.GetDatabaseItemData(dbit.ID, dbit.Version);
                                // GetBackgroundData also caches the local version's data if it was
                                // not loaded yet.
                                exists = Items[i].GetBackgroundData(Items[i].Overview.Version).Equals(itmdata);
                            }
                        }
                    }
                    // Match: the Database bit is restored, with the same commit rule as the first
                    // pass.
                    if (exists == true) {
                        //Match found
                        bool move = Items[j].Model.CanCommit;
                        Items[j].Overview.Location |= ItemLocation.Database;
                        if (!move) {
                            Items[j].Model.Commit();
                        }
                    } else {
                        // Same ID but a different version or different data: the ID is parked as
                        // an external update and the local entry is left as it is.
                        if (j != -1) {
                            //Version is different a check is required for an update 
                            updates.Add(dbit.ID);
                        } else {
                            // Database-only item: listed with its data in Complete mode, otherwise
                            // with its overview only.
                            AddToItemList(dbit, ItemMode == DataContainerItemOptions.Complete ? _provider.GetDatabaseItemData(dbit.ID, dbit.Version) : null);
                        }
                    }
                }
                //Loaded data can contain conflicts when merging with local data: try again
                List<ContainerConflict> conflicts = new List<ContainerConflict>();
                // Conflicts recorded before this load are copied out, cleared and passed through
                // TryAddOrMergeItem again against the refreshed list; any still unresolved are
                // recorded anew.
                foreach (ContainerConflict conflict in UnresolvedConflicts) {
                    conflicts.Add(conflict);
                }
                UnresolvedConflicts.Clear();
                foreach (ContainerConflict conflict in conflicts) {
                    TryAddOrMergeItem(conflict.ProposedItem, conflict.ProposedItemData);
                }
                // DatabaseLoaded is set before the parked updates are published, so handlers of
                // ExternalDatabaseUpdates see a loaded container.
                DatabaseLoaded = true;
                foreach (Guid val in updates) {
                    ExternalDatabaseUpdates.Add(val);
                }
            }
        }

        /// <summary>
        /// Held by LoadDatabaseItems and ResolveConflict, so a reload and a conflict resolution do
        /// not interleave.
        /// </summary>
        private readonly object loadedLock = new object();
        /// <summary>
        /// Wraps each program item as an Existing overview at the Program location and merges it,
        /// which can add the Program bit to an entry already loaded from the database.
        /// </summary>
        private void LoadProgramItems() {
            List<Data.BoltItem> inProgram = _provider.GetProgramItemDatas();
            foreach (Data.BoltItem itmdata in inProgram) {
                TryAddOrMergeItem(_provider.CreateItem(itmdata, ItemLocation.Program, ItemState.Existing), itmdata);
            }
            ProgramLoaded = true;
        }

        /// <summary>
        /// Same as LoadProgramItems for the project store, with the Project location.
        /// </summary>
        private void LoadProjectItems() {
            List<Data.BoltItem> inProject = _provider.GetProjectItemDatas();
            foreach (Data.BoltItem itmdata in inProject) {
                TryAddOrMergeItem(_provider.CreateItem(itmdata, ItemLocation.Project, ItemState.Existing), itmdata);
            }
            ProjectLoaded = true;
        }

        /// <summary>
        /// Inspects the content of newitmdata to match to with the content of the BoltItemData in the given list item
        /// </summary>
        /// <param name="listitem">The item in the item list on which the comparison must be performed</param>
        /// <param name="newitm">The new item</param>
        /// <param name="newitmdata">The data that must be compared to the content of the list items dataobject</param>
        /// <param name="candidates">List of refrences</param>
        private void InspectContent(Item listitem, BoltOverviewItem newitm, Data.BoltItem newitmdata, ref List<ContainerConflict.Candidate> candidates) {
            // A null newitmdata adds nothing. With history, each history entry of the list item
            // whose critical-content hash equals the new data's adds a candidate, with
            // SharesContent set when the full content hash also matches.
            if (newitmdata != null) {
                if (listitem.Overview.History != null && listitem.Overview.History.Count > 0) { // Has Version information
                    foreach (VersionInformation ver in listitem.Overview.History) {
                        if (ver.CriticalContentHashCode == newitmdata.GetCriticalContentHashCode()) {  // all relevant data matches
                            candidates.Add(new ContainerConflict.Candidate(listitem, ver.ContentHashCode == newitmdata.GetContentHashCode(), ver.Version));
                        }
                    }
                } else { // No history items in new item
                    // Without history, the first cached version is compared; an item holding none
                    // loads its current version on demand.
                    DataVersion currdata = listitem.BackgroundData.Count > 0 ? listitem.BackgroundData[0] : new DataVersion(listitem.Overview.Version, listitem.GetBackgroundData(listitem.Overview.Version));
                    // A null result from the provider adds no candidate.
                    if (currdata.Data != null && currdata.Data.GetCriticalContentHashCode() == newitmdata.GetCriticalContentHashCode()) { //Seems to match uncritical content not taken into account
                        candidates.Add(new ContainerConflict.Candidate(listitem, currdata.Data.HasEqualContent(newitmdata), currdata.Version));
                    }
                }
            }
        }

        /// <summary>
        /// Both the item and it's data are added to the list
        /// </summary>
        /// <param name="itm">the item</param>
        /// <param name="itmdata">it's data</param>
        private void AddToItemList(BoltOverviewItem itm, Data.BoltItem itmdata) {
            // A new entry starts Edited when its state is New, so unsaved additions show as
            // pending.
            Item listitem = new Item(itm, _provider);
            if (itmdata != null) {
                listitem.BackgroundData.Add(new DataVersion(itm.Version, itmdata));
            }
            listitem.Overview.Edited = listitem.Overview.State == ItemState.New;
            Items.Add(listitem);
        }

        /// <summary>
        /// Fetches the overview and then the data of its current version from the database; an ID
        /// the database does not return adds nothing.
        /// </summary>
        private void AddToItemList(Guid ID) {
            BoltOverviewItem itm = _provider.GetDatabaseItem(ID);
            if (itm != null) {
                Item listitem = new Item(itm, _provider);
                Data.BoltItem itmdata = _provider.GetDatabaseItemData(itm.ID, itm.Version);
                listitem.BackgroundData.Add(new DataVersion(itm.Version, itmdata));
                listitem.Overview.Edited = listitem.Overview.State == ItemState.New;
                Items.Add(listitem);
            }
        }

        /// <summary>
        /// Three-step placement: merge into the entry with the same ID, else raise a
        /// possible-duplicate conflict for look-alike content, else append a new entry.
        /// TryMergeItem returns true as soon as the IDs match, whatever the merge did.
        /// </summary>
        private void TryAddOrMergeItem(BoltOverviewItem itm, Data.BoltItem itmdata) {
            bool match = false;
            int i = 0;
            while (!match && i < Items.Count) {
                match = TryMergeItem(Items[i++], itm, itmdata);
            }
            if (!match) { //Inspect if the content of the item is already available in the container
                match = TryFindPossibleDuplicates(itm, itmdata);
            }
            if (!match) {
                AddToItemList(itm, itmdata);
            }
        }

        /// <summary>
        /// Counts the shared prefix of both histories (lon) and compares their lengths: the
        /// incoming item is newer, equal or older. When the shorter history is fully shared the
        /// merge goes ahead; otherwise a DifferentHistory conflict names the list entry with its
        /// latest version.
        /// </summary>
        private void TryMergeItemBothWithHistory(Item listitem, BoltOverviewItem newitm, Data.BoltItem newitmdata) {
            var lh = listitem.Overview.History;
            var nh = newitm.History;
            //Item is already known in the local database
            int lon = 0; //last common version number
            int i = 0;
            int length = System.Math.Min(lh.Count, nh.Count);
            // i++ sits inside the comparison, and a mismatch jumps i to length to stop. Local [v1,
            // v2] and incoming [v1, v2, v3] give lon 2, equal to the local length, so the newer
            // item is taken.
            while (i < length) {
                if (lh[i].Equals(nh[i++])) {
                    ++lon;
                } else {
                    i = length;
                }
            }

            // Newer incoming item: update the overview, merge locations, cache the new version,
            // load it into the edit session, commit it and write it to the local stores.
            if (lh.Count < nh.Count) { //the item in the list is older than the item that we want to merge
                if (lon == lh.Count) {  //no conflicts
                    listitem.Overview.Update(newitm);
                    listitem.Overview.Location |= newitm.Location;
                    if (listitem.GetBackgroundData(newitm.Version) == null) {
                        listitem.BackgroundData.Add(new DataVersion(newitm.Version, newitmdata));
                    }
                    listitem.Model.ReplaceCurrentData(newitmdata, listitem.Overview.Location);
                    listitem.Model.Commit();
                    // Writes the data to each local store (Program, Project) whose bit is in the
                    // merged location.
                    ExecuteLocalSave(listitem);
                    listitem.Model.IsEnabled = true;
                } else {
                    List<ContainerConflict.Candidate> cand = new List<ContainerConflict.Candidate>();
                    cand.Add(new ContainerConflict.Candidate(listitem, false, lh[lh.Count - 1].Version));
                    AddConflict(ConflictType.DifferentHistory, newitm, newitmdata, cand);
                }
            } else if (lh.Count == nh.Count) { //match found
                if (lon == lh.Count) {
                    listitem.Overview.Location |= newitm.Location; //merge locations
                    int j = 0;
                    bool found = false;
                    // Keeps BackgroundData in ascending version order. The loop stops at the
                    // version if it is cached, or inserts before the first higher version (j has
                    // already advanced, hence j - 1). Cached [1, 3] and version 2 become [1, 2,
                    // 3].
                    while (!found && j < listitem.BackgroundData.Count) {
                        var bd = listitem.BackgroundData[j++];
                        if (bd.Version == newitm.Version) {
                            found = true;
                        } else if (bd.Version > newitm.Version) {
                            listitem.BackgroundData.Insert(j - 1, new DataVersion(newitm.Version, newitmdata));
                            found = true;
                        }
                    }
                    // When every cached version is lower, GetBackgroundData first fetches from the
                    // provider and caches a non-null result itself; only a null fetch leads to the
                    // incoming data being appended.
                    if (!found && listitem.GetBackgroundData(newitm.Version) == null) {
                        listitem.BackgroundData.Add(new DataVersion(newitm.Version, newitmdata));
                    }
                } else {
                    List<ContainerConflict.Candidate> cand = new List<ContainerConflict.Candidate>();
                    cand.Add(new ContainerConflict.Candidate(listitem, false, lh[lh.Count - 1].Version));
                    AddConflict(ConflictType.DifferentHistory, newitm, newitmdata, cand);
                }
            } else {
                // Older incoming item whose whole history is a prefix of the local one: the
                // locations merge and the version is cached in the same way.
                if (lon == nh.Count) { // the newly received version is older
                    listitem.Overview.Location |= newitm.Location;
                    int j = 0;
                    bool found = false;
                    while (!found && j < listitem.BackgroundData.Count) {
                        var bd = listitem.BackgroundData[j++];
                        if (bd.Version == newitm.Version) {
                            found = true;
                        } else if (bd.Version > newitm.Version) {
                            listitem.BackgroundData.Insert(j - 1, new DataVersion(newitm.Version, newitmdata));
                            found = true;
                        }
                    }
                    if (!found && listitem.GetBackgroundData(newitm.Version) == null) {
                        listitem.BackgroundData.Add(new DataVersion(newitm.Version, newitmdata));
                    }
                } else {
                    List<ContainerConflict.Candidate> cand = new List<ContainerConflict.Candidate>();
                    cand.Add(new ContainerConflict.Candidate(listitem, false, lh[lh.Count - 1].Version));
                    AddConflict(ConflictType.DifferentHistory, newitm, newitmdata, cand);
                }
            }
        }

        /// <summary>
        /// Only the list entry has history. A VersionInformation built from the incoming data is
        /// looked up in it. When found, the locations merge (into the edit session too) and the
        /// data is cached; otherwise the version number and content hash decide between merging the
        /// location and raising ContentClash.
        /// </summary>
        private void TryMergeItemListItemWithHistory(Item listitem, BoltOverviewItem newitm, Data.BoltItem newitmdata) {
            // item in the list has a history. check if the version of the item we want to merge is known to the item
            VersionInformation verify = new VersionInformation(newitm.Version, newitm.LastSaved, newitmdata.GetStaticHashCode(), newitmdata.GetContentHashCode(), newitmdata.GetCriticalContentHashCode());
            bool founditem = false;
            int i = 0;
            while (!founditem && i < listitem.Overview.History.Count) {
                var intlist = listitem.Overview.History[i++];
                founditem = intlist.Equals(verify);
            }
            if (founditem) {
                listitem.Overview.Location |= newitm.Location;
                if (listitem.HasModel) {
                    listitem.Model.CurrentState.Location = listitem.Overview.Location;
                    // Requires SavedState whenever a model exists. Setting CurrentState.Location
                    // goes through CurrentState_PropertyChanged, and SavedState gains the incoming
                    // bits so that the added location alone does not count as an edit.
                    listitem.Model.SavedState.Location |= newitm.Location;
                }
                int j = 0;
                bool found = false;
                while (!found && j < listitem.BackgroundData.Count) {
                    var bd = listitem.BackgroundData[j++];
                    if (bd.Version == newitm.Version) {
                        found = true;
                    } else if (bd.Version > newitm.Version) {
                        listitem.BackgroundData.Insert(j - 1, new DataVersion(newitm.Version, newitmdata));
                        found = true;
                    }
                }
                if (!found && listitem.GetBackgroundData(newitm.Version) == null) {
                    listitem.BackgroundData.Add(new DataVersion(newitm.Version, newitmdata));
                }
            } else {
                // A version number within the history is checked against History[version - 1], so
                // version 2 reads History[1]. A matching hash is confirmed with the cached data;
                // when no data can be loaded for that version, nothing is done.
                if (newitm.Version > 0 && newitm.Version <= listitem.Overview.History.Count) {
                    var va = listitem.Overview.History[newitm.Version - 1];
                    if (va.ContentHashCode == newitmdata.GetContentHashCode()) {
                        var lidt = listitem.GetBackgroundData(newitm.Version);
                        if (lidt != null) {
                            if (lidt.HasEqualContent(newitmdata)) {
                                //Contents match the list item has been updated
                                listitem.Overview.Location |= newitm.Location;
                            } else {
                                List<ContainerConflict.Candidate> cand = new List<ContainerConflict.Candidate>();
                                cand.Add(new ContainerConflict.Candidate(listitem, false, newitm.Version));
                                AddConflict(ConflictType.ContentClash, newitm, newitmdata, cand);
                            }
                            return;
                        }
                    } else {
                        // Same version number with a different content hash: content clash.
                        List<ContainerConflict.Candidate> cand = new List<ContainerConflict.Candidate>();
                        cand.Add(new ContainerConflict.Candidate(listitem, false, newitm.Version));
                        AddConflict(ConflictType.ContentClash, newitm, newitmdata, cand);
                        return;
                    }
                } else {
                    //Search version by content
                    founditem = false;
                    // The version is not in the history, so the history is searched for an entry
                    // with the same content hash. A hash hit is confirmed with HasEqualContent
                    // when that version's data can be loaded; when it cannot, the hash hit alone
                    // counts as found.
                    i = 0;
                    bool backgrounddatamissing = false;
                    while (!founditem && i < listitem.Overview.History.Count) {
                        var intlist = listitem.Overview.History[i++];
                        founditem = intlist.ContentHashCode == newitmdata.GetContentHashCode();
                        if (founditem) {
                            var lidt = listitem.GetBackgroundData(intlist.Version);
                            if (lidt != null) {
                                founditem = lidt.HasEqualContent(newitmdata);
                            } else {
                                backgrounddatamissing = true;
                            }
                        }
                    }
                    if (founditem) {
                        //Item with matching content found
                        listitem.Overview.Location |= newitm.Location;
                        return;
                    } else {
                        // No content match: a ContentClash for the incoming version.
                        if (!backgrounddatamissing) {
                            List<ContainerConflict.Candidate> cand = new List<ContainerConflict.Candidate>();
                            cand.Add(new ContainerConflict.Candidate(listitem, false, newitm.Version));
                            AddConflict(ConflictType.ContentClash, newitm, newitmdata, cand);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only the incoming item has history. It is compared with the list entry's current edit
        /// state: equal content adopts the incoming overview, replaces the data and commits it, and
        /// different content raises ContentClash. At least one cached version is required.
        /// </summary>
        private void TryMergeItemNewItemWithHistory(Item listitem, BoltOverviewItem newitm, Data.BoltItem newitmdata) {
            var lo = listitem.BackgroundData[0].Data;
            if (!listitem.HasModel) { //Initiate edit state in order to access data comparison
                // The comparison runs against the edit state, so the model is created here when
                // it does not exist yet.
                _ = listitem.Model;
            }
            //Compare content ov the added item with that of the item in edit state
            //history can be accounted for as the dataitems share the same ID
            EditModel.DataProvider ss = listitem.Model.CurrentState.Data;
            if (ss.Item.HasEqualContent(newitmdata)) {
                listitem.Overview.Update(newitm);
                listitem.Overview.Location |= ss.Location; //Transfer the location to the overview item as thats what we use to save the data
                listitem.BackgroundData[0] = new DataVersion(1, newitmdata); //FORCE equal item version number, let user deal with changes. (can be changed to versionsnumber+1) depending on desired progression
                if (listitem.HasModel) {
                    listitem.Model.ReplaceCurrentData(newitmdata, listitem.Overview.Location);
                }
                // Commit stores the replaced data as SavedState before the local save writes it
                // out.
                listitem.Model.Commit();
                ExecuteLocalSave(listitem);
                listitem.Model.IsEnabled = true;
            } else {
                //proposed item differs from item in model
                //propose conflict 
                List<ContainerConflict.Candidate> cand = new List<ContainerConflict.Candidate>();
                cand.Add(new ContainerConflict.Candidate(listitem, false, newitm.Version));
                AddConflict(ConflictType.ContentClash, newitm, newitmdata, cand);
            }
        }

        /// <summary>
        /// Neither side has history, so only the first cached version is compared, which requires
        /// at least one. Equal content updates the overview and merges locations; anything else is
        /// a ContentClash.
        /// </summary>
        private void TryMergeItemWithoutHistory(Item listitem, BoltOverviewItem newitm, Data.BoltItem newitmdata) {
            //No history could be found for any of the two items
            if (listitem.BackgroundData[0].Data.HasEqualContent(newitmdata)) {
                //content matches 
                listitem.Overview.Update(newitm);
                listitem.Overview.Location |= newitm.Location;
            } else {
                //content clash, user made changes and local storage got shared with a version of the item that was also changed
                List<ContainerConflict.Candidate> cand = new List<ContainerConflict.Candidate>();
                cand.Add(new ContainerConflict.Candidate(listitem, false, newitm.Version));
                AddConflict(ConflictType.ContentClash, newitm, newitmdata, cand);
            }
        }

        /// <summary>
        /// Tries to merge the given item with a boltitem that has probable the same content
        /// </summary>
        /// <param name="listitem">The list item that will act as the merge target</param>
        /// <param name="newitm">The new item</param>
        /// <param name="newitmdata">The data of the new item</param>
        /// <returns>True on succes</returns>
        private bool TryMergeItem(Item listitem, BoltOverviewItem newitm, Data.BoltItem newitmdata) {
            bool result = false;
            if (listitem.Overview.ID == newitm.ID) {
                // History counts as present only when it is non-null and non-empty; the four
                // combinations pick the four merge strategies.
                bool historyitem = listitem.Overview.History != null && listitem.Overview.History.Count > 0;
                bool historynewitem = (newitm.History != null && newitm.History.Count > 0);
                if (historyitem && historynewitem == true) {
                    //Merges two items based on their version histories
                    TryMergeItemBothWithHistory(listitem, newitm, newitmdata);
                } else if (historyitem == true) {   // Has Version information verify version information in item, obtain version and try merging
                    TryMergeItemListItemWithHistory(listitem, newitm, newitmdata);
                } else if (historynewitem == true) { // item to merge with has version information
                    TryMergeItemNewItemWithHistory(listitem, newitm, newitmdata);
                } else { //No history in any item
                    TryMergeItemWithoutHistory(listitem, newitm, newitmdata);
                }
                result = true;
            }
            return result;
        }

        /// <summary>
        /// the given item has not been matched to any item in the container.
        /// this method performs checks on the given data to see if we 
        /// can match is with a known item, in the case there are multiple best matches
        /// a conflict will be proposed.
        /// </summary>
        /// <param name="newitm">the item that was not matched</param>
        /// <param name="newitmdata">the data of the item that will be checked against other data in the container</param>
        /// <returns>True if any action was performed, false if it was not possible to resolve the issue</returns>
        private bool TryFindPossibleDuplicates(BoltOverviewItem newitm, Data.BoltItem newitmdata) {
            List<ContainerConflict.Candidate> cand = new List<ContainerConflict.Candidate>();
            foreach (Item listitem in Items) {
                InspectContent(listitem, newitm, newitmdata, ref cand);
            }
            //Resolve best match options 
            for (int i = cand.Count - 1; i >= 0; i--) {
                ContainerConflict.Candidate candidate = cand[i];
                bool cont = false;
                for (int j = i - 1; !cont && j >= 0; j--) { //Remove lesser matches
                    cont = cand[j].IsBetterThan(candidate);
                }
                if (cont) {
                    cand.RemoveAt(i);
                    continue;
                }
            }
            //Return result 
            if (cand.Count > 0) {
                AddConflict(ConflictType.PossibleDuplicate, newitm, newitmdata, cand);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Single-item database write. The write is skipped when the stored data has the same
        /// static hash and is Equal. Otherwise the data is saved and the database polled until
        /// LastSaved moves off the value read before the save or DatabaseResponseTime seconds pass,
        /// and then the stored copy is applied by a forced update.
        /// </summary>
        private void SaveOnDatabase(Item itm) {
            if (ExternalDatabaseUpdates.Count == 0) {
                try {
                    // The status is set on the current data before it is compared and saved, so it
                    // is part of what is written.
                    itm.Model.CurrentState.Item.Definition.Status = DatabaseStatus.Item;
                    bool docontinue = true;
                    Data.BoltItem prevDBdata = _provider.GetDatabaseItemData(itm.Overview.ID);
                    if (prevDBdata != null) {
                        if (itm.Model.CurrentState.Item.Data.GetStaticHashCode() == prevDBdata.GetStaticHashCode()) {
                            docontinue = !itm.Model.CurrentState.Item.Data.Equals(prevDBdata);
                        }
                    }
                    if (docontinue) {
                        // Reference time for detecting the write: the stored copy's LastSaved, or
                        // the overview's when the item is not in the database yet.
                        DateTime dbdatetime = itm.Overview.LastSaved;
                        if (prevDBdata != null) {
                            dbdatetime = prevDBdata.LastSaved;
                        }
                        _provider.SaveItemDataInDatabase(itm.Model.CurrentState.Data.Item);
                        itm.Overview.State = ItemState.Existing;
                        DateTime start = DateTime.Now;
                        bool timeout = true;
                        // Polls while the stored LastSaved still equals the reference; a null read
                        // keeps polling, and read failures keep polling until the time limit
                        // passes.
                        while (timeout) {
                            try {
                                DatabaseResult result;
                                prevDBdata = _provider.GetDatabaseItemData(itm.Overview.ID, out result);
                                if (DateTime.Now.Subtract(start).TotalSeconds > ContainerConstants.DatabaseResponseTime) {
                                    timeout = false;
                                } else if (prevDBdata != null) {
                                    timeout = (prevDBdata.LastSaved == dbdatetime);
                                }
                            } catch (Exception) {
                                timeout = DateTime.Now.Subtract(start).TotalSeconds <= ContainerConstants.DatabaseResponseTime;
                            }
                        }
                        // force applies the stored data whatever the local content is and clears
                        // any parked update for this ID; it runs through the queue's WaitFor.
                        UpdateDatabaseItem(itm.Overview.ID, true);
                    }
                } catch (Exception e) {
                    // Exceptions become Save errors on the item instead of propagating; SaveItem
                    // then leaves the item uncommitted because Errors is not empty.
                    itm.Model.Errors.Add(new Error() { Description=e.Message, Group=ErrorGroup.Save });
                }
            } else {
                _ErrorReceived(this, new ErrorEventArgs(ErrorType.Database, "The local database is not synced with the central database. Refresh your database before saving."));
                itm.Model.Errors.Add(new Error() { Description="The local database is not synced with the central database. Refresh your database before saving.", Group=ErrorGroup.Save });
            }
        }

        /// <summary>
        /// Batch database write: the same unchanged check per item, one SaveItemDataInDatabase call
        /// for the changed ones, then polling until each one's LastSaved passes its reference time.
        /// Unchanged items are left out of the save but still reach the caller's commit loop.
        /// </summary>
        private void SaveOnDatabase(List<Item> itm) {
            if (ExternalDatabaseUpdates.Count == 0) {
                try {
                    List<Item> itomit = new List<Item>();
                    List<Data.BoltItem> itomittem = new List<Data.BoltItem>();
                    List<DateTime> dbdatetimes = new List<DateTime>();
                    foreach (var val in itm) { //Collect
                        val.Model.CurrentState.Item.Definition.Status = DatabaseStatus.Item;

                        bool docontinue = true;
                        Data.BoltItem prevDBdata = _provider.GetDatabaseItemData(val.Overview.ID);
                        if (prevDBdata != null) {
                            if (val.Model.CurrentState.Item.Data.GetStaticHashCode() == prevDBdata.GetStaticHashCode()) {
                                docontinue = !val.Model.CurrentState.Item.Data.Equals(prevDBdata);
                            }
                        }
                        if (docontinue) {
                            itomit.Add(val);
                            itomittem.Add(val.Model.CurrentState.Data.Item);
                            DateTime dbdatetime = val.Overview.LastSaved;
                            if (prevDBdata != null) {
                                dbdatetime = prevDBdata.LastSaved;
                            }
                            dbdatetimes.Add(dbdatetime);
                        }
                    }
                    if (itomit.Count > 0) {
                        _provider.SaveItemDataInDatabase(itomittem);
                        foreach (var val in itomit) {
                            val.Overview.State = ItemState.Existing;
                        }
                        DateTime start = DateTime.Now;
                        bool timeout = true;
                        // log[j] latches true once item j's stored LastSaved is later than its
                        // reference; the loop ends when every entry is true or the time limit
                        // passes.
                        bool[] log = new bool[itomit.Count];
                        while (timeout) {
                            Data.BoltItem prevDBdata;
                            try {
                                for (int j = 0; j < itomit.Count; j++) {
                                    DatabaseResult result;
                                    prevDBdata = _provider.GetDatabaseItemData(itomit[j].Overview.ID, out result);
                                    // A confirmed item stays true without being re-tested; a null
                                    // read leaves it false.
                                    log[j] = log[j] ? true : (prevDBdata != null ? prevDBdata.LastSaved > dbdatetimes[j] : false);
                                }
                                DateTime end = DateTime.Now;
                                TimeSpan elapsed = end.Subtract(start);
                                // The limit grows with the batch: for 3 items it is the smaller of
                                // three times DatabaseResponseTime and
                                // DatabaseMaxmimumResponseTime.
                                if (elapsed.TotalSeconds > System.Math.Min(ContainerConstants.DatabaseResponseTime * itomit.Count, ContainerConstants.DatabaseMaxmimumResponseTime)) { timeout = false; }//Time limit: 15 seconds per item to save
                                else {
                                    timeout = false;
                                    for (int i = 0; !timeout && i < log.Length; i++) {
                                        timeout = !log[i];
                                    }
                                }
                            } catch (Exception) {
                                timeout = DateTime.Now.Subtract(start).TotalSeconds <= System.Math.Min(ContainerConstants.DatabaseResponseTime * itomit.Count, ContainerConstants.DatabaseMaxmimumResponseTime);
                            }
                        }
                        // Confirmed items are refreshed from the database by a forced update; the
                        // rest get a timeout error, which keeps SaveItems from committing them.
                        for (int i = 0; i < itomit.Count; i++) {
                            if (log[i]) {
                                UpdateDatabaseItem(itomit[i].Overview.ID, true);
                            } else {
                                itomit[i].Model.Errors.Add(new Error() { Description="Server response timeout", Group=ErrorGroup.Save });
                            }
                        }
                    }
                } catch (Exception e) {
                    // A failed read or write puts its message on every item of the batch, as the single save does for its item.
                    foreach (var val in itm) {
                        val.Model.Errors.Add(new Error() { Description=e.Message, Group=ErrorGroup.Save });
                    }
                }
            } else {
                _ErrorReceived(this, new ErrorEventArgs(ErrorType.Database, "The local database is not synced with the central database. Refresh your database before saving."));
                foreach (var val in itm) {
                    val.Model.Errors.Add(new Error() { Description="The local database is not synced with the central database. Refresh your database before saving.", Group=ErrorGroup.Save });
                }
            }
        }

        /// <summary>
        /// Deletes the stored data of the current item. IsEnabled is set again whether or not the
        /// delete throws; the refusal branch leaves it to the caller.
        /// </summary>
        private void DeleteOnDatabase(Item itm) {
            if (ExternalDatabaseUpdates.Count == 0) {
                try {
                    _provider.DeleteItemDataInDatabase(itm.Model.CurrentState.Data.Item);
                } catch (Exception e) {
                    itm.Model.Errors.Add(new Error() { Description=e.Message, Group=ErrorGroup.Save });
                } finally {
                    itm.Model.IsEnabled = true;
                }
            } else {
                _ErrorReceived(this, new ErrorEventArgs(ErrorType.Database, "The local database is not synced with the central database. Refresh your database first."));
                itm.Model.Errors.Add(new Error() { Description="The local database is not synced with the central database. Refresh your database first.", Group=ErrorGroup.Save });
            }
        }

        /// <summary>
        /// Executes the local save stated in the data container of the given item (local harddisk or local data location)
        /// </summary>
        /// <param name="itm">The item to save</param>
        private void ExecuteLocalSave(Item itm) {
            //When item is marked for saving in the program location save the item accordingly
            try {
                // Prefers the live edit data and, without a model, writes the last cached version.
                // Each local store whose bit is in the overview location gets a save, and the item
                // becomes Existing.
                Data.BoltItem dt = itm.HasModel ? itm.Model.CurrentState.Data.Item : itm.BackgroundData[itm.BackgroundData.Count - 1].Data;
                if (ContainsLocation(itm.Overview.Location, ItemLocation.Program)) {
                    itm.Overview.State = ItemState.Existing;
                    _provider.SaveItemDataInProgram(dt);
                }
                if (ContainsLocation(itm.Overview.Location, ItemLocation.Project)) {
                    itm.Overview.State = ItemState.Existing;
                    _provider.SaveItemDataInProject(dt);
                }
            } catch (Exception e) {
                itm.Model.Errors.Add(new Error() { Description=e.Message, Group=ErrorGroup.Save });
            }
        }

        /// <summary>
        /// Queued in the order database, program, project, so program and project items are merged
        /// against the list the database load built.
        /// </summary>
        public void Load() {
            _requestqueue.Enqueue(LoadDatabaseItems);
            _requestqueue.Enqueue(LoadProgramItems);
            _requestqueue.Enqueue(LoadProjectItems);
        }

        /// <summary>
        /// Creates fresh data through the provider and adds it as a new, unplaced item.
        /// </summary>
        public void AddItem() {
            AddItem(_provider.CreateNewData());
        }

        public void AddItem(object data, ItemLocation loc = ItemLocation.Unused) {
            // Only exactly Data.BoltItem is accepted; subclasses are rejected.
            if (data.GetType() == typeof(Data.BoltItem)) {
                AddItem((Data.BoltItem)data, false, loc);
            } else {
                throw new ArgumentException("Not correct type");
            }
        }

        /// <summary>
        /// wait picks WaitFor over Enqueue. Either way the data is wrapped as a New overview at loc
        /// and placed by TryAddOrMergeItem, so a new item carrying an existing ID is merged rather
        /// than added.
        /// </summary>
        public void AddItem(Data.BoltItem data, bool wait = false, ItemLocation loc = ItemLocation.Unused) {
            if (wait) {
                _requestqueue.WaitFor(delegate {
                    TryAddOrMergeItem(_provider.CreateItem(data, loc, ItemState.New), data);
                });
            } else {
                _requestqueue.Enqueue(delegate {
                    TryAddOrMergeItem(_provider.CreateItem(data, loc, ItemState.New), data);
                });
            }
        }

        /// <summary>
        /// Applies one database change to Items[index]. It applies when forced or when the stored
        /// content equals the local current data; otherwise the ID is parked in
        /// ExternalDatabaseUpdates, once. A Removed status removes or un-flags the entry, and any
        /// other status replaces the entry with a fresh Item holding the stored data and history.
        /// </summary>
        private void PerformDatabaseItemUpdate(int index, Guid id, bool force) {
            //Check if update has been delayed if so remove it from the collection 
            bool exists = false;
            // The loop has no body: its increment part tests index i and then advances i, so
            // exists tells whether id is parked.
            for (int i = 0; i < ExternalDatabaseUpdates.Count && exists == false; exists = (ExternalDatabaseUpdates[i] == id), i++) ;
            Data.BoltItem updatedata = _provider.GetDatabaseItemData(id); //Get updated data
            // Reading Model creates the edit session if none existed.
            if (force || updatedata.HasEqualContent(Items[index].Model.CurrentState.Item.Data)) {
                //Remove externalupdate if it exists
                if (exists) {
                    ExternalDatabaseUpdates.Remove(id);
                }
                //Force auto updates local data
                if (updatedata.Definition.Status == DatabaseStatus.Removed) {
                    // Removal by location: unused entries go; database-only entries go when the
                    // change was parked and are parked otherwise; entries also held locally only
                    // lose the Database bit, with the same commit rule as LoadDatabaseItems.
                    if (Items[index].Overview.Location == ItemLocation.Unused) {
                        Items.RemoveAt(index);
                    } else {
                        if (Items[index].Overview.Location == ItemLocation.Database) { //just hiding is not adequate when an date has been removed
                            if (exists) { //Item has been removed
                                Items.RemoveAt(index);
                            } else { //added to the bottom of the list, to be solved. both update and remove bits are set this is not covered by the database logic
                                ExternalDatabaseUpdates.Add(Items[index].Overview.ID);
                            }
                        } else { //Remove from Database list
                            bool move = Items[index].Model.CanCommit;
                            Items[index].Overview.Location &= ~ItemLocation.Database;
                            if (!move) {
                                Items[index].Model.Commit();
                            }
                        }
                    }
                } else {
                    //Overwrite with new Data
                    //Get remote items history 
                    var hist = _provider.GetDatabaseItemHistory(id);
                    // The replacement keeps the local location bits and adds Database. The old
                    // Item, with its edit session and cache, is discarded.
                    ItemLocation loc = Items[index].Overview.Location & ~ItemLocation.Database;
                    BoltOverviewItem itmov = _provider.CreateItem(updatedata, loc | ItemLocation.Database, ItemState.Existing);
                    foreach (var val in hist) {
                        itmov.History.Add(val);
                    }
                    Item itm = new Item(itmov, _provider);
                    itm.BackgroundData.Add(new DataVersion(itmov.Version, updatedata));
                    // Assigning by index replaces the entry in place, so it keeps its position in
                    // the list.
                    Items[index] = itm;
                }
            } else {
                //Add update to queue
                if (!exists) {
                    ExternalDatabaseUpdates.Add(id);
                }
            }
        }

        /// <summary>
        /// Finds the entry for id and runs the update. Forced updates run through WaitFor with the
        /// index found here; others are queued and look the index up again when they run. An id not
        /// in the list is added from the database.
        /// </summary>
        private void UpdateDatabaseItem(Guid id, bool force = false) {
            //search for listitem
            for (int i = 0, index = -1; i < Items.Count && index == -1; i++) {
                if (Items[i].Overview.ID == id) {
                    index = i;
                }
                if (index != -1) {
                    if (force) {
                        _requestqueue.WaitFor(delegate {
                            PerformDatabaseItemUpdate(index, id, force);
                        });
                    } else {
                        _requestqueue.Enqueue(delegate {
                            // The index is looked up again when the task runs, since earlier
                            // queued tasks may have changed the list.
                            int current = Items.IndexOf(Items.FirstOrDefault(it => it.Overview.ID == id));
                            if (current != -1) {
                                PerformDatabaseItemUpdate(current, id, force);
                            }
                        });
                    }
                    return;
                }
            }
            //Add new item to list
            _requestqueue.WaitFor(delegate {
                AddToItemList(id);
            });
        }

        /// <summary>
        /// Only Guid arguments act; anything else is ignored.
        /// </summary>
        public void UpdateItem(object data) {
            if (data is Guid) {
                UpdateDatabaseItem((Guid)data, false);
            }
        }

        /// <summary>
        /// Runs the whole batch as one queued task and never forces, so entries whose content
        /// differs are parked. UpdatesComplete is lowered only when parked updates already exist,
        /// and the finally block raises it again even if an update throws.
        /// </summary>
        public void UpdateItems(List<object> data) {
            _requestqueue.Enqueue(delegate {
                bool updates = false;
                if (ExternalDatabaseUpdates.Count > 0) {
                    UpdatesComplete = false;
                    updates = true;
                }
                try {
                    foreach (var val in data) {
                        if (val is Guid) {
                            //search for listitem
                            {
                                int i = 0, index = -1;
                                while (i < Items.Count && index == -1) {
                                    if (Items[i].Overview.ID == (Guid)val) {
                                        index = i;
                                    }
                                    i++;
                                }
                                if (index != -1) {
                                    PerformDatabaseItemUpdate(index, (Guid)val, false);
                                } else {
                                    AddToItemList((Guid)val);
                                }
                            }
                        }
                    }
                } finally {
                    if (updates) {
                        UpdatesComplete = true;
                    }
                }
            });
        }

        /// <summary>
        /// Force-applies parked updates from the front until none remain. The forced update usually
        /// removes the id itself; the search afterwards removes it if it is still listed, so each
        /// pass shortens the list.
        /// </summary>
        public void AcceptExternalUpdates() {
            _requestqueue.WaitFor(delegate {
                while (ExternalDatabaseUpdates.Count > 0) {
                    Guid id = ExternalDatabaseUpdates[0];
                    UpdateDatabaseItem(id, true);
                    {
                        int i = 0;
                        bool removed = false;
                        while (i < ExternalDatabaseUpdates.Count && !removed) {
                            if (ExternalDatabaseUpdates[i] == id) {
                                removed = true;
                                ExternalDatabaseUpdates.RemoveAt(i);
                            }
                            i++;
                        }
                    }
                }
            });
        }

        /// <summary>
        /// Reset items with state different from existing (items that are new or marked for deletion) and their model resets to the data to by default loaded
        /// </summary>
        public void ResetAllItemsToLastSaved() {
            //When lastsaved is not set, the saved state will contain non existing data.
            for (int i = Items.Count - 1; i > -1; i--) {
                // Walks backwards because entries are removed by index.
                BoltDataContainer.Item itm = Items[i];
                // New entries are dropped unless their location is exactly Project, and so are
                // modelled entries that were never committed.
                if (itm.Overview.State == ItemState.New && itm.Overview.Location != ItemLocation.Project) {
                    Items.RemoveAt(i);
                } else if (itm.HasModel) {
                    if (itm.Model.SavedState == null || itm.Overview.State == ItemState.New) {
                        if (itm.Overview.Location != ItemLocation.Project) {
                            Items.RemoveAt(i);
                            continue;
                        }
                    }
                    if (itm.Model.SavedState != null) {
                        // Edited entries get SavedState's data and location back through
                        // ReplaceCurrentData, which records an undo step when the content differs;
                        // unedited entries only have their location realigned.
                        if (itm.Overview.Edited) {
                            itm.Model.ReplaceCurrentData(itm.Model.SavedState.Item, itm.Model.SavedState.Location);
                        } else if (itm.Model.SavedState.Location != itm.Model.CurrentState.Location) {
                            itm.Model.CurrentState.Location = itm.Model.SavedState.Location;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Clears the container including databaseloaded properties
        /// </summary>
        public void Clear() {
            // Clearing DatabaseLoaded lets the next LoadDatabaseItems run instead of returning
            // early.
            _requestqueue.Enqueue(delegate {
                Items.Clear();
                DatabaseLoaded = false;
            });
        }

        /// <summary>
        /// Batch save. Each writable, changed item is sorted by its current and saved locations
        /// into database saves, database deletions and local-only saves. Deleted or unplaced items
        /// are taken off the list first, and every placed item without errors is committed at the
        /// end.
        /// </summary>
        public void SaveItems(List<BoltDataContainer.Item> value) {
            //Update and remove elements based on the location used data
            List<Item> databaseSavers = new List<Item>();
            List <Item> databaseRemovers = new List<Item>();
            List<Item> delitms = new List<Item>();
            List<Item> localSavers = new List<Item>();
            foreach (Item itm in value) {
                // Read-only or unchanged items join none of the lists, but they still reach the
                // final commit loop.
                if (!itm.Overview.ReadOnly && itm.Model.CanCommit) {
                    itm.Model.IsEnabled = false;
                    itm.Model.ClearErrors(ErrorGroup.Save);
                    // An item can be taken off the list and also land in one of the save lists.
                    if (itm.Model.CurrentState.Location == ItemLocation.Unused || itm.Overview.State == ItemState.Deleted) {
                        delitms.Add(itm);
                    }
                    // A current location that includes Database means saving there; a saved
                    // location with Database that the current one lacks means deleting there;
                    // otherwise only the local stores are written.
                    if (ContainsLocation(itm.Model.CurrentState.Location, ItemLocation.Database)) {
                        databaseSavers.Add(itm);
                    } else if (itm.Model.SavedState != null && ContainsLocation(itm.Model.SavedState.Location, ItemLocation.Database)) {
                        databaseRemovers.Add(itm);
                    } else {
                        localSavers.Add(itm);
                    }
                }
            }
            //Save System items in single list update
            foreach (var val in delitms) {
                Items.Remove(val);
            }
            // All database saves go out in one batch; local saves then follow item by item.
            SaveOnDatabase(databaseSavers);
            foreach (Item itm in databaseSavers) {
                ExecuteLocalSave(itm);
                itm.Model.IsEnabled = true;
            }
            foreach (Item itm in databaseRemovers) {
                DeleteOnDatabase(itm);
                ExecuteLocalSave(itm);
                itm.Model.IsEnabled = true;
            }
            foreach (Item itm in localSavers) {
                ExecuteLocalSave(itm);
                itm.Model.IsEnabled = true;
            }
            // Items with any error stay uncommitted, so they still show as edited and can be saved
            // again.
            foreach (Item itm in value) {
                if (itm.Model.CurrentState.Location != ItemLocation.Unused && itm.Model.Errors.Count == 0) {
                    itm.Model.Commit();
                }
            }
        }

        /// <summary>
        /// Single-item version of SaveItems with the same routing and commit rule; the commit check
        /// at the end runs even when the item was skipped.
        /// </summary>
        public void SaveItem(Item itm) {
            if (!itm.Overview.ReadOnly && itm.Model.CanCommit) {
                itm.Model.IsEnabled = false;
                itm.Model.ClearErrors(ErrorGroup.Save);
                if (itm.Model.CurrentState.Location == ItemLocation.Unused || itm.Overview.State == ItemState.Deleted) {
                    Items.Remove(itm);
                }
                if (ContainsLocation(itm.Model.CurrentState.Location, ItemLocation.Database)) { //new and existing items
                    SaveOnDatabase(itm);
                } else if (itm.Model.SavedState != null && ContainsLocation(itm.Model.SavedState.Location, ItemLocation.Database)) { //deletion
                    DeleteOnDatabase(itm);
                }
                ExecuteLocalSave(itm);
                itm.Model.IsEnabled = true;
            }
            if (itm.Model.CurrentState.Location != ItemLocation.Unused && itm.Model.Errors.Count == 0) {
                itm.Model.Commit();
            }
        }

        /// <summary>
        /// Marks the item unused and deleted in both the edit state and the overview, so SaveItem
        /// takes it off the list and deletes it from the database when its saved location included
        /// it.
        /// </summary>
        public void DeleteItem(Item itm) {
            itm.Model.CurrentState.Location = itm.Overview.Location = ItemLocation.Unused;
            itm.Overview.State = ItemState.Deleted;
            SaveItem(itm);
        }

        /// <summary>
        /// Marks every item the same way as DeleteItem, then saves them as one batch.
        /// </summary>
        public void DeleteItems(List<Item> itm) {
            foreach (var val in itm) {
                val.Model.CurrentState.Location = val.Overview.Location = ItemLocation.Unused;
                val.Overview.State = ItemState.Deleted;
            }
            SaveItems(itm);
        }

        /// <summary>
        /// Copies the data with a new ID, version 0 and "(Copy)" appended to the default name, then
        /// adds it as a new item through the queue.
        /// </summary>
        public void DuplicateItem(Data.BoltItem itm) {
            itm = itm.Clone() as Data.BoltItem;
            itm.Definition.ID = Guid.NewGuid();
            itm.Definition.Version = 0;
            itm.Definition.Name.Default = itm.Definition.Name.Default + "(Copy)";
            // Loads each entry's current version into its cache before the copy is added.
            for (int i = 0; i<Items.Count; i++) {
                Item lsi = Items[i];
                lsi.GetBackgroundData(lsi.Overview.Version);
            }
            AddItem(itm);
        }

        /// <summary>
        /// The scan covers the whole list and adds the error to each entry with that ID, creating
        /// its edit session if needed.
        /// </summary>
        public void AddError(Guid id, Error error) {
            bool found = false;
            int i = 0;
            while (!found && i < Items.Count) {
                var itm = Items[i++];
                if (itm.Overview.ID == id) {
                    itm.Model.Errors.Add(error);
                }
            }
        }

        /// <summary>
        /// Applies the user's choice for a conflict once the database is loaded. It throws
        /// AccessViolationException while no database is loaded, and NotImplementedException for
        /// any solution other than the three handled.
        /// </summary>
        public void ResolveConflict(ContainerConflict conflict, ConflictSolution solution) {
            // The queue's step is taken before loadedLock, in the order a queued load takes both, so
            // neither waits for the other and the lists change on one thread at a time.
            _requestqueue.WaitFor(() => { lock (loadedLock) {
                if (DatabaseLoaded) {
                    switch (solution) {
                        // Keeps the proposed ID unless a list entry already has it, in which case
                        // a new Guid is used. The version is reset to 0 and LastSaved to now in
                        // UTC, and the item is appended with that data cached as version 0.
                        case ConflictSolution.AddAsNew: {
                                _requestqueue.WaitFor(delegate {
                                    Guid newid = conflict.ProposedItemData.ID;
                                    foreach (var val in Items) {
                                        if (val.Overview.ID == newid) {
                                            newid = Guid.NewGuid(); //Generate a new ID
                                        }
                                    }
                                    //Replace old id
                                    conflict.ProposedItemData.ID = newid;
                                    conflict.ProposedItemData.Definition.ReadOnly = false;
                                    //Reset item version to 0, this can have harmfull consequences, but otherwise the old version number remains
                                    conflict.ProposedItemData.Version = 0;
                                    conflict.ProposedItemData.LastSaved = DateTime.UtcNow;
                                    //Create new overview item
                                    conflict.ProposedItem.Data = new BoltDefinition() { Definition=conflict.ProposedItemData.Definition };
                                    BoltOverviewItem itm = _provider.CreateItem(conflict.ProposedItemData, conflict.ProposedItem.Location, conflict.ProposedItem.State);
                                    Item listitem = new Item(itm, _provider);
                                    listitem.BackgroundData.Add(new DataVersion(0, conflict.ProposedItemData));
                                    listitem.Overview.Edited = listitem.Overview.State == ItemState.New;
                                    Items.Add(listitem);
                                    UnresolvedConflicts.Remove(conflict);
                                });
                                break;
                            }
                        // Drops the proposal in favour of the selected candidate, adding the
                        // proposed location bits to it and raising ItemReplaced.
                        case ConflictSolution.ChangeToExisting: {
                                if (conflict.Candidates.Count > 0) {
                                    var itm = conflict.Candidates[conflict.SelectedCandidateIndex];
                                    itm.ListItem.Overview.Location |= conflict.ProposedItem.Location; //Transfer location data
                                    this.OnItemReplaced(conflict.ProposedItem, itm.ListItem);
                                    UnresolvedConflicts.Remove(conflict);
                                } else {
                                    throw new Exception("missing a candidate to change");
                                }
                                break;
                            }
                        // Puts the proposed content under the selected candidate's identity (ID,
                        // version, save time), so it becomes an edit of that entry.
                        case ConflictSolution.UpdateExisting: {
                                if (conflict.Candidates.Count > 0) {
                                    var itm = conflict.Candidates[conflict.SelectedCandidateIndex];
                                    //Update the candidate with the information from the item to add
                                    //Update identification
                                    Data.BoltItem newdata = (Data.BoltItem)conflict.ProposedItemData.Clone();
                                    newdata.ID = itm.ListItem.Overview.ID;
                                    newdata.Version = itm.ListItem.Overview.Version;
                                    newdata.LastSaved = itm.ListItem.Overview.LastSaved;
                                    EditModel.DataProvider ss = (EditModel.DataProvider)itm.ListItem.Model.CurrentState.Data.Clone();
                                    ss.Item = newdata;
                                    ss.Location |= conflict.ProposedItem.Location;
                                    // The candidate's edit state now holds the proposed content
                                    // with the merged location, while SavedState keeps the old
                                    // data until the entry is saved.
                                    itm.ListItem.Model.CurrentState.Data = ss;
                                    this.OnItemReplaced(conflict.ProposedItem, itm.ListItem);
                                    UnresolvedConflicts.Remove(conflict);
                                } else {
                                    throw new Exception("missing a candidate to change");
                                }
                                break;
                            }
                        default: {
                                throw new NotImplementedException("Can't resolve conflict yet for " + solution.ToString());
                            }
                    }
                } else {
                    throw new AccessViolationException("Container update in progress");
                }
            } });
        }
    }
}
