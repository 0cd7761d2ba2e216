using System;
using GalreTia.GARNONIX;

namespace GalreTia.Gateway.Client.Data
{
    /// <summary>
    /// An item of a database library: identified and versioned (IData), cloned, compared in full
    /// and by content, and hashed for the database's version history.
    /// </summary>
    public interface IDatabaseLibraryItemData<T> : IData, ICloneable, IEquatable<T>, IEquatableContent<T>, IHasheable
    {
        GalreTia.GARNONIX.General.AliasedString Name { get; }
    }
}
