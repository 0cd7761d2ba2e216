using System;
using System.Collections.Generic;

namespace GalreTia.GARNONIX.Physical
{
	/// <summary>The kind of a material.</summary>
	public enum MaterialType
	{
		mtNone = 0,
		mtConcrete = 1,
		mtSteel = 2,
		mtStainlessSteel = 3,
		mtTimber = 4,
		mtAluminium = 5,
		mtComposite = 6,
		mtGlass = 7,
		mtMasonry = 8,
		mtRebar = 9,
	}

	/// <summary>A material of the central database; its mechanical values are its MaterialProperties.</summary>
	[Serializable]
	public class Material : DatabaseObject<Material>
	{
		public MaterialType MaterialType;
	}

	/// <summary>A section that varies along a member.</summary>
	[Serializable]
	public class VariableSection : DatabaseObject<VariableSection> { }

	/// <summary>A plate section.</summary>
	[Serializable]
	public class PlateSection : DatabaseObject<PlateSection> { }

	public partial class ParametricSection : DatabaseObject<ParametricSection> { }

	public partial class CustomSection : DatabaseObject<CustomSection> { }
}

namespace GalreTia.GARNONIX.Physical.Connections
{
	/// <summary>An anchor bolt of the central database.</summary>
	[Serializable]
	public class AnchorBolt : DatabaseObject<AnchorBolt> { }

	[Serializable]
	public class Bolt : DatabaseObject<Bolt> { }

	[Serializable]
	public class Nut : DatabaseObject<Nut> { }

	[Serializable]
	public class Washer : DatabaseObject<Washer> { }
}

namespace GalreTia.GARNONIX.Visualisation
{
	/// <summary>A colour (alpha, red, green, blue).</summary>
	[Serializable]
	public class Color : ICloneable, IEquatable<Color>
	{
		public byte A = 255, R, G, B;

		public object Clone() { return MemberwiseClone(); }
		public bool Equals(Color other) { return other != null && A == other.A && R == other.R && G == other.G && B == other.B; }
		public override bool Equals(object other) { return Equals(other as Color); }
		public override int GetHashCode() { return (A << 24) | (R << 16) | (G << 8) | B; }
	}
}
