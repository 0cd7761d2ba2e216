// Stand-in for the Borland VCL for .NET SysUtils unit: the routines that the parts call.
using System;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;

namespace Borland.Vcl.Units
{
	public static partial class SysUtils
	{
		public static bool FileExists(string FileName) { return File.Exists(FileName); }

		/// <summary>The major version of Windows; 0 off Windows.</summary>
		public static int Win32MajorVersion { get { return Environment.OSVersion.Platform == PlatformID.Win32NT ? Environment.OSVersion.Version.Major : 0; } }

		public static string IntToStr(long Value) { return Value.ToString(CultureInfo.InvariantCulture); }

		/// <summary>The path up to and with the last separator.</summary>
		public static string ExtractFilePath(string FileName)
		{
			int I = FileName.LastIndexOfAny(new[] { '\\', '/', ':' });
			return FileName.Substring(0, I + 1);
		}

		/// <summary>Delphi's Format: %d, %s, %f, %n, %x with optional width and precision, and %%.</summary>
		public static string Format(string Fmt, object[] Args)
		{
			int Next = 0;
			return Regex.Replace(Fmt, @"%(-?)(\d*)(?:\.(\d+))?([dsfnxDSFNX%])", M =>
			{
				char Kind = char.ToLowerInvariant(M.Groups[4].Value[0]);
				if (Kind == '%')
					return "%";
				object Arg = Args[Next++];
				string Prec = M.Groups[3].Value;
				string S;
				switch (Kind)
				{
					case 'd': S = Convert.ToInt64(Arg).ToString("D" + Prec, CultureInfo.CurrentCulture); break;
					case 'f': S = Convert.ToDouble(Arg).ToString("F" + (Prec == "" ? "2" : Prec), CultureInfo.CurrentCulture); break;
					case 'n': S = Convert.ToDouble(Arg).ToString("N" + (Prec == "" ? "2" : Prec), CultureInfo.CurrentCulture); break;
					case 'x': S = Convert.ToInt64(Arg).ToString("X" + Prec); break;
					default: S = Convert.ToString(Arg, CultureInfo.CurrentCulture); if (Prec != "" && S.Length > int.Parse(Prec)) S = S.Substring(0, int.Parse(Prec)); break;
				}
				int Width = M.Groups[2].Value == "" ? 0 : int.Parse(M.Groups[2].Value);
				return M.Groups[1].Value == "-" ? S.PadRight(Width) : S.PadLeft(Width);
			});
		}
	}
}
