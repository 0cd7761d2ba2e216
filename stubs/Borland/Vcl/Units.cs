// Stand-in for the Borland VCL for .NET unit classes Windows, Types, Themes, WinUtils, Classes (component
// registration) and the units the parts name only to run their class constructors. The Windows routines work
// on the handles of THandles (see Graphics.cs); themed drawing goes to System.Windows.Forms' ButtonRenderer.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using Borland.Delphi;

namespace Borland.Vcl
{
	public enum TThemedButton { tbButtonDontCare, tbPushButtonNormal, tbPushButtonHot, tbPushButtonPressed, tbPushButtonDisabled, tbPushButtonDefaulted }

	public struct TThemedElementDetails
	{
		public TThemedButton Button;
	}

	public class TThemeServices
	{
		public bool ThemesEnabled { get { return Application.RenderWithVisualStyles; } }

		public TThemedElementDetails GetElementDetails(TThemedButton Detail) { return new TThemedElementDetails { Button = Detail }; }

		/// <summary>Paints the background of the window's parent under the element.</summary>
		public void DrawParentBackground(IntPtr Wnd, IntPtr DC, TThemedElementDetails Details, bool OnlyIfTransparent)
		{
			Control Control = Control.FromHandle(Wnd);
			if (Control != null)
				ButtonRenderer.DrawParentBackground(THandles.Get<Graphics>(DC), Control.ClientRectangle, Control);
		}

		public void DrawElement(IntPtr DC, TThemedElementDetails Details, TRect R)
		{
			PushButtonState State = Details.Button == TThemedButton.tbPushButtonHot ? PushButtonState.Hot
				: Details.Button == TThemedButton.tbPushButtonPressed ? PushButtonState.Pressed
				: Details.Button == TThemedButton.tbPushButtonDisabled ? PushButtonState.Disabled
				: Details.Button == TThemedButton.tbPushButtonDefaulted ? PushButtonState.Default : PushButtonState.Normal;
			ButtonRenderer.DrawButton(THandles.Get<Graphics>(DC), R.ToRectangle(), State);
		}
	}
}

namespace Borland.Vcl.Units
{
	public static partial class Windows
	{
		public const int BLACK_BRUSH = 4;
		public const int DFCS_BUTTONPUSH = 0x10, DFCS_INACTIVE = 0x100, DFCS_PUSHED = 0x200, DFCS_ADJUSTRECT = 0x2000;
		private static readonly Dictionary<int, IntPtr> StockObjects = new Dictionary<int, IntPtr>();

		public static bool InflateRect(ref TRect R, int DX, int DY)
		{
			R.Left -= DX; R.Top -= DY; R.Right += DX; R.Bottom += DY;
			return true;
		}

		public static IntPtr GetStockObject(int Index)
		{
			if (Index != BLACK_BRUSH)
				return IntPtr.Zero;
			if (!StockObjects.ContainsKey(Index))
				StockObjects[Index] = THandles.Alloc(new SolidBrush(Color.Black));
			return StockObjects[Index];
		}

		public static int FillRect(IntPtr DC, ref TRect R, IntPtr Brush)
		{
			THandles.Get<System.Drawing.Graphics>(DC).FillRectangle(THandles.Get<Brush>(Brush), R.ToRectangle());
			return 1;
		}

		public static bool DrawFocusRect(IntPtr DC, ref TRect R)
		{
			ControlPaint.DrawFocusRectangle(THandles.Get<System.Drawing.Graphics>(DC), R.ToRectangle());
			return true;
		}

		/// <summary>Draws a push button frame; with DFCS_ADJUSTRECT R shrinks to the inside of the frame.</summary>
		public static bool DrawFrameControl(IntPtr DC, ref TRect R, uint Type, uint State)
		{
			ButtonState S = (State & DFCS_PUSHED) != 0 ? ButtonState.Pushed : (State & DFCS_INACTIVE) != 0 ? ButtonState.Inactive : ButtonState.Normal;
			ControlPaint.DrawButton(THandles.Get<System.Drawing.Graphics>(DC), R.ToRectangle(), S);
			if ((State & DFCS_ADJUSTRECT) != 0)
				InflateRect(ref R, -2, -2);
			return true;
		}

