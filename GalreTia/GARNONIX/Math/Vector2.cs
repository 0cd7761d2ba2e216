/*
 * Defines a 2D point and a piecewise linear curve of points, both comparable and hashable. Points
 * compare coordinates through InternalTools.CompareDouble and hash each coordinate's
 * invariant-culture text through ExternalTools. A curve chains its points' hashes in order, and
 * because it has no bookkeeping fields, its content and critical-content checks reduce to Equals
 * and the static hash.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace GalreTia.GARNONIX.Math
{
	/// <summary>How a curve is read between its points.</summary>
	public enum Interpolation
	{
		Unknown = 0,
		Linear = 1,
	}

	/// <summary>A point of the GARNONIX model (curve point, gravity centre).</summary>
	[Serializable]
	public partial class Vector2 : ICloneable, IEquatable<Vector2>, IHasheable
	{
		public double X;
		public double Y;

		public Vector2() { }

		public Vector2(double x, double y)
		{
			X = x;
			Y = y;
		}

		public object Clone()
		{
			return new Vector2(X, Y);
		}

		public bool Equals(Vector2 other)
		{
			return other != null && InternalTools.CompareDouble(X, other.X) && InternalTools.CompareDouble(Y, other.Y);
		}

		public override bool Equals(object other)
		{
			return Equals(other as Vector2);
		}

		public int GetStaticHashCode()
		{
			unchecked
			{
				uint hash = 109;
				// "G" with the invariant culture keeps the text, and so the hash, free of the
				// machine's decimal separator: 1.5 becomes "1.5", never "1,5".
				hash = 65537 * hash + (uint)ExternalTools.GetStaticHashCode(X.ToString("G", CultureInfo.InvariantCulture), Hashfunction.CRC32);
				hash = 65537 * hash + (uint)ExternalTools.GetStaticHashCode(Y.ToString("G", CultureInfo.InvariantCulture), Hashfunction.CRC32);
				return (int)hash;
			}
		}

		public override int GetHashCode()
		{
			return GetStaticHashCode();
		}

		public override string ToString()
		{
			// G6 keeps six significant digits for display only: (1.23456789, 2) prints as
			// (1.23457; 2).
			return string.Format(CultureInfo.InvariantCulture, "({0:G6}; {1:G6})", X, Y);
		}
	}

	/// <summary>A piecewise linear curve given by its points in order.</summary>
	[Serializable, CheckEqualContent]
	public partial class MultiLinear : ICloneable, IEquatable<MultiLinear>, IEquatableContent<MultiLinear>, IHasheable
	{
		public List<Vector2> Points;

		public MultiLinear()
		{
			Points = new List<Vector2>();
		}

		public object Clone()
		{
			// The points are copied through InternalTools.CloneList rather than shared with the
			// source curve.
			return new MultiLinear { Points = InternalTools.CloneList(Points) };
		}

		public bool Equals(MultiLinear other)
		{
			return (object)other != null && InternalTools.AreEqual(Points, other.Points, true);
		}

		public override bool Equals(object other)
		{
			return Equals(other as MultiLinear);
		}

		public int GetStaticHashCode()
		{
			unchecked
			{
				uint hash = 113;
				// Each point is chained in order from seed 113, so reversing the curve changes the
				// hash; a curve with no points hashes to 113.
				if (Points != null)
					foreach (var point in Points) hash = 66359 * hash + (uint)ExternalTools.GetStaticHashCode(point, Hashfunction.CRC32);
				return (int)hash;
			}
		}

		public override int GetHashCode()
		{
			return GetStaticHashCode();
		}

		// A curve has no bookkeeping fields: its content is all of it.
		public int GetContentHashCode() { return GetStaticHashCode(); }
		public int GetCriticalContentHashCode() { return GetStaticHashCode(); }
		public bool HasEqualContent(object other) { return Equals(other); }
		public bool HasEqualCriticalContent(object other) { return Equals(other); }
		public bool HasEqualContent(MultiLinear other) { return Equals(other); }
		public bool HasEqualCriticalContent(MultiLinear other) { return Equals(other); }
	}
}
