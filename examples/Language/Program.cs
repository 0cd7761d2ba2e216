using System;
using System.Windows.Forms;

namespace LanguageExample
{
	/// <summary>
	/// Shows TExampleForm translated into language 2 and prints strings 0 to 2 of TaalStr.Txt.
	/// With --close N the form closes itself after N seconds.
	/// </summary>
	internal static class Program
	{
		[STAThread]
		private static void Main(string[] args)
		{
			TExampleForm Form = new TExampleForm(null);
			Console.WriteLine("Language: " + Form.Taalbox1.GetLanguageNumber());
			Console.WriteLine("Form caption: " + Form.Caption);
			for (int I = 0; I <= 2; I++)
				Console.WriteLine("GetString(" + I + ") = " + Form.Taalbox1.GetString(I) + "   GetString(" + I + ", 1) = " + Form.Taalbox1.GetString(I, 1));
			int Close = Array.IndexOf(args, "--close");
			if (Close >= 0)
			{
				Timer Timer = new Timer { Interval = 1000 * int.Parse(args[Close + 1]) };
				Timer.Tick += (Sender, E) => { Timer.Stop(); Form.Close(); };
				Timer.Start();
			}
			Form.ShowModal();
			Form.Free();
		}
	}
}
