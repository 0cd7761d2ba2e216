using System;
using System.Collections.Generic;
using GalreTia.Math.Geometry;
using GalreTia.Math.LinAlg;
using GalreTia.GARNONIX.General;
using GalreTia.GARNONIX.Physical;
using GalroRel.Sections;

namespace GalreTia.GARNONIX.Tools
{
	/// <summary>
	/// The outline part of Sections: the polygons of each parametric kind, drawn by the section
	/// shapes of GalroRel.Sections, and the assembly of custom sections from placed parts. The
	/// geometric centre is the centre of the solid parts' bounding box; the gravity centre is the
	/// area centroid (every solid of density 1).
	/// </summary>
	public static partial class Sections
	{
		static Sections()
		{
			_PI = System.Math.PI;
			_TOL = global::GalreTia.Math.LinAlg.Consts.Tolerances.Length;
			_RADIUSPARAMETERS = new List<string> { _R_FILLET_RADIUS, _R1_FILLET_RADIUS, _R2_FILLET_RADIUS, _RT_TOP_FILLET_RADIUS,
				_RB_BOTTOM_FILLET_RADIUS, _RF_RADIUS_AT_FLANGE_END, _RW_RADIUS_AT_WEB_END, _OR_OUTER_RADIUS, _IR_INNER_RADIUS };
			_ANGLEPARAMETERS = new List<string> { _S_ANGLE, _S_FIRST_LIP_ANGLE, _S_SECOND_LIP_ANGLE, _SW_WEB_SLOPE_ANGLE, _SF_FLANGE_SLOPE_ANGLE,
				_SFT_TOP_FLANGE_SLOPE_ANGLE, _SFB_BOTTOM_FLANGE_SLOPE_ANGLE, _SFW_WEB_SLOPE_ANGLE, _SCT_TOP_LIP_SLOPE_ANGLE, _SCB_BOTTOM_LIP_SLOPE_ANGLE };
		}

		#region Shapes of the parametric kinds

		/// <summary>
		/// The GalroRel shape that draws a kind, and the measurement names in the order of that
		/// shape's Dimensions.
		/// </summary>
		private static bool TryGetShape(ParametricSectionType type, out SectionType shape, out string[] names)
		{
			switch (type)
			{
				case ParametricSectionType.SymmetricI_Shape:
				case ParametricSectionType.ISymmetricalProfile:
				case ParametricSectionType.IProfile:
					shape = SectionType.I;
					names = new[] { _B_WIDTH, _H_HEIGHT, _TW_WEB_THICKNESS, _TF_FLANGE_THICKNESS, _R_FILLET_RADIUS };
					return true;
				case ParametricSectionType.AsymmetricI_Shape:
				case ParametricSectionType.IBeamCustomSection:
					shape = SectionType.AsymmetricI;
					names = new[] { _H_HEIGHT, _BT_TOP_WIDTH, _BB_BOTTOM_WIDTH, _TFB_BOTTOM_FLANGE_THICKNESS, _TFT_TOP_FLANGE_THICKNESS,
						_TW_WEB_THICKNESS, _RB_BOTTOM_FILLET_RADIUS, _RT_TOP_FILLET_RADIUS };
					return true;
				case ParametricSectionType.LProfile:
					shape = SectionType.L;
					names = new[] { _B_WIDTH, _H_HEIGHT, _T_THICKNESS, _R1_FILLET_RADIUS, _R2_FILLET_RADIUS };
					return true;
				case ParametricSectionType.ARectangularProfile:
					shape = SectionType.Rectangle;
					names = new[] { _B_WIDTH, _H_HEIGHT };
					return true;
				case ParametricSectionType.TProfile:
				case ParametricSectionType.TeeSection:
					shape = SectionType.T;
					names = new[] { _TW_WEB_THICKNESS, _H_HEIGHT, _B_WIDTH, _TF_FLANGE_THICKNESS };
					return true;
				case ParametricSectionType.CProfile:
				case ParametricSectionType.Channel:
					shape = SectionType.C;
					names = new[] { _B_WIDTH, _H_HEIGHT, _TW_WEB_THICKNESS, _TF_FLANGE_THICKNESS, _R_FILLET_RADIUS };
					return true;
				case ParametricSectionType.ZProfile:
					// Bt and Bb are the outstands of the top (left) and bottom (right) flanges.
					shape = SectionType.Z;
					names = new[] { _TW_WEB_THICKNESS, _H_HEIGHT, _BT_TOP_WIDTH, _TFT_TOP_FLANGE_THICKNESS, _BB_BOTTOM_WIDTH, _TFB_BOTTOM_FLANGE_THICKNESS };
					return true;
			}
			shape = default(SectionType);
			names = null;
			return false;
		}

