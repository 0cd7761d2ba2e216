/*
 * Lets TMetaFileCanvasModified be created through the class-reference object of its parent canvas.
 * The nested class c derives from the parent's class type and records the parent's class object
 * and this canvas's type handle. Its two methods build the canvas either from a metafile, a
 * reference device and an int, or from a metafile, a reference device, two strings and a mode.
 */
namespace PrintPreviewForm
{
    using System;
    using Borland.Delphi;
    using Borland.Vcl;

    [Borland.Delphi.TUnitNameAttribute("PrintPreviewForm")]
    public partial class TMetaFileCanvasModified : Borland.Vcl.TMetafileCanvas
    {
        [System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
        public class c : Borland.Vcl.TMetafileCanvas.__nf8e25ed52e9c53b7556c0bda
        {
            public c() // constructor
            {
                // store handle to the parent class
                FClassParent = Borland.Vcl.TMetafileCanvas.__nf8e25ed52e9c53b7556c0bda.__nb235c1e93c71e7796b98d39c;

                // Uses this canvas's type handle, so the instance describes
                // TMetaFileCanvasModified while FClassParent points at the parent's class object.
                FInstanceTypeHandle = typeof(TMetaFileCanvasModified).TypeHandle;
            }

            // Runtime calls this constructor to initialize static fields of this class
            static c() // static constructor
            {
                // j is assigned first, so it already holds an instance when the next line forces
                // the outer class's static constructor to run.
                j = new c();
            
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMetaFileCanvasModified).TypeHandle);
            }

            public virtual object __n44d8890f883820620ec58307(Borland.Vcl.TMetafile AMetafile, [Borland.Vcl.THandle] System.IntPtr ReferenceDevice, int hResolutie)
            {
                // Passes all three arguments unchanged to the matching constructor and returns the
                // new canvas typed as object.
                return new TMetaFileCanvasModified(AMetafile, ReferenceDevice, hResolutie);
            }

            public virtual object __n55df70c3abead7746d2c2cff(Borland.Vcl.TMetafile AMetafile, [Borland.Vcl.THandle] System.IntPtr ReferenceDevice, [System.Runtime.InteropServices.In] string CreatedBy, [System.Runtime.InteropServices.In] string Description, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.DefaultParameterValue(default(Borland.Vcl.TMetafileCanvas.__n9598f66a9c9815cfb7198fd8))] Borland.Vcl.TMetafileCanvas.__n9598f66a9c9815cfb7198fd8 Mode)
            {
                // When the caller omits Mode, DefaultParameterValue supplies the default value of
                // its type.
                return new TMetaFileCanvasModified(AMetafile, ReferenceDevice, CreatedBy, Description, Mode);
            }
        } // end of c class

    } // end of TMetaFileCanvasModified class
} // end of namespace
