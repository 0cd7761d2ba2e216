/*
 * Defines the metaclass for TMaterialTypeChooseForm. On construction it captures the form's
 * runtime type handle and sets its parent from a static member of the TForm metaclass. The two
 * overrides return a new form for the given owner, the second also forwarding Dummy and state.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;

namespace MaterialTypeChooser
{
    [TUnitName("MaterialTypeChooser")]
    public partial class TMaterialTypeChooseForm : TForm
    {
        [CLSCompliant(false)]
        [ComVisible(false)]
        public class MetaClass : TForm.__n5b1e0a34e8ae09a62a0eb5a3
        {
            public MetaClass()
            {
                FInstanceTypeHandle = typeof(TMaterialTypeChooseForm).TypeHandle;
                FClassParent = TForm.__n5b1e0a34e8ae09a62a0eb5a3.__nb235c1e93c71e7796b98d39c;
            }
            static MetaClass()
            {
           // The static constructor builds one metaclass instance on first use and assigns it to
           // u.
           u = new TMaterialTypeChooseForm.MetaClass();
            }
            public override object __n44d8890f883820620ec58307(Component AOwner)
            {
                return new TMaterialTypeChooseForm(AOwner);
            }
            public override object __n031d950c2947446590b0e203(Component AOwner, [DefaultParameterValue(0)] Int32 Dummy, [In] [DefaultParameterValue((TCustomForm.__n0be0df517a220723ab663310)0)] TCustomForm.__n0be0df517a220723ab663310 state)
            {
                return new TMaterialTypeChooseForm(AOwner, Dummy, state);
            }
        }
    }
}