		/// <summary>
		/// The required parameters of a kind: every shape dimension but the fillet radii, which
		/// count as 0 when absent. Lengths must be greater than zero.
		/// </summary>
		private static List<KeyValuePair<string, List<ValidationCriteria>>> GetParameterList(ParametricSectionType type)
		{
			var list = new List<KeyValuePair<string, List<ValidationCriteria>>>();
			SectionType shape;
			string[] names;
			if (TryGetShape(type, out shape, out names))
				foreach (string name in names)
					if (!_RADIUSPARAMETERS.Contains(name))
						list.Add(new KeyValuePair<string, List<ValidationCriteria>>(name, new List<ValidationCriteria> { ValidationCriteria.GREATER_THAN_ZERO }));
			return list;
		}

		/// <summary>
		/// The GalroRel shape of the section with its dimensions set (a fillet radius left out is 0),
		/// or null for a kind no shape draws or invalid parameters.
		/// </summary>
		internal static SectionGeometry GetShape(ParametricSection section)
		{
			SectionType shape;
			string[] names;
			if (section == null || section.Measurements == null || !TryGetShape(section.SectionType, out shape, out names)) return null;
			if (!CheckIfParametersAreDefinedAndPositive(section.Measurements, section.SectionType)) return null;

			SectionGeometry geometry = SectionGeometry.GetInstanceOfType(shape);
			for (int i = 0; i < names.Length; i++)
			{
				double? value = GetMeasurement(section.Measurements, names[i]);
				if (value.HasValue && value.Value < 0.0) return null;
				geometry.Dimensions[i] = value ?? ZeroSize;
			}
			return geometry;
		}

		/// <summary>The polygon of a shape's outline, without the repeated points of zero-radius fillets.</summary>
		private static Polygon2D ToPolygon(IEnumerable<Vector2> points)
		{
			var polygon = new Polygon2D();
			Vector2 first = null, last = null;
			foreach (Vector2 p in points)
			{
				if (last != null && (p - last).Length <= _TOL) continue;
				polygon.AddVertex(new Vector2(p.X, p.Y));
				if (first == null) first = p;
				last = p;
			}
			if (polygon.VerticesCount > 1 && (last - first).Length <= _TOL) polygon.RemoveAt(polygon.VerticesCount - 1);
			return polygon;
		}

		/// <summary>The polygon turned by angle (radians) about the origin, then moved by (dx, dy).</summary>
		private static Polygon2D Move(Polygon2D polygon, double angle, double dx, double dy)
		{
			double c = System.Math.Cos(angle), s = System.Math.Sin(angle);
			var moved = new Polygon2D();
			for (int i = 0; i < polygon.PointsCount; i++)
			{
				Vector2 p = polygon.GetPoint(i);
				moved.AddVertex(new Vector2(c * p.X - s * p.Y + dx, s * p.X + c * p.Y + dy));
			}
			return moved;
		}

		private static List<SectionPart> Move(List<SectionPart> parts, double angle, double dx, double dy)
		{
			return parts.ConvertAll(part => part.IsOpening
				? SectionPart.CreateOpeningPart(Move(part.Polygon, angle, dx, dy))
				: SectionPart.CreateOutlinePart(part.MaterialID, Move(part.Polygon, angle, dx, dy)));
		}

		/// <summary>The centre of the solid parts' bounding box, or null without solid parts.</summary>
		private static Vector2 GetGeometricCenter(List<SectionPart> parts)
		{
			Result result;
			BoundingBox<Vector2> box;
			TryGetSolidSectionPartsBoundingBox(parts, out result, out box);
			if (result != Result.SUCCESS) return null;
			return new Vector2(0.5 * (box.MinValues.X + box.MaxValues.X), 0.5 * (box.MinValues.Y + box.MaxValues.Y));
		}

		#endregion

		#region Section parts

