// 004's missing section objects (TSection and its parametric, custom and variable kinds: outlines,
// openings, mesh and bounds cached per quality, property values per standard and material), the
// section-type and section-property catalogues, and the types the Section unit names only.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using GalreTia.GARNONIX;
using GalreTia.GARNONIX.Analysis;
using GalreTia.GARNONIX.General;
using GalreTia.GARNONIX.Physical;
using GalreTia.GARNONIX.SectionTools;
using GalreTia.Math.Geometry;
using GalreTia.Math.LinAlg;
using Galretia;
using GalreTia;
using SectionQuality = GalreTia.GARNONIX.Tools.Sections.SectionQuality;

namespace Galretia
{
	/// <summary>A section of the library: its geometry (cached per quality) and its properties per standard.</summary>
	public abstract class TSection : TDatabaseItem
	{
		private readonly Dictionary<SectionQuality, List<Polygon<Vector2>>[]> FPolygons = new Dictionary<SectionQuality, List<Polygon<Vector2>>[]>();
		private readonly Dictionary<SectionQuality, List<TTriangle2D>> FMesh = new Dictionary<SectionQuality, List<TTriangle2D>>();

		/// <summary>The section's properties (area, inertia, ...) per standard; may be null.</summary>
		public SectionProperties Properties;

		public abstract ESectionType SectionType { get; }
		protected abstract DatabaseObjectInfo Info { get; }

		/// <summary>[0] outlines, [1] openings, at the geometric centre (structural: the structural outlines at the gravity centre).</summary>
		private List<Polygon<Vector2>>[] Polygons(SectionQuality quality, bool structural, bool geo)
		{
			if (structural)
			{
				List<Polygon<Vector2>> o = null, f = null;
				Galretia.TSectionTools.GetStructuralOutlines(this, ref o, ref f, quality, geo);
				return new[] { o, f };
			}
			if (!FPolygons.ContainsKey(quality))
			{
				List<Polygon<Vector2>> o = null, f = null;
				Galretia.TSectionTools.GetOutlines(this, ref o, ref f, quality, false, geo);
				FPolygons[quality] = new[] { o, f };
			}
			return FPolygons[quality];
		}

		/// <summary>The outline polygons (Polygon&lt;Vector2&gt;, in metres).</summary>
		public ArrayList GetOutlines(SectionQuality quality, bool structural, bool geo) { return new ArrayList(Polygons(quality, structural, geo)[0]); }
		public ArrayList GetOpenings(SectionQuality quality, bool structural, bool geo) { return new ArrayList(Polygons(quality, structural, geo)[1]); }

		/// <summary>The section's mesh at the quality, kept for later calls.</summary>
		public List<TTriangle2D> get_Mesh(SectionQuality quality)
		{
			if (!FMesh.ContainsKey(quality))
				FMesh[quality] = Galretia.TSectionTools.GetMesh(this, quality, false);
			return FMesh[quality];
		}

		public bool ValidGeometry(SectionQuality quality) { return GetOutlines(quality, false, true).Count > 0; }

		private IEnumerable<Vector2> Points(SectionQuality quality)
		{
			foreach (Polygon<Vector2> p in GetOutlines(quality, false, true))
				for (int i = 0; i < p.PointsCount; i++) yield return p.GetPoint(i);
		}

		/// <summary>The lower left corner of the outlines' bounding box.</summary>
		public doublexy get_BoundaryMin(SectionQuality quality) { return new doublexy(Points(quality).Min(p => p.X), Points(quality).Min(p => p.Y)); }

		/// <summary>The upper right corner of the outlines' bounding box.</summary>
		public doublexy this[SectionQuality quality] { get { return new doublexy(Points(quality).Max(p => p.X), Points(quality).Max(p => p.Y)); } }

