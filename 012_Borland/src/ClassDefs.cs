// The halves of the class references (ClassDef) that the part's files leave out: the instance that each
// ClassDef's class constructor sets and that Register hands to the palette.
namespace CheckAllButton
{
	public partial class TCheckAllBtn
	{
		public partial class TCheckAllBtn_ClassDef { public static TCheckAllBtn_ClassDef ClassDefInstance; }
	}
}

namespace FlatButton
{
	public partial class TFlatButton
	{
		public partial class TFlatButton_ClassDef { public static TFlatButton_ClassDef ClassDefInstance; }
	}

	public partial class TFlatButtonActionLink
	{
		public partial class TFlatButtonActionLink_ClassDef { public static TFlatButtonActionLink_ClassDef ClassDefInstance; }
	}
}

namespace BtnGlyphBasics
{
	public partial class TGlyphCache
	{
		public partial class TGlyphCache_ClassDef { public static TGlyphCache_ClassDef ClassDefInstance; }
	}

	public partial class TGlyphList
	{
		public partial class TGlyphList_ClassDef { public static TGlyphList_ClassDef ClassDefInstance; }
	}

	public partial class TButtonGlyph
	{
		public partial class TButtonGlyph_ClassDef { public static TButtonGlyph_ClassDef ClassDefInstance; }
	}
}

namespace ConnectionSelector
{
	public partial class TConnectionSelector
	{
		public partial class TConnectionSelector_ClassDef { public static TConnectionSelector_ClassDef ClassDefInstance; }
	}
}
