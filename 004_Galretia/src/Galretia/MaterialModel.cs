// 004's missing material model pieces: the enums and records of the material editors, the key registry
// (EMaterialProperties), the design-code catalogue (NormInformation), the material XML writer and reader
// (TUBSMXMLGenerator), the fire-table tools (TUBSMThermalTools) and the Material unit's functions.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using Borland.Delphi;
using Borland.Vcl;
using GalreTia;
using GalreTia.GARNONIX;
using GalreTia.GARNONIX.Analysis;
using GalreTia.GARNONIX.General;
using GalreTia.GARNONIX.Math;
using GalreTia.GARNONIX.Physical;

namespace Galretia
{
	public enum EUnitType { uNone, uDimension, uSectionDimension, uStress }
	public enum TSteelParameterType : byte { sptFy, sptFu }
	public enum ECapacityType { hcSteel, hcCustom, hcCustomThickness, hcStainlessSteel }
	public enum EConductivityType { tcSteel, tcConcrete_Mean, tcNone, tcCustom, tcStainlessSteel }
	public enum EStainlessSubType : byte { ferritic, austenitic, duplex }
	public enum EThermalTablesProfileType { ttpOpenSection, ttpClosedSection }
	public enum EThermalProperties { tpConductivity, tpCapacity }

	public class TPropertyNotFoundEventArgs : EventArgs
	{
		public readonly string key;
		public TPropertyNotFoundEventArgs(string key) { this.key = key; }
	}

	/// <summary>Supplies a value for a material property that is not stored.</summary>
	public delegate object TPropertyNotFoundEventHandler(object Sender, TPropertyNotFoundEventArgs e);

	/// <summary>The captions and units of a function's axes.</summary>
	public class TAxisXY
	{
		public string XCaption, YCaption;
		public EUnitType XUnit, YUnit;
		public TAxisXY(string XCaption, string YCaption, EUnitType XUnit, EUnitType YUnit)
		{
			this.XCaption = XCaption; this.YCaption = YCaption; this.XUnit = XUnit; this.YUnit = YUnit;
		}
	}

	/// <summary>The axes of a thermal property against temperature.</summary>
	public class TAxisThermal : TAxisXY
	{
		public readonly EThermalProperties Property;
		/// <summary>
		/// Conductivity gets the caption "λ" and any other property gets "c". Both axes use uNone,
		/// so the axes carry no unit conversion.
		/// </summary>
		public TAxisThermal(EThermalProperties Property) : base("T", Property == EThermalProperties.tpConductivity ? "λ" : "c", EUnitType.uNone, EUnitType.uNone)
		{
			this.Property = Property;
		}
	}

	/// <summary>A named function (points x, y) with its axes, as the function editors show it.</summary>
	public class TFunctionData
	{
		public class fk : __na21253d601aa31a4612b438b
		{
			public static readonly fk rq = new fk();
			public fk() { FInstanceTypeHandle = typeof(TFunctionData).TypeHandle; }
		}

		/// <summary>
		/// Name and Points start as an empty string and an empty list, so a new instance can be
		/// filled point by point without null checks.
		/// </summary>
		public string Name = "";
		public TAxisXY Axis;
		public List<doublexy> Points = new List<doublexy>();

		/// <summary>The function data of a stored function (none gives no points).</summary>
		[TMethod(TMethodFlag.obeyGuiMockup)]
		public static TFunctionData Convert(fk Self, string name, PropertyFunction function, TAxisXY axis)
		{
			// A null function still yields a result carrying the name and axis, with an empty
			// Points list. Otherwise each stored point is copied in order as a doublexy of its X
			// and Y.
			TFunctionData result = new TFunctionData { Name = name, Axis = axis };
			if (function != null)
				foreach (Vector2 p in function.Points) result.Points.Add(new doublexy(p.X, p.Y));
			return result;
		}

