/*
 * Holds steel and timber material parameters and moves the steel ones to and from XML.
 * TSteelParameters keeps a norm code, eight partial safety factors and a list of strength items.
 * TNormParameters and TNADParameters extend it by writing and reading "Range" child nodes, filled
 * with TNormItem or TNADItem entries. Each XML method has one overload for TXmlNode and one for
 * IXMLNode, and the two use the same keys. Subclasses call the base method first, so Norm is known
 * before the ranges are handled. Every type's static constructor first forces the Material type's
 * static initializer to run.
 */
namespace Galretia
{
	using System;
	using System.ComponentModel;
	using Borland.Delphi;
	using Borland.Vcl;
	using GalreTia;
	using Galretia.Units;
	using Borland.Vcl.Units;
	using System.Reflection;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	/// <summary>
	/// Base set of steel parameters: a norm code, safety factors indexed 0..7, and strength ranges
	/// that the subclasses persist.
	/// </summary>
	[Serializable]
	public class TSteelParameters
	{
		/// <summary>
		/// Fixed at eight entries, and every loop in this file runs over indices 0..7. Each
		/// instance allocates its own array.
		/// </summary>
		public double[] Steel_GammaM = new double[8];
		public int Norm;
		/// <summary>
		/// May be null. All code here treats null as length 0.
		/// </summary>
		public TStrengthItem[] strengths;
		/// <summary>
		/// Copies the fields of item; a null item throws on item.Norm. SetStrengths gives this
		/// object a new array that holds the same item references. The gamma values are copied one
		/// by one into this object's own array, so the two arrays stay separate.
		/// </summary>
		public virtual void Assign(TSteelParameters item)
		{
			Norm = item.Norm;
			SetStrengths(item.strengths);
			for (int i = 0; i <= 7; i++)
            {
                Steel_GammaM[i] = item.Steel_GammaM[i];
            }
		}
		public TSteelParameters() : base()
		{
			
		}
		/// <summary>
		/// Makes sure Material's static state exists before any member here uses it, for example
		/// GetStandardGamma during reading.
		/// </summary>
		static TSteelParameters()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.Material).TypeHandle);
		}
		
		/// <summary>
		/// Compares class names through TObjectHelper first, so two different subclasses are never
		/// equal. Next come the strength count and Norm, then each item through its own Equals,
		/// then the eight factors through CompareReal with 0.01 passed in. Each loop stops at the
		/// first mismatch.
		/// </summary>
		public virtual bool Equals(TSteelParameters item)
		{
			bool Result;
			int i = 0;
			Result = string.CompareOrdinal(ClassName(ClassType()), ClassName(item.ClassType())) == 0;
			if (Result)
			{
				// A null list and an empty list both count as 0 here, so they compare equal.
				Result = (strengths != null ? strengths.Length : 0) == (item.strengths != null ? item.strengths.Length : 0) && Norm == item.Norm;
				if (Result)
				{
					while (Result && i < (strengths != null ? strengths.Length : 0))
					{
						Result = Result && strengths[i].Equals(item.strengths[i]);
						++i;
					}
					// Resets the index so the same counter can walk the eight gamma factors.
					i = 0;
					while (Result && i < 8)
					{
						Result = Result && GeneralTools.CompareReal(Steel_GammaM[i], item.Steel_GammaM[i], 0.01);
						++i;
					}
				}
			}
			return Result;
		}
		/// <summary>
		/// Writes Norm and the keys GM0 through GM7. It does not write strengths; the subclasses
		/// write them after calling this.
		/// </summary>
		public virtual void WriteInXMLFile(TXmlNode ParentObject)
		{
			GeneralTools.WriteIntegerInXML(ParentObject, "Norm", Norm);
			int i = 0;
			do
			{
				GeneralTools.WriteDoubleInXML(ParentObject, "GM" + SysUtils.IntToStr(i), Steel_GammaM[i]);
				++i;
			}
			while (!(i == 8));
		}
		
		/// <summary>
		/// Same keys and order as the TXmlNode overload, so a file written by either overload has
		/// the same layout.
		/// </summary>
		public virtual void WriteInXMLFile(IXMLNode ParentObject)
		{
			GeneralTools.WriteIntegerInXMLFile(ParentObject, "Norm", Norm);
			int i = 0;
			do
			{
				GeneralTools.WriteDoubleInXMLFile(ParentObject, "GM" + SysUtils.IntToStr(i), Steel_GammaM[i]);
				++i;
			}
			while (!(i == 8));
		}
		
		/// <summary>
		/// Norm is read first, defaulting to 0, because the fallback for each GM key depends on it.
		/// Strengths are left alone here.
		/// </summary>
		public virtual void ReadFromXMLFile(TXmlNode ParentObject)
		{
			Norm = GeneralTools.ReadIntegerInXML(ParentObject, "Norm", 0);
			int i = 0;
			do
			{
                // A missing key such as GM3 falls back to Material.GetStandardGamma(3, Norm) for
                // the norm just loaded.
                Steel_GammaM[i] = GeneralTools.ReadDoubleInXML(ParentObject, "GM" + SysUtils.IntToStr(i), Galretia.Units.Material.GetStandardGamma(i, Norm));
				++i;
			}
			while (!(i == 8));
		}
		
		public virtual void ReadFromXMLFile(IXMLNode ParentObject)
		{
			Norm = GeneralTools.ReadIntegerInXMLFile(ParentObject, "Norm", 0);
			int i = 0;
			do
			{
				Steel_GammaM[i] = GeneralTools.ReadDoubleInXMLFile(ParentObject, "GM" + SysUtils.IntToStr(i), Galretia.Units.Material.GetStandardGamma(i, Norm));
				++i;
			}
			while (!(i == 8));
		}
		
		/// <summary>
		/// Builds a new array of the same length and copies the references into it. A null input
		/// leaves an empty array, not null.
		/// </summary>
		public void SetStrengths(TStrengthItem[] strengths)
		{
			int _high = (strengths != null ? strengths.Length : 0) - 1, _Index;
			this.strengths = new TStrengthItem[_high + 1];
			for (_Index = 0; _Index <= _high; ++_Index)
				this.strengths[_Index] = strengths[_Index];
		}
		
		/// <summary>
		/// The index is not checked here; anything outside 0..7 throws IndexOutOfRangeException
		/// from the array.
		/// </summary>
		public double GetSteel_GammaM(int index)
		{
			return Steel_GammaM[index];
		}
		
		public void SetSteel_GammaM(int index, double Value)
		{
			Steel_GammaM[index] = Value;
		}
		/// <summary>
		/// Exposes the factors as this[i] under the .NET indexer name "GammaM", and hides it from
		/// property browsers.
		/// </summary>
		[Browsable(false)]
		[IndexerName("GammaM")]
		public double this[int index]
		{
			get
			{
				return GetSteel_GammaM(index);
			}
			set
			{
				SetSteel_GammaM(index, value);
			}
		}
		
		/// <summary>
		/// This member and the ones below only forward to TObjectHelper and add no logic.
		/// </summary>
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		
		public TClass ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		
		/// <summary>
		/// Marked as a class function: the class is passed in explicitly as Self, and no instance
		/// is needed.
		/// </summary>
		[TMethod(MethodKind.mkClassFunction)]
		public static string ClassName(TClass Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		
		[TMethod(MethodKind.mkClassFunction)]
		public static bool ClassNameIs(TClass Self, [In]string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		
		[TMethod(MethodKind.mkClassFunction)]
		public static TClass ClassParent(TClass Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
		
		[TMethod(MethodKind.mkClassFunction)]
		public static Type ClassInfo(TClass Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		
		[TMethod(MethodKind.mkClassFunction)]
		public static bool InheritsFrom(TClass Self, TClass AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		[TMethod(MethodKind.mkClassFunction)]
		public static MemberInfo MethodAddress(TClass Self, [In]string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		
		[TMethod(MethodKind.mkClassFunction)]
		public static string MethodName(TClass Self, MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
		
		public object FieldAddress([In]string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
	}
	
	
	
	/// <summary>
	/// Abstract base for one strength range entry. Subclasses pick the fields and XML keys. Assign
	/// and Equals take the base type, and each override casts it to its own type.
	/// </summary>
	[Serializable]
	public abstract class TStrengthItem
	{
		public abstract void Assign(TStrengthItem item);
		
		public abstract bool Equals(TStrengthItem item);
		public abstract void ReadFromXMLFile(IXMLNode ParentObject);
		public abstract void WriteToXMLFile(IXMLNode ParentObject);
		public abstract void ReadFromXMLFile(TXmlNode ParentObject);
		public abstract void WriteToXMLFile(TXmlNode ParentObject);
		public TStrengthItem() : base()
		{
			
		}
		static TStrengthItem()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.Material).TypeHandle);
		}
		
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		
		public TClass ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		
		[TMethod(MethodKind.mkClassFunction)]
		public static string ClassName(TClass Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		
		[TMethod(MethodKind.mkClassFunction)]
		public static bool ClassNameIs(TClass Self, [In]string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		
		[TMethod(MethodKind.mkClassFunction)]
		public static TClass ClassParent(TClass Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
		
		[TMethod(MethodKind.mkClassFunction)]
		public static Type ClassInfo(TClass Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		
		[TMethod(MethodKind.mkClassFunction)]
		public static bool InheritsFrom(TClass Self, TClass AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		[TMethod(MethodKind.mkClassFunction)]
		public static MemberInfo MethodAddress(TClass Self, [In]string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		
		[TMethod(MethodKind.mkClassFunction)]
		public static string MethodName(TClass Self, MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
		
		public object FieldAddress([In]string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
	}
	
	/// <summary>
	/// Value type: in a default instance every kMod array is null until __Initialize__ runs.
	/// </summary>
	[Serializable]
	[StructLayout(LayoutKind.Auto)]
	public struct TTimberParameters
	{
		
		public int Timber_class;
		public double Timber_fy_tension;
		public double Timber_fy_compression;
		public double Timber_fy90_tension;
		public double Timber_fy90_compression;
		public double Timber_fy_moment;
		public double Timber_fy_shear;
		public double[] Timber_kMod_Permanent;
		public double[] Timber_kMod_LongTerm;
		public double[] Timber_kMod_MediumTerm;
		public double[] Timber_kMod_ShortTerm;
		public double[] Timber_kMod_Instantaneous;
		public double Timber_GammaM;
		/// <summary>
		/// Gives each of the five kMod arrays three elements. It must run before any kMod array is
		/// indexed or cloned.
		/// </summary>
		public void __Initialize__()
		{
			Timber_kMod_Permanent = new double[3];
			Timber_kMod_LongTerm = new double[3];
			Timber_kMod_MediumTerm = new double[3];
			Timber_kMod_ShortTerm = new double[3];
			Timber_kMod_Instantaneous = new double[3];
		}
		
		/// <summary>
		/// Copying the struct copies only the array references, so two copies share the same
		/// arrays. Replacing each array with its clone ends that sharing. All five arrays must be
		/// non-null, or Clone throws.
		/// </summary>
		public void fc()
		{
			this.Timber_kMod_Permanent = (double[]) this.Timber_kMod_Permanent.Clone();
			this.Timber_kMod_LongTerm = (double[]) this.Timber_kMod_LongTerm.Clone();
			this.Timber_kMod_MediumTerm = (double[]) this.Timber_kMod_MediumTerm.Clone();
			this.Timber_kMod_ShortTerm = (double[]) this.Timber_kMod_ShortTerm.Clone();
			this.Timber_kMod_Instantaneous = (double[]) this.Timber_kMod_Instantaneous.Clone();
		}
		static TTimberParameters()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.Material).TypeHandle);
		}
	}
	[Serializable]
	public class TNormParameters:TSteelParameters
	{
		/// <summary>
		/// Writes the base fields, then one "Range" child per strength item in list order. A null
		/// or empty list writes no Range nodes.
		/// </summary>
		public override void WriteInXMLFile(TXmlNode ParentObject)
		{
			TXmlNode RangeNode;
			base.WriteInXMLFile(ParentObject);
			int i = 0;
			// _high starts as the last index and then becomes an exclusive end for the do-while.
			// With 3 items, _high goes from 2 to 3 and indices 0, 1 and 2 are written. The if
			// skips the loop when the list is empty (_high = -1).
			int _high = (strengths != null ? strengths.Length : 0) - 1, _Index = i;
			if (_high >= _Index)
			{
				_high += 1;
				do
				{
					RangeNode = GeneralTools.SetXMLChild(ParentObject, "Range");
					strengths[_Index].WriteToXMLFile(RangeNode);
					++_Index;
				} while (!(_Index == _high));
			}
		}
		//TNormParameters
		public override void WriteInXMLFile(IXMLNode ParentObject)
		{
			// Same order as the TXmlNode overload: base fields first, then one Range child per
			// item.
			IXMLNode RangeNode;
			base.WriteInXMLFile(ParentObject);
			int i = 0;
			int _high = (strengths != null ? strengths.Length : 0) - 1, _Index = i;
			if (_high >= _Index)
			{
				_high += 1;
				do
				{
					RangeNode = GeneralTools.SetXMLChildObject(ParentObject, "Range");
					strengths[_Index].WriteToXMLFile(RangeNode);
					++_Index;
				} while (!(_Index == _high));
			}
		}
		//TNormParameters
		public override void ReadFromXMLFile(TXmlNode ParentObject)
		{
			TXmlNode RangeNode;
			int li;
			bool MemberFound = false;
			// Reads the base fields, then visits every child node and turns each one whose name is
			// ordinally equal to "RANGE" into a TNormItem. New items are added after whatever
			// strengths already holds.
			base.ReadFromXMLFile(ParentObject);
			int i = 0;
			int _high = ParentObject.NodeCount - 1, _Index = i;
			if (_high >= _Index)
			{
				_high += 1;
				do
				{
					// MemberFound reports whether the lookup succeeded. Failed lookups and
					// children with other names are skipped.
					RangeNode = GeneralTools.GetXMLChildWithIndex(ParentObject, _Index, ref MemberFound);
					if (MemberFound && string.CompareOrdinal(RangeNode.Name, "RANGE") == 0)
					{
						li = strengths != null ? strengths.Length : 0;
						// Grows the list by one for each match. Starting from null, two matching
						// children give lengths 1 and then 2.
						Array.Resize(ref strengths, li + 1);
						strengths[li] = new TNormItem();
						strengths[li].ReadFromXMLFile(RangeNode);
					}
					++_Index;
				} while (!(_Index == _high));
			}
		}
		public override void ReadFromXMLFile(IXMLNode ParentObject)
		{
			IXMLNode RangeNode;
			int li;
			bool MemberFound = false;
			base.ReadFromXMLFile(ParentObject);
			int i = 0;
			// Counts children through GetChildNodes and compares each local name with "RANGE".
			int _high = ParentObject.GetChildNodes().GetCount() - 1, _Index = i;
			if (_high >= _Index)
			{
				_high += 1;
				do
				{
					RangeNode = GeneralTools.GetXMLChildObjectWithIndex(ParentObject, _Index, ref MemberFound);
					if (MemberFound && string.CompareOrdinal(RangeNode.GetLocalName(), "RANGE") == 0)
					{
						li = strengths != null ? strengths.Length : 0;
						Array.Resize(ref strengths, li + 1);
						strengths[li] = new TNormItem();
						strengths[li].ReadFromXMLFile(RangeNode);
					}
					++_Index;
				} while (!(_Index == _high));
			}
		}
		static TNormParameters()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.Material).TypeHandle);
		}
		public TNormParameters() : base()
		{
			
		}
	}
	
	/// <summary>
	/// One strength range: an upper limit plus two values. The constructor stores fy at index 0 and
	/// fu at index 1.
	/// </summary>
	[Serializable]
	public class TNormItem:TStrengthItem
	{
		public double upperLimit;
		/// <summary>
		/// Two elements. Index i is also cast to TSteelParameterType to pick the XML key for that
		/// value.
		/// </summary>
		public double[] values = new double[2];
		public TNormItem() : base()
		{
			
		}
		/// <summary>
		/// If the assignments throw, a message dialog shows the three inputs and the exception does
		/// not leave the constructor.
		/// </summary>
		public TNormItem(double fy, double fu, double upperLimit):base()
		{
            values = new double[2];
			try
			{
				this.upperLimit = upperLimit;
				values[0] = fy;
				values[1] = fu;
			}
			catch (Exception)
			{
					Dialogs.ShowMessage("failed to create new norm item with fy = " + SysUtils.FloatToStr(fy) + " ; fu = " + SysUtils.FloatToStr(fu) + " ; upper limit = " + SysUtils.FloatToStr(upperLimit));
			}
		}
		/// <summary>
		/// item must be a TNormItem; otherwise ithe is null and reading upperLimit throws. Values
		/// are copied into this object's own array.
		/// </summary>
		public override void Assign(TStrengthItem item)
		{
			int i;
			TNormItem ithe = item is TNormItem ? (TNormItem) item : null;
			upperLimit = ithe.upperLimit;
			i = 0;
			do
			{
				values[i] = ithe.values[i];
				++i;
			} while (!(i == 2));
		}
		
		/// <summary>
		/// Uses exact == on every double, with no tolerance, unlike the gamma factor check in
		/// TSteelParameters. A non-TNormItem argument is null after the cast and throws.
		/// </summary>
		public override bool Equals(TStrengthItem item)
		{
			bool Result;
			int i = 0;
			TNormItem ithe = item is TNormItem ? (TNormItem) item : null;
			Result = upperLimit == ithe.upperLimit;
			if (Result)
			{
				while (Result && i < 2)
				{
					Result = Result && values[i] == ithe.values[i];
					i += 1;
				}
			}
			return Result;
		}
		/// <summary>
		/// Missing keys read as 0. The value keys come from GetStrengthTypeSymbol for enum values 0
		/// and 1.
		/// </summary>
		public override void ReadFromXMLFile(IXMLNode ParentObject)
		{
			int i;
			upperLimit = GeneralTools.ReadDoubleInXMLFile(ParentObject, "UpperLimit", 0);
			i = 0;
			do
			{
				// Casting i through byte maps array slot i to the matching TSteelParameterType
				// value.
				values[i] = GeneralTools.ReadDoubleInXMLFile(ParentObject, Galretia.Units.Material.GetStrengthTypeSymbol((TSteelParameterType) ((byte) i)), 0);
				++i;
			} while (!(i == 2));
		}
		
		public override void ReadFromXMLFile(TXmlNode ParentObject)
		{
			int i;
			upperLimit = GeneralTools.ReadDoubleInXML(ParentObject, "UpperLimit", 0);
			i = 0;
			do
			{
				values[i] = GeneralTools.ReadDoubleInXML(ParentObject, Galretia.Units.Material.GetStrengthTypeSymbol((TSteelParameterType) ((byte) i)), 0);
				++i;
			} while (!(i == 2));
		}
		
		/// <summary>
		/// Writes the same keys the readers use, so a write followed by a read gives back the same
		/// upperLimit and values.
		/// </summary>
		public override void WriteToXMLFile(TXmlNode ParentObject)
		{
			int i;
			GeneralTools.WriteDoubleInXML(ParentObject, "UpperLimit", upperLimit);
			i = 0;
			do
			{
				GeneralTools.WriteDoubleInXML(ParentObject, Galretia.Units.Material.GetStrengthTypeSymbol((TSteelParameterType) ((byte) i)), values[i]);
				++i;
			} while (!(i == 2));
		}
		
		public override void WriteToXMLFile(IXMLNode ParentObject)
		{
			int i;
			GeneralTools.WriteDoubleInXMLFile(ParentObject, "UpperLimit", upperLimit);
			i = 0;
			do
			{
				GeneralTools.WriteDoubleInXMLFile(ParentObject, Galretia.Units.Material.GetStrengthTypeSymbol((TSteelParameterType) ((byte) i)), values[i]);
				++i;
			} while (!(i == 2));
		}
		static TNormItem()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.Material).TypeHandle);
		}
	}
	
	/// <summary>
	/// Steel parameters that add an integer NAD, with strength ranges stored as TNADItem entries.
	/// </summary>
	[Serializable]
	public class TNADParameters:TSteelParameters
	{
		public int NAD;
		/// <summary>
		/// base.Assign copies Norm, the factors and the item references. Next, a TNADParameters
		/// source also copies NAD. A TNormParameters source instead has its ranges rebuilt as
		/// TNADItem entries, each starting where the previous one ended, beginning at 0. For norm
		/// upper limits 16, 40 and 63 this gives [0,16], [16,40] and [40,63]; NAD keeps its current
		/// value.
		/// </summary>
		public override void Assign(TSteelParameters item)
		{
			int i;
			TNADItem naditem;
			TNormItem normItem;
			double li;
			int _high;
			int _Index;
			base.Assign(item);
			if (item is TNADParameters)
			{
				NAD = (item is TNADParameters ? (TNADParameters) item : null).NAD;
			}
			else if (item is TNormParameters)
			{
				{
					// The length matches the array base.Assign just created, so the slots are
					// overwritten in this object's array and the source's array is untouched.
					Array.Resize(ref strengths, item.strengths != null ? item.strengths.Length : 0);
					li = 0d;
					_high = (item.strengths != null ? item.strengths.Length : 0) - 1;
					_Index = 0;
                    if (_high >= _Index)
                    {
                        _high += 1;
                        do
                        {
                            // Each source entry must be a TNormItem; otherwise normItem is null
                            // and reading its upper limit throws.
                            normItem = item.strengths[_Index] is TNormItem ? (TNormItem) item.strengths[_Index] : null;
                            strengths[_Index] = new TNADItem();
                            naditem = strengths[_Index] is TNADItem ? (TNADItem) strengths[_Index] : null;
                            naditem.lowerLimit = li;
                            naditem.upperLimit = normItem.upperLimit;
                            li = normItem.upperLimit;
                            i = 0;
                            do
                            {
                                naditem.values[i] = normItem.values[i];
                                ++i;
                            } while (!(i == 2));
                            ++_Index;
                        } while (!(_Index == _high));
                    }
				}
			}
		}
		
		/// <summary>
		/// The base check already requires the same class name. NAD is compared only when item is a
		/// TNADParameters.
		/// </summary>
		public override bool Equals(TSteelParameters item)
		{
			bool Result = base.Equals(item);
			if (Result)
			{
				Result = Result && Norm == item.Norm;
				if (item is TNADParameters)
				{
					Result = Result && NAD == (item is TNADParameters ? (TNADParameters) item : null).NAD;
				}
			}
			return Result;
		}
		/// <summary>
		/// Element order in the file: Norm, GM0 through GM7, NAD, then one Range child per item.
		/// </summary>
		public override void WriteInXMLFile(TXmlNode ParentObject)
		{
			TXmlNode RangeNode;
			base.WriteInXMLFile(ParentObject);
			GeneralTools.WriteIntegerInXML(ParentObject, "NAD", NAD);
			int i = 0;
			int _high = (strengths != null ? strengths.Length : 0) - 1, _Index = i;
			if (_high >= _Index)
			{
				_high += 1;
				do
				{
					RangeNode = GeneralTools.SetXMLChild(ParentObject, "Range");
					strengths[_Index].WriteToXMLFile(RangeNode);
					++_Index;
				} while (!(_Index == _high));
			}
		}
		public override void WriteInXMLFile(IXMLNode ParentObject)
		{
			IXMLNode RangeNode;
			base.WriteInXMLFile(ParentObject);
			GeneralTools.WriteIntegerInXMLFile(ParentObject, "NAD", NAD);
			int i = 0;
			int _high = (strengths != null ? strengths.Length : 0) - 1, _Index = i;
			if (_high >= _Index)
			{
				_high += 1;
				do
				{
					RangeNode = GeneralTools.SetXMLChildObject(ParentObject, "Range");
					strengths[_Index].WriteToXMLFile(RangeNode);
					++_Index;
				} while (!(_Index == _high));
			}
		}
		public override void ReadFromXMLFile(TXmlNode ParentObject)
		{
			TXmlNode RangeNode;
			int li;
			bool MemberFound = false;
			base.ReadFromXMLFile(ParentObject);
			// A missing NAD key gives -1, while a missing Norm gives 0 in the base read.
			NAD = GeneralTools.ReadIntegerInXML(ParentObject, "NAD", -1);
			int i = 0;
			int _high = ParentObject.NodeCount - 1, _Index = i;
			if (_high >= _Index)
			{
				_high += 1;
				do
				{
					RangeNode = GeneralTools.GetXMLChildWithIndex(ParentObject, _Index, ref MemberFound);
					if (MemberFound && string.CompareOrdinal(RangeNode.Name, "RANGE") == 0)
					{
						li = strengths != null ? strengths.Length : 0;
						Array.Resize(ref strengths, li + 1);
						// Each matching child becomes a TNADItem and reads its own fields from
						// that node.
						strengths[li] = new TNADItem();
						strengths[li].ReadFromXMLFile(RangeNode);
					}
					++_Index;
				} while (!(_Index == _high));
			}
		}
		public override void ReadFromXMLFile(IXMLNode ParentObject)
		{
			IXMLNode RangeNode;
			int li;
			bool MemberFound = false;
			base.ReadFromXMLFile(ParentObject);
			NAD = GeneralTools.ReadIntegerInXMLFile(ParentObject, "NAD", -1);
			int i = 0;
			int _high = ParentObject.GetChildNodes().GetCount() - 1, _Index = i;
			if (_high >= _Index)
			{
				_high += 1;
				do
				{
					// Works like the TXmlNode read: it goes through the IXMLNode children and
					// compares each local name with "RANGE".
					RangeNode = GeneralTools.GetXMLChildObjectWithIndex(ParentObject, _Index, ref MemberFound);
					if (MemberFound && string.CompareOrdinal(RangeNode.GetLocalName(), "RANGE") == 0)
					{
						li = strengths != null ? strengths.Length : 0;
						Array.Resize(ref strengths, li + 1);
						strengths[li] = new TNADItem();
						strengths[li].ReadFromXMLFile(RangeNode);
					}
					++_Index;
				} while (!(_Index == _high));
			}
		}
		static TNADParameters()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.Material).TypeHandle);
		}
		public TNADParameters() : base()
		{
			
		}
	}
	
}
