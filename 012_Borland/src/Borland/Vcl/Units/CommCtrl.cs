/*
 * Exposes one comctl32.dll image-list drawing call. The static constructor brings up the System,
 * Types, Windows, Messages, ActiveX and WinUtils units, in that order, before the unit's empty
 * init hook runs.
 */
namespace Borland.Vcl.Units
{
 using System;
 using Borland.Delphi;
 using Borland.Vcl;
 
 internal sealed class CommCtrl
 {
      /// <summary>
      /// The Ansi charset has no effect because no string is passed. The result is a 32-bit
      /// LongBool that matches the native BOOL, and SetLastError lets Marshal.GetLastWin32Error
      /// report why a draw failed.
      /// </summary>
      [System.Runtime.InteropServices.DllImport("comctl32.dll", EntryPoint = "ImageList_DrawEx", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
      [System.Security.SuppressUnmanagedCodeSecurity]
     internal static extern LongBool ImageList_DrawEx([Borland.Vcl.THandle] IntPtr ImageList, int Index, [Borland.Vcl.THandle] IntPtr Dest, int X, int Y, int DX, int DY, uint Bk, uint Fg, uint Style);
     
     static CommCtrl()
     {
         // Returns immediately because CommCtrl is already the type being initialized. Every other
         // call that follows really does run that unit's static constructor, unless it has already
         // run.
         System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CommCtrl).TypeHandle);
                 System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
              System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Messages).TypeHandle);
              System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ActiveX).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WinUtils).TypeHandle);
      
          Borland_Vcl_CommCtrl_StaticCtor();
     }
     internal static void Borland_Vcl_CommCtrl_StaticCtor()
     {
     }
 }
}
