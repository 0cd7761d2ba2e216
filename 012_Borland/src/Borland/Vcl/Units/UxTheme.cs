/*
 * Wraps four uxtheme.dll entry points for themed text drawing and buffered painting, so callers
 * never bind to the DLL directly. Each wrapper checks ThemeLibraryAvailable and, when it is set,
 * calls the matching underscore-named extern. Otherwise the wrapper answers E_NOTIMPL, and if
 * ThemeLibraryChecked is still false it first runs InitThemeLibrary and tries once more. Because
 * all wrappers share these flags and that init method, whichever wrapper is called first may be
 * the one that starts library initialization. BufferedPaintMakeOpaque is built on
 * BufferedPaintSetAlpha.
 */
namespace Borland.Vcl.Units
{
 using System;
 using Borland.Delphi;
 using Borland.Vcl;
 
 internal sealed partial class UxTheme
 {
      /// <summary>
      /// This is the failure HRESULT every wrapper returns when the theme library cannot be used.
      /// It is negative, so the usual HRESULT failure test (value below zero) catches it.
      /// </summary>
      private const int E_NOTIMPL = -2147467263;
      
      /// <summary>
      /// The Unicode charset marshals pszText as UTF-16. pRect and pOptions are passed by
      /// reference, so changes the native call makes to them reach the caller.
      /// </summary>
      [System.Runtime.InteropServices.DllImport("uxtheme.dll", EntryPoint = "DrawThemeTextEx", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
      [System.Security.SuppressUnmanagedCodeSecurity]
      [return: Borland.Vcl.HRESULT]
      internal static extern int _DrawThemeTextEx([Borland.Vcl.THandle] IntPtr hTheme, [Borland.Vcl.THandle] IntPtr hdc, int iPartId, int iStateId, string pszText, int cchText, uint dwTextFlags, ref TRect pRect, ref DTTOPTS pOptions);
      
      /// <summary>
      /// phdc is passed by reference so the native call can hand back the device context to paint
      /// into. pPaintParams goes through untouched as a raw pointer.
      /// </summary>
      [System.Runtime.InteropServices.DllImport("uxtheme.dll", EntryPoint = "BeginBufferedPaint", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
      [System.Security.SuppressUnmanagedCodeSecurity]
      [return: Borland.Vcl.THandle]
      internal static extern IntPtr _BeginBufferedPaint([Borland.Vcl.THandle] IntPtr hdcTarget, ref TRect prcTarget, uint dwFormat, IntPtr pPaintParams, [Borland.Vcl.THandle] ref IntPtr phdc);
      
      /// <summary>
      /// fUpdateTarget is a 32-bit LongBool, which matches the width of the native BOOL.
      /// </summary>
      [System.Runtime.InteropServices.DllImport("uxtheme.dll", EntryPoint = "EndBufferedPaint", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
      [System.Security.SuppressUnmanagedCodeSecurity]
      [return: Borland.Vcl.HRESULT]
      internal static extern int _EndBufferedPaint([Borland.Vcl.THandle] IntPtr hBufferedPaint, LongBool fUpdateTarget);
      
      /// <summary>
      /// [In] marks the rectangle as input to the native call, although it is passed by address.
      /// </summary>
      [System.Runtime.InteropServices.DllImport("uxtheme.dll", EntryPoint = "BufferedPaintSetAlpha", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
      [System.Security.SuppressUnmanagedCodeSecurity]
      [return: Borland.Vcl.HRESULT]
      internal static extern int _BufferedPaintSetAlpha([Borland.Vcl.THandle] IntPtr hBufferedPaint, [System.Runtime.InteropServices.In] ref TRect prc, byte alpha);
      
      /// <summary>
      /// Result starts as E_NOTIMPL and is replaced only by a native result. Example: with
      /// ThemeLibraryAvailable false and ThemeLibraryChecked true, nothing is called, E_NOTIMPL
      /// comes back, and pRect and pOptions are left as the caller passed them.
      /// </summary>
      [return: Borland.Vcl.HRESULT]
      internal static int DrawThemeTextEx([Borland.Vcl.THandle] IntPtr hTheme, [Borland.Vcl.THandle] IntPtr hdc, int iPartId, int iStateId, string pszText, int cchText, uint dwTextFlags, ref TRect pRect, ref DTTOPTS pOptions)
      {
          int Result;
      
          if (ThemeLibraryAvailable)
              Result = _DrawThemeTextEx(hTheme, hdc, iPartId, iStateId, pszText, cchText, dwTextFlags, ref pRect, ref pOptions);
          else
          {
            Result = E_NOTIMPL;
            if (!ThemeLibraryChecked)
            {
              // This runs only while the check has not been recorded as done.
              // ThemeLibraryAvailable is read again right after it, so this same call can still
              // reach the native function.
              InitThemeLibrary();
              
              if (ThemeLibraryAvailable)
                  Result = _DrawThemeTextEx(hTheme, hdc, iPartId, iStateId, pszText, cchText, dwTextFlags, ref pRect, ref pOptions);
            }
          }
          return Result;
      }
      
      /// <summary>
      /// On the fallback path the returned handle is an IntPtr holding the E_NOTIMPL value, not
      /// IntPtr.Zero, and phdc stays as the caller passed it.
      /// </summary>
      [return: Borland.Vcl.THandle]
      internal static IntPtr BeginBufferedPaint([Borland.Vcl.THandle] IntPtr hdcTarget, ref TRect prcTarget, uint dwFormat, IntPtr pPaintParams, [Borland.Vcl.THandle] ref IntPtr phdc)
      {
          IntPtr Result;
      
          if (ThemeLibraryAvailable)
              Result = _BeginBufferedPaint(hdcTarget, ref prcTarget, dwFormat, pPaintParams, ref phdc);
          else
          {
            Result = new IntPtr(E_NOTIMPL);
            if (!ThemeLibraryChecked)
            {
              InitThemeLibrary();
              
              if (ThemeLibraryAvailable)
                  Result = _BeginBufferedPaint(hdcTarget, ref prcTarget, dwFormat, pPaintParams, ref phdc);
            }
          }
          return Result;
      }
      
      /// <summary>
      /// Uses the same availability check, first-use initialization, single retry and E_NOTIMPL
      /// fallback as DrawThemeTextEx.
      /// </summary>
      [return: Borland.Vcl.HRESULT]
      internal static int EndBufferedPaint([Borland.Vcl.THandle] IntPtr hBufferedPaint, LongBool fUpdateTarget)
      {
          int Result;
      
          if (ThemeLibraryAvailable)
              Result = _EndBufferedPaint(hBufferedPaint, fUpdateTarget);
          else
          {
            Result = E_NOTIMPL;
            if (!ThemeLibraryChecked)
            {
              InitThemeLibrary();
              
              if (ThemeLibraryAvailable)
                  Result = _EndBufferedPaint(hBufferedPaint, fUpdateTarget);
            }
          }
          return Result;
      }
      
      /// <summary>
      /// prc is taken by value, and the native call gets a reference to this local copy. The
      /// caller's rectangle is therefore never modified, and a temporary can be passed.
      /// </summary>
      [return: Borland.Vcl.HRESULT]
      internal static int BufferedPaintSetAlpha([Borland.Vcl.THandle] IntPtr hBufferedPaint, [System.Runtime.InteropServices.In] TRect prc, byte alpha)
      {
          int Result;
      
          if (ThemeLibraryAvailable)
              Result = _BufferedPaintSetAlpha(hBufferedPaint, ref prc, alpha);
          else
          {
            Result = E_NOTIMPL;
            if (!ThemeLibraryChecked)
            {
              InitThemeLibrary();
              
              if (ThemeLibraryAvailable)
                  Result = _BufferedPaintSetAlpha(hBufferedPaint, ref prc, alpha);
            }
          }
          return Result;
      }
      
      /// <summary>
      /// Sets alpha to 255, the largest byte value, across prc. The result is whatever
      /// BufferedPaintSetAlpha returns, including E_NOTIMPL when themes cannot be used.
      /// </summary>
      [return: Borland.Vcl.HRESULT]
      internal static int BufferedPaintMakeOpaque([Borland.Vcl.THandle] IntPtr hBufferedPaint, [System.Runtime.InteropServices.In] TRect prc)
      {
          int Result = BufferedPaintSetAlpha(hBufferedPaint, prc, 255);
          
          return Result;
      }
      
      /// <summary>
      /// Forces System, Windows, CommCtrl and Types to finish static initialization before this
      /// unit's hook runs. The first call, which names UxTheme itself, returns at once.
      /// </summary>
      static UxTheme()
      {
          System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(UxTheme).TypeHandle);
              System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
                  System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CommCtrl).TypeHandle);
                    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
      
          Borland_Vcl_UxTheme_StaticCtor();
      }
      
      internal static void Borland_Vcl_UxTheme_StaticCtor()
      {
      }
      
      /// <summary>
      /// Holds two private fields of type DTTOPTS and has no methods or constructors of its own.
      /// </summary>
      private sealed class UnitTypes
      {
          private DTTOPTS _DTTOPTS, TDTTOpts;
      }
 }
}
