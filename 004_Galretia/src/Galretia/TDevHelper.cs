/*
 * Collects text records in memory in call order, then writes them one per line to a file that
 * PublishRecords overwrites.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;
using System.Windows.Forms;
using System.Text;
using Borland.Delphi;

namespace Galretia
{
	[TUnitName("Galretia.GeneralTools")]
	[StructLayout(LayoutKind.Auto)]
	public struct TDevHelper
	{
		internal string[] Records;

		public void SetRecord(string Rec)
		{
			// A null Records array counts as empty, so the first call creates a one-element array
			// holding Rec.
			int count = (Records != null) ? Records.Length : 0;
			string[] dest = new string[count + 1];
			if (Records != null)
			{
				Array.Copy(Records, dest, count);
			}
			dest[count] = Rec;
			Records = dest;
		}

		public void PublishRecords(string FileName)
		{
			// When no records have been set, the file is still created or truncated to empty.
			using (StreamWriter aFile = new StreamWriter(FileName, false, Encoding.Default))
			{
				if (Records != null)
				{
					for (int j = 0; j < Records.Length; j++)
					{
						aFile.Write(Records[j]);
						aFile.WriteLine();
					}
				}
			}
		}
	}
}
