/*
 * Initialization hook for a unit with no members of its own: the static constructor forces the
 * System, Messages, Windows and Types units to initialize, then calls an empty init method.
 */
namespace Borland.Vcl.Units
{
 using Borland.Delphi;
 using Borland.Vcl;
 
 internal sealed class ActiveX
 {
     static ActiveX()
     {
         // Inside its own static constructor this call returns at once, because the type is
         // already initializing on this thread.
         System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ActiveX).TypeHandle);
                 System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
              System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Messages).TypeHandle);
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
          System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
      
          Borland_Vcl_ActiveX_StaticCtor();
     }
     internal static void Borland_Vcl_ActiveX_StaticCtor()
     {
     }
 }
}
