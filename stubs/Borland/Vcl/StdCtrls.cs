// Stand-in for the Borland VCL for .NET controls and control events that 005's material library dialog uses:
// the edit box, the owner-drawn list box with its canvas, the image, the open dialog, a speed button's glyph,
// mouse and drag-and-drop events (dmAutomatic drags through System.Windows.Forms' DoDragDrop), screen and
// client points, canvas lines and copies, a bitmap's canvas and image lists read from their .nfm picture strip.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace Borland.Vcl
{
	public enum TMouseButton { mbLeft, mbRight, mbMiddle }
	[Flags] public enum TShiftState { ssShift = 1, ssAlt = 2, ssCtrl = 4, ssLeft = 8, ssRight = 16, ssMiddle = 32, ssDouble = 64 }
	public enum TDragState { dsDragEnter, dsDragLeave, dsDragMove }
	public enum TDragMode { dmManual, dmAutomatic }
	[Flags] public enum TOwnerDrawState { odSelected = 1, odGrayed = 2, odDisabled = 4, odChecked = 8, odFocused = 16 }
	public enum TListBoxStyle { lbStandard, lbOwnerDrawFixed, lbOwnerDrawVariable }

	public delegate void TMouseEvent(object Sender, TMouseButton Button, TShiftState Shift, int X, int Y);
	public delegate void TDragOverEvent(object Sender, object Source, int X, int Y, TDragState State, ref bool Accept);
	public delegate void TDragDropEvent(object Sender, object Source, int X, int Y);
	public delegate void TDrawItemEvent(TWinControl Control, int Index, TRect Rect, TOwnerDrawState State);

	public partial struct TPoint
	{
		public static TPoint Create(int AX, int AY) { return new TPoint(AX, AY); }
	}

	public partial struct TRect
	{
		public static TRect Create(int ALeft, int ATop, int ARight, int ABottom) { return new TRect(ALeft, ATop, ARight, ABottom); }
	}

	public partial class TControl
	{
		/// <summary>The control being dragged, while a drag runs.</summary>
		private static TControl DragSource;
		private TMouseEvent FOnMouseDown, FOnMouseUp;
		private TDragOverEvent FOnDragOver;
		private TDragDropEvent FOnDragDrop;
		private TDragMode FDragMode;
		private Point FDownAt;

		/// <summary>The help topic of the control.</summary>
		public int HelpContext { get; set; }

		public TPoint ClientToScreen(TPoint P) { Point R = FControl.PointToScreen(new Point(P.X, P.Y)); return new TPoint(R.X, R.Y); }
		public TPoint ScreenToClient(TPoint P) { Point R = FControl.PointToClient(new Point(P.X, P.Y)); return new TPoint(R.X, R.Y); }

		private static TMouseButton Button(MouseButtons B) { return B == MouseButtons.Right ? TMouseButton.mbRight : B == MouseButtons.Middle ? TMouseButton.mbMiddle : TMouseButton.mbLeft; }

		private static TShiftState Shift(MouseButtons B)
		{
			Keys K = Control.ModifierKeys;
			return ((K & Keys.Shift) != 0 ? TShiftState.ssShift : 0) | ((K & Keys.Alt) != 0 ? TShiftState.ssAlt : 0) | ((K & Keys.Control) != 0 ? TShiftState.ssCtrl : 0)
				| ((B & MouseButtons.Left) != 0 ? TShiftState.ssLeft : 0) | ((B & MouseButtons.Right) != 0 ? TShiftState.ssRight : 0) | ((B & MouseButtons.Middle) != 0 ? TShiftState.ssMiddle : 0);
		}

		public event TMouseEvent OnMouseDown
		{
			add { if (FOnMouseDown == null) FControl.MouseDown += (S, E) => FOnMouseDown?.Invoke(this, Button(E.Button), Shift(E.Button), E.X, E.Y); FOnMouseDown += value; }
			remove { FOnMouseDown -= value; }
		}

		public event TMouseEvent OnMouseUp
		{
			add { if (FOnMouseUp == null) FControl.MouseUp += (S, E) => FOnMouseUp?.Invoke(this, Button(E.Button), Shift(E.Button), E.X, E.Y); FOnMouseUp += value; }
			remove { FOnMouseUp -= value; }
		}

		/// <summary>With dmAutomatic a move of the pressed left button by a few pixels starts a drag of the control.</summary>
		public TDragMode DragMode
		{
			get { return FDragMode; }
			set
			{
				if (value == TDragMode.dmAutomatic && FDragMode != value)
				{
					FControl.MouseDown += (S, E) => FDownAt = E.Location;
					FControl.MouseMove += (S, E) =>
					{
						if (FDragMode != TDragMode.dmAutomatic || E.Button != MouseButtons.Left || DragSource != null
							|| Math.Abs(E.X - FDownAt.X) + Math.Abs(E.Y - FDownAt.Y) < 5)
							return;
						DragSource = this;
						try { FControl.DoDragDrop(new DataObject(typeof(TControl).FullName, this), DragDropEffects.Move); }
						finally { DragSource = null; }
					};
				}
				FDragMode = value;
			}
		}

		/// <summary>Asked whether a drag may drop here; Accept starts true.</summary>
		public event TDragOverEvent OnDragOver
		{
			add
			{
				if (FOnDragOver == null)
				{
					FControl.AllowDrop = true;
					FControl.DragEnter += (S, E) => DoDragOver(E, TDragState.dsDragEnter);
					FControl.DragOver += (S, E) => DoDragOver(E, TDragState.dsDragMove);
					FControl.DragLeave += (S, E) => { bool Accept = true; if (DragSource != null) FOnDragOver?.Invoke(this, DragSource, -1, -1, TDragState.dsDragLeave, ref Accept); };
				}
				FOnDragOver += value;
			}
			remove { FOnDragOver -= value; }
		}

		private void DoDragOver(DragEventArgs E, TDragState State)
		{
			bool Accept = DragSource != null;
			Point P = FControl.PointToClient(new Point(E.X, E.Y));
			if (Accept)
				FOnDragOver?.Invoke(this, DragSource, P.X, P.Y, State, ref Accept);
			E.Effect = Accept ? DragDropEffects.Move : DragDropEffects.None;
		}

		public event TDragDropEvent OnDragDrop
		{
			add
			{
				if (FOnDragDrop == null)
					FControl.DragDrop += (S, E) =>
					{
						Point P = FControl.PointToClient(new Point(E.X, E.Y));
						if (DragSource != null) FOnDragDrop?.Invoke(this, DragSource, P.X, P.Y);
					};
				FOnDragDrop += value;
			}
			remove { FOnDragDrop -= value; }
		}
	}

	public class TEdit : TWinControl
	{
		private bool FParentColor;
		public event TNotifyEvent OnChange;

		public TEdit(Component AOwner) : base(AOwner) { FControl.TextChanged += (Sender, E) => OnChange?.Invoke(this); }
		protected override Control CreateControl() { return new TextBox(); }

		public string Text { get { return FControl.Text; } set { FControl.Text = value; } }

		/// <summary>Whether the edit takes its parent's colour; set, it shows in that colour.</summary>
		public bool ParentColor
		{
			get { return FParentColor; }
			set
			{
				FParentColor = value;
				if (value && FControl.Parent != null)
					FControl.BackColor = FControl.Parent.BackColor;
			}
		}
	}

	/// <summary>A picture on a form; pictures are blank here.</summary>
	public class TImage : TGraphicControl
	{
		public TImage(Component AOwner) : base(AOwner) { }
	}

	/// <summary>The file-open dialog component.</summary>
	public class TOpenDialog : Component
	{
		public TOpenDialog(Component AOwner) { TComponentHelper.Create(this, AOwner); }
	}

	public partial class TSpeedButton
	{
		private TBitmap FGlyph;

		/// <summary>The picture shown on the button, left of its caption.</summary>
		public TBitmap Glyph
		{
			get
			{
				if (FGlyph == null)
				{
					FGlyph = new TBitmap();
					FControl.Paint += (S, E) => FGlyph.DrawOn(E.Graphics, 3, (FControl.Height - FGlyph.Height) / 2);
				}
				return FGlyph;
			}
			set { Glyph.Assign(value); FControl.Invalidate(); }
		}
	}

	public partial class TListBox
	{
		private TCanvas FCanvas;
		private TListBoxStyle FStyle;
		private TDrawItemEvent FOnDrawItem;

		public int Count { get { return Items.Count; } }
		public int ItemHeight { get { return ((ListBox)FControl).ItemHeight; } set { ((ListBox)FControl).ItemHeight = value; } }

		/// <summary>Owner-drawn styles paint each item in OnDrawItem.</summary>
		public TListBoxStyle Style
		{
			get { return FStyle; }
			set { FStyle = value; ((ListBox)FControl).DrawMode = value == TListBoxStyle.lbStandard ? DrawMode.Normal : value == TListBoxStyle.lbOwnerDrawFixed ? DrawMode.OwnerDrawFixed : DrawMode.OwnerDrawVariable; }
		}

		/// <summary>The item at the point; where there is none in the client area, -1 with Existing, else Count; -1 outside it.</summary>
		public int ItemAtPos(TPoint Pos, bool Existing)
		{
			if (!FControl.ClientRectangle.Contains(Pos.X, Pos.Y))
				return -1;
			int Index = ((ListBox)FControl).IndexFromPoint(Pos.X, Pos.Y);
			return Index >= 0 && Index < Count ? Index : Existing ? -1 : Count;
		}

		/// <summary>Draws on the list box: in OnDrawItem on the item being painted, elsewhere on its window.</summary>
		public TCanvas Canvas
		{
			get
			{
				if (FCanvas == null)
					FCanvas = new TCanvas();
				if (FCanvas.Handle == IntPtr.Zero)
					FCanvas.Handle = THandles.Alloc(FControl.CreateGraphics());
				return FCanvas;
			}
		}

		public event TDrawItemEvent OnDrawItem
		{
			add { if (FOnDrawItem == null) ((ListBox)FControl).DrawItem += DrawItem; FOnDrawItem += value; }
			remove { FOnDrawItem -= value; }
		}

		/// <summary>Paints the item with the selection colours in the canvas, then lets OnDrawItem draw it.</summary>
		private void DrawItem(object Sender, DrawItemEventArgs E)
		{
			TCanvas C = Canvas;
			IntPtr Window = C.Handle;
			bool Selected = (E.State & DrawItemState.Selected) != 0;
			C.Handle = THandles.Alloc(E.Graphics);
			try
			{
				C.Brush.Color = Selected ? (TColor)unchecked((int)0xFF00000D) : TColor.clWindow;
				C.Font.FFont = FControl.Font;
				C.Font.Color = Selected ? (TColor)unchecked((int)0xFF00000E) : TColor.clWindowText;
				TOwnerDrawState State = (Selected ? TOwnerDrawState.odSelected : 0) | ((E.State & DrawItemState.Focus) != 0 ? TOwnerDrawState.odFocused : 0);
				FOnDrawItem?.Invoke(this, E.Index, new TRect(E.Bounds.Left, E.Bounds.Top, E.Bounds.Right, E.Bounds.Bottom), State);
			}
			finally
			{
				THandles.Release(C.Handle);
				C.Handle = Window;
			}
		}
	}

	public partial class TCanvas
	{
		private Point FPenPos;

		public void FillRect(TRect R)
		{
			if (Brush.Style != TBrushStyle.bsClear)
				using (SolidBrush B = new SolidBrush(THandles.ToColor(Brush.Color)))
					G.FillRectangle(B, R.ToRectangle());
		}

		public void MoveTo(int X, int Y) { FPenPos = new Point(X, Y); }

		public void LineTo(int X, int Y)
		{
			using (System.Drawing.Pen P = new System.Drawing.Pen(THandles.ToColor(Pen.Color), Pen.Width))
				G.DrawLine(P, FPenPos, new Point(X, Y));
			FPenPos = new Point(X, Y);
		}

		/// <summary>Copies the Source part of a bitmap's canvas into Dest, scaled to fit.</summary>
		public void CopyRect(TRect Dest, TCanvas Canvas, TRect Source)
		{
			Bitmap Image = (Canvas as TBitmapCanvas)?.Bitmap.FImage;
			if (Image != null)
				G.DrawImage(Image, Dest.ToRectangle(), Source.ToRectangle(), GraphicsUnit.Pixel);
		}
	}

	/// <summary>The canvas of a bitmap: what is copied from it is the bitmap's picture.</summary>
	internal class TBitmapCanvas : TCanvas
	{
		internal TBitmap Bitmap;
	}

	public partial class TBitmap
	{
		private TCanvas FCanvas;
		public TCanvas Canvas { get { return FCanvas ?? (FCanvas = new TBitmapCanvas { Bitmap = this }); } }
	}

	public partial class TCustomImageList
	{
		/// <summary>
		/// The pictures as the .nfm holds them: {hex} of one image file (BMP, PNG) with the pictures side by
		/// side, each Width pixels wide. Setting it replaces the list's pictures.
		/// </summary>
		public string Bitmap
		{
			set
			{
				string Hex = value.Trim('{', '}').Replace(" ", "").Replace("\r", "").Replace("\n", "");
				byte[] Data = new byte[Hex.Length / 2];
				for (int I = 0; I < Data.Length; I++)
					Data[I] = byte.Parse(Hex.Substring(2 * I, 2), NumberStyles.HexNumber);
				FImages.Clear();
				using (Bitmap Strip = new Bitmap(new MemoryStream(Data)))
					for (int X = 0; X + Width <= Strip.Width; X += Width)
						FImages.Add(Strip.Clone(new Rectangle(X, 0, Width, Math.Min(Height, Strip.Height)), Strip.PixelFormat));
			}
		}
	}
}
