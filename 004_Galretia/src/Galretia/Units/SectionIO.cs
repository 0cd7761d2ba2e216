/*
 * Sealed class whose static constructor calls an empty Initialize. A private nested class holds
 * one field for each of ten section-related types, among them TSectionProperty, TOldSection,
 * TOldSUSection and TSectionIO.
 */
using GalreTia.GARNONIX.Units;
using Borland.Delphi.Units;
using Borland.Vcl.Units;
namespace GalreTia.Units
{
    public sealed class SectionIO
    {
        static SectionIO()
        {
            Initialize();
        }
        public static void Initialize()
        {
        }
        private class UnitTypes
        {
        	private TSectionProperty TSectionProperty;
        	private ROldSectionName ROldSectionName;
        	private ESectionLegacyItems ESectionLegacyItems;
        	private TSectionConcreteCover TSectionConcreteCover;
        	private ELinePosition ELinePosition;
        	private ROldMeasurement ROldMeasurement;
        	private DNameToID DNameToID;
        	private TOldSection TOldSection;
        	private TOldSUSection TOldSUSection;
        	private TSectionIO TSectionIO;
        }
    }
}
