// Stand-in for the Borland VCL for .NET run-time units that 004 calls: SysUtils (format settings, string
// routines), StrUtils, Math, TypInfo, Windows (file copy), and the units named only to run their class
// constructors (Db, IniFiles, Registry, XmlIntf, XmlDoc, VclADODB).
using System;
using System.Globalization;
using System.IO;

namespace Borland.Vcl.Units
{
	public static partial class SysUtils
	{
		/// <summary>The separators FloatToStr and StrToFloat use; they follow the current culture until set.</summary>
		public static string DecimalSeparator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
		public static string ThousandSeparator = CultureInfo.CurrentCulture.NumberFormat.NumberGroupSeparator;

		internal static NumberFormatInfo FormatSettings
		{
			get { return new NumberFormatInfo { NumberDecimalSeparator = DecimalSeparator, NumberGroupSeparator = ThousandSeparator }; }
		}

		public static string FloatToStr(double Value) { return Value.ToString("R", FormatSettings); }
		public static double StrToFloat(string S) { return double.Parse(S.Trim(), NumberStyles.Float | NumberStyles.AllowThousands, FormatSettings); }
		public static int StrToInt(string S) { return int.Parse(S.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture); }
		/// <summary>1-based position of SubStr in S, 0 when absent.</summary>
		public static int AnsiPos(string SubStr, string S) { return Borland.Delphi.Units.System.Pos(SubStr, S); }
	}

	public static class StrUtils
	{
		public static string IfThen(bool Value, string ATrue, string AFalse) { return Value ? ATrue : AFalse; }
	}

	public static class Math
	{
		public static int IfThen(bool Value, int ATrue, int AFalse) { return Value ? ATrue : AFalse; }
		public static double IfThen(bool Value, double ATrue, double AFalse) { return Value ? ATrue : AFalse; }
		public static double Min(double A, double B) { return A < B ? A : B; }
		public static double Max(double A, double B) { return A > B ? A : B; }
		public static bool IsNan(double Value) { return double.IsNaN(Value); }
		public static double ArcTan2(double Y, double X) { return System.Math.Atan2(Y, X); }
	}

	public static class TypInfo
	{
		/// <summary>The name of the enum value with ordinal Value of type T.</summary>
		public static string GetEnumName(Type T, int Value) { return Enum.GetName(T, Enum.ToObject(T, Value)) ?? ""; }
	}

	public static partial class Windows
	{
		/// <summary>Copies a file; with FailIfExists an existing target is kept and false is returned.</summary>
		public static bool CopyFile(string Source, string Target, bool FailIfExists)
		{
			try { File.Copy(Source, Target, !FailIfExists); return true; }
			catch (IOException) { return false; }
		}
		public static bool DeleteFile(string FileName)
		{
			if (!File.Exists(FileName)) return false;
			File.Delete(FileName);
			return true;
		}
	}

	// Units named only to run their class constructors.
	public static class Db { }
	public static class IniFiles { }
	public static class Registry { }
	public static class XmlIntf { }
	public static class XmlDoc { }
}

namespace Borland.Units
{
	public static class VclADODB { }
}
