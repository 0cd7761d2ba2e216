/*
 * Keeps one list of anchor bolt items drawn from a central database, a program store and a project
 * store through an IDataProvider. Incoming records with the same ID are merged into the existing
 * entry, and records that clash with an entry are kept as conflicts until ResolveConflict is
 * called. Loads, additions and database refreshes are handed to a RequestQueue as delegates, and
 * Load queues the database, program and project loads in that order. Each list entry keeps a cache
 * of fetched versions and builds an EditModel on first use, which tracks current and saved state,
 * undo and redo, and version selection. Saves write to the database first and to the program or
 * project stores after that, then commit each model that has no errors.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using GalreTia.Gateway.Client.Data;
using GalreTia.Gateway.Client.Services;
using GalreTia.MVVM;
using GalreTia.GARNONIX.General;

namespace GalreTia.Gateway.Client
{
    /// <summary>
    /// Title and the four load flags raise change notifications through Notifier; the flags have
    /// private setters, so only this class changes them.
    /// </summary>
    public class AnchorBoltDataContainer : Notifier, IDataContainer
    {

        /// <summary>
        /// Load, AddItem, UpdateItems, Clear, AcceptExternalUpdates, ResolveConflict and the
        /// database refresh paths all hand their work to this queue as delegates, through either
        /// Enqueue or WaitFor.
        /// </summary>
        private RequestQueue _requestqueue;
        /// <summary>
        /// The single source for reads and writes against the database, program and project stores,
        /// and the factory for overview items built from item data.
        /// </summary>
        private IDataProvider<AnchorBoltOverviewItem, Data.AnchorBoltItem> _provider;
        private string _title;
        /// <summary>
        /// Set true at the end of LoadDatabaseItems and false by Clear; while true,
        /// LoadDatabaseItems returns at once, and ResolveConflict refuses to run while it is false.
        /// </summary>
        private bool _databaseLoaded;
        private bool _programLoaded;
        private bool _projectLoaded;
        private bool _updatesComplete;
        public string Title
        {
            get
            {
                return _title;
            }
            set { _title = value; OnPropertyChanged("Title"); }
        }
        public ObservableCollection<Item> Items { get; private set; }
        /// <summary>
        /// IDs whose database copy differs from the local entry. LoadDatabaseItems and
        /// PerformDatabaseItemUpdate add to it, and PerformDatabaseItemUpdate and
        /// AcceptExternalUpdates remove from it; while it holds any ID, database saves and deletes
        /// are refused.
        /// </summary>
        public ObservableCollection<System.Guid> ExternalDatabaseUpdates { get; private set; }
        /// <summary>
        /// With Complete, LoadDatabaseItems fetches full data for each new database item at load
        /// time; with any other value the entry starts with an empty cache and data is fetched
        /// later through GetBackgroundData.
        /// </summary>
        public DataContainerItemOptions ItemMode { get; private set; }
        /// <summary>
        /// AddConflict appends to this collection; LoadDatabaseItems empties it and passes each old
        /// conflict through the merge again, and ResolveConflict removes a conflict once it is
        /// settled.
        /// </summary>
        public ObservableCollection<ContainerConflict> UnresolvedConflicts { get; private set; }

        public bool DatabaseLoaded
        {
            get { return _databaseLoaded; }
            private set { _databaseLoaded = value; OnPropertyChanged("DatabaseLoaded"); }
        }

        public bool ProgramLoaded
        {
            get { return _programLoaded; }
            private set { _programLoaded = value; OnPropertyChanged("ProgramLoaded"); }
        }

        public bool ProjectLoaded
        {
            get { return _projectLoaded; }
            private set { _projectLoaded = value; OnPropertyChanged("ProjectLoaded"); }
        }

        /// <summary>
        /// UpdateItems sets this false at the start of its queued work if any external update was
        /// pending then, and sets it back to true in its finally block; nothing else writes it.
        /// </summary>
        public bool UpdatesComplete
        {
            get { return _updatesComplete; }
            private set { _updatesComplete = value; OnPropertyChanged("UpdatesComplete"); }
        }

        /// <summary>
        /// An immutable pairing of a version number with the item data for that version;
        /// Item.BackgroundData keeps these as its per-entry version cache.
        /// </summary>
        public class DataVersion
        {
            public int Version { get; private set; }
            public Data.AnchorBoltItem Data { get; private set; }
            public DataVersion(int v, Data.AnchorBoltItem dt)
            {
                Version = v;
                Data = dt;
            }
        }

        /// <summary>
        /// Editing state for one list entry: CurrentState is the live data, SavedState is the
        /// snapshot from the last commit, and an undo engine records edits to CurrentState. Two
        /// handlers keep the overview item and CurrentState in step, and each one detaches the
        /// other handler while it writes so the change does not echo back.
        /// </summary>
        public class EditModel : Notifier
        {
            /// <summary>
            /// The unit that the undo engine stores and that SavedState holds: one item's data
            /// together with its location flags.
            /// </summary>
            public class DataProvider : ICloneable, IEquatable<DataProvider>
            {
                public Data.AnchorBoltItem Item { get; set; }
                public ItemLocation Location { get; set; }

                public object Clone()
                {
                    // Commit and the constructor take SavedState from this Clone, so SavedState
                    // holds its own DataProvider instance, separate from CurrentState.Data.
                    return new DataProvider() { Item = (Data.AnchorBoltItem)Item.Clone(), Location = Location };
                }

                public bool Equals(DataProvider other)
                {
                    // Compares the data and the location. A null other throws, which is why
                    // CanCommit checks SavedState for null before it calls this.
                    return Item.Equals(other.Item) && Location == other.Location;
                }
            }

            /// <summary>
            /// Wraps a DataProvider through the NotifyObject base; the Location setter writes into
            /// the wrapped provider and raises "Location".
            /// </summary>
            public class StateProvider : NotifyObject<EditModel.DataProvider>
            {
                public AnchorBoltItem Item { get; private set; }

                public ItemLocation Location
                {
                    get
                    {
                        // Reads go straight to the wrapped provider, so assigning a new Data
                        // object also changes the Location this property returns.
                        return _data.Location;
                    }
                    set
                    {
                        _data.Location = value;
                        OnPropertyChanged("Location");
                    }
                }
            }

            /// <summary>
            /// Extends the generic memento manager so that every stored snapshot can be re-stamped
            /// with new version information.
            /// </summary>
            internal class MementoManager : MementoManager<EditModel.DataProvider>
            {

                /// <summary>
                /// Gives every undo and redo snapshot the new Version and LastSaved, so a snapshot
                /// brought back by undo or redo carries the same version stamp as the current data.
                /// ReplaceCurrentData calls this after each replacement.
                /// </summary>
                public void UpdateVersionInformation(int v, DateTime dt)
                {
                    foreach (var u in _undoStack)
                    {
                        u.State.Item.Version = v;
                        u.State.Item.LastSaved = dt;
                    }
                    foreach (var u in _redoStack)
                    {
                        u.State.Item.Version = v;
                        u.State.Item.LastSaved = dt;
                    }
                }

            }

            /// <summary>
            /// Swaps the base manager for the MementoManager subclass above and raises CanUndo and
            /// CanRedo on itself whenever the manager raises them.
            /// </summary>
            internal class UndoRedoEngine : UndoRedoEngine<EditModel.DataProvider>
            {
                public UndoRedoEngine(StateProvider stateprovider) : base()
                {
                    _mm = new MementoManager();
                    _mm.PropertyChanged += (s,e) => 
                    {
                        switch(e.PropertyName)
                        {
                            case "CanUndo":
                                OnPropertyChanged("CanUndo");
                                break;
                            case "CanRedo":
                                OnPropertyChanged("CanRedo");
                                break;
                        }        
                    };
                    // Binds the engine to the edit model's CurrentState, which the EditModel
                    // constructor passes in.
                    _provider = stateprovider;
                }

                public void UpdateVersionInformation(int v, DateTime dt)
                {
                    (_mm as MementoManager).UpdateVersionInformation(v, dt);
                }
            }

            /// <summary>
            /// _en is the manual enable flag that IsEnabled combines with the version check.
            /// _oldversioncontainer is a single reused holder for showing older versions.
            /// _getversion fetches data by version number. _undoredoactive turns the recording of
            /// edits off during construction and during replacements that change only metadata.
            /// </summary>
            private AnchorBoltOverviewItem _overview;
            private UndoRedoEngine _undoredo;
            private DataProvider _ss;
            private bool _en = true;
            private StateProvider _oldversioncontainer;
            private int _selversion;
            private Func<int, Data.AnchorBoltItem> _getversion;
            private bool _undoredoactive;

            public DataProvider SavedState
            {
                get { return _ss; }
                set { _ss = value; OnPropertyChanged("SavedState"); }
            }

            public StateProvider CurrentState { get; private set; }
            /// <summary>
            /// Returns CurrentState when the newest version is selected or when there is at most
            /// one version. Otherwise it fetches the chosen version through _getversion, places it
            /// in the shared holder with the location Database, and disables editing. Example: with
            /// versions [1,2,3] and 2 selected, it calls _getversion(2) and sets IsEnabled to
            /// false. The getter itself changes IsEnabled, so reading it raises a change
            /// notification.
            /// </summary>
            public StateProvider SelectedVersionState
            {
                get
                {
                    if (HasVersions ? _selversion == AvailableVersions[AvailableVersions.Count - 1] : true)
                    {
                        IsEnabled = true;
                        return CurrentState;
                    }
                    else
                    {
                        IsEnabled = false;
                        var itm = _getversion(_selversion);
                        var dp = new DataProvider()
                        {
                            Item = itm,
                            Location = ItemLocation.Database
                        };
                        _oldversioncontainer.Data = dp;
                        return _oldversioncontainer;
                    }
                }
            }

            /// <summary>
            /// Version numbers in ascending order. The list starts as [0] for an item that has
            /// never been saved, or as 1 up to the overview version; ReplaceCurrentData appends new
            /// numbers and drops the 0 placeholder.
            /// </summary>
            public ObservableCollection<int> AvailableVersions { get; private set; }

            public bool HasVersions
            {
                get
                {
                    // A single entry, whether [0] or [1], counts as having no versions, so the
                    // selection checks treat such an item as showing its newest data.
                    return AvailableVersions.Count > 1;
                }
            }

            /// <summary>
            /// Setting this raises IsEnabled and SelectedVersionState as well, so bound views read
            /// SelectedVersionState again, and that getter loads the chosen data. The value is not
            /// checked against AvailableVersions.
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
            /// A New item that is placed in any location other than Unused, or a Deleted item, is
            /// committable whatever SavedState holds, so it stays committable even right after
            /// Commit until its overview state changes. Any other item is committable when it has
            /// no SavedState, or when its location or its data differs from SavedState.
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
                get
                {
                    return _undoredo.CanUndo;
                }
            }

            public bool CanRedo
            {
                get
                {
                    return _undoredo.CanRedo;
                }
            }

            /// <summary>
            /// True only when the manual flag is set and the newest version is selected; the setter
            /// stores just the manual flag. Example: with _en true, versions [1,2] and 1 selected,
            /// this returns false.
            /// </summary>
            public bool IsEnabled
            {
                get
                {
                    var ret = HasVersions ? _selversion == AvailableVersions[AvailableVersions.Count - 1] : true;
                    return _en ? ret : false;
                }
                set
                {
                    _en = value;
                    OnPropertyChanged("IsEnabled");
                }
            }

            /// <summary>
            /// Errors are grouped by ErrorGroup. The save paths clear and add errors in the Save
            /// group, and commit an item only when Errors is empty.
            /// </summary>
            public ObservableCollection<Error> Errors { get; private set; }

            /// <summary>
            /// The order of steps matters: the version list is built before the current data is
            /// loaded, the undo engine is bound to CurrentState before CurrentState's handler is
            /// attached, and recording is switched on only after the baseline "Loaded" snapshot has
            /// been taken.
            /// </summary>
            public EditModel(AnchorBoltOverviewItem overview, Func<int, Data.AnchorBoltItem> getversion)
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
                    OnPropertyChanged("SelectedVersion");
                    OnPropertyChanged("IsEnabled");
                    OnPropertyChanged("HasVersions");
                };

                // Example: an overview Version of 3 gives [1,2,3] and loads the data with
                // getversion(3); a Version of 0 gives [0] and loads it with getversion(0).
                var v = overview.Version;
                if (v == 0)
                {
                    AvailableVersions.Add(0);
                }
                else
                {
                    for (int i = 1; i <= v; i++)
                    {
                        AvailableVersions.Add(i);
                    }
                }

                // Created once here and reused for every view of an older version.
                _oldversioncontainer = new StateProvider();

                var itm = getversion(v);
                CurrentState = new StateProvider()
                {
                    Data = new DataProvider()
                    {
                        Item = itm,
                        Location = _overview.Location
                    }
                };
                // Only an Existing item starts with a saved snapshot; a New item keeps SavedState
                // null, so CanCommit is true through its null check.
                if (overview.State == ItemState.Existing)
                {
                    SavedState = CurrentState.Data.Clone() as DataProvider;
                }

                _undoredo = new UndoRedoEngine(CurrentState);
                _undoredo.PropertyChanged += (s,e) => 
                {
                    switch(e.PropertyName)
                    {
                        case "CanUndo":
                        case "CanRedo":
                        OnPropertyChanged(e.PropertyName);
                        break;
                    }
                };
                CurrentState.PropertyChanged += CurrentState_PropertyChanged;

                // Takes the baseline snapshot before _undoredoactive is set on the next lines, so
                // loading the item is recorded as the first undo state and is not counted as an
                // edit.
                _undoredo.SaveState("Loaded", new object[0], false);

                _undoredoactive = true;

                // Selects the newest version, which is the last entry in the list.
                SelectedVersion = AvailableVersions[AvailableVersions.Count - 1];

                // Marks the overview as edited from the start when there is already something to
                // commit, for example a new item placed in a location.
                _overview.Edited = CanCommit;
            }
        
            /// <summary>
            /// Flattens a change trace into undo arguments, taking the entries of e.Origin in
            /// reverse order. Each entry adds the sender's type name, then the value of a public
            /// instance property named ID (matched ignoring case) if the sender has one, then the
            /// name of the changed property. Example: an Origin of [A.Name, B.Size], where only B
            /// has an ID, gives [B's type, B's ID, "Size", A's type, "Name"].
            /// </summary>
            static private object[] CreateUndoArgumentsFromTrace(PropertyChangedEventArgsWithTracking e)
            {
                var trace = e.Origin;
                var ret = new List<object>();
                for (int i = 0; i < trace.Count; i++)
                {
                    var propchange = trace[trace.Count - 1 - i];
                    var type = propchange.Sender.GetType();
                    ret.Add(type.ToString());
                    var idprop = type.GetProperty("ID", System.Reflection.BindingFlags.IgnoreCase | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
                    if (idprop != null)
                    {
                        ret.Add(idprop.GetValue(propchange.Sender, null));
                    }
                    ret.Add(propchange.PropertyName);
                }
                return ret.ToArray();
            }

            /// <summary>
            /// Does nothing when CanCommit is false. Otherwise it snapshots the current data into
            /// SavedState and clears the overview's Edited flag.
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

            /// <summary>
            /// Does nothing when the new data and location equal the current ones. When only
            /// metadata differs (the content is equal and the location is the same), the data is
            /// swapped with recording switched off, so no undo step is added. In every case that
            /// goes ahead, the undo snapshots are re-stamped and the new version is appended and
            /// selected. Example: versions [0] and data.Version 1 give [1] with 1 selected.
            /// </summary>
            public void ReplaceCurrentData(Data.AnchorBoltItem data, ItemLocation loc)
            {
                if (!data.Equals(CurrentState.Data.Item) || loc != CurrentState.Location)
                {
                    // The version before the swap; it decides whether the 0 placeholder must be
                    // removed.
                    var v = CurrentState.Item.Data.Version;
                    if (data.HasEqualContent(CurrentState.Data.Item) && loc == CurrentState.Data.Location)
                    {
                        // Saves the previous recording flag and restores it afterwards, so the
                        // method does not switch recording on during construction or inside
                        // another silent swap.
                        var tmp = _undoredoactive;
                        _undoredoactive = false;
                        CurrentState.Data = new DataProvider()
                        {
                            Item = (Data.AnchorBoltItem)data.Clone(),
                            Location = loc
                        };
                        _undoredoactive = tmp;
                    }
                    else
                    {
                        CurrentState.Data = new DataProvider()
                        {
                            Item = (Data.AnchorBoltItem)data.Clone(),
                            Location = loc
                        };
                    }
                    _undoredo.UpdateVersionInformation(data.Version, data.LastSaved);
                    if (v == 0)
                    {
                        AvailableVersions.Remove(v);
                    }
                    // Add does not check for an existing entry, so a version number that is
                    // already listed appears twice.
                    AvailableVersions.Add(data.Version);
                    SelectedVersion = data.Version;
                    OnPropertyChanged("CanUndo");
                    OnPropertyChanged("CanRedo");
                }

            }

            /// <summary>
            /// Calls the engine only when it reports that a step is available; otherwise Undo and
            /// Redo do nothing.
            /// </summary>
            public void Undo()
            {
                if (_undoredo.CanUndo)
                {
                    _undoredo.ExecuteUndo();
                }
            }

            public void Redo()
            {
                if (_undoredo.CanRedo)
                {
                    _undoredo.ExecuteRedo();
                }
            }

            /// <summary>
            /// Walks backwards so that RemoveAt never shifts an entry that has not been visited
            /// yet. Example: with three errors it checks index 2, then 1, then 0.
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
            /// Records an undo step unless recording is off or the engine is applying an undo or
            /// redo itself. The exact type PropertyChangedEventArgsWithTracking (a subclass does
            /// not match) gives the full change trace as the arguments; any other args give just
            /// the property name. Afterwards the name, location and edited flag are pushed into the
            /// overview with the overview's handler detached, so the write does not come back into
            /// Overview_PropertyChanged.
            /// </summary>
            private void CurrentState_PropertyChanged(object sender, PropertyChangedEventArgs e)
            {
                if (_undoredoactive && !_undoredo.Executing)
                {
                    if (e.GetType() == typeof(PropertyChangedEventArgsWithTracking))
                    {
                        _undoredo.SaveState("EditInformation", EditModel.CreateUndoArgumentsFromTrace(e as PropertyChangedEventArgsWithTracking), true);
                    }
                    else
                    {
                        _undoredo.SaveState("EditInformation", new object[] { e.PropertyName }, true);
                    }
                }
                OnPropertyChanged("CanCommit");

                _overview.PropertyChanged -= Overview_PropertyChanged;
                _overview.Update(CurrentState.Item);
                _overview.Name.Data = CurrentState.Item.Data.Name;
                _overview.Location = CurrentState.Location;
                _overview.Edited = CanCommit;
                _overview.PropertyChanged += Overview_PropertyChanged;
            }

            /// <summary>
            /// The reverse direction: it copies the overview's name and location into CurrentState
            /// with CurrentState's handler detached, so the copy is not recorded as an undo step
            /// and is not pushed back. It then sets Edited with its own handler detached for the
            /// same reason.
            /// </summary>
            private void Overview_PropertyChanged(object sender, PropertyChangedEventArgs e)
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
        }

        /// <summary>
        /// One list entry: the overview item, a cache of fetched versions, and an EditModel that is
        /// built on first use.
        /// </summary>
        public class Item : Notifier
        {
            private AnchorBoltOverviewItem _ov;
            private EditModel _v;
            private IDataProvider<AnchorBoltOverviewItem, Data.AnchorBoltItem> _prov;
            public AnchorBoltOverviewItem Overview
            {
                get
                {
                    return _ov;
                }
                private set { _ov = value; OnPropertyChanged("Overview"); }
            }

            public ObservableCollection<DataVersion> BackgroundData { get; private set; }
            /// <summary>
            /// Reading Model creates the EditModel if there is none, and that loads the current
            /// version through GetBackgroundData, which can query the database. Code that must not
            /// create a model checks HasModel first.
            /// </summary>
            public EditModel Model
            {
                get
                {
                    if (_v == null)
                    {
                        // GetBackgroundData is passed as the version source, so the model's views
                        // of older versions read through this entry's cache.
                        _v = new EditModel(_ov, GetBackgroundData);
                    }
                    return _v;
                }
            }

            public bool HasModel
            {
                get
                {
                    return _v != null;
                }
            }

            public Item(AnchorBoltOverviewItem overview, IDataProvider<AnchorBoltOverviewItem, Data.AnchorBoltItem> prov)
            {
                BackgroundData = new ObservableCollection<DataVersion>();
                Overview = overview;
                _prov = prov;
            }

            private object _backgrounddatalock = new object();

            /// <summary>
            /// Searches the cache in a linear pass. On a miss it asks the provider for that version
            /// from the database and caches the result if it is not null, appending it at the end
            /// whatever its version number. A null result is not cached, so the next call asks the
            /// provider again. Calls are serialized on _backgrounddatalock.
            /// </summary>
            public Data.AnchorBoltItem GetBackgroundData(int version)
            {
                lock (_backgrounddatalock)
                {
                    int i = 0;
                    Data.AnchorBoltItem dt = null;
                    while (i < BackgroundData.Count && dt == null)
                    {
                        var v = BackgroundData[i++];
                        if (v.Version == version)
                        {
                            dt = v.Data;
                        }
                    }
                    if (dt == null)
                    {
                        dt = _prov.GetDatabaseItemData(_ov.ID, version);
                        if (dt != null)
                        {
                            BackgroundData.Add(new DataVersion(version, dt));
                        }
                    }
                    return dt;
                }
            }

            /// <summary>
            /// Drops the model; the next read of Model builds a fresh one from the overview and the
            /// cache, without the previous undo history, errors or unsaved edits.
            /// </summary>
            public void ResetModel()
            {
                _v = null;
            }
        }

        /// <summary>
        /// An incoming item that could not be merged on its own, together with the list entries
        /// that could settle it. Each conflict gets a new Guid as its ID. SelectedCandidateIndex
        /// starts at 0, and ResolveConflict uses it without checking its range.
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

                internal bool IsBetterThan(Candidate c)
                {
                    // A candidate that shares content beats one that does not, and between equals
                    // the higher version wins. Examples: (shares, v2) beats (no, v5); (no, v5)
                    // beats (no, v3); two candidates with the same flag and version do not beat
                    // each other.
                    return SharesContent == c.SharesContent ? Version > c.Version : SharesContent;
                }
            }
            private int _selcandidateIndex;
            public System.Guid ID { get; private set; }
            public ConflictType Description { get; private set; }
            public AnchorBoltOverviewItem ProposedItem { get; private set; }
            public Data.AnchorBoltItem ProposedItemData { get; private set; }
            public List<Candidate> Candidates { get; private set; }

            public int SelectedCandidateIndex
            {
                get { return _selcandidateIndex; }
                set { _selcandidateIndex = value; OnPropertyChanged("SelectedCandidateIndex"); }
            }

            public ContainerConflict(ConflictType d, AnchorBoltOverviewItem pi, Data.AnchorBoltItem pid, List<Candidate> cand)
            {
                ID = System.Guid.NewGuid();
                Description = d;
                ProposedItem = pi;
                ProposedItemData = pid;
                Candidates = cand;
            }
        }

        /// <summary>
        /// Carried by ItemReplaced when a conflict is settled onto an existing entry: the incoming
        /// overview, and the list entry it now maps to.
        /// </summary>
        public class ItemReplaceEventArgs : EventArgs
        {
            public Item TargeAnchorBoltOverviewItem { get; private set; }
            public AnchorBoltOverviewItem OrginalItem { get; private set; }
            public ItemReplaceEventArgs(AnchorBoltOverviewItem orig, Item by)
            {
                TargeAnchorBoltOverviewItem = by;
                OrginalItem = orig;
            }
        }

        /// <summary>
        /// AddConflict takes this lock around each addition to UnresolvedConflicts.
        /// </summary>
        private readonly object _conflictlock = new object();
        /// <summary>
        /// Taken by LoadDatabaseItems and by the queued work of ResolveConflict.
        /// </summary>
        private object loadedLock = new object();

        /// <summary>
        /// Creates an empty container; nothing is fetched until Load is called.
        /// </summary>
        public AnchorBoltDataContainer(IDataProvider<AnchorBoltOverviewItem, Data.AnchorBoltItem> provider, DataContainerItemOptions itemmode = DataContainerItemOptions.Complete) : base()
        {
            _requestqueue = new RequestQueue();
            _provider = provider;
            Items = new ObservableCollection<Item>();
            ItemMode = itemmode;
            UnresolvedConflicts = new ObservableCollection<ContainerConflict>();
            ExternalDatabaseUpdates = new ObservableCollection<Guid>();
        }

        private void AddConflict(ConflictType descr, AnchorBoltOverviewItem itm, Data.AnchorBoltItem dt, List<ContainerConflict.Candidate> cand)
        {
            lock (_conflictlock)
            {
                UnresolvedConflicts.Add(new ContainerConflict(descr, itm, dt, cand));
            }
        }

        /// <summary>
        /// A flag test that is true when every bit of testlocation is set in reflocation. Example:
        /// Program|Database against Database is true; Program against Program|Project is false.
        /// </summary>
        private bool ContainsLocation(ItemLocation reflocation, ItemLocation testlocation)
        {
            return (reflocation & testlocation) == testlocation;
        }

        /// <summary>
        /// Runs once until Clear resets DatabaseLoaded. It strips the Database flag from entries
        /// that are kept, then matches each database item against the kept entries. Same ID, same
        /// version and equal data restores the flag; same ID with any difference queues the ID as
        /// an external update; an unknown ID is appended. Pending conflicts are then passed through
        /// the merge again before the flag is set.
        /// </summary>
        private void LoadDatabaseItems()
        {
            lock (loadedLock)
            {
                if (DatabaseLoaded)
                {
                    return;
                }
                ExternalDatabaseUpdates.Clear();

                // clear out all items, that do not exist in the database, program or project items
                {
                    // i advances only when an entry is kept, because RemoveAt moves the next entry
                    // into slot i.
                    bool cont = Items.Count > 0;
                    int i = 0;
                    while (cont)
                    {
                        if (ContainsLocation(Items[i].Overview.Location, ItemLocation.Program) ||
                            ContainsLocation(Items[i].Overview.Location, ItemLocation.Project))
                        {
                            // CanCommit is read before the location changes. An entry that had
                            // nothing to commit is committed after the change, so dropping the
                            // flag does not leave it marked as edited. Reading Model here creates
                            // a model for every entry that is kept.
                            var iscommitable = Items[i].Model.CanCommit;
                            Items[i].Overview.Location &= ~ItemLocation.Database;
                            if (!iscommitable)
                            {
                                Items[i].Model.Commit();
                            }
                            i++;
                        }
                        else
                        {
                            Items.RemoveAt(i);
                        }
                        cont = i < Items.Count;
                    }
                }

                // store the index of the last element in Items, that is in either or both Program and Project.
                // This way, any item added to Items after a database hit, will not increase the range of indexes being compared
                var max = Items.Count;

                // see if any of the items already present are in the database, notice the items that are different
                // so they can be replaced
                var newdbitems = _provider.GetDatabaseItems();
                // IDs of database items that exist locally but differ; they are published only
                // after DatabaseLoaded is set.
                var list = new List<Guid>();
                foreach (var newdbitem in newdbitems)
                {
                    bool foundanditemsequal = false;
                    int index = -1;
                    // The search stops at the first equal match; otherwise index keeps the last
                    // entry with the same ID.
                    for (int i = 0; i < max && !foundanditemsequal; i++)
                    {
                        if (Items[i].Overview.ID == newdbitem.ID)
                        {
                            index = i;
                            if (Items[i].Overview.Version == newdbitem.Version)
                            {
                                // Compares the database copy of that version with the entry's data
                                // for its own version, which GetBackgroundData may itself fetch
                                // from the database if it is not cached.
                                var olddbitem = _provider.GetDatabaseItemData(newdbitem.ID, newdbitem.Version);
                                foundanditemsequal = Items[i].GetBackgroundData(Items[i].Overview.Version).Equals(olddbitem);
                            }
                        }
                    }
                    if (foundanditemsequal)
                    {
                        var iscommitable = Items[index].Model.CanCommit;
                        Items[index].Overview.Location |= ItemLocation.Database;
                        if (!iscommitable)
                        {
                            Items[index].Model.Commit();
                        }
                    }
                    else
                    {
                        if (index != -1)
                        {
                            list.Add(newdbitem.ID);
                        }
                        else
                        {
                            // With any ItemMode other than Complete, the entry is added with an
                            // empty cache.
                            var itemdata = ItemMode == DataContainerItemOptions.Complete ? _provider.GetDatabaseItemData(newdbitem.ID, newdbitem.Version) : null;
                            AddToItemList(newdbitem, itemdata);
                        }
                    }
                }

                // The conflicts are copied out before the collection is cleared, because each
                // retry through TryAddOrMergeItem can add a new conflict, with a new ID, to the
                // same collection.
                var oldconflictlist = new List<ContainerConflict>();
                foreach (var v in UnresolvedConflicts)
                {
                    oldconflictlist.Add(v);
                }
                UnresolvedConflicts.Clear();
                foreach (var v in oldconflictlist)
                {
                    TryAddOrMergeItem(v.ProposedItem, v.ProposedItemData);
                }

                DatabaseLoaded = true;

                foreach (var v in list)
                {
                    ExternalDatabaseUpdates.Add(v);
                }
            }
        }

        /// <summary>
        /// Wraps each program record as an Existing overview located in Program and merges it by
        /// ID. There is no guard against running twice, and ProgramLoaded is set even when the list
        /// is empty.
        /// </summary>
        private void LoadProgramItems()
        {
            List<Data.AnchorBoltItem> itms = _provider.GetProgramItemDatas();
            foreach (var newitmdata in itms)
            {
                TryAddOrMergeItem(_provider.CreateItem(newitmdata, ItemLocation.Program, ItemState.Existing), newitmdata);
            }
            ProgramLoaded = true;
        }

        /// <summary>
        /// The same as LoadProgramItems, for the project store with the Project location.
        /// </summary>
        private void LoadProjectItems()
        {
            List<Data.AnchorBoltItem> itms = _provider.GetProjectItemDatas();
            foreach (var newitmdata in itms)
            {
                TryAddOrMergeItem(_provider.CreateItem(newitmdata, ItemLocation.Project, ItemState.Existing), newitmdata);
            }
            ProjectLoaded = true;
        }

        /// <summary>
        /// Adds a candidate for each history version whose critical content hash equals the new
        /// data's hash; SharesContent is set when the full content hash matches too. Example:
        /// history versions 1 to 3, with critical matches at 2 and 3 and a full match at 3, gives
        /// (2,false) and (3,true). With null data nothing is added.
        /// </summary>
        private void InspectContent(Item listitem, AnchorBoltOverviewItem newitm, Data.AnchorBoltItem newitmdata, ref List<ContainerConflict.Candidate> candidates)
        {
            if (newitmdata != null)
            {
                if (listitem.Overview.History != null && listitem.Overview.History.Count > 0)
                {
                    foreach (var v in listitem.Overview.History)
                    {
                        if (v.CriticalContentHashCode == newitmdata.GetCriticalContentHashCode())
                        {
                            candidates.Add(new ContainerConflict.Candidate(listitem, v.ContentHashCode == newitmdata.GetContentHashCode(), v.Version));
                        }
                    }
                }
                else
                {
                    // Without a history, it uses the first cached version, which is not
                    // necessarily the newest, or fetches the overview's current version if the
                    // cache is empty.
                    var v = listitem.BackgroundData.Count > 0 ? listitem.BackgroundData[0] : new DataVersion(listitem.Overview.Version, listitem.GetBackgroundData(listitem.Overview.Version));
                    if (v.Data != null && v.Data.GetCriticalContentHashCode() == newitmdata.GetCriticalContentHashCode())
                    {
                        candidates.Add(new ContainerConflict.Candidate(listitem, v.Data.HasEqualContent(newitmdata), v.Version));
                    }
                }
            }
        }

        /// <summary>
        /// Caches the data when it is given. A New item starts with Edited set, so it shows as
        /// unsaved.
        /// </summary>
        private void AddToItemList(AnchorBoltOverviewItem itm, Data.AnchorBoltItem itmdata)
        {
            var li = new Item(itm, _provider);
            if (itmdata != null)
            {
                li.BackgroundData.Add(new DataVersion(itm.Version, itmdata));
            }
            li.Overview.Edited = li.Overview.State == ItemState.New;
            Items.Add(li);
        }

        /// <summary>
        /// Fetches the overview and its current data from the database; an ID the database does not
        /// return leaves the list unchanged.
        /// </summary>
        private void AddToItemList(System.Guid ID)
        {
            var itm = _provider.GetDatabaseItem(ID);
            if (itm != null)
            {
                var li = new Item(itm, _provider);
                var itmdata = _provider.GetDatabaseItemData(itm.ID, itm.Version);
                li.BackgroundData.Add(new DataVersion(itm.Version, itmdata));
                li.Overview.Edited = li.Overview.State == ItemState.New;
                Items.Add(li);
            }
        }

        /// <summary>
        /// Tries three stages in order. The first entry with the same ID takes the item, even if
        /// the merge only records a conflict, because TryMergeItem returns true on any ID match.
        /// Otherwise a content search may record a PossibleDuplicate conflict. Otherwise the item
        /// is appended as a new entry.
        /// </summary>
        private void TryAddOrMergeItem(AnchorBoltOverviewItem itm, Data.AnchorBoltItem itmdata)
        {
            bool merged = false;
            int i = 0;
            while (!merged && i < Items.Count)
            {
                var li = Items[i++];
                merged = TryMergeItem(li, itm, itmdata);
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
        /// Counts the common prefix of the two histories, then decides by their lengths. Example:
        /// local [1,2] and incoming [1,2,3] give an equal count of 2, equal to the local length, so
        /// the incoming item is adopted. Local [1,2a] and incoming [1,2b,3] give a count of 1, so a
        /// DifferentHistory conflict is recorded with the newest local version as its candidate.
        /// </summary>
        private void TryMergeItemBothWithHistory(Item listitem, AnchorBoltOverviewItem newitm, Data.AnchorBoltItem newitmdata)
        {
            var v1 = listitem.Overview.History;
            var v2 = newitm.History;
            var equalcount = 0;
            // i is advanced inside the comparison; setting i to l on the first mismatch ends the
            // loop.
            for (int i = 0, l = System.Math.Min(v1.Count, v2.Count); i < l; )
            {
                if (v1[i].Equals(v2[i++]))
                {
                    equalcount++;
                }
                else
                {
                    i = l;
                }
            }
            // non-conflict candidates
            if (v1.Count < v2.Count)
            {
                if (equalcount == v1.Count) // the imported item has a longer history and they share the same history for all of the listitem's history
                {
                    // Adopts the incoming overview, joins the location flags, caches the incoming
                    // version, replaces and commits the model data, writes the result back to the
                    // program or project stores, and enables editing again. Reading Model here
                    // creates a model if there was none.
                    listitem.Overview.Update(newitm);
                    listitem.Overview.Location |= newitm.Location;
                    // GetBackgroundData may query the database for that version; the incoming data
                    // is cached only when neither the cache nor the database has it.
                    if (listitem.GetBackgroundData(newitm.Version) == null)
                    {
                        listitem.BackgroundData.Add(new DataVersion(newitm.Version, newitmdata));
                    }
                    listitem.Model.ReplaceCurrentData(newitmdata, listitem.Overview.Location);
                    listitem.Model.Commit();
                    ExecuteLocalSave(listitem);

                    listitem.Model.IsEnabled = true;

                    return;
                }
                else // else a true conflict has arisen, where the only possible solution is to add the item as new
                {
                    var candidates = new List<ContainerConflict.Candidate>() { new ContainerConflict.Candidate(listitem, false, v1[v1.Count - 1].Version) };
                    AddConflict(ConflictType.DifferentHistory, newitm, newitmdata, candidates);
                }
            }
            else if (v1.Count == v2.Count)
            {
                if (equalcount == v1.Count) // both share same history, so it can just be that one of the items needs filling in
                {
                    // Histories of the same length that match fully: only the location flags are
                    // joined and the cache is filled in.
                    listitem.Overview.Location |= newitm.Location;
                    // fill in missing background data, otherwise loading different versions will fail
                    int i = 0;
                    var found = false;
                    // Keeps the cache in ascending order by inserting before the first larger
                    // version. Example: cached [1,3] and incoming 2; reading 3 leaves i at 2, so
                    // the insert at 1 gives [1,2,3].
                    while (!found && i < listitem.BackgroundData.Count)
                    {
                        var dt = listitem.BackgroundData[i++];
                        if (dt.Version == newitm.Version)
                        {
                            found = true;
                        }
                        else if (dt.Version > newitm.Version)
                        {
                            listitem.BackgroundData.Insert(i - 1, new DataVersion(newitm.Version, newitmdata));
                            found = true;
                        }
                    }
                    // If the version was neither found nor inserted, GetBackgroundData may fetch
                    // it from the database and cache it; only when that also gives null is the
                    // incoming data appended.
                    if (!found && listitem.GetBackgroundData(newitm.Version) == null)
                    {
                        listitem.BackgroundData.Add(new DataVersion(newitm.Version, newitmdata));
                    }
                }
                else // else a true conflict has arisen, where the only possible solution is to add the item as new
                {
                    var candidates = new List<ContainerConflict.Candidate>() { new ContainerConflict.Candidate(listitem, false, v1[v1.Count - 1].Version) };
                    AddConflict(ConflictType.DifferentHistory, newitm, newitmdata, candidates);
                }
            }
            else
            {
                // The local history is longer and contains the whole incoming history: the cache
                // is filled in just as for equal lengths.
                if (equalcount == v2.Count) // the listitem has a longer history and they share the same history for all of the imported's history
                {
                    listitem.Overview.Location |= newitm.Location;
                    int i = 0;
                    var found = false;
                    while (!found && i < listitem.BackgroundData.Count)
                    {
                        var dt = listitem.BackgroundData[i++];
                        if (dt.Version == newitm.Version)
                        {
                            found = true;
                        }
                        else if (dt.Version > newitm.Version)
                        {
                            listitem.BackgroundData.Insert(i - 1, new DataVersion(newitm.Version, newitmdata));
                            found = true;
                        }
                    }
                    if (!found && listitem.GetBackgroundData(newitm.Version) == null)
                    {
                        listitem.BackgroundData.Add(new DataVersion(newitm.Version, newitmdata));
                        return;
                    }
                }
                else // else a true conflict has arisen, where the only possible solution is to add the item as new
                {
                    var candidates = new List<ContainerConflict.Candidate>() { new ContainerConflict.Candidate(listitem, false, v1[v1.Count - 1].Version) };
                    AddConflict(ConflictType.DifferentHistory, newitm, newitmdata, candidates);
                }
            }
        }

        /// <summary>
        /// The local entry has a history and the incoming item does not. An exact match of the
        /// incoming version information in the local history joins the location flags and fills the
        /// cache. Failing that, an incoming version within the history's range is checked against
        /// History[version - 1]. Any other version falls back to searching all history entries by
        /// content hash.
        /// </summary>
        private void TryMergeItemListItemWithHistory(Item listitem, AnchorBoltOverviewItem newitm, Data.AnchorBoltItem newitmdata)
        {
            // case: listitem has not been edited
            var vref = new VersionInformation(newitm.Version, newitm.LastSaved, newitmdata.GetStaticHashCode(), newitmdata.GetContentHashCode(), newitmdata.GetCriticalContentHashCode());

            bool foundcandidate = false;
            int i = 0;
            while (!foundcandidate && i < listitem.Overview.History.Count)
            {
                var v = listitem.Overview.History[i++];
                foundcandidate = v.Equals(vref);
            }
            if (foundcandidate)
            {
                listitem.Overview.Location |= newitm.Location;
                if (listitem.HasModel)
                {
                    // The location is also written into an existing model's current and saved
                    // state, so CanCommit does not count the added flag as an edit.
                    listitem.Model.CurrentState.Location = listitem.Overview.Location;
                    listitem.Model.SavedState.Location |= newitm.Location;
                }
                // fill in missing background data, otherwise loading different versions will fail
                {
                    int j = 0;
                    var found = false;
                    while (!found && j < listitem.BackgroundData.Count)
                    {
                        var dt = listitem.BackgroundData[j++];
                        if (dt.Version == newitm.Version)
                        {
                            found = true;
                        }
                        else if (dt.Version > newitm.Version)
                        {
                            listitem.BackgroundData.Insert(j - 1, new DataVersion(newitm.Version, newitmdata));
                            found = true;
                        }
                    }
                    if (!found && listitem.GetBackgroundData(newitm.Version) == null)
                    {
                        listitem.BackgroundData.Add(new DataVersion(newitm.Version, newitmdata));
                    }
                }
                return;
            }
            // case: listitem has been edited
            // traverse the local history for a version that matches the imported item's content
            if (newitm.Version > 0 && newitm.Version <= listitem.Overview.History.Count)
            {
                var fn = listitem.Overview.History[newitm.Version - 1];
                if (fn.ContentHashCode == newitmdata.GetContentHashCode())
                {
                    // If the content hash matches but no data can be found for that version, the
                    // method ends without changing the location and without recording a conflict.
                    var secdata = listitem.GetBackgroundData(newitm.Version);
                    if (secdata != null)
                    {
                        if (secdata.HasEqualContent(newitmdata))
                        {
                            // update item with newitm since it is an appendage of the original
                            listitem.Overview.Location |= newitm.Location;
                            return;
                        }
                        else
                        {
                            // create conflict detection.
                            List<ContainerConflict.Candidate> cand3 = new List<ContainerConflict.Candidate>() { new ContainerConflict.Candidate(listitem, false, newitm.Version) };
                            AddConflict(ConflictType.ContentClash, newitm, newitmdata, cand3);
                            return;
                        }
                    }
                }
                else
                {
                    // create conflict detection.
                    List<ContainerConflict.Candidate> cand3 = new List<ContainerConflict.Candidate>() { new ContainerConflict.Candidate(listitem, false, newitm.Version) };
                    AddConflict(ConflictType.ContentClash, newitm, newitmdata, cand3);
                    return;
                }
            }
            else
            {
                // resolution start, see if they contain a version with the same content used (only used for backwards compatability with databases where all versions were not saved)
                // this will lead to a lot of automatic merging of items in the program and project databases
                foundcandidate = false;
                {
                    int j = 0;

                    // cancompare becomes true when a content hash matches but that version's data
                    // cannot be found; in that case no conflict is recorded.
                    bool cancompare = false;
                    while (!foundcandidate && j < listitem.Overview.History.Count)
                    {
                        VersionInformation vi = listitem.Overview.History[j++];
                        // A hash match is confirmed against the stored data when that data exists;
                        // if the data differs, foundcandidate falls back to false and the search
                        // goes on.
                        foundcandidate = vi.ContentHashCode == newitmdata.GetContentHashCode();
                        if (foundcandidate)
                        {
                            var sec = listitem.GetBackgroundData(vi.Version);
                            if (sec != null)
                            {
                                foundcandidate = sec.HasEqualContent(newitmdata);
                            }
                            else
                            {
                                cancompare = true;
                            }
                        }
                    }
                    if (foundcandidate)
                    {
                        // update item with newitm since it is an appendage of the original
                        listitem.Overview.Location |= newitm.Location;
                        return;
                    }
                    // if all possible versions have been tried to be compared to newitmdata, and conflict is imminent
                    if (!cancompare)
                    {
                        // save conflict here
                        List<ContainerConflict.Candidate> cand3 = new List<ContainerConflict.Candidate>() { new ContainerConflict.Candidate(listitem, false, newitm.Version) };
                        AddConflict(ConflictType.ContentClash, newitm, newitmdata, cand3);
                    }
                }
            }
        }

        /// <summary>
        /// The incoming item has a history and the local entry does not. The entry must already
        /// have a model, otherwise this throws, and BackgroundData must hold at least one entry,
        /// because it is read before that check. Content that differs from the model's current data
        /// becomes a ContentClash conflict; equal content adopts the incoming overview, commits it
        /// and saves it locally.
        /// </summary>
        private void TryMergeItemNewItemWithHistory(Item listitem, AnchorBoltOverviewItem newitm, Data.AnchorBoltItem newitmdata)
        {
            var loi = listitem.Overview;
            var itdt = listitem.BackgroundData[0].Data;
            if (!listitem.HasModel)
            {
                throw new ArgumentException("Model is not in an edit state");
            }
            var li = listitem.Model.CurrentState.Data;
            if (!li.Item.HasEqualContent(newitmdata))
            {
                // add conflict => all property changes different, needs to be resolved and change reflected here (!)
                List<ContainerConflict.Candidate> cand = new List<ContainerConflict.Candidate>() { new ContainerConflict.Candidate(listitem, false, newitm.Version) };
                AddConflict(ConflictType.ContentClash, newitm, newitmdata, cand);
                return;
            }

            // do not set "newitm.LastSaved"! This will break a lot of logic!

            loi.Update(newitm);
            loi.Location |= li.Location;

            // The first cache slot is overwritten and labelled version 1, whatever newitm.Version
            // is.
            listitem.BackgroundData[0] = new DataVersion(1, newitmdata);
            listitem.Model.ReplaceCurrentData(newitmdata, loi.Location);
            listitem.Model.Commit();

            ExecuteLocalSave(listitem);

            listitem.Model.IsEnabled = true;
        }

        /// <summary>
        /// Neither side has a history. The first cached data is compared by content: equal content
        /// adopts the incoming overview and joins the location flags, and different content becomes
        /// a ContentClash conflict. BackgroundData must hold at least one entry, or the indexer
        /// throws.
        /// </summary>
        private void TryMergeItemWithoutHistory(Item listitem, AnchorBoltOverviewItem newitm, Data.AnchorBoltItem newitmdata)
        {
            if (listitem.BackgroundData[0].Data.HasEqualContent(newitmdata))
            {
                // do not set "newitm.LastSaved"! This will break a lot of logic!
                listitem.Overview.Update(newitm);
                listitem.Overview.Location |= newitm.Location;
            }
            else
            {
                var candidates = new List<ContainerConflict.Candidate>() { new ContainerConflict.Candidate(listitem, false, newitm.Version) };
                AddConflict(ConflictType.ContentClash, newitm, newitmdata, candidates);
            }
        }

        /// <summary>
        /// Chooses the merge method by which side has a non-empty history. It returns true for any
        /// ID match, including those that end in a conflict, so TryAddOrMergeItem stops searching
        /// at that entry.
        /// </summary>
        private bool TryMergeItem(Item listitem, AnchorBoltOverviewItem newitm, Data.AnchorBoltItem newitmdata)
        {
            var ret = false;
            if (listitem.Overview.ID == newitm.ID) // id equals
            {
                var histliststate = listitem.Overview.History != null && listitem.Overview.History.Count > 0;
                var histnewstate = newitm.History != null && newitm.History.Count > 0;
                if (histliststate && histnewstate)
                {
                    TryMergeItemBothWithHistory(listitem, newitm, newitmdata);
                }
                else if (histliststate) // one of the items has a history
                {
                    TryMergeItemListItemWithHistory(listitem, newitm, newitmdata);
                }
                else if (histnewstate)
                {
                    TryMergeItemNewItemWithHistory(listitem, newitm, newitmdata);
                }
                else // none of the items have a history
                {
                    TryMergeItemWithoutHistory(listitem, newitm, newitmdata);
                }
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// Collects content candidates from every entry, drops those beaten by an earlier one, and
        /// records a PossibleDuplicate conflict when any remain; returns false when none remain, so
        /// the caller appends the item.
        /// </summary>
        private bool TryFindPossibleDuplicates(AnchorBoltOverviewItem newitm, Data.AnchorBoltItem newitmdata)
        {
            List<ContainerConflict.Candidate> candidates = new List<ContainerConflict.Candidate>();
            {
                foreach (var v in Items)
                {
                    InspectContent(v, newitm, newitmdata, ref candidates);
                }
                {
                    // Walks the candidates from the back and drops each one that any earlier
                    // candidate beats. The flag is reset for each candidate.
                    int i = candidates.Count - 1;
                    // Example: [A(no,3), B(yes,2), C(no,5)]. C is beaten by B and removed; B is
                    // not beaten by A and stays; A has no earlier candidate and stays, giving [A,
                    // B]. Only earlier candidates are compared, so A stays even though B beats it.
                    while (i >= 0)
                    {
                        bool contains = false;
                        var ci = candidates[i];
                        int j = i - 1;
                        while (!contains && j >= 0)
                        {
                            contains = candidates[j].IsBetterThan(ci);
                            j--;
                        }
                        if (contains)
                        {
                            candidates.RemoveAt(i);
                        }
                        i--;
                    }
                    if (candidates.Count > 0)
                    {
                        AddConflict(ConflictType.PossibleDuplicate, newitm, newitmdata, candidates);
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Refused while external updates are pending. Otherwise it compares the current data with
        /// the database copy and writes only if the static hash differs or the data is not equal.
        /// After a write it polls the database and then forces a refresh of the entry. Any
        /// exception is recorded in the model's Save errors.
        /// </summary>
        private void SaveOnDatabase(Item itm)
        {
            if (ExternalDatabaseUpdates.Count == 0)
            {
                try
                {
                    itm.Model.CurrentState.Item.Definition.Status = DatabaseStatus.Normal;
                    bool hasnewchanges = true;
                    // This overload reads the current database copy, not a given version; null
                    // means the database has no record, so the item is written.
                    var itmtocompare = _provider.GetDatabaseItemData(itm.Overview.ID);
                    if (itmtocompare != null)
                    {
                        if (itm.Model.CurrentState.Item.Data.GetStaticHashCode() == itmtocompare.GetStaticHashCode())
                        {
                            hasnewchanges = !itm.Model.CurrentState.Item.Data.Equals(itmtocompare);
                        }
                    }
                    if (hasnewchanges)
                    {
                        // The baseline for polling is the database's LastSaved when a copy exists,
                        // otherwise the overview's LastSaved.
                        var oldsavevalue = itm.Overview.LastSaved;
                        if (itmtocompare != null)
                        {
                            oldsavevalue = itmtocompare.LastSaved;
                        }
                        _provider.SaveItemDataInDatabase(itm.Model.CurrentState.Data.Item);
                        itm.Overview.State = ItemState.Existing;
                        // wait for overview to be updated in database
                        var start = DateTime.Now;
                        bool waitforupdate = true;
                        while (waitforupdate)
                        {
                            try
                            {
                                var newolditm = _provider.GetDatabaseItemData(itm.Overview.ID, out var status);
                                var elapsed = DateTime.Now.Subtract(start).TotalSeconds;
                                if (elapsed > ContainerConstants.DatabaseResponseTime)
                                {
                                    waitforupdate = false;
                                }
                                else if (newolditm != null)
                                {
                                    // Keeps polling until the stored LastSaved moves away from the
                                    // value read before the save; after 15 seconds it gives up
                                    // without reporting an error, and a read exception triggers
                                    // another attempt within that time.
                                    waitforupdate = newolditm.LastSaved == oldsavevalue;
                                }
                            }
                            catch (Exception)
                            {
                                waitforupdate = DateTime.Now.Subtract(start).TotalSeconds <= ContainerConstants.DatabaseResponseTime;
                            }
                        }
                        // The forced refresh runs even after a timeout. When the database record
                        // is not marked Removed, it replaces the list entry with a new Item built
                        // from the database copy, so the Item passed in may no longer be the one
                        // in Items.
                        UpdateDatabaseItem(itm.Overview.ID, true);
                    }
                }
                catch (Exception e)
                {
                    itm.Model.Errors.Add(new Error { Description = e.Message, Group = ErrorGroup.Save });
                }
            }
            else
            {
                _ErrorReceived(this, new ErrorEventArgs(ErrorType.Database, "The local database is not synced with the central database. Refresh your database before saving.", null));
                itm.Model.Errors.Add(new Error { Description = "The local database is not synced with the central database. Refresh your database before saving.", Group = ErrorGroup.Save });
            }
        }

        /// <summary>
        /// The batch form of the save above: it collects every item whose data differs from its
        /// database copy, writes them in one provider call, then polls until each item's LastSaved
        /// is later than its baseline or the shared time limit passes.
        /// </summary>
        private void SaveOnDatabase(List<Item> itm)
        {
            if (ExternalDatabaseUpdates.Count == 0)
            {
                try
                {
                    List<Item> longsaveitems = new List<Item>();
                    List<Data.AnchorBoltItem> longsaveitmsdata = new List<Data.AnchorBoltItem>();
                    List<DateTime> longsavingvalues = new List<DateTime>();
                    foreach (var item in itm)
                    {
                        item.Model.CurrentState.Item.Definition.Status = DatabaseStatus.Normal;
                        bool hasnewchanges = true;
                        var itmtocompare = _provider.GetDatabaseItemData(item.Overview.ID);
                        if (itmtocompare != null)
                        {
                            if (item.Model.CurrentState.Item.Data.GetStaticHashCode() == itmtocompare.GetStaticHashCode())
                            {
                                hasnewchanges = !item.Model.CurrentState.Item.Data.Equals(itmtocompare);
                            }
                        }
                        if (hasnewchanges)
                        {
                            longsaveitems.Add(item);
                            longsaveitmsdata.Add(item.Model.CurrentState.Data.Item);
                            var oldsavevalue = item.Overview.LastSaved;
                            if (itmtocompare != null)
                            {
                                oldsavevalue = itmtocompare.LastSaved;
                            }
                            longsavingvalues.Add(oldsavevalue);
                        }
                    }
                    if (longsaveitems.Count > 0)
                    {
                        _provider.SaveItemDataInDatabase(longsaveitmsdata);
                        foreach (var v in longsaveitems)
                        {
                            v.Overview.State = ItemState.Existing;
                        }
                        // wait for timeout or all overviews to be updated in database
                        var start = DateTime.Now;
                        bool waitforupdate = true;
                        bool[] updatestatuses = new bool[longsaveitems.Count];
                        while (waitforupdate)
                        {
                            try
                            {
                                for (int i = 0; i < longsaveitems.Count; i++)
                                {
                                    var newolditm = _provider.GetDatabaseItemData(longsaveitems[i].Overview.ID, out var status);
                                    // Once an item is confirmed it stays confirmed; a null read
                                    // counts as not yet updated.
                                    updatestatuses[i] = updatestatuses[i] ? true : (newolditm != null ? newolditm.LastSaved > longsavingvalues[i] : false);
                                }
                                var now = DateTime.Now;
                                var elapsed = now.Subtract(start);
                                // The time limit grows with the number of written items and is
                                // capped; for example, 2 items allow twice DatabaseResponseTime
                                // unless DatabaseMaxmimumResponseTime is smaller.
                                if (elapsed.TotalSeconds > System.Math.Min(ContainerConstants.DatabaseResponseTime * longsaveitems.Count, ContainerConstants.DatabaseMaxmimumResponseTime)) // if the database isnt updated within 15 seconds per item, or within 1 minute at most
                                {
                                    waitforupdate = false;
                                }
                                else
                                {
                                    waitforupdate = false;
                                    // The check stops at the first unconfirmed item, which keeps
                                    // the wait going.
                                    for (int i = 0; !waitforupdate && i < updatestatuses.Length; i++)
                                    {
                                        waitforupdate = !updatestatuses[i];
                                    }
                                }
                            }
                            catch (Exception)
                            {
                                waitforupdate = DateTime.Now.Subtract(start).TotalSeconds <= System.Math.Min(ContainerConstants.DatabaseResponseTime * longsaveitems.Count, ContainerConstants.DatabaseMaxmimumResponseTime);
                            }
                        }

                        // Confirmed items get a forced refresh, which replaces their list entries;
                        // unconfirmed items get a timeout error instead.
                        for (int i = 0; i < longsaveitems.Count; i++)
                        {
                            if (updatestatuses[i])
                            {
                                UpdateDatabaseItem(longsaveitems[i].Overview.ID, true);
                            }
                            else
                            {
                                longsaveitems[i].Model.Errors.Add(new Error() { Description = "Server response timeout", Group = ErrorGroup.Save });
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    // A failed read or write puts its message on every item of the batch, as the single save does for its item.
                    foreach (var item in itm)
                    {
                        item.Model.Errors.Add(new Error { Description = e.Message, Group = ErrorGroup.Save });
                    }
                }
            }
            else
            {
                _ErrorReceived(this, new ErrorEventArgs(ErrorType.Database, "The local database is not synced with the central database. Refresh your database before saving.", null));
                foreach (var item in itm)
                {
                    item.Model.Errors.Add(new Error { Description = "The local database is not synced with the central database. Refresh your database before saving.", Group = ErrorGroup.Save });
                }
            }

        }

        /// <summary>
        /// Refused while external updates are pending. Otherwise it deletes the current data's
        /// record from the database and enables the model again in the finally block, whether or
        /// not the delete threw.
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
                    itm.Model.Errors.Add(new Error { Description = e.Message, Group = ErrorGroup.Save });
                }
                finally
                {
                    itm.Model.IsEnabled = true;
                }
            }
            else
            {
                _ErrorReceived(this, new ErrorEventArgs(ErrorType.Database, "The local database is not synced with the central database. Refresh your database first.", null));
                itm.Model.Errors.Add(new Error { Description = "The local database is not synced with the central database. Refresh your database first.", Group = ErrorGroup.Save });
            }
        }

        /// <summary>
        /// Uses the model's current data if a model exists, otherwise the last cached version. It
        /// writes to the program store, the project store or both, according to the overview's
        /// location flags, and marks the item Existing for each write.
        /// </summary>
        private void ExecuteLocalSave(Item itm)
        {
            try
            {
                var dt = itm.HasModel ? itm.Model.CurrentState.Data.Item : itm.BackgroundData[itm.BackgroundData.Count - 1].Data;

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
                itm.Model.Errors.Add(new Error { Description = e.Message, Group = ErrorGroup.Save });
            }
        }

        /// <summary>
        /// Queues the three loads in order: database, program, project.
        /// </summary>
        public void Load()
        {
            _requestqueue.Enqueue(LoadDatabaseItems);
            _requestqueue.Enqueue(LoadProgramItems);
            _requestqueue.Enqueue(LoadProjectItems);
        }

        /// <summary>
        /// Creates blank data through the provider and queues it as a new, Unused item.
        /// </summary>
        public void AddItem()
        {
            AddItem(_provider.CreateNewData(), false, ItemLocation.Unused);
        }

        public void AddItem(object data, ItemLocation loc = ItemLocation.Unused)
        {
            // The exact type must match; a derived type is rejected with an ArgumentException.
            if (data.GetType() == typeof(Data.AnchorBoltItem))
            {
                AddItem((Data.AnchorBoltItem)data, false, loc);
            }
            else
            {
                throw new ArgumentException("Not correct type");
            }
        }

        /// <summary>
        /// The item is created as New and passes through TryAddOrMergeItem, so data whose ID
        /// matches an entry is merged or becomes a conflict instead of being appended. wait selects
        /// WaitFor instead of Enqueue.
        /// </summary>
        public void AddItem(Data.AnchorBoltItem data, bool wait = false, ItemLocation loc = ItemLocation.Unused)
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
        /// index is a hint that is checked against the ID and looked up again if it is stale. When
        /// forced, or when the database content equals the local current data, the entry is brought
        /// in line with the database; otherwise the ID is marked as an external update. Reading
        /// Model here creates a model if none exists.
        /// </summary>
        private void PerformDatabaseItemUpdate(int index, Guid id, bool force)
        {
            if (index < 0 || index >= Items.Count || Items[index].Overview.ID != id)
            {
                index = Items.IndexOf(Items.FirstOrDefault(x => x.Overview.ID == id));
                if (index == -1)
                {
                    return;
                }
            }
            bool extupdate = false;
            // The match is tested in the loop's step expression. Example: pending [a,b] and id b:
            // after j=0 extupdate is false; after j=1 it is true and the loop stops.
            for (int j = 0; j < ExternalDatabaseUpdates.Count && !extupdate; extupdate = ExternalDatabaseUpdates[j] == id, j++) { }
                
            var dbitem = _provider.GetDatabaseItemData(id);
            if (force || dbitem.HasEqualContent(Items[index].Model.CurrentState.Item.Data))
            {
                if (extupdate)
                {
                    ExternalDatabaseUpdates.Remove(id);
                }

                // These checks compare with ==, not with ContainsLocation, so they hit only
                // entries located exactly in Unused or exactly in Database.
                if (dbitem.Definition.Status == DatabaseStatus.Removed)
                {
                    if (Items[index].Overview.Location == ItemLocation.Unused)
                    {
                        Items.RemoveAt(index);
                        return;
                    }
                    if (Items[index].Overview.Location == ItemLocation.Database)
                    {
                        // A database-only entry removed from the database is dropped if its ID was
                        // pending; otherwise it is marked pending, so AcceptExternalUpdates drops
                        // it later through a forced update.
                        if (extupdate)
                        {
                            Items.RemoveAt(index);
                        }
                        else
                        {
                            ExternalDatabaseUpdates.Add(Items[index].Overview.ID);
                        }
                        return;
                    }
                    // Entries that also live in the program or project store are kept without the
                    // Database flag, and are committed if nothing else was pending, as in
                    // LoadDatabaseItems.
                    var iscommitable = Items[index].Model.CanCommit;
                    Items[index].Overview.Location &= ~ItemLocation.Database;
                    if (!iscommitable)
                    {
                        Items[index].Model.Commit();
                    }
                }
                else
                {
                    var vh = _provider.GetDatabaseItemHistory(id);
                    // Keeps the program and project flags and adds Database to them.
                    var loc = Items[index].Overview.Location & ~ItemLocation.Database;
                    var li = _provider.CreateItem(dbitem, loc | ItemLocation.Database, ItemState.Existing);
                    foreach (var v in vh)
                    {
                        li.History.Add(v);
                    }
                    var lib = new Item(li, _provider);

                    lib.BackgroundData.Add(new DataVersion(li.Version, dbitem));
                    // The replacement Item has no model, so the old EditModel, with its undo
                    // history, errors and unsaved edits, is dropped.
                    Items[index] = lib;
                }
            }
            else
            {
                if (!extupdate)
                {
                    ExternalDatabaseUpdates.Add(id);
                }
            }
        }

        /// <summary>
        /// A forced update of a known entry runs through WaitFor and an unforced one through
        /// Enqueue; an ID that is not in the list is fetched from the database and appended through
        /// WaitFor.
        /// </summary>
        private void UpdateDatabaseItem(Guid id, bool force = false)
        {
            {
                int i = 0;
                int index = -1;
                while (i < Items.Count && index == -1)
                {
                    if (Items[i].Overview.ID == id)
                    {
                        index = i;
                    }
                    i++;
                }
                if (index != -1)
                {
                    if (force)
                    {
                        // The index is captured when the lambda is created; if Items changes
                        // before it runs, the entry is looked up again by its ID.
                        _requestqueue.WaitFor(() => { PerformDatabaseItemUpdate(index, id, force); });
                    }
                    else
                    {
                        _requestqueue.Enqueue(() => { PerformDatabaseItemUpdate(index, id, force); });
                    }
                    return;
                }
            }
            _requestqueue.WaitFor(() => { AddToItemList(id); });
        }

        /// <summary>
        /// Only a Guid is acted on, as an unforced refresh; any other value is ignored.
        /// </summary>
        public void UpdateItem(object data)
        {
            if (data is Guid)
            {
                UpdateDatabaseItem((Guid)data);
            }
        }

        /// <summary>
        /// Queues one pass over the values, skipping anything that is not a Guid. Known IDs get an
        /// unforced refresh and unknown IDs are fetched from the database and appended.
        /// </summary>
        public void UpdateItems(List<object> data)
        {
            _requestqueue.Enqueue(() =>
            {
                bool setupdt = false;
                if (ExternalDatabaseUpdates.Count > 0)
                {
                    UpdatesComplete = false;
                    setupdt = true;
                }
                try
                {
                    foreach (var v in data)
                    {
                        if (v is Guid)
                        {
                            int j = 0;
                            int index = -1;
                            while (j < Items.Count && index == -1)
                            {
                                if (Items[j].Overview.ID == (Guid)v)
                                {
                                    index = j;
                                }
                                j++;
                            }
                            if (index != -1)
                            {
                                PerformDatabaseItemUpdate(index, (Guid)v, false);
                            }
                            else
                            {
                                AddToItemList((Guid)v);
                            }
                        }
                    }
                }
                finally
                {
                    if (setupdt)
                    {
                        UpdatesComplete = true;
                    }
                }
            });
        }

        /// <summary>
        /// Takes the first pending ID, forces its refresh, then removes that ID if it is still
        /// pending, so the loop moves on even when the refresh returned without removing it.
        /// </summary>
        public void AcceptExternalUpdates()
        {
            _requestqueue.WaitFor(() =>
            {
                while (ExternalDatabaseUpdates.Count > 0)
                {
                    var id = ExternalDatabaseUpdates[0];
                    UpdateDatabaseItem(id, true);
                    int i = 0; for (bool found = false; i < ExternalDatabaseUpdates.Count && !found; i++) if (ExternalDatabaseUpdates[i] == id) { found = true; ExternalDatabaseUpdates.RemoveAt(i); }
                }
            });
        }

        /// <summary>
        /// Walks backwards because entries are removed. New entries not located exactly in Project
        /// are dropped, as are model-bearing entries with no saved snapshot. Edited entries get
        /// their saved data back through ReplaceCurrentData, which also appends the saved version
        /// to AvailableVersions; unedited ones get only their saved location back. Entries without
        /// a model are otherwise left as they are.
        /// </summary>
        public void ResetAllItemsToLastSaved()
        {
            for (int i = Items.Count - 1; i > -1; i--)
            {
                var itm = Items[i];
                if (itm.Overview.State == ItemState.New && itm.Overview.Location != ItemLocation.Project)
                {
                    Items.RemoveAt(i);
                }
                else if (itm.HasModel)
                {
                    if ((itm.Model.SavedState == null || itm.Overview.State == ItemState.New) && itm.Overview.Location != ItemLocation.Project)
                    {
                        Items.RemoveAt(i);
                        continue;
                    }
                    if (itm.Model.SavedState != null)
                    {
                        if (itm.Overview.Edited)
                        {
                            itm.Model.ReplaceCurrentData(itm.Model.SavedState.Item, itm.Model.SavedState.Location);
                        }
                        else
                        {
                            if (itm.Model.SavedState.Location != itm.Model.CurrentState.Location)
                            {
                                itm.Model.CurrentState.Location = itm.Model.SavedState.Location;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Queued; the entries are emptied and DatabaseLoaded is reset so that the next Load
        /// fetches the database again. Conflicts, pending external updates and the program and
        /// project flags are left as they are.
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
        /// Sorts each writable, committable item into a group: saved to the database, deleted from
        /// the database (its saved state had Database and its current location lacks it), or local
        /// only. Unused or Deleted items are also taken out of Items but are still processed in
        /// their group. The database batch runs first, then the deletes and local saves, and
        /// finally each item in value without errors that is not Unused is committed.
        /// </summary>
        public void SaveItems(List<Item> value)
        {
            List<Item> dbitms = new List<Item>();
            List<Item> ldbitms = new List<Item>();
            List<Item> remove = new List<Item>();
            List<Item> local = new List<Item>();
            foreach (var li in value)
            {
                if (!li.Overview.ReadOnly)
                {
                    if (li.Model.CanCommit)
                    {
                        // Editing stays disabled while the item is saved, and each group loop
                        // enables it again afterwards.
                        li.Model.IsEnabled = false;
                        li.Model.ClearErrors(ErrorGroup.Save);
                        if (li.Model.CurrentState.Location == ItemLocation.Unused || li.Overview.State == ItemState.Deleted)
                        {
                            remove.Add(li);
                        }

                        if (ContainsLocation(li.Model.CurrentState.Location, ItemLocation.Database))
                        {
                            dbitms.Add(li);
                        }
                        else
                        {
                            var sval = li.Model.SavedState;
                            if (sval != null && ContainsLocation(sval.Location, ItemLocation.Database))
                            {
                                ldbitms.Add(li);
                            }
                            else
                            {
                                local.Add(li);
                            }
                        }
                    }
                }
            }
            foreach (var r in remove)
            {
                Items.Remove(r);
            }

            // An empty list still reaches the pending-update check, so ErrorReceived is raised
            // whenever ExternalDatabaseUpdates is not empty.
            SaveOnDatabase(dbitms);
            

            foreach (var li in dbitms)
            {
                ExecuteLocalSave(li);
                li.Model.IsEnabled = true;
            }
            foreach (var li in ldbitms)
            {
                DeleteOnDatabase(li);
                ExecuteLocalSave(li);
                li.Model.IsEnabled = true;
            }
            foreach (var li in local)
            {
                ExecuteLocalSave(li);
                li.Model.IsEnabled = true;
            }
            foreach (var li in value)
            {
                if (li.Model.CurrentState.Location != ItemLocation.Unused && li.Model.Errors.Count == 0)
                {
                    li.Model.Commit();
                }
            }
        }

        /// <summary>
        /// The single-item form of SaveItems with the same order of steps. The final commit also
        /// runs for read-only or uncommittable items, where Commit does nothing because CanCommit
        /// is false.
        /// </summary>
        public void SaveItem(Item itm)
        {
            if (!itm.Overview.ReadOnly)
            {
                if (itm.Model.CanCommit)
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
                    else
                    {
                        var sval = itm.Model.SavedState;
                        if (sval != null && ContainsLocation(sval.Location, ItemLocation.Database))
                        {
                            DeleteOnDatabase(itm);
                        }
                    }
                    ExecuteLocalSave(itm);
                    itm.Model.IsEnabled = true;
                }
            }
            if (itm.Model.CurrentState.Location != ItemLocation.Unused && itm.Model.Errors.Count == 0)
            {
                itm.Model.Commit();
            }
        }

        /// <summary>
        /// Setting both locations to Unused and the state to Deleted makes CanCommit true, so
        /// SaveItem takes the entry out of Items, deletes it from the database if its saved state
        /// had Database, and skips the final commit.
        /// </summary>
        public void DeleteItem(Item itm)
        {
            itm.Model.CurrentState.Location = itm.Overview.Location = ItemLocation.Unused;
            itm.Overview.State = ItemState.Deleted;
            SaveItem(itm);
        }

        /// <summary>
        /// Marks every item the same way DeleteItem does, then saves them as one batch.
        /// </summary>
        public void DeleteItems(List<Item> itm)
        {
            foreach (var v in itm)
            {
                v.Model.CurrentState.Location = v.Overview.Location = ItemLocation.Unused;
                v.Overview.State = ItemState.Deleted;
            }
            SaveItems(itm);
        }

        /// <summary>
        /// Works on a clone that gets a new ID, version 0 and "(Copy)" appended to its default
        /// name, then queues it as a new, Unused item.
        /// </summary>
        public void DuplicateItem(Data.AnchorBoltItem itm)
        {
            itm = itm.Clone() as Data.AnchorBoltItem;
            itm.Definition.ID = Guid.NewGuid();
            itm.Definition.Version = 0;
            itm.Definition.Name.Default += "(Copy)";
            for (int i = 0; i < Items.Count; i++)
            {
                var t = Items[i];
                var d = t.GetBackgroundData(t.Overview.Version);
            }
            AddItem(itm, false, ItemLocation.Unused);
        }

        /// <summary>
        /// Adds the error to each entry whose ID matches; an unknown ID is ignored.
        /// </summary>
        public void AddError(Guid id, Error error)
        {
            bool found = false;
            int i = 0;
            while (!found && i < Items.Count)
            {
                var itm = Items[i++];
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
                // Refused with an AccessViolationException while the database load has not
                // finished. AddAsNew inserts the proposed data as a fresh entry. ChangeToExisting
                // maps the proposal onto the selected candidate. UpdateExisting copies the
                // proposed data into the candidate's current state, keeping the candidate's ID,
                // version and save time, so it becomes an edit waiting to be saved. Any other
                // solution throws.
                if (DatabaseLoaded)
                {
                    switch (solution)
                    {
                        case ConflictSolution.AddAsNew:
                            _requestqueue.WaitFor(() =>
                            {
                                var newid = conflict.ProposedItemData.ID;
                                
                                // One pass over the entries: an ID that is taken is replaced by a
                                // new Guid, and that new Guid is compared only with the entries
                                // that follow.
                                foreach (var it in Items)
                                {
                                    if (it.Overview.ID == newid)
                                    {
                                        newid = System.Guid.NewGuid();
                                    }
                                }
                                conflict.ProposedItemData.ID = newid;
                                conflict.ProposedItemData.Definition.ReadOnly = false;

                                conflict.ProposedItemData.Version = 0;
                                conflict.ProposedItemData.LastSaved = DateTime.UtcNow;

                                conflict.ProposedItem.Data = new AnchorBoltDefinition() { Definition = conflict.ProposedItemData.Definition };

                                var li = _provider.CreateItem(conflict.ProposedItemData, conflict.ProposedItem.Location, conflict.ProposedItem.State);
                                var item = new Item(li, _provider);
                                item.BackgroundData.Add(new DataVersion(0, conflict.ProposedItemData));
                                item.Overview.Edited = item.Overview.State == ItemState.New;
                                Items.Add(item);
                                UnresolvedConflicts.Remove(conflict);
                            });
                            break;
                        case ConflictSolution.ChangeToExisting:
                            if (conflict.Candidates.Count > 0)
                            {
                                // The selected index is used without a range check; it defaults to
                                // 0.
                                var ProposedItem = conflict.Candidates[conflict.SelectedCandidateIndex];
                                ProposedItem.ListItem.Overview.Location |= conflict.ProposedItem.Location;
                                OnItemReplaced(conflict.ProposedItem, ProposedItem.ListItem);
                                UnresolvedConflicts.Remove(conflict);
                            }
                            else
                            {
                                throw new Exception("missing a candidate to change");
                            }
                            break;
                        case ConflictSolution.UpdateExisting:
                            {
                                if (conflict.Candidates.Count > 0)
                                {
                                    var ProposedItem = conflict.Candidates[conflict.SelectedCandidateIndex];
                                    
                                    var candidateitem = (Data.AnchorBoltItem)conflict.ProposedItemData.Clone();
                                    candidateitem.ID = ProposedItem.ListItem.Overview.ID;
                                    candidateitem.Version = ProposedItem.ListItem.Overview.Version;
                                    candidateitem.LastSaved = ProposedItem.ListItem.Overview.LastSaved;
                                    var dp = ProposedItem.ListItem.Model.CurrentState.Data.Clone() as EditModel.DataProvider;
                                    dp.Item = candidateitem;
                                    // The candidate's location gains the proposal's flags;
                                    // assigning Data then replaces the whole current state at
                                    // once.
                                    dp.Location |= conflict.ProposedItem.Location;
                                    ProposedItem.ListItem.Model.CurrentState.Data = dp;

                                    OnItemReplaced(conflict.ProposedItem, ProposedItem.ListItem);
                                    UnresolvedConflicts.Remove(conflict);
                                }
                                else
                                {
                                    throw new Exception("missing a candidate to change");
                                }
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
        /// Raised when a conflict is settled onto an existing entry, with the incoming overview and
        /// the entry that now stands for it.
        /// </summary>
        public event EventHandler<AnchorBoltDataContainer.ItemReplaceEventArgs> ItemReplaced;
        protected void OnItemReplaced(AnchorBoltOverviewItem orig, AnchorBoltDataContainer.Item by)
        {
            if (ItemReplaced != null)
                ItemReplaced(this, new AnchorBoltDataContainer.ItemReplaceEventArgs(orig, by));
        }

        /// <summary>
        /// Raised when a database save or delete is refused because of pending external updates,
        /// alongside the error added to the item; _ErrorReceived passes this container as the
        /// sender whatever sender it is given.
        /// </summary>
        public event EventHandler<ErrorEventArgs> ErrorReceived;
        private void _ErrorReceived(object sender, ErrorEventArgs e)
        {
            if (ErrorReceived != null)
                ErrorReceived(this, e);
        }
    }
}
