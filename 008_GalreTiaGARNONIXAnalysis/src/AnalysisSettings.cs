/*
 * Holds analysis settings on two levels. A Settings object has a general KeyValues bag and a list
 * of StandardCheck entries. Each StandardCheck carries a Standards value, its own KeyValues bag,
 * and separate bar and plate lists of ElementSettings. Within each class, Clone, Equals and
 * GetStaticHashCode walk the same fields in the same order, so a new field must be added to all
 * three to keep equal objects cloning and hashing alike. Nested static KeyVal classes group named
 * string constants.
 */
using System;
using System.Collections.Generic;


using GalreTia.GARNONIX.General;

namespace GalreTia.GARNONIX.Analysis
{
	/// <summary>
	/// Top-level settings container. Equals and GetHashCode both derive from the current contents
	/// of General and StandardChecks, so editing either field changes the hash. An instance already
	/// stored as a dictionary key or hash set member should therefore not be edited in place.
	/// </summary>
	[Serializable]
	public class Settings : ICloneable, IEquatable<Settings>, IHasheable
	{
		/// <summary>
		/// Equals calls General.Equals directly, so General must be non-null on the instance being
		/// compared, or a NullReferenceException follows. The constructor guarantees this for new
		/// instances.
		/// </summary>
		public KeyValues General;

		/// <summary>
		/// The hash folds these entries in index order, so reordering the list changes
		/// GetStaticHashCode. Whether Equals also treats order as significant depends on the flag
		/// passed to InternalTools.AreEqual.
		/// </summary>
		public List<StandardCheck> StandardChecks;

		public Settings()
		{
			General = new KeyValues();

			StandardChecks = new List<StandardCheck>();
		}

		/// <summary>
		/// Several constants hold a value that differs from their name. For example,
		/// ImperfectionDirectionFixedDirAngle holds "ImperfectionDirectionAngle" and
		/// CodeCheckLightingStandard holds "LightingStandard". Any code that matches on text sees
		/// the value, not the constant name.
		/// </summary>
		public static class KeyVal
		{
			public const string ConcreteStandard = "ConcreteStandard";
			public const string StainlessSteelStandard = "StainlessSteelStandard";
			public const string SteelStandard = "SteelStandard";
			public const string TimberStandard = "TimberStandard";

			public const string AnalysisOrder = "AnalysisOrder";
			public const string AnalysisOrderFirstOrder = "FirstOrder";
			public const string AnalysisOrderSecondOrder = "SecondOrder";

			public const string ImperfectionDirection = "ImperfectionDirection";
			public const string ImperfectionDirectionAutomatic = "Automatic";
			public const string ImperfectionDirectionFixed = "Fixed";
			public const string ImperfectionDirectionFixedDirAngle = "ImperfectionDirectionAngle";
			public const string ImperfectionDirectionLargestHorizontalDeflection = "LargestHorizontalDeflection";
			public const string ImperfectionDirectionGlobalXZ = "GlobalXZ";
			public const string ImperfectionDirectionGlobalX = "GlobalX";
			public const string ImperfectionDirectionGlobalZ = "GlobalZ";

			public const string JointBehaviour = "JointBehaviour";
			public const string JointBehaviourCompleteDiagram = "CompleteDiagram";
			public const string JointBehaviourAvoidPlasticity = "AvoidPlasticity";
			public const string JointBehaviourAvoidPlasticityLimit = "PlasticityLimit";
			public const string JointBehaviourSj = "Sj";
			public const string JointBehaviourSjLimit = "PlasticityLimit";
			public const string JointBehaviourInitialStiffnessSjini = "InitialStiffnessSjini";

			public const string DynamicSolver = "DynamicSolver";
			public const string DynamicSolverGalreTia = "GalreTia";
			public const string DynamicSolverDDS = "DDS";

			public const string DynamicSubSolver = "DynamicSubSolver";
			public const string DynamicSubSolverSubspace = "Subspace";
			public const string DynamicSubSolverLanczos = "Lanczos";
			public const string DynamicSubSolverInverseI = "InverseI";

			public const string DampingType = "DampingType";
			public const string DampingTypeRayleigh = "Rayleigh";
			public const string DampingTypeMeasured = "Measured";

			public const string CodeCheckLightingStandard = "LightingStandard";

