namespace GalreTia.Gateway.Client
{
    /// <summary>
    /// Solutions in case of a database conflict
    /// </summary>
    public enum ConflictSolution
    {
        /// <summary>
        /// Ignore this specific conflict, and add the incoming data as new item
        /// </summary>
        AddAsNew,
        /// <summary>
        /// Change the referencing content to point to existing data
        /// </summary>
        ChangeToExisting,
        /// <summary>
        /// Update the database item with the new data
        /// </summary>
        UpdateExisting
    }
}
