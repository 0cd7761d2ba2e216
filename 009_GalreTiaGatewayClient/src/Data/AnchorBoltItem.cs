#region Usings

using System;
using GalreTia.GARNONIX;
using GalreTia.GARNONIX.Analysis;
using GalreTia.GARNONIX.General;
using GalreTia.GARNONIX.Physical;
using GalreTia.GARNONIX.Physical.Connections;
using MI = GalreTia.Gateway.Client.Data.AnchorBoltItem;
#endregion

namespace GalreTia.Gateway.Client.Data
{
    /// <summary>
    /// General class for all library and project items which have a user interface for editing.
    /// </summary>
    public class AnchorBoltItem : IDatabaseLibraryItemData<MI>
    {
        /// <summary>
        /// Gets the name of the item.
        /// </summary>
        public AliasedString Name
        {
            // Name has no setter of its own and is read straight from Definition, so Definition
            // must be set before any identity property is used.
            get { return Definition.Name; }
        }

        /// <summary>
        /// Gets or sets the IDentification value of the database item.
        /// </summary>
        public Guid ID
        {
            // ID lives on Definition and is not stored here, so replacing Definition replaces the
            // ID as well.
            get { return Definition.ID; }
            set { Definition.ID = value; }
        }

        /// <summary>
        /// Gets or sets the version number of the item.
        /// </summary>
        public int Version
        {
            // Version is kept on Definition, so writing it here changes the shared Definition
            // object.
            get { return Definition.Version; }
            set { Definition.Version = value; }
        }

        /// <summary>
        /// Gets or sets the last time the item has been saved.
        /// </summary>
        public DateTime LastSaved
        {
            // LastSaved maps to LastChanged on Definition; no separate save time is kept here.
            get { return Definition.LastChanged; }
            set { Definition.LastChanged = value; }
        }

        /// <summary>
        /// Gets or sets the definition data, which is a non-mechanical description of a structural element.
        /// </summary>
        public AnchorBolt Definition { get; set; }
        
        /// <summary>
        /// Clones this instance.
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // This item holds only Definition, so a copy of Definition makes a complete clone.
            var clone = new AnchorBoltItem();
            clone.Definition = Definition.Clone() as AnchorBolt;
            return clone;
        }

        /// <summary>
        /// Determines whether the specified <see cref="T:System.Object" /> is equal to this instance.
        /// </summary>
        /// <param name="other">The <see cref="T:System.Object" /> to compare with this instance.</param>
        /// <returns>
        /// The boolean denoting whether object data are identical.
        /// </returns>
        public bool Equals(MI other)
        {
            // A null argument is never equal; with no Properties part, equality depends on
            // Definition alone.
            if (other == null) return false;
            return Definition.Equals(other.Definition);
        }

        /// <summary>
        /// Compares with another library item to see whether they are practically the same, not considering ID, version, name, description and creation date.
        /// </summary>
        /// <param name="other">The other.</param>
        /// <returns></returns>
        public bool HasEqualContent(MI other)
        {
            // A null argument is never equal; the content rule is left entirely to Definition.
            if (other == null) return false;
            return Definition.HasEqualContent(other.Definition);
        }

        /// <summary>
        /// Compares with another library item to see whether they are critically the same, not considering ID, version, description and creation date.
        /// </summary>
        /// <param name="other">The other.</param>
        /// <returns></returns>
        public bool HasEqualCriticalContent(MI other)
        {
            // A null argument is never equal; the critical rule is left entirely to Definition.
            if (other == null) return false;
            return Definition.HasEqualCriticalContent(other.Definition);
        }

        /// <summary>
        /// Determines whether the specified <see cref="T:System.Object" /> is equal to this instance.
        /// </summary>
        /// <param name="other">The <see cref="T:System.Object" /> to compare with this instance.</param>
        /// <returns>
        /// The boolean denoting whether object data are identical.
        /// </returns>
        public bool HasEqualContent(object other)
        {
            // A null argument is never equal, so the GetType call on the next line cannot throw.
            if (other == null) return false;
            // Only the exact type is matched; a derived type falls through to plain Equals.
            if (other.GetType() == typeof(MI)) return HasEqualContent((MI)other);
            return Equals(other);
        }

        /// <summary>
        /// Compares with another library item to see whether they are critically the same, 
        /// not considering ID, version, name, description and creation date.
        /// </summary>
        /// <param name="other">The other.</param>
        /// <returns></returns>
        public bool HasEqualCriticalContent(object other)
        {
            // A null argument is never equal, so the GetType call on the next line cannot throw.
            if (other == null) return false;
            // Only the exact type gets the critical comparison; any other type falls back to full
            // Equals.
            if (other.GetType() == typeof(MI)) return HasEqualCriticalContent((MI)other);
            return Equals(other);
        }

        #region IDataHashCode

        /// <summary>
        /// Gets the static hash code.
        /// </summary>
        /// <returns></returns>
        public int GetStaticHashCode()
        {
            // The hashes come straight from Definition, in line with the comparisons above.
            return Definition.GetStaticHashCode();
        }

        /// <summary>
        /// Gets the content hash code.
        /// </summary>
        /// <returns></returns>
        public int GetContentHashCode()
        {
            return Definition.GetContentHashCode();
        }

        /// <summary>
        /// Gets the critical content hash code.
        /// </summary>
        /// <returns></returns>
        public int GetCriticalContentHashCode()
        {
            return Definition.GetCriticalContentHashCode();
        }

        #endregion
    }
}
