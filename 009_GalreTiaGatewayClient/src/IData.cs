using System;

using GalreTia.MVVM.GARNONIX.General;

namespace GalreTia.Gateway.Client
{
    /// <summary>
    /// Represents an interface for a data class container,
    /// holding data in its fields
    /// </summary>
    public interface IData
    {
        /// <summary>
        /// The unique identifier of this specific item
        /// </summary>
        Guid ID { get; set; }
        /// <summary>
        /// The version number of this item
        /// </summary>
        int Version { get; set; }
        /// <summary>
        /// The date and time (UTC) on which this item was last saved
        /// </summary>
        DateTime LastSaved { get; set; }
    }
}
