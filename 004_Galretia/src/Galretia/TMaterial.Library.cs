// The members of TMaterial that the library files (TMatLibOp, MaterialLibraryOperations) and the library
// dialog call and that neither part of TMaterial holds: its class reference, name, flags, full copy,
// XML readers, and the int-typed scalar view of the library dialog (program units, first code with the value).
using System;
using System.Runtime.InteropServices;
using Borland.Vcl;
using GalreTia;
using GalreTia.GARNONIX.Analysis;
using GalreTia.GARNONIX.General;
using GalreTia.GARNONIX.Physical;
using Galretia.Units;

namespace Galretia
{
	public partial class TMaterial
	{
		/// <summary>The class reference of TMaterial.</summary>
		public class gm : TDatabaseItem.gn
		{
			public static readonly new gm Instance = new gm();
			public gm() { FInstanceTypeHandle = typeof(TMaterial).TypeHandle; }
		}

		/// <summary>Whether this is the default material of its type in the library.</summary>
		public bool DefaultMaterial;
		/// <summary>Whether writing the library leaves this material out.</summary>
		public bool NotToKeepInLib;

		/// <summary>The material's name (its default name).</summary>
		public string Name { get { return DefaultName; } set { DefaultName = value; } }

		/// <summary>
		/// Makes this material a copy of value: definition, properties and version; withAll also copies
		/// the library flags (default material, left out of the library).
		/// </summary>
		public void Assign(TMaterial value, bool withAll)
		{
			SetData((GalreTia.Gateway.Client.Data.MaterialItem)value.data.Clone());
			FMaterialVersion = value.FMaterialVersion;
			if (withAll)
			{
				DefaultMaterial = value.DefaultMaterial;
				NotToKeepInLib = value.NotToKeepInLib;
			}
		}

		/// <summary>Reads what WriteToXMLDocument wrote; complete false reads nothing, as it writes nothing.</summary>
		public void ReadFromXMLDocument(IXMLNode Objet, bool complete, string version) { ReadFrom(Objet.DOMNode); }
		public void ReadFromXMLDoc(TXmlNode Objet, bool complete, string version) { ReadFrom(Objet.Element); }

		private void ReadFrom(System.Xml.XmlElement e)
		{
			GalreTia.Gateway.Client.Data.MaterialItem item = new GalreTia.Gateway.Client.Data.MaterialItem();
			item.Definition = TUBSMXMLGenerator.ReadMaterial(e);
			System.Xml.XmlElement p = null;
			foreach (System.Xml.XmlNode c in e.ChildNodes)
				if (c is System.Xml.XmlElement x && string.Equals(x.Name, "MATERIALPROPERTIES", StringComparison.OrdinalIgnoreCase)) p = x;
			item.Properties = p == null ? new MaterialProperties() : TUBSMXMLGenerator.ReadProperties(p);
			SetData(item);
		}

		public void Free() { Dispose(); }

		// The library dialog's scalar view: the value of the first code that has it, set on all codes of the type.
		private double Scalar(string key)
		{
			foreach (MaterialPropertyGroup g in data.Properties.PropertyGroups)
				if (Exists(key, g.Standard, true, true)) return (double)GetValue(g.Standard, key, true, true);
			return 0;
		}

		private void SetScalar(string key, double value)
		{
			if (data.Properties.PropertyGroups.Count == 0) Add(Standards.snGeneral, false);
			foreach (MaterialPropertyGroup g in data.Properties.PropertyGroups.ToArray())
				SetValue(value, g.Standard, key);
		}

		public double YoungModulus_E { get { return Scalar("Young Modulus"); } set { SetScalar("Young Modulus", value); } }
		public double TransversalYoungModulus_G { get { return Scalar("Transversal Young Modulus"); } set { SetScalar("Transversal Young Modulus", value); } }
		public double PoissonRatio { get { return Scalar("Poisson Ratio"); } set { SetScalar("Poisson Ratio", value); } }
		public double Density { get { return Scalar("Density"); } set { SetScalar("Density", value); } }
		public double ThermDilatationCoeff { get { return Scalar("Thermal Dilatation Coefficient"); } set { SetScalar("Thermal Dilatation Coefficient", value); } }

		/// <summary>-1 for a user material; else the material's place among the standard materials.</summary>
		public int StandardID { get { return IsReadOnly ? GetStandardMaterials(gm.Instance).IndexOf(ID) : -1; } }

		private int Count(MaterialType type)
		{
			if (MaterialType != type) return 0;
			int n = 0;
			foreach (MaterialPropertyGroup g in data.Properties.PropertyGroups)
				if (g.Standard != Standards.snGeneral) n++;
			return n;
		}

		/// <summary>The number of code-specific parameter sets of that type.</summary>
		public int GetLengthListWithSteelParameters() { return Count(MaterialType.mtSteel); }
		public int GetLengthListWithConcreteParameters() { return Count(MaterialType.mtConcrete); }
		public int GetLengthListWithTimberParameters() { return Count(MaterialType.mtTimber); }

		/// <summary>Takes the code-specific groups of value when it is of the type.</summary>
		private void AssignParameters(TMaterial value, MaterialType type)
		{
			if (value.MaterialType != type) return;
			foreach (MaterialPropertyGroup g in value.data.Properties.PropertyGroups)
				if (g.Standard != Standards.snGeneral) Copy(value, g.Standard);
		}

		private void Copy(TMaterial value, Standards s)
		{
			MaterialPropertyGroup item = (MaterialPropertyGroup)value.data.Properties.PropertyGroups[value.IndexOf(s, false, false)].Clone();
			int i = IndexOf(s, false, false);
			item.ID = i == -1 ? -1 : data.Properties.PropertyGroups[i].ID;
			if (i == -1) AddPropertyGroup(item);
			else SetPropertyGroup(i, item);
		}

		public void AssignSteelParameters(TMaterial value) { AssignParameters(value, MaterialType.mtSteel); }
		public void AssignConcreteParameters(TMaterial value) { AssignParameters(value, MaterialType.mtConcrete); }
		public void AssignTimberParameters(TMaterial value) { AssignParameters(value, MaterialType.mtTimber); }

		/// <summary>Defaults of the int type code of the library dialog (1 steel, 2 concrete, 3 timber, 4 stainless steel).</summary>
		public void InitialisationWithDefaultValuesWithoutLibrary(int MatType) { InitialisationWithDefaultValuesWithoutLibrary(NewMaterialType(gm.Instance, MatType)); }
	}
}
