/*
 * Class-definition object for TFlatButtonActionLink, a TControlActionLink descendant. Like the
 * other definitions, it creates its singleton first, then forces the described class's static
 * constructor, and records the type handle and a parent link. Unlike the component definitions,
 * its creator takes a client object instead of an owner component.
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
 using ActnList = Borland.Vcl.Units.ActnList;
 
 [Borland.Delphi.TUnitNameAttribute("FlatButton")]
 public partial class TFlatButtonActionLink : Borland.Vcl.TControlActionLink
 {
      [System.Runtime.InteropServices.ComVisible(false)]
      [System.CLSCompliant(false)]
      public partial class TFlatButtonActionLink_ClassDef : __n4f31168109e193225ace31bf
      {
        
        static TFlatButtonActionLink_ClassDef()
        {
            ClassDefInstance = new TFlatButtonActionLink_ClassDef();
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TFlatButtonActionLink).TypeHandle);
        }
        
        public TFlatButtonActionLink_ClassDef()
        {
            FInstanceTypeHandle = typeof(TFlatButtonActionLink).TypeHandle;
            FClassParent = __n4f31168109e193225ace31bf.__nb235c1e93c71e7796b98d39c;
        }
              
        /// <summary>
        /// The client arrives as a plain object, not a component, and goes unchanged to the
        /// TFlatButtonActionLink constructor. No check on AClient happens here.
        /// </summary>
        public override object __n44d8890f883820620ec58307(object AClient)
        {
            return new TFlatButtonActionLink(AClient);
        }
      }
 }
}
