using System;
using GalreTia.MVVM;
using GalreTia.MVVM.GARNONIX.General;
using GalreTia.GARNONIX.General;
using AliasedString = GalreTia.MVVM.GARNONIX.General.AliasedString;

namespace GalreTia.Gateway.Client
{
    /// <summary>
    /// Item which derives from this class will have their properties traced if subjected to change.
    /// </summary>
    public abstract class OverviewItemBase : Notifier, IOverviewItem
    {
        /// <summary>
        /// Gets or sets the identification.
        /// </summary>
        public Guid ID
        {
            get { return _id; }
            // The change is raised on every set, even when the value is the same, so bound views
            // refresh each time.
            protected set { _id = value; OnPropertyChanged(); }
        }
        private Guid _id;

        /// <summary>
        /// Gets or sets the version.
        /// </summary>
        public int Version
        {
            get { return _v; }
            // Only derived classes can set this, through SetDatabaseFields or their own sync code.
            protected set { _v = value; OnPropertyChanged(); }
        }
        private int _v;

        /// <summary>
        /// Gets or sets the database status.
        /// </summary>
        public DatabaseStatus DatabaseStatus
        {
            get { return _dbstatus; }
            protected set { _dbstatus = value; OnPropertyChanged(); }
        }
        private DatabaseStatus _dbstatus;

        /// <summary>
        /// Gets the name.
        /// </summary>
        public AliasedString Name { get; private set; }

        /// <summary>
        /// Gets or sets the last time the item has been saved.
        /// </summary>
        public DateTime LastSaved
        {
            get { return _lastsaved; }
            protected set { _lastsaved = value; OnPropertyChanged(); }
        }
        private DateTime _lastsaved;

        /// <summary>
        /// Gets or sets a value indicating whether this item is a read only library item.
        /// </summary>
        public bool ReadOnly
        {
            get { return _readonly; }
            protected set { _readonly = value; OnPropertyChanged(); }
        }
        private bool _readonly;

        /// <summary>
        /// Gets or sets the location (Project/Client).
        /// </summary>
        public ItemLocation Location
        {
            get { return _loc; }
            // Location and State have public setters, unlike the database fields, because the
            // editing interface moves items and changes their state.
            set { _loc = value; OnPropertyChanged(); }
        }
        private ItemLocation _loc;

        /// <summary>
        /// Gets or sets the state (NotSaved/Edited/Existing).
        /// </summary>
        public ItemState State
        {
            get { return _state; }
            set { _state = value; OnPropertyChanged(); }
        }
        private ItemState _state;

        /// <summary>
        /// Indicates whether this item is edited but not saved.
        /// </summary>
        public bool Edited
        {
            get { return _edited; }
            // Edited and DataEdited are set separately, so a history update can mark the item
            // edited while DataEdited stays unchanged.
            set { _edited = value; OnPropertyChanged(); }
        }
        private bool _edited;

        /// <summary>
        /// Indicates whether data have been edited. This flag is not affected when an item's history is updated.
        /// </summary>
        public bool DataEdited
        {
            get { return _dataedited; }
            set { _dataedited = value; OnPropertyChanged(); }
        }
        private bool _dataedited;
        
        /// <summary>
        /// Constructor
        /// </summary>
        public OverviewItemBase()
        {
            // New items start in the project as existing items; callers change these for unsaved
            // or client-side items.
            Location = ItemLocation.Project;
            State = ItemState.Existing;
            // Name is created here and has only a private setter, so it is never null and is never
            // replaced.
            Name = new AliasedString();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="id"></param>
        /// <param name="version"></param>
        /// <param name="dbstatus"></param>
        /// <param name="dt"></param>
        /// <param name="ro"></param>
        protected OverviewItemBase(Guid id, int version, DatabaseStatus dbstatus, DateTime dt, bool ro)
            : this()
        {
            // The chained constructor runs first, so these fields override its defaults, and each
            // property raises its own change.
            SetDatabaseFields(id, version, dbstatus, dt, ro);
        }

        /// <summary>
        /// Sets the database fields of the item.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="version"></param>
        /// <param name="dbstatus"></param>
        /// <param name="dt"></param>
        /// <param name="ro"></param>
        protected void SetDatabaseFields(Guid id, int version, DatabaseStatus dbstatus, DateTime dt, bool ro)
        {
            ID = id;
            Version = version;
            DatabaseStatus = dbstatus;
            LastSaved = dt;
            ReadOnly = ro;
        }

        /// <summary>
        /// Determines whether the specified location contains the location.
        /// </summary>
        /// <param name="loc">The loc.</param>
        /// <returns></returns>
        public bool ContainsLocation(ItemLocation loc)
        {
            // Location is treated as a set of flags; the check is true only when every flag in loc
            // is present. With loc equal to none it is always true.
            return (this.Location & loc) == loc;
        }
        
        /// <summary>
        /// Updates item based on MVVM.
        /// </summary>
        /// <param name="item"></param>
        public abstract void SyncWithItem(object item);
    }
}
