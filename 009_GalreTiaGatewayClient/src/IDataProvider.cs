using System;
using System.Collections.Generic;

using GalreTia.GARNONIX;

namespace GalreTia.Gateway.Client
{
    /// <summary>
    /// Interface for a data provider
    /// </summary>
    /// <typeparam name="TItem">An IItem representing an item in the library</typeparam>
    /// <typeparam name="TData">An IData type representing an item's data structure</typeparam>
    public interface IDataProvider<TItem, TData>
        where TItem : IItem
        where TData : IData, ICloneable, IEquatable<TData>, IEquatableContent<TData>, new()
    {
        /// <summary>
        /// Get all the database items of this type
        /// </summary>
        /// <returns>A list of this item type</returns>
        List<TItem> GetDatabaseItems();
        /// <summary>
        /// Get all items from the program that have this item type
        /// </summary>
        /// <returns>A list of this item type</returns>
        List<TData> GetProgramItemDatas();
        /// <summary>
        /// Get all items from the project that have this item type
        /// </summary>
        /// <returns>A list of this item type</returns>
        List<TData> GetProjectItemDatas();
        /// <summary>
        /// Gets a specific item from the database for a given id,
        /// in a given result variable the operation result
        /// </summary>
        /// <param name="id">The id of the item to query</param>
        /// <param name="result">The result variable to output</param>
        /// <returns>The database item, or null, depending on the specified result variable</returns>
        TData GetDatabaseItemData(Guid id, out DatabaseResult result);
        /// <summary>
        /// Gets a specific item from the database for a given id
        /// </summary>
        /// <param name="id">The id of the item to query</param>
        /// <returns>The database item, or null, depending on success</returns>
        TData GetDatabaseItemData(Guid id);
        /// <summary>
        /// Gets a specific item from the database with a given id and version number
        /// </summary>
        /// <param name="id">The id of the item to query</param>
        /// <param name="version">A version number</param>
        /// <returns>The database item, or null, depending on success</returns>
        TData GetDatabaseItemData(Guid id, int version);
        /// <summary>
        /// Get the IItem representation for a given id
        /// </summary>
        /// <param name="id">The id of the item to query</param>
        /// <returns>An IItem representing an abstract item for this id</returns>
        TItem GetDatabaseItem(Guid id);
        /// <summary>
        /// Get the enumerable collection of VersionInformation for this item
        /// </summary>
        /// <param name="id">The object instance to get the history of</param>
        /// <returns>An enumerable collection of VersionInformation for each different version</returns>
        IEnumerable<VersionInformation> GetDatabaseItemHistory(Guid id);

        /// <summary>
        /// Create a TItem with a definitve value for the data and location
        /// </summary>
        /// <param name="data">The data to populate the object with</param>
        /// <param name="loc">The location the item is in</param>
        /// <param name="itmstate">The state of the item (tied to the collection)</param>
        /// <returns>A New TItem</returns>
        TItem CreateItem(TData data, ItemLocation loc, ItemState itmstate);
        /// <summary>
        /// Create an item with a defined data structure, including unique ID that
        /// is not currently used by any other item.
        /// </summary>
        /// <returns>An IData type item</returns>
        TData CreateNewData();
        /// <summary>
        /// Attempts to resolve a data conflict, if there is a database clash on
        /// incoming data
        /// </summary>
        /// <param name="referencedata">The existing data in the database</param>
        /// <param name="newdata">The new data to be integrated</param>
        /// <param name="proposedresolution">The change that a resolution would suggest,
        /// can be null if no resolution could be found</param>
        /// <returns>True if a resolution was found, false if manual user action is required.</returns>
        bool TryResolveContentClash(TData referencedata, TData newdata, out TData proposedresolution);
        /// <summary>
        /// Save for permanent storage in database a collection of data
        /// </summary>
        /// <param name="itm">The data items to add/update</param>
        void SaveItemDataInDatabase(TData itm);
        /// <summary>
        /// Save in program a collection of data
        /// </summary>
        /// <param name="itm">The data items to add/update</param>
        void SaveItemDataInProgram(TData itm);
        /// <summary>
        /// Save in project a collection of data
        /// </summary>
        /// <param name="itm">The data items to add/update</param>
        void SaveItemDataInProject(TData itm);
        /// <summary>
        /// Save for permanent storage in database a collection of data
        /// </summary>
        /// <param name="itm">The data items to add/update</param>
        void SaveItemDataInDatabase(List<TData> itm);
        /// <summary>
        /// Save in the program a collection of data
        /// </summary>
        /// <param name="itm">The data items to add/update</param>
        void SaveItemDataInProgram(List<TData> itm);
        /// <summary>
        /// Save in the project a collection of data
        /// </summary>
        /// <param name="itm">The data items to add/update</param>
        void SaveItemDataInProject(List<TData> itm);
        /// <summary>
        /// Delete in the database a collection of data
        /// </summary>
        /// <param name="itm">The data items to delete</param>
        void DeleteItemDataInDatabase(TData itm);
        /// <summary>
        /// Delete in the program a collection of data
        /// </summary>
        /// <param name="itm">The data items to delete</param>
        void DeleteItemDataInProgram(TData itm);
        /// <summary>
        /// Delete in the project a collection of data
        /// </summary>
        /// <param name="itm">The data items to delete</param>
        void DeleteItemDataInProject(TData itm);
    }
}
