/*
 * Defines material and section data records. A strength band holds two strength values between a
 * lower and an upper limit, and can be copied, compared, and read from or written to XML through
 * two node types using the same keys. The two value keys come from Material.GetStrengthTypeSymbol,
 * applied to each array index cast to TSteelParameterType, so readers and writers match. Legacy
 * steel and concrete structs convert into current parameter records: steel becomes six thickness
 * bands and eight gamma factors, concrete a field-by-field copy. The file also holds a typed
 * strength value with tolerance comparison and plain section property records whose two arrays
 * need explicit allocation and cloning.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using GalreTia;

using Galretia.Units;

namespace Galretia
{
	[Serializable]
	[TUnitName("Galretia.Material")]
	public class TNADItem : TStrengthItem
	{
		/// <summary>
		/// Bounds of the band. They are copied, compared and serialized together with values, but
		/// not otherwise used here.
		/// </summary>
		public double lowerLimit;
		public double upperLimit;
		/// <summary>
		/// Copies only when item is a TNADItem. Any other type, or null (for which `is` is false),
		/// leaves this instance unchanged without error.
		/// </summary>
		public override void Assign(TStrengthItem item)
		{
			if (item is TNADItem)
			{
				int i;
				TNADItem locItem; 
				locItem = (TNADItem) item;
				lowerLimit = locItem.lowerLimit;
				upperLimit = locItem.upperLimit;
				// Copies element by element into this instance's own array, so the two items never
				// share one values array. The bound 2 matches the length of values.
				for (i = 0; i < 2; i++)
				{
					this.values[i] = locItem.values[i];
				}
			}
		}

		/// <summary>
		/// Callers must pass a TNADItem. Any other argument makes locItem null, and the field
		/// access below throws.
		/// </summary>
		public override bool Equals(TStrengthItem item)
		{
			bool result;
			int k;
			TNADItem locItem = item as TNADItem;
			// Limits are compared with exact double equality, unlike TStrengthValue.Equals, which
			// uses a tolerance.
			result = lowerLimit == locItem.lowerLimit 
				&& upperLimit == locItem.upperLimit;
			k = 0;
			// Stops at the first mismatching value, since result then stays false.
			while (result && k < 2)
			{
				result = result && values[k].Equals(locItem.values[k]);
				k++;
			}
			return result;
		}

		/// <summary>
		/// Index 0 and 1 are the two strength kinds, cast to TSteelParameterType for the XML keys.
		/// The initializer gives each instance its own two-element array.
		/// </summary>
		public double[] values = new double[2];

		/// <summary>
		/// Reads the keys WriteToXMLFile(IXMLNode) writes. The TXmlNode overload below mirrors it
		/// with the same keys.
		/// </summary>
		public override void ReadFromXMLFile(IXMLNode ParentObject)
		{
			this.upperLimit = GeneralTools.ReadDoubleInXMLFile(ParentObject, "UpperLimit", 0.0, -1);
			this.lowerLimit = GeneralTools.ReadDoubleInXMLFile(ParentObject, "LowerLimit", 0.0, -1);
			for (int i = 0; i < 2; i++)
			{
				// Key for each value is the symbol of the strength type whose ordinal equals the
				// index.
				this.values[i] = GeneralTools.ReadDoubleInXMLFile(ParentObject, Material.GetStrengthTypeSymbol((TSteelParameterType)i), 0.0, -1);
			}
		}

		public override void ReadFromXMLFile(TXmlNode ParentObject)
		{
			this.upperLimit = GeneralTools.ReadDoubleInXML(ParentObject, "UpperLimit", 0.0, -1);
			this.lowerLimit = GeneralTools.ReadDoubleInXML(ParentObject, "LowerLimit", 0.0, -1);
			for (int i = 0; i < 2; i++)
			{
				this.values[i] = GeneralTools.ReadDoubleInXML(ParentObject, Material.GetStrengthTypeSymbol((TSteelParameterType)i), 0.0, -1);
			}
		}

		/// <summary>
		/// Writes LowerLimit, UpperLimit and then the two symbol-keyed values, the keys both
		/// readers expect.
		/// </summary>
		public override void WriteToXMLFile(TXmlNode ParentObject)
		{
			GeneralTools.WriteDoubleInXML(ParentObject, "LowerLimit", this.lowerLimit, -1);
			GeneralTools.WriteDoubleInXML(ParentObject, "UpperLimit", this.upperLimit, -1);
			for (int i = 0; i < 2; i++)
			{
				GeneralTools.WriteDoubleInXML(ParentObject, Material.GetStrengthTypeSymbol((TSteelParameterType)i), this.values[i], -1);
			}
		}

		public override void WriteToXMLFile(IXMLNode ParentObject)
		{
			GeneralTools.WriteDoubleInXMLFile(ParentObject, "LowerLimit", this.lowerLimit, -1);
			GeneralTools.WriteDoubleInXMLFile(ParentObject, "UpperLimit", this.upperLimit, -1);
			for (int i = 0; i < 2; i++)
			{
				GeneralTools.WriteDoubleInXMLFile(ParentObject, Material.GetStrengthTypeSymbol((TSteelParameterType)i), this.values[i], -1);
			}
		}
	}

	/// <summary>
	/// Legacy flat steel record: one yield and one ultimate strength per thickness band, plus eight
	/// separate gamma factors.
	/// </summary>
	[Serializable]
	[TUnitName("Galretia.Material")]
	[StructLayout(LayoutKind.Auto)]
	public struct TOldSteelParameters
	{
		public double Steel_fy_16;
		public double Steel_fu_16;
		public double Steel_fy_16_40;
		public double Steel_fu_16_40;
		public double Steel_fy_40_63;
		public double Steel_fu_40_63;
		public double Steel_fy_63_80;
		public double Steel_fu_63_80;
		public double Steel_fy_80_100;
		public double Steel_fu_80_100;
		public double Steel_fy_100_150;
		public double Steel_fu_100_150;
		public double Steel_GammaM0;
		public double Steel_GammaM1;
		public double Steel_GammaM2;
		public double Steel_GammaM3;
		public double Steel_GammaM4;
		public double Steel_GammaM5;
		public double Steel_GammaM6;
		public double Steel_GammaM7;
    
		/// <summary>
		/// Builds a TNormParameters with the eight gamma factors copied into Steel_GammaM[0..7] and
		/// six strength bands. The yield value goes to values[0] and the ultimate to values[1]. For
		/// example, Steel_fy_16_40 lands in strengths[1].values[0], with upperLimit 40.
		/// </summary>
		public TNormParameters ConvertToSteelParameters()
		{
			TNormItem locItem;
			int i;
			TNormParameters result = new TNormParameters();
			// Writes indices 0 to 7 directly, so this relies on the new TNormParameters already
			// holding a Steel_GammaM array of at least eight entries.
			result.Steel_GammaM[0] = this.Steel_GammaM0;
			result.Steel_GammaM[1] = this.Steel_GammaM1;
			result.Steel_GammaM[2] = this.Steel_GammaM2;
			result.Steel_GammaM[3] = this.Steel_GammaM3;
			result.Steel_GammaM[4] = this.Steel_GammaM4;
			result.Steel_GammaM[5] = this.Steel_GammaM5;
			result.Steel_GammaM[6] = this.Steel_GammaM6;
			result.Steel_GammaM[7] = this.Steel_GammaM7;
			// Array.Resize leaves the new reference slots null, so the loop allocates a TNormItem
			// in each of the six slots before Assign is called on them.
			Array.Resize(ref result.strengths, 6);
			for (i = 0; i < 6; i++)
			{
				result.strengths[i] = new TNormItem();
			}
			// One scratch item is overwritten for each band and passed to Assign, so the result
			// depends on Assign copying its fields rather than keeping the item. The scratch
			// item's lowerLimit is never set here.
			locItem = new TNormItem();
			locItem.upperLimit = 16.0;
			locItem.values[0] = this.Steel_fy_16;
			locItem.values[1] = this.Steel_fu_16;
			result.strengths[0].Assign(locItem);
			locItem.upperLimit = 40;
			locItem.values[0] = this.Steel_fy_16_40;
			locItem.values[1] = this.Steel_fu_16_40;
			result.strengths[1].Assign(locItem);
			locItem.upperLimit = 63;
			locItem.values[0] = this.Steel_fy_40_63;
			locItem.values[1] = this.Steel_fu_40_63;
			result.strengths[2].Assign(locItem);
			locItem.upperLimit = 80;
			locItem.values[0] = this.Steel_fy_63_80;
			locItem.values[1] = this.Steel_fu_63_80;
			result.strengths[3].Assign(locItem);
			locItem.upperLimit = 100;
			locItem.values[0] = this.Steel_fy_80_100;
			locItem.values[1] = this.Steel_fu_80_100;
			result.strengths[4].Assign(locItem);
			locItem.upperLimit = 150;
			locItem.values[0] = this.Steel_fy_100_150;
			locItem.values[1] = this.Steel_fu_100_150;
			result.strengths[5].Assign(locItem);
			// Releases the scratch item only after all six bands have been assigned from it.
			locItem.Free();
			return result;
		}
	}

	/// <summary>
	/// Legacy concrete and reinforcement record with the same field names as TConcreteParameters.
	/// </summary>
	[TUnitName("Galretia.Material")]
	[StructLayout(LayoutKind.Auto)]
	public struct TOldConcreteParameters
	{
		public double LongReinforcement_fyk;
		public double TransReinforcement_fywk;
		public double Concrete_fck;
		public double Concrete_fct;
		public double Concrete_Gammac;
		public double Reinforcement_Gammas;
		public double Concrete_CreepFactorForStressLimit;
		public double Concrete_CreepFactorForDeformation;    
		public double Reinforcement_MinimumRatio;
		public double Reinforcement_MaximumRatio;
    
		public double Reinforcement_LimitStressFor_SLS_RC;
		public bool Concrete_WithLimitationForCompressiveStressInRareCombination;
		public double Concrete_LimitationForCompressiveStressInConCreteInRareCombination;
		public bool Concrete_LimitationForCompressiveStressInRareCombinationAfterCreep;
		public bool Concrete_WithLimitationForCompressiveStressInQuasi_PermanentCombination;
		public double Concrete_LimitationForCompressiveStressInQuasi_PermanentCombination;
		public bool Concrete_LimitationForCompressiveStressInQuasi_PermanentCombinationAfterCreep;
		public double Concrete_ShearResistanceTakenIntoAccount;
		public bool Concrete_WithVerificationOfBucklingForAdditionalExcentricity;
		public double Concrete_AdditionalExcentricityForBucklingVerification;
		public int Concrete_Prejudicial;
    
		/// <summary>
		/// Plain one-to-one field copy. A field added to either struct is not carried over unless a
		/// line is added here.
		/// </summary>
		public TConcreteParameters ConvertToConcreteParameters()
		{
			TConcreteParameters result = new TConcreteParameters();
			result.LongReinforcement_fyk = this.LongReinforcement_fyk;
			result.TransReinforcement_fywk = this.TransReinforcement_fywk;
			result.Concrete_fck = this.Concrete_fck;
			result.Concrete_fct = this.Concrete_fct;
			result.Concrete_Gammac = this.Concrete_Gammac;
			result.Reinforcement_Gammas = this.Reinforcement_Gammas;
			result.Concrete_CreepFactorForStressLimit = this.Concrete_CreepFactorForStressLimit;
			result.Concrete_CreepFactorForDeformation = this.Concrete_CreepFactorForDeformation;
			result.Reinforcement_MinimumRatio = this.Reinforcement_MinimumRatio;
			result.Reinforcement_MaximumRatio = this.Reinforcement_MaximumRatio;
			result.Reinforcement_LimitStressFor_SLS_RC = this.Reinforcement_LimitStressFor_SLS_RC;
			result.Concrete_WithLimitationForCompressiveStressInRareCombination = this.Concrete_WithLimitationForCompressiveStressInRareCombination;
			result.Concrete_LimitationForCompressiveStressInConCreteInRareCombination = this.Concrete_LimitationForCompressiveStressInConCreteInRareCombination;
			result.Concrete_LimitationForCompressiveStressInRareCombinationAfterCreep = this.Concrete_LimitationForCompressiveStressInRareCombinationAfterCreep;
			result.Concrete_WithLimitationForCompressiveStressInQuasi_PermanentCombination = this.Concrete_WithLimitationForCompressiveStressInQuasi_PermanentCombination;
			result.Concrete_LimitationForCompressiveStressInQuasi_PermanentCombination = this.Concrete_LimitationForCompressiveStressInQuasi_PermanentCombination;
			result.Concrete_LimitationForCompressiveStressInQuasi_PermanentCombinationAfterCreep = this.Concrete_LimitationForCompressiveStressInQuasi_PermanentCombinationAfterCreep;
			result.Concrete_ShearResistanceTakenIntoAccount = this.Concrete_ShearResistanceTakenIntoAccount;
			result.Concrete_WithVerificationOfBucklingForAdditionalExcentricity = this.Concrete_WithVerificationOfBucklingForAdditionalExcentricity;
			result.Concrete_AdditionalExcentricityForBucklingVerification = this.Concrete_AdditionalExcentricityForBucklingVerification;
			result.Concrete_Prejudicial = this.Concrete_Prejudicial;
			return result;
		}
	}

	/// <summary>
	/// A strength value tagged with the steel parameter type it belongs to.
	/// </summary>
	[StructLayout(LayoutKind.Auto)]
	[TUnitName("Galretia.Material")]
	[Serializable]
	public struct TStrengthValue
	{
		public double value;
		public TSteelParameterType spt;

		public void Assign(TStrengthValue item)
		{
			value = item.value;
			spt = item.spt;
		}

		/// <summary>
		/// Values of different types are never equal. Matching types are then compared with
		/// GeneralTools.CompareReal at tolerance 1.0e-6 rather than exact equality.
		/// </summary>
		public bool Equals(TStrengthValue item)
		{
			bool result = spt == item.spt;
			if (result)
			{
				result = result && GeneralTools.CompareReal(value, item.value, 1.0e-6);
			}
			return result;
		}
	}

	/// <summary>
	/// Pair of integer markers for a section's beginning and end.
	/// </summary>
	[StructLayout(LayoutKind.Auto)]
	[TUnitName("Galretia.Section")]
	[Serializable]
	public struct TVariableSize
	{
		public int afmBegin;
		public int afmEnd;
	}

	/// <summary>
	/// Flat record of section properties. Kup and Kdown are arrays, so assigning one
	/// TSectionProperty to another shares those arrays until gp is called on the copy.
	/// </summary>
	[StructLayout(LayoutKind.Auto)]
	[TUnitName("Galretia.Section")]
	[Serializable]
	public struct TSectionProperty
	{
		public double Surface;
		public double Sy;
		public double Sz;
		public double Iy;
		public double Iz;
		public double Ys;
		public double Zs;
		public double Iyz;
		public double alpha;
		public double Wyu;
		public double Wyb;
		public double Wzl;
		public double Wzr;
		public double ry;
		public double rz;
		public double Ipsi;
		public double Izetha;
		public double Wply;
		public double Wplz;
		public double Yplyz;
		public double Zplyz;
		public double Avz;
		public double Avy;
		public double IT;
		public double Iw;
		public double Wzethau;
		public double Wzethab;
		public double Wpsiu;
		public double Wpsib;
		public double Zplpsizetha;
		public double Yplpsizetha;
		public double Wplzetha;
		public double Wplpsi;
		public int SectionClassN;
		public int SectionClassMy;
		public int SectionClassMz;
		public int SectionClassNCalculationType;
		public int SectionClassMyCalculationType;
		public int SectionClassMzCalculationType;
		public doublexy D;
		public double WT;
		public int SectionClassY;
		public int SectionClassZ;
		public double AceffC;
		public double WeffYu;
		public double WeffYb;
		public double eNy;
		public double alphaY;
		public double WeffZu;
		public double WeffZb;
		public double eNz;
		public double alphaZ;
		public double fya;
		public double fyb;
		public double Gpm;
		public double Iye;
		public double Ize;
		public double VyRd;
		public double VzRd;
		public double Afl;
		public double Ifl;
		public double Wflweb;
		public double Wfllip;
		public double khup;
		public double khdown;
		public double[] Kup;
		public double[] Kdown;
		public double WeffUu;
		public double WeffUb;
		public double WeffVl;
		public double WeffVr;
		public double Fy_Thickness;
		public double ShearCenterY;
		public double ShearCenterZ;
		public double alphaLT;
		public double Nu;
		public double Mox;
		public double Moy;
		public double S;
		public double C;
		public double W;
		public double Lp;
		public bool LinkedUp;

		/// <summary>
		/// A default struct has Kup and Kdown null. This allocates both with three entries each and
		/// must run before they are indexed or before gp.
		/// </summary>
		public void __Initialize__()
		{
			Kup = new double[3];
			Kdown = new double[3];
		}
		
		/// <summary>
		/// Replaces both arrays with clones, so a struct copied by value no longer shares them with
		/// its source. Throws if the arrays are still null.
		/// </summary>
		public void gp()
		{
			Kup = (double[])Kup.Clone();
			Kdown = (double[])Kdown.Clone();
		}
	}
}
