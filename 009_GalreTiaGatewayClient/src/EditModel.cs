/*
 * Manages editing of one item's data: the live CurrentState, a cloned snapshot of the last saved
 * state, the known version numbers and an undo/redo history. The constructor loads the newest
 * version through the getversion delegate, records a "Loaded" undo state and selects that version.
 * Each change on CurrentState pushes an undo step unless a replay is running, then refreshes
 * CanCommit and the overview's Edited flag. Commit stores a new snapshot. ReplaceCurrentData takes
 * data that comes back with a new version, stamps it on the history and selects it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using GalreTia.MVVM;
using GalreTia.GARNONIX;

namespace GalreTia.Gateway.Client
{
    public class EditModel<TItem, TData, TViewModel> : Notifier where TItem : IItem where TData : IData, ICloneable, IEquatable<TData>, IEquatableContent<TData>, new()
                                                                where TViewModel : NotifyObject<TData>
    {
        TItem _overview;
        UndoRedoEngine _undoredo;
        DataProvider _ss;
        /// <summary>
        /// A single container reused for every older version shown; SelectedVersionState overwrites
        /// its Data each time.
        /// </summary>
        StateProvider _oldversioncontainer;
        int _selversion;
        private Func<int, TData> _getversion;
        /// <summary>
        /// Stays false until the initial "Loaded" state is saved, so CurrentState changes before
        /// that push no undo step.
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
        /// Reading this sets IsEnabled, which raises PropertyChanged. With one version, or with the
        /// newest selected, it returns the live CurrentState. Otherwise it loads the selected
        /// version through _getversion on every read and puts it, marked as Database, into the
        /// shared old-version container. Example: versions [1,2,3] with 2 selected return version 2
        /// and disable editing.
        /// </summary>
        public StateProvider SelectedVersionState
        {
            get
            {
                if (!HasVersions || _selversion == AvailableVersions[AvailableVersions.Count - 1])
                {
                    IsEnabled = true;
                    return CurrentState;
                }
                else
                {
                    IsEnabled = false;
                    TData old = _getversion(_selversion);
                    DataProvider dp = new DataProvider() { Item = old, Location = ItemLocation.Database };
                    _oldversioncontainer.Data = dp;
                    return _oldversioncontainer;
                }
            }
        }
        public ObservableCollection<int> AvailableVersions { get; private set; }

        /// <summary>
        /// A single entry counts as no history, so an item at version 0 or 1 offers no older
        /// versions.
        /// </summary>
        public bool HasVersions { get { return AvailableVersions.Count > 1; } }

        public int SelectedVersion
        {
            get { return _selversion; }
            set
            {
                _selversion = value;
                OnPropertyChanged(nameof(SelectedVersion));
                // Raising SelectedVersionState makes bindings re-read the getter that loads the
                // chosen version.
                OnPropertyChanged(nameof(IsEnabled));
                OnPropertyChanged(nameof(SelectedVersionState));
            }
        }

        public bool CanCommit
        {
            get
            {
                // True when a new item is not yet at the database location, when nothing has been
                // saved, or when the current data differs from the snapshot in item or location.
                // The null test comes before Equals, so Equals never receives a null SavedState.
                if ((_overview.State == ItemState.New && CurrentState.Location != ItemLocation.Database) || SavedState == null || !CurrentState.Data.Equals(SavedState)) return true;
                return false;
            }
        }

        private bool _en = true;
        public bool CanUndo { get { return _undoredo.CanUndo; } }

        public bool CanRedo { get { return _undoredo.CanRedo; } }

        public bool IsEnabled
        {
            // Needs both the stored flag and the newest version selected; with an older version
            // chosen the result is false even when _en is true.
            get { return _en && (HasVersions && _selversion == AvailableVersions[AvailableVersions.Count - 1] || !HasVersions) ; }
            set
            {
                _en = value;
                this.OnPropertyChanged(nameof(IsEnabled));
            }
        }

        public ObservableCollection<Error> Errors { get; private set; }

        public EditModel(TItem overview, Func<int, TData> getversion)
        {
            Errors = new ObservableCollection<Error>();
            _getversion = getversion;

            _overview = overview;
            _undoredoactive = false;
            _getversion = getversion;


            AvailableVersions = new ObservableCollection<int>();
            AvailableVersions.CollectionChanged += (s, e) =>
            {
                OnPropertyChanged(nameof(SelectedVersion));
                OnPropertyChanged(nameof(IsEnabled));
                OnPropertyChanged(nameof(HasVersions));
            };
            int ov = overview.Version;
            // Version 0 means nothing is stored yet, which gives the list [0]. Otherwise every
            // version from 1 up is listed, so version 3 gives [1,2,3].
            if (ov == 0)
            {
                AvailableVersions.Add(0);
            }
            else
            {
                for (int v = 1; v <= ov; v++)
                {
                    AvailableVersions.Add(v);
                }
            }
            _oldversioncontainer = new StateProvider();
            TData dt = getversion(ov);
            CurrentState = new StateProvider() { Data = new DataProvider() { Item = dt, Location = _overview.Location } };

            // Only existing items get a snapshot; a new item keeps SavedState null, which makes
            // CanCommit true.
            if (overview.State == ItemState.Existing)
            {
                SavedState = (DataProvider)CurrentState.Data.Clone();
            }

            _undoredo = new UndoRedoEngine(CurrentState);
            _undoredo.PropertyChanged += (s, e) =>
            {
                switch (e.PropertyName)
                {
                    case nameof(CanUndo):
                    case nameof(CanRedo):
                        OnPropertyChanged(e.PropertyName);
                        break;
                }
            };
            // The handler is attached before "Loaded" is saved while recording is still off; the
            // flag is switched on only afterwards.
            CurrentState.PropertyChanged += CurrentState_PropertyChanged;
            _undoredo.SaveState("Loaded", new object[0], false);
            _undoredoactive = true;
            SelectedVersion = AvailableVersions[AvailableVersions.Count - 1];
            _overview.Edited = CanCommit || _overview.State == ItemState.New;
        }
        /// <summary>
        /// Flattens a tracking trace into undo arguments, walking from its last entry back to the
        /// first. For each entry it adds the sender's type name, the value of a public instance
        /// property named ID (matched without case) if the type has one, and the property name.
        /// Example: a two-entry trace where only one sender has an ID yields five objects.
        /// </summary>
        private static object[] CreateUndoArgumentsFromTrace(PropertyChangedEventArgsWithTracking e)
        {
            var tr = e.Origin;
            List<object> uae = new List<object>();
            for (int i = 0; i < tr.Count; i++)
            {
                var trc = tr[(tr.Count - 1) - i];
                var ts = trc.Sender;
                var ttype = ts.GetType();
                uae.Add(ttype.ToString());
                var tid = ttype.GetProperty("ID", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.IgnoreCase | System.Reflection.BindingFlags.Instance);
                if (tid != null)
                {
                    uae.Add(tid.GetValue(ts, null));
                }
                var tpn = trc.PropertyName;
                uae.Add(tpn);
            }
            return uae.ToArray();
        }

        /// <summary>
        /// Does nothing when CanCommit is false. Clone gives SavedState its own DataProvider with a
        /// cloned Item, so later edits are compared against the snapshot.
        /// </summary>
        internal void Commit()
        {
            if (CanCommit)
            {
                this.SavedState = (DataProvider)CurrentState.Data.Clone();
                OnPropertyChanged(nameof(CanCommit));
            }
        }

        /// <summary>
        /// Does nothing when both data and location match the current ones. If only metadata
        /// differs, Version and LastSaved are patched in place and the current provider stays;
        /// otherwise a new DataProvider replaces it. Then every undo and redo memento is stamped
        /// with the new version, which is appended and selected.
        /// </summary>
        internal void ReplaceCurrentData(TData data, ItemLocation loc)
        {
            if (!(data.Equals(CurrentState.Data.Item) && loc == this.CurrentState.Data.Location))
            {
                var oldren = CurrentState.Item.Data.Version;
                if (data.HasEqualContent(CurrentState.Data.Item) && CurrentState.Data.Location == loc)
                {
                    this.CurrentState.Data.Item.Version = data.Version;
                    this.CurrentState.Data.Item.LastSaved = data.LastSaved;
                }
                else
                {
                    CurrentState.Data = new DataProvider() { Item = data, Location = loc };
                }

                _undoredo.UpdateVersionInformation(data.Version, data.LastSaved);
                // Version 0 is the unsaved placeholder and is removed before the first real
                // version is added. Example: the list [0], after a save as version 1, becomes [1]
                // with 1 selected.
                if (oldren == 0) AvailableVersions.Remove(oldren);
                AvailableVersions.Add(data.Version);
                SelectedVersion = data.Version;
                OnPropertyChanged(nameof(CanUndo));
                OnPropertyChanged(nameof(CanRedo));
            }
        }

        public void Undo()
        {
            if (_undoredo.CanUndo)
                _undoredo.ExecuteUndo(1);
        }
        public void Redo()
        {
            if (_undoredo.CanRedo)
                _undoredo.ExecuteRedo(1);
        }
        /// <summary>
        /// Walks backwards so that RemoveAt does not shift entries that are still unchecked.
        /// </summary>
        public void ClearErrors(ErrorGroup grp)
        {
            for (int i = Errors.Count - 1; i >= 0; i--)
            {
                if (Errors[i].Group == grp)
                {
                    Errors.RemoveAt(i);
                }
            }
        }

        private void CurrentState_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Changes made while undo or redo is replaying are not recorded as new steps.
            if (_undoredoactive && !_undoredo.Executing)
            {
                // Exact type match: only PropertyChangedEventArgsWithTracking itself records the
                // full origin; any other args record only the property name.
                if (e.GetType() == typeof(PropertyChangedEventArgsWithTracking))
                {
                    _undoredo.SaveState("EditInformation", CreateUndoArgumentsFromTrace(e as PropertyChangedEventArgsWithTracking), true);
                }
                else
                {
                    _undoredo.SaveState("EditInformation", new object[] { e.PropertyName }, true);
                }
            }
            // Runs during replay too, so undo and redo also update CanCommit and the Edited flag.
            OnPropertyChanged(nameof(CanCommit));

            _overview.Edited = CanCommit || _overview.State == ItemState.New;
        }

        public class DataProvider : ICloneable, IEquatable<DataProvider>
        {
            public TData Item { get; set; }
            public ItemLocation Location { get; set; }

            public object Clone()
            {
                return new DataProvider() { Item = (TData)Item.Clone(), Location = Location };
            }

            public bool Equals(DataProvider other)
            {
                return Item.Equals(other.Item) && this.Location == other.Location;
            }
        }

        public class StateProvider : NotifyObject<DataProvider>
        {
            public TViewModel Item { get; private set; }
            public ItemLocation Location
            {
                get { return _data.Location; }
                set
                {
                    this._data.Location = value;
                    this.OnPropertyChanged(nameof(Location));
                }
            }
        }

        internal class MementoManager : MementoManager<DataProvider>
        {
            /// <summary>
            /// Overwrites Version and LastSaved in every undo and redo memento, so restoring one
            /// after a save does not bring back an older version number.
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

        internal class UndoRedoEngine : UndoRedoEngine<DataProvider>
        {
            /// <summary>
            /// Installs this file's MementoManager so the cast in UpdateVersionInformation finds
            /// it, and re-raises its CanUndo and CanRedo changes.
            /// </summary>
            public UndoRedoEngine(StateProvider stateprovider)
            {
                _mm = new MementoManager();
                _mm.PropertyChanged += (s, e) =>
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
                (_mm as MementoManager).UpdateVersionInformation(v, dt);
            }
        }
    }
}
