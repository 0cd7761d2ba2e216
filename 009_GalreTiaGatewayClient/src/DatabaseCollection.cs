using GalreTia.MVVM;
using GalreTia.GARNONIX.General;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using GalreTia.Gateway.Client.Data;
namespace GalreTia.Gateway.Client
{
    /// <summary>
    /// A library that integrates a client-database collection.
    /// </summary>
    /// <typeparam name="TOverview">The type of items in the <seealso cref="Overview"/> list.</typeparam>
    /// <typeparam name="TItem">The type of the <see cref="NotifyObject{TData}"/> object that is used by the <see cref="CurrentState"/> property. Must provide a <see langword="public"/>, parameterless constructor.</typeparam>
    /// <typeparam name="TItemData">The data type of the client-database item that contains the information.</typeparam>
    public class DatabaseCollection<TOverview, TItem, TItemData> : Notifier, IDatabaseCollection, IEnumerable, IDisposable
        where TOverview : IOverviewItem, new()
        where TItem : NotifyObject<TItemData>, new()
        where TItemData : IDatabaseLibraryItemData<TItemData>, new()
    {
        #region Properties

        /// <summary>
        /// Gets or sets the title for this library collection.
        /// </summary>
        public string Title { get; set; }

        public ObservableCollection<Conflict> Conflicts { get; private set; }

        /// <summary>
        /// Gets the currently loaded items.
        /// </summary>
        public ObservableCollection<TOverview> Overview { get; private set; }

        public IEnumerator GetEnumerator() => null;

        public DatabaseItemOptions DatabaseItemMode { get; private set; }

        #endregion

        /// <summary>
        /// Lock object for the conflict list. Nothing shown here takes it yet.
        /// </summary>
        private readonly object _conflictlocker = new object();
        /// <summary>
        /// Generates a new instance of the <seealso cref="DatabaseCollection{TOverview, TItem, TItemData}"/> class.
        /// </summary>
        public DatabaseCollection(
            Func<TItemData, TOverview> createoverviewfromitem,
            Func<TItemData, TItemData, bool> hasconflict,
            Func<DatabaseStatus> status,
            DatabaseItemOptions itemmode)
        {
           
        }

        #region Dispose

        /// <summary>
        /// Has no body, so disposing releases nothing and does not detach any handlers.
        /// </summary>
        public void Dispose()
        {

        }

        protected virtual void Dispose(bool disposing)
        {
            
        }

        #endregion // Dispose
        #region Save/Load

        /// <summary>
        /// Returns an empty array, so undo entries built here carry no trace of which property
        /// changed.
        /// </summary>
        private static object[] CreateUndoArgumentsFromTrace(PropertyChangedEventArgsWithTracking e)
        {
            return new object[0];
        }

        #endregion // Save/Load
        #region Management

        /// <summary>
        /// Has no body, so the lists are neither created nor cleared here, unlike the library's
        /// Reset.
        /// </summary>
        public void Reset()
        {

        }

        #endregion //Management
        #region Dependent Classes

        /// <summary>
        /// The value selected for a conflict. None is the default value, so a new conflict starts
        /// unresolved.
        /// </summary>
        public enum ConflictResolution
        {
            /// <summary>
            /// No resolution has been selected.
            /// </summary>
            None,
            /// <summary>
            /// Replaces the database item with the client version.
            /// </summary>
            Replace,
            /// <summary>
            /// Stores the client version as a new database item.
            /// </summary>
            Split,
        }

        #endregion //Dependent Classes
        /// <summary>
        /// Has no body, so calling it adds nothing to the overview or item lists.
        /// </summary>
        public void AddItem(TItemData itm, ItemLocation loc = ItemLocation.Project)
        {

        }

        private void Conflict_ResolutionChanged(object sender, EventArgs e)
        {
            
        }

        #region Dependent Classes
        #region ItemModel
        /// <summary>
        /// Holds a saved and a current state for one item. Here the constructor and members have no
        /// logic, so the states stay null unless set from outside.
        /// </summary>
        public class ItemModel : Notifier
        {
            /// <summary>
            /// The buffered state to track editing data.
            /// </summary>
            public DataProvider SavedState { get; set; }

            /// <summary>
            /// The current state to track editing data.
            /// </summary>
            public StateProvider CurrentState { get; private set; }

            /// <summary>
            /// Generates a new instance of the <see cref="ItemModel"/> class.
            /// </summary>
            public ItemModel(TItemData originalitem, ItemLocation loc, ItemState state)
            {

            }

            /// <summary>
            /// Gets a value representing if the current data can be committed.
            /// </summary>
            public bool CanCommit { get; set; }

            #region Undo/Redo

            public bool CanUndo { get; set; }

            public bool CanRedo { get; set; }

            private void CurrentState_PropertyChanged(object sender, PropertyChangedEventArgs e)
            {

            }

            internal void Commit()
            {

            }

            public void Undo()
            {

            }

            public void Redo()
            {

            }

            #endregion //Undo/Redo
            #region Dependent Classes

            /// <summary>
            /// One snapshot of an item: its data, the places it is stored and its state.
            /// </summary>
            public class DataProvider : ICloneable, IEquatable<DataProvider>
            {
                public TItemData Item { get; set; }

                public ItemLocation Location { get; set; }

                public ItemState State { get; set; }

                /// <summary>
                /// Copies the item through its own Clone, so Item must not be null. Location and
                /// State are value copies.
                /// </summary>
                public object Clone()
                {
                    DataProvider cp = new DataProvider();
                    cp.Item = (TItemData)Item.Clone();
                    cp.Location = Location;
                    cp.State = State;
                    return cp;
                }

                /// <summary>
                /// Returns true for any argument, so two providers here always compare as equal.
                /// </summary>
                public bool Equals(DataProvider other)
                {
                    return true;
                }
            }

            public class StateProvider : NotifyObject<DataProvider>
            {
                public TItem Item { get; private set; }

                public ItemLocation Location { get; set; }

                public ItemState State { get; set; }
            }

            #endregion //Dependent Classes
        }
        #endregion //ItemModel
        /// <summary>
        /// Pairs an older and a newer version of one item. The constructor is empty, so both stay
        /// at their default values.
        /// </summary>
        public class Conflict
        {
            /// <summary>
            /// Gets the newer item.
            /// </summary>
            public TItemData NewItem { get; private set; }

            /// <summary>
            /// Gets the older item.
            /// </summary>
            public TItemData OldItem { get; private set; }

            /// <summary>
            /// Gets or sets the resolution of thie conflict.
            /// </summary>
            public ConflictResolution Resolution { get; set; }

            public Conflict(
                TItemData olditm,
                TItemData newitm)
            {
                
            }

            /// <summary>
            /// Raises nothing, so a change of resolution is not reported to listeners.
            /// </summary>
            protected void OnResolutionChanged()
            {

            }
        }

        #endregion //DependentClasses
    }
}
