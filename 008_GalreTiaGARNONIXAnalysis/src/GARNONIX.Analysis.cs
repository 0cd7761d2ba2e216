/*
 * Defines serializable data for boundary conditions and soil. BoundaryCondition holds a type,
 * release mode, optional function reference, fixity and linear spring. SoilLayer holds a thickness
 * and PropertyValue entries, SoilProfile groups ordered layers with identity, name and database
 * bookkeeping, and SoilSupport refers to a profile by Guid. Every class has a defaulting
 * constructor, a Clone that fills a fresh instance, typed and object Equals, and a CRC32-based
 * GetStaticHashCode that GetHashCode returns. Doubles are compared with
 * InternalTools.CompareDouble but hashed from their invariant-culture "G" text.
 */
using System;
using System.Collections.Generic;


using GalreTia.GARNONIX.Analysis.Geometry;
using GalreTia.GARNONIX.General;



using Geometry = GalreTia.GARNONIX.Analysis.Geometry;

using System.Data.SqlTypes;


namespace GalreTia.GARNONIX.Analysis
{
	namespace Geometry
	{
		#region BoundaryCondition

		/// <summary>
		/// All six fields are copied, compared and hashed, in the same order in Clone, Equals and
		/// GetStaticHashCode.
		/// </summary>
		[Serializable]
		public class BoundaryCondition : ICloneable, IEquatable<BoundaryCondition>, IHasheable
		{
			public BoundaryConditionType BoundaryConditionType;
			public ReleaseMode ReleaseMode;
			public bool WithFunction;
			public int FunctionID;
			public bool IsFixed;
			public double LinearSpring;

			/********************************/

			private void Initialize()
			{
				BoundaryConditionType = BoundaryConditionType.PointDisplacement;
				WithFunction = false;
				// FunctionID starts at int.MinValue while WithFunction is false. Equals and the
				// hash still include FunctionID whatever WithFunction holds, so two conditions
				// that differ only in FunctionID compare unequal.
				FunctionID = int.MinValue;
				IsFixed = false;
				LinearSpring = 0.0;
				ReleaseMode = ReleaseMode.None;
			}

			/********************************/

			public BoundaryCondition()
			{
				Initialize();
			}

			/********************************/

			public object Clone()
			{
				// Starts from the constructor defaults and overwrites all six fields.
				BoundaryCondition clone = new BoundaryCondition();

				clone.BoundaryConditionType = this.BoundaryConditionType;
				clone.ReleaseMode = this.ReleaseMode;
				clone.WithFunction = this.WithFunction;
				clone.FunctionID = this.FunctionID;
				clone.IsFixed = this.IsFixed;
				clone.LinearSpring = this.LinearSpring;

				return clone;
			}

			/***************************/

			public bool Equals(BoundaryCondition other)
			{
				if (other == null) return false;

				if (this.BoundaryConditionType != other.BoundaryConditionType) return false;
				if (this.ReleaseMode != other.ReleaseMode) return false;
				if (this.WithFunction != other.WithFunction) return false;
				if (this.FunctionID != other.FunctionID) return false;
				if (this.IsFixed != other.IsFixed) return false;
				// LinearSpring goes through InternalTools.CompareDouble, while every other field
				// uses exact comparison.
				if (!InternalTools.CompareDouble(this.LinearSpring, other.LinearSpring)) return false;

				return true;
			}

			public override bool Equals(object other)
			{
				if (!(other is BoundaryCondition)) return false;

				return Equals((BoundaryCondition)other);
			}

			public int GetStaticHashCode()
			{
				uint hash = 109;

				hash = 65269 * hash + (uint)ExternalTools.GetStaticHashCode(this.BoundaryConditionType, Hashfunction.CRC32);

				hash = 65269 * hash + (uint)ExternalTools.GetStaticHashCode(this.ReleaseMode, Hashfunction.CRC32);
				hash = 65269 * hash + (uint)ExternalTools.GetStaticHashCode(this.WithFunction, Hashfunction.CRC32);
				hash = 65269 * hash + (uint)ExternalTools.GetStaticHashCode(this.FunctionID, Hashfunction.CRC32);
				hash = 65269 * hash + (uint)ExternalTools.GetStaticHashCode(this.IsFixed, Hashfunction.CRC32);
				// The double is hashed as its "G" text in the invariant culture, so the hash does
				// not change with the current culture. Example: 0.5 always becomes the string
				// "0.5", never "0,5" as it would under a culture that uses a decimal comma.
				hash = 65269 * hash + (uint)ExternalTools.GetStaticHashCode(this.LinearSpring.ToString("G", System.Globalization.CultureInfo.InvariantCulture), Hashfunction.CRC32);

				return (int)hash;
			}