		/// <summary>The stored function and name of function data.</summary>
		[TMethod(TMethodFlag.obeyGuiMockup)]
		public static void Convert(fk Self, TFunctionData data, ref string name, ref PropertyFunction function, TAxisXY axis)
		{
			// Both outputs are replaced: the name comes from data, and the function is rebuilt
			// from all of data's points in list order. Whatever the caller passed in through these
			// ref parameters is discarded.
			name = data.Name;
			function = TCommonGARNONIX.CreatePropertyFunction(TCommonGARNONIX.fq.rv, "", data.Points.ToArray());
		}
	}

	/// <summary>
	/// The material property keys: the type of each value and the factor between its display value and
	/// the stored (SI) value. Stresses and moduli show in N/mm² and are stored in Pa.
	/// </summary>
	public class EMaterialProperties
	{
		public class hd : __na21253d601aa31a4612b438b
		{
			public static readonly hd tj = new hd();
			public hd() { FInstanceTypeHandle = typeof(EMaterialProperties).TypeHandle; }
		}

		/// <summary>
		/// Keys in this list are matched exactly and case-sensitively and get the factor 1e-6. For
		/// example, a Young Modulus stored as 2.1e11 Pa and one shown as 210000 N/mm² differ by
		/// this factor.
		/// </summary>
		private static readonly string[] Stresses = { "Young Modulus", "Transversal Young Modulus", "Fck", "Fct", "Fcc", "Fyk_reinf_long", "Fywk_reinf_trans",
			"Sigma_max_compressive_stress_rc", "Sigma_max_compressive_stress_qpc", "f_y,tension", "f_y,compression", "f_y90,tension", "f_y90,compression", "f_y,moment", "f_y,shear" };
		private static readonly string[] Integers = { "Timber Class", "Prejudicial", "n" };
		private static readonly string[] Texts = { "Capacitytype", "Conductivitytype", "MaterialSubType", "CustomCapacityName", "CustomConductivityName" };

		[TMethod(TMethodFlag.obeyGuiMockup)]
		public static double GetConversionFactor(hd Self, string key) { return Stresses.Contains(key) ? 1e-6 : 1.0; }

		[TMethod(TMethodFlag.obeyGuiMockup)]
		public static Type GetType(hd Self, string key)
		{
			// The checks run in order: integers, then texts, then the "With" prefix (ordinal,
			// case-sensitive), and double is the fallback for any other key. For example, "n"
			// gives int, "Capacitytype" gives string, "WithX" gives bool and "Fck" gives double.
			if (Integers.Contains(key)) return typeof(int);
			if (Texts.Contains(key)) return typeof(string);
			if (key.StartsWith("With", StringComparison.Ordinal)) return typeof(bool);
			return typeof(double);
		}

		[TMethod(TMethodFlag.obeyGuiMockup)]
		public static string ToString(hd Self, TSteelParameterType type) { return type == TSteelParameterType.sptFy ? "f_yFunction" : "f_uFunction"; }

		// The timber keys per service class (0..2), as 008's key table names them.
		[TMethod(TMethodFlag.obeyGuiMockup)]
		public static string GetKmod(hd Self, int serviceClass, string duration) { return "k_mod" + (serviceClass + 1) + "," + duration; }
		[TMethod(TMethodFlag.obeyGuiMockup)]
		public static string GetKdef(hd Self, int serviceClass) { return "kdef_" + (serviceClass + 1); }
		[TMethod(TMethodFlag.obeyGuiMockup)]
		public static string GetEtaWStiffness(hd Self, int serviceClass) { return "eta_w" + (serviceClass + 1) + ",stiffness"; }
		[TMethod(TMethodFlag.obeyGuiMockup)]
		public static string GetEtaWStrength(hd Self, int serviceClass) { return "eta_w" + (serviceClass + 1) + ",strength"; }
		[TMethod(TMethodFlag.obeyGuiMockup)]
		public static string GetPhi(hd Self, int serviceClass) { return "phi" + (serviceClass + 1); }
		[TMethod(TMethodFlag.obeyGuiMockup)]
		public static string GetEtaMod(hd Self, int serviceClass, string duration) { return "eta_mod" + (serviceClass + 1) + "," + duration; }
	}

