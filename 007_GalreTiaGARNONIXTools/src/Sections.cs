/*
 * Static helpers for parametric cross-sections. They look up named measurements in a list, derive
 * I-section values such as the centroid shift of an unequal-flange I, and turn polylines into
 * closed polygons either by widening both sides or by offsetting to one side. They also build
 * filleted regular-polygon outlines and check measurements against the per-type rules from
 * GetParameterList. The methods share no mutable state: _PI feeds the fillet formulas, and _TOL
 * loosens the validation bounds.
 */
using GalreTia.Math.Geometry;
using GalreTia.Math.LinAlg;
using GalreTia.Math.LinAlg.Consts;
using GalreTia.GARNONIX.General;
using GalreTia.GARNONIX.Physical;
using GalreTia.GARNONIX.Tools;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GalreTia.GARNONIX.Tools
{
	/// <summary>
	/// Static class, contnaining different function related to parametric or action coded sections.
	/// </summary>
	public static partial class Sections
	{
		#region Static fields

		internal const double ZeroSize = 0.0;

		public const Quantity ANGLE_QTY = Quantity.Angle;
		public const Quantity LENGTH_QTY = Quantity.Length;
		public const Quantity SCALAR_QTY = Quantity.Scalar;

		/// <summary>
		/// Used as the circle constant in GetRoundingRadiusData, while the validation switch uses
		/// System.Math.PI directly.
		/// </summary>
		private static readonly double _PI;

		/// <summary>
		/// Slack used in validation: GREATER_THAN_ZERO needs a value strictly above it, and each
		/// angle bound is widened by it, while NOT_NEGATIVE ignores it.
		/// </summary>
		private static readonly double _TOL;

		/// <summary>
		/// Measurement names are matched exactly and case-sensitively (InvariantCulture in
		/// GetMeasurement, Ordinal in validation), so "B" and "b" are different parameters.
		/// </summary>
		private const string _B_WIDTH = "B";
		private const string _H_HEIGHT = "H";
		private const string _TF_FLANGE_THICKNESS = "tf";
		private const string _TW_WEB_THICKNESS = "tw";
		private const string _R_FILLET_RADIUS = "r";

		private const string _ATL_TOP_FLANGE_LEFT_BULGE_WIDTH = "atl";
		private const string _BTL_TOP_FLANGE_LEFT_BULGE_HEIGHT = "btl";
		private const string _ATR_TOP_FLANGE_RIGHT_BULGE_WIDTH = "atr";
		private const string _BTR_TOP_FLANGE_RIGHT_BULGE_HEIGHT = "btr";
		private const string _ABL_BOTTOM_FLANGE_LEFT_BULGE_WIDTH = "abl";
		private const string _BBL_BOTTOM_FLANGE_LEFT_BULGE_HEIGHT = "bbl";
		private const string _ABR_BOTTOM_FLANGE_RIGHT_BULGE_WIDTH = "abr";
		private const string _BBR_BOTTOM_FLANGE_RIGHT_BULGE_HEIGHT = "bbr";

		private const string _R1_FILLET_RADIUS = "r1";
		private const string _R2_FILLET_RADIUS = "r2";

		private static readonly List<string> _RADIUSPARAMETERS;

		private const string _T_THICKNESS = "t";

		private const string _T_TOP_WEB_THICKNESS = "twt";
		private const string _T_BOTTOM_WEB_THICKNESS = "twb";
		private const string _CTL_CANTILEVER_TOP_LEFT = "ctl";
		private const string _CTR_CANTILEVER_TOP_RIGHT = "ctr";

		private const string _BT_TOP_WIDTH = "Bt";
		private const string _BB_BOTTOM_WIDTH = "Bb";
		private const string _HT_TOP_HEIGHT = "Ht";
		private const string _HB_BOTTOM_HEIGHT = "Hb";
		private const string _TFB_BOTTOM_FLANGE_THICKNESS = "tfb";
		private const string _TFT_TOP_FLANGE_THICKNESS = "tft";

		private const string _OR_OUTER_RADIUS = "or";
		private const string _IR_INNER_RADIUS = "ir";

		private const string _N_NUMBER_OF_SIDES = "N";

		private const string _RF_RADIUS_AT_FLANGE_END = "rf";
		private const string _RW_RADIUS_AT_WEB_END = "rw";

		private const string _CTF_DISTANCE_FOR_TF_FROM_FLANGE_END = "ctf";
		private const string _CTW_DISTANCE_FOR_TW_FROM_WEB_END = "ctw";

		private const string _SW_WEB_SLOPE_ANGLE = "sw";
		private const string _SF_FLANGE_SLOPE_ANGLE = "sf";

		private const string _RT_TOP_FILLET_RADIUS = "rt";
		private const string _RB_BOTTOM_FILLET_RADIUS = "rb";

		private const string _C_LIP = "c";
		private const string _CT_TOP_LIP = "ct";
		private const string _CB_BOTTOM_LIP = "cb";
		private const string _CB_HEIGHT_LIP = "ch";

		private const string _C_FIRST_LIP = "c1";
		private const string _C_SECOND_LIP = "c2";

		private const string _S_FIRST_LIP_ANGLE = "s1";
		private const string _S_SECOND_LIP_ANGLE = "s2";

		private const string _SFT_TOP_FLANGE_SLOPE_ANGLE = "sft";
		private const string _SFB_BOTTOM_FLANGE_SLOPE_ANGLE = "sfb";
		private const string _SFW_WEB_SLOPE_ANGLE = "sfw";
		private const string _SCT_TOP_LIP_SLOPE_ANGLE = "sct";
		private const string _SCB_BOTTOM_LIP_SLOPE_ANGLE = "scb";
		private const string _CCT_TOP_DOUBLE_LIP = "cct";
		private const string _CCB_BOTTOM_DOUBLE_LIP = "ccb";

		private const string _AT_TOP_FLANGE_BULGE_WIDTH = "at";
		private const string _BT_TOP_FLANGE_BULGE_HEIGHT = "bt";
		private const string _AB_BOTTOM_FLANGE_BULGE_WIDTH = "ab";
		private const string _BB_BOTTOM_FLANGE_BULGE_HEIGHT = "bb";

		private const string _WD_WEB_INDENT = "wd";

		private const string _A_WIDTH = "a";
		private const string _S_ANGLE = "s";
		private const string _D_PLATE_WIDTH = "d";


		private static readonly List<string> _ANGLEPARAMETERS;

		#endregion

		#region Public methods

		public static bool IsSymmetricI(ParametricSectionType sectionType)
		{
			return (sectionType == ParametricSectionType.SymmetricI_Shape);
		}

		public static bool IsAsymmetricI(ParametricSectionType sectionType)
		{
			return (sectionType == ParametricSectionType.AsymmetricI_Shape);
		}

		/// <summary>
		/// Null entries are skipped and the first matching name wins when names repeat; null means
		/// no entry has that name, so callers can tell "missing" from zero.
		/// </summary>
		public static double? GetMeasurement(List<Measurement> measurements, string name)
		{
			int index = measurements.FindIndex((item) => (item != null && string.Equals(item.Name, name, StringComparison.InvariantCulture)));
			return (index >= 0) ? (double?)measurements[index].Value : null;
		}

		/// <summary>
		/// Each output is null on its own when its measurement is absent.
		/// </summary>
		public static void GetSymmetricIValues(List<Measurement> measurements, out double? width, out double? height)
		{
			width = GetMeasurement(measurements, _B_WIDTH);
			height = GetMeasurement(measurements, _H_HEIGHT);
		}

		/// <summary>
		/// With _PI as π, area is the part of an r-by-r square outside its quarter circle, and gc
		/// is the offset of that piece's centroid from the arc centre along each axis; r = 0 gives
		/// 0 for both.
		/// </summary>
		private static void GetRoundingRadiusData(double radius, out double area, out double gc)
		{
			area = radius * radius * (1.0 - (0.25 * _PI));
			gc = radius * (2.0 / 3) / (4.0 - _PI);
		}

		/// <summary>
		/// The widths and height are returned as found, but zGCRespectGC stays null unless Bt, Bb,
		/// H, tft, tfb and tw all exist and the total area is positive.
		/// </summary>
		public static void GetAsymmetricIValues(List<Measurement> measurements,
												out double? topWidth, out double? bottomWidth, out double? height, out double? zGCRespectGC)
		{
			#region Retrieve data

			topWidth = GetMeasurement(measurements, _BT_TOP_WIDTH);
			bottomWidth = GetMeasurement(measurements, _BB_BOTTOM_WIDTH);
			height = GetMeasurement(measurements, _H_HEIGHT);
			zGCRespectGC = null;

			if (topWidth.HasValue & bottomWidth.HasValue & height.HasValue)
			{
				//Major dimensions
				double bt = topWidth.Value;
				double bb = bottomWidth.Value;
				double h = height.Value;
				double tft; double? tftN = GetMeasurement(measurements, _TFT_TOP_FLANGE_THICKNESS);
				double tfb; double? tfbN = GetMeasurement(measurements, _TFB_BOTTOM_FLANGE_THICKNESS);
				double tw; double? twN = GetMeasurement(measurements, _TW_WEB_THICKNESS);

				if (tftN.HasValue && tfbN.HasValue && twN.HasValue)
				{
					tft = tftN.Value; tfb = tfbN.Value; tw = twN.Value;

					//Fillets
					double rt; double? rtN = GetMeasurement(measurements, _RT_TOP_FILLET_RADIUS);
					double rb; double? rbN = GetMeasurement(measurements, _RB_BOTTOM_FILLET_RADIUS);

					// Fillet radii are optional and default to 0, which makes their area and
					// centroid terms vanish.
					rt = rtN.HasValue ? rtN.Value : 0.0;
					rb = rbN.HasValue ? rbN.Value : 0.0;

					#endregion

					#region Calculations

					//Respect to z - global axes
					double tweb = h - tft - tfb;

					// Areas are taken as plain rectangles: each flange is full width by its
					// thickness, and the web spans the height left between the two flanges.
					double at = bt * tft;
					double ab = bb * tfb;
					double aweb = tw * tweb;

					double arft, gcrft; GetRoundingRadiusData(rt, out arft, out gcrft);
					double arfb, gcrfb; GetRoundingRadiusData(rb, out arfb, out gcrfb);

					// The factor 2 counts one fillet on each side of the web, at both the top and
					// bottom flange.
					double a = at + ab + aweb + 2 * (arft + arfb);

					if (a > 0.0)
					{
						// First moments about the bottom edge (z = 0). Top fillets sit under the
						// top flange, with the arc centre at h - tft - rt and the centroid gc
						// above it. Bottom fillets sit above the bottom flange, with the centroid
						// gc below the centre at tfb + rb.
						double az = at * (h - (0.5 * tft));
						az += aweb * (tfb + (0.5 * tweb));
						az += 2 * arft * (h - tft - rt + gcrft);
						az += 2 * arfb * (tfb + rb - gcrfb);
						az += ab * (0.5 * tfb);

						// The result is measured from mid-height, positive upward. Example:
						// Bt=200, Bb=100, H=300, all thicknesses 10, no fillets gives a=5800 and
						// az=1015000, so the centroid is at 175 and the result is 25.
						zGCRespectGC = (az / a) - (0.5 * h);
					}

					#endregion
				}
			}
		}
		#endregion

		#region Non-public methods
		/// <summary>
		/// Half the thickness is handed to PolyLine2D.Widen. Any result other than exactly one
		/// polygon yields an empty polygon, so callers get no partial shape.
		/// </summary>
		private static Polygon2D Widen(PolyLine2D polyline, double thickness)
		{
			#region Calculations

			//Widen

			double halfThickness = 0.5 * thickness;
				
			List<Polygon2D> widened = polyline.Widen(halfThickness, false);

			if (widened.Count != 1)
			{
				return (new Polygon2D());
			}

			return (widened[0]);

			#endregion
		}

		/// <summary>
		/// Builds a strip of the given thickness on one side of the polyline. The offset corners
		/// run forward and the original vertices are appended in reverse to close the outline. With
		/// fewer than three vertices the loop body never runs and only the reversed original
		/// vertices are returned.
		/// </summary>
		private static Polygon2D Offset(PolyLine2D polyline, double thickness)
		{
			Polygon2D offsetedPolygon = new Polygon2D();

			int previd, nextid;
			Vector2 vm1, vp, vp1, s1, s2, t1, t2;
			double px, py;

			for (int id = 1, n = polyline.VerticesCount; id < n - 1; id++)
			{
				Path2DTools.PreviousAndNextIndicesInOpenPath(id, n, out previd, out nextid);

				vm1 = polyline.GetVertexLocation(previd);
				vp = polyline.GetVertexLocation(id);
				vp1 = polyline.GetVertexLocation(nextid);

				s1 = vp - vm1;
				s2 = vp1 - vp;

				// Each segment shifts toward the neighbouring vertex, meaning toward the inside of
				// the bend at vp.
				t1 = GetOffsetTranslation(vm1, vp, vp1, thickness);
				t2 = GetOffsetTranslation(vp, vp1, vm1, thickness);

				// The strip start is where the first offset line meets the perpendicular through
				// the first vertex, squaring off the end.
				if (id == 1)
				{
					Vector2 vpt = new Vector2(-s1.Y, s1.X);

					Vector2.IntersectionOfLines(vm1.X + t1.X, vm1.Y + t1.Y, s1.X, s1.Y,
						vm1.X, vm1.Y, vpt.X, vpt.Y, out px, out py);

					offsetedPolygon.AddVertex(new Vector2(px, py));
				}

				// The offset corner is where the two shifted segment lines meet. Example:
				// (0,0),(10,0),(10,10) with thickness 1 gives (0,1), (9,1) and (9,10), then
				// (10,10), (10,0) and (0,0).
				Vector2.IntersectionOfLines(vm1.X + t1.X, vm1.Y + t1.Y, s1.X, s1.Y,
										vp.X  + t2.X, vp.Y  + t2.Y, s2.X, s2.Y, out px, out py);

				offsetedPolygon.AddVertex(new Vector2(px, py));

				// Squares off the far end the same way, using the perpendicular through the last
				// vertex.
				if (id == n - 2)
				{
					Vector2 vm1t = new Vector2(-s2.Y, s2.X);

					Vector2.IntersectionOfLines(vp1.X + t2.X, vp1.Y + t2.Y, s2.X, s2.Y,
											vp1.X, vp1.Y, vm1t.X, vm1t.Y, out px, out py);

					offsetedPolygon.AddVertex(new Vector2(px, py));
				}
			}

			Vector2 vect;
			for (int id = polyline.VerticesCount - 1; id >= 0; id--)
			{
				vect = polyline.GetVertexLocation(id);
				offsetedPolygon.AddVertex(vect);
			}

			return (offsetedPolygon);
		}

		/// <summary>
		/// Rotates the segment direction 90° counter-clockwise and flips it if it points away from
		/// pointOnOffsetSide. A point exactly on the line keeps the counter-clockwise normal. The
		/// unit normal is then scaled by offsetDistance.
		/// </summary>
		private static Vector2 GetOffsetTranslation(Vector2 v1, Vector2 v2, Vector2 pointOnOffsetSide, double offsetDistance)
		{
			Vector2 offsetVector = new Vector2();
			Vector2 localVector = v2 - v1;
			double temp = localVector.X;

			localVector.X = -localVector.Y;
			localVector.Y =  temp;

			Vector2 dist = pointOnOffsetSide - v1;
			double dotP = dist.DotProduct(localVector);

			if (dotP < 0) { localVector *= -1; }

			localVector.Normalize();
			offsetVector.X = localVector.X * offsetDistance;
			offsetVector.Y = localVector.Y * offsetDistance;

			return (offsetVector);
		}
		#endregion


		#region Parameter tools

		/// <summary>
		/// The fillet is applied after the regular-polygon points are added, so it covers the new
		/// vertices.
		/// </summary>
		private static void AddPointsFromRegularPolygon(int numberOfPoints, double size, double filletRadius,
			int numberOfSegmentsInFilletRadius, ref Polygon2D outline)
		{
			Polygon2DTools.AddRegularPolygonPoints(numberOfPoints, size, ref outline);
			outline.SetFilletedToAllVertices(filletRadius, numberOfSegmentsInFilletRadius);
		}

		/// <summary>
		/// Two passes, each stopping at the first failure. First, every parameter name required for
		/// the type must appear among the non-null measurements. Second, each measurement is
		/// checked against the criteria of the parameter with its name. If the type has no
		/// parameters, the result is true.
		/// </summary>
		private static bool CheckIfParametersAreDefinedAndPositive(List<Measurement> measurements, ParametricSectionType type)
		{
			bool valid = true;

			//1. Check if all parameters exists
			int i = 0;
			List<KeyValuePair<string, List<ValidationCriteria>>> parameters = GetParameterList(type);

			while (valid && i < parameters.Count)
			{
				valid &= measurements.Exists((m) => (m != null && string.Equals(m.Name, parameters[i].Key, StringComparison.Ordinal)));
				i++;
			}

			//2. check if they are permitted
			if (parameters.Count > 0)
			{
				KeyValuePair<string, List<ValidationCriteria>> nameCriteria;
				Measurement m = null;
				List<ValidationCriteria> vcs;

				i = 0;
				while (valid && i < measurements.Count)
				{
					m = measurements[i];
					nameCriteria = parameters.Find((item) => (string.Equals(item.Key, m.Name, StringComparison.Ordinal)));
					// A measurement whose name is not a parameter of this type finds the default
					// pair, whose criteria list is null, so it is not checked.
					vcs = nameCriteria.Value;

					if (vcs != null)
					{
						for (int j = 0; j < vcs.Count; j++)
						{
							switch (vcs[j])
							{
								case ValidationCriteria.NOT_NEGATIVE:
									// Exact comparison with no tolerance: a value of 0.5 × _TOL
									// passes NOT_NEGATIVE but fails GREATER_THAN_ZERO.
									valid &= m.Value >= 0.0;
									break;
								case ValidationCriteria.GREATER_THAN_ZERO:
									valid &= m.Value > _TOL;
									break;
								case ValidationCriteria.GREATER_THAN_QUARTERPI:
									valid &= m.Value >= System.Math.PI * 0.25 - _TOL;
									break;
								case ValidationCriteria.GREATER_THAN_HALFPI:
									valid &= m.Value >= System.Math.PI * 0.5 - _TOL;
									break;
								case ValidationCriteria.LESS_THAN_HALFPI:
									valid &= m.Value <= System.Math.PI * 0.5 + _TOL;
									break;
								case ValidationCriteria.LESS_THAN_QUARTERPI:
									valid &= m.Value <= System.Math.PI * 0.25 + _TOL;
									break;
								case ValidationCriteria.LESS_THAN_PI:
									valid &= m.Value <= System.Math.PI + _TOL;
									break;
							}
						}
					}

					i++;
				}
			}

			return (valid);
		}
		#endregion
	}
}