			public const string BucklingAnalysisStrategyY = "BucklingAnalysisStrategyY";
			public const string BucklingAnalysisStrategyZ = "BucklingAnalysisStrategyZ";

			public const string BucklingAnalysisStrategyDisplaceableNodes = "DisplaceableNodes";
			public const string BucklingAnalysisStrategyNonDisplaceableNodes = "NonDisplaceableNodes";
			public const string BucklingAnalysisStrategySemiDisplaceableNodes = "SemiDisplaceableNodes";

			public const string MaximumIterationsNonlinearities = "MaximumIterationsNonlinearities";
			public const string MaximumIterationsSecondOrder = "MaximumIterationsSecondOrder";

			public const string SoilReferenceCombinationID = "SoilReferenceCombinationID";
			public const string SoilMaximumIterations = "SoilMaximumIterations";
			public const string SoilRemovedGroundDivisions = "SoilRemovedGroundDivisions";

			public const string MinimumNumberOfModes = "MinimumNumberOfModes";
			public const string MaximumNumberOfModes = "MaximumNumberOfModes";
			public const string MaximumIterationsDynamic = "MaximumIterationsDynamic";
			public const string DynamicReferenceCombinationID = "DynamicReferenceCombinationID";

			public const string StainlessSteelSlsCombinationForEs = "StainlessSteelSLSCombinationForEs";
			public const string ConcreteCrackingReinforcementType = "ConcreteCrackingReinforcementType";

			public const string CodeCheckMethod = "CodeCheckMethod";
			public const string BucklingCombinationIndex = "BucklingCombinationIndex";

			public const string TakeGlobalImperfectionsIntoAccount = "TakeGlobalImperfectionsIntoAccount";
			public const string UseRealJointStiffness = "UseRealJointStiffness";

			public const string ConcreteTakeCrackingIntoAccount = "ConcreteTakeCrackingIntoAccount";
			public const string ConcreteTakeCreepIntoAccount = "ConcreteTakeCreepIntoAccount";
			public const string ConcreteExtendCrackingToAxialForces = "ConcreteExtendCrackingToAxialForces";
			public const string TimberTakeCreepIntoAccount = "TimberTakeCreepIntoAccount";

			public const string CalculateSubiterationsAndModes = "CalculateSubiterationsAndModes";
			public const string UseLumpedMatrix = "UseLumpedMatrix";
			public const string MaximumNumberOfModesPerStage = "MaximumNumberOfModesPerStage";

			public const string TakeShearDeformationIntoAccountForBars = "TakeShearDeformationIntoAccountForBars";

			public const string CompleteStaticAnalysis = "CompleteStaticAnalysis";
			public const string StainlessSteelUseSecantModulusForDeformation = "StainlessSteelUseSecantModulusForDeformation";

			public const string CodeCheckAutoGroup = "CodeCheckAutoGroup";
			public const string CodeCheckUseBarFilter = "CodeCheckUseBarFilter";
			public const string CodeCheckUseGlobalBarFilter = "CodeCheckUseGlobalBarFilter";
			public const string BucklingCalculateForAll = "BucklingCalculateForAll";
			public const string BucklingCalculateY = "BucklingCalculateY";
			public const string BucklingCalculateZ = "BucklingCalculateZ";
			public const string BucklingAutoGroupY = "BucklingAutoGroupY";
			public const string BucklingAutoGroupZ = "BucklingAutoGroupZ";
			public const string SecondOrderPrecision = "SecondOrderPrecision";
			public const string ImperfectionsFactor = "ImperfectionsFactor";

			public const string ConcreteBeta1 = "ConcreteBeta1";
			public const string ConcreteBeta2 = "ConcreteBeta2";

			public const string SoilLevel = "SoilLevel";
			public const string SoilLayerResolution = "SoilLayerResolution";
			public const string SoilMaximumDepth = "SoilMaximumDepth";
			public const string SoilStressTolerance = "SoilStressTolerance";

			public const string DampingRatioMode = "DampingRatioMode";
			public const string DampingRatioMode1 = "DampingRatioMode1";
			public const string DampingRatioMode2 = "DampingRatioMode2";
			public const string DampingRatioMode3 = "DampingRatioMode3";
			public const string DampingRatioMode4 = "DampingRatioMode4";
			public const string DampingRatioMode5 = "DampingRatioMode5";
			public const string DampingRatioMode6 = "DampingRatioMode6";
			public const string DampingRatioMode7 = "DampingRatioMode7";
			public const string DampingRatioMode8 = "DampingRatioMode8";
			public const string DampingRatioMode9 = "DampingRatioMode9";
			public const string DampingRatioMode10 = "DampingRatioMode10";