	/// <summary>The design codes: which material types each covers, the code a national annex builds on, and the codes of a type by number.</summary>
	public static class NormInformation
	{
		/// <summary>
		/// The order of entries matters: GetStandard maps code number 1 to the first entry, 2 to
		/// the second, and so on, for steel and stainless steel alike.
		/// </summary>
		private static readonly Standards[] Steel = { Standards.snEN_1993_1_1_2005_NA_20140401, Standards.snEN_1993_1_1_2005_NA_20110107,
			Standards.snEN_1993_1_1_2007, Standards.snEN_1993_1_5_2007, Standards.snAPP1_2013, Standards.snAPP3_2013 };
		/// <summary>
		/// snNBN_1996_1_1_2004 is listed here, so concrete code number 4 selects it.
		/// GetMaterialTypes tests for it before this list.
		/// </summary>
		private static readonly Standards[] Concrete = { Standards.snEN_1992_1_1_2011, Standards.snEN_1992_1_1_2011_NA_20130725,
			Standards.snEN_1992_1_1_2005, Standards.snNBN_1996_1_1_2004 };

		/// <summary>The code a national annex or later edition builds on; a code without one gives itself.</summary>
		public static Standards GetParent(Standards value)
		{
			switch (value)
			{
				case Standards.snEN_1993_1_1_2005_NA_20110107:
				case Standards.snEN_1993_1_1_2005_NA_20140401: return Standards.snEN_1993_1_1_2007;
				case Standards.snEN_1992_1_1_2011_NA_20130725: return Standards.snEN_1992_1_1_2011;
				case Standards.snEN_1992_1_1_2011: return Standards.snEN_1992_1_1_2005;
				default: return value;
			}
		}

		/// <summary>The material types a code's values apply to; the general group applies to all.</summary>
		public static List<MaterialType> GetMaterialTypes(Standards value)
		{
			// The order of tests matters. snNBN_1996_1_1_2004 is also in Concrete, so testing it
			// first gives masonry and concrete rather than concrete and rebar.
			if (Steel.Contains(value)) return new List<MaterialType> { MaterialType.mtSteel, MaterialType.mtStainlessSteel };
			if (value == Standards.snNBN_1996_1_1_2004) return new List<MaterialType> { MaterialType.mtMasonry, MaterialType.mtConcrete };
			if (Concrete.Contains(value)) return new List<MaterialType> { MaterialType.mtConcrete, MaterialType.mtRebar };
			// Any code not in either list, such as snGeneral, gets every MaterialType value. Each
			// call builds a new list, so callers may change it.
			return Enum.GetValues(typeof(MaterialType)).Cast<MaterialType>().ToList();
		}

		/// <summary>Code number index (from 1) of the type's codes; numbers past the list, and types without codes, give the general group.</summary>
		public static Standards GetStandard(int index, int nad, MaterialType type)
		{
			// Stainless steel shares the steel list. Any type other than steel, stainless steel or
			// concrete gets an empty list and so always falls to snGeneral.
			Standards[] list = type == MaterialType.mtSteel || type == MaterialType.mtStainlessSteel ? Steel
				: type == MaterialType.mtConcrete ? Concrete : new Standards[0];
			// For example, index 3 with mtSteel gives snEN_1993_1_1_2007. Index 0, or index 7 with
			// mtSteel, gives snGeneral.
			return index >= 1 && index <= list.Length ? list[index - 1] : Standards.snGeneral;
		}
	}

	/// <summary>Writes and reads a material (definition and properties) under an XML node of either DOM.</summary>
	public static class TUBSMXMLGenerator
	{
		public class ha : __na21253d601aa31a4612b438b
		{
			public static readonly ha tg = new ha();
			public ha() { FInstanceTypeHandle = typeof(TUBSMXMLGenerator).TypeHandle; }
		}

