// 004's missing general units (namespace Galretia.Units): GeneralTools (XML children and values for both
// DOMs, number and text checks, temp folder), the Material unit's functions, and the units that the
// files name only to run their class constructors.
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Xml;
using Borland.Vcl;
using Borland.Vcl.Units;
using GalreTia;
using GalreTia.GARNONIX.General;
using GalreTia.GARNONIX.Physical;

namespace Galretia.Units
{
	/// <summary>
	/// XML helpers for both DOMs (TXmlNode and IXMLNode), number and text checks. Tag names are written
	/// in upper case and found whatever their case, so "materials" and "MATERIALS" are the same child.
	/// </summary>
	public sealed class GeneralTools
	{
		private static string Tag(string name) { return name.ToUpperInvariant(); }

		private static XmlElement Child(XmlElement parent, string name, int index)
		{
			int n = 0;
			foreach (XmlNode c in parent.ChildNodes)
				if (c is XmlElement e && string.Equals(e.Name, name, StringComparison.OrdinalIgnoreCase) && n++ == System.Math.Max(index, 0))
					return e;
			return null;
		}

		private static XmlElement ChildAt(XmlElement parent, int index)
		{
			foreach (XmlNode c in parent.ChildNodes)
				if (c is XmlElement e && index-- == 0) return e;
			return null;
		}

		private static XmlElement New(XmlElement parent, string name)
		{
			return (XmlElement)parent.AppendChild(parent.OwnerDocument.CreateElement(Tag(name)));
		}

		/// <summary>The index-th child of that name (-1: the first), made when missing.</summary>
		private static XmlElement Set(XmlElement parent, string name, int index)
		{
			XmlElement e = Child(parent, name, index);
			while (e == null)
			{
				New(parent, name);
				e = Child(parent, name, index);
			}
			return e;
		}

		/// <summary>A new child of that name.</summary>
		public static TXmlNode SetXMLChild(TXmlNode node, string name) { return new TXmlNode(New(node.Element, name)); }
		public static TXmlNode SetXMLChild(TXmlNode node, string name, int index) { return new TXmlNode(Set(node.Element, name, index)); }
		public static IXMLNode SetXMLChildObject(IXMLNode node, string name) { return Wrap(New(node.DOMNode, name)); }
		public static IXMLNode SetXMLChildObject(IXMLNode node, string name, int index) { return Wrap(Set(node.DOMNode, name, index)); }

		private static IXMLNode Wrap(XmlElement e)
		{
			return new TXMLNode(e);
		}

		public static TXmlNode GetXMLChild(TXmlNode node, string name, ref bool found)
		{
			XmlElement e = Child(node.Element, name, 0);
			found = e != null;
			return found ? new TXmlNode(e) : null;
		}

		public static IXMLNode GetXMLChildObject(IXMLNode node, string name, ref bool found)
		{
			XmlElement e = Child(node.DOMNode, name, 0);
			found = e != null;
			return found ? Wrap(e) : null;
		}

		public static TXmlNode GetXMLChildWithIndex(TXmlNode node, int index, ref bool found)
		{
			XmlElement e = ChildAt(node.Element, index);
			found = e != null;
			return found ? new TXmlNode(e) : null;
		}

		public static IXMLNode GetXMLChildObjectWithIndex(IXMLNode node, int index, ref bool found)
		{
			XmlElement e = ChildAt(node.DOMNode, index);
			found = e != null;
			return found ? Wrap(e) : null;
		}

		private static void Write(XmlElement node, string name, string value, int index) { Set(node, name, index).InnerText = value; }

		private static string Read(XmlElement node, string name, int index)
		{
			XmlElement e = Child(node, name, index);
			return e == null || e.InnerText.Trim() == "" ? null : e.InnerText;
		}

		public static void WriteDoubleInXML(TXmlNode node, string name, double value, int index = -1) { Write(node.Element, name, SysUtils.FloatToStr(value), index); }
		public static void WriteIntegerInXML(TXmlNode node, string name, int value, int index = -1) { Write(node.Element, name, SysUtils.IntToStr(value), index); }
		public static void WriteBooleanInXML(TXmlNode node, string name, bool value, int index = -1) { Write(node.Element, name, value ? "1" : "0", index); }
		public static void WriteDoubleInXMLFile(IXMLNode node, string name, double value, int index = -1) { Write(node.DOMNode, name, SysUtils.FloatToStr(value), index); }
		public static void WriteIntegerInXMLFile(IXMLNode node, string name, int value, int index = -1) { Write(node.DOMNode, name, SysUtils.IntToStr(value), index); }
		public static void WriteBooleanInXMLFile(IXMLNode node, string name, bool value, int index = -1) { Write(node.DOMNode, name, value ? "1" : "0", index); }

		/// <summary>The value of the index-th child of that name (-1: the first), or the default when the child is missing, empty or not a number.</summary>
		public static double ReadDoubleInXML(TXmlNode node, string name, double def, int index = -1) { return ToDouble(Read(node.Element, name, index), def); }
		public static int ReadIntegerInXML(TXmlNode node, string name, int def, int index = -1) { return ToInteger(Read(node.Element, name, index), def); }
		public static bool ReadBooleanInXML(TXmlNode node, string name, bool def, int index = -1) { return ToBoolean(Read(node.Element, name, index), def); }
		public static double ReadDoubleInXMLFile(IXMLNode node, string name, double def, int index = -1) { return ToDouble(Read(node.DOMNode, name, index), def); }
		public static int ReadIntegerInXMLFile(IXMLNode node, string name, int def, int index = -1) { return ToInteger(Read(node.DOMNode, name, index), def); }
		public static bool ReadBooleanInXMLFile(IXMLNode node, string name, bool def, int index = -1) { return ToBoolean(Read(node.DOMNode, name, index), def); }

