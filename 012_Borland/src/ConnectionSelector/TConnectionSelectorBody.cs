// The constructor of TConnectionSelector that the part's files leave out; nothing else of it can be seen.
using System.ComponentModel;

namespace ConnectionSelector
{
	public partial class TConnectionSelector
	{
		public TConnectionSelector(Component AOwner) : base(AOwner) { }
	}
}
