using System;
using System.Globalization;
using System.IO.Hashing;
using System.Text;

namespace GalreTia.GARNONIX
{
	/// <summary>
	/// An object with a hash that stays the same between runs and machines, so it can be stored.
	/// </summary>
	public interface IHasheable
	{
		int GetStaticHashCode();
	}

	/// <summary>
	/// The hash algorithms ExternalTools.GetStaticHashCode offers.
	/// </summary>
	public enum Hashfunction
	{
		CRC32,
	}

	public static partial class ExternalTools
	{
		/// <summary>
		/// Stable hash of a value: an IHasheable gives its own static hash; strings (UTF-8),
		/// enums (their number), bool, the integer and floating types, Guid and DateTime
		/// (ticks and kind) are hashed from their bytes. null hashes to 0.
		/// </summary>
		public static int GetStaticHashCode(object value, Hashfunction function)
		{
			if (value == null) return 0;
			if (value is IHasheable hasheable) return hasheable.GetStaticHashCode();
			return (int)Crc32.HashToUInt32(GetBytes(value));
		}

		private static byte[] GetBytes(object value)
		{
			switch (value)
			{
				case string s: return Encoding.UTF8.GetBytes(s);
				case Enum e: return BitConverter.GetBytes(Convert.ToInt64(e, CultureInfo.InvariantCulture));
				case bool b: return BitConverter.GetBytes(b);
				case Guid g: return g.ToByteArray();
				case DateTime d: return BitConverter.GetBytes(d.Ticks ^ ((long)d.Kind << 62));
				case double d: return BitConverter.GetBytes(d);
				case float f: return BitConverter.GetBytes(f);
				case decimal m: return Encoding.UTF8.GetBytes(m.ToString(CultureInfo.InvariantCulture));
				case char c: return BitConverter.GetBytes(c);
				case IConvertible c: return BitConverter.GetBytes(c.ToInt64(CultureInfo.InvariantCulture));
			}
			throw new NotSupportedException("No static hash for " + value.GetType().FullName + ".");
		}
	}
}
