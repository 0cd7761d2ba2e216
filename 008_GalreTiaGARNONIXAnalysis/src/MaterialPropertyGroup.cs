/*
 * Groups a material's properties under one design standard, split into four lists: numeric values,
 * flags, texts and functions. Equals and the static hash cover Standard, UserDefined and all four
 * lists in order. The content and critical-content hashes sum each list's element hashes, so
 * element order does not change them. Every list comparison and hash delegates to the same-named
 * method of the element type. The nested KeyVal class collects string constants named after
 * material properties.
 */
using GalreTia.GARNONIX;
using GalreTia.GARNONIX.General;
using GalreTia.GARNONIX.Math;
using System;
using System.Collections.Generic;


namespace GalreTia.GARNONIX.Analysis
{
	[Serializable, CheckEqualContent]
	public class MaterialPropertyGroup : ICloneable, IEquatable<MaterialPropertyGroup>, IEquatableContent<MaterialPropertyGroup>, IEquatableContent, IHasheable
	{
		#region Variables
		/// <summary>
		/// Left out of every comparison and hash.
		/// </summary>
		[IsNotContent, IsForDatabase]
		public int ID;

		/// <summary>
		/// Compared at all three levels, so two groups with different standards never have equal or
		/// equal-content results.
		/// </summary>
		public Standards Standard;
		public bool UserDefined;


		/// <summary>
		/// All four lists carry this attribute. The content hashes below add element hashes instead
		/// of folding them, which keeps the result independent of element order.
		/// </summary>
		[IgnoreOrderForContent]
		public List<PropertyValue> Values;
		[IgnoreOrderForContent]
		public List<PropertyFlag> Flags;
		[IgnoreOrderForContent]
		public List<PropertyText> Texts;
		[IgnoreOrderForContent]
		public List<PropertyFunction> Functions;

		#endregion
		#region Methods
		/// <summary>
		/// Only Standard needs setting here. UserDefined keeps the bool default of false, and the
		/// constructor creates the lists.
		/// </summary>
		void Initialize()
		{
			Standard = Standards.NotSpecified;
		}
		#endregion
		#region Constructors
		public MaterialPropertyGroup()
		{
			// The lists start empty, not null, so each list of a fresh group hashes to its seed of
			// 47.
			Values = new List<PropertyValue>();
			Flags = new List<PropertyFlag>();
			Texts = new List<PropertyText>();
			Functions = new List<PropertyFunction>();

			Initialize();
		}
		#endregion
		#region Clone
		public object Clone()
		{
			// Each list is produced through InternalTools.CloneList rather than by reference
			// assignment. ID is copied even though no comparison reads it.
			MaterialPropertyGroup temp = new MaterialPropertyGroup();

			temp.ID = this.ID;
			temp.Standard = this.Standard;
			temp.UserDefined = this.UserDefined;
			temp.Values = InternalTools.CloneList(this.Values);
			temp.Flags = InternalTools.CloneList(this.Flags);
			temp.Texts = InternalTools.CloneList(this.Texts);
			temp.Functions = InternalTools.CloneList(this.Functions);


