// The body of TFlatButton that the part's files leave out: a flat speed button with a glyph that can stay
// down in a group, and that follows an action through TFlatButtonActionLink.
using System.ComponentModel;
using Borland.Vcl;
using Borland.Vcl.Units;

namespace FlatButton
{
	public partial class TFlatButton
	{
		private int FGroupIndex;
		private bool FDown;
		private readonly TBitmap FGlyph = new TBitmap();

		public TFlatButton(Component AOwner) : base(AOwner) { }

		/// <summary>Buttons of one group index other than 0 can stay down.</summary>
		public int GroupIndex
		{
			get { return FGroupIndex; }
			set { FGroupIndex = value; if (value == 0) Down = false; }
		}

		/// <summary>Whether the last button of a group that is down may come up.</summary>
		public bool AllowAllUp { get; set; }

		/// <summary>Only a button of a group stays down; one that is down comes up only when AllowAllUp.</summary>
		public bool Down
		{
			get { return FDown; }
			set
			{
				if (FGroupIndex == 0)
					value = false;
				if (value == FDown || (FDown && !AllowAllUp && FGroupIndex != 0))
					return;
				FDown = value;
				Invalidate();
			}
		}

		/// <summary>The picture; setting it copies it, null empties it.</summary>
		public TBitmap Glyph
		{
			get { return FGlyph; }
			set { FGlyph.Assign(value); Invalidate(); }
		}

		/// <summary>Makes the glyph picture Index of Images.</summary>
		public void CopyImage(TCustomImageList Images, int Index)
		{
			Images.GetBitmap(Index, FGlyph);
			Invalidate();
		}

		protected internal override TControlActionLink.__n4f31168109e193225ace31bf GetActionLinkClass()
		{
			return TFlatButtonActionLink.TFlatButtonActionLink_ClassDef.ClassDefInstance;
		}

		/// <summary>A raised or, when down, sunken edge, the glyph in the middle and the caption under it.</summary>
		protected override void Paint()
		{
			TRect R = ClientRect;
			Windows.DrawEdge(Canvas.Handle, ref R, (uint)FlatButton.Units.FlatButton.DownStyles[FDown ? 1 : 0], 0x0F | (uint)FlatButton.Units.FlatButton.FillStyles[0]);
			int Y = (Height - FGlyph.Height - (Caption == "" ? 0 : Canvas.TextHeight(Caption))) / 2;
			if (FGlyph.Width > 0)
				Canvas.Draw((Width - FGlyph.Width) / 2, Y, FGlyph);
			if (Caption != "")
				Canvas.TextOut((Width - Canvas.TextWidth(Caption)) / 2, Y + FGlyph.Height, Caption);
		}
	}
}
