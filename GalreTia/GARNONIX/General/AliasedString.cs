/*
 * Holds a multilingual name, a Default text plus key/text aliases, with equality and hashes at
 * three depths. Full equality and the static hash take the aliases in list order. The content hash
 * sums the alias hashes so that order drops out, and it is built on the critical hash, which
 * covers Default alone.
 */
using System;
using System.Collections.Generic;

namespace GalreTia.GARNONIX.General
{
	/// <summary>One alias of an AliasedString: a key (e.g. a culture name) and its text.</summary>
	[Serializable]
	public partial class KeyStringValue : ICloneable, IEquatable<KeyStringValue>, IHasheable
	{
		public string Key;
		public string Value;

		public object Clone()
		{
			return new KeyStringValue { Key = Key, Value = Value };
		}

		public bool Equals(KeyStringValue other)
		{
			return other != null && Key == other.Key && Value == other.Value;
		}

		public override bool Equals(object other)
		{
			return Equals(other as KeyStringValue);
		}

		public int GetStaticHashCode()
		{
			unchecked
			{
				uint hash = 89;
				// Key is hashed before Value, so swapping the two texts changes the hash.
				hash = 65537 * hash + (uint)ExternalTools.GetStaticHashCode(Key, Hashfunction.CRC32);
				hash = 65537 * hash + (uint)ExternalTools.GetStaticHashCode(Value, Hashfunction.CRC32);
				return (int)hash;
			}
		}

		public override int GetHashCode()
		{
			return GetStaticHashCode();
		}
	}

	/// <summary>
	/// A multilingual name: the Default text and its aliases. Content equality takes the aliases
	/// in any order; the critical content is the Default text alone.
	/// </summary>
	[Serializable, CheckEqualContent]
	public partial class AliasedString : ICloneable, IEquatable<AliasedString>, IEquatableContent<AliasedString>, IHasheable
	{
		public string Default;

		[IgnoreOrderForContent, IsNotCriticalContent]
		public List<KeyStringValue> Aliases;

		public AliasedString()
		{
			// A new name has an empty Default and an empty alias list; DatabaseObject creates its
			// Name this way.
			Default = string.Empty;
			Aliases = new List<KeyStringValue>();
		}

		public object Clone()
		{
			return new AliasedString { Default = Default, Aliases = InternalTools.CloneList(Aliases) };
		}

		public bool Equals(AliasedString other)
		{
			return (object)other != null && Default == other.Default && InternalTools.AreEqual(Aliases, other.Aliases, true);
		}

		public override bool Equals(object other)
		{
			return Equals(other as AliasedString);
		}

		public int GetStaticHashCode()
		{
			unchecked
			{
				uint hash = 97, aliases = 47;
				hash = 65617 * hash + (uint)ExternalTools.GetStaticHashCode(Default, Hashfunction.CRC32);
				if (Aliases != null)
					foreach (var alias in Aliases) aliases = 66359 * aliases + (uint)ExternalTools.GetStaticHashCode(alias, Hashfunction.CRC32);
				// Default and aliases are hashed apart, the aliases chained in order from seed 47;
				// with no aliases the result is 65617 * hash + 47.
				return (int)(65617 * hash + aliases);
			}
		}

		public override int GetHashCode()
		{
			return GetStaticHashCode();
		}

		public int GetContentHashCode()
		{
			unchecked
			{
				uint aliases = 47;
				if (Aliases != null)
					foreach (var alias in Aliases) aliases += (uint)ExternalTools.GetStaticHashCode(alias, Hashfunction.CRC32);
				return (int)(65617 * (uint)GetCriticalContentHashCode() + aliases);
			}
		}

		public int GetCriticalContentHashCode()
		{
			unchecked
			{
				// This is the same first step as GetStaticHashCode, without the aliases.
				return (int)(65617 * 97u + (uint)ExternalTools.GetStaticHashCode(Default, Hashfunction.CRC32));
			}
		}

		public bool HasEqualContent(object other)
		{
			// Anything that is not an AliasedString falls to Equals, whose `as` cast gives null,
			// so the answer is false.
			return other is AliasedString a ? HasEqualContent(a) : Equals(other);
		}

		public bool HasEqualCriticalContent(object other)
		{
			return other is AliasedString a ? HasEqualCriticalContent(a) : Equals(other);
		}

		public bool HasEqualContent(AliasedString other)
		{
			return (object)other != null && Default == other.Default && InternalTools.AreEqual(Aliases, other.Aliases, false);
		}

		public bool HasEqualCriticalContent(AliasedString other)
		{
			return (object)other != null && Default == other.Default;
		}
	}
}
