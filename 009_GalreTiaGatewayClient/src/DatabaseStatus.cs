namespace GalreTia.Gateway.Client
{

    /// <summary>
    /// Statuses of how the associated database can be accessed
    /// </summary>
    public enum GatewayDatabaseStatus
    {
        /// <summary>
        /// No database was found
        /// </summary>
        Disconnected = 0,

        /// <summary>
        /// Data is up-to-date and can be written, the database is connected
        /// </summary>
        ConnectedReadWrite = 1,

        /// <summary>
        /// Data could not be retrieved from the database, and writes will occur
        /// server-side, the database is connected
        /// </summary>
        ConnectedReadOnly = 2
    }
}
