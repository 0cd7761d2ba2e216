/*
 * Stores one function-valued material property: a string key, an interpolation method and an
 * ordered list of 2D points. Equals, the content check and the critical-content check all compare
 * the same three fields. All three hashes fold the points in list order. The critical-content
 * methods repeat the content methods exactly, so the two levels always agree for this type.
 */
using GalreTia.GARNONIX;
using GalreTia.GARNONIX.Math;
using System;
using System.Collections.Generic;


namespace GalreTia.GARNONIX.Analysis
{
	[Serializable, CheckEqualContent]
	public class PropertyFunction : ICloneable, IEquatable<PropertyFunction>, IEquatableContent<PropertyFunction>, IEquatableContent, IHasheable
	{
		#region Variables
		/// <summary>
		/// Not part of any comparison or hash.
		/// </summary>
		[IsNotContent, IsForDatabase]
		public int ID;

		public Interpolation InterpolationMethod;

		/// <summary>
		/// Starts as String.Empty. It is compared with !=, which tests string values rather than
		/// references.
		/// </summary>
		public string Key;

		/// <summary>
		/// Unlike the lists in MaterialPropertyGroup, this field has no IgnoreOrderForContent
		/// attribute.
		/// </summary>
		public List<Vector2> Points;
		#endregion

		#region Methods
		/// <summary>
		/// An unset function has an empty key and the Unknown interpolation method.
		/// </summary>
		void Initialize()
		{
			Key = String.Empty;
			InterpolationMethod = Interpolation.Unknown;
		}
		#endregion

		#region Constructors
		public PropertyFunction()
		{
			Points = new List<Vector2>();

			Initialize();
		}
		#endregion

		#region Clone
		public object Clone()
		{
			PropertyFunction temp = new PropertyFunction();

			// ID is copied although no comparison or hash reads it.
			temp.ID = this.ID;
			temp.InterpolationMethod = this.InterpolationMethod;
			temp.Key = this.Key;
			temp.Points = InternalTools.CloneList(this.Points);



			return temp;
		}
		#endregion
		#region Equality
		public bool Equals(PropertyFunction other)
		{
			if ((object)other == null) { return false; }

			if (this.InterpolationMethod != other.InterpolationMethod)
			{ return false; }

			if (this.Key != other.Key) { return false; }

			if (!InternalTools.AreEqual(this.Points, other.Points, true))
			{ return false; }

			return true;
		}
		public override bool Equals(object other)
		{
			if (!(other is PropertyFunction))
			{ return false; }

			return this.Equals((PropertyFunction)other);
		}
		#endregion
		#region Hash
		public int GetStaticHashCode()
		{
			unchecked
			{
				uint hash = 191;
				hash = hash * 65269 + (uint)ExternalTools.GetStaticHashCode(this.InterpolationMethod, Hashfunction.CRC32);

				// A null Key skips this mixing step, so the static hash then has one
				// multiplication by 65269 fewer. The content hashes below pass Key to
				// ExternalTools without this check.
				if (Key != null) hash = hash * 65269 + (uint)ExternalTools.GetStaticHashCode(Key, Hashfunction.CRC32);

				uint hashPoints = 47;
				if (Points != null)
					for (int i = 0; i < Points.Count; i++)
					{
						// Ordered fold: points p then q give (47·66359 + h(p))·66359 + h(q), so
						// reversing the points changes the hash.
						hashPoints = hashPoints * 66359 + (uint)ExternalTools.GetStaticHashCode(Points[i], Hashfunction.CRC32);
					}
				hash = hash * 65269 + hashPoints;

				return (int)hash;
			}
		}
		public override int GetHashCode()
		{
			return this.GetStaticHashCode();
		}
		public int GetContentHashCode()
		{
			unchecked
			{
				uint hash = 191;
				hash = hash * 65269 + (uint)ExternalTools.GetStaticHashCode(this.InterpolationMethod, Hashfunction.CRC32);
				// Here Key is hashed even when it is null, unlike in GetStaticHashCode.
				hash = hash * 65269 + (uint)ExternalTools.GetStaticHashCode(Key, Hashfunction.CRC32);

				uint hashPoints = 47;
				if (Points != null)
					for (int i = 0; i < Points.Count; i++)
					{
						hashPoints = hashPoints * 66359 + (uint)ExternalTools.GetStaticHashCode(Points[i], Hashfunction.CRC32);
					}
				hash = hash * 65269 + hashPoints;

				return (int)hash;
			}
		}

		/// <summary>
		/// Computes the same value as GetContentHashCode, field for field.
		/// </summary>
		public int GetCriticalContentHashCode()
		{
			unchecked
			{
				uint hash = 191;
				hash = hash * 65269 + (uint)ExternalTools.GetStaticHashCode(this.InterpolationMethod, Hashfunction.CRC32);
				hash = hash * 65269 + (uint)ExternalTools.GetStaticHashCode(Key, Hashfunction.CRC32);

				uint hashPoints = 47;
				if (Points != null)
					for (int i = 0; i < Points.Count; i++)
					{
						hashPoints = hashPoints * 66359 + (uint)ExternalTools.GetStaticHashCode(Points[i], Hashfunction.CRC32);
					}
				hash = hash * 65269 + hashPoints;

				return (int)hash;
			}
		}
		#endregion
		#region Content
		/// <summary>
		/// An exact PropertyFunction goes to the typed overload. Any other object goes to
		/// Equals(object).
		/// </summary>
		public bool HasEqualContent(object other)
		{
			if (other == null) { return false; }
			if (other.GetType() == typeof(PropertyFunction))
			{ return this.HasEqualContent((PropertyFunction)other); }
			return this.Equals(other);
		}
		public bool HasEqualCriticalContent(object other)
		{
			if (other == null) { return false; }
			if (other.GetType() == typeof(PropertyFunction))
			{ return this.HasEqualCriticalContent((PropertyFunction)other); }
			return this.Equals(other);
		}

		public bool HasEqualContent(PropertyFunction other)
		{
			if ((object)other == null) { return false; }
			if (this.InterpolationMethod != other.InterpolationMethod)
			{ return false; }
			if (this.Key != other.Key) { return false; }

			if (!InternalTools.AreEqualContent(this.Points, other.Points, false))
			{ return false; }

			return true;
		}

		/// <summary>
		/// Runs the same checks as HasEqualContent, including AreEqualContent for Points.
		/// </summary>
		public bool HasEqualCriticalContent(PropertyFunction other)
		{
			if ((object)other == null) { return false; }
			if (this.InterpolationMethod != other.InterpolationMethod)
			{ return false; }
			if (this.Key != other.Key) { return false; }

			if (!InternalTools.AreEqualContent(this.Points, other.Points, false))
			{ return false; }

			return true;
		}
		#endregion
		#region Internal classes
		public static class MatKeys
		{
			/// <summary>
			/// Constant keys for function-valued properties. Because they are const, their values
			/// are compiled into the code that references them.
			/// </summary>
			public const string fuFunction = "f_uFunction";
			public const string fyFunction = "f_yFunction";
			public const string CustomConductivityFunction = "CustomConductivityFunction";
			public const string CustomCapacityFunction = "CustomCapacityFunction";
		}
		#endregion
	}
}
