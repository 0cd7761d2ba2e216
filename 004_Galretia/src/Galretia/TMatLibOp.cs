/*
 * Gives TMatLibOp a public parameterless constructor with an empty body.
 */
using System.Windows.Forms;
using Borland.Delphi;

namespace Galretia
{
	[TUnitName("Galretia.MaterialLibraryOperations")]
	public partial class TMatLibOp
	{
		public TMatLibOp()
		{
		}
	}
}
