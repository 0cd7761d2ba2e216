using System;
using System.Collections.Generic;

namespace GalreTia.GARNONIX.Physical
{
	/// <summary>The kind of a parametric section, which fixes the names of its measurements.</summary>
	public enum ParametricSectionType
	{
		SymmetricI_Shape = 0,
		AsymmetricI_Shape = 1,
		IProfile = 2,
		ISymmetricalProfile = 3,
		IBeamCustomSection = 4,
		LProfile = 5,
		ARectangularProfile = 6,
		TProfile = 7,
		TeeSection = 8,
		CProfile = 9,
		Channel = 10,
		ZProfile = 11,
	}

	/// <summary>One named dimension of a parametric section (e.g. "B", "H", "tw").</summary>
	[Serializable]
	public partial class Measurement
	{
		public string Name;
		public double Value;
	}

	/// <summary>A section of a standard kind given by its measurements.</summary>
	[Serializable]
	public partial class ParametricSection
	{
		public ParametricSectionType SectionType;
		public List<Measurement> Measurements = new List<Measurement>();
	}

	/// <summary>A section made of other sections placed in its plane, each of its own material.</summary>
	[Serializable]
	public partial class CustomSection
	{
		public List<CustomSectionPart> Sections = new List<CustomSectionPart>();
	}

	/// <summary>
	/// A placed sub-section of a CustomSection: the parametric or custom section SectionID, turned
	/// by Angle (radians) about its own geometric centre and then moved there to (X, Y). A solid
	/// parametric part is of MaterialID; a custom part keeps its own parts' materials. An opening
	/// removes its area from the solid that contains it.
	/// </summary>
	[Serializable]
	public partial class CustomSectionPart
	{
		public Guid SectionID;
		public Guid MaterialID;
		public bool IsOpening;
		public double X;
		public double Y;
		public double Angle;
	}
}
