using System;
using System.Windows.Forms;
using Borland.Delphi;
using Borland.Vcl;
using PrintPreviewForm;

namespace BorlandExample
{
	/// <summary>
	/// Shows TCheckAllForm, clicks its check-all button twice (as a mouse click does) and prints the item
	/// states after each click; draws one line on a metafile through 010's canvas and shows it on the form.
	/// With --close N the form closes itself after N seconds.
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
			TMetafile Metafile = new TMetafile();
			Metafile.SetSize(Form.MetafileView1.Width, Form.MetafileView1.Height);
			// 010's factory: a canvas on which one unit is 1/48 inch, 2 pixels on a 96 dpi screen.
			TMetaFileCanvasModified Canvas = (TMetaFileCanvasModified)new TMetaFileCanvasModified.c().__n44d8890f883820620ec58307(Metafile, IntPtr.Zero, 48);
			Canvas.Pen.Color = TColor.clRed;
			Canvas.Pen.Width = 2;
			Canvas.MoveTo(4, 14);
			Canvas.LineTo(70, 14);
			Canvas.Free();
			Form.MetafileView1.Metafile = Metafile;
			Console.WriteLine("Metafile:      a line from (4, 14) to (70, 14) at 48 units an inch, " + Metafile.Width + " x " + Metafile.Height + " pixels");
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
