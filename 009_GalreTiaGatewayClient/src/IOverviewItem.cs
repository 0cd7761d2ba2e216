using System;

using GalreTia.GARNONIX.General;

using GalreTia.MVVM.GARNONIX.General;
using AliasedString = GalreTia.MVVM.GARNONIX.General.AliasedString;

namespace GalreTia.Gateway.Client
{
    /// <summary>
    /// Interface for a IItem that can be displayed in an overview view
    /// </summary>
    public interface IOverviewItem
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
        /// The database status of this item, for both its meta and data
        /// </summary>
        GalreTia.GARNONIX.General.DatabaseStatus DatabaseStatus { get; }
        /// <summary>
        /// The timestamp (date and time, in UTC) at which this item was last saved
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
        /// Determines if the item data is edited (if it has pending changes)
        /// </summary>
        bool DataEdited { get; set; }

        /// <summary>
        /// Determines if this item is present in a certain location
        /// </summary>
        /// <param name="loc">The location to test</param>
        /// <returns>True if the item is present in the location, false otherwise</returns>
        /// <remarks>
        /// If an item is present in two locations, this method needs to reurn true
        /// only if the item is present in ALL of the queried locations
        /// </remarks>
        bool ContainsLocation(ItemLocation loc);

        /// <summary>
        /// Update the reference copy of this object with the incoming object data
        /// </summary>
        /// <param name="item">An instance of IData</param>
        void SyncWithItem(object item);
    }
}