			public override int GetHashCode()
			{
				return GetStaticHashCode();
			}
		}

		#endregion BoundaryCondition

		#region SoilLayer

		[Serializable]
		public class SoilLayer : ICloneable, IEquatable<SoilLayer>, IHasheable
		{
			#region Class IDs

			/// <summary>
			/// Values are short symbols such as "C", "A" and "E" rather than the constant names.
			/// Code matching by text sees the short form.
			/// </summary>
			public static class KeyVal
			{
				public const string GammaDry = "gamma_dry";
				public const string GammaHumid = "gamma_humid";
				public const string CompressibilityConstant = "C";
				public const string RecompressibilityConstant = "A";
				public const string OCR = "OCR";
				public const string DrainageRatio = "C_c";
				public const string ModulusOfElasticity = "E";
				public const string Alpha = "alpha";
			}

			#endregion

			#region Properties

			/// <summary>
			/// ID takes no part in Equals or GetStaticHashCode. Two layers with the same thickness
			/// and properties therefore compare equal even with different IDs, though Clone still
			/// copies ID.
			/// </summary>
			[IsNotContent]
			[IsForDatabase]
			public int ID;

			public double Thickness;
			public List<PropertyValue> Properties;

			#endregion

			/***************************/

			private void Initialize()
			{
				Thickness = 0.0;
			}

			/***************************/

			public SoilLayer()
			{
				// Properties is created before Initialize, which only sets Thickness. A new layer
				// thus has an empty, non-null property list.
				Properties = new List<PropertyValue>();

				Initialize();
			}

			/***************************/

			public object Clone()
			{
				SoilLayer clone = new SoilLayer();

				clone.ID = this.ID;
				clone.Thickness = this.Thickness;
				clone.Properties = InternalTools.CloneList(this.Properties);

				return clone;
			}

			/***************************/

			public bool Equals(SoilLayer other)
			{
				if (other == null) return false;

				if (!InternalTools.CompareDouble(this.Thickness, other.Thickness)) return false;
				if (!InternalTools.AreEqual(this.Properties, other.Properties, true)) return false;

				return true;
			}

			public override bool Equals(object other)
			{
				if (!(other is SoilLayer)) return false;

				return Equals((SoilLayer)other);
			}

			public int GetStaticHashCode()
			{
				uint hash = 131;

				hash = 65609 * hash + (uint)ExternalTools.GetStaticHashCode(this.Thickness.ToString("G", System.Globalization.CultureInfo.InvariantCulture), Hashfunction.CRC32);

				// A null or empty Properties list leaves subHash at 47. Entries are folded in
				// index order.
				uint subHash = 47;
				if (this.Properties != null)
				{
					for (int i = 0; i < this.Properties.Count; i++)
					{
						subHash = 66359 * subHash + (uint)ExternalTools.GetStaticHashCode(this.Properties[i], Hashfunction.CRC32);
					}
				}
				hash = 65609 * hash + subHash;

				return (int)hash;
			}

			public override int GetHashCode()
			{
				return GetStaticHashCode();
			}
		}

		#endregion

		#region SoilProfile

		/// <summary>
		/// Profile made of ordered layers plus bookkeeping fields. It offers three comparisons,
		/// Equals, HasEqualContent and HasEqualCriticalContent, each with a matching hash method.
		/// The Database*HashCode methods only forward to those hashes.
		/// </summary>
		[Serializable]
		[CheckEqualContent]
		public class SoilProfile : ICloneable, IEquatable<SoilProfile>, IEquatableContent<SoilProfile>, IHasheable
		{
			#region Properties

			public Guid ID;

			public ProfileType ProfileType;

			/// <summary>
			/// Name is the one field whose hashing changes between the static, content and
			/// critical-content hashes.
			/// </summary>
			public AliasedString Name;

			public bool BottomLayerFixed;
			public List<SoilLayer> Layers;

