namespace GalreTia.Gateway.Client
{
    /// <summary>
    /// Possible results after attempting to get an item from the database
    /// </summary>
    public enum DatabaseResult
    {
        /// <summary>
        /// The item was successfully acquired
        /// </summary>
        Success = 0,
        /// <summary>
        /// The database is being updated, the item may become available in the
        /// near future
        /// </summary>
        UpdateInProgress,
        /// <summary>
        /// The item could not be found in the database
        /// </summary>
        NotFound,
        /// <summary>
        /// A database does not exist, or is corrupted
        /// </summary>
        NoDatabase
    }
}
