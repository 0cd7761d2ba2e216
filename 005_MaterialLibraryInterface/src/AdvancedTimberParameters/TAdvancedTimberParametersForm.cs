/*
 * Gives TAdvancedTimberParametersForm a metaclass object that carries the form's type handle and a
 * parent link to a static member of the TForm metaclass. Both factory overrides create the form
 * for a supplied owner component, the second also forwarding Dummy and state to the three-argument
 * form constructor.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;

namespace AdvancedTimberParameters
{
    [TUnitName("AdvancedTimberParameters")]
    public partial class TAdvancedTimberParametersForm : TForm
    {
        [CLSCompliant(false)]
        [ComVisible(false)]
        public class MetaClass : TForm.__n5b1e0a34e8ae09a62a0eb5a3
        {
            public MetaClass()
            {
                FInstanceTypeHandle = typeof(TAdvancedTimberParametersForm).TypeHandle;
                FClassParent = TForm.__n5b1e0a34e8ae09a62a0eb5a3.__nb235c1e93c71e7796b98d39c;
            }
            static MetaClass()
            {
           // Runs once, the first time the metaclass type is used, and stores the new instance in
           // t.
           t = new TAdvancedTimberParametersForm.MetaClass();
            }
            public override object __n44d8890f883820620ec58307(Component AOwner)
            {
                return new TAdvancedTimberParametersForm(AOwner);
            }
            public override object __n031d950c2947446590b0e203(Component AOwner, [DefaultParameterValue(0)] Int32 Dummy, [In] [DefaultParameterValue((TCustomForm.__n0be0df517a220723ab663310)0)] TCustomForm.__n0be0df517a220723ab663310 state)
            {
                return new TAdvancedTimberParametersForm(AOwner, Dummy, state);
            }
        }
    }
}
