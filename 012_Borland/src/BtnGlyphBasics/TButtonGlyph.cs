// The bodies of the BtnGlyphBasics classes that the part's files leave out: the glyph of a button (its
// picture for each button state, laid out beside the caption), the glyph list and the glyph cache.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Borland.Delphi;
using Borland.Vcl;

namespace BtnGlyphBasics
{
	public partial class TButtonGlyph
	{
		private TBitmap FGlyph = new TBitmap();
		private readonly TBitmap[] FStateGlyphs = new TBitmap[4];
		/// <summary>Raised when the picture changes.</summary>
		public TNotifyEvent OnChange;
		/// <summary>Whether the button is painted on a glass frame.</summary>
		public bool PaintOnGlass;

		/// <summary>The picture; setting it copies it (null empties it) and drops the pictures made per state.</summary>
		public TBitmap Glyph
		{
			get { return FGlyph; }
			set
			{
				FGlyph.Assign(value);
				ClearStateGlyphs();
				OnChange?.Invoke(this);
			}
		}

		/// <summary>Makes the picture shown in State: the glyph itself, or a greyed copy when disabled. Gives the state's index.</summary>
		public int CreateButtonGlyph(TButtonState State)
		{
			int Index = (int)State;
			if (FStateGlyphs[Index] == null && FGlyph.Width > 0)
			{
				TBitmap Picture = new TBitmap();
				Picture.Assign(FGlyph);
				if (State == TButtonState.bsDisabled)
					using (Graphics G = Graphics.FromImage(Picture.FImage))
					{
						G.Clear(Color.Transparent);
						ControlPaint.DrawImageDisabled(G, FGlyph.FImage, 0, 0, Color.Transparent);
					}
				FStateGlyphs[Index] = Picture;
			}
			return Index;
		}

		/// <summary>
		/// Draws the state's picture and the caption in Client: the glyph on the Layout side of the caption,
		/// Spacing pixels apart, Margin pixels from the edge or centred when Margin is -1, moved by Offset.
		/// </summary>
		public void Draw(TCanvas Canvas, TRect Client, TPoint Offset, string Caption, TButtonLayout Layout, int Margin, int Spacing, TButtonState State, bool Transparent, bool Flat, int TextFlags)
		{
			TBitmap Picture = FStateGlyphs[CreateButtonGlyph(State)];
			Caption = Caption ?? "";
			int GW = Picture == null ? 0 : Picture.Width, GH = Picture == null ? 0 : Picture.Height;
			int TW = Caption == "" ? 0 : Canvas.TextWidth(Caption), TH = Caption == "" ? 0 : Canvas.TextHeight(Caption);
			bool Horizontal = Layout == TButtonLayout.blGlyphLeft || Layout == TButtonLayout.blGlyphRight;
			int Gap = GW > 0 && TW > 0 ? Spacing : 0;
			int Size = Horizontal ? Client.Right - Client.Left : Client.Bottom - Client.Top;
			int Start = Margin == -1 ? (Size - (Horizontal ? GW + Gap + TW : GH + Gap + TH)) / 2 : Margin;
			bool GlyphFirst = Layout == TButtonLayout.blGlyphLeft || Layout == TButtonLayout.blGlyphTop;
			int GlyphAt = GlyphFirst ? Start : Start + (Horizontal ? TW : TH) + Gap;
			int TextAt = GlyphFirst ? Start + (Horizontal ? GW : GH) + Gap : Start;
			int MidX = (Client.Left + Client.Right) / 2, MidY = (Client.Top + Client.Bottom) / 2;
			if (Picture != null)
				Canvas.Draw(Offset.X + (Horizontal ? Client.Left + GlyphAt : MidX - GW / 2), Offset.Y + (Horizontal ? MidY - GH / 2 : Client.Top + GlyphAt), Picture);
			if (TW > 0)
				Canvas.TextOut(Offset.X + (Horizontal ? Client.Left + TextAt : MidX - TW / 2), Offset.Y + (Horizontal ? MidY - TH / 2 : Client.Top + TextAt), Caption);
		}

		private void ClearStateGlyphs()
		{
			for (int I = 0; I < FStateGlyphs.Length; I++)
			{
				FStateGlyphs[I]?.Dispose();
				FStateGlyphs[I] = null;
			}
		}

		public void Dispose()
		{
			ClearStateGlyphs();
			FGlyph.Dispose();
		}
	}

	public partial class TGlyphList
	{
		public TGlyphList(Component AOwner) : base(AOwner) { }

		public TGlyphList(int AWidth, int AHeight, THorzSizing AHorzSizing) : base(null)
		{
			Width = AWidth;
			Height = AHeight;
		}
	}

	/// <summary>Holds no lists of its own yet, so disposing frees nothing.</summary>
	public partial class TGlyphCache
	{
		public void Dispose() { }
	}
}
