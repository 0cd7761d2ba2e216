/*
 * Class-definition object for TConnectionSelector, a TScrollingWinControl descendant. Its static
 * constructor creates the single ClassDefInstance before forcing TConnectionSelector's static
 * initialization. The instance records the type handle and a parent link, and its owner-taking
 * creator returns a new TConnectionSelector.
 */
namespace ConnectionSelector
{
 [Borland.Delphi.TUnitNameAttribute("ConnectionSelector")]
 public partial class TConnectionSelector : Borland.Vcl.TScrollingWinControl
 {
      [System.Runtime.InteropServices.ComVisible(false)]
      [System.CLSCompliant(false)]
      public partial class TConnectionSelector_ClassDef : __n49594eaca17dc69cc1f26338
      {
        
        static TConnectionSelector_ClassDef()
        {
            ClassDefInstance = new TConnectionSelector_ClassDef();
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TConnectionSelector).TypeHandle);
        }
        
        public TConnectionSelector_ClassDef()
        {
            FInstanceTypeHandle = typeof(TConnectionSelector).TypeHandle;
            FClassParent = __n49594eaca17dc69cc1f26338.__nb235c1e93c71e7796b98d39c;
        }
              
        /// <summary>
        /// Passes the owner component straight through to the TConnectionSelector constructor.
        /// </summary>
        public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
        {
            return new TConnectionSelector(AOwner);
        }
      }
 }
}