		private static double ToDouble(string s, double def) { return s != null && IsDouble(s, true) ? StringToFloat(s) : def; }
		private static int ToInteger(string s, int def) { int v; return s != null && int.TryParse(s.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out v) ? v : def; }
		private static bool ToBoolean(string s, bool def) { return s == null ? def : s.Trim() == "1" || s.Trim().Equals("true", StringComparison.OrdinalIgnoreCase); }

		/// <summary>Whether a and b differ by no more than tolerance.</summary>
		public static bool CompareReal(double a, double b, double tolerance) { return System.Math.Abs(a - b) <= tolerance; }

		/// <summary>The temporary folder, ending in a separator.</summary>
		public static string TheTempPath()
		{
			string path = Path.GetTempPath();
			return path.EndsWith(Path.DirectorySeparatorChar.ToString()) ? path : path + Path.DirectorySeparatorChar;
		}

		/// <summary>The number at the end of a component name ("Button12" gives 12), or -1 when there is none.</summary>
		public static int getButtonNumber(string name)
		{
			int i = name.Length;
			while (i > 0 && char.IsDigit(name[i - 1])) i--;
			return i == name.Length ? -1 : int.Parse(name.Substring(i), CultureInfo.InvariantCulture);
		}

		/// <summary>Whether the text is a number in the current separators; with AllowNegative false a negative number is not.</summary>
		public static bool IsDouble(string s, bool AllowNegative)
		{
			double v;
			return double.TryParse((s ?? "").Trim(), NumberStyles.Float | NumberStyles.AllowThousands, new NumberFormatInfo { NumberDecimalSeparator = SysUtils.DecimalSeparator, NumberGroupSeparator = SysUtils.ThousandSeparator }, out v) && (AllowNegative || v >= 0);
		}

		public static double StringToFloat(string s) { return SysUtils.StrToFloat(s); }

		/// <summary>Whether the text is usable as a name: not blank (with AllowEmpty, blank is too), without control characters.</summary>
		public static bool IsValidString(string s, bool AllowEmpty)
		{
			if (string.IsNullOrWhiteSpace(s)) return AllowEmpty;
			foreach (char c in s) if (char.IsControl(c)) return false;
			return true;
		}
	}

	/// <summary>The Material unit: comparison of materials by code, type names, strength symbols and default γM.</summary>
	public sealed class Material
	{
		private static readonly string[][] TypeNames =
		{
			new[] { "", "Concrete", "Steel", "Stainless steel", "Timber", "Aluminium", "Composite", "Glass", "Masonry", "Rebar" },
			new[] { "", "Beton", "Staal", "Roestvast staal", "Hout", "Aluminium", "Composiet", "Glas", "Metselwerk", "Wapening" },
			new[] { "", "Béton", "Acier", "Acier inoxydable", "Bois", "Aluminium", "Composite", "Verre", "Maçonnerie", "Armature" },
		};

		/// <summary>The type's name in language (1 English, 2 Dutch, 3 French; others English); none for mtNone.</summary>
		public static string GetMaterialTypeName(MaterialType type, int language, string defaultText)
		{
			string[] names = TypeNames[language >= 1 && language <= TypeNames.Length ? language - 1 : 0];
			int i = (int)type;
			return i > 0 && i < names.Length ? names[i] : defaultText ?? "";
		}

		/// <summary>The same for the int type codes of the library dialog (1 steel, 2 concrete, 3 timber, 4 stainless steel).</summary>
		public static string GetMaterialTypeName(int type, int language)
		{
			return GetMaterialTypeName(TMaterial.NewMaterialType(null, type), language, "");
		}

		/// <summary>Whether both materials have the same property groups for each listed code (found with fallback).</summary>
		public static bool CompareStandards(TMaterial a, TMaterial b, ArrayList standards)
		{
			foreach (Standards s in standards)
			{
				int i = a.IndexOf(s, true, true), j = b.IndexOf(s, true, true);
				if (i == -1 || j == -1)
				{
					if (i != j) return false;
					continue;
				}
				if (!Same(a.MaterialItem.Properties.PropertyGroups[i], b.MaterialItem.Properties.PropertyGroups[j])) return false;
			}
			return true;
		}

		/// <summary>Compares two materials of different generations on the parent codes of both materials' codes.</summary>
		public static bool CompareParents(TMaterial a, TMaterial b)
		{
			ArrayList standards = new ArrayList();
			foreach (TMaterial m in new[] { a, b })
				foreach (var g in m.MaterialItem.Properties.PropertyGroups)
				{
					Standards p = NormInformation.GetParent(g.Standard);
					if (!standards.Contains(p)) standards.Add(p);
				}
			return CompareStandards(a, b, standards);
		}

		private static bool Same(GalreTia.GARNONIX.Analysis.MaterialPropertyGroup x, GalreTia.GARNONIX.Analysis.MaterialPropertyGroup y)
		{
			var cx = (GalreTia.GARNONIX.Analysis.MaterialPropertyGroup)x.Clone();
			cx.Standard = y.Standard;
			return cx.HasEqualContent(y);
		}

		/// <summary>The tag of a steel strength: fy or fu.</summary>
		public static string GetStrengthTypeSymbol(TSteelParameterType type) { return type == TSteelParameterType.sptFy ? "fy" : "fu"; }

		/// <summary>The default γM(index) of steel code number norm.</summary>
		public static double GetStandardGamma(int index, int norm) { return TMaterial.GetDefaultGamma(null, index, norm); }
	}

	// Units named only to run their class constructors, and the types named only in UnitTypes fields.
	public sealed class AdvList { }
	public sealed class XMLForm { }
	public sealed class DefinitionType { }
	public sealed class EvolutionForm { }
	public sealed class DatabaseConnection { }
}