		/// <summary>
		/// The "R" format with the invariant culture writes a text that D parses back to the same
		/// double, whatever the machine's decimal separator. D throws FormatException on malformed
		/// text.
		/// </summary>
		private static string S(double v) { return v.ToString("R", CultureInfo.InvariantCulture); }
		private static double D(string s) { return double.Parse(s, CultureInfo.InvariantCulture); }
		private static XmlElement Add(XmlElement parent, string name, string text = null)
		{
			// The element is created by the parent's OwnerDocument, so it belongs to the same
			// document as the parent. A null text leaves the new element without content.
			XmlElement e = (XmlElement)parent.AppendChild(parent.OwnerDocument.CreateElement(name));
			if (text != null) e.InnerText = text;
			return e;
		}
		/// <summary>
		/// Get reads the first child element of that name. If it is absent, Get throws
		/// FormatException naming the element, so the readers stop on the first missing required
		/// field.
		/// </summary>
		private static string Get(XmlElement parent, string name) { return (parent[name] ?? throw new FormatException("Material XML lacks " + name)).InnerText; }

		[TMethod(TMethodFlag.obeyGuiMockup)]
		public static void WriteMaterialInXMLFile(ha Self, Material m, IXMLNode node) { WriteMaterial(m, node.DOMNode); }
		[TMethod(TMethodFlag.obeyGuiMockup)]
		public static void WriteMaterialInXMLFile(ha Self, Material m, TXmlNode node) { WriteMaterial(m, node.Element); }
		[TMethod(TMethodFlag.obeyGuiMockup)]
		public static void WriteMaterialPropertiesInXMLFile(ha Self, MaterialProperties p, IXMLNode node) { WriteProperties(p, node.DOMNode); }
		[TMethod(TMethodFlag.obeyGuiMockup)]
		public static void WriteMaterialPropertiesInXMLFile(ha Self, MaterialProperties p, TXmlNode node) { WriteProperties(p, node.Element); }

		internal static void WriteMaterial(Material m, XmlElement e)
		{
			// ReadMaterial reads these elements back by name. The enum is written as its name,
			// Status as its integer, and booleans as "1" or "0".
			Add(e, "ID", m.ID.ToString());
			Add(e, "VERSION", m.Version.ToString(CultureInfo.InvariantCulture));
			Add(e, "MATERIALTYPE", m.MaterialType.ToString());
			Add(e, "STATUS", ((int)m.Status).ToString(CultureInfo.InvariantCulture));
			Add(e, "READONLY", m.ReadOnly ? "1" : "0");
			// The round-trip format "o" keeps the full precision and the DateTimeKind, which
			// ReadMaterial restores with DateTimeStyles.RoundtripKind.
			Add(e, "LASTCHANGED", m.LastChanged.ToString("o", CultureInfo.InvariantCulture));
			XmlElement name = Add(e, "NAME");
			// A null default name is written as an empty element, so DEFAULT always exists and
			// reads back as an empty string rather than null.
			Add(name, "DEFAULT", m.Name.Default ?? "");
			foreach (KeyStringValue a in m.Name.Aliases)
			{
				// Each alias becomes one ALIAS element whose text is the value and whose KEY
				// attribute is the key.
				XmlElement alias = Add(name, "ALIAS", a.Value);
				alias.SetAttribute("KEY", a.Key);
			}
		}

