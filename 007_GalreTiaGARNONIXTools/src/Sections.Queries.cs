using System;
using System.Collections.Generic;
using System.Linq;
using GalreTia.Math.Geometry;
using GalreTia.Math.LinAlg;
using GalreTia.GARNONIX.General;
using GalreTia.GARNONIX.Physical;


namespace GalreTia.GARNONIX.Tools
{
	#region Sections public class

	/// <summary>
	/// This class provides tools to analyze objects of the type
	/// <see cref="ParametricSection"/>, <see cref="CustomSection"/>.
	/// </summary>
	/// <remarks>
	/// This class provides properties, functions (queries) and operators
	/// that do not modify the states of the target object(s).
	/// </remarks>
	public static partial class Sections
	{
		#region Declarations

		/// <summary>
		/// The analysis result of parametric and custom sections.
		/// </summary>
		/// <remarks>
		/// Pay attention when changing the values of this enumeration.
		/// The consultation logics of results previously returned by GARNONIX
		/// permanent tools are partially based on the values of this enumeration.
		/// </remarks>
		public enum Result
		{
			/// <summary>
			/// The analysis finished successfully.
			/// </summary>
			SUCCESS = 0,
			/// <summary> 
			/// Analysis stopped due to invalid section parameters.
			/// </summary>
			INVALID_SECTIONPARAMETERS = 1,
			/// <summary> 
			/// Unable to analyze outlines that cross.
			/// </summary>
			POLYLINES_CROSSES = 2,
			/// <summary> 
			/// Unable to analyze sections made only of openings.
			/// </summary>
			NO_SOLID_PARTS = 3,
			/// <summary> 
			/// Reference section part not found.
			/// </summary>
			SECTIONPART_NOT_FOUND = 4,
			/// <summary>
			/// Unable to calculate the gravity center with the specified settings.
			/// </summary>
			GRAVITYCENTER_FAILED = 5,
			/// <summary>
			/// The section global information is invalid.
			/// </summary>
			INVALID_SECTIONINFO = 6,
			/// <summary>
			/// Something is wrong. No valid section could be found.
			/// </summary>
			NULL_SECTION = 7,
			/// <summary>
			/// Unsupported cardinal point.
			/// </summary>
			UNSUPPORTED_CARDINAL_POINT = 8,
			/// <summary>
			/// Unable to analyze outlines and openings.
			/// </summary>
			APPLYOPENINGS_FAILED = 9,


		}

		/// <summary>
		/// Determines whether outlines and openings must have rounded edges.
		/// </summary>
		/// <remarks>
		/// The medium and high quality is used to calculate with more precision
		/// but it takes more computing resources.
		/// </remarks>
		public enum SectionQuality
		{
			/// <summary>
			/// All outlines and openings contain a collection of points.
			/// </summary>
			Low = 0,
			/// <summary>
			/// Section outlines and openings with rounded edges will be have
			/// more collection of points than the low quality.
			/// </summary>
			Medium = 1,
			/// <summary>
			/// Section outlines and openings with rounded edges will be have
			/// more collection of points than the medium quality.
			/// </summary>
			High = 2,
		}

		/// <summary>
		/// Defines an available validation criterion.
		/// </summary>
		public enum ValidationCriteria
		{
			/// <summary> 
			/// Criterion: Value not negative.
			/// </summary>
			NOT_NEGATIVE,
			/// <summary> 
			/// Criterion: Value greater than zero.
			/// </summary>
			GREATER_THAN_ZERO,
			/// <summary>
			/// Criterion: Value greater than PI / 4.
			/// </summary>
			GREATER_THAN_QUARTERPI,
			/// <summary>
			/// Criterion: Value greater than PI / 2.
			/// </summary>
			GREATER_THAN_HALFPI,
			/// <summary>
			/// Criterion: Value less than PI / 2.
			/// </summary>
			LESS_THAN_HALFPI,
			/// <summary>
			/// Criterion: Value less than PI / 4.
			/// </summary>
			LESS_THAN_QUARTERPI,
			/// <summary>
			/// Criterion: Value less than PI.
			/// </summary>
			LESS_THAN_PI,
		}

