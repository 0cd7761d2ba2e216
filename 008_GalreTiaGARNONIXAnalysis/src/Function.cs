/*
 * Represents a function as an interpolation method, the quantities of its two axes and a
 * MultiLinear point set, and compares it at three levels. Equals and the static hash cover every
 * field except ID. The content and critical-content variants differ from them only in how Points
 * is compared and hashed: they delegate to the matching MultiLinear methods. Every comparison and
 * hash reads Points, which the constructor creates.
 */
using GalreTia.GARNONIX;
using GalreTia.GARNONIX.General;
using GalreTia.GARNONIX.Math;
using System;

namespace GalreTia.GARNONIX.Analysis
{
	[Serializable, CheckEqualContent]
	public class Function : ICloneable, IEquatable<Function>, IEquatableContent<Function>, IEquatableContent, IHasheable
	{
		#region Variables
		/// <summary>
		/// Left out of Equals, every hash and every content comparison, so two copies that differ
		/// only in ID compare equal.
		/// </summary>
		[IsNotContent, IsForDatabase]
		public int ID;

		public Interpolation InterpolationMethod;
		public Quantity QuantityX;
		public Quantity QuantityY;

		public MultiLinear Points;
		#endregion
		#region Methods
		/// <summary>
		/// Sets both axis quantities to scalar. InterpolationMethod keeps the default value of its
		/// enum.
		/// </summary>
		void Initialize()
		{
			QuantityX = Quantity.Scalar;
			QuantityY = Quantity.Scalar;
		}
		#endregion
		#region Constructors
		public Function()
		{
			Points = new MultiLinear();
			Initialize();
		}
		#endregion
		#region Clone
		/// <summary>
		/// ID is copied too, so a clone keeps the same database identity. Points goes through
		/// MultiLinear.Clone instead of having its reference copied.
		/// </summary>
		public object Clone()
		{
			Function temp = new Function();

			temp.ID = this.ID;
			temp.InterpolationMethod = this.InterpolationMethod;
			temp.QuantityX = this.QuantityX;
			temp.QuantityY = this.QuantityY;
			temp.Points = (MultiLinear)this.Points.Clone();

			return temp;
		}
		#endregion
		#region Equaility
		public bool Equals(Function other)
		{
			// The cast makes this a plain reference check for null.
			if ((object)other == null) { return false; }

			if (this.InterpolationMethod != other.InterpolationMethod)
			{ return false; }
			if (this.QuantityX != other.QuantityX)
			{ return false; }
			if (this.QuantityY != other.QuantityY)
			{ return false; }
			if (!this.Points.Equals(other.Points))
			{ return false; }

			return true;
		}
		public override bool Equals(object other)
		{
			// The is test accepts subclasses and rejects null before the typed overload runs.
			if (!(other is Function))
			{ return false; }

			return this.Equals((Function)other);
		}
		#endregion
		#region Hash
		public int GetStaticHashCode()
		{
			unchecked
			{
				// Each field is mixed in by an unchecked multiply-and-add in uint. 71 times 66107
				// gives 4,693,597, and the interpolation hash is added to that. Each later field
				// multiplies the running value by 66107 again, wrapping modulo 2^32.
				uint hash = 71;
				hash = hash * 66107 + (uint)ExternalTools.GetStaticHashCode(InterpolationMethod, Hashfunction.CRC32);
				hash = hash * 66107 + (uint)ExternalTools.GetStaticHashCode(QuantityX, Hashfunction.CRC32);
				hash = hash * 66107 + (uint)ExternalTools.GetStaticHashCode(QuantityY, Hashfunction.CRC32);
				hash = hash * 66107 + (uint)ExternalTools.GetStaticHashCode(Points, Hashfunction.CRC32);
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
				uint hash = 71;
				hash = hash * 66107 + (uint)ExternalTools.GetStaticHashCode(InterpolationMethod, Hashfunction.CRC32);
				hash = hash * 66107 + (uint)ExternalTools.GetStaticHashCode(QuantityX, Hashfunction.CRC32);
				hash = hash * 66107 + (uint)ExternalTools.GetStaticHashCode(QuantityY, Hashfunction.CRC32);
				// Uses the point set's content hash, so this value follows HasEqualContent rather
				// than Equals.
				hash = hash * 66107 + (uint)Points.GetContentHashCode();

				return (int)hash;
			}
		}

		public int GetCriticalContentHashCode()
		{
			unchecked
			{
				uint hash = 71;
				hash = hash * 66107 + (uint)ExternalTools.GetStaticHashCode(InterpolationMethod, Hashfunction.CRC32);
				hash = hash * 66107 + (uint)ExternalTools.GetStaticHashCode(QuantityX, Hashfunction.CRC32);
				hash = hash * 66107 + (uint)ExternalTools.GetStaticHashCode(QuantityY, Hashfunction.CRC32);
				hash = hash * 66107 + (uint)Points.GetCriticalContentHashCode();

				return (int)hash;
			}
		}
		#endregion
		#region Content
		/// <summary>
		/// Only an exact Function type reaches the typed comparison. Anything else, including a
		/// subclass, falls back to Equals(object).
		/// </summary>
		public bool HasEqualContent(object other)
		{
			if (other == null) { return false; }
			if (other.GetType() == typeof(Function))
			{ return this.HasEqualContent((Function)other); }
			return this.Equals(other);
		}
		public bool HasEqualCriticalContent(object other)
		{
			if (other == null) { return false; }
			if (other.GetType() == typeof(Function))
			{ return this.HasEqualCriticalContent((Function)other); }
			return this.Equals(other);
		}

		public bool HasEqualContent(Function other)
		{
			if ((object)other == null) { return false; }
			if (this.InterpolationMethod != other.InterpolationMethod)
			{ return false; }
			if (this.QuantityX != other.QuantityX)
			{ return false; }
			if (this.QuantityY != other.QuantityY)
			{ return false; }
			if (!this.Points.HasEqualContent(other.Points))
			{ return false; }
			return true;
		}

		public bool HasEqualCriticalContent(Function other)
		{
			if ((object)other == null) { return false; }
			if (this.InterpolationMethod != other.InterpolationMethod)
			{ return false; }
			if (this.QuantityX != other.QuantityX)
			{ return false; }
			if (this.QuantityY != other.QuantityY)
			{ return false; }
			if (!this.Points.HasEqualCriticalContent(other.Points))
			{ return false; }
			return true;
		}
		#endregion
	}
}
