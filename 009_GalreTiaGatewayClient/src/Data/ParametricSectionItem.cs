#region Usings

using System;
using GalreTia.GARNONIX;
using GalreTia.GARNONIX.Analysis;
using GalreTia.GARNONIX.General;
using GalreTia.GARNONIX.Physical;
using MI = GalreTia.Gateway.Client.Data.ParametricSectionItem;
#endregion

namespace GalreTia.Gateway.Client.Data
{
    /// <summary>
    /// General class for all library and project items which have a user interface for editing.
    /// </summary>
    public class ParametricSectionItem : IDatabaseLibraryItemData<MI>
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
        public ParametricSection Definition { get; set; }

        /// <summary>
        /// Gets or sets the mechanical material properties.
        /// </summary>
        public SectionProperties Properties { get; set; }

        /// <summary>
        /// Clones this instance.
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // The clone gets its own copies of Definition and Properties, so edits to the clone do
            // not reach this item.
            var clone = new MI();
            clone.Definition = Definition.Clone() as ParametricSection;
            // Properties may be null, and the clone then keeps null; Definition is cloned without
            // a null check.
            clone.Properties = Properties?.Clone() as SectionProperties;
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
            // A null argument is never equal, so the checks below can read other.Properties
            // safely.
            if (other == null) return false;
            // Exactly one side lacking Properties means not equal; two nulls fall through and only
            // the definitions are compared.
            if (Properties == null ^ other.Properties == null) return false;
            return Definition.Equals(other.Definition) && (Properties == null || Properties.Equals(other.Properties));
        }

        /// <summary>
        /// Compares with another library item to see whether they are practically the same, not considering ID, version, name, description and creation date.
        /// </summary>
        /// <param name="other">The other.</param>
        /// <returns></returns>
        public bool HasEqualContent(MI other)
        {
            // Same null handling as Equals, but both parts are compared with the looser content
            // rule.
            if (other == null) return false;
            if (Properties == null ^ other.Properties == null) return false;
            return Definition.HasEqualContent(other.Definition) && (Properties == null || Properties.HasEqualContent(other.Properties));
        }

        /// <summary>
        /// Compares with another library item to see whether they are critically the same, not considering ID, version, description and creation date.
        /// </summary>
        /// <param name="other">The other.</param>
        /// <returns></returns>
        public bool HasEqualCriticalContent(MI other)
        {
            // Same null handling as Equals, with the critical content rule applied to both parts.
            if (other == null) return false;
            if (Properties == null ^ other.Properties == null) return false;
            return Definition.HasEqualCriticalContent(other.Definition) && (Properties == null || Properties.HasEqualCriticalContent(other.Properties));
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
            // Properties is passed in, possibly null, so the hash covers both parts in the same
            // way Equals does.
            return Definition.DatabaseHashCode(Properties);
        }

        /// <summary>
        /// Gets the content hash code.
        /// </summary>
        /// <returns></returns>
        public int GetContentHashCode()
        {
            // The content hash is worked out together with Properties, matching HasEqualContent.
            return Definition.DatabaseContentHashCode(Properties);
        }

        /// <summary>
        /// Gets the critical content hash code.
        /// </summary>
        /// <returns></returns>
        public int GetCriticalContentHashCode()
        {
            // The critical hash is worked out together with Properties, matching
            // HasEqualCriticalContent.
            return Definition.DatabaseCriticalContentHashCode(Properties);
        }

        #endregion
    }
}
