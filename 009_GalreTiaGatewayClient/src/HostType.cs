using System.Runtime.Serialization;

namespace GalreTia.Gateway.Client
{
    /// <summary>
    /// Possible host types of the gateway
    /// </summary>
    [DataContract]
    public enum HostType
    {
        /// <summary>
        /// Unknown or undefined host
        /// </summary>
        [EnumMember]
        Unknown,

        /// <summary>
        /// BIM Expert software module
        /// </summary>
        [EnumMember]
        BIMExpert,

        /// <summary>
        /// GalreTia Diamonds software module
        /// </summary>
        [EnumMember]
        Diamonds,

        /// <summary>
        /// GalreTia PowerConnect software module
        /// </summary>
        [EnumMember]
        PowerConnect,

        /// <summary>
        /// GalreTia SectionUtility software module
        /// </summary>
        [EnumMember]
        SectionUtility,

        /// <summary>
        /// GalreTia Gateway software module
        /// </summary>
        [EnumMember]
        Gateway,

        /// <summary>
        /// GalreTia Gateway Server module (service)
        /// </summary>
        [EnumMember]
        GatewayServer,

        /// <summary>
        /// Any other connected plugin
        /// </summary>
        [EnumMember]
        RemotePlugin,

        /// <summary>
        /// All
        /// </summary>
        [EnumMember]
        All
    }
}