			return temp;
		}
		#endregion
		#region Equality
		public bool Equals(MaterialPropertyGroup other)
		{
			if ((object)other == null) { return false; }

			// Checks go in a fixed order and return at the first mismatch: the two scalar fields
			// first, then Values, Flags, Texts and Functions.
			if (this.Standard != other.Standard) { return false; }
			if (this.UserDefined != other.UserDefined) { return false; }
			if (!InternalTools.AreEqual(this.Values, other.Values, true))
			{ return false; }
			if (!InternalTools.AreEqual(this.Flags, other.Flags, true))
			{ return false; }
			if (!InternalTools.AreEqual(this.Texts, other.Texts, true))
			{ return false; }
			if (!InternalTools.AreEqual(this.Functions, other.Functions, true))
			{ return false; }

			return true;
		}
		public override bool Equals(object other)
		{
			if (!(other is MaterialPropertyGroup))
			{ return false; }

			return this.Equals((MaterialPropertyGroup)other);
		}
		#endregion
		#region Hash
		public int GetStaticHashCode()
		{
			unchecked
			{
				// Seed 53 and multiplier 65447 mix the fields. Each list contributes one folded
				// sub-hash seeded with 47.
				uint hash = 53;
				hash = hash * 65447 + (uint)ExternalTools.GetStaticHashCode(Standard, Hashfunction.CRC32);
				hash = hash * 65447 + (uint)ExternalTools.GetStaticHashCode(UserDefined, Hashfunction.CRC32);

				// Ordered fold with multiplier 66359. For element hashes a and b this yields
				// (47·66359 + a)·66359 + b, which changes if a and b swap, matching the ordered
				// list comparison in Equals. A null list is skipped and contributes 47, the same
				// as an empty one.
				uint hashValues = 47;
				if (Values != null)
					for (int i = 0; i < Values.Count; i++)
					{
						hashValues = hashValues * 66359 + (uint)ExternalTools.GetStaticHashCode(Values[i], Hashfunction.CRC32);
					}
				hash = hash * 65447 + hashValues;

				// The same fold repeats for Flags, Texts and Functions. Each sub-hash enters the
				// total at its own position, so identical sub-hashes in different lists are
				// multiplied by 65447 a different number of times.
				uint hashFlags = 47;
				if (Flags != null)
					for (int i = 0; i < Flags.Count; i++)
					{
						hashFlags = hashFlags * 66359 + (uint)ExternalTools.GetStaticHashCode(Flags[i], Hashfunction.CRC32);
					}
				hash = hash * 65447 + hashFlags;

				uint hashTexts = 47;
				if (Texts != null)
					for (int i = 0; i < Texts.Count; i++)
					{
						hashTexts = hashTexts * 66359 + (uint)ExternalTools.GetStaticHashCode(Texts[i], Hashfunction.CRC32);
					}
				hash = hash * 65447 + hashTexts;

				uint hashFunctions = 47;
				if (Functions != null)
					for (int i = 0; i < Functions.Count; i++)
					{
						hashFunctions = hashFunctions * 66359 + (uint)ExternalTools.GetStaticHashCode(Functions[i], Hashfunction.CRC32);
					}
				hash = hash * 65447 + hashFunctions;

				return (int)hash;
			}
		}
		public override int GetHashCode()
		{
			return this.GetStaticHashCode();
		}
		public int GetContentHashCode()
		{
			unchecked
			{
				// Same field sequence and seeds as the static hash, but the list elements are
				// hashed with their own GetContentHashCode.
				uint hash = 53;
				hash = hash * 65447 + (uint)ExternalTools.GetStaticHashCode(Standard, Hashfunction.CRC32);
				hash = hash * 65447 + (uint)ExternalTools.GetStaticHashCode(UserDefined, Hashfunction.CRC32);

				uint hashValues = 47;
				if (Values != null)
					for (int i = 0; i < Values.Count; i++)
					{
						// Summation instead of folding: elements a and b give 47 + a + b whatever
						// their order, so lists that are permutations of each other hash alike. A
						// null list still contributes 47.
						hashValues += (uint)Values[i].GetContentHashCode();
					}
				hash = hash * 65447 + hashValues;

				uint hashFlags = 47;
				if (Flags != null)
					for (int i = 0; i < Flags.Count; i++)
					{
						hashFlags += (uint)Flags[i].GetContentHashCode();
					}
				hash = hash * 65447 + hashFlags;

				uint hashTexts = 47;
				if (Texts != null)
					for (int i = 0; i < Texts.Count; i++)
					{
						hashTexts += (uint)Texts[i].GetContentHashCode();
					}
				hash = hash * 65447 + hashTexts;

				uint hashFunctions = 47;
				if (Functions != null)
					for (int i = 0; i < Functions.Count; i++)
					{
						hashFunctions += (uint)Functions[i].GetContentHashCode();
					}
				hash = hash * 65447 + hashFunctions;

				return (int)hash;
			}
		}

