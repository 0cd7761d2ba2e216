namespace GalreTia.Gateway.Client
{
    /// <summary>
    /// How a data container should load its items
    /// </summary>
    public enum DataContainerItemOptions
    {
        /// <summary>
        /// Load and keep all items in memory
        /// </summary>
        Complete,
        /// <summary>
        /// Attempt to only keep items in memory that are part of the current
        /// project or program
        /// </summary>
        OnRequest
    }
}
