/*
 * Holds the unit class and the class-definition objects for TGlyphCache, TGlyphList (a TImageList
 * descendant) and TButtonGlyph. The unit's static constructor initializes the VCL units it depends
 * on, then runs its empty hook. Each nested ClassDef type keeps one static ClassDefInstance, which
 * is created in its static constructor before the described class's own static constructor is
 * forced. Each also records the described type's handle, plus a parent link for TGlyphList. The
 * __n44d8890f883820620ec58307 members, and for TGlyphList also __nac2c6e581de7d46666fbfc87, build
 * new instances, so code holding only a definition object can still create the class.
 */
namespace BtnGlyphBasics.Units
{
 using Borland.Delphi;
 using Borland.Vcl;
 using Borland.Vcl.Units;
 
 public sealed class BtnGlyphBasics
 {
      /// <summary>
      /// Starts as null, and the static constructor does not assign it. Code reading it must cope
      /// with null until something stores a TGlyphCache here.
      /// </summary>
      internal static TGlyphCache GlyphCache = null;
      
      /// <summary>
      /// Order matters here. Each dependency's static initialization is forced first, so by the
      /// time BtnGlyphBasics_StaticCtor runs, Windows, Controls, Graphics, Buttons, UxTheme,
      /// Themes, ImgList and the rest are already set up.
      /// </summary>
      static BtnGlyphBasics()
      {
          System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(BtnGlyphBasics).TypeHandle);
              System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
          System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
          System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Buttons).TypeHandle);
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Types).TypeHandle);
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ActnList).TypeHandle);
                  System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.UxTheme).TypeHandle);
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.DwmApi).TypeHandle);
              System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
                  System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.CommCtrl).TypeHandle);
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Themes).TypeHandle);
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ImgList).TypeHandle);
      
          BtnGlyphBasics_StaticCtor();
      }
      
      /// <summary>
      /// Holds one private field each of TGlyphList, TGlyphCache and TButtonGlyph, and has no
      /// methods.
      /// </summary>
      private sealed class UnitTypes
      {
          private TGlyphList TGlyphList;
          private TGlyphCache TGlyphCache;
          private TButtonGlyph TButtonGlyph;
      }
      public static void BtnGlyphBasics_StaticCtor()
      {
      }
 }
}

namespace BtnGlyphBasics
{
 using Borland.Delphi;
 using Borland.Vcl;
 
 [Borland.Delphi.TUnitNameAttribute("BtnGlyphBasics")]
 public partial class TGlyphCache : System.IDisposable
 {
      [System.CLSCompliant(false)]
      [System.Runtime.InteropServices.ComVisible(false)]
      public partial class TGlyphCache_ClassDef : __na21253d601aa31a4612b438b
      {
        
        /// <summary>
        /// ClassDefInstance is assigned before TGlyphCache's static constructor is forced, so that
        /// constructor can already see the definition object.
        /// </summary>
        static TGlyphCache_ClassDef()
        {
            ClassDefInstance = new TGlyphCache_ClassDef();
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TGlyphCache).TypeHandle);
        }
        
        /// <summary>
        /// Records only the TGlyphCache type handle. Unlike the TGlyphList definition, it sets no
        /// FClassParent.
        /// </summary>
        public TGlyphCache_ClassDef()
        {
            FInstanceTypeHandle = typeof(TGlyphCache).TypeHandle;
        }
              
        /// <summary>
        /// Creates a TGlyphCache through its parameterless constructor. Because the method is
        /// virtual, a derived definition can return a derived class instead.
        /// </summary>
        public virtual object __n44d8890f883820620ec58307()
        {
            return new TGlyphCache();
        }
      }
 }
 
 [Borland.Delphi.TUnitNameAttribute("BtnGlyphBasics")]
 public partial class TGlyphList : Borland.Vcl.TImageList
 {
      [System.Runtime.InteropServices.ComVisible(false)]
      [System.CLSCompliant(false)]
      public partial class TGlyphList_ClassDef : __n6a3de0c6b26c381257b02469
      {
        
        static TGlyphList_ClassDef()
        {
            // Same order as the other definitions: the singleton exists before TGlyphList's static
            // constructor is forced.
            ClassDefInstance = new TGlyphList_ClassDef();
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TGlyphList).TypeHandle);
        }
        
        public TGlyphList_ClassDef()
        {
            FInstanceTypeHandle = typeof(TGlyphList).TypeHandle;
            // Copies the value held by __nb235c1e93c71e7796b98d39c on the base definition type
            // into FClassParent.
            FClassParent = __n6a3de0c6b26c381257b02469.__nb235c1e93c71e7796b98d39c;
        }
              
        /// <summary>
        /// Builds a TGlyphList from a width, a height and a horizontal sizing mode. If a caller
        /// omits AHorzSizing, it defaults to default(THorzSizing), which is the enum's zero value.
        /// </summary>
        public virtual object __nac2c6e581de7d46666fbfc87(int AWidth, int AHeight, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.DefaultParameterValue(default(THorzSizing))] THorzSizing AHorzSizing)
        {
            return new TGlyphList(AWidth, AHeight, AHorzSizing);
        }
        
        /// <summary>
        /// Overrides the owner-based creator of the base definition, so creating through this
        /// object with an owner yields a TGlyphList rather than a plain TImageList.
        /// </summary>
        public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
        {
            return new TGlyphList(AOwner);
        }
      }
 }
 
 [Borland.Delphi.TUnitNameAttribute("BtnGlyphBasics")]
 public partial class TButtonGlyph : System.IDisposable
 {
      [System.CLSCompliant(false)]
      [System.Runtime.InteropServices.ComVisible(false)]
      public partial class TButtonGlyph_ClassDef : __na21253d601aa31a4612b438b
      {
        
        static TButtonGlyph_ClassDef()
        {
            // The singleton is set before TButtonGlyph's own static constructor is forced.
            ClassDefInstance = new TButtonGlyph_ClassDef();
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TButtonGlyph).TypeHandle);
        }
        
        public TButtonGlyph_ClassDef()
        {
            FInstanceTypeHandle = typeof(TButtonGlyph).TypeHandle;
        }
              
        /// <summary>
        /// Returns a new TButtonGlyph built by its parameterless constructor.
        /// </summary>
        public virtual object __n44d8890f883820620ec58307()
        {
            return new TButtonGlyph();
        }
      }
 }
}