		/// <summary>
		/// Same structure as the content hash, but each element supplies its
		/// GetCriticalContentHashCode instead.
		/// </summary>
		public int GetCriticalContentHashCode()
		{
			unchecked
			{
				uint hash = 53;
				hash = hash * 65447 + (uint)ExternalTools.GetStaticHashCode(Standard, Hashfunction.CRC32);
				hash = hash * 65447 + (uint)ExternalTools.GetStaticHashCode(UserDefined, Hashfunction.CRC32);

				uint hashValues = 47;
				if (Values != null)
					for (int i = 0; i < Values.Count; i++)
					{
						hashValues += (uint)Values[i].GetCriticalContentHashCode();
					}
				hash = hash * 65447 + hashValues;

				uint hashFlags = 47;
				if (Flags != null)
					for (int i = 0; i < Flags.Count; i++)
					{
						hashFlags += (uint)Flags[i].GetCriticalContentHashCode();
					}
				hash = hash * 65447 + hashFlags;

				uint hashTexts = 47;
				if (Texts != null)
					for (int i = 0; i < Texts.Count; i++)
					{
						hashTexts += (uint)Texts[i].GetCriticalContentHashCode();
					}
				hash = hash * 65447 + hashTexts;

				uint hashFunctions = 47;
				if (Functions != null)
					for (int i = 0; i < Functions.Count; i++)
					{
						hashFunctions += (uint)Functions[i].GetCriticalContentHashCode();
					}
				hash = hash * 65447 + hashFunctions;

				return (int)hash;
			}
		}
		#endregion
		#region Content
		public bool HasEqualContent(object other)
		{
			// Only the exact type reaches the typed overload. A subclass or an unrelated object
			// goes to Equals(object), which returns false unless it is a MaterialPropertyGroup.
			if (other == null) { return false; }
			if (other.GetType() == typeof(MaterialPropertyGroup))
			{ return this.HasEqualContent((MaterialPropertyGroup)other); }
			return this.Equals(other);
		}
		public bool HasEqualCriticalContent(object other)
		{
			if (other == null) { return false; }
			if (other.GetType() == typeof(MaterialPropertyGroup))
			{ return this.HasEqualCriticalContent((MaterialPropertyGroup)other); }
			return this.Equals(other);
		}

		public bool HasEqualContent(MaterialPropertyGroup other)
		{
			if ((object)other == null) { return false; }
			if (this.Standard != other.Standard) { return false; }
			if (this.UserDefined != other.UserDefined) { return false; }
			// Each list goes through InternalTools.AreEqualContent with false as the third
			// argument, where Equals passes true to AreEqual. The method stops at the first list
			// that differs.
			if (!InternalTools.AreEqualContent(this.Values, other.Values, false))
			{ return false; }
			if (!InternalTools.AreEqualContent(this.Flags, other.Flags, false))
			{ return false; }
			if (!InternalTools.AreEqualContent(this.Texts, other.Texts, false))
			{ return false; }
			if (!InternalTools.AreEqualContent(this.Functions, other.Functions, false))
			{ return false; }

			return true;
		}

		public bool HasEqualCriticalContent(MaterialPropertyGroup other)
		{
			if ((object)other == null) { return false; }
			if (this.Standard != other.Standard) { return false; }
			if (this.UserDefined != other.UserDefined) { return false; }
			// The critical comparison uses the two-argument AreEqualCriticalContent for each list,
			// in the same order as the other checks.
			if (!InternalTools.AreEqualCriticalContent(this.Values, other.Values))
			{ return false; }
			if (!InternalTools.AreEqualCriticalContent(this.Flags, other.Flags))
			{ return false; }
			if (!InternalTools.AreEqualCriticalContent(this.Texts, other.Texts))
			{ return false; }
			if (!InternalTools.AreEqualCriticalContent(this.Functions, other.Functions))
			{ return false; }
			return true;
		}
		#endregion
		#region Internal classes
		/// <summary>
		/// Every member is const, so its value is compiled into each assembly that references it
		/// and changes only after that assembly is rebuilt. Constant names and their string values
		/// do not share one spelling scheme, so refer to a key by its constant instead of retyping
		/// its text.
		/// </summary>
		public static class KeyVal
		{
			public const string YoungModulus = "Young Modulus";
			public const string TransversalYoungModulus = "Transversal Young Modulus";
			public const string PoissonRatio = "Poisson Ratio";
			public const string Density = "Density";
			public const string ThermalDilatationCoefficient = "Thermal Dilatation Coefficient";
			public const string Emissivity = "Emissivity";

