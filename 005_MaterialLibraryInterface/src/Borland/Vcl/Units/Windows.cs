/*
 * Declares the Win32 GetTempPath import from kernel32, which reads the temporary-folder path into
 * a StringBuilder.
 */
using System.Text;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;
using Galretia;
using Galretia.Units;
using Language.Units;

namespace Borland.Vcl.Units
{
	internal sealed class Windows
	{
		static Windows()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
			move_number_of_n_to_last_def();
		}

		/// <summary>
		/// Win32 writes the path into lpBuffer and returns its length in characters. If
		/// nBufferLength is too small, it returns the needed size instead, and it returns 0 on
		/// failure. Because SetLastError is true, the error code can then be read via
		/// Marshal.GetLastWin32Error.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true), System.Security.SuppressUnmanagedCodeSecurity()]
		extern internal static uint GetTempPath(uint nBufferLength, System.Text.StringBuilder lpBuffer);
		
		static internal void move_number_of_n_to_last_def()
		{
		}
	}
}
