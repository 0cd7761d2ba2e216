using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using GalreTia.MVVM;
using GalreTia.MVVM.GARNONIX.General;
using GalreTia.GARNONIX;
using GalreTia.GARNONIX.General;
using GalreTia.GARNONIX.Physical;
using AliasedString = GalreTia.MVVM.GARNONIX.General.AliasedString;

namespace GalreTia.Gateway.Client
{
    /// <summary>
    /// General class for all library and project items which have a user interface for editing.
    /// </summary>
    /// <typeparam name="TData"></typeparam>
    public abstract class ItemBase<TData> : Notifier, IItem where TData : IData, ICloneable, IEquatable<TData>, IEquatableContent<TData>, new()
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public ItemBase()
        {
            // The handler is attached to this Name instance only; replacing Name through the
            // protected setter leaves the new one unwatched.
            Name = new AliasedString();
            Name.PropertyChanged += Name_PropertyChanged;
            History = new ObservableCollection<VersionInformation>();
            // Data is set last through the abstract property, so an override's setter runs before
            // the derived constructor body.
            Data = new TData();
        }

        /// <summary>
        /// Gets the identification, version, save time, database status and read-only flag of the item.
        /// </summary>
        public abstract Guid ID { get; }
        public abstract int Version { get; }
        public abstract DateTime LastSaved { get; }
        public abstract DatabaseStatus DatabaseStatus { get; }
        public abstract bool ReadOnly { get; }

        /// <summary>
        /// Gets or sets the location (Project/Client).
        /// </summary>
        public ItemLocation Location
        {
            get { return _loc; }
            set
            {
                // The change is raised only when the value actually differs, unlike State, which
                // raises on every set.
                if (_loc != value)
                {
                    _loc = value;
                    OnPropertyChanged();
                }
            }
        }
        private ItemLocation _loc;

        /// <summary>
        /// Gets or sets the state (NotSaved/Existing).
        /// </summary>
        public ItemState State
        {
            get { return _state; }
            set { _state = value; OnPropertyChanged(); }
        }
        private ItemState _state;

        /// <summary>
        /// Gets the name.
        /// </summary>
        public AliasedString Name { get; protected set; }
        

        /// <summary>
        /// Indicates whether this item is edited but not saved.
        /// </summary>
        public bool Edited
        {
            get { return _ed; }
            set
            {
                if (_ed != value)
                {
                    _ed = value;
                    OnPropertyChanged();
                }
            }
        }
        private bool _ed;

        /// <summary>
        /// Gets the data.
        /// </summary>
        public abstract TData Data { get; set; }

        /// <summary>
        /// Gets the history of the element.
        /// </summary>
        public ObservableCollection<VersionInformation> History { get; protected set; }

        /// <summary>
        /// Handles the PropertyChanged event of the Name control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="PropertyChangedEventArgs"/> instance containing the event data.</param>
        private void Name_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Changes inside the AliasedString are passed on as a change of Name, so views bound
            // to Name refresh.
            OnPropertyChanged("Name");
        }

        /// <summary>
        /// Updates item based on MVVM.
        /// </summary>
        /// <param name="o"></param>
        public abstract void Update(object o);
    }
}