			/// <summary>
			/// These values use short symbols with underscores rather than spaced words like the
			/// entries above.
			/// </summary>
			public const string Fck = "Fck";
			public const string Fct = "Fct";
			public const string Fcc = "Fcc";
			public const string FykReinfLong = "Fyk_reinf_long";
			public const string FywkReinfTrans = "Fywk_reinf_trans";

			public const string PhiStress = "Phi_stress";
			public const string PhiDeformation = "Phi_deformation";

			public const string MinRatioReinf = "MinRatio_reinf";
			public const string MaxRatioReinf = "MaxRatio_reinf";
			public const string MaxRatioFykSlsRc = "MaxRatio_fyk_sls_rc";
			public const string SigmaMaxCompressiveStressRc = "Sigma_max_compressive_stress_rc";
			public const string SigmaMaxCompressiveStressQpc = "Sigma_max_compressive_stress_qpc";
			public const string ShearResistanceTakenIntoAccount = "ShearResistanceTakenIntoAccount";
			public const string EccAdditionalBuckling = "Ecc_additional_buckling";
			public const string Prejudicial = "Prejudicial";
			public const string WithLimitationForCompressiveStressInRareCombination = "WithLimitationForCompressiveStressInRareCombination";
			public const string WithLimitationForCompressiveStressInRareCombinationAfterCreep = "WithLimitationForCompressiveStressInRareCombinationAfterCreep";
			public const string WithLimitationForCompressiveStressInQuasiPermanentCombination = "WithLimitationForCompressiveStressInQuasi_PermanentCombination";
			public const string WithLimitationForCompressiveStressInQuasi_PermanentCombinationAfterCreep = "WithLimitationForCompressiveStressInQuasiPermanentCombinationAfterCreep";
			public const string WithVerificationOfBucklingForAdditionalExcentricity = "WithVerificationOfBucklingForAdditionalExcentricity";

			/// <summary>
			/// From here on most values use a lower-case symbol, a comma and a qualifier, such as
			/// k_mod1,permanent.
			/// </summary>
			public const string TimberClass = "Timber Class";
			public const string FyTension = "f_y,tension";
			public const string FyCompression = "f_y,compression";
			public const string Fy90Tension = "f_y90,tension";
			public const string Fy90Compression = "f_y90,compression";
			public const string FyMoment = "f_y,moment";
			public const string FyShear = "f_y,shear";
			/// <summary>
			/// Three numbered k_mod keys exist for each of five durations (permanent, long term,
			/// medium term, short term and instantaneous), fifteen in all.
			/// </summary>
			public const string Kmod1Permanent = "k_mod1,permanent";
			public const string Kmod2Permanent = "k_mod2,permanent";
			public const string Kmod3Permanent = "k_mod3,permanent";
			public const string Kmod1LongTerm = "k_mod1,longterm";
			public const string Kmod2LongTerm = "k_mod2,longterm";
			public const string Kmod3LongTerm = "k_mod3,longterm";
			public const string Kmod1MediumTerm = "k_mod1,mediumterm";
			public const string Kmod2MediumTerm = "k_mod2,mediumterm";
			public const string Kmod3MediumTerm = "k_mod3,mediumterm";
			public const string Kmod1ShortTerm = "k_mod1,shortterm";
			public const string Kmod2ShortTerm = "k_mod2,shortterm";
			public const string Kmod3ShortTerm = "k_mod3,shortterm";
			public const string Kmod1Instantaneous = "k_mod1,instantaneous";
			public const string Kmod2Instantaneous = "k_mod2,instantaneous";
			public const string Kmod3Instantaneous = "k_mod3,instantaneous";
			public const string Kdef1 = "kdef_1";
			public const string Kdef2 = "kdef_2";
			public const string Kdef3 = "kdef_3";

