// 005's missing pieces around its units: the CreateNew mode under the name the library form gives it, the
// class reference of the library form, the namespace GalretiaDeclarations that the form names, and the
// unit class NormInformation that the advanced-parameter units name to run its class constructor.
global using TCreateMode = Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310;

namespace MaterialLibraryInterface
{
	public partial class TMaterialLibraryForm
	{
		/// <summary>The class reference that MetaClass's class constructor makes.</summary>
		internal static MetaClass x;
	}
}

namespace GalretiaDeclarations
{
}

namespace Galretia.Units
{
	public sealed class NormInformation { }
}
