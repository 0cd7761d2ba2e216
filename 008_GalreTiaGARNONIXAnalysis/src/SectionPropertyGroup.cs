/*
 * Holds a set of named section properties in four keyed lists: numeric values, boolean flags,
 * texts and functions. Alongside them sit a standard, a description, a user-defined marker and
 * material overrides, and the group and each item type offer three levels of comparison. Full
 * equality (Equals, GetStaticHashCode) looks at every field except the database ID. Content
 * equality also leaves out the material overrides, and critical content equality leaves out the
 * description as well. Group-level checks pass the lists to InternalTools and hash each item
 * through that item's own hash methods, so the item classes' rules feed straight into the group's
 * results.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using GalreTia.GARNONIX.General;

namespace GalreTia.GARNONIX.Analysis
{
	/// <summary>
	/// The field attributes match what the comparison code does: IsNotContent fields are skipped by
	/// content checks, the IsNotCriticalContent field is skipped by critical checks, and
	/// IgnoreOrderForContent lists are summed in the content hashes, so their order does not change
	/// those hashes.
	/// </summary>
	[Serializable]
	[CheckEqualContent]
	public class SectionPropertyGroup : ICloneable, IEquatable<SectionPropertyGroup>, IEquatableContent<SectionPropertyGroup>, IHasheable
	{
		/// <summary>
		/// Clone copies this field, but no comparison or hash reads it, so two groups that differ
		/// only in ID are equal at every level.
		/// </summary>
		[IsForDatabase]
		[IsNotContent]
		public int ID;
		/// <summary>
		/// Part of every comparison and every hash; the constructor sets it to NotSpecified.
		/// </summary>
		public Standards Standard;
		/// <summary>
		/// Read only by Equals and GetStaticHashCode; content and critical content checks ignore
		/// it.
		/// </summary>
		[IsNotContent]
		public List<GuidMapItem> MaterialOverrides;
		/// <summary>
		/// Counts for Equals and for content equality, but not for critical content equality or
		/// GetCriticalContentHashCode.
		/// </summary>
		[IsNotCriticalContent]
		public AliasedString Description;
		/// <summary>
		/// Compared at all three levels.
		/// </summary>
		public bool UserDefined;
		/// <summary>
		/// For this list and the next three, GetStaticHashCode multiplies before adding each item,
		/// so order matters there; the content hashes only add item hashes, so order does not.
		/// </summary>
		[IgnoreOrderForContent]
		public List<PropertyValue> Values;
		[IgnoreOrderForContent]
		public List<PropertyFlag> Flags;
		[IgnoreOrderForContent]
		public List<PropertyText> Texts;
		[IgnoreOrderForContent]
		public List<PropertyFunction> Functions;

		/// <summary>
		/// Strings compared by the item classes' Key fields with string !=, which is ordinal and
		/// case-sensitive, so a stored key must match one of these texts exactly, e.g. "I_y" does
		/// not match "I_Y".
		/// </summary>
		public static class KeyVal
		{
			//Geometry
			public const string Surface = "Surface";
			public const string Sy = "S_y";
			public const string Sz = "S_z";
			public const string Iy = "I_y";
			public const string Iz = "I_z";
			public const string Ys = "Y_s";
			public const string Zs = "Z_s";
			//Non-symmetrical sections
			public const string Iyz = "I_yz";
			public const string alpha = "alpha";
			public const string Wyu = "W_yu";
			public const string Wyb = "W_yb";
			public const string Wzl = "W_zl";
			public const string Wzr = "W_zr";
			public const string ry = "r_y";
			public const string rz = "r_z";
			public const string Ipsi = "I_psi";
			public const string Izeta = "I_zeta";
			//Non-symmetrical sections at 45 degrees
			public const string Wply = "W_ply";
			public const string Wplz = "W_plz";
			public const string Yplyz = "Y_plyz";
			public const string Zplyz = "Z_plyz";
			//Warping constant
			public const string Avz = "Avz";
			public const string Avy = "Avy";
			public const string lambdaU = "lambdaU";
			public const string lambdaV = "lambdaV";
			public const string IT = "IT";
			public const string Iw = "Iw";
			//Non-symmetrical sections
			public const string Wzetau = "Wzetau";
			public const string Wzetab = "Wzetab";
			public const string Wpsiu = "Wpsiu";
			public const string Wpsib = "Wpsib";
			public const string Zplpsizeta = "Zplpsizeta";
			public const string Yplpsizeta = "Yplpsizeta";
			public const string Wplzeta = "Wplzeta";
			public const string Wplpsi = "Wplpsi";
			//Cross-section classification
			public const string SectionClassN = "SectionClassN";
			public const string SectionClassMy = "SectionClassMy";
			public const string SectionClassMz = "SectionClassMz";
			public const string SectionClassNCalculationType = "SectionClassNCalculationType";
			public const string SectionClassMyCalculationType = "SectionClassMyCalculationType";
			public const string SectionClassMzCalculationType = "SectionClassMzCalculationType";
			public const string WT = "WT";
			public const string AceffC = "AceffC";
			public const string WeffYu = "WeffYu";
			public const string WeffYb = "WeffYb";
			public const string eNy = "eNy";
			public const string alphaY = "alphaY";
			public const string WeffZu = "WeffZu";
			public const string WeffZb = "WeffZb";
			public const string eNz = "eNz";
			public const string alphaZ = "alphaZ";
			//Yield strength
			public const string fya = "fya";
			public const string fyb = "fyb";
			//Imperfection coefficient (cold-formed sections)
			public const string Gpm = "Gpm";
			//Reduced moments of inertia
			public const string Iye = "Iye";
			public const string Ize = "Ize";
			//Shear resistance
			public const string VyRd = "VyRd";
			public const string VzRd = "VzRd";
			public const string Afl = "Afl";
			public const string Ifl = "Ifl";
			public const string Wflweb = "Wflweb";
			public const string Wfllip = "Wfllip";
			//Rotation stiffness factors
			public const string Khup = "Khup";
			public const string Khdown = "Khdown";
			public const string KupCementfiber = "Kup_cementfiber";
			public const string KupTrapezoidal = "Kup_trapezoidal";
			public const string Kupsandwich = "Kup_sandwich";
			public const string KdownCementfiber = "Kdown_cementfiber";
			public const string KdownTrapezoidal = "Kdown_trapezoidal";
			public const string KdownSandwich = "Kdown_sandwich";

			public const string WeffUu = "WeffUu";
			public const string WeffUb = "WeffUb";
			public const string WeffVl = "WeffVl";
			public const string WeffVr = "WeffVr";

			public const string FyThickness = "Fy_Thickness";
			public const string ShearCenterY = "ShearCenterY";
			public const string ShearCenterZ = "ShearCenterZ";
			public const string alphaLT = "alphaLT";

			public const string Nu = "Nu";
			public const string Mox = "Mox";
			public const string Moy = "Moy";
			public const string S = "S";
			public const string C = "C";
			public const string W = "W";
			public const string Lp = "Lp";
			public const string Perimeter = "Perimeter";

			public const string CoatingThickness = "Coating_Thickness";
			public const string CoatingType = "Coating_Type";
			public const string HasBendingStiffness = "HasBendingStiffness";
			public const string HasCustomStiffnessMatrix = "HasCustomStiffnessMatrix";
			public const string CrackCalculationWithReducedHeight = "CrackCalculationWithReducedHeight";
			public const string TorsionFactor = "TorsionFactor";
			public const string K11 = "K11";
			public const string K12 = "K12";
			public const string K22 = "K22";
			public const string K33 = "K33";
			public const string K44 = "K44";
			public const string K45 = "K45";
			public const string K55 = "K55";
			public const string K66 = "K66";
		}
		
		/// <summary>
		/// Runs last in the constructor, after the lists and Description exist.
		/// </summary>
		private void Initialize()
		{
			this.Standard = Standards.NotSpecified;
		}

		/// <summary>
		/// Every list and Description start non-null, so a new group can be hashed and compared at
		/// once; Equals, HasEqualContent and GetContentHashCode call Description's methods with no
		/// null check.
		/// </summary>
		public SectionPropertyGroup()
		{
			this.MaterialOverrides = new List<GuidMapItem>();
			this.Description = new AliasedString();
			this.Values = new List<PropertyValue>();
			this.Flags = new List<PropertyFlag>();
			this.Texts = new List<PropertyText>();
			this.Functions = new List<PropertyFunction>();
			this.Initialize();
		}

		/// <summary>
		/// The lists the constructor allocates for the new group are replaced by copies from
		/// InternalTools.CloneList. Description is copied through its own Clone, and the cast
		/// requires that Clone to return an AliasedString.
		/// </summary>
		public object Clone()
		{
			SectionPropertyGroup clone = new SectionPropertyGroup();
			clone.ID = this.ID;
			clone.Standard = this.Standard;
			clone.MaterialOverrides = InternalTools.CloneList(this.MaterialOverrides);
			clone.Description = (AliasedString)this.Description.Clone();
			clone.UserDefined = this.UserDefined;
			clone.Values = InternalTools.CloneList(this.Values);
			clone.Flags = InternalTools.CloneList(this.Flags);
			clone.Texts = InternalTools.CloneList(this.Texts);
			clone.Functions = InternalTools.CloneList(this.Functions);
			return clone;
		}

		#region IEquatable & IHasheable
		#region IEquatable
		public bool Equals(SectionPropertyGroup other)
		{
			// The cast to object turns this into a reference test, so no == operator defined for
			// the type is invoked. Checks stop at the first field that differs.
			if((object)other == null) { return false; }
			if(this.Standard != other.Standard) { return false; }
			if(!InternalTools.AreEqual( this.MaterialOverrides, other.MaterialOverrides, true) ) { return false; }
			if(!this.Description.Equals(other.Description)) { return false; }
			if(this.UserDefined != other.UserDefined) { return false; }
			if(!InternalTools.AreEqual( this.Values, other.Values, true) ) { return false; }
			if(!InternalTools.AreEqual( this.Flags, other.Flags, true) ) { return false; }
			if(!InternalTools.AreEqual( this.Texts, other.Texts, true) ) { return false; }	
			if(!InternalTools.AreEqual( this.Functions, other.Functions, true) ) { return false; }	
			return true;
		}

		/// <summary>
		/// The is test yields false for null and true for derived types, so Equals(null) is false
		/// without a throw.
		/// </summary>
		public override bool Equals(object other)
		{
			if(!(other is SectionPropertyGroup)) { return false; }
			return this.Equals((SectionPropertyGroup)other);
		}
		#endregion
		#region IHasheable
		/// <summary>
		/// Starts at 79 and folds in each field as hash = 65929 * hash + fieldHash. Each list is
		/// first reduced to one code that starts at 47, with code = 66359 * code + itemHash.
		/// Example: items hashing to 1 then 2 give 66359*(66359*47+1)+2, and the reverse order
		/// gives a value 66358 larger, so reordering a list changes this hash.
		/// </summary>
		public int GetStaticHashCode()
		{
			// Products overflow uint and wrap modulo 2^32 here, rather than throwing even when the
			// project enables checked arithmetic.
			unchecked
			{
				uint hashcode = 79;
				hashcode = 65929u * hashcode + (uint)ExternalTools.GetStaticHashCode( (object)this.Standard, Hashfunction.CRC32 );
				uint materialOverridesCode = 47;
				// A null list leaves the code at 47, the same as an empty list, so null and empty
				// lists hash alike.
				if(this.MaterialOverrides != null){
					foreach (var item in this.MaterialOverrides) {
						materialOverridesCode = 66359u * materialOverridesCode + (uint)ExternalTools.GetStaticHashCode((object)item, Hashfunction.CRC32);
					}
				}
				hashcode = 65929u * hashcode + materialOverridesCode;
				hashcode = 65929u * hashcode + (uint)ExternalTools.GetStaticHashCode( (object)this.Description, Hashfunction.CRC32 );
				hashcode = 65929u * hashcode + (uint)ExternalTools.GetStaticHashCode( (object)this.UserDefined, Hashfunction.CRC32 );
				uint valuesCode = 47;
				if(this.Values != null){
					foreach (var value in this.Values) {
						valuesCode = 66359u * valuesCode + (uint)ExternalTools.GetStaticHashCode((object)value, Hashfunction.CRC32);
					}
				}
				hashcode = 65929u * hashcode + valuesCode;
				uint flagsCode = 47;
				if(this.Flags != null){
					foreach (var flag in this.Flags) {
						flagsCode = 66359u * flagsCode + (uint)ExternalTools.GetStaticHashCode((object)flag, Hashfunction.CRC32);
					}
				}
				hashcode = 65929u * hashcode + flagsCode;
				uint textsCode = 47;
				if(this.Texts != null){
					foreach (var text in this.Texts) {
						textsCode = 66359u * textsCode + (uint)ExternalTools.GetStaticHashCode((object)text, Hashfunction.CRC32);
					}
				}
				hashcode = 65929u * hashcode + textsCode;
				uint functionsCode = 47;
				if(this.Functions != null){
					foreach(var function in this.Functions) { 
						functionsCode = 66359u * functionsCode + (uint)ExternalTools.GetStaticHashCode((object)function, Hashfunction.CRC32);
					}
				}
				hashcode = 65929u * hashcode + functionsCode;
				// The cast keeps the 32 bits, e.g. 4294967295 becomes -1.
				return (int)hashcode;
			}
		}
		
		/// <summary>
		/// The hash reads mutable public fields, so changing a group while it is a key in a
		/// hash-based collection makes it unfindable there.
		/// </summary>
		public override int GetHashCode()
		{
			return this.GetStaticHashCode();
		}

		/// <summary>
		/// Same seed and multipliers as GetStaticHashCode, but ID and MaterialOverrides are left
		/// out and Description contributes its own content hash.
		/// </summary>
		public int GetContentHashCode()
		{
			unchecked
			{
				uint hashcode = 79;
				hashcode = 65929u * hashcode + (uint)ExternalTools.GetStaticHashCode( (object)this.Standard, Hashfunction.CRC32 );
				// Description is dereferenced directly, so a null Description throws here.
				hashcode = 65929u * hashcode + (uint)this.Description.GetContentHashCode();
				hashcode = 65929u * hashcode + (uint)ExternalTools.GetStaticHashCode( (object)this.UserDefined, Hashfunction.CRC32 );
				uint valuesCode = 47;
				if(this.Values!=null){
					foreach (var value in this.Values) {
						// Plain addition is order-free: item hashes 1 and 2 give 47+1+2 = 50 in
						// either order. Duplicates still count, since two copies of an item with
						// hash h add 2h.
						valuesCode += (uint)value.GetContentHashCode();
					}
				}
				hashcode = 65929u * hashcode + valuesCode;
				uint flagsCode = 47;
				if(this.Flags!=null){
					foreach (var flag in this.Flags) {
						flagsCode += (uint)flag.GetContentHashCode();
					}
				}
				hashcode = 65929u * hashcode + flagsCode;
				uint textsCode = 47;
				if(this.Texts != null){
					foreach (var text in this.Texts) {
						textsCode += (uint)text.GetContentHashCode();
					}
				}
				hashcode = 65929u * hashcode + textsCode;
				uint functionsCode = 47;
				if(this.Functions!=null){
					foreach (var function in this.Functions) {
						functionsCode += (uint)function.GetContentHashCode();
					}
				}
				hashcode = 65929u * hashcode + functionsCode;
				return (int)hashcode;
			}
		}

		/// <summary>
		/// Drops Description too, keeping Standard, UserDefined and the four summed lists, each
		/// item taken at its critical-content hash.
		/// </summary>
		public int GetCriticalContentHashCode()
		{
			unchecked
			{
				uint hashcode = 79;
				hashcode = 65929u * hashcode + (uint)ExternalTools.GetStaticHashCode( (object)this.Standard, Hashfunction.CRC32 );
				hashcode = 65929u * hashcode + (uint)ExternalTools.GetStaticHashCode( (object)this.UserDefined, Hashfunction.CRC32 );
				uint valuesCode = 47;
				if(this.Values != null){
					foreach (var value in this.Values) {
						valuesCode += (uint)value.GetCriticalContentHashCode();
					}
				}
				hashcode = 65929u * hashcode + valuesCode;
				uint flagsCode = 47;
				if(this.Flags != null){
					foreach (var flag in this.Flags) {
						flagsCode += (uint)flag.GetCriticalContentHashCode();
					}
				}
				hashcode = 65929u * hashcode + flagsCode;
				uint textsCode = 47;
				if(this.Texts != null){
					foreach (var text in this.Texts) {
						textsCode += (uint)text.GetCriticalContentHashCode();
					}
				}
				hashcode = 65929u * hashcode + textsCode;
				uint functionsCode = 47;
				if(this.Functions!=null){
					foreach (var function in this.Functions) {
						functionsCode += (uint)function.GetCriticalContentHashCode();
					}
				}
				hashcode = 65929u * hashcode + functionsCode;
				return (int)hashcode;
			}
		}

		/// <summary>
		/// Only an exact SectionPropertyGroup runs the content comparison. A derived instance or
		/// any other object goes to Equals(object), which accepts derived types through is, so such
		/// an instance is judged by full equality, MaterialOverrides included.
		/// </summary>
		public bool HasEqualContent(object other)
		{
			if(other==null) { return false; }
			if(other.GetType()==typeof(SectionPropertyGroup)){
				return this.HasEqualContent((SectionPropertyGroup)other);
			}
			else{
				return this.Equals(other);
			}
		}

		/// <summary>
		/// Routed like HasEqualContent(object): an exact type match gets the critical comparison,
		/// anything else full equality.
		/// </summary>
		public bool HasEqualCriticalContent(object other)
		{
			if(other==null) { return false; }
			if(other.GetType()==typeof(SectionPropertyGroup)){
				return this.HasEqualCriticalContent((SectionPropertyGroup)other);
			}
			else{
				return this.Equals(other);
			}
		}


		/// <summary>
		/// Checks Standard, Description content, UserDefined and then the four lists, returning
		/// false at the first mismatch. MaterialOverrides and ID are never looked at.
		/// </summary>
		public bool HasEqualContent(SectionPropertyGroup other)
		{
			if((object)other==null){ return false; }
			if(this.Standard != other.Standard) { return false; }
			if(!this.Description.HasEqualContent(other.Description)) { return false; }
			if(this.UserDefined != other.UserDefined) { return false; }
			if(!InternalTools.AreEqualContent( this.Values, other.Values, false) ) { return false; }
			if(!InternalTools.AreEqualContent( this.Flags, other.Flags, false) ) { return false; }
			if(!InternalTools.AreEqualContent( this.Texts, other.Texts, false) ) { return false; }
			if(!InternalTools.AreEqualContent( this.Functions, other.Functions, false) ) { return false; }
			return true;
		}

		/// <summary>
		/// Like HasEqualContent but without Description, so two groups whose only difference is
		/// their description match here.
		/// </summary>
		public bool HasEqualCriticalContent(SectionPropertyGroup other)
		{
			if((object)other==null){ return false; }
			if(this.Standard != other.Standard) { return false; }
			if(this.UserDefined != other.UserDefined) { return false; }
			if(!InternalTools.AreEqualContent( this.Values, other.Values, false) ) { return false; }
			if(!InternalTools.AreEqualContent( this.Flags, other.Flags, false) ) { return false; }
			if(!InternalTools.AreEqualContent( this.Texts, other.Texts, false) ) { return false; }
			if(!InternalTools.AreEqualContent( this.Functions, other.Functions, false) ) { return false; }
			return true;
		}
		#endregion
		#endregion
	}

	/// <summary>
	/// Holds one numeric property: a key string and a double. ID is its only non-content field, so
	/// its content and critical comparisons do the same work as Equals.
	/// </summary>
	[Serializable]
	[CheckEqualContent]
	public class PropertyValue : ICloneable, IEquatable<PropertyValue>, IEquatableContent<PropertyValue>, IHasheable
	{
		[IsForDatabase]
		[IsNotContent]
		public int ID;
		public string Key;
		public double Value;

		/// <summary>
		/// A new item starts with an empty key and 0, so Key is non-null unless a caller sets it to
		/// null.
		/// </summary>
		private void Initialize()
		{
			this.Key = string.Empty;
			this.Value = 0d;
		}

		public PropertyValue()
		{
			this.Initialize();
		}

		public object Clone()
		{
			PropertyValue clone = new PropertyValue();
			clone.ID = this.ID;
			clone.Key = this.Key;
			clone.Value = this.Value;
			return clone;
		}

		#region IEquatable & IHasheable
		#region IEquatable
		/// <summary>
		/// Keys must match exactly; values only need to agree within InternalTools.DefaultTolerance
		/// through CompareDouble.
		/// </summary>
		public bool Equals(PropertyValue other)
		{
			if(other == null) { return false; }
			if(this.Key != other.Key) { return false; }
			if(!InternalTools.CompareDouble(this.Value, other.Value, InternalTools.DefaultTolerance) ) { return false; }
			return true;
		}

		public override bool Equals(object other)
		{
			if(!(other is PropertyValue)) { return false; }
			return this.Equals((PropertyValue)other);
		}
		#endregion

		#region IHasheable
		/// <summary>
		/// Value enters as its "G" string in the invariant culture, so the hash does not depend on
		/// the current culture: 0.5 is always hashed as "0.5", never "0,5". A null Key skips its
		/// step and leaves the running value at 157.
		/// </summary>
		public int GetStaticHashCode()
		{
			unchecked
			{
				uint hashcode = 157;
				if (this.Key != null) { hashcode = 65929u * hashcode + (uint)ExternalTools.GetStaticHashCode( (object)this.Key, Hashfunction.CRC32 ); }
				hashcode = 65929u * hashcode + (uint)ExternalTools.GetStaticHashCode( (object)this.Value.ToString("G", System.Globalization.CultureInfo.InvariantCulture), Hashfunction.CRC32 );
				return (int)hashcode;
			}
		}
		
		public override int GetHashCode()
		{
			return this.GetStaticHashCode();
		}

		/// <summary>
		/// Same arithmetic as GetStaticHashCode, except that Key goes to ExternalTools even when it
		/// is null.
		/// </summary>
		public int GetContentHashCode()
        {
            unchecked
			{
				uint hashcode = 157;
				hashcode = 65929u * hashcode + (uint)ExternalTools.GetStaticHashCode( (object)this.Key, Hashfunction.CRC32 );
				hashcode = 65929u * hashcode + (uint)ExternalTools.GetStaticHashCode( (object)this.Value.ToString("G", System.Globalization.CultureInfo.InvariantCulture), Hashfunction.CRC32 );
				return (int)hashcode;
			}
        }

		/// <summary>
		/// Identical to GetContentHashCode, since PropertyValue has no field that counts for
		/// content but not for critical content.
		/// </summary>
		public int GetCriticalContentHashCode()
		{
			unchecked
			{
				uint hashcode = 157;
				hashcode = 65929u * hashcode + (uint)ExternalTools.GetStaticHashCode( (object)this.Key, Hashfunction.CRC32 );
				hashcode = 65929u * hashcode + (uint)ExternalTools.GetStaticHashCode( (object)this.Value.ToString("G", System.Globalization.CultureInfo.InvariantCulture), Hashfunction.CRC32 );
				return (int)hashcode;
			}
		}

		/// <summary>
		/// An exact PropertyValue gets the content comparison; any other object falls through to
		/// Equals(object), which returns false unless it is a PropertyValue or derived from one.
		/// </summary>
		public bool HasEqualContent(object other)
		{
			if (other == null) { return false; }
			if (other.GetType() == typeof(PropertyValue)){
				return (this.HasEqualContent( (PropertyValue)other));
			}
			else{
				return this.Equals(other);
			}
		}

		public bool HasEqualCriticalContent(object other)
		{
			if (other == null) { return false; }
			if (other.GetType() == typeof(PropertyValue)){
				return (this.HasEqualCriticalContent( (PropertyValue)other));
			}
			else{
				return this.Equals(other);
			}
		}
		
		/// <summary>
		/// Same key-exact, value-within-tolerance test as Equals(PropertyValue).
		/// </summary>
		public bool HasEqualContent(PropertyValue other)
		{
			if(other == null) { return false; }
			if(this.Key != other.Key) { return false; }
			if(!InternalTools.CompareDouble(this.Value, other.Value, InternalTools.DefaultTolerance) ) { return false; }
			return true;
		}

		public bool HasEqualCriticalContent(PropertyValue other)
		{
			if(other == null) { return false; }
			if(this.Key != other.Key) { return false; }
			if(!InternalTools.CompareDouble(this.Value, other.Value, InternalTools.DefaultTolerance) ) { return false; }
			return true;
		}
		#endregion
		#endregion
	}

	/// <summary>
	/// Holds one text property as a key and a value string. ID is again the only field left out of
	/// comparisons, so all three levels compare the same two strings.
	/// </summary>
	[Serializable]
	[CheckEqualContent]
	public class PropertyText : ICloneable, IEquatable<PropertyText>, IEquatableContent<PropertyText>, IHasheable
	{
		[IsForDatabase]
		[IsNotContent]
		public int ID;
		public string Key;
		public string Value;

		private void Initialize()
		{
			this.Key = string.Empty;
			this.Value = string.Empty;
		}

		public PropertyText()
		{
			this.Initialize();
		}

		public object Clone()
		{
			PropertyText clone = new PropertyText();
			clone.ID = this.ID;
			clone.Key = this.Key;
			clone.Value = this.Value;
			return clone;
		}

		#region IEquatable & IHasheable
		#region IEquatable
		/// <summary>
		/// Both strings are compared with != (ordinal and case-sensitive); two nulls count as
		/// equal.
		/// </summary>
		public bool Equals(PropertyText other)
		{
			if(other == null) { return false; }
			if(this.Key != other.Key) { return false; }
			if(this.Value != other.Value) { return false; }
			return true;
		}

		public override bool Equals(object other)
		{
			if(!(other is PropertyText)) { return false; }
			return this.Equals((PropertyText)other);
		}
		#endregion
		#region IHasheable
		/// <summary>
		/// Uses seed 179 and multiplier 65111 and skips a null Key or Value. So Key null with Value
		/// "x" hashes the same as Key "x" with Value null: both give 65111*179 plus the hash of
		/// "x".
		/// </summary>
		public int GetStaticHashCode()
		{
			unchecked
			{
				uint hashcode = 179;
				if (this.Key != null) { hashcode = 65111u * hashcode + (uint)ExternalTools.GetStaticHashCode( (object)this.Key, Hashfunction.CRC32 ); }
				if (this.Value != null) { hashcode = 65111u * hashcode + (uint)ExternalTools.GetStaticHashCode( (object)this.Value, Hashfunction.CRC32 ); }
				return (int)hashcode;
			}
		}
		
		public override int GetHashCode()
		{
			return this.GetStaticHashCode();
		}

		/// <summary>
		/// Passes Key and Value to ExternalTools even when null, unlike GetStaticHashCode.
		/// </summary>
		public int GetContentHashCode()
        {
            unchecked
			{
				uint hashcode = 179;
				hashcode = 65111u * hashcode + (uint)ExternalTools.GetStaticHashCode( (object)this.Key, Hashfunction.CRC32 );
				hashcode = 65111u * hashcode + (uint)ExternalTools.GetStaticHashCode( (object)this.Value, Hashfunction.CRC32 );
				return (int)hashcode;
			}
        }

		public int GetCriticalContentHashCode()
		{
			unchecked
			{
				uint hashcode = 179;
				hashcode = 65111u * hashcode + (uint)ExternalTools.GetStaticHashCode( (object)this.Key, Hashfunction.CRC32 );
				hashcode = 65111u * hashcode + (uint)ExternalTools.GetStaticHashCode( (object)this.Value, Hashfunction.CRC32 );
				return (int)hashcode;
			}
		}

		/// <summary>
		/// Exact type match gets the content comparison; other objects go to Equals(object).
		/// </summary>
		public bool HasEqualContent(object other)
		{
			if (other == null) { return false; }
			if (other.GetType() == typeof(PropertyText)){
				return (this.HasEqualContent( (PropertyText)other));
			}
			else{
				return this.Equals(other);
			}
		}

		public bool HasEqualCriticalContent(object other)
		{
			if (other == null) { return false; }
			if (other.GetType() == typeof(PropertyText)){
				return (this.HasEqualCriticalContent( (PropertyText)other));
			}
			else{
				return this.Equals(other);
			}
		}
		
		/// <summary>
		/// Same two ordinal string checks as Equals(PropertyText).
		/// </summary>
		public bool HasEqualContent(PropertyText other)
		{
			if(other == null) { return false; }
			if(this.Key != other.Key) { return false; }
			if(this.Value != other.Value) { return false; }
			return true;
		}

		public bool HasEqualCriticalContent(PropertyText other)
		{
			if(other == null) { return false; }
			if(this.Key != other.Key) { return false; }
			if(this.Value != other.Value) { return false; }
			return true;
		}
		#endregion
		#endregion
	}

	/// <summary>
	/// Holds one boolean property as a key and a flag value, with ID excluded from every comparison
	/// and hash.
	/// </summary>
	[Serializable]
	[CheckEqualContent]
	public class PropertyFlag : ICloneable, IEquatable<PropertyFlag>, IEquatableContent<PropertyFlag>, IHasheable
	{
		[IsForDatabase]
		[IsNotContent]
		public int ID;
		public string Key;
		public bool Value;

		private void Initialize()
		{
			this.Key = string.Empty;
			this.Value = false;
		}

		public PropertyFlag()
		{
			this.Initialize();
		}

		public object Clone()
		{
			PropertyFlag clone = new PropertyFlag();
			clone.ID = this.ID;
			clone.Key = this.Key;
			clone.Value = this.Value;
			return clone;
		}

		#region IEquatable & IHasheable
		#region IEquatable
		/// <summary>
		/// Key must match ordinally and Value exactly; there is no tolerance for a bool.
		/// </summary>
		public bool Equals(PropertyFlag other)
		{
			if (other == null) { return false; }
			if (this.Key != other.Key) { return false; }
			if (this.Value != other.Value) { return false; }
			return true;
		}

		public override bool Equals(object other)
		{
			if(!(other is PropertyFlag)) { return false; }
			return this.Equals((PropertyFlag)other);
		}
		#endregion
		#region IHasheable
		/// <summary>
		/// Uses seed 167 and multiplier 66107. The bool is boxed and hashed by ExternalTools, and a
		/// null Key skips its step.
		/// </summary>
		public int GetStaticHashCode()
		{
			unchecked
			{
				uint hashcode = 167;
				if (this.Key != null){ hashcode = 66107u * hashcode + (uint)ExternalTools.GetStaticHashCode( (object)this.Key, Hashfunction.CRC32 ); }
				hashcode = 66107u * hashcode + (uint)ExternalTools.GetStaticHashCode( (object)this.Value, Hashfunction.CRC32 );
				return (int)hashcode;
			}
		}
		
		public override int GetHashCode()
		{
			return this.GetStaticHashCode();
		}

		/// <summary>
		/// Differs from GetStaticHashCode only in passing Key to ExternalTools even when it is
		/// null.
		/// </summary>
		public int GetContentHashCode()
        {
            unchecked
			{
				uint hashcode = 167;
				hashcode = 66107u * hashcode + (uint)ExternalTools.GetStaticHashCode( (object)this.Key, Hashfunction.CRC32 );
				hashcode = 66107u * hashcode + (uint)ExternalTools.GetStaticHashCode( (object)this.Value, Hashfunction.CRC32 );
				return (int)hashcode;
			}
        }

		public int GetCriticalContentHashCode()
		{
			unchecked
			{
				uint hashcode = 167;
				hashcode = 66107u * hashcode + (uint)ExternalTools.GetStaticHashCode( (object)this.Key, Hashfunction.CRC32 );
				hashcode = 66107u * hashcode + (uint)ExternalTools.GetStaticHashCode( (object)this.Value, Hashfunction.CRC32 );
				return (int)hashcode;
			}
		}

		/// <summary>
		/// Exact type match gets the content comparison; other objects go to Equals(object).
		/// </summary>
		public bool HasEqualContent(object other)
		{
			if (other == null) { return false; }
			if (other.GetType() == typeof(PropertyFlag)){
				return (this.HasEqualContent( (PropertyFlag)other));
			}
			else{
				return this.Equals(other);
			}
		}

		public bool HasEqualCriticalContent(object other)
		{
			if (other == null) { return false; }
			if (other.GetType() == typeof(PropertyFlag)){
				return (this.HasEqualCriticalContent( (PropertyFlag)other));
			}
			else{
				return this.Equals(other);
			}
		}
		
		/// <summary>
		/// Same key and value checks as Equals(PropertyFlag), so the content and critical results
		/// always agree with it.
		/// </summary>
		public bool HasEqualContent(PropertyFlag other)
		{
			if (other == null) { return false; }
			if (this.Key != other.Key) { return false; }
			if (this.Value != other.Value) { return false; }
			return true;
		}

		public bool HasEqualCriticalContent(PropertyFlag other)
		{
			if (other == null) { return false; }
			if (this.Key != other.Key) { return false; }
			if (this.Value != other.Value) { return false; }
			return true;
		}
		#endregion
		#endregion
	}
}