			public const string MinimumFrequency = "MinimumFrequency";
			public const string MaximumFrequency = "MaximumFrequency";

			public const string CodeCheckFilterPercentageGlobal = "CodeCheckFilterPercentageGlobal";
			public const string CodeCheckFilterPercentageN = "CodeCheckFilterPercentageN";
			public const string CodeCheckFilterPercentageVy = "CodeCheckFilterPercentageVy";
			public const string CodeCheckFilterPercentageVz = "CodeCheckFilterPercentageVz";
			public const string CodeCheckFilterPercentageTx = "CodeCheckFilterPercentageTx";
			public const string CodeCheckFilterPercentageMy = "CodeCheckFilterPercentageMy";
			public const string CodeCheckFilterPercentageMz = "CodeCheckFilterPercentageMz";
			public const string CodeCheckFilterPercentageSigmaCy = "CodeCheckFilterPercentageSigmaCy";
			public const string CodeCheckFilterPercentageSigmaTy = "CodeCheckFilterPercentageSigmaTy";
			public const string CodeCheckFilterPercentageSigmaCz = "CodeCheckFilterPercentageSigmaCz";
			public const string CodeCheckFilterPercentageSigmaTz = "CodeCheckFilterPercentageSigmaTz";

		}

		#region ICloneable Members

		/// <summary>
		/// Builds a new Settings, then overwrites the constructor's empty defaults with
		/// General.Clone() and the result of InternalTools.CloneList. The clone is never given the
		/// original field references directly.
		/// </summary>
		public object Clone()
		{
			Settings setting = new Settings();
			setting.General = (KeyValues)this.General.Clone();

			setting.StandardChecks = InternalTools.CloneList(StandardChecks);

			return setting;
		}

		#endregion

		#region IEquatable<Settings> Members

		/// <summary>
		/// Null gives false. Otherwise General is compared first and then the StandardChecks lists,
		/// returning false at the first difference.
		/// </summary>
		public bool Equals(Settings other)
		{
			if (other == null) return false;

			if (!this.General.Equals(other.General)) return false;
			if (!InternalTools.AreEqual(StandardChecks, other.StandardChecks, true)) return false;

			return true;
		}

		/// <summary>
		/// The is test fails for null and for unrelated types, so both return false without
		/// reaching the typed overload. An instance of a derived class passes and is compared on
		/// its Settings fields only.
		/// </summary>
		public override bool Equals(object other)
		{
			if (!(other is Settings)) return false;

			return Equals((Settings)other);
		}

		/// <summary>
		/// Combines field hashes by repeated multiply-and-add in uint, which wraps on overflow in
		/// C#'s default unchecked context. The final cast to int keeps the same 32 bits, so any
		/// total above int.MaxValue comes out negative.
		/// </summary>
		public int GetStaticHashCode()
		{
			uint hash = 73;

			hash = 65111 * hash + (uint)ExternalTools.GetStaticHashCode(this.General, Hashfunction.CRC32);

			// The list gets its own running hash, seeded at 47 and folded into the outer hash as a
			// single value. A null list and an empty list both leave subHash at 47 and so hash
			// alike. Swapping two entries generally changes the result, because each step
			// multiplies the previous total by 66359 before adding the next entry's hash.
			uint subHash = 47;
			if (StandardChecks != null)
			{
				for (int i = 0; i < StandardChecks.Count; i++)
				{
					subHash = 66359 * subHash + (uint)ExternalTools.GetStaticHashCode(StandardChecks[i], Hashfunction.CRC32);
				}
			}
			hash = 65111 * hash + subHash;

			return (int)hash;
		}

		/// <summary>
		/// Returns GetStaticHashCode, so dictionaries and hash sets use the same CRC32-based value.
		/// </summary>
		public override int GetHashCode()
		{
			return GetStaticHashCode();
		}

		#endregion
	}