			public int Version;
			public DateTime LastChanged;
			public DatabaseStatus Status;

			[IsForDatabase]
			public bool ReadOnly;

			#endregion

			/***************************/

			private void Initialize()
			{
				ProfileType = ProfileType.Terzaghi;
				BottomLayerFixed = false;

				ReadOnly = false;
				Version = 1;
				// SqlDateTime.MinValue is the earliest value SQL Server's datetime type accepts,
				// unlike DateTime.MinValue. The default therefore stays within that type's range.
				LastChanged = SqlDateTime.MinValue.Value;
				Status = DatabaseStatus.Visible;
			}

			#region IDatabase

			/// <summary>
			/// DatabaseHashCode forwards to the static hash, and the two content variants below
			/// forward to their content counterparts.
			/// </summary>
			public int DatabaseHashCode()
			{
				return GetStaticHashCode();
			}

			#endregion

			#region IEquatableContent

			public int DatabaseContentHashCode()
			{
				return GetContentHashCode();
			}

			public int DatabaseCriticalContentHashCode()
			{
				return GetCriticalContentHashCode();
			}

			#endregion

			/***************************/

			public SoilProfile()
			{
				Name = new AliasedString();
				Layers = new List<SoilLayer>();

				Initialize();
			}

			/***************************/

			public object Clone()
			{
				SoilProfile clone = new SoilProfile();

				clone.ID = this.ID;
				clone.ProfileType = this.ProfileType;
				// Name is cloned and the layers go through CloneList. ReadOnly is copied as well,
				// although it plays no part in equality or hashing.
				clone.Name = (AliasedString)this.Name.Clone();
				clone.BottomLayerFixed = this.BottomLayerFixed;
				clone.Layers = InternalTools.CloneList(this.Layers);

				clone.Version = Version;
				clone.LastChanged = LastChanged;
				clone.Status = Status;
				clone.ReadOnly = ReadOnly;

				return clone;
			}

			/***************************/

			public bool Equals(SoilProfile other)
			{
				if (other == null) return false;

				// ID is compared first, so profiles with different Guids are never equal, whatever
				// their layers.
				if (!this.ID.Equals(other.ID)) return false;
				if (this.ProfileType != other.ProfileType) return false;
				if (!this.Name.Equals(other.Name)) return false;
				if (this.BottomLayerFixed != other.BottomLayerFixed) return false;
				if (!InternalTools.AreEqual(this.Layers, other.Layers, true)) return false;

				if (this.Version != other.Version) return false;
				// LastChanged is compared exactly, so two profiles that differ only in that
				// timestamp are not equal.
				if (this.LastChanged != other.LastChanged) return false;
				if (this.Status != other.Status) return false;

				// Not ReadOnly

				return true;
			}

			public override bool Equals(object other)
			{
				if (!(other is SoilProfile)) return false;

				return Equals((SoilProfile)other);
			}

			/// <summary>
			/// Uses seed 139 and multiplier 65731, with fields in the same order as Equals. The
			/// layer list has its own running subHash, folded in as one value before Version,
			/// LastChanged and Status.
			/// </summary>
			public int GetStaticHashCode()
			{
				uint hash = 139;

				hash = 65731 * hash + (uint)ExternalTools.GetStaticHashCode(this.ID, Hashfunction.CRC32);
				hash = 65731 * hash + (uint)ExternalTools.GetStaticHashCode(this.ProfileType, Hashfunction.CRC32);
				hash = 65731 * hash + (uint)ExternalTools.GetStaticHashCode(this.Name, Hashfunction.CRC32);
				hash = 65731 * hash + (uint)ExternalTools.GetStaticHashCode(this.BottomLayerFixed, Hashfunction.CRC32);

				uint subHash = 47;
				if (this.Layers != null)
				{
					for (int i = 0; i < this.Layers.Count; i++)
					{
						subHash = 66359 * subHash + (uint)ExternalTools.GetStaticHashCode(this.Layers[i], Hashfunction.CRC32);
					}
				}
				hash = 65731 * hash + subHash;

				hash = 65731 * hash + (uint)ExternalTools.GetStaticHashCode(this.Version, Hashfunction.CRC32);
				hash = 65731 * hash + (uint)ExternalTools.GetStaticHashCode(this.LastChanged, Hashfunction.CRC32);
				hash = 65731 * hash + (uint)ExternalTools.GetStaticHashCode(this.Status, Hashfunction.CRC32);

				// Not ReadOnly

				return (int)hash;
			}

