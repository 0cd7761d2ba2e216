/*
 * Class-definition object for TFlatButton, a TGraphicControl descendant. It holds one static
 * ClassDefInstance, created before TFlatButton's static constructor is forced, and records the
 * type handle and a parent link. Its owner-taking creator returns a new TFlatButton, which is what
 * FlatButton.Register hands to the palette.
 */
namespace FlatButton
{
 using Borland.Delphi;
 using Borland.Vcl;
 using Borland.Vcl.Units;
 using Buttons = Borland.Vcl.Units.Buttons;
 using Windows = Borland.Vcl.Units.Windows;
 using Types = Borland.Vcl.Units.Types;
 using ImgList = Borland.Vcl.Units.ImgList;
 using Classes = Borland.Vcl.Units.Classes;
 using Themes = Borland.Vcl.Units.Themes;
 using Menus = Borland.Vcl.Units.Menus;
 
 
 [Borland.Delphi.TUnitNameAttribute("FlatButton")]
 public partial class TFlatButton : Borland.Vcl.TGraphicControl
 {
      [System.Runtime.InteropServices.ComVisible(false)]
      [System.CLSCompliant(false)]
      public partial class TFlatButton_ClassDef : __n1c5ec5da141d933a6ea26611
      {
        
        static TFlatButton_ClassDef()
        {
            ClassDefInstance = new TFlatButton_ClassDef();
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TFlatButton).TypeHandle);
        }
        
        public TFlatButton_ClassDef()
        {
            FInstanceTypeHandle = typeof(TFlatButton).TypeHandle;
            // The parent link is read from __nb235c1e93c71e7796b98d39c on the base definition
            // type.
            FClassParent = __n1c5ec5da141d933a6ea26611.__nb235c1e93c71e7796b98d39c;
        }
              
        /// <summary>
        /// Overrides the base creator, so creation through this definition yields a TFlatButton.
        /// </summary>
        public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
        {
            return new TFlatButton(AOwner);
        }
      }
 }
}
