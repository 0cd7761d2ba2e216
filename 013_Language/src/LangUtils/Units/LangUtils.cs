using System;
using Borland.Delphi;

namespace LangUtils.Units
{
	//------------------------------------------------------------------
	/// <summary>
	/// Reads the translation file. A section starts with a line [Name]; each record after it is one
	/// line of tab-separated fields: component name, kind (Caption, Hint or Item) and the texts of
	/// languages 1 to 10.
	/// </summary>
	public static class LangUtils
	{
		// LangUtils.ZoekSectie();
		//------------------------------------------------------------------
		/// <summary>
		/// Positions T on the first record of section Sectie. Vanaf -1 opens the file and searches from
		/// its first line; any other value searches on from the line T is at. False when the file is
		/// missing or has no such section.
		/// </summary>
		public static bool ZoekSectie(ref Text T, int Vanaf, string Sectie)
		{
			string Regel;
			if (Vanaf == -1)
			{
				if (!Borland.Vcl.Units.SysUtils.FileExists(T.FileName))
					return false;
				Borland.Delphi.Units.System.Reset(T);
			}
			while (!T.Eof())
			{
				Regel = Borland.Delphi.Units.System.ReadLn(T).Trim();
				if (System.String.Compare(Regel, "[" + Sectie + "]", System.StringComparison.OrdinalIgnoreCase) == 0)
					return true;
			}
			return false;
		}
		// LangUtils.LeesVertaling();
		//------------------------------------------------------------------
		/// <summary>Reads the next line as a record; past the end of the file the record is empty.</summary>
		public static TVertaling LeesVertaling(ref Text T)
		{
			bool Gevonden = false;
			return LeesVertaling(ref T, ref Gevonden);
		}
		// LangUtils.LeesVertaling();
		//------------------------------------------------------------------
		/// <summary>
		/// Reads the next line as a record. Gevonden tells whether the line is one: it has a name and
		/// is no section header.
		/// </summary>
		public static TVertaling LeesVertaling(ref Text T, ref bool Gevonden)
		{
			TVertaling Result = new TVertaling();
			string[] Velden = Borland.Delphi.Units.System.ReadLn(T).TrimEnd('\r', '\n').Split('\t');
			int I;
			Result.NaamComponent = Velden[0].Trim();
			if (Velden.Length > 1)
				Result.TypeVertaling = Velden[1].Trim();
			for (I = 2; I < Velden.Length && I < 12; ++I)
				Result.Vertalingen[I - 2] = Velden[I];
			Gevonden = Result.NaamComponent.Length > 0 && !Result.NaamComponent.StartsWith("[");
			return Result;
		}
	}
}