		#endregion

		#region Section gravity center tools

		#region Internal methods and functions

		/// <summary>
		/// Returns the density values of solid section parts (section parts that are not openings).
		/// </summary>
		private static List<KeyValuePair<SectionPart, double>>
		  GetSolidSectionPartsDensity(List<SectionPart> sectionParts,
									  ModelMaterialsInfo info = null,
									  List<GuidMapItem> materialOverrides = null,
									  AnalysisStandards standards = null)
		{
			// A null list gives an empty result, which the gravity center step then reports as
			// GRAVITYCENTER_FAILED.
			var data = new List<KeyValuePair<SectionPart, double>>();
			if (sectionParts == null) return data;

			Guid materialID;
			GuidMapItem itm;
			double density;

			sectionParts.ForEach(delegate (SectionPart part)
			{
				// Openings are skipped here because reading MaterialID on an opening throws.
				if (part != null && !part.IsOpening)
				{
					// Without material information every solid gets density 1, so the gravity
					// center is the plain area centroid of the section.
					if (info != null)
					{
						materialID = part.MaterialID;

						if (materialOverrides != null)
						{
							// Only the first override whose BaseID matches is applied, and the
							// replacement is not looked up again, so overrides never chain.
							itm = materialOverrides.Find(x => x.BaseID == materialID);
							if (itm != null) materialID = itm.ReplacedWith;
						}

						density = info.GetDensity(materialID, standards);
					}
					else
					{
						density = 1.0d;
					}

					data.Add(new KeyValuePair<SectionPart, double>(part, density));
				}
			});

			return data;
		}

		/// <summary>
		/// Returns the density values of opening section parts based on the matrial of
		/// the first solid section parts that englobes their locations.
		/// </summary>
		private static List<KeyValuePair<SectionPart, double>>
		  GetOpeningSectionPartsOwnerDensity(List<SectionPart> sectionParts,
											 List<KeyValuePair<SectionPart, double>> solidSectionPartsDensity)
		{
			var data = new List<KeyValuePair<SectionPart, double>>();
			if (sectionParts == null) return data;

			int index;
			double density;
			sectionParts.ForEach(delegate (SectionPart part)
			{
				if (part != null && part.IsOpening)
				{
					// The opening takes the density of the first solid in list order that contains
					// it, within a 1e-6 tolerance. Where solids overlap, list order decides which
					// material is removed.
					index = solidSectionPartsDensity.FindIndex(
						sp => Path2DTools.GetGeometricPolygonRelation(part.Polygon, sp.Key.Polygon, 1e-6) == Path2DTools.GeometricPolygonRelation.CONTAINED);

					// An opening inside no solid gets density 0, so it leaves the sums unchanged.
					density = (index >= 0 ? solidSectionPartsDensity[index].Value : 0.0d);

					data.Add(new KeyValuePair<SectionPart, double>(part, density));
				}
			});

			return data;
		}

		#endregion

		#region Custom and parametric settings

