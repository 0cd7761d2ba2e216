using System;
using System.Windows.Forms;

namespace BorlandExample
{
	/// <summary>
	/// Shows TCheckAllForm, clicks its check-all button twice (as a mouse click does) and prints the item
	/// states after each click. With --close N the form closes itself after N seconds.
	/// </summary>
	internal static class Program
	{
		[STAThread]
		private static void Main(string[] args)
		{
			TCheckAllForm Form = new TCheckAllForm(null);
			Console.WriteLine("Start:         " + Form.States());
			Form.CheckAllBtn1.Click();
			Console.WriteLine("After click 1: " + Form.States());
			Form.CheckAllBtn1.Click();
			Console.WriteLine("After click 2: " + Form.States());
			int Close = Array.IndexOf(args, "--close");
			if (Close >= 0)
			{
				Timer Timer = new Timer { Interval = 1000 * int.Parse(args[Close + 1]) };
				Timer.Tick += (Sender, E) => { Timer.Stop(); Form.Close(); };
				Timer.Start();
			}
			Form.ShowModal();
			Console.WriteLine("Closed:        " + Form.States());
			Form.Free();
		}
	}
}