			public const string Gamma_C = "Gamma_C";
			public const string Gamma_S = "Gamma_S";

			/// <summary>
			/// Eight numbered gamma_m keys, 0 through 7, have lower-case values, while Gamma_C and
			/// Gamma_S above keep a capital G.
			/// </summary>
			public const string Gamma_m0 = "gamma_m0";
			public const string Gamma_m1 = "gamma_m1";
			public const string Gamma_m2 = "gamma_m2";
			public const string Gamma_m3 = "gamma_m3";
			public const string Gamma_m4 = "gamma_m4";
			public const string Gamma_m5 = "gamma_m5";
			public const string Gamma_m6 = "gamma_m6";
			public const string Gamma_m7 = "gamma_m7";


			public const string Gamma_m = "gamma_m";
			public const string Gamma_m_Over_Eta_m = "gamma_m over eta_m";

			public const string Eta_t = "eta_t";
			public const string Eta_w1strength = "eta_w1,strength";
			public const string Eta_w2strength = "eta_w2,strength";
			public const string Eta_w3strength = "eta_w3,strength";
			public const string Eta_w1stiffness = "eta_w1,stiffness";
			public const string Eta_w2stiffness = "eta_w2,stiffness";
			public const string Eta_w3stiffness = "eta_w3,stiffness";

			public const string Phi1 = "phi1";
			public const string Phi2 = "phi2";
			public const string Phi3 = "phi3";

			/// <summary>
			/// Fifteen eta_mod keys follow the same numbering and the same five duration suffixes
			/// as the k_mod keys.
			/// </summary>
			public const string Eta_mod1Permanent = "eta_mod1,permanent";
			public const string Eta_mod2Permanent = "eta_mod2,permanent";
			public const string Eta_mod3Permanent = "eta_mod3,permanent";
			public const string Eta_mod1LongTerm = "eta_mod1,longterm";
			public const string Eta_mod2LongTerm = "eta_mod2,longterm";
			public const string Eta_mod3LongTerm = "eta_mod3,longterm";
			public const string Eta_mod1MediumTerm = "eta_mod1,mediumterm";
			public const string Eta_mod2MediumTerm = "eta_mod2,mediumterm";
			public const string Eta_mod3MediumTerm = "eta_mod3,mediumterm";
			public const string Eta_mod1ShortTerm = "eta_mod1,shortterm";
			public const string Eta_mod2ShortTerm = "eta_mod2,shortterm";
			public const string Eta_mod3ShortTerm = "eta_mod3,shortterm";
			public const string Eta_mod1Instantaneous = "eta_mod1,instantaneous";
			public const string Eta_mod2Instantaneous = "eta_mod2,instantaneous";
			public const string Eta_mod3Instantaneous = "eta_mod3,instantaneous";

			public const string n = "n";

			/// <summary>
			/// The constants after Capacitytype have values prefixed hc, and those after
			/// Conductivitytype have values prefixed tc.
			/// </summary>
			public const string Capacitytype = "Capacitytype";
			public const string CapacitytypeSteel = "hcSteel";
			public const string CapacitytypeCustom = "hcCustom";
			public const string CapacityTypeCustomThicknessDependent = "hcCustomThickness";
			public const string CapacitytypeStainlessSteel = "hcStainlessSteel";

			public const string Conductivitytype = "Conductivitytype";
			public const string ConductivitytypeSteel = "tcSteel";
			public const string ConductivitytypeConcreteMean = "tcConcrete_Mean";
			public const string ConductivitytypeNone = "tcNone";
			public const string ConductivitytypeCustom = "tcCustom";
			public const string ConductivitytypeStainlessSteel = "tcStainlessSteel";
			/// <summary>
			/// The three constants after MaterialSubType are plain lower-case words.
			/// </summary>
			public const string MaterialSubType = "MaterialSubType";

			public const string MaterialSubTypeFerritic = "ferritic";
			public const string MaterialSubTypeAustenitic = "austenitic";
			public const string MaterialSubTypeDuplex = "duplex";

		}
		#endregion
	}
}
