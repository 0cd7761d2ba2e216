/*
 * Registers TFlatButton on the "Samples" palette page and initializes the FlatButton unit.
 * Register reads TFlatButton's class-definition instance, which triggers that definition's static
 * setup, and passes it in a one-element array. The unit also holds two read-only two-entry integer
 * tables. Its static constructor forces the Buttons, Windows, Messages, Controls, Graphics,
 * ImgList, Menus, Forms, BtnGlyphBasics, Themes and related units to initialize in a fixed order
 * before the empty hook runs.
 */
namespace FlatButton.Units
{
 using Borland.Delphi;
 using Borland.Vcl;
 using Borland.Vcl.Units;
 using Buttons = Borland.Vcl.Units.Buttons;
 using Windows = Borland.Vcl.Units.Windows;
 using Types = Borland.Vcl.Units.Types;
 using ImgList = Borland.Vcl.Units.ImgList;
 using Classes = Borland.Vcl.Units.Classes;
 
 public sealed class FlatButton
 {
      /// <summary>
      /// Adds only TFlatButton. TFlatButtonActionLink is not placed on the palette.
      /// </summary>
      public static void Register()
      {
          Borland.Vcl.Units.Classes.RegisterComponents("Samples", new __na21253d601aa31a4612b438b[] {TFlatButton.TFlatButton_ClassDef.ClassDefInstance});
      }
      
      /// <summary>
      /// Both tables have exactly two entries, so only indexes 0 and 1 are valid. readonly keeps
      /// the array reference fixed, but not the elements it holds.
      /// </summary>
      internal static readonly int[] DownStyles = {4, 2};
      internal static readonly int[] FillStyles = {2048, 0};
      
      /// <summary>
      /// Static field initializers run before this body, so DownStyles and FillStyles are already
      /// filled when the dependency units are forced here.
      /// </summary>
      static FlatButton()
      {
          System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(FlatButton).TypeHandle);
              System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Buttons).TypeHandle);
          System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Messages).TypeHandle);
          System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
          System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ImgList).TypeHandle);
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Menus).TypeHandle);
          System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
        // BtnGlyphBasics is forced after Forms and before Themes, Types, ActnList and DwmApi.
        // Units that it initializes itself have already run by the time they appear again below.
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(BtnGlyphBasics.Units.BtnGlyphBasics).TypeHandle);
              System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Themes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Types).TypeHandle);
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ActnList).TypeHandle);
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.DwmApi).TypeHandle);
      
          FlatButton_StaticCtor();
      }
      
      /// <summary>
      /// Holds one private field each of TFlatButton and TFlatButtonActionLink, and has no methods.
      /// </summary>
      private sealed class UnitTypes
      {
          private TFlatButton TFlatButton;
          private TFlatButtonActionLink TFlatButtonActionLink;
      }
      /// <summary>
      /// This empty method is the last step of the static constructor and runs after every listed
      /// dependency.
      /// </summary>
      public static void FlatButton_StaticCtor()
      {
      }
 }
}