		/// <summary>
		/// The solid and opening polygons of a parametric section (material Guid.Empty), moved so
		/// that the centre of their bounding box is at the origin. The shapes draw their fillets
		/// with a fixed number of segments, whatever the quality.
		/// </summary>
		internal static void TryGetSectionPartsAtGeometricCenter(ParametricSection section, out Result result,
			out List<SectionPart> sectionParts, SectionQuality quality)
		{
			sectionParts = null;
			if (section == null) { result = Result.NULL_SECTION; return; }
			SectionGeometry shape = GetShape(section);
			if (shape == null) { result = Result.INVALID_SECTIONPARAMETERS; return; }

			var parts = new List<SectionPart>();
			for (int i = 0; i < shape.NumberOfOutlines; i++)
			{
				Polygon2D polygon = ToPolygon(shape.OutlineVertices(i));
				parts.Add(shape.IsHole(i) ? SectionPart.CreateOpeningPart(polygon) : SectionPart.CreateOutlinePart(Guid.Empty, polygon));
			}
			Vector2 center = GetGeometricCenter(parts);
			if (center == null) { result = Result.NO_SOLID_PARTS; return; }
			sectionParts = Move(parts, 0.0, -center.X, -center.Y);
			result = Result.SUCCESS;
		}

		/// <summary>
		/// The parts of a custom section in its own plane: each placed section, found by its ID
		/// among the given parametric and custom sections, is taken about its geometric centre,
		/// turned by the part's Angle and moved to (X, Y). A parametric part's solids get the
		/// part's material; every polygon of an opening part is an opening.
		/// </summary>
		internal static void TryGetSectionParts(CustomSection section, List<ParametricSection> parametricSections,
			List<CustomSection> customSections, out Result result, out List<SectionPart> sectionParts, SectionQuality quality)
		{
			sectionParts = null;
			if (section == null || section.Sections == null) { result = Result.NULL_SECTION; return; }

			var parts = new List<SectionPart>();
			foreach (CustomSectionPart placed in section.Sections)
			{
				List<SectionPart> subParts;
				ParametricSection parametric = parametricSections?.Find(s => s != null && s.ID == placed.SectionID);
				CustomSection custom = parametric != null ? null : customSections?.Find(s => s != null && s.ID == placed.SectionID && s != section);
				if (parametric != null)
				{
					TryGetSectionPartsAtGeometricCenter(parametric, out result, out subParts, quality);
					if (result != Result.SUCCESS) return;
					subParts = subParts.ConvertAll(p => p.IsOpening ? p : SectionPart.CreateOutlinePart(placed.MaterialID, p.Polygon));
				}
				else if (custom != null)
				{
					TryGetSectionParts(custom, parametricSections, customSections, out result, out subParts, quality);
					if (result != Result.SUCCESS) return;
					Vector2 center = GetGeometricCenter(subParts);
					if (center != null) subParts = Move(subParts, 0.0, -center.X, -center.Y);
				}
				else
				{
					result = Result.SECTIONPART_NOT_FOUND;
					return;
				}
				if (placed.IsOpening)
				{
					subParts = subParts.FindAll(p => !p.IsOpening).ConvertAll(p => SectionPart.CreateOpeningPart(p.Polygon));
				}
				parts.AddRange(Move(subParts, placed.Angle, placed.X, placed.Y));
			}
			sectionParts = parts;
			result = Result.SUCCESS;
		}

		#endregion

		#region Outlines and openings

		private static void Split(List<SectionPart> parts, out List<KeyValuePair<Guid, Polygon2D>> outlines, out List<Polygon2D> openings, List<Guid> materialFilter)
		{
			outlines = new List<KeyValuePair<Guid, Polygon2D>>();
			openings = new List<Polygon2D>();
			foreach (SectionPart part in parts)
			{
				if (part.IsOpening) openings.Add(part.Polygon);
				else if (materialFilter == null || materialFilter.Count == 0 || materialFilter.Contains(part.MaterialID))
					outlines.Add(new KeyValuePair<Guid, Polygon2D>(part.MaterialID, part.Polygon));
			}
		}

		/// <summary>The parts moved so that the area centroid is at the origin; displacement is the move.</summary>
		private static List<SectionPart> AtGravityCenter(List<SectionPart> parts, ref Result result, out GalreTia.GARNONIX.Math.Vector2 displacement)
		{
			GalreTia.GARNONIX.Math.Vector2 g;
			displacement = null;
			if (result != Result.SUCCESS) return null;
			TryGetGravityCenter(parts, out result, out g);
			if (result != Result.SUCCESS) return null;
			displacement = new GalreTia.GARNONIX.Math.Vector2(-g.X, -g.Y);
			return Move(parts, 0.0, -g.X, -g.Y);
		}

		private static List<SectionPart> AtGeometricCenter(List<SectionPart> parts, ref Result result, out GalreTia.GARNONIX.Math.Vector2 displacement)
		{
			displacement = null;
			if (result != Result.SUCCESS) return null;
			Vector2 c = GetGeometricCenter(parts);
			if (c == null) { result = Result.NO_SOLID_PARTS; return null; }
			displacement = new GalreTia.GARNONIX.Math.Vector2(-c.X, -c.Y);
			return Move(parts, 0.0, -c.X, -c.Y);
		}

