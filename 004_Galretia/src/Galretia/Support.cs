// 004's missing small types that 004 and 005 use: lists, the norms in use, the unit settings, the string
// table, the conflict record and the import adapter interface.
using System;
using System.Collections;
using System.Globalization;
using Borland.Delphi;
using Borland.Vcl;

namespace Galretia
{
	/// <summary>A list of objects (materials, controls) with the runtime's item accessor.</summary>
	public class TAdvList : ArrayList
	{
		public object get_Items(int Index) { return this[Index]; }
		public void Free() { Clear(); }
	}

	/// <summary>A list of numbers.</summary>
	public class TAdvListDouble : System.Collections.Generic.List<double>
	{
		public void Free() { Clear(); }
	}

	/// <summary>The codes of each kind in use by the host; 0 when none is.</summary>
	[Flags] public enum TUsedSteelNorms { None = 0 }
	[Flags] public enum TUsedConcreteNorms { None = 0 }
	[Flags] public enum TUsedTimberNorms { None = 0 }

	/// <summary>
	/// The host's unit settings: for each unit code (17 moduli, 14 thermal expansion, 13 density, 999
	/// Poisson ratio, and the EUnitType kinds) the factor from program to user units and its label.
	/// </summary>
	public class TGalretiaParameters
	{
		/// <summary>The alias type the runtime passes for TGalretiaParameters; its hidden member gives the value.</summary>
		public class __nd384a5ccc16185df25550ef2
		{
			private readonly TGalretiaParameters FValue;
			public __nd384a5ccc16185df25550ef2(TGalretiaParameters Value) { FValue = Value; }
			public object __n1049ec8bca7661586f504ffd() { return FValue; }
		}

		public readonly Hashtable Factors = new Hashtable { { 17, 1.0 }, { 14, 1.0 }, { 13, 1.0 }, { 999, 1.0 },
			{ (int)EUnitType.uDimension, 1.0 }, { (int)EUnitType.uSectionDimension, 1000.0 }, { (int)EUnitType.uStress, 1e-6 } };
		public readonly Hashtable Labels = new Hashtable { { 17, "N/mm²" }, { 14, "1/K" }, { 13, "kg/m³" }, { 999, "" },
			{ (int)EUnitType.uDimension, "m" }, { (int)EUnitType.uSectionDimension, "mm" }, { (int)EUnitType.uStress, "N/mm²" } };
		/// <summary>Significant digits of a user value shown without all decimals.</summary>
		public int Digits = 6;

		private double Factor(int code) { return Factors.ContainsKey(code) ? (double)Factors[code] : 1.0; }

		/// <summary>A program value as text in user units.</summary>
		public string BDGetUserUnit(int code, double value, bool WithAllDecimals)
		{
			double user = value * Factor(code);
			return WithAllDecimals ? user.ToString("R", CultureInfo.CurrentCulture) : user.ToString("G" + Digits, CultureInfo.CurrentCulture);
		}
		public string BDGetUserUnit(EUnitType type, double value, bool WithAllDecimals) { return BDGetUserUnit((int)type, value, WithAllDecimals); }

		/// <summary>A user value in program units.</summary>
		public double BDGetProgramUnit(int code, double value) { return value / Factor(code); }

		/// <summary>The user unit's label; for RTF the non-ASCII characters are escaped.</summary>
		public string BDGetUnits(int code, bool ForRTF)
		{
			string label = Labels.ContainsKey(code) ? (string)Labels[code] : "";
			if (!ForRTF) return label;
			System.Text.StringBuilder s = new System.Text.StringBuilder();
			foreach (char c in label) s.Append(c < 128 ? c.ToString() : "\\u" + (int)c + "?");
			return s.ToString();
		}
		public string BDGetUnits(EUnitType type, bool ForRTF) { return BDGetUnits((int)type, ForRTF); }
	}

	/// <summary>The program's string table: numbered texts (English), which a host may replace; a number without text gives "".</summary>
	public static class TBDTaalBox
	{
		public class eq : __na21253d601aa31a4612b438b
		{
			public static readonly eq qw = new eq();
			public eq() { FInstanceTypeHandle = typeof(TBDTaalBox).TypeHandle; }
		}

		public static readonly Hashtable Strings = new Hashtable
		{
			{ 66, "Keep existing version" }, { 67, "Use proposed version" }, { 68, "Propose new name" },
			{ 69, "Variable sections" }, { 72, "Custom sections" }, { 81, "Materials" }, { 82, "Parametric sections" },
			{ 191, "Thickness" }, { 192, "fy" }, { 193, "fu" },
		};

		[TMethod(TMethodFlag.obeyGuiMockup)]
		public static string GetString(eq Self, int id) { return Strings.ContainsKey(id) ? (string)Strings[id] : ""; }
	}

	/// <summary>One import conflict of the conflict dialog: its description lines, the conflict and the chosen solution.</summary>
	public struct RConflict
	{
		public TStringList description;
		public object conflict;
		public GalreTia.ConflictSolution solution;
	}
}

namespace GalreTia
{
	/// <summary>How an import conflict is resolved, as the conflict dialog and the import adapters name it.</summary>
	public enum ConflictSolution
	{
		KeepExistingVersion = 0,
		UseProposedVersion = 1,
		ProposeNewName = 2,
		csReplaceExisting = 3,
	}

	/// <summary>An import adapter: the conflicts of one gateway library and how to read and resolve them.</summary>
	public interface IImportItems
	{
		ArrayList GetAllConflicts();
		string GetItemName();
		ConflictSolution DefaultSolution();
		object GetConflictingItem(object conflict);
		object GetExistingItem(object conflict);
		string GetName(object item);
		Guid GetID(object item);
		bool GetIsReadOnly(object item);
		int GetVersion(object item);
		DateTime GetDateTime(object item);
		Gateway.Client.ConflictType GetConflictType(object conflict);
		void ResolveConflict(object conflict, ConflictSolution solution);
	}
}
