// Stand-in for the rest of the Borland VCL for .NET UxTheme unit, whose other half 012_Borland holds
// (012_Borland/src/Borland/Vcl/Units/UxTheme.cs); 012_Borland compiles this file with it. The theme library
// counts as available when its DrawThemeTextEx entry can be bound, which it can't off Windows.
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace Borland.Vcl.Units
{
	internal sealed partial class UxTheme
	{
		internal static bool ThemeLibraryChecked;
		internal static bool ThemeLibraryAvailable;

		/// <summary>Options of DrawThemeTextEx; dwSize is the size of the record.</summary>
		[StructLayout(LayoutKind.Sequential)]
		internal struct DTTOPTS
		{
			public int dwSize;
			public uint dwFlags, crText, crBorder, crShadow;
			public int iTextShadowType;
			public TPoint ptShadowOffset;
			public int iBorderSize, iFontPropId, iColorPropId, iStateId;
			public LongBool fApplyOverlay;
			public int iGlowSize;
			public IntPtr pfnDrawTextCallback, lParam;
		}

		/// <summary>Looks once whether uxtheme.dll and its entries can be bound.</summary>
		internal static void InitThemeLibrary()
		{
			ThemeLibraryChecked = true;
			try
			{
				Marshal.Prelink(typeof(UxTheme).GetMethod("_DrawThemeTextEx", BindingFlags.NonPublic | BindingFlags.Static));
				ThemeLibraryAvailable = true;
			}
			catch (DllNotFoundException) { }
			catch (EntryPointNotFoundException) { }
		}
	}
}
