using System;
using System.Collections.Generic;

namespace GalreTia.GARNONIX
{
	/// <summary>
	/// List and number helpers behind Clone, Equals and the content comparisons of the GARNONIX
	/// data classes. A null list counts as an empty one, as in the hashes.
	/// </summary>
	public static partial class InternalTools
	{
		public const double DefaultTolerance = 1e-9;

		/// <summary>Deep copy: each item through its own Clone; null stays null.</summary>
		public static List<T> CloneList<T>(List<T> list) where T : ICloneable
		{
			if (list == null) return null;
			var clone = new List<T>(list.Count);
			foreach (T item in list) clone.Add(item == null ? item : (T)item.Clone());
			return clone;
		}

		/// <summary>Item-wise Equals; with <paramref name="inOrder"/> item i must equal item i, else any order.</summary>
		public static bool AreEqual<T>(List<T> l1, List<T> l2, bool inOrder)
		{
			return Compare(l1, l2, inOrder, (a, b) => Equals(a, b));
		}

		/// <summary>
		/// Item-wise content equality (HasEqualContent, or Equals for items without content
		/// equality). Items of a [CheckEqualContent] class match in any order unless
		/// <paramref name="inOrder"/>; other items (points, soil layers) keep their order.
		/// </summary>
		public static bool AreEqualContent<T>(List<T> l1, List<T> l2, bool inOrder)
		{
			bool contentClass = Attribute.IsDefined(typeof(T), typeof(CheckEqualContentAttribute));
			return Compare(l1, l2, inOrder || !contentClass, (a, b) =>
				a == null ? b == null : (a is IEquatableContent c ? c.HasEqualContent(b) : a.Equals(b)));
		}

		/// <summary>Item-wise critical-content equality, in any order.</summary>
		public static bool AreEqualCriticalContent<T>(List<T> l1, List<T> l2) where T : IEquatableContent<T>
		{
			return Compare(l1, l2, false, (a, b) => a.HasEqualCriticalContent(b));
		}

		private static bool Compare<T>(List<T> l1, List<T> l2, bool inOrder, Func<T, T, bool> equal)
		{
			int n1 = l1 == null ? 0 : l1.Count, n2 = l2 == null ? 0 : l2.Count;
			if (n1 != n2) return false;
			if (n1 == 0) return true;
			if (inOrder)
			{
				for (int i = 0; i < n1; i++) if (!equal(l1[i], l2[i])) return false;
				return true;
			}
			var used = new bool[n2];
			foreach (T item in l1)
			{
				int j = 0;
				while (j < n2 && (used[j] || !equal(item, l2[j]))) j++;
				if (j == n2) return false;
				used[j] = true;
			}
			return true;
		}

		public static bool CompareDouble(double a, double b)
		{
			return CompareDouble(a, b, DefaultTolerance);
		}

		public static bool CompareDouble(double a, double b, double tolerance)
		{
			return a.Equals(b) || System.Math.Abs(a - b) <= tolerance;
		}
	}
}
