using System;
using System.Windows.Forms;
using Borland.Vcl;
using Galretia;
using GalreTia.GARNONIX.Physical;
using MaterialLibraryInterface;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the modal dialogs as a user does: acts on a dialog once it shows, from inside its message loop.</summary>
static class Drive
{
	static Exception Failure;
	static readonly System.Collections.Generic.List<Timer> Waiting = new System.Collections.Generic.List<Timer>();

	/// <summary>Runs Act on the next dialog of type T that shows; a failure closes it and is rethrown by Check.</summary>
	public static void WhenShown<T>(Action<T> Act) where T : TCustomForm
	{
		Timer Timer = new Timer { Interval = 50 };
		Waiting.Add(Timer);
		int Ticks = 0;
		Timer.Tick += (S, E) =>
		{
			if (++Ticks > 200 && Application.OpenForms.Count > 0)
			{
				Failure = Failure ?? new TimeoutException(typeof(T).Name + " did not show");
				Application.OpenForms[Application.OpenForms.Count - 1].DialogResult = DialogResult.Cancel;
			}
			T Form = null;
			for (int I = TComponentHelper.get_ComponentCount(Borland.Vcl.Units.Forms.Application) - 1; I >= 0 && Form == null; I--)
				Form = TComponentHelper.get_Components(Borland.Vcl.Units.Forms.Application, I) as T;
			if (Form == null)
				return;
			Timer.Stop();
			try { Act(Form); }
			catch (Exception X) { Failure = Failure ?? X; Form.ModalResult = 2; }
		};
		Timer.Start();
	}

	public static T Check<T>(T Result)
	{
		Exception X = Failure;
		Failure = null;
		Waiting.ForEach(T => T.Dispose());
		Waiting.Clear();
		if (X != null) throw new Exception("in the dialog", X);
		return Result;
	}

	public static TMaterial Material(MaterialType Type, string Name, bool IsDefault)
	{
		TMaterial M = new TMaterial(null);
		M.InitialisationWithDefaultValuesWithoutLibrary(Type);
		M.Name = Name;
		M.DefaultMaterial = IsDefault;
		return M;
	}

	/// <summary>Opens the library dialog on List as a host does and runs Act in it; gives its result.</summary>
	public static bool Library(ref TAdvList List, ref int[] Map, Action<TMaterialLibraryForm> Act)
	{
		Borland.Vcl.Units.Dialogs.MessageHandler = M => { throw new Exception("message: " + M); };
		WhenShown(Act);
		TMaterialLibraryFormParameters P = new TMaterialLibraryFormParameters { language = 1, steelNorm = 1, concreteNorm = 1,
			steelNormsUsed = (TUsedSteelNorms)1, concreteNormsUsed = (TUsedConcreteNorms)1, timberNormsUsed = (TUsedTimberNorms)1 };
		try { return MaterialLibraryInterface.Units.MaterialLibraryInterface.ShowMaterialLibraryForm(ref List, ref Map, P, new TGalretiaParameters()); }
		finally { Check(0); }
	}

	/// <summary>Selects row Index as a click does.</summary>
	public static void Select(TMaterialLibraryForm F, int Index)
	{
		F.ListBox1.ItemIndex = Index;
		F.ListBox1.Click();
	}

	public static string[] Names(TMaterialLibraryForm F)
	{
		return Array.ConvertAll(F.TempListWithMaterial, M => M.Name);
	}
}
