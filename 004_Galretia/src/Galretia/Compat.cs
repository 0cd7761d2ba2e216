// Members 004 calls from a newer framework: double.IsFinite (absent from .NET Framework 4.8); and the
// GalreTia units that the files name only to run their class constructors.

namespace Galretia
{
	public static class FrameworkCompat
	{
		extension(double)
		{
			/// <summary>Whether the value is neither infinite nor NaN.</summary>
			public static bool IsFinite(double d) { return !double.IsNaN(d) && !double.IsInfinity(d); }
		}
	}
}

namespace GalreTia.Units
{
	public sealed class NativeXml { }
	public sealed class BasicUnits { }
	public sealed class CustomSection { }
	public sealed class KnownGUIDS { }
	public sealed class VariableSection { }
	public sealed class ParametricSection { }
}