	/// <summary>
	/// Settings for one checked standard: which Standards value applies, a KeyValues bag of its
	/// own, and per-element settings split into bar and plate lists. It follows the same clone,
	/// equality and hash pattern as Settings, with Standard handled first in each method.
	/// </summary>
	[Serializable]
	public class StandardCheck : ICloneable, IEquatable<StandardCheck>, IHasheable
	{
		/// <summary>
		/// Clone assigns this field directly rather than cloning it, and Equals compares it with
		/// !=.
		/// </summary>
		public Standards Standard;

		public KeyValues General;

		/// <summary>
		/// Bars and Plates are hashed separately, each with its own subHash seeded at 47. Moving an
		/// unchanged entry from Bars to Plates therefore changes the hash.
		/// </summary>
		public List<ElementSettings> Bars;
		public List<ElementSettings> Plates;

		/// <summary>
		/// Several values differ from the constant names, such as "k_z", "m_cr" and "Use_6_3_2_2".
		/// Code matching by text must use those values.
		/// </summary>
		public static class KeyVal
		{
			public const string BucklingLengthStrongAxis = "BucklingLengthStrongAxis";
			public const string BucklingLengthWeakAxis = "BucklingLengthWeakAxis";

			public const string Kz = "k_z";
			public const string Kw = "k_w";
			public const string Lambda_lt0 = "lambda_lt0";
			public const string Beta_lt = "beta_lt";
			public const string C1 = "c_1";
			public const string Mcr = "m_cr";
			public const string Use6_3_2_2 = "Use_6_3_2_2";

			public const string TopSupport = "TopSupport";
			public const string BottomSupport = "BottomSupport";
		}

		public StandardCheck() {
			General = new KeyValues();

			Bars = new List<ElementSettings>();
			Plates = new List<ElementSettings>();
		}

		#region ICloneable Members

		/// <summary>
		/// Standard is assigned directly, while General and both lists are copied through Clone and
		/// InternalTools.CloneList.
		/// </summary>
		public object Clone()
		{
			StandardCheck clone = new StandardCheck();

			clone.Standard = this.Standard;
			clone.General = (KeyValues)this.General.Clone();

			clone.Bars = InternalTools.CloneList(Bars);
			clone.Plates = InternalTools.CloneList(Plates);

			return clone;
		}

		#endregion

		#region IEquatable<StandardCheck> Members

		/// <summary>
		/// Compares Standard, General, Bars and Plates in that order and returns false at the first
		/// mismatch. A null argument returns false at once.
		/// </summary>
		public bool Equals(StandardCheck other)
		{
			if (other == null) return false;

			if (this.Standard != other.Standard) return false;
			if (!this.General.Equals(other.General)) return false;
			if (!InternalTools.AreEqual(this.Bars, other.Bars, true)) return false;
			if (!InternalTools.AreEqual(this.Plates, other.Plates, true)) return false;

			return true;
		}

		public override bool Equals(object other)
		{
			if (!(other is StandardCheck)) return false;

			return Equals((StandardCheck)other);
		}

		/// <summary>
		/// Uses the same scheme as Settings.GetStaticHashCode, but with seed 79 and multiplier
		/// 65269. Trace with empty Bars and Plates: after Standard and General give a running value
		/// h, the code applies h = 65269*h + 47 twice, once per list. Even empty lists therefore
		/// still change the result.
		/// </summary>
		public int GetStaticHashCode()
		{
			uint hash = 79;

			hash = 65269 * hash + (uint)ExternalTools.GetStaticHashCode(this.Standard, Hashfunction.CRC32);
			hash = 65269 * hash + (uint)ExternalTools.GetStaticHashCode(this.General, Hashfunction.CRC32);

			uint subHash = 47;
			if (this.Bars != null)
			{
				for (int i = 0; i < this.Bars.Count; i++)
				{
					subHash = 66359 * subHash + (uint)ExternalTools.GetStaticHashCode(this.Bars[i], Hashfunction.CRC32);
				}
			}
			hash = 65269 * hash + subHash;
			// Resets the running list hash before Plates, so the Bars total does not carry into
			// the Plates value.
			subHash = 47;
			if (this.Plates != null)
			{
				for (int i = 0; i < this.Plates.Count; i++)
				{
					subHash = 66359 * subHash + (uint)ExternalTools.GetStaticHashCode(this.Plates[i], Hashfunction.CRC32);
				}
			}
			hash = 65269 * hash + subHash;

			return (int)hash;
		}

		public override int GetHashCode()
		{
			return GetStaticHashCode();
		}

		#endregion
	}

}
