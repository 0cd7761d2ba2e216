using GalreTia.MVVM;
using System;

namespace GalreTia.Gateway.Client
{
    /// <summary>
    /// defines version information
    /// </summary>
    public class VersionInformation : Notifier, IEquatable<VersionInformation>
    {
        public int Version { get; private set; }
        public DateTime TimeStamp { get; private set; }
        public int HashCode { get; private set; }
        public int ContentHashCode { get; private set; }
        public int CriticalContentHashCode { get; private set; }

        /// <summary>
        /// initializes a new instance of the <see cref="VersionInformation"/> class.
        /// </summary>
        /// <param name="version">the version number</param>
        /// <param name="ts">the timestamp</param>
        /// <param name="hash">the hash code</param>
        /// <param name="contenthash">the content-hash code</param>
        /// <param name="critcontenthash">the critical content-hash code</param>
        public VersionInformation(int version, DateTime ts, int hash, int contenthash, int critcontenthash)
        {
            this.Version = version;
            this.TimeStamp = ts;
            this.HashCode = hash;
            this.ContentHashCode = contenthash;
            this.CriticalContentHashCode = critcontenthash;
        }

        /// <summary>
        /// Two versions are equal only when number, timestamp and all three hash codes match.
        /// GetHashCode is not overridden, so hash-based collections do not use this equality.
        /// </summary>
        public bool Equals(VersionInformation other)
        {
            return !ReferenceEquals(other, null)
                && this.Version == other.Version
                && this.TimeStamp == other.TimeStamp
                && this.HashCode == other.HashCode
                && this.ContentHashCode == other.ContentHashCode
                && this.CriticalContentHashCode == other.CriticalContentHashCode;
        }
    }
}
