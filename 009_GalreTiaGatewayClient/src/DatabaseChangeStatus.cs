namespace GalreTia.Gateway.Client
{
    /// <summary>
    /// Possible statuses of the database change progress
    /// </summary>
    public enum DatabaseChangeStatus
    {
        /// <summary>
        /// The database change has not yet been finished
        /// </summary>
        Incomplete = 0,

        /// <summary>
        /// The database change has been fully completed
        /// </summary>
        Completed,

        /// <summary>
        /// The database is currently being cleared
        /// </summary>
        Clearing,

        /// <summary>
        /// Database temporary tables are being filled with latest database
        /// </summary>
        GettingChanges,

        /// <summary>
        /// Material items are being inserted/updated
        /// </summary>
        InsertingMaterials,

        /// <summary>
        /// Parametric section items are being inserted/updated
        /// </summary>
        InsertingParametricSections,

        /// <summary>
        /// Custom section items are being inserted/updated
        /// </summary>
        InsertingCustomSections,

        /// <summary>
        /// Variable section items are being inserted/updated
        /// </summary>
        InsertingVariableSections,

        /// <summary>
        /// Plate section items are being inserted/updated
        /// </summary>
        InsertingPlateSections,

        /// <summary>
        /// Bolt items are being inserted/updated
        /// </summary>
        InsertingBolts,

        /// <summary>
        /// Anchor bolt items are being inserted/updated
        /// </summary>
        InsertingAnchorBolts,

        /// <summary>
        /// Bolt washer items are being inserted/updated
        /// </summary>
        InsertingWashers,

        /// <summary>
        /// Bolt nut items are being inserted/updated
        /// </summary>
        InsertingNuts,

        /// <summary>
        /// Soil profile items are being inserted/updated
        /// </summary>
        InsertingSoilProfiles,

        /// <summary>
        /// Failed to refresh database
        /// </summary>
        Faulted
    }
}