		/// <summary>
		/// Mass-weighted centroid: each part adds density * area at its own centroid G, and
		/// openings add a negative mass. For example, a 10 x 10 solid centred at (0,0) with density
		/// 1 has mass 100. A 2 x 2 opening at (3,0) with the same density has mass -4. That gives
		/// summ = 96, summx = -12 and X = -0.125.
		/// </summary>
		internal static void TryGetGravityCenter(List<SectionPart>              sectionParts,
												 out Result                     result,
												 out GalreTia.GARNONIX.Math.Vector2 gravityCenter,
												 ModelMaterialsInfo             info             = null,
												 List<GuidMapItem>              materialOverrides = null,
												 AnalysisStandards              standards         = null)
		{
			// Solids must be resolved first, because each opening borrows its density from the
			// solid that contains it.
			var solids   = GetSolidSectionPartsDensity(sectionParts, info, materialOverrides, standards);
			var openings = GetOpeningSectionPartsOwnerDensity(sectionParts, solids);

			double density, area, mass;
			double summ = 0.0d, summx = 0.0d, summy = 0.0d;
			SectionPart part;

			// It adds properties of solid section parts:
			solids.ForEach(delegate (KeyValuePair<SectionPart, double> solid)
			{
				part    = solid.Key;
				density = solid.Value;

				area = part.Polygon.Area;
				mass = density * area;

				summ += mass;
				summx += mass * part.Polygon.G.X;
				summy += mass * part.Polygon.G.Y;
			});

			// It minus the properties of openings section parts:
			openings.ForEach(delegate (KeyValuePair<SectionPart, double> opening)
			{
				part    = opening.Key;
				density = opening.Value;

				// The area is negated so that an opening removes the same mass its owner counted
				// over that region.
				area = -part.Polygon.Area;
				mass = density * area;

				summ += mass;
				summx += mass * part.Polygon.G.X;
				summy += mass * part.Polygon.G.Y;
			});

			// If the total mass is zero or negative, no division is done. This happens with no
			// solids, all-zero densities, or openings that outweigh the solids. The result is then
			// GRAVITYCENTER_FAILED with a null center.
			if (summ > 1e-12)
			{
				gravityCenter = new GalreTia.GARNONIX.Math.Vector2() { X = summx / summ, Y = summy / summ };
				result = Result.SUCCESS;
			}
			else
			{
				gravityCenter = null;
				result = Result.GRAVITYCENTER_FAILED;
			}
			solids.Clear();
			solids = null;
			openings.Clear();
			openings = null;
		}

		/// <summary>
		/// Attempts to get the gravity center of the specified section.
		/// </summary>
		public static void TryGetGravityCenter(ParametricSection      parametricSection,
											   out Result             result,
											   out GalreTia.GARNONIX.Math.Vector2 gravityCenter)
		{
			List<SectionPart> sectionParts;
			// Parametric sections always use High quality and no material data, so every solid
			// weighs density 1.
			TryGetSectionPartsAtGeometricCenter(parametricSection, out result, out sectionParts, SectionQuality.High);
			if (result == Result.SUCCESS)
			{
				TryGetGravityCenter(sectionParts, out result, out gravityCenter);
			}
			else
			{
				gravityCenter = null;
			}
		}

		/// <summary>
		/// Attempts to get the gravity center of the specified section
		/// considering the density of the materials of the specified 
		/// <paramref name="info"/> information.
		/// </summary>
		public static void TryGetGravityCenter(CustomSection                   customSection,
											   List<ParametricSection>         parametricSections,
											   List<CustomSection>             customSections,
											   ModelMaterialsInfo              info,
											   List<GuidMapItem>               materialOverrides,
											   AnalysisStandards               standards,
											   out Result                      result,
											   out GalreTia.GARNONIX.Math.Vector2 gravityCenter)
		{
			List<SectionPart> sectionParts;
			// High quality is fixed here whatever the caller would use for bounding boxes, so
			// rounded edges are finely sampled for the centroid.
			TryGetSectionParts(customSection, parametricSections, customSections, out result, out sectionParts, SectionQuality.High);

			if (result == Result.SUCCESS)
			{
				TryGetGravityCenter(sectionParts, out result, out gravityCenter,
								    info, materialOverrides, standards);
			}
			else
			{
				gravityCenter = null;
			}
		}

		#endregion
		#endregion

		#region Outlines and openings tools

		#region Internal methods and functions

