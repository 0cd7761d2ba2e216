namespace GalreTia.MVVM.GARNONIX.Analysis
{
    // View-models of the analysis data (part 008) that the item wrappers carry.

    public class MaterialProperties : NotifyObject<global::GalreTia.GARNONIX.Analysis.MaterialProperties> { }

    public class SectionProperties : NotifyObject<global::GalreTia.GARNONIX.Analysis.SectionProperties> { }
}
