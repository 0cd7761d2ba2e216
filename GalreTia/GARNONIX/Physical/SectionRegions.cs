using System;
using System.Collections.Generic;
using GalreTia.GARNONIX.General;

namespace GalreTia.GARNONIX.Physical
{
	// The material references of the section definitions, as 004's section tools read and replace them:
	// a parametric section's material, the material overrides of a placed part, and the regions of a
	// custom section (surfaces, points and lines), each of one material.

	public partial class ParametricSection
	{
		public Guid MaterialID;
	}

	public partial class CustomSection
	{
		public List<SurfaceRegion> Surfaces = new List<SurfaceRegion>();
		public List<PointRegion> Points = new List<PointRegion>();
		public List<LineRegion> Lines = new List<LineRegion>();
	}

	public partial class CustomSectionPart
	{
		/// <summary>Materials of the placed section replaced in this part: BaseID by ReplacedWith.</summary>
		public List<GuidMapItem> MaterialOverrides = new List<GuidMapItem>();
	}

	/// <summary>A surface of a custom section, of one material.</summary>
	[Serializable]
	public class SurfaceRegion
	{
		public Guid MaterialID;
	}

	/// <summary>A point (e.g. a bar) of a custom section, of one material.</summary>
	[Serializable]
	public class PointRegion
	{
		public Guid MaterialID;
	}

	/// <summary>A line (e.g. a sheet) of a custom section, of one material.</summary>
	[Serializable]
	public class LineRegion
	{
		public Guid MaterialID;
	}
}
