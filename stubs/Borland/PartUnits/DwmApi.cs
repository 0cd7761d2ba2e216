// Stand-in for the rest of the Borland VCL for .NET DwmApi unit, whose other half 012_Borland holds
// (012_Borland/src/Borland/Vcl/Units/DwmApi.cs); 012_Borland compiles this file with it. Like the UxTheme
// wrappers, DwmIsCompositionEnabled gives E_NOTIMPL when DWMAPI.DLL can't be bound, which it can't off Windows.
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace Borland.Vcl.Units
{
	internal sealed partial class DwmApi
	{
		private const int E_NOTIMPL = -2147467263;

		[return: HRESULT]
		internal static int DwmIsCompositionEnabled(out LongBool pfEnabled)
		{
			pfEnabled = false;
			if (DwmApiHandle == null)
			{
				DwmApiHandle = new TSafeModuleHandle();
				try
				{
					Marshal.Prelink(typeof(DwmApi).GetMethod("_DwmIsCompositionEnabled", BindingFlags.NonPublic | BindingFlags.Static));
					DwmIsCompositionEnabledPresent = true;
				}
				catch (DllNotFoundException) { }
				catch (EntryPointNotFoundException) { }
			}
			return DwmIsCompositionEnabledPresent ? _DwmIsCompositionEnabled(out pfEnabled) : E_NOTIMPL;
		}
	}
}
