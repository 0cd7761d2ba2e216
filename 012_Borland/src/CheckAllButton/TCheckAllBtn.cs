/*
 * An owner-drawn push button that shows one of two bitmaps and sets or clears every item of a
 * connected TCheckListBox when clicked. The window is created with an extra style bit and the
 * control reflects notifications, so drawing requests arrive in CNDrawItem. CNDrawItem passes the
 * DRAWITEMSTRUCT to DrawItem. DrawItem lends the system DC to FCanvas, paints a themed or a
 * classic frame, draws the glyph and caption through the TButtonGlyph in FGlyph, and then detaches
 * the DC. The checked state picks the bitmap. Click writes that state to every list item and flips
 * it, and UpdateCheckedState recomputes it from the list. The remaining properties forward to the
 * inherited members.
 */
using System;
using System.ComponentModel;
using Borland.Vcl;
using Borland.Vcl.Units;
using Borland.Delphi;
using System.Drawing;

namespace CheckAllButton
{
    [global::Borland.Delphi.TUnitName("CheckAllButton")]
    public partial class TCheckAllBtn : Borland.Vcl.TButton
    {
        /// <summary>
        /// What the next click does: csChecked makes Click check every item and csUnchecked clears
        /// them. The loaded bitmap follows this value.
        /// </summary>
        internal ECheckedState FCheckedState;
        /// <summary>
        /// Null when no list is connected. Click and UpdateCheckedState then leave the list alone.
        /// </summary>
        internal Borland.Vcl.TCheckListBox FConnectedCheckListBox;
        /// <summary>
        /// Has no DC of its own. DrawItem attaches the DC passed in the draw message and sets it
        /// back to zero when done.
        /// </summary>
        internal Borland.Vcl.TCanvas FCanvas;
        /// <summary>
        /// Created in the constructor and freed in Destroy. Every use casts it back to the glyph
        /// type.
        /// </summary>
        internal object FGlyph;                   // BtnGlyphBasics.TButtonGlyph
        internal TButtonStyle FStyle;
        internal TButtonLayout FLayout;
        internal int FSpacing;
        internal int FMargin;
        /// <summary>
        /// Set only by SetButtonStyle from its ADefault argument. It selects the defaulted look and
        /// the focus rectangle.
        /// </summary>
        internal bool IsFocused;
        internal bool FModifiedGlyph;
        /// <summary>
        /// Hot-tracking flag. It is set on mouse enter only when themes are on and the control is
        /// not being designed, and it picks the hot theme part.
        /// </summary>
        internal bool FMouseInControl;

