using System;
using System.Collections.ObjectModel;

using GalreTia.GARNONIX.General;

using GalreTia.MVVM.GARNONIX.General;
using AliasedString = GalreTia.MVVM.GARNONIX.General.AliasedString;

namespace GalreTia.Gateway.Client
{
    /// <summary>
    /// Represents an instance of a definition that is used throughout the array of products
    /// </summary>
    public interface IItem
    {
        /// <summary>
        /// The unique GUID value that belongs to this particular item
        /// </summary>
        Guid ID { get; }
        /// <summary>
        /// The version number of this item
        /// </summary>
        int Version { get; }
        /// <summary>
        /// What the database status of the source is
        /// </summary>
        GalreTia.GARNONIX.General.DatabaseStatus DatabaseStatus { get; }
        /// <summary>
        /// The moment (date and time, UTC) at which this item was last saved
        /// </summary>
        DateTime LastSaved { get; }
        /// <summary>
        /// Determines if this item may not be edited directly
        /// </summary>
        /// <remarks>
        /// If an item cannot be edited directly, data needs to be acquired in another way
        /// </remarks>
        bool ReadOnly { get; }
        /// <summary>
        /// Where this item should be saved
        /// </summary>
        ItemLocation Location { get; set; }
        /// <summary>
        /// The state of affairs, how this item should be treated while hydrating/synchronizing
        /// </summary>
        ItemState State { get; set; }
        /// <summary>
        /// The name of the section based on the designation and shape, viewble by the end user
        /// </summary>
        AliasedString Name { get; }
        /// <summary>
        /// Determines if an item was edited, usually if a section definition is expanded in a concrete
        /// use in a product.
        /// </summary>
        bool Edited { get; set; }
        /// <summary>
        /// Version lists for this object that have been used in this project/program
        /// </summary>
        ObservableCollection<VersionInformation> History { get; }

        /// <summary>
        /// Update this instance with an object holding the new data
        /// </summary>
        /// <param name="o">The source object</param>
        void Update(object o);
    }
}
