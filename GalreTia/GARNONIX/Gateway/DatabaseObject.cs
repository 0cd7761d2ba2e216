/*
 * Gives items of the central database value equality and stable hashes at three depths, all built
 * by reflection over public fields. The content is the set of fields the runtime class itself
 * declares, so the bookkeeping fields of this base never count as content. Same and Hash walk each
 * value alike: IEquatableContent members by content, leaf and IHasheable values by Equals or
 * ExternalTools, lists in order and anything else field by field.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using GalreTia.GARNONIX.General;

namespace GalreTia.GARNONIX
{
	/// <summary>
	/// An item of the central database: its bookkeeping (Version, Name, Status, ReadOnly,
	/// LastChanged) and its content, which is every public field the concrete class declares but
	/// ID. Equality covers all; content equality the content alone; critical content the content
	/// and the name's default text. Hashes follow the same split and are stable (IHasheable).
	/// </summary>
	[Serializable]
	public abstract class DatabaseObject<T> : ICloneable, IEquatable<T>, IEquatableContent<T>, IHasheable where T : DatabaseObject<T>
	{
		public Guid ID;
		public int Version;
		public AliasedString Name = new AliasedString();
		public DatabaseStatus Status;
		public bool ReadOnly;
		public DateTime LastChanged;

		/// <summary>
		/// DeclaredOnly keeps ID, Version, Name, Status, ReadOnly and LastChanged out; for Material
		/// the content is MaterialType alone.
		/// </summary>
		private FieldInfo[] ContentFields
		{
			get { return GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly); }
		}

		/// <summary>
		/// A BinaryFormatter round trip deep-copies the whole object graph with the same runtime
		/// type, so every type reached must be [Serializable].
		/// </summary>
		public object Clone()
		{
			using (var stream = new MemoryStream())
			{
				var formatter = new BinaryFormatter();
				formatter.Serialize(stream, this);
				stream.Position = 0;
				return formatter.Deserialize(stream);
			}
		}

		public bool Equals(T other)
		{
			// Name goes through Same with content off, so AliasedString.Equals decides it rather
			// than its HasEqualContent.
			return (object)other != null && ID == other.ID && Version == other.Version && Same(Name, other.Name, false)
				&& Status == other.Status && ReadOnly == other.ReadOnly && LastChanged == other.LastChanged && HasEqualContent(other);
		}

		public override bool Equals(object other) { return Equals(other as T); }
		public override int GetHashCode() { return GetStaticHashCode(); }

		public bool HasEqualContent(T other)
		{
			return (object)other != null && Array.TrueForAll(ContentFields, f => Same(f.GetValue(this), f.GetValue(other), true));
		}

		public bool HasEqualCriticalContent(T other)
		{
			return HasEqualContent(other) && Name?.Default == other.Name?.Default;
		}

		/// <summary>
		/// A non-T argument falls to Equals(object), whose `as T` gives null, so the result is
		/// false.
		/// </summary>
		public bool HasEqualContent(object other) { return other is T t ? HasEqualContent(t) : Equals(other); }
		public bool HasEqualCriticalContent(object other) { return other is T t ? HasEqualCriticalContent(t) : Equals(other); }

		public int GetStaticHashCode()
		{
			// Mirrors Equals: the content hash first, then each bookkeeping field in a fixed
			// order, because Combine depends on order.
			return Combine(GetContentHashCode(), Hash(ID, false), Version, Hash(Name, false), (int)Status, ReadOnly ? 1 : 0, Hash(LastChanged, false));
		}

		public int GetContentHashCode()
		{
			int hash = 83;
			foreach (var f in ContentFields) hash = Combine(hash, Hash(f.GetValue(this), true));
			return hash;
		}

		public int GetCriticalContentHashCode()
		{
			return Combine(GetContentHashCode(), Hash(Name?.Default, false));
		}

		/// <summary>The hash of this item together with its properties (material or section properties).</summary>
		public int DatabaseHashCode(object properties) { return Combine(GetStaticHashCode(), Hash(properties, false)); }
		public int DatabaseContentHashCode(object properties) { return Combine(GetContentHashCode(), Hash(properties, true)); }
		public int DatabaseCriticalContentHashCode(object properties)
		{
			// Properties that implement IEquatableContent add only their critical hash; any other
			// value is hashed whole.
			return Combine(GetCriticalContentHashCode(), properties is IEquatableContent c ? c.GetCriticalContentHashCode() : Hash(properties, false));
		}

		private static int Combine(params int[] values)
		{
			unchecked
			{
				uint hash = 97;
				// Unchecked uint multiply-and-add wraps instead of throwing: Combine(5) = 65617 *
				// 97 + 5 = 6364854, and no values gives 97.
				foreach (var v in values) hash = 65617 * hash + (uint)v;
				return (int)hash;
			}
		}

		/// <summary>Value equality: by content (or Equals) for GARNONIX types, item by item for lists, field by field otherwise.</summary>
		private static bool Same(object a, object b, bool content)
		{
			// Two nulls are equal and one null is not; the runtime types must then match exactly
			// before any value is read.
			if (a == null || b == null) return a == null && b == null;
			if (a.GetType() != b.GetType()) return false;
			if (content && a is IEquatableContent c) return c.HasEqualContent(b);
			if (a is IHasheable || a is string || a.GetType().IsPrimitive || a is Enum || a is Guid || a is DateTime || a is decimal) return a.Equals(b);
			if (a is IList la)
			{
				var lb = (IList)b;
				if (la.Count != lb.Count) return false;
				for (int i = 0; i < la.Count; i++) if (!Same(la[i], lb[i], content)) return false;
				return true;
			}
			// The fallback walks every public instance field, inherited ones included, with the
			// same content flag.
			foreach (var f in a.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
				if (!Same(f.GetValue(a), f.GetValue(b), content)) return false;
			return true;
		}

		private static int Hash(object value, bool content)
		{
			if (value == null) return 0;
			if (content && value is IEquatableContent c) return c.GetContentHashCode();
			if (value is IHasheable || value is string || value.GetType().IsPrimitive || value is Enum || value is Guid || value is DateTime || value is decimal)
				return ExternalTools.GetStaticHashCode(value, Hashfunction.CRC32);
			// Lists hash element by element in order from seed 89, so an empty list or a type with
			// no public fields hashes to 89.
			int hash = 89;
			if (value is IList list)
				foreach (var item in list) hash = Combine(hash, Hash(item, content));
			else
				foreach (var f in value.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) hash = Combine(hash, Hash(f.GetValue(value), content));
			return hash;
		}
	}
}
