/*
 * Class-definition object for TCheckAllBtn, a TButton descendant. It holds one static
 * ClassDefInstance, the type handle and parent link, and an owner-taking creator that returns a
 * new TCheckAllBtn.
 */
namespace CheckAllButton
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
 
 [Borland.Delphi.TUnitNameAttribute("CheckAllButton")]
 public partial class TCheckAllBtn : Borland.Vcl.TButton
 {
      [System.Runtime.InteropServices.ComVisible(false)]
      [System.CLSCompliant(false)]
      public partial class TCheckAllBtn_ClassDef : __n83d918592905676aaf8a239e
      {
        
        static TCheckAllBtn_ClassDef()
        {
            // This instance exists before TCheckAllBtn's static constructor is forced. It is the
            // object CheckAllButton.Register passes to the palette.
            ClassDefInstance = new TCheckAllBtn_ClassDef();
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCheckAllBtn).TypeHandle);
        }
        
        public TCheckAllBtn_ClassDef()
        {
            FInstanceTypeHandle = typeof(TCheckAllBtn).TypeHandle;
            // Takes its parent link from __nb235c1e93c71e7796b98d39c on the base definition type.
            FClassParent = __n83d918592905676aaf8a239e.__nb235c1e93c71e7796b98d39c;
        }
              
        /// <summary>
        /// Because of this override, code that holds only this definition and an owner gets a
        /// TCheckAllBtn rather than a plain TButton.
        /// </summary>
        public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
        {
            return new TCheckAllBtn(AOwner);
        }
      }
 }
}