		/// <summary>
		/// A null box or null size gives 0. Max with 0 also clamps a negative extent to 0.
		/// </summary>
		internal static double GetBoundingBoxDimension(BoundingBox<Vector2>                   boundingBox,
													 bool                                 widthNotHeight)
		{
			double ret = 0.0d;
			if (boundingBox != null && boundingBox.Size != null)
				ret = System.Math.Max(ret, widthNotHeight ? boundingBox.Size.X : boundingBox.Size.Y);
			return ret;
		}

		#endregion

		#region Parametric settings

		/// <summary>
		/// Attempts to get the bounding box of the outlines of the specified section.
		/// </summary>
		public static void TryGetOutlinesBoundingBox(ParametricSection                parametricSection,
													 SectionQuality                   sectionQuality,
													 out Result                       result,
													 out BoundingBox<Vector2>         boundingBox)
		{
			List<SectionPart> sectionParts;
			TryGetSectionPartsAtGeometricCenter(parametricSection, out result, out sectionParts, sectionQuality);
			if (result == Result.SUCCESS)
			{
				TryGetSolidSectionPartsBoundingBox(sectionParts, out result, out boundingBox);
			}
			else
			{
				boundingBox = null;
			}
		}

		/// <summary>
		/// Attempts to get the dimensions of the bounding box of the outlines of the specified section.
		/// </summary>
		public static void TryGetDimensions(ParametricSection                        parametricSection,
											out Result                               result,
											out double                               width,
											out double                               height,
											SectionQuality                           sectionQuality         = SectionQuality.Low)
		{
			BoundingBox<Vector2> boundingBox;
			TryGetOutlinesBoundingBox(parametricSection, sectionQuality, out result, out boundingBox);
			if (result == Result.SUCCESS)
			{
				width  = GetBoundingBoxDimension(boundingBox, true);
				height = GetBoundingBoxDimension(boundingBox, false);
			}
			else
			{
				// On failure both dimensions are 0, so callers must check result rather than test
				// for a zero size.
				width  =
				height = 0.0d;
			}
		}

		#endregion Parametric settings

		#region Custom settings

		/// <summary>
		/// Attempts to get the bounding box of the outlines of the 
		/// specified section. If the section quality is different than <see cref="SectionQuality.Low"/>,
		/// it could take more time especially in cases that the section have many openings.
		/// </summary>
		public static void TryGetOutlinesBoundingBox(CustomSection                   customSection,
													 List<ParametricSection>         parametricSections,
													 List<CustomSection>             customSections,
													 SectionQuality                  sectionQuality,
													 out Result                      result,
													 out BoundingBox<Vector2>        boundingBox)
		{
			List<SectionPart> sectionParts;
			TryGetSectionParts(customSection, parametricSections, customSections, out result, out sectionParts, sectionQuality);
			if (result == Result.SUCCESS)
			{
				TryGetSolidSectionPartsBoundingBox(sectionParts, out result, out boundingBox);
			}
			else
			{
				boundingBox = null;
			}
		}

		/// <summary>
		/// Attempts to get the dimensions of the bounding box of the outlines of the specified section.
		/// If the section quality is different than <see cref="SectionQuality.Low"/>,
		/// it could take more time especially in cases that the section have many openings.
		/// </summary>
		public static void TryGetDimensions(CustomSection                            section,
											List<ParametricSection>                  parametricSections,
											List<CustomSection>                      customSections,
											out Result                               result,
											out double                               width,
											out double                               height,
											SectionQuality                           sectionQuality         = SectionQuality.Low)
		{
			BoundingBox<Vector2> boundingBox;
			TryGetOutlinesBoundingBox(section, parametricSections, customSections, sectionQuality, out result, out boundingBox);
			if (result == Result.SUCCESS)
			{
				width =  GetBoundingBoxDimension(boundingBox, true);
				height = GetBoundingBoxDimension(boundingBox, false);
			}
			else
			{
				width  =
				height = 0.0d;
			}
		}

		#endregion Custom settings
		#endregion

		#region Outlines, openings and meshing tools

		#region Internal methods and functions