        /// <summary>
        /// Paints the whole button for one draw message. The themed branch draws the parent
        /// background or a black inset on glass, then the theme element, then the glyph offset
        /// right. The classic branch draws outline, pressed or frame layers, shrinking R after
        /// each, then the glyph. Both branches end with an optional focus rectangle.
        /// </summary>
        internal void DrawItem([System.Runtime.InteropServices.In] tagDRAWITEMSTRUCT DrawItemStruct)
        {
            FCanvas.Handle = DrawItemStruct.hDC;
            bool Selected, Enabled, PaintOnGlass;
            TButtonState GlyphDrawState;
            // R begins as the full client area. It is reset several times below because
            // InflateRect and the frame calls shrink it in place.
            Borland.Vcl.TRect R = ClientRect;
            FCanvas.Handle = DrawItemStruct.hDC;
            FCanvas.Font = Font;
            // Selected comes from bit 0x0001 of itemState. The local Enabled comes from bit 0x0010
            // and is separate from the control's Enabled property tested just below.
            Selected = (DrawItemStruct.itemState & 0x0001) != 0;
            Enabled = (DrawItemStruct.itemState & 0x0010) != 0;
            // Disabled wins over pressed. A disabled control that is also selected still draws its
            // glyph as bsDisabled.
            if (!this.Enabled) 
                GlyphDrawState = TButtonState.bsDisabled;
            else if (Selected) 
                GlyphDrawState = TButtonState.bsDown;
            else                 
                GlyphDrawState = TButtonState.bsUp;
            if (Themes.ThemeControl(this))
            {
                TThemedElementDetails Details;
                TThemedButton tb;
                // The theme part is chosen in priority order: disabled, pressed, hot, defaulted
                // (when focused or when bit 0x0010 is set), and otherwise normal.
                if (!this.Enabled) 
                        tb = TThemedButton.tbPushButtonDisabled;
                else if (Selected) 
                    tb = TThemedButton.tbPushButtonPressed;
                else if (FMouseInControl) 
                        tb = TThemedButton.tbPushButtonHot;
                else if (IsFocused || Enabled) 
                        tb = TThemedButton.tbPushButtonDefaulted;
                else                            
                     tb = TThemedButton.tbPushButtonNormal;
                Details = Themes.ThemeServices().GetElementDetails(tb);
                // Glass painting needs themes on, DWM composition on
                // (DwmApi.DwmCompositionEnabled) and the control not in design mode. After that,
                // the parent form must have an extended glass frame that overlaps this button.
                if (!Themes.ThemeServices().ThemesEnabled || !DwmApi.DwmCompositionEnabled() || ((Borland.Vcl.TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0)) 
                        PaintOnGlass = false;
                else
                {
                    // The parent form can be null, and a null form gives no glass.
                    TCustomForm F = Forms.GetParentForm(this, true);
                    PaintOnGlass = ( F!= null && F.GlassFrame.FrameExtended() == true && F.GlassFrame.IntersectsControl(this));
                }
                if (!PaintOnGlass) 
                    Themes.ThemeServices().DrawParentBackground(Handle, DrawItemStruct.hDC, Details, true);
                else {
                    // On glass, a black fill inset by 2 pixels on every side replaces the parent
                    // background. For a 75×25 client area the fill is (2,2)-(73,23).
                    Windows.InflateRect(ref R, -2, -2);
                    Windows.FillRect(DrawItemStruct.hDC, ref R, Windows.GetStockObject(Windows.BLACK_BRUSH));
                }
                // The theme element covers the full item rectangle on top of whichever background
                // was drawn.
                Themes.ThemeServices().DrawElement(DrawItemStruct.hDC, Details, DrawItemStruct.rcItem);
                // Restores the full client area, because the glass branch shrank R.
                R = ClientRect;
                TPoint Offset;
                // A pressed button shifts the glyph one pixel further right, 6 instead of 5, for a
                // pushed-in look.
                if (tb == TThemedButton.tbPushButtonPressed) 
                     Offset = Types.Point(6, 0);
                else                                             
                     Offset = Types.Point(5, 0);
                
                (FGlyph as BtnGlyphBasics.TButtonGlyph).PaintOnGlass = PaintOnGlass;
                (FGlyph as BtnGlyphBasics.TButtonGlyph).Draw(FCanvas, R, Offset, Caption, FLayout, FMargin, FSpacing, GlyphDrawState, false, false, DrawTextBiDiModeFlags(0) | g.WordBreakFlag[WordWrap ? 1 : 0]);
                // In the themed branch the focus rectangle uses the full client area.
                if (IsFocused && Enabled)
                {
                    FCanvas.Pen.Color = unchecked((TColor)(0xFF000006));
                    FCanvas.Brush.Color = unchecked((TColor)(0xFF00000F));
                    Windows.DrawFocusRect(FCanvas.Handle, ref R);
                }
            }
            else
            { //not themed
                R = ClientRect;
                // DFCS_ADJUSTRECT makes DrawFrameControl shrink R to the area inside the frame,
                // which the glyph then uses.
                int flags = Windows.DFCS_BUTTONPUSH | Windows.DFCS_ADJUSTRECT;
                if (Selected) 
                    flags |= Windows.DFCS_PUSHED;
                // Bit 0x0004 of itemState adds the inactive frame flag.
                if ((DrawItemStruct.itemState & 0x0004) != 0)  
                    flags |= Windows.DFCS_INACTIVE;
                
                // Draws a 1-pixel outline with a clear brush, then shrinks R by 1. For example, a
                // client area of (0,0)-(75,25) becomes (1,1)-(74,24).
                if (IsFocused || Enabled) 
                {
                    FCanvas.Pen.Color = unchecked((TColor)(0xFF000006));
                    FCanvas.Pen.Width = 1;
                    FCanvas.Brush.Style = Borland.Vcl.TBrushStyle.bsClear;
                    FCanvas.Rectangle(R.Left, R.Top, R.Right, R.Bottom);
                    Windows.InflateRect(ref R, -1, -1); // shrink inside
                }
                // When pressed, a filled rectangle replaces the frame control and shrinks R by one
                // more pixel, so DrawFrameControl is skipped.
                if (Selected)
                {
                    FCanvas.Pen.Color = unchecked((TColor)(0xFF000010));
                    FCanvas.Pen.Width = 1;
                    FCanvas.Brush.Color = unchecked((TColor)(0xFF00000F));
                    FCanvas.Rectangle(R.Left, R.Top, R.Right, R.Bottom);
                    Windows.InflateRect(ref R, -1, -1); // shrink inside
                }
                else
                {
                    // Draws the raised frame only when not pressed, with the flags built above.
                    Windows.DrawFrameControl(DrawItemStruct.hDC, ref R, 0x0004, (uint)flags);
                }
                
                // Focus discards any shrinking done by the frame and uses the client area inset by
                // 1 for the glyph.
                if (IsFocused) 
                {
                    R = ClientRect;
                    Windows.InflateRect(ref R, -1, -1); // shrink inside
                }

                FCanvas.Font = Font;
                // Shifts glyph and caption down and right by 1 pixel while pressed.
                if (Selected) 
                    Types.OffsetRect(ref R, 1, 1);
                (FGlyph as BtnGlyphBasics.TButtonGlyph).Draw(FCanvas, R, Types.Point(0, 0), Caption, FLayout, FMargin, FSpacing, GlyphDrawState, false, false, DrawTextBiDiModeFlags(0) | g.WordBreakFlag[WordWrap ? 1 : 0]);
                if (IsFocused && Enabled)
                {
                    // The classic focus rectangle sits 4 pixels inside the client area, inside the
                    // drawn frame.
                    R = ClientRect;
                    Windows.InflateRect(ref R, -4, -4);
                    FCanvas.Pen.Color = unchecked((TColor)(0xFF000006));
                    FCanvas.Brush.Color = unchecked((TColor)(0xFF00000F));
                    Windows.DrawFocusRect(FCanvas.Handle, ref R);
                }
            }
        
        // Detaches the borrowed DC so the canvas does not keep a handle after the message returns.
        FCanvas.Handle = IntPtr.Zero;
        }

        /// <summary>
        /// Hands the bitmap to the glyph object and invalidates, so the next paint shows it.
        /// </summary>
        internal void SetGlyph(TBitmap Value)
        {
            (FGlyph as BtnGlyphBasics.TButtonGlyph).Glyph = Value;
            FModifiedGlyph = true;
            Invalidate();
        }
        internal TBitmap GetGlyph()
        {
            TBitmap Result;
            Result = (FGlyph as BtnGlyphBasics.TButtonGlyph).Glyph;
            return Result;
        }
        /// <summary>
        /// Connected as the glyph's OnChange handler in the constructor, so any glyph change causes
        /// a repaint.
        /// </summary>
        internal void GlyphChanged(object Sender)
        {
            Invalidate();
        }
        /// <summary>
        /// The setters for style, layout, spacing and margin change the field and repaint only when
        /// the value actually changes.
        /// </summary>
        internal void SetStyle(TButtonStyle Value)
        {
            if (Value != FStyle)
            {
                FStyle = Value;
                Invalidate();
            }
        }
        internal void SetLayout(TButtonLayout Value)
        {
            if (FLayout != Value)
            {
                FLayout = Value;
                Invalidate();
            }
        }
        internal void SetSpacing(int Value)
        {
            if (FSpacing != Value)
            {
                FSpacing = Value;
                Invalidate();
            }
        }
        /// <summary>
        /// Values below -1 are ignored. For example, -2 leaves FMargin unchanged and does not
        /// repaint, while -1 is the default.
        /// </summary>
        internal void SetMargin(int Value)
        {
            if ((Value != FMargin) && (Value >= -1))
            {
                FMargin = Value;
                Invalidate();
            }
        }
        /// <summary>
        /// Reloads the bitmap only on a real change. SetImage uses its argument, not the field, so
        /// storing the field afterwards is fine.
        /// </summary>
        internal void SetCheckedState(ECheckedState NewValue)
        {
            if (NewValue != FCheckedState) 
                SetImage(NewValue);
            FCheckedState = NewValue;
        }
        /// <summary>
        /// Loads a named bitmap resource from the module instance into a new TBitmap and passes it
        /// to SetGlyph. csUnchecked loads UNCHECKALL, and every other value loads CHECKALL.
        /// </summary>
        internal void SetImage(ECheckedState NewState)
        {
            TBitmap Img = new Borland.Vcl.TBitmap();
            switch (NewState)
            {
                case ECheckedState.csChecked:
                    Img.Handle = Windows.LoadBitmap(WinUtils.HInstance(), "CHECKALL");
                    break;
                case ECheckedState.csUnchecked:
                    Img.Handle = Windows.LoadBitmap(WinUtils.HInstance(), "UNCHECKALL");
                    break;
                default:
                    Img.Handle = Windows.LoadBitmap(WinUtils.HInstance(), "CHECKALL");
                    break;
            }
            SetGlyph(Img);
        }
        /// <summary>
        /// Loads the bitmap for the current state without the change test. The constructor relies
        /// on this, because SetCheckedState would skip a value equal to the field.
        /// </summary>
        internal void SetImage()
        {
            SetImage(FCheckedState);
        }

        /// <summary>
        /// Reports the control's own width and height as the item size. Writing M back is what
        /// returns the sizes through the message.
        /// </summary>
        [MessageMethod(0xbc2c)]
        public virtual void CNMeasureItem(ref Borland.Vcl.TWMMeasureItem Message)
        {
            tagMEASUREITEMSTRUCT M = Message.MeasureItemStruct;
            M.itemWidth = (uint)Width;
            M.itemHeight = (uint)Height;
            Message.MeasureItemStruct = M;
        }

        /// <summary>
        /// Reflected draw request. It goes straight to DrawItem.
        /// </summary>
        [MessageMethod(0xbc2b)]
        public virtual void CNDrawItem(ref Borland.Vcl.TWMDrawItem Message)
        {
            DrawItem(Message.DrawItemStruct);
        }
        /// <summary>
        /// Font and enabled changes alter the owner-drawn look, so after the inherited handling the
        /// control is invalidated.
        /// </summary>
        [MessageMethod(0xb00e)]
        public virtual void CMFontChanged(ref Borland.Vcl.TMessage Message)
        {
            base.CMFontChanged(ref Message);
            Invalidate();
        }
        [MessageMethod(0xb00c)]
        public virtual void CMEnabledChanged(ref Borland.Vcl.TMessage Message)
        {
            base.CMEnabledChanged(ref Message);
            Invalidate();
        }
        /// <summary>
        /// The flag test stops repeated enter messages from causing repaints. Repaint redraws at
        /// once, so the hot look appears without waiting.
        /// </summary>
        [MessageMethod(0xb013)]
        public virtual void CMMouseEnter(ref Borland.Vcl.TMessage Message)
        {
            base.CMMouseEnter(ref Message);
            if (Themes.ThemeServices().ThemesEnabled && !FMouseInControl && ((Borland.Vcl.TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0)) 
            {
                FMouseInControl = true;
                Repaint();
            }
        }

        /// <summary>
        /// Leaving clears the hot flag whenever themes are on. Unlike enter, there is no
        /// design-time test here.
        /// </summary>
        [MessageMethod(0xb014)]
        public virtual void CMMouseLeave(ref Borland.Vcl.TMessage Message)
        {
            base.CMMouseLeave(ref Message);
            if (Themes.ThemeServices().ThemesEnabled && FMouseInControl) 
            {
                FMouseInControl = false;
                Repaint();
            }
        }

        /// <summary>
        /// Resends a double-click as message 0x0201 with the same keys and the position packed as X
        /// in the low word and Y in the high word. For X=10 and Y=3 that gives 0x0003000A, so a
        /// fast second click acts like a normal press.
        /// </summary>
        [MessageMethod(0x0203)]
        public virtual void WMLButtonDblClk(ref Borland.Vcl.TWMMouse Message)
        {
            Perform((uint)0x0201, Message.Keys, Borland.Vcl.THandleHelper.op_Implicit
                ((ushort)((TWMPosition)Message).XPos | ((ushort)((TWMPosition)Message).YPos << 16)));
        }

        /// <summary>
        /// The glyph state is worked out before the handle is created, and the glyph is built only
        /// after base.CreateHandle has made the window.
        /// </summary>
        [System.Security.Permissions.UIPermission(System.Security.Permissions.SecurityAction.LinkDemand, Window = System.Security.Permissions.UIPermissionWindow.AllWindows)]
        protected internal override void CreateHandle()
        {
            TButtonState State;
            State = Enabled ? TButtonState.bsUp : TButtonState.bsDisabled;
            base.CreateHandle();
            (FGlyph as BtnGlyphBasics.TButtonGlyph).CreateButtonGlyph(State);
        }

        /// <summary>
        /// ORs style bits 0x000B into the inherited window style.
        /// </summary>
        protected internal override void CreateParams(ref TCreateParams Params)
        {
            base.CreateParams(ref Params);
            Params.Style = Params.Style | 0x000Bu;
        }

        /// <summary>
        /// Returns the class reference exposed by TBitBtnActionLink instead of the inherited one.
        /// </summary>
        [return: TAliasType(typeof(TControlActionLink.__n4f31168109e193225ace31bf))]  
        protected internal override TControlActionLink.__n4f31168109e193225ace31bf GetActionLinkClass()
        {
            Borland.Vcl.TControlActionLink.__n4f31168109e193225ace31bf Result;
            Result = Borland.Vcl.TBitBtnActionLink.__nd1923cd830c74bab402b3918.__nb235c1e93c71e7796b98d39c;
            return Result;
        }

        /// <summary>
        /// The palette comes from the current glyph bitmap.
        /// </summary>
        [return: THandle]         protected internal override System.IntPtr GetPalette()
        {
            System.IntPtr Result;
            Result = (GetGlyph() as Borland.Vcl.TGraphic).Palette;
            return Result;
        }

        /// <summary>
        /// Called by the framework with the default state. It is stored as IsFocused and refreshes
        /// only when it changes.
        /// </summary>
        protected internal override void SetButtonStyle(bool ADefault)
        {
            if (ADefault != IsFocused) 
            {
                IsFocused = ADefault;
                base.Refresh();
            }
        }

        /// <summary>
        /// FGlyph must exist before SetImage, because SetImage reaches FGlyph through SetGlyph.
        /// csReflector makes parent notifications arrive as the CN messages handled above. SetImage
        /// then loads the bitmap for the default state.
        /// </summary>
        public TCheckAllBtn(Component AOwner)
            : base(AOwner)
        {
            FGlyph = new BtnGlyphBasics.TButtonGlyph();
            (FGlyph as BtnGlyphBasics.TButtonGlyph).OnChange = new TNotifyEvent(GlyphChanged);
            FCanvas = new Borland.Vcl.TCanvas();
            FStyle = TButtonStyle.bsAutoDetect;
            FLayout = TButtonLayout.blGlyphLeft;
            FSpacing = 4;
            FMargin = -1;
            ControlStyle |= TControlStyle.csReflector;
            DoubleBuffered = true;
            SetImage();
        }

        /// <summary>
        /// Disposed_ makes a second call do nothing. The inherited teardown runs first, then the
        /// glyph and canvas this class created are freed.
        /// </summary>
        public override void Destroy()
        {
            if (!Disposed_)
            {
                base.Destroy();
                (FGlyph as BtnGlyphBasics.TButtonGlyph).Free();
                FCanvas.Free();
                Disposed_ = true;
            }
        }

        /// <summary>
        /// Each item is set to checked when the state is csChecked and cleared otherwise. The state
        /// then flips by (value+1)%2, so 0 becomes 1 and 1 becomes 0. With no list, or an empty
        /// one, only the flip happens. base.Click fires after both steps.
        /// </summary>
        public override void Click()
        {
            int i;
            if (FConnectedCheckListBox != null)
            {
                int _stop = FConnectedCheckListBox.Items.Count - 1;
                for (i = 0; i <= _stop; i++)
                {
                    FConnectedCheckListBox.set_Checked(i, CheckedState == ECheckedState.csChecked);
                }
            }
            CheckedState = (ECheckedState)(((int)CheckedState + 1) % 2);
            base.Click();
        }

        /// <summary>
        /// Scans until the first unchecked item. If every item is checked, and also when the list
        /// is empty, the state becomes csUnchecked so the next click clears them. Otherwise it
        /// becomes csChecked.
        /// </summary>
        public void UpdateCheckedState()
        {
            if (FConnectedCheckListBox != null)
            {
                int I = 0;
                bool Checked = true;
                while (Checked && I < FConnectedCheckListBox.Count)
                {
                    if (!FConnectedCheckListBox.get_Checked(I)) 
                        Checked = false;
                    I++;
                }
                if (Checked)                 
                    CheckedState = ECheckedState.csUnchecked;
                else                
                    CheckedState = ECheckedState.csChecked;
            }
        }

        /// <summary>
        /// Replaces any earlier list without recomputing CheckedState. UpdateCheckedState does
        /// that.
        /// </summary>
        public void ConnectCheckListBox(TCheckListBox aCheckListBox)
        {
            FConnectedCheckListBox = aCheckListBox;
        }
        public void DisconnectCheckListBox()
        {
            FConnectedCheckListBox = null;
        }

        /// <summary>
        /// These re-declarations use new to set browsable and default-value attributes. Each getter
        /// and setter only forwards to the inherited member.
        /// </summary>
        [Browsable(true)]
        public new TBasicAction Action
        {
            get
            {
                TBasicAction Result;
                Result = base.Action;
                return Result;
            }
            set
            {
                base.Action = value;
            }
        }
        [Browsable(true), DefaultValue((short)0)]
        public new TAlign Align
        {
            get
            {
                TAlign Result;
                Result = base.Align;
                return Result;
            }
            set
            {
                base.Align = value;
            }
        }
        [System.Runtime.CompilerServices.SpecialName]
        public new TAnchors Anchors
        {
            get
            {
                TAnchors Result;
                Result = base.Anchors;
                return Result;
            }
            set
            {
                base.Anchors = value;
            }
        }
        /// <summary>
        /// The stored_ methods hand the storage decision to the inherited implementation.
        /// </summary>
        public bool stored_Anchors()
        {
            bool Result;
            Result = base.stored_Anchors();
            return Result;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public new TBiDiMode BiDiMode
        {
            get
            {
                TBiDiMode Result;
                Result = base.BiDiMode;
                return Result;
            }
            set
            {
                base.BiDiMode = value;
            }
        }
        public bool stored_BiDiMode()
        {
            bool Result;
            Result = base.stored_BiDiMode();
            return Result;
        }
        [Browsable(true), DefaultValue((short)0)]
        public new bool Cancel
        {
            get
            {
                bool Result;
                Result = base.Cancel;
                return Result;
            }
            set
            {
                base.Cancel = value;
            }
        }
        [System.Runtime.CompilerServices.SpecialName]     public new string Caption
        {
            [return: TCaption]
            get
            {
                string Result;
                Result = base.Caption;
                return Result;
            }
            [System.Runtime.CompilerServices.SpecialName]
            [param: System.Runtime.InteropServices.In, TCaption]
            set
            {
                base.Caption = value;
            }
        }
        public bool stored_Caption()
        {
            bool Result;
            Result = base.stored_Caption();
            return Result;
        }
        [Browsable(true)] 
        public new TSizeConstraints Constraints
        {
            get
            {
                TSizeConstraints Result;
                Result = base.Constraints;
                return Result;
            }
            [param: System.Runtime.InteropServices.In]             set
            {
                base.Constraints = value;
            }
        }
        [DefaultValue((short)0), Browsable(true)] 
        public new bool Default
        {
            get
            {
                bool Result;
                Result = base.Default;
                return Result;
            }
            set
            {
                base.Default = value;
            }
        }
        [System.Runtime.CompilerServices.SpecialName] 
        public new bool Enabled
        {
            get
            {
                bool Result;
                Result = base.Enabled;
                return Result;
            }
            set
            {
                base.Enabled = value;
            }
        }
        public bool stored_Enabled()
        {
            bool Result;
            Result = base.stored_Enabled();
            return Result;
        }
        /// <summary>
        /// Layout, Margin, Style and Spacing write through their setters, so the repaint and range
        /// rules above apply. For example, Margin = -5 is ignored.
        /// </summary>
        [DefaultValue((short)0), Browsable(true)] 
        public TButtonLayout Layout
        {
            get
            {
                TButtonLayout Result;
                Result = FLayout;
                return Result;
            }
            set
            {
                SetLayout(value);
            }
        }
        [Browsable(true), DefaultValue(-1)] 
        public int Margin
        {
            get
            {
                int Result;
                Result = FMargin;
                return Result;
            }
            set
            {
                SetMargin(value);
            }
        }
        [DefaultValue(0), Browsable(true)] 
        public new TModalResult ModalResult
        {
            get
            {
                TModalResult Result;
                Result = base.ModalResult;
                return Result;
            }
            set
            {
                base.ModalResult = value;
            }
        }
        [Browsable(true), DefaultValue((short)(-1))] 
        public new bool ParentShowHint
        {
            get
            {
                bool Result;
                Result = base.ParentShowHint;
                return Result;
            }
            set
            {
                base.ParentShowHint = value;
            }
        }
        [Browsable(true), DefaultValue((short)(-1))] 
        public new bool ParentBiDiMode
        {
            get
            {
                bool Result;
                Result = base.ParentBiDiMode;
                return Result;
            }
            set
            {
                base.ParentBiDiMode = value;
            }
        }
        [System.Runtime.CompilerServices.SpecialName] 
        public bool ShowHint
        {
            get
            {
                bool Result;
                Result = base.ShowHint;
                return Result;
            }
            set
            {
                base.ShowHint = value;
            }
        }
        public bool stored_ShowHint()
        {
            bool Result;
            Result = base.stored_ShowHint();
            return Result;
        }
        [DefaultValue((short)0), Browsable(true)] 
        public TButtonStyle Style
        {
            get
            {
                TButtonStyle Result;
                Result = FStyle;
                return Result;
            }
            set
            {
                SetStyle(value);
            }
        }
        [DefaultValue(4), Browsable(true)] 
        public int Spacing
        {
            get
            {
                int Result;
                Result = FSpacing;
                return Result;
            }
            set
            {
                SetSpacing(value);
            }
        }
        [DefaultValue((short)(-1)), Browsable(true)] 
        public new TTabOrder TabOrder
        {
            get
            {
                TTabOrder Result;
                Result = base.TabOrder;
                return Result;
            }
            set
            {
                base.TabOrder = value;
            }
        }
        [Browsable(true), DefaultValue((short)(-1))] 
        public new bool TabStop
        {
            get
            {
                bool Result;
                Result = base.TabStop;
                return Result;
            }
            set
            {
                base.TabStop = value;
            }
        }
        [System.Runtime.CompilerServices.SpecialName] 
        public new bool Visible
        {
            get
            {
                bool Result;
                Result = base.Visible;
                return Result;
            }
            set
            {
                base.Visible = value;
            }
        }
        public bool stored_Visible()
        {
            bool Result;
            Result = base.stored_Visible();
            return Result;
        }
        /// <summary>
        /// Synchronized accessors take a lock on this instance for each get and set of the event
        /// handler.
        /// </summary>
        public new TNotifyEvent OnEnter
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            get
            {
                TNotifyEvent Result;
                Result = base.OnEnter;
                return Result;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                base.OnEnter = value;
            }
        }
        public new TNotifyEvent OnExit
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            get
            {
                TNotifyEvent Result;
                Result = base.OnExit;
                return Result;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                base.OnExit = value;
            }
        }
        
        /// <summary>
        /// The setter goes through SetCheckedState, so the bitmap changes with the value.
        /// </summary>
        [Browsable(true), DefaultValue((short)0)]
        public ECheckedState CheckedState
        {
            get
            {
                ECheckedState Result;
                Result = FCheckedState;
                return Result;
            }
            set { SetCheckedState(value); }
        }
        /// <summary>
        /// Makes sure the CheckAllButton unit's class constructor has run before this class is
        /// first used.
        /// </summary>
        static TCheckAllBtn()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CheckAllButton.Units.CheckAllButton).TypeHandle);
        }
    }    
}