		/// <summary>Draws the edge Edge (BDR_ bits) on the sides in Flags (BF_ bits); BF_MIDDLE (0x800) fills the inside.</summary>
		public static bool DrawEdge(IntPtr DC, ref TRect R, uint Edge, uint Flags)
		{
			System.Drawing.Graphics G = THandles.Get<System.Drawing.Graphics>(DC);
			if ((Flags & 0x800) != 0)
				G.FillRectangle(SystemBrushes.Control, R.ToRectangle());
			ControlPaint.DrawBorder3D(G, R.ToRectangle(), (Border3DStyle)Edge, (Border3DSide)(Flags & 0x0F));
			return true;
		}

		/// <summary>The bitmap resource Name of the module: an embedded resource Name.bmp of its assembly; 0 when absent.</summary>
		public static IntPtr LoadBitmap(IntPtr Instance, string Name)
		{
			Assembly Module = THandles.Get<Assembly>(Instance);
			string Resource = Module?.GetManifestResourceNames().FirstOrDefault(N => N.EndsWith("." + Name + ".bmp", StringComparison.OrdinalIgnoreCase) || string.Equals(N, Name + ".bmp", StringComparison.OrdinalIgnoreCase));
			if (Resource == null)
				return IntPtr.Zero;
			using (Stream S = Module.GetManifestResourceStream(Resource))
				return THandles.Alloc(new Bitmap(S));
		}
	}

	public static class WinUtils
	{
		private static readonly Dictionary<Assembly, IntPtr> Modules = new Dictionary<Assembly, IntPtr>();

		/// <summary>The module handle of the calling assembly.</summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static IntPtr HInstance()
		{
			Assembly Module = Assembly.GetCallingAssembly();
			if (!Modules.ContainsKey(Module))
				Modules[Module] = THandles.Alloc(Module);
			return Modules[Module];
		}
	}

	public static class Types
	{
		public static TPoint Point(int X, int Y) { return new TPoint(X, Y); }

		public static bool OffsetRect(ref TRect R, int DX, int DY)
		{
			R.Left += DX; R.Right += DX; R.Top += DY; R.Bottom += DY;
			return true;
		}
	}

	public static class Themes
	{
		private static readonly TThemeServices Services = new TThemeServices();

		public static TThemeServices ThemeServices() { return Services; }

		/// <summary>A control is drawn themed when themes are on and it is not being designed.</summary>
		public static bool ThemeControl(TControl Control)
		{
			return Control != null && Services.ThemesEnabled && (TComponentHelper.get_ComponentState(Control) & TComponentState.csDesigning) == 0;
		}
	}

	public delegate void TRegisterComponentsProc(string Page, __na21253d601aa31a4612b438b[] ComponentClasses);

	public static class Classes
	{
		/// <summary>Set by the design-time host that puts components on its palette.</summary>
		public static TRegisterComponentsProc RegisterComponentsProc;

		public static void RegisterComponents(string Page, __na21253d601aa31a4612b438b[] ComponentClasses)
		{
			if (RegisterComponentsProc == null)
				throw new InvalidOperationException("Invalid component registration");
			RegisterComponentsProc(Page, ComponentClasses);
		}
	}

	/// <summary>Text flags of the Buttons unit: WordBreakFlag[1] breaks a caption into words (DT_WORDBREAK).</summary>
	public static class g
	{
		public static readonly int[] WordBreakFlag = { 0, 0x10 };
	}

	// Units the parts name only to run their class constructors.
	public static class Messages { }
	public static class StdCtrls { }
	public static partial class Controls { }
	public static partial class Graphics { }
	public static class Buttons { }
	public static class CheckLst { }
	public static class ImgList { }
	public static class ActnList { }
	public static class Menus { }
}
