/*
 * Holds the TUpdateLibForm metaclass, which records the form's type handle and a parent taken from
 * a static member of the TForm metaclass. Its two overrides build the form for an owner component,
 * the longer one also forwarding Dummy and state.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;

namespace UpdateLib
{
    [TUnitName("UpdateLib")]
    public partial class TUpdateLibForm : TForm
    {
        [CLSCompliant(false)]
        [ComVisible(false)]
        public class MetaClass : TForm.__n5b1e0a34e8ae09a62a0eb5a3
        {
            public MetaClass()
            {
                FInstanceTypeHandle = typeof(TUpdateLibForm).TypeHandle;
                FClassParent = TForm.__n5b1e0a34e8ae09a62a0eb5a3.__nb235c1e93c71e7796b98d39c;
            }
            static MetaClass()
            {
           // Runs once on first use of the type and stores the resulting instance in v.
           v = new TUpdateLibForm.MetaClass();
            }
            public override object __n44d8890f883820620ec58307(Component AOwner)
            {
                return new TUpdateLibForm(AOwner);
            }
            public override object __n031d950c2947446590b0e203(Component AOwner, [DefaultParameterValue(0)] Int32 Dummy, [In] [DefaultParameterValue((TCustomForm.__n0be0df517a220723ab663310)0)] TCustomForm.__n0be0df517a220723ab663310 state)
            {
                return new TUpdateLibForm(AOwner, Dummy, state);
            }
        }
    }
}
