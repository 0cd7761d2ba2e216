namespace GalreTia.Gateway.Client
{
    /// <summary>
    /// How a <see cref="IDatabaseCollection" /> should load its items
    /// </summary>
    public enum DatabaseItemOptions
    {
        /// <summary>
        /// Load all items in memory
        /// </summary>
        Complete,
        /// <summary>
        /// Attempt to only keep items in momory that are present in the
        /// active program and/or active project
        /// </summary>
        OnRequest
    }
}
