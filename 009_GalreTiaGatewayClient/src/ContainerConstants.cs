namespace GalreTia.Gateway.Client
{
    /// <summary>
    /// Constants used in the client
    /// </summary>
    public static class ContainerConstants
    {
        /// <summary>
        /// The interval between the maximum database response time
        /// in seconds
        /// </summary>
        /// <remarks>
        /// After sending a database operation, the DatabaseResponseTime
        /// is the amount of time the client will wait in seconds (and poll the
        /// server while waiting) before considering the operation as hanging/unresponse
        /// </remarks>
        public const int DatabaseResponseTime = 15;
        /// <summary>
        /// The maximum database response time in seconds
        /// </summary>
        /// <remarks>
        /// After sending a database operation, the DatabaseMaximumResponseTime
        /// is the amount of time the client will wait in seconds (indefinitely
        /// long polling the server while waiting) before considering the operation as hanging/unresponse
        /// </remarks>
        public const int DatabaseMaxmimumResponseTime = 15 * 4;
    }
}
