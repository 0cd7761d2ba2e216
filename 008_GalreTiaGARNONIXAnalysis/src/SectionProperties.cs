/*
 * Stores one section's property groups with its section ID and database ID, and offers three kinds
 * of sameness over them. Equals and the static hash use SectionID and the groups in list order.
 * The content and critical-content checks and hashes use only the groups. ID takes part in none of
 * them and is copied only by Clone.
 */
using System;
using System.Collections.Generic;

namespace GalreTia.GARNONIX.Analysis
{
	/// <summary>
	/// Holds the property groups of one section, one group per standard, as MaterialProperties
	/// does for a material. SectionID points back to the owning section.
	/// </summary>
	[Serializable, CheckEqualContent]
	public partial class SectionProperties : ICloneable, IEquatable<SectionProperties>, IEquatableContent<SectionProperties>, IHasheable
	{
		[IsNotContent, IsForDatabase]
		public int ID;

		[IsNotContent]
		public Guid SectionID;

		[IgnoreOrderForContent]
		public List<SectionPropertyGroup> PropertyGroups;

		public SectionProperties()
		{
			PropertyGroups = new List<SectionPropertyGroup>();
		}

		public object Clone()
		{
			return new SectionProperties { ID = ID, SectionID = SectionID, PropertyGroups = InternalTools.CloneList(PropertyGroups) };
		}

		public bool Equals(SectionProperties other)
		{
			if ((object)other == null) { return false; }
			// ID is left out, so copies stored under different database IDs still compare equal.
			return SectionID == other.SectionID && InternalTools.AreEqual(PropertyGroups, other.PropertyGroups, true);
		}

		public override bool Equals(object other)
		{
			return Equals(other as SectionProperties);
		}

		public int GetStaticHashCode()
		{
			unchecked
			{
				uint hash = 67, groups = 47;
				hash = hash * 65609 + (uint)ExternalTools.GetStaticHashCode(SectionID, Hashfunction.CRC32);
				// The groups are folded in list order, so reordering them changes this hash.
				// Unchecked uint arithmetic wraps on overflow.
				if (PropertyGroups != null)
					foreach (var group in PropertyGroups) groups = groups * 66359 + (uint)ExternalTools.GetStaticHashCode(group, Hashfunction.CRC32);
				return (int)(hash * 65609 + groups);
			}
		}

		public override int GetHashCode()
		{
			return GetStaticHashCode();
		}

		public int GetContentHashCode()
		{
			return GetGroupsHashCode(false);
		}

		public int GetCriticalContentHashCode()
		{
			return GetGroupsHashCode(true);
		}

		// The content hashes add up the group hashes, so the order of the groups does not count.
		private int GetGroupsHashCode(bool critical)
		{
			unchecked
			{
				uint groups = 47;
				if (PropertyGroups != null)
					foreach (var group in PropertyGroups)
						groups += (uint)(critical ? group.GetCriticalContentHashCode() : group.GetContentHashCode());
				// With null or empty groups, both content hashes are 67 * 65609 + 47 = 4395850,
				// whatever SectionID is.
				return (int)(67u * 65609 + groups);
			}
		}

		public bool HasEqualContent(object other)
		{
			// Only an exact SectionProperties goes to the content check. A subclass instance falls
			// back to Equals, and null gives false.
			return other != null && other.GetType() == typeof(SectionProperties) ? HasEqualContent((SectionProperties)other) : Equals(other);
		}

		public bool HasEqualCriticalContent(object other)
		{
			return other != null && other.GetType() == typeof(SectionProperties) ? HasEqualCriticalContent((SectionProperties)other) : Equals(other);
		}

		public bool HasEqualContent(SectionProperties other)
		{
			// SectionID is not compared, so the same groups under two sections count as equal
			// content.
			return (object)other != null && InternalTools.AreEqualContent(PropertyGroups, other.PropertyGroups, false);
		}

		/// <summary>Groups that differ only in what is not critical (their descriptions) match.</summary>
		public bool HasEqualCriticalContent(SectionProperties other)
		{
			return (object)other != null && InternalTools.AreEqualCriticalContent(PropertyGroups, other.PropertyGroups);
		}
	}
}