		#region Bounding box methods

		/// <summary>
		/// Returns the bounding box of the specified solid section parts.
		/// </summary>
		internal static void
		  TryGetSolidSectionPartsBoundingBox(List<SectionPart>               sectionParts,
											 out Result                      result,
											 out BoundingBox<Vector2>        boundingBox)
		{
			// The box spans only solid parts; openings never widen it. A null list gives
			// NULL_SECTION. An empty list, or one with no solid extent, gives NO_SOLID_PARTS.
			boundingBox = null;
			if (sectionParts != null)
			{
				Vector2 size;
				if (sectionParts.Count > 0)
				{
					BoundingBox<Vector2> bb = new BoundingBox<Vector2>(), solidPartBBox;
					sectionParts.ForEach(delegate (SectionPart part)
					{
						if (part != null && !part.IsOpening)
						{
							// Only the two corners of each part's own box are added, which is
							// enough to enclose the whole polygon.
							solidPartBBox = part.Polygon.BoundingBox;
							bb.AddPoint(solidPartBBox.MinValues);
							bb.AddPoint(solidPartBBox.MaxValues);
						}
					});
					size = bb.Size;
					// A box that is flat in one direction still counts as success. NO_SOLID_PARTS
					// is returned only when neither extent is positive.
					if (size.X > 0.0d || size.Y > 0.0d)
					{
						result = Result.SUCCESS;
						boundingBox = bb;
						return;
					}
				}
				result = Result.NO_SOLID_PARTS;
				return;
			}
			result = Result.NULL_SECTION;
		}

		/// <summary>
		/// Attempts to get the bounding box of the specified
		/// <paramref name="customSection" />.
		/// </summary>
		public static void TryGetBoundingBox(CustomSection                           customSection,
											 List<ParametricSection>                 parametricSections,
											 List<CustomSection>                     customSections,
											 out Result                              result,
											 out BoundingBox<Vector2>                boundingBox)
		{
			// Always uses High quality, so the box follows rounded edges at the finest sampling.
			TryGetOutlinesBoundingBox(customSection, parametricSections, customSections,
									  SectionQuality.High, out result, out boundingBox);
		}

		#endregion