			public override int GetHashCode()
			{
				return GetStaticHashCode();
			}

			#region IEquatableContent

			public int GetContentHashCode()
			{
				uint hash = 139;

				hash = 65731 * hash + (uint)ExternalTools.GetStaticHashCode(this.ID, Hashfunction.CRC32);
				hash = 65731 * hash + (uint)ExternalTools.GetStaticHashCode(this.ProfileType, Hashfunction.CRC32);
				// This is the only difference from GetStaticHashCode: Name contributes its own
				// GetContentHashCode instead of ExternalTools' CRC32 of the whole Name. Layers
				// still use their full static hash.
				hash = 65731 * hash + (uint)this.Name.GetContentHashCode();
				hash = 65731 * hash + (uint)ExternalTools.GetStaticHashCode(this.BottomLayerFixed, Hashfunction.CRC32);

				uint subHash = 47;
				if (this.Layers != null)
				{
					for (int i = 0; i < this.Layers.Count; i++)
					{
						subHash = 66359 * subHash + (uint)ExternalTools.GetStaticHashCode(this.Layers[i], Hashfunction.CRC32);
					}
				}
				hash = 65731 * hash + subHash;

				hash = 65731 * hash + (uint)ExternalTools.GetStaticHashCode(this.Version, Hashfunction.CRC32);
				hash = 65731 * hash + (uint)ExternalTools.GetStaticHashCode(this.LastChanged, Hashfunction.CRC32);
				hash = 65731 * hash + (uint)ExternalTools.GetStaticHashCode(this.Status, Hashfunction.CRC32);

				// Not ReadOnly

				return (int)hash;
			}

			public int GetCriticalContentHashCode()
			{
				uint hash = 139;

				hash = 65731 * hash + (uint)ExternalTools.GetStaticHashCode(this.ID, Hashfunction.CRC32);
				hash = 65731 * hash + (uint)ExternalTools.GetStaticHashCode(this.ProfileType, Hashfunction.CRC32);
				// Same as GetContentHashCode, except that Name contributes
				// GetCriticalContentHashCode.
				hash = 65731 * hash + (uint)this.Name.GetCriticalContentHashCode();
				hash = 65731 * hash + (uint)ExternalTools.GetStaticHashCode(this.BottomLayerFixed, Hashfunction.CRC32);

				uint subHash = 47;
				if (this.Layers != null)
				{
					for (int i = 0; i < this.Layers.Count; i++)
					{
						subHash = 66359 * subHash + (uint)ExternalTools.GetStaticHashCode(this.Layers[i], Hashfunction.CRC32);
					}
				}
				hash = 65731 * hash + subHash;

				hash = 65731 * hash + (uint)ExternalTools.GetStaticHashCode(this.Version, Hashfunction.CRC32);
				hash = 65731 * hash + (uint)ExternalTools.GetStaticHashCode(this.LastChanged, Hashfunction.CRC32);
				hash = 65731 * hash + (uint)ExternalTools.GetStaticHashCode(this.Status, Hashfunction.CRC32);

				// Not ReadOnly

				return (int)hash;
			}

			public bool HasEqualContent(object other)
			{
				if (other == null) return false;

				// Only an object whose runtime type is exactly SoilProfile takes the content
				// comparison. A derived instance fails this test and falls to Equals, which
				// compares every field including Name in full. Any unrelated type gives false
				// there.
				if (other.GetType() == typeof(SoilProfile))
				{
					return HasEqualContent((SoilProfile)other);
				}
				else
				{
					return Equals(other);
				}
			}

			public bool HasEqualCriticalContent(object other)
			{
				if (other == null) return false;

				if (other.GetType() == typeof(SoilProfile))
				{
					return HasEqualCriticalContent((SoilProfile)other);
				}
				else
				{
					return Equals(other);
				}
			}

