using System;
using System.Collections;

namespace GalreTia.Gateway.Client
{
    /// <summary>
    /// Interface for data collections representing database items
    /// </summary>
    public interface IDatabaseCollection : IEnumerable, IDisposable
    {
        /// <summary>
        /// The title of this collection
        /// </summary>
        string Title { get; }
        /// <summary>
        /// Specifies the mode in which the collection loads items
        /// </summary>
        DatabaseItemOptions DatabaseItemMode { get; }
    }
}
