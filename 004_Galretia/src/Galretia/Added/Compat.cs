// Members 004 calls under other names or from a newer framework: double.IsFinite (absent from .NET
// Framework 4.8) and the points of 007's mesh triangles (Point1..3 for A..C); and the GalreTia units that
// the files name only to run their class constructors.
using GalreTia.Math.Geometry;
using GalreTia.Math.LinAlg;

namespace Galretia
{
	public static class FrameworkCompat
	{
		extension(double)
		{
			/// <summary>Whether the value is neither infinite nor NaN.</summary>
			public static bool IsFinite(double d) { return !double.IsNaN(d) && !double.IsInfinity(d); }
		}

		extension(Triangle2D t)
		{
			public Vector2 Point1 { get { return t.A; } }
			public Vector2 Point2 { get { return t.B; } }
			public Vector2 Point3 { get { return t.C; } }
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
