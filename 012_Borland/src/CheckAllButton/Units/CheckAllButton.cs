/*
 * Registers TCheckAllBtn on the component palette and initializes the CheckAllButton unit.
 * Register passes a one-element array holding TCheckAllBtn's class-definition instance to
 * Classes.RegisterComponents under the "Samples" page. Reading ClassDefInstance there triggers
 * that definition's static constructor first, so the entry is already assigned when the array is
 * built. The unit's static constructor forces the VCL units it uses, and then BtnGlyphBasics, to
 * initialize before its own empty hook, which gives the dependencies a fixed order.
 */
namespace CheckAllButton.Units
{
 using Borland.Delphi;
 using Borland.Vcl;
 using Borland.Vcl.Units;
 using CheckLst = Borland.Vcl.Units.CheckLst;
 using Classes = Borland.Vcl.Units.Classes;
 using ImgList = Borland.Vcl.Units.ImgList;
 using Windows = Borland.Vcl.Units.Windows;
 using StdCtrls = Borland.Vcl.Units.StdCtrls;
 using Messages = Borland.Vcl.Units.Messages;
 using Buttons = Borland.Vcl.Units.Buttons;
 using Controls = Borland.Vcl.Units.Controls;
 using Graphics = Borland.Vcl.Units.Graphics;
 using WinUtils = Borland.Vcl.Units.WinUtils;
 using Forms = Borland.Vcl.Units.Forms;
 using Themes = Borland.Vcl.Units.Themes;
 using DwmApi = Borland.Vcl.Units.DwmApi;
 using Types = Borland.Vcl.Units.Types;
 
 public sealed class CheckAllButton
 {
      /// <summary>
      /// Adds only TCheckAllBtn. Another component in this unit appears on the palette only if its
      /// definition is added to this array.
      /// </summary>
      public static void Register()
      {
          // The array is typed as the common base __na21253d601aa31a4612b438b, so definitions of
          // different component classes can share one registration call.
          Borland.Vcl.Units.Classes.RegisterComponents("Samples", new __na21253d601aa31a4612b438b[] {TCheckAllBtn.TCheckAllBtn_ClassDef.ClassDefInstance});
      }
      
      /// <summary>
      /// BtnGlyphBasics is forced last. Its own static constructor in turn initializes UxTheme,
      /// CommCtrl, ActnList and other units that this list does not name.
      /// </summary>
      static CheckAllButton()
      {
          System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CheckAllButton).TypeHandle);
              System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.CheckLst).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
              System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ImgList).TypeHandle);
          System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StdCtrls).TypeHandle);
          System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Messages).TypeHandle);
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
          System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Buttons).TypeHandle);
          System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.WinUtils).TypeHandle);
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
              System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Themes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.DwmApi).TypeHandle);
          System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Types).TypeHandle);
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(BtnGlyphBasics.Units.BtnGlyphBasics).TypeHandle);
      
          CheckAllButton_StaticCtor();
      }
      
      /// <summary>
      /// Holds one private field each of ECheckedState and TCheckAllBtn, and has no methods.
      /// </summary>
      private sealed class UnitTypes
      {
          private ECheckedState ECheckedState;
          private TCheckAllBtn TCheckAllBtn;
      }
      /// <summary>
      /// This empty method is the final step of the static constructor and runs after every
      /// dependency unit.
      /// </summary>
      public static void CheckAllButton_StaticCtor()
      {
      }
 }
}
