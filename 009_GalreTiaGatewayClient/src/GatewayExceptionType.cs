using System.ServiceModel;

namespace GalreTia.Gateway.Client
{
    /// <summary>
    /// Provides information regarding arisen exceptions by the gateway
    /// client/host architecture.
    /// </summary>
    public enum GatewayExceptionType
    {
        /// <summary>
        /// Not Gateway related, Other
        /// </summary>
        Other,

        /// <summary>
        /// Gateway is connected to an invalid or corrupt database
        /// </summary>
        DatabaseError,

        /// <summary>
        /// Gateway Authentication Server is unavailable
        /// </summary>
        GatewayServerOffline,

        /// <summary>
        /// The endpoint of the Authentication Server was not found
        /// </summary>
        GatewayEndpointNotFound,

        /// <summary>
        /// User is not allowed to connect to Gateway.
        /// </summary>
        RestrictedAccess,

        /// <summary>
        /// The credentials a user provided to connect to the gateway
        /// are not valid.
        /// </summary>
        InvalidCredentials,

        /// <summary>
        /// User hosting the Gateway server already has an existing session.
        /// </summary>
        /// <remarks>
        /// A user is only allowed to have one Gateway session at a time.
        /// </remarks>
        ExistingSession
    }
}
