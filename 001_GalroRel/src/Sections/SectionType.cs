/*
 * Enumerates the supported cross-section shapes. Each one carries a SectionInformation attribute
 * that gives a display name, a numeric ID and counts of dimensions and outlines. The enum values
 * run from 0 to 32 in declaration order with no gaps. The attribute IDs follow a separate,
 * non-sequential numbering, so the two cannot be swapped for each other. No two members share an
 * ID.
 */
namespace GalroRel.Sections
{
    /// <summary>
    /// Defines the section type for iReader
    /// </summary>
    public enum SectionType
    {
        [SectionInformation(Name = "I", ID = 4, Dimensions = 5, Outlines = 1)]
        I = 0,
        [SectionInformation(Name = "C", ID = 8, Dimensions = 5, Outlines = 1)]
        C = 1,
        [SectionInformation(Name = "Rounded C", ID = 24, Dimensions = 6, Outlines = 1)]
        RC = 2,
        [SectionInformation(Name = "Angle", ID = 6, Dimensions = 5, Outlines = 1)]
        L = 3,
        /// <summary>
        /// The only members that declare two outlines are HC, HR, RT, TT and HollowOctagon.
        /// </summary>
        [SectionInformation(Name = "Hollow circular section", ID = 11, Dimensions = 2, Outlines = 2)]
        HC = 4,
        [SectionInformation(Name = "Hollow rectangular section", ID = 9, Dimensions = 4, Outlines = 2)]
        HR = 5,
        [SectionInformation(Name = "Rectangular tube", ID = 13, Dimensions = 6, Outlines = 2)]
        RT = 6,
        [SectionInformation(Name = "Triangular tube", ID = 12, Dimensions = 3, Outlines = 2)]
        TT = 7,
        [SectionInformation(Name = "Massive rectangle", ID = 1, Dimensions = 2, Outlines = 1)]
        Rectangle = 8,
        [SectionInformation(Name = "Massive circle", ID = 10, Dimensions = 1, Outlines = 1)]
        Circle = 9,
        [SectionInformation(Name = "Massive T", ID = 2, Dimensions = 4, Outlines = 1)]
        T = 10,
        [SectionInformation(Name = "Massive Z", ID = 7, Dimensions = 6, Outlines = 1)]
        Z = 11,
        [SectionInformation(Name = "Trapezium", ID = 25, Dimensions = 3, Outlines = 1)]
        Trapezium = 12,
        [SectionInformation(Name = "Trapezoidal T", ID = 26, Dimensions = 5, Outlines = 1)]
        TrapezoidalT = 13,
        /// <summary>
        /// UnequalI takes ten dimension values. Only Sigma and LippedSigma (16 each) and LippedZ,
        /// LippedC and DoubleLippedC (11 each) take more.
        /// </summary>
        [SectionInformation(Name = "Unequal I", ID = 5, Dimensions = 10, Outlines = 1)]
        UnequalI = 14,
        /// <summary>
        /// SectionUtility is the only member with zero dimensions and zero outlines, and its ID of
        /// 98 sits well apart from the others.
        /// </summary>
        [SectionInformation(Name = "Section Utility", ID = 98, Dimensions = 0, Outlines = 0)]
        SectionUtility = 15,
        /// <summary>
        /// From C30 through C41 the display name is just the ID written as text.
        /// </summary>
        [SectionInformation(Name = "30", ID = 30, Dimensions = 3, Outlines = 1)]
        C30 = 16,
        [SectionInformation(Name = "31", ID = 31, Dimensions = 5, Outlines = 1)]
        C31 = 17,
        /// <summary>
        /// C32 and C34 are the only members that declare three outlines.
        /// </summary>
        [SectionInformation(Name = "32", ID = 32, Dimensions = 5, Outlines = 3)]
        C32 = 18,
        [SectionInformation(Name = "33", ID = 33, Dimensions = 5, Outlines = 1)]
        C33 = 19,
        [SectionInformation(Name = "34", ID = 34, Dimensions = 5, Outlines = 3)]
        C34 = 20,
        [SectionInformation(Name = "35", ID = 35, Dimensions = 4, Outlines = 1)]
        C35 = 21,
        [SectionInformation(Name = "40", ID = 40, Dimensions = 3, Outlines = 1)]
        C40 = 22,
        [SectionInformation(Name = "41", ID = 41, Dimensions = 5, Outlines = 1)]
        C41 = 23,
        [SectionInformation(Name = "Sigma", ID = 15, Dimensions = 16, Outlines = 1)]
        Sigma = 24,
        [SectionInformation(Name = "AsymmetricI", ID = 16, Dimensions = 8, Outlines = 1)]
        AsymmetricI = 25,
        [SectionInformation(Name = "LippedZ", ID = 21, Dimensions = 11, Outlines = 1)]
        LippedZ = 26,
        [SectionInformation(Name = "HollowOctagon", ID = 27, Dimensions = 3, Outlines = 2)]
        HollowOctagon = 27,
        [SectionInformation(Name = "LippedC", ID = 53, Dimensions = 11, Outlines = 1)]
        LippedC = 28,
        [SectionInformation(Name = "DoubleLippedC", ID = 54, Dimensions = 11, Outlines = 1)]
        DoubleLippedC = 29,
        [SectionInformation(Name = "U", ID = 55, Dimensions = 5, Outlines = 1)]
        U = 30,
        [SectionInformation(Name = "Delta", ID = 36, Dimensions = 7, Outlines = 1)]
        Delta = 31,
        /// <summary>
        /// The trailing comma after the last member is legal C#; the next value that keeps the
        /// numbering gapless is 33.
        /// </summary>
        [SectionInformation(Name = "LippedSigma", ID = 52, Dimensions = 16, Outlines = 1)]
        LippedSigma = 32,
    }
}
