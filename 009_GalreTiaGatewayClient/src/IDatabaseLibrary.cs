namespace GalreTia.Gateway.Client
{
    /// <summary>
    /// Interface for data collections of database items,
    /// used in libraries
    /// </summary>
    public interface IDatabaseLibrary
    {
        /// <summary>
        /// The title of this library
        /// </summary>
        string Title { get; set; }
        /// <summary>
        /// Defines the mode in which the library reads from the database
        /// </summary>
        DatabaseItemOptions DatabaseItemMode { get; }
        /// <summary>
        /// Renews all items in this library
        /// </summary>
        void RefreshAllDatabaseItems();
        /// <summary>
        /// Resets the library, clearing all the items inside
        /// </summary>
        void Reset();
    }
}
