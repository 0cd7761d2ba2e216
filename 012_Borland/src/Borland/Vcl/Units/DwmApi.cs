/*
 * Reports whether desktop composition is on, and lets the button drawing code decide whether to
 * paint on glass. DwmCompositionEnabled asks the OS only when the major version is 6 or higher,
 * and counts composition as on only when DwmIsCompositionEnabled returns zero and sets its flag.
 * The static constructor first runs the class constructors of the units this one depends on, then
 * calls the empty InitializeUnit.
 */
using System;
using Borland.Vcl;
using Borland.Delphi;

namespace Borland.Vcl.Units
{
    internal sealed partial class DwmApi
    {
        internal static IntPtr hDWMAPI;
        internal static TSafeModuleHandle DwmApiHandle;
        internal static bool DwmIsCompositionEnabledPresent;
        /// <summary>
        /// Native import from DWMAPI.DLL. The HRESULT comes back as an int, where zero means
        /// success, and the composition flag is written through pfEnabled.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("DWMAPI.DLL", EntryPoint = "DwmIsCompositionEnabled", SetLastError = true, CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        [System.Security.SuppressUnmanagedCodeSecurity]
        [return: HRESULT]
        internal static extern int _DwmIsCompositionEnabled(out Borland.Delphi.LongBool pfEnabled);
        static DwmApi()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.DwmApi).TypeHandle);
            // The dependent units are initialised in this order, so their static state exists
            // before InitializeUnit runs.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.UxTheme).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Types).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.WinUtils).TypeHandle);
            InitializeUnit();
        }
        internal static bool DwmCompositionEnabled()
        {
            bool Result;
            LongBool Enabled;
            // The && chain stops early. On a major version below 6 the DWM function is never
            // called and the result is false. Otherwise a nonzero HRESULT or a false flag also
            // gives false, so only success with a true flag gives true.
            if (!(SysUtils.Win32MajorVersion < 6) && (DwmIsCompositionEnabled(out Enabled) == 0) &&
                (Enabled != false)) 
                Result = true;
            else                
                Result = false;
            return Result;
        }
        internal static void InitializeUnit()
        {
        }
    }
}