		/// <summary>
		/// The outlines and openings of a parametric section with its gravity centre at the
		/// origin; displacement is how far the section was moved from its geometric centre.
		/// </summary>
		public static void TryGetOutlinesAndOpeningsAtGravityCenterDisplacement(ParametricSection section,
			out GalreTia.GARNONIX.Math.Vector2 displacement, out Result result,
			out List<Polygon2D> outlines, out List<Polygon2D> openings, SectionQuality quality)
		{
			List<SectionPart> parts;
			List<KeyValuePair<Guid, Polygon2D>> keyed;
			outlines = openings = null;
			TryGetSectionPartsAtGeometricCenter(section, out result, out parts, quality);
			parts = AtGravityCenter(parts, ref result, out displacement);
			if (result != Result.SUCCESS) return;
			Split(parts, out keyed, out openings, null);
			outlines = keyed.ConvertAll(k => k.Value);
		}

		public static void TryGetOutlinesAndOpeningsAtGravityCenter(ParametricSection section, out Result result,
			out List<Polygon2D> outlines, out List<Polygon2D> openings, SectionQuality quality)
		{
			GalreTia.GARNONIX.Math.Vector2 displacement;
			TryGetOutlinesAndOpeningsAtGravityCenterDisplacement(section, out displacement, out result, out outlines, out openings, quality);
		}

		/// <summary>
		/// The outlines (keyed by material) and openings of a custom section with its gravity
		/// centre at the origin; displacement is the move from the section's own origin.
		/// </summary>
		public static void TryGetOutlinesAndOpeningsAtGravityCenterDisplacement(CustomSection section,
			List<ParametricSection> parametricSections, List<CustomSection> customSections,
			out GalreTia.GARNONIX.Math.Vector2 displacement, out Result result,
			out List<KeyValuePair<Guid, Polygon2D>> outlines, out List<Polygon2D> openings, SectionQuality quality)
		{
			List<SectionPart> parts;
			outlines = null;
			openings = null;
			TryGetSectionParts(section, parametricSections, customSections, out result, out parts, quality);
			parts = AtGravityCenter(parts, ref result, out displacement);
			if (result == Result.SUCCESS) Split(parts, out outlines, out openings, null);
		}

		public static void TryGetOutlinesAndOpeningsAtGravityCenter(CustomSection section,
			List<ParametricSection> parametricSections, List<CustomSection> customSections, out Result result,
			out List<KeyValuePair<Guid, Polygon2D>> outlines, out List<Polygon2D> openings, SectionQuality quality)
		{
			GalreTia.GARNONIX.Math.Vector2 displacement;
			TryGetOutlinesAndOpeningsAtGravityCenterDisplacement(section, parametricSections, customSections,
				out displacement, out result, out outlines, out openings, quality);
		}

		/// <summary>
		/// As at the gravity centre, but with the centre of the bounding box at the origin; only
		/// the outlines of the materials in the filter are given (all for a null or empty filter).
		/// </summary>
		public static void TryGetOutlinesAndOpeningsAtGeometricCenterDisplacement(CustomSection section,
			List<ParametricSection> parametricSections, List<CustomSection> customSections,
			out GalreTia.GARNONIX.Math.Vector2 displacement, out Result result,
			out List<KeyValuePair<Guid, Polygon2D>> outlines, out List<Polygon2D> openings,
			List<Guid> materialFilter, SectionQuality quality)
		{
			List<SectionPart> parts;
			outlines = null;
			openings = null;
			TryGetSectionParts(section, parametricSections, customSections, out result, out parts, quality);
			parts = AtGeometricCenter(parts, ref result, out displacement);
			if (result == Result.SUCCESS) Split(parts, out outlines, out openings, materialFilter);
		}

		public static void TryGetOutlinesAndOpeningsAtGeometricCenter(CustomSection section,
			List<ParametricSection> parametricSections, List<CustomSection> customSections, out Result result,
			out List<KeyValuePair<Guid, Polygon2D>> outlines, out List<Polygon2D> openings,
			List<Guid> materialFilter, SectionQuality quality)
		{
			GalreTia.GARNONIX.Math.Vector2 displacement;
			TryGetOutlinesAndOpeningsAtGeometricCenterDisplacement(section, parametricSections, customSections,
				out displacement, out result, out outlines, out openings, materialFilter, quality);
		}

		#endregion
	}
}