		/// <summary>
		/// Attempts to get the mesh triangles of the specified section.
		/// </summary>
		public static Boolean TryGetMeshTriangles(ParametricSection                  section,
												  out List<Triangle2D>                triangles,
												  SectionQuality                      quality)
		{
			// Any triangles from LegacyMesher are returned as they are, and the quality argument
			// is not used on that path.
			triangles = LegacyMesher.TryGetMesh(section);
			if (triangles.Count > 0)
			{
				return true;
			}
			// From here on the list is rebuilt from the section outlines.
			triangles = new List<Triangle2D>();

			List<Polygon2D> sectionOutlines, sectionOpenings;
			Result getOutlineAndOpeningsResult = Result.NO_SOLID_PARTS;
			bool methodResult = true;
			if (section.SectionType == ParametricSectionType.IProfile ||
				section.SectionType == ParametricSectionType.LProfile)
			{
				// H is scaled in place on the caller's section only while the outlines are built.
				// It is put back right after, so the saved original must stay unchanged until the
				// restore.
				double height = section.Measurements.Find(x => x.Name == "H").Value;
				double newHeight = 1.0002284996062 * height;
				section.Measurements.Find(x => x.Name == "H").Value = newHeight;

				double wThickness = 0.0d;
				if (section.SectionType == ParametricSectionType.IProfile)
				{
					wThickness = section.Measurements.Find(x => x.Name == _TW_WEB_THICKNESS).Value;
					double newWThickness = 1.0002284996062 * wThickness;
					section.Measurements.Find(x => x.Name == _TW_WEB_THICKNESS).Value = newWThickness;
				}

				// The outlines must be generated between the scaling and the restore, or the
				// scaled values have no effect.
				TryGetOutlinesAndOpeningsAtGravityCenter(section, out getOutlineAndOpeningsResult, out sectionOutlines, out sectionOpenings, quality);

				// The saved originals are written back, so the section measurements end up as they
				// were before the call.
				section.Measurements.Find(x => x.Name == "H").Value = height;
				if (section.SectionType == ParametricSectionType.IProfile)
				{
					section.Measurements.Find(x => x.Name == _TW_WEB_THICKNESS).Value = wThickness;
				}
			}
			else
			{
				TryGetOutlinesAndOpeningsAtGravityCenter(section, out getOutlineAndOpeningsResult, out sectionOutlines, out sectionOpenings, quality);
			}
			// Only the first outline and the first opening are meshed; any others are ignored.
			if (getOutlineAndOpeningsResult == Result.SUCCESS && sectionOutlines.Count > 0)
			{
				int indexB;
				Polygon2D sectionOutline = sectionOutlines[0], sectionOpening = null;
				if (sectionOpenings.Count > 0)
				{
					sectionOpening = sectionOpenings[0];
				}

				switch (section.SectionType)
				{
					case ParametricSectionType.LProfile:
					case ParametricSectionType.ARectangularProfile:
					case ParametricSectionType.TProfile:
					case ParametricSectionType.CProfile:
					case ParametricSectionType.ZProfile:
						// Fan mesh: each outline edge forms a triangle with the outline centroid
						// G. An outline of n points gives n triangles.
						for (int indexA = 0; indexA < sectionOutline.PointsCount; indexA++)
						{
							Vector2[] vertices = new Vector2[3];
							// The last point wraps to point 0 so the closing edge is included.
							indexB = indexA == sectionOutline.PointsCount - 1 ?
									 0 : (indexA + 1);

							vertices[0] = sectionOutline.GetPoint(indexA);
							vertices[1] = sectionOutline.G;

							vertices[2] = sectionOutline.GetPoint(indexB);
							Triangle2D triangle = new Triangle2D(vertices[0], vertices[1], vertices[2]);
							triangles.Add(triangle);
						}
						break;
					case ParametricSectionType.IProfile:
					case ParametricSectionType.Channel:
					case ParametricSectionType.TeeSection:
					case ParametricSectionType.IBeamCustomSection:
					case ParametricSectionType.ISymmetricalProfile:
						// The strip mesh pairs outline point i with opening point i, so it needs
						// an opening with the same point count. Without one no triangles are
						// added and the method returns false.
						if (sectionOpening == null || sectionOutline.PointsCount != sectionOpening.PointsCount)
						{
							methodResult = false;
							break;
						}
						for (int indexA = 0; indexA < sectionOutline.PointsCount; indexA++)
						{
							Vector2[] vertices = new Vector2[3];
							indexB = indexA == sectionOutline.PointsCount - 1 ?
									 0 : (indexA + 1);

							// Each edge i to i+1 forms a quad between outline and opening, split
							// into two triangles. n points give 2n triangles.
							vertices[0] = sectionOutline.GetPoint(indexA);
							vertices[1] = sectionOutline.GetPoint(indexB);
							vertices[2] = sectionOpening.GetPoint(indexA);
							Triangle2D triangle = new Triangle2D(vertices[0], vertices[1], vertices[2]);
							triangles.Add(triangle);
							vertices = new Vector2[3];
							vertices[0] = sectionOpening.GetPoint(indexA);
							vertices[1] = sectionOpening.GetPoint(indexB);
							vertices[2] = sectionOutline.GetPoint(indexB);
							triangle = new Triangle2D(vertices[0], vertices[1], vertices[2]);
							triangles.Add(triangle);
						};
						break;
					// Other section types return false with an empty list.
					default:
						methodResult = false;
						break;
				}
			}
			else
			{
				methodResult = false;
			}

			return methodResult;
		}

		#endregion Methods and functions

		#endregion
	}
	#endregion
}
