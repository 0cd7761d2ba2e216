/*
 * Defines serializable value types for analysis settings: an option bag, per-element check
 * settings and a material replacement pair. Each type copies itself through Clone and compares by
 * content. GetHashCode builds on CRC32 hashes of the fields, so objects that are equal by these
 * fields get equal hashes. AnalysisStandards only holds the chosen standards in a list.
 */
using System;
using System.Collections.Generic;

namespace GalreTia.GARNONIX.General
{
	/// <summary>
	/// A bag of options stored as text under their keys. Equality and hash ignore the order in
	/// which the options were added.
	/// </summary>
	[Serializable]
	public partial class KeyValues : ICloneable, IEquatable<KeyValues>, IHasheable
	{
		public List<KeyStringValue> Values;

		public KeyValues()
		{
			Values = new List<KeyStringValue>();
		}

		public object Clone()
		{
			return new KeyValues { Values = InternalTools.CloneList(Values) };
		}

		public bool Equals(KeyValues other)
		{
			return other != null && InternalTools.AreEqual(Values, other.Values, false);
		}

		public override bool Equals(object other)
		{
			return Equals(other as KeyValues);
		}

		public int GetStaticHashCode()
		{
			unchecked
			{
				uint hash = 101;
				if (Values != null)
					foreach (var value in Values) hash += (uint)ExternalTools.GetStaticHashCode(value, Hashfunction.CRC32);
				return (int)hash;
			}
		}

		public override int GetHashCode()
		{
			// Delegates to GetStaticHashCode so that GetHashCode and Equals agree when these
			// objects are used as dictionary keys.
			return GetStaticHashCode();
		}
	}

	/// <summary>The check settings of one element (bar or plate), keyed as in StandardCheck.KeyVal.</summary>
	[Serializable]
	public partial class ElementSettings : ICloneable, IEquatable<ElementSettings>, IHasheable
	{
		public Guid ElementID;
		public KeyValues Values;

		public ElementSettings()
		{
			Values = new KeyValues();
		}

		public object Clone()
		{
			// A null Values stays null in the copy instead of throwing.
			return new ElementSettings { ElementID = ElementID, Values = (KeyValues)Values?.Clone() };
		}

		public bool Equals(ElementSettings other)
		{
			// The static object.Equals counts two null Values as equal and then calls
			// KeyValues.Equals.
			return other != null && ElementID == other.ElementID && Equals(Values, other.Values);
		}

		public override bool Equals(object other)
		{
			return Equals(other as ElementSettings);
		}

		public int GetStaticHashCode()
		{
			unchecked
			{
				uint hash = 103;
				// Multiplying before each addition makes the hash depend on field order, so
				// ElementID and Values cannot swap roles.
				hash = 65719 * hash + (uint)ExternalTools.GetStaticHashCode(ElementID, Hashfunction.CRC32);
				hash = 65719 * hash + (uint)ExternalTools.GetStaticHashCode(Values, Hashfunction.CRC32);
				return (int)hash;
			}
		}

		public override int GetHashCode()
		{
			return GetStaticHashCode();
		}
	}

	/// <summary>Replaces the material BaseID by ReplacedWith (a material override of a section).</summary>
	[Serializable]
	public partial class GuidMapItem : ICloneable, IEquatable<GuidMapItem>, IHasheable
	{
		public Guid BaseID;
		public Guid ReplacedWith;

		public object Clone()
		{
			return new GuidMapItem { BaseID = BaseID, ReplacedWith = ReplacedWith };
		}

		public bool Equals(GuidMapItem other)
		{
			return other != null && BaseID == other.BaseID && ReplacedWith == other.ReplacedWith;
		}

		public override bool Equals(object other)
		{
			return Equals(other as GuidMapItem);
		}

		public int GetStaticHashCode()
		{
			unchecked
			{
				uint hash = 107;
				// Another prime multiplier from ElementSettings is used, and the order is the
				// same: swapping BaseID and ReplacedWith changes the hash, just as it makes Equals
				// false.
				hash = 65761 * hash + (uint)ExternalTools.GetStaticHashCode(BaseID, Hashfunction.CRC32);
				hash = 65761 * hash + (uint)ExternalTools.GetStaticHashCode(ReplacedWith, Hashfunction.CRC32);
				return (int)hash;
			}
		}

		public override int GetHashCode()
		{
			return GetStaticHashCode();
		}
	}

	/// <summary>The design standards chosen for an analysis, in order of preference.</summary>
	[Serializable]
	public partial class AnalysisStandards
	{
		public List<Standards> Selected = new List<Standards>();
	}
}
