using System;

namespace GalreTia.Gateway.Client
{
    /// <summary>
    /// Describes where an item should be stored
    /// </summary>
    [Flags]
    public enum ItemLocation
    {
        /// <summary>
        /// Item is not specified to be in a certain location
        /// </summary>
        Unused = 0,

        /// <summary>
        /// Item is present in the current project
        /// </summary>
        Project = 1,

        /// <summary>
        /// Item is present in the current program
        /// </summary>
        Program = 2,

        /// <summary>
        /// Item is present in the database
        /// </summary>
        Database = 4
    }
}
