/*
 * Supplies the TMaterialLibraryForm metaclass, the object that describes the form type and
 * constructs instances on request. Its constructor stores the form's type handle and a parent
 * taken from a static member of the TForm metaclass. The factory overrides create the form for an
 * owner, optionally with the Dummy and state values.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;

namespace MaterialLibraryInterface
{
    [TUnitName("MaterialLibraryInterface")]
    public partial class TMaterialLibraryForm : TForm
    {
        [CLSCompliant(false)]
        [ComVisible(false)]
        public class MetaClass : TForm.__n5b1e0a34e8ae09a62a0eb5a3
        {
            public MetaClass()
            {
                FInstanceTypeHandle = typeof(TMaterialLibraryForm).TypeHandle;
                FClassParent = TForm.__n5b1e0a34e8ae09a62a0eb5a3.__nb235c1e93c71e7796b98d39c;
            }
            static MetaClass()
            {
           // Created once, when the metaclass type is first used, and kept in x.
           x = new TMaterialLibraryForm.MetaClass();
            }
            public override object __n44d8890f883820620ec58307(Component AOwner)
            {
                return new TMaterialLibraryForm(AOwner);
            }
            public override object __n031d950c2947446590b0e203(Component AOwner, [DefaultParameterValue(0)] Int32 Dummy, [In] [DefaultParameterValue((TCustomForm.__n0be0df517a220723ab663310)0)] TCustomForm.__n0be0df517a220723ab663310 state)
            {
                return new TMaterialLibraryForm(AOwner, Dummy, state);
            }
        }
    }
}
