namespace GalreTia.Gateway.Client
{
    /// <summary>
    /// State of affairs of the item,
    /// describes the current collection status.
    /// </summary>
    public enum ItemState
    {
        /// <summary>
        /// A new item, specifically in the project reference
        /// </summary>
        New,
        /// <summary>
        /// The default state for items, where newly loaded data is merged in with the
        /// existing data stored in this item
        /// </summary>
        Existing,
        /// <summary>
        /// An item that is contained in the project reference, but has been deleted/no longer used
        /// </summary>
        Deleted
    }
}