		/// <summary>
		/// The property value (double, bool or string) for the standard and material: from the standard's
		/// group, then its parent's and the general group as allowed; a group with material overrides
		/// counts for the materials it puts in. Null when not found.
		/// </summary>
		public object GetValue(Standards standard, Guid materialID, string prop, bool useDefault, bool useParent)
		{
			if (Properties == null) return null;
			List<Standards> order = new List<Standards> { standard };
			if (useParent && NormInformation.GetParent(standard) != standard) order.Add(NormInformation.GetParent(standard));
			if (useDefault) order.Add(Standards.snGeneral);
			foreach (Standards s in order)
				foreach (SectionPropertyGroup g in Properties.PropertyGroups.Where(x => x.Standard == s))
				{
					if (g.MaterialOverrides.Count > 0 && !g.MaterialOverrides.Any(m => m.ReplacedWith == materialID)) continue;
					PropertyValue v = g.Values.FirstOrDefault(x => x.Key == prop);
					if (v != null) return v.Value;
					PropertyFlag f = g.Flags.FirstOrDefault(x => x.Key == prop);
					if (f != null) return f.Value;
					PropertyText t = g.Texts.FirstOrDefault(x => x.Key == prop);
					if (t != null) return t.Value;
				}
			return null;
		}

		// The bookkeeping of TDatabaseItem lives in the definition.
		protected internal override Guid GetID() { return Info.ID; }
		protected internal override void SetID([In] Guid value) { Info.ID = value; }
		protected internal override int GetVersion() { return Info.Object.Version; }
		protected internal override void SetVersion([In] int value) { Info.Object.Version = value; }
		protected internal override string GetDefaultItemName() { return Info.Object.Name.Default; }
		protected internal override void SetDefaultName([In] string Value) { Info.Object.Name.Default = Value; }
		protected internal override string GetItemName(string culture) { return TCommonGARNONIX.GetName(TCommonGARNONIX.fq.rv, culture, Info.Object.Name); }
		protected internal override void SetName(string culture, [In] string Value) { TCommonGARNONIX.SetName(TCommonGARNONIX.fq.rv, Value, culture, Info.Object.Name); }
		protected internal override bool GetIsReadOnly() { return Info.Object.ReadOnly; }
		protected internal override void SetIsReadOnly([In] bool Value) { Info.Object.ReadOnly = Value; }
		protected internal override bool GetIsVisible() { return Info.Object.Status == DatabaseStatus.dsAvailable; }
		protected internal override void SetIsVisible([In] bool Value) { Info.Object.Status = Value ? DatabaseStatus.dsAvailable : DatabaseStatus.dsReadyToDelete; }
		public override void ClearAliases() { Info.Object.Name.Aliases.Clear(); }
		public override bool EqualContent(object obj) { return obj is TSection s && s.GetType() == GetType() && Info.Content(s.Info); }

		/// <summary>The bookkeeping fields of a definition (any DatabaseObject with an ID field).</summary>
		protected sealed class DatabaseObjectInfo
		{
			public readonly dynamic Object;
			public DatabaseObjectInfo(object definition) { Object = definition; }
			public Guid ID
			{
				get { return (Guid)((object)Object).GetType().GetField("ID").GetValue((object)Object); }
				set { ((object)Object).GetType().GetField("ID").SetValue((object)Object, value); }
			}
			public bool Content(DatabaseObjectInfo other) { return Object.HasEqualContent((object)other.Object); }
		}
	}

}

namespace GalreTia
{
	/// <summary>A parametric section (a shape given by its measurements).</summary>
	public class TParametricSection : TSection
	{
		public ParametricSection Definition;
		public TParametricSection(ParametricSection definition) { Definition = definition; }
		protected override DatabaseObjectInfo Info { get { return new DatabaseObjectInfo(Definition); } }

		public override ESectionType SectionType
		{
			get
			{
				switch (Definition.SectionType)
				{
					case ParametricSectionType.SymmetricI_Shape:
					case ParametricSectionType.IProfile:
					case ParametricSectionType.ISymmetricalProfile:
					case ParametricSectionType.IBeamCustomSection: return ESectionType.SymmetricI;
					case ParametricSectionType.AsymmetricI_Shape: return ESectionType.AsymmetricI;
					case ParametricSectionType.LProfile: return ESectionType.L;
					case ParametricSectionType.ARectangularProfile: return ESectionType.SolidRectangular;
					case ParametricSectionType.TProfile:
					case ParametricSectionType.TeeSection: return ESectionType.T;
					case ParametricSectionType.CProfile: return ESectionType.C;
					case ParametricSectionType.Channel: return ESectionType.Channel;
					default: return ESectionType.NotSupported;
				}
			}
		}