		internal static Material ReadMaterial(XmlElement e)
		{
			// Enum.Parse needs the exact enum name as written and throws ArgumentException on an
			// unknown name. Status is cast from its integer as it stands.
			Material m = new Material
			{
				ID = new Guid(Get(e, "ID")),
				Version = int.Parse(Get(e, "VERSION"), CultureInfo.InvariantCulture),
				MaterialType = (MaterialType)Enum.Parse(typeof(MaterialType), Get(e, "MATERIALTYPE")),
				Status = (DatabaseStatus)int.Parse(Get(e, "STATUS"), CultureInfo.InvariantCulture),
				ReadOnly = Get(e, "READONLY") == "1",
				LastChanged = DateTime.Parse(Get(e, "LASTCHANGED"), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind),
			};
			XmlElement name = e["NAME"];
			m.Name.Default = Get(name, "DEFAULT");
			// GetElementsByTagName finds ALIAS elements at any depth under NAME, in document
			// order, so aliases keep their written order.
			foreach (XmlElement a in name.GetElementsByTagName("ALIAS"))
				m.Name.Aliases.Add(new KeyStringValue { Key = a.GetAttribute("KEY"), Value = a.InnerText });
			return m;
		}

		internal static void WriteProperties(MaterialProperties p, XmlElement e)
		{
			Add(e, "MATERIALID", p.MaterialID.ToString());
			Add(e, "ISSTRUCTURAL", p.IsStructural ? "1" : "0");
			Add(e, "ISFIRECOATING", p.IsFireCoating ? "1" : "0");
			foreach (MaterialPropertyGroup g in p.PropertyGroups)
			{
				XmlElement ge = Add(e, "GROUP");
				ge.SetAttribute("STANDARD", g.Standard.ToString());
				ge.SetAttribute("USERDEFINED", g.UserDefined ? "1" : "0");
				// Values go through S, so they read back exactly. Flags are written as "1" or "0",
				// and texts as they are.
				foreach (PropertyValue v in g.Values) Add(ge, "VALUE", S(v.Value)).SetAttribute("KEY", v.Key);
				foreach (PropertyFlag v in g.Flags) Add(ge, "FLAG", v.Value ? "1" : "0").SetAttribute("KEY", v.Key);
				foreach (PropertyText v in g.Texts) Add(ge, "TEXT", v.Value).SetAttribute("KEY", v.Key);
				foreach (PropertyFunction f in g.Functions)
				{
					XmlElement fe = Add(ge, "FUNCTION");
					fe.SetAttribute("KEY", f.Key);
					// The interpolation is written as its enum name, followed by one POINT per
					// point in order, with X and Y as attributes.
					fe.SetAttribute("INTERPOLATION", f.InterpolationMethod.ToString());
					foreach (Vector2 pt in f.Points)
					{
						XmlElement pe = Add(fe, "POINT");
						pe.SetAttribute("X", S(pt.X));
						pe.SetAttribute("Y", S(pt.Y));
					}
				}
			}
		}

		internal static MaterialProperties ReadProperties(XmlElement e)
		{
			MaterialProperties p = new MaterialProperties
			{
				MaterialID = new Guid(Get(e, "MATERIALID")),
				IsStructural = Get(e, "ISSTRUCTURAL") == "1",
				IsFireCoating = Get(e, "ISFIRECOATING") == "1",
			};
			// Only direct GROUP children are taken, so the MATERIALID, ISSTRUCTURAL and
			// ISFIRECOATING elements are skipped here.
			foreach (XmlElement ge in e.ChildNodes.OfType<XmlElement>().Where(x => x.Name == "GROUP"))
			{
				MaterialPropertyGroup g = new MaterialPropertyGroup
				{
					ID = -1,
					Standard = (Standards)Enum.Parse(typeof(Standards), ge.GetAttribute("STANDARD")),
					UserDefined = ge.GetAttribute("USERDEFINED") == "1",
				};
				foreach (XmlElement x in ge.ChildNodes.OfType<XmlElement>())
					switch (x.Name)
					{
						case "VALUE": g.Values.Add(new PropertyValue { Key = x.GetAttribute("KEY"), Value = D(x.InnerText) }); break;
						case "FLAG": g.Flags.Add(new PropertyFlag { Key = x.GetAttribute("KEY"), Value = x.InnerText == "1" }); break;
						case "TEXT": g.Texts.Add(new PropertyText { Key = x.GetAttribute("KEY"), Value = x.InnerText }); break;
						case "FUNCTION":
							PropertyFunction f = new PropertyFunction { Key = x.GetAttribute("KEY"), InterpolationMethod = (Interpolation)Enum.Parse(typeof(Interpolation), x.GetAttribute("INTERPOLATION")) };
							// Every child element of a FUNCTION is read as a point, whatever its
							// name. A missing or malformed X or Y makes D throw FormatException.
							foreach (XmlElement pe in x.ChildNodes.OfType<XmlElement>())
								f.Points.Add(new Vector2(D(pe.GetAttribute("X")), D(pe.GetAttribute("Y"))));
							g.Functions.Add(f);
							break;
					}
				p.PropertyGroups.Add(g);
			}
			return p;
		}
	}

