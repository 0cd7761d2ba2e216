namespace GalreTia.Gateway.Client
{
    /// <summary>
    /// Database conflict types
    /// </summary>
    public enum ConflictType
    {
        /// <summary>
        /// Other clash type (not supported, or display only)
        /// </summary>
        Other = 0,
        /// <summary>
        /// A conflict where the incoming item with the same version number as the
        /// existing item has different content
        /// </summary>
        ContentClash,
        /// <summary>
        /// A conflict where the incoming item with lower version number
        /// has the same non-default field values as the item with the higher version number
        /// </summary>
        PossibleDuplicate,
        /// <summary>
        /// A conflict where the item version histories are different
        /// </summary>
        DifferentHistory
    }
}
