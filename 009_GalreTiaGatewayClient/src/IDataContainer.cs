using System.Collections.Generic;

namespace GalreTia.Gateway.Client
{
    /// <summary>
    /// Interface for a data collection that contains items defined
    /// in a separate collection
    /// </summary>
    public interface IDataContainer
    {
        /// <summary>
        /// The title of this container
        /// </summary>
        string Title { get; }
        /// <summary>
        /// Determines the load strategy of the underlying collection (complete or on-request)
        /// </summary>
        DataContainerItemOptions ItemMode { get; }
        /// <summary>
        /// Load data contained in this collection
        /// </summary>
        void Load();
        /// <summary>
        /// Adds a new item to the data container,
        /// with default generated data
        /// </summary>
        void AddItem();
        /// <summary>
        /// Adds a new item to the data container, with a given
        /// data item and optionally a specific location to add to
        /// </summary>
        /// <param name="data">The data to use for the new item</param>
        /// <param name="loc">The location to add the item to</param>
        void AddItem(object data, ItemLocation loc = ItemLocation.Unused);
        /// <summary>
        /// Updates an item in this container with a given data item
        /// </summary>
        /// <param name="data">The new data to use to update this container item</param>
        void UpdateItem(object data);
        /// <summary>
        /// Updates multiple items in this container with a given collection of data items
        /// </summary>
        /// <param name="data">Collection of new data to use to update this container item</param>
        void UpdateItems(List<object> data);
        /// <summary>
        /// Clears this container, removing all displayed items
        /// </summary>
        void Clear();
    }
}
