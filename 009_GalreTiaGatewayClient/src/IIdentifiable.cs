using System;

using GalreTia.MVVM.GARNONIX.General;

namespace GalreTia.Gateway.Client
{
    /// <summary>
    /// Interface for an item that can be displayed in a view,
    /// and is a part of a library, is a database item
    /// </summary>
    public interface IIdentifiable
    {
        /// <summary>
        /// Unique ID of this item
        /// </summary>
        Guid ID { get; }
        /// <summary>
        /// Updates the fields of this item with those of a given source
        /// </summary>
        void UpdateFields(IIdentifiable updatesource);
    }
}
