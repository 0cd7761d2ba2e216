using System;
using System.Globalization;
using System.Windows.Forms;
using Galretia;
using GalreTia.GARNONIX.Physical;
using MaterialLibraryInterface;

// Opens the material library dialog as a host program does, on four materials of its own; the Update button reads
// the standard library (Material_Library.bml) that 005 puts beside the program. With --close N the dialog
// closes itself with OK after N seconds; --language N shows it in language N (2: Dutch). The result, the list and the index map are printed after it closes.
static class Program
{
	static TMaterial Material(MaterialType type, string name, bool isDefault)
	{
		TMaterial m = new TMaterial(null);
		m.InitialisationWithDefaultValuesWithoutLibrary(type);
		m.Name = name;
		m.DefaultMaterial = isDefault;
		return m;
	}

	[STAThread]
	static void Main(string[] args)
	{
		Borland.Vcl.Units.Dialogs.MessageHandler = m => Console.WriteLine("message: " + m);
		TAdvList list = new TAdvList { Material(MaterialType.mtSteel, "S235", true), Material(MaterialType.mtSteel, "S355", false),
			Material(MaterialType.mtConcrete, "C30/37", true), Material(MaterialType.mtTimber, "C24", true) };
		int[] map = { 0, 1, 2, 3 };
		int language = Array.IndexOf(args, "--language");
		TMaterialLibraryFormParameters parameters = new TMaterialLibraryFormParameters { language = language >= 0 ? int.Parse(args[language + 1]) : 1, steelNorm = 1, concreteNorm = 1, timberNorm = 1,
			steelNormsUsed = (TUsedSteelNorms)1, concreteNormsUsed = (TUsedConcreteNorms)1, timberNormsUsed = (TUsedTimberNorms)1 };
		int close = Array.IndexOf(args, "--close");
		if (close >= 0)
		{
			Timer timer = new Timer { Interval = 1000 * int.Parse(args[close + 1]) };
			timer.Tick += (s, e) =>
			{
				timer.Stop();
				Application.OpenForms[Application.OpenForms.Count - 1].DialogResult = DialogResult.OK;
			};
			timer.Start();
		}
		bool ok = MaterialLibraryInterface.Units.MaterialLibraryInterface.ShowMaterialLibraryForm(ref list, ref map, parameters, new TGalretiaParameters());
		Console.WriteLine("result: " + (ok ? "OK" : "Cancel"));
		for (int i = 0; i < list.Count; i++)
		{
			TMaterial m = (TMaterial)list[i];
			Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "  {0,-8} type {1}  E = {2}  G = {3}  default {4}  from row {5}",
				m.Name, m.MaterialTypeIndex, m.YoungModulus_E, m.TransversalYoungModulus_G, m.DefaultMaterial, map[i]));
		}
	}
}