			/// <summary>
			/// Checks the same fields as Equals, but compares Name with HasEqualContent and Layers
			/// with InternalTools.AreEqualContent and a false flag, where Equals uses AreEqual with
			/// true.
			/// </summary>
			public bool HasEqualContent(SoilProfile other)
			{
				if (other == null) return false;

				if (!this.ID.Equals(other.ID)) return false;
				if (this.ProfileType != other.ProfileType) return false;
				if (!this.Name.HasEqualContent(other.Name)) return false;
				if (this.BottomLayerFixed != other.BottomLayerFixed) return false;
				if (!InternalTools.AreEqualContent(this.Layers, other.Layers, false)) return false;

				if (this.Version != other.Version) return false;
				if (this.LastChanged != other.LastChanged) return false;
				if (this.Status != other.Status) return false;

				// Not ReadOnly

				return true;
			}

			/// <summary>
			/// Differs from HasEqualContent only in using Name.HasEqualCriticalContent. The layer
			/// and bookkeeping checks are identical.
			/// </summary>
			public bool HasEqualCriticalContent(SoilProfile other)
			{
				if (other == null) return false;

				if (!this.ID.Equals(other.ID)) return false;
				if (this.ProfileType != other.ProfileType) return false;
				if (!this.Name.HasEqualCriticalContent(other.Name)) return false;
				if (this.BottomLayerFixed != other.BottomLayerFixed) return false;
				if (!InternalTools.AreEqualContent(this.Layers, other.Layers, false)) return false;

				if (this.Version != other.Version) return false;
				if (this.LastChanged != other.LastChanged) return false;
				if (this.Status != other.Status) return false;

				// Not ReadOnly

				return true;
			}

			#endregion
		}

		#endregion

		#region SoilSupport

		/// <summary>
		/// Support resting on soil: refers to a profile by the Guid in ProfileID, with a reference
		/// height, a freatic depth and a flag for tension resistance.
		/// </summary>
		[Serializable]
		public class SoilSupport : ICloneable, IEquatable<SoilSupport>, IHasheable
		{
			#region Properties

			public Guid ProfileID;
			public double ReferenceHeight;
			public double FreaticDepth;
			public bool ResistsToTension;

			#endregion

			/***************************/

			private void Initialize()
			{
				ReferenceHeight = 0.0;
				// FreaticDepth defaults to 100, while ReferenceHeight starts at 0.0.
				FreaticDepth = 100;
				ResistsToTension = false;
			}

			/***************************/

			public SoilSupport()
			{
				Initialize();
			}

			/***************************/

			public object Clone()
			{
				SoilSupport clone = new SoilSupport();

				clone.ProfileID = this.ProfileID;
				clone.ReferenceHeight = this.ReferenceHeight;
				clone.FreaticDepth = this.FreaticDepth;
				clone.ResistsToTension = this.ResistsToTension;

				return clone;
			}

			/***************************/

			public bool Equals(SoilSupport other)
			{
				if (other == null) return false;

				// ProfileID is compared by Guid value, the two doubles through CompareDouble, and
				// the flag exactly.
				if (!this.ProfileID.Equals(other.ProfileID)) return false;
				if (!InternalTools.CompareDouble(this.ReferenceHeight, other.ReferenceHeight)) return false;
				if (!InternalTools.CompareDouble(this.FreaticDepth, other.FreaticDepth)) return false;
				if (this.ResistsToTension != other.ResistsToTension) return false;

				return true;
			}

			public override bool Equals(object other)
			{
				if (!(other is SoilSupport)) return false;

				return Equals((SoilSupport)other);
			}

			public int GetStaticHashCode()
			{
				uint hash = 113;

				hash = 65447 * hash + (uint)ExternalTools.GetStaticHashCode(this.ProfileID, Hashfunction.CRC32);
				// Both doubles are hashed from invariant "G" text, in the same order that Equals
				// compares them.
				hash = 65447 * hash + (uint)ExternalTools.GetStaticHashCode(this.ReferenceHeight.ToString("G", System.Globalization.CultureInfo.InvariantCulture), Hashfunction.CRC32);
				hash = 65447 * hash + (uint)ExternalTools.GetStaticHashCode(this.FreaticDepth.ToString("G", System.Globalization.CultureInfo.InvariantCulture), Hashfunction.CRC32);
				hash = 65447 * hash + (uint)ExternalTools.GetStaticHashCode(this.ResistsToTension, Hashfunction.CRC32);

				return (int)hash;
			}

			public override int GetHashCode()
			{
				return GetStaticHashCode();
			}
		}

		#endregion
	}
}
