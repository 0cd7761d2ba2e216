/*
 * Maps a section shape (ESectionType) to the parameter name for its flange thickness, height, web
 * thickness or width. Each Get method writes the name into its ref argument and returns true when
 * the shape has that dimension. Otherwise it returns false, and every method except the height one
 * leaves the argument as the caller passed it. The class also declares a precision constant and
 * two flags for reading and writing a section library with native XML.
 */
using GalreTia.GARNONIX.Units;
using GalreTia.Units;
using Borland.Delphi.Units;
using GalreTia.GARNONIX.SectionTools;
using Borland.Vcl.Units;
using GalreTia.Math;
namespace Galretia.Units
{
	public sealed class Section
	{
		public const byte prec = 30;
		public const bool ReadSectionLibraryWithNativeXML = false;
		public const bool WriteSectionLibraryWithNativeXML = true;
	    private class UnitTypes
		{
			private TTriangleElementaire TTriangleElementaire;
			private TTriangleElementaire[] TListTriangle;
			private doublexy[] TListPolygoon;
			private TPolygoonInfo TPolygoonInfo;
			private ESheetingType ESheetingType;
			private ESectionProperties ESectionProperties;
			private ESectionType ESectionType;
			private ESectionType[] ArrayOfESectionType;
			private TIntersectionData TIntersectionData;
			private ESectionCalculationOption ESectionCalculationOption;
			private TElasticYZStatus TElasticYZStatus;
			private TPlasticYZStatus TPlasticYZStatus;
			private TElasticUVStatus TElasticUVStatus;
			private TPlasticUVStatus TPlasticUVStatus;
			private TSectionCalculationStatus TSectionCalculationStatus;
			private EReinforcement EReinforcement;
			private TSectionGeometryOverview TSectionGeometryOverview;
			private TSection TSection;
			private RSectionPaintResult RSectionPaintResult;
			private DSectionPainter DSectionPainter;
			private TPaintResult TPaintResult;
			private TSectionVisualiser TSectionVisualiser;
		}
		static Section()
		{
			Initialize();
		}
		/// <summary>
		/// Example: Channel sets f to "tf" and returns true; L sets "t". SolidZ returns false and f
		/// keeps whatever value the caller passed in.
		/// </summary>
		public static bool GetSectionFlangeThickness(ESectionType sectionType, ref string f)
		{
			bool GetSectionFlangeThickness = true;
			switch (sectionType)
			{
				case ESectionType.T:
				case ESectionType.SymmetricI:
				case ESectionType.Channel:
				case ESectionType.RectangularHollow:
				case ESectionType.RoundedRectangularHollow:
				case ESectionType.SlopedT:
					f = "tf";
					break;
				case ESectionType.L:
					f = "t";
					break;
				case ESectionType.UnequalI:
				case ESectionType.SolidZ:
				case ESectionType.SolidCircular:
				case ESectionType.TriangularHollow:
				case ESectionType.S:
				case ESectionType.AsymmetricI:
				case ESectionType.LippedZ:
				case ESectionType.C:
				case ESectionType.SolidSymmetricQuadrilateral:
				// The shapes listed above share the default branch, so they get the same false
				// result as any shape that isn't listed.
				default:
					GetSectionFlangeThickness = false;
					break;
			}
			return GetSectionFlangeThickness;
		}
		public static bool GetSectionHeight(ESectionType sectionType, ref string h)
		{
			bool GetSectionHeight = true;
			// h is assigned before the check, so it holds "H" even when the method returns false.
			h = "H";
			// Only SolidRectangular and NotSupported return false; every other shape, None
			// included, returns true.
			if ((sectionType == ESectionType.SolidRectangular) || (sectionType == ESectionType.NotSupported))
			{
				GetSectionHeight = false;
			}
			return GetSectionHeight;
		}
		public static bool GetSectionWebThickness(ESectionType sectionType, ref string we)
		{
			bool GetSectionWebThickness = true;
			// I, T and hollow shapes use "tw". The thin-walled shapes in the second group use a
			// single "t". Example: LippedC sets we to "t" and returns true.
			switch (sectionType)
			{
				case ESectionType.T:
				case ESectionType.SymmetricI:
				case ESectionType.UnequalI:
				case ESectionType.SolidZ:
				case ESectionType.Channel:
				case ESectionType.RectangularHollow:
				case ESectionType.CircularHollow:
				case ESectionType.TriangularHollow:
				case ESectionType.RoundedRectangularHollow:
				case ESectionType.AsymmetricI:
				case ESectionType.OctagonalHollow:
					we = "tw";
					break;
				case ESectionType.L:
				case ESectionType.S:
				case ESectionType.Sigma:
				case ESectionType.LippedZ:
				case ESectionType.C:
				case ESectionType.LippedC:
				case ESectionType.DoubleLippedC:
				case ESectionType.U:
				case ESectionType.LippedSigma:
					we = "t";
					break;
				default:
					GetSectionWebThickness = false;
					break;
			}
			return GetSectionWebThickness;
		}
		public static bool GetSectionWidth(ESectionType sectionType, ref string wi)
		{
			bool GetSectionWidth = true;
			// Rectangular-type, I, L and C shapes use "B". Circular, triangular and octagonal
			// shapes reuse "H", so width and height give the same name. Example: CircularHollow
			// sets wi to "H" and returns true.
			switch (sectionType)
			{
				case ESectionType.SolidRectangular:
				case ESectionType.T:
				case ESectionType.SymmetricI:
				case ESectionType.L:
				case ESectionType.Channel:
				case ESectionType.RectangularHollow:
				case ESectionType.RoundedRectangularHollow:
				case ESectionType.S:
				case ESectionType.C:
				case ESectionType.SlopedT:
					wi = "B";
					break;
				case ESectionType.SolidCircular:
				case ESectionType.CircularHollow:
				case ESectionType.TriangularHollow:
				case ESectionType.OctagonalHollow:
					wi = "H";
					break;
				case ESectionType.None:
				default:
					GetSectionWidth = false;
					break;
			}
			return GetSectionWidth;
		}
		public static void Initialize()
		{
		}
	}
}