		public override object Clone()
		{
			return new TParametricSection((ParametricSection)Definition.Clone()) { Properties = (SectionProperties)Properties?.Clone() };
		}
	}

	/// <summary>A section built of placed sections; its children are the sections its parts place.</summary>
	public class TCustomSection : TSection
	{
		public CustomSection Definition;
		private readonly List<TSection> FChildren;
		public TCustomSection(CustomSection definition, params TSection[] children) { Definition = definition; FChildren = new List<TSection>(children); }
		protected override DatabaseObjectInfo Info { get { return new DatabaseObjectInfo(Definition); } }
		public override ESectionType SectionType { get { return ESectionType.None; } }
		public int Count { get { return FChildren.Count; } }
		public TSection this[int index] { get { return FChildren[index]; } }

		public override object Clone()
		{
			return new TCustomSection((CustomSection)Definition.Clone(), FChildren.Select(c => (TSection)c.Clone()).ToArray()) { Properties = (SectionProperties)Properties?.Clone() };
		}
	}

	/// <summary>A section varying along a member from its begin section to its end section.</summary>
	public class TVariableSection : TSection
	{
		public VariableSection Definition;
		public TSection BeginSection, EndSection;
		public TVariableSection(VariableSection definition, TSection begin, TSection end) { Definition = definition; BeginSection = begin; EndSection = end; }
		protected override DatabaseObjectInfo Info { get { return new DatabaseObjectInfo(Definition); } }
		public override ESectionType SectionType { get { return BeginSection.SectionType; } }
		public override object Clone()
		{
			return new TVariableSection((VariableSection)Definition.Clone(), (TSection)BeginSection.Clone(), (TSection)EndSection.Clone());
		}
	}
}

namespace Galretia
{
	/// <summary>The section property keys and the kind of unit each is shown in.</summary>
	public class ESectionProperties
	{
		private static readonly string[] Lengths = { "B", "H", "b", "h", "tw", "tf", "t", "r", "r1", "r2", "D", "d", "c", "e", "R" };

		public static EUnitType GetUnitType(string prop) { return Lengths.Contains(prop) ? EUnitType.uSectionDimension : EUnitType.uNone; }
	}
}

namespace GalreTia.GARNONIX.Units
{
	// A type of the IO unit that the files name only.
	public class TUBSMIO { }
}

namespace GalreTia.GARNONIX.SectionTools
{
	/// <summary>The section shapes whose parameters the Section unit names.</summary>
	public enum ESectionType
	{
		None, NotSupported, SymmetricI, AsymmetricI, UnequalI, T, SlopedT, L, C, LippedC, DoubleLippedC, U, Channel, S, Sigma, LippedSigma,
		LippedZ, SolidZ, SolidRectangular, SolidCircular, SolidSymmetricQuadrilateral, RectangularHollow, RoundedRectangularHollow,
		CircularHollow, OctagonalHollow, TriangularHollow,
	}

	// Types of the Section unit that the files name only (in its UnitTypes list); nothing reads them.
	public class TTriangleElementaire { }
	public class TPolygoonInfo { }
	public enum ESheetingType { }
	public class TIntersectionData { }
	public enum ESectionCalculationOption { }
	public class TElasticYZStatus { }
	public class TPlasticYZStatus { }
	public class TElasticUVStatus { }
	public class TPlasticUVStatus { }
	public class TSectionCalculationStatus { }
	public enum EReinforcement { }
	public class TSectionGeometryOverview { }
	public class RSectionPaintResult { }
	public delegate void DSectionPainter();
	public class TPaintResult { }
	public class TSectionVisualiser { }
}
