/*
 * Provides the metaclass for TAdvancedConcreteParametersForm, so the form type can be described
 * and instantiated through an object rather than by naming the class. The instance constructor
 * records the form's type handle and takes a static member of the TForm metaclass as its parent.
 * The two overrides each build a new form for the given owner, and the second also passes Dummy
 * and state through unchanged.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;

namespace AdvancedConcreteParameters
{
    [TUnitName("AdvancedConcreteParameters")]
    public partial class TAdvancedConcreteParametersForm : TForm
    {
        [CLSCompliant(false)]
        [ComVisible(false)]
        public class MetaClass : TForm.__n5b1e0a34e8ae09a62a0eb5a3
        {
            public MetaClass()
            {
                FInstanceTypeHandle = typeof(TAdvancedConcreteParametersForm).TypeHandle;
                FClassParent = TForm.__n5b1e0a34e8ae09a62a0eb5a3.__nb235c1e93c71e7796b98d39c;
            }
            static MetaClass()
            {
           w = new TAdvancedConcreteParametersForm.MetaClass();
            }
            public override object __n44d8890f883820620ec58307(Component AOwner)
            {
                return new TAdvancedConcreteParametersForm(AOwner);
            }
            public override object __n031d950c2947446590b0e203(Component AOwner, [DefaultParameterValue(0)] Int32 Dummy, [In] [DefaultParameterValue((TCustomForm.__n0be0df517a220723ab663310)0)] TCustomForm.__n0be0df517a220723ab663310 state)
            {
                return new TAdvancedConcreteParametersForm(AOwner, Dummy, state);
            }
        }
    }
}
