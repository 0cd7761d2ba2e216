// Stand-in for the Borland VCL for .NET Graphics and ImgList units over System.Drawing: colours, rectangles,
// fonts, pens, brushes, bitmaps, the canvas and image lists. The GDI handles the parts pass around (device
// contexts, bitmaps, brushes, modules) are handles of THandles that point at the System.Drawing object.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace Borland.Vcl
{
	/// <summary>An RGB colour (0x00BBGGRR), or a system colour: 0xFF000000 plus its COLOR_ index.</summary>
	public enum TColor : int
	{
		clBlack = 0, clWhite = 0xFFFFFF, clRed = 0xFF,
		clWindow = unchecked((int)0xFF000005), clWindowText = unchecked((int)0xFF000008),
	}

	public enum TBrushStyle { bsSolid, bsClear, bsHorizontal, bsVertical, bsFDiagonal, bsBDiagonal, bsCross, bsDiagCross }

	public partial struct TRect
	{
		public int Left, Top, Right, Bottom;
		public TRect(int ALeft, int ATop, int ARight, int ABottom) { Left = ALeft; Top = ATop; Right = ARight; Bottom = ABottom; }
		internal Rectangle ToRectangle() { return Rectangle.FromLTRB(Left, Top, Right, Bottom); }
	}

	public partial struct TPoint
	{
		public int X, Y;
		public TPoint(int AX, int AY) { X = AX; Y = AY; }
	}

	/// <summary>The objects behind GDI handles: a handle is a GCHandle of the System.Drawing object.</summary>
	internal static class THandles
	{
		public static IntPtr Alloc(object Target) { return GCHandle.ToIntPtr(GCHandle.Alloc(Target)); }
		public static T Get<T>(IntPtr Handle) where T : class { return Handle == IntPtr.Zero ? null : GCHandle.FromIntPtr(Handle).Target as T; }
		public static void Release(IntPtr Handle) { if (Handle != IntPtr.Zero) GCHandle.FromIntPtr(Handle).Free(); }

		private static readonly Color[] SysColors =
		{
			SystemColors.ScrollBar, SystemColors.Desktop, SystemColors.ActiveCaption, SystemColors.InactiveCaption, SystemColors.Menu,
			SystemColors.Window, SystemColors.WindowFrame, SystemColors.MenuText, SystemColors.WindowText, SystemColors.ActiveCaptionText,
			SystemColors.ActiveBorder, SystemColors.InactiveBorder, SystemColors.AppWorkspace, SystemColors.Highlight, SystemColors.HighlightText,
			SystemColors.Control, SystemColors.ControlDark, SystemColors.GrayText, SystemColors.ControlText, SystemColors.InactiveCaptionText,
			SystemColors.ControlLightLight, SystemColors.ControlDarkDark, SystemColors.ControlLight, SystemColors.InfoText, SystemColors.Info,
		};

		public static Color ToColor(TColor Value)
		{
			int V = (int)Value;
			if ((V & 0xFF000000) == 0xFF000000)
				return SysColors[(V & 0xFF) % SysColors.Length];
			return Color.FromArgb(V & 0xFF, (V >> 8) & 0xFF, (V >> 16) & 0xFF);
		}
	}

	public class TFont
	{
		internal Font FFont = SystemFonts.DefaultFont;
		public TColor Color = TColor.clWindowText;
	}

	public class TPen
	{
		public TColor Color = TColor.clBlack;
		public int Width = 1;
	}

	public class TBrush
	{
		public TColor Color = TColor.clWhite;
		public TBrushStyle Style = TBrushStyle.bsSolid;
	}

	public abstract class TGraphic : IDisposable
	{
		public abstract int Width { get; }
		public abstract int Height { get; }
		/// <summary>The HPALETTE of the picture; pictures here are true colour and have none.</summary>
		public virtual IntPtr Palette { get { return IntPtr.Zero; } }
		internal abstract void DrawOn(Graphics Target, int X, int Y);
		public virtual void Dispose() { }
	}

	public partial class TBitmap : TGraphic
	{
		internal Bitmap FImage;
		private IntPtr FHandle;

		public override int Width { get { return FImage == null ? 0 : FImage.Width; } }
		public override int Height { get { return FImage == null ? 0 : FImage.Height; } }

		/// <summary>The HBITMAP. Setting it makes the bitmap a copy of that picture; 0 empties it.</summary>
		public IntPtr Handle
		{
			get
			{
				if (FHandle == IntPtr.Zero && FImage != null)
					FHandle = THandles.Alloc(FImage);
				return FHandle;
			}
			set
			{
				Dispose();
				Bitmap Source = THandles.Get<Bitmap>(value);
				FImage = Source == null ? null : new Bitmap(Source);
			}
		}

		public void Assign(TBitmap Source) { Dispose(); FImage = Source?.FImage == null ? null : new Bitmap(Source.FImage); }

		internal override void DrawOn(Graphics Target, int X, int Y) { if (FImage != null) Target.DrawImage(FImage, X, Y, FImage.Width, FImage.Height); }

		public override void Dispose()
		{
			THandles.Release(FHandle);
			FHandle = IntPtr.Zero;
			FImage?.Dispose();
			FImage = null;
		}
	}

	/// <summary>Draws on the device context in Handle: the System.Drawing.Graphics that the handle points at.</summary>
	public partial class TCanvas : IDisposable
	{
		private TFont FFont = new TFont();
		public IntPtr Handle;
		public TPen Pen { get; } = new TPen();
		public TBrush Brush { get; } = new TBrush();

		/// <summary>Setting the font copies it, as Assign does.</summary>
		public TFont Font
		{
			get { return FFont; }
			set { FFont = new TFont { FFont = value.FFont, Color = value.Color }; }
		}

		private Graphics G
		{
			get
			{
				Graphics Result = THandles.Get<Graphics>(Handle);
				if (Result == null) throw new InvalidOperationException("Canvas does not allow drawing");
				return Result;
			}
		}

		public void Rectangle(int X1, int Y1, int X2, int Y2)
		{
			if (Brush.Style != TBrushStyle.bsClear)
				using (SolidBrush B = new SolidBrush(THandles.ToColor(Brush.Color)))
					G.FillRectangle(B, X1, Y1, X2 - X1, Y2 - Y1);
			using (Pen P = new Pen(THandles.ToColor(Pen.Color), Pen.Width))
				G.DrawRectangle(P, X1, Y1, X2 - X1 - 1, Y2 - Y1 - 1);
		}

		public void Draw(int X, int Y, TGraphic Graphic) { Graphic.DrawOn(G, X, Y); }

		public void TextOut(int X, int Y, string Text)
		{
			using (SolidBrush B = new SolidBrush(THandles.ToColor(FFont.Color)))
				G.DrawString(Text, FFont.FFont, B, X, Y, StringFormat.GenericTypographic);
		}

		public int TextWidth(string Text) { return (int)Math.Ceiling(G.MeasureString(Text, FFont.FFont, PointF.Empty, StringFormat.GenericTypographic).Width); }
		public int TextHeight(string Text) { return FFont.FFont.Height; }

		public virtual void Dispose() { Handle = IntPtr.Zero; }
	}

	/// <summary>
	/// A recorded picture of Width x Height pixels of its reference device, drawn with a TMetafileCanvas. The picture is
	/// kept as a transparent bitmap: Mono's libgdiplus records no enhanced metafile.
	/// </summary>
	public class TMetafile : TGraphic
	{
		internal Bitmap FImage;
		private int FWidth, FHeight;

		public override int Width { get { return FWidth; } }
		public override int Height { get { return FHeight; } }
		public void SetSize(int AWidth, int AHeight) { FWidth = AWidth; FHeight = AHeight; }

		internal override void DrawOn(Graphics Target, int X, int Y) { if (FImage != null) Target.DrawImage(FImage, X, Y, FWidth, FHeight); }

		public override void Dispose() { FImage?.Dispose(); FImage = null; }
	}

	/// <summary>Records what is drawn on it into a new picture that the metafile takes when the canvas is freed.</summary>
	public class TMetafileCanvas : TCanvas
	{
		private readonly TMetafile FMetafile;
		private readonly Bitmap FRecording;

		/// <summary>How a canvas is made; there is one way.</summary>
		public enum __n9598f66a9c9815cfb7198fd8 { }

		public TMetafileCanvas(TMetafile AMetafile, IntPtr ReferenceDevice) : this(AMetafile, ReferenceDevice, "", "", default(__n9598f66a9c9815cfb7198fd8)) { }

		/// <summary>Records with the resolution of ReferenceDevice (a device context, or 0 for the screen's).</summary>
		public TMetafileCanvas(TMetafile AMetafile, IntPtr ReferenceDevice, string CreatedBy, string Description, __n9598f66a9c9815cfb7198fd8 Mode)
		{
			FMetafile = AMetafile;
			FRecording = new Bitmap(Math.Max(AMetafile.Width, 1), Math.Max(AMetafile.Height, 1), PixelFormat.Format32bppArgb);
			using (Bitmap Screen = new Bitmap(1, 1))
			using (Graphics Screens = Graphics.FromImage(Screen))
			{
				Graphics Reference = THandles.Get<Graphics>(ReferenceDevice) ?? Screens;
				FRecording.SetResolution(Reference.DpiX, Reference.DpiY);
			}
			Handle = THandles.Alloc(Graphics.FromImage(FRecording));
		}

		public override void Dispose()
		{
			if (Handle == IntPtr.Zero)
				return;
			THandles.Get<Graphics>(Handle).Dispose();
			THandles.Release(Handle);
			base.Dispose();
			FMetafile.Dispose();
			FMetafile.FImage = FRecording;
		}

		/// <summary>Class reference of TMetafileCanvas.</summary>
		public class __nf8e25ed52e9c53b7556c0bda : Borland.Delphi.__na21253d601aa31a4612b438b
		{
			public static __nf8e25ed52e9c53b7556c0bda j;
			public static readonly __nf8e25ed52e9c53b7556c0bda __nb235c1e93c71e7796b98d39c = new __nf8e25ed52e9c53b7556c0bda { FInstanceTypeHandle = typeof(TMetafileCanvas).TypeHandle };
		}
	}

	public partial class TCustomImageList : Component
	{
		private readonly List<Bitmap> FImages = new List<Bitmap>();
		public int Width = 16;
		public int Height = 16;

		public TCustomImageList(Component AOwner) { TComponentHelper.Create(this, AOwner); }

		public int Count { get { return FImages.Count; } }

		/// <summary>Adds a copy of Image (the mask is not kept) and gives its index.</summary>
		public int Add(TBitmap Image, TBitmap Mask)
		{
			FImages.Add(new Bitmap(Image.FImage, Width, Height));
			return FImages.Count - 1;
		}

		/// <summary>Makes Image a copy of picture Index.</summary>
		public void GetBitmap(int Index, TBitmap Image) { Image.Assign(new TBitmap { FImage = FImages[Index] }); }
	}

	public enum THorzSizing { hsFixed, hsStretch }

	public class TImageList : TCustomImageList
	{
		public TImageList(Component AOwner) : base(AOwner) { }

		/// <summary>Class reference of TImageList: makes one for an owner.</summary>
		public class __n6a3de0c6b26c381257b02469 : Borland.Delphi.__na21253d601aa31a4612b438b
		{
			public static readonly __n6a3de0c6b26c381257b02469 __nb235c1e93c71e7796b98d39c = new __n6a3de0c6b26c381257b02469();
			public __n6a3de0c6b26c381257b02469() { FInstanceTypeHandle = typeof(TImageList).TypeHandle; }
			public virtual object __n44d8890f883820620ec58307(Component AOwner) { return new TImageList(AOwner); }
		}
	}
}