	/// <summary>
	/// The fire tables of intumescent coatings (conductivity by thickness; coating, temperature and time).
	/// The files hold neither the tables' storage nor their method, so these refuse with NotSupportedException.
	/// </summary>
	public static class TUBSMThermalTools
	{
		public class hm : __na21253d601aa31a4612b438b
		{
			public static readonly hm tt = new hm();
			public hm() { FInstanceTypeHandle = typeof(TUBSMThermalTools).TypeHandle; }
		}

		/// <summary>
		/// A new exception is built for each call and thrown by the calling method.
		/// </summary>
		private static NotSupportedException None() { return new NotSupportedException("Intumescent coating tables are not part of this library"); }

		/// <summary>
		/// Every table method here throws before reading any argument, so ref outputs keep whatever
		/// the caller put in them.
		/// </summary>
		public static TFunctionData GetCustomConductivityDataThicknessDependent(hm Self, TMaterial m, TCommonGARNONIX tools, Standards s, EThermalTablesProfileType p, double thickness) { throw None(); }
		public static TFunctionData GetCustomConductivityDataThicknessDependentValues(hm Self, TMaterial m, TCommonGARNONIX tools, Standards s, EThermalTablesProfileType p) { throw None(); }
		public static double GetIntumescentCoatingThickness(hm Self, TMaterial m, TCommonGARNONIX tools, Standards s, EThermalTablesProfileType p, bool beam, bool threeSided, double time, double criticalTemperature, double sectionFactor, ref string tableInfo, ref bool checkNoCoatingSufficient) { throw None(); }
		public static double GetTemperatureForIntumescentCoating(hm Self, TMaterial m, TCommonGARNONIX tools, Standards s, EThermalTablesProfileType p, bool beam, bool threeSided, double time, double coatingThickness, double sectionFactor, ref double tablesUntilTime, ref double latestMinTemperature) { throw None(); }
		public static TFunctionData GetTemperatureForIntumescentCoatingInTime(hm Self, TMaterial m, TCommonGARNONIX tools, Standards s, EThermalTablesProfileType p, bool beam, bool threeSided, double coatingThickness, double sectionFactor, int hTime, ref double minLimit, ref double maxLimit, ref double tablesUntilTime, ref double latestMinTemperature) { throw None(); }
		/// <summary>Whether the material holds coating tables for the code: it never does here.</summary>
		public static bool IntumescentCoatingTablesExist(hm Self, TMaterial m, TCommonGARNONIX tools, Standards s) { return false; }
		/// <summary>
		/// This throws rather than returning false. A caller can check
		/// IntumescentCoatingTablesExist first, which always returns false.
		/// </summary>
		public static bool ConductivityValidForThickness(hm Self, TMaterial m, TCommonGARNONIX tools, Standards s, EThermalTablesProfileType p, double thickness) { throw None(); }
		public static bool ConductivityForThicknessLimits(hm Self, TMaterial m, TCommonGARNONIX tools, Standards s, EThermalTablesProfileType p, ref double min, ref double max) { throw None(); }
		public static bool GetIntumescentCoatingTotalSummaryValues(hm Self, TMaterial m, TCommonGARNONIX tools, Standards s, ref double factor, ref string label) { throw None(); }
	}
}
