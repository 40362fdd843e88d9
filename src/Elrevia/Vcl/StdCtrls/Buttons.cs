// The Buttons unit's classes that the copy lacks: TSpeedButton (a TGraphicControl), TButtonGlyph
// and TGlyphCache; the copy's TBitBtn (Elrevia.Vcl.Buttons) is reached bare everywhere.
global using TBitBtn = Elrevia.Vcl.Buttons.TBitBtn;
global using TBitBtnKind = Elrevia.Vcl.Buttons.TBitBtnKind;
global using TButtonLayout = Elrevia.Vcl.Buttons.TButtonLayout;
global using TButtonState = Elrevia.Vcl.Buttons.TButtonState;
global using TButtonStyle = Elrevia.Vcl.Buttons.TButtonStyle;
global using TNumGlyphs = Elrevia.Vcl.Buttons.TNumGlyphs;
global using TSpeedButton = Elrevia.Vcl.Buttons.TSpeedButton;
global using TButtonGlyph = Elrevia.Vcl.Buttons.TButtonGlyph;
global using TGlyphCache = Elrevia.Vcl.Buttons.TGlyphCache;

namespace Elrevia.Vcl.Buttons
{
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Runtime.CompilerServices;
  using Elrevia.Delphi;
  using Elrevia.Vcl;

  /// <summary>The image lists that hold button glyphs, one per glyph size, shared by all buttons.</summary>
  [TUnitName("Elrevia.Vcl.Buttons")]
  public class TGlyphCache : MarshalByRefObject, IDisposable
  {
    /// <summary>
    /// Image lists keyed by a long value, with a use count for each list in FUses.
    /// </summary>
    internal readonly Dictionary<long, TImageList> FLists = new Dictionary<long, TImageList>();
    internal readonly Dictionary<TImageList, int> FUses = new Dictionary<TImageList, int>();

    public bool Empty => FLists.Count == 0;
    /// <summary>
    /// Frees every image list and empties both maps, so a second call finds nothing to free.
    /// </summary>
    public void Dispose() { foreach (var L in FLists.Values) L.Free(); FLists.Clear(); FUses.Clear(); }
  }

  /// <summary>The glyph and caption of a bitmap or speed button: up to four glyphs side by side in
  /// one bitmap (up, disabled, down, exclusive), laid out with the caption and drawn on a canvas.</summary>
  [TUnitName("Elrevia.Vcl.Buttons")]
  public class TButtonGlyph : MarshalByRefObject, IDisposable
  {
    /// <summary>
    /// All glyph images are kept side by side in this one bitmap, each one as wide as the bitmap is
    /// high.
    /// </summary>
    internal TBitmap FOriginal;
    internal TNumGlyphs FNumGlyphs = (TNumGlyphs)1;
    /// <summary>
    /// Starts as clOlive and is replaced by the bitmap's bottom-left pixel whenever the bitmap
    /// changes.
    /// </summary>
    internal TColor FTransparentColor;
    internal TNotifyEvent FOnChange;

    public TButtonGlyph()
    {
      FOriginal = new TBitmap();
      // Listening to the bitmap means that loading or editing it recomputes the glyph count and
      // the transparent colour.
      FOriginal.OnChange += GlyphChanged;
      FTransparentColor = TColor.clOlive;
    }

    public void Dispose() => FOriginal.Free();

    internal void GlyphChanged(object Sender)
    {
      if (Sender == FOriginal && FOriginal.Width > 0 && FOriginal.Height > 0)
      {
        // The bottom-left pixel is treated as the background colour that BrushCopy will not paint.
        FTransparentColor = FOriginal.Canvas.get_Pixels(0, FOriginal.Height - 1);
        int N = FOriginal.Width / FOriginal.Height;
        if (N > 4) N = 1;
        // The count is the width divided by the height. A 64x16 bitmap gives 4, an 80x16 one gives
        // 5, which falls back to 1, and a 40x16 one gives 2 but is left unchanged because 40 is
        // not a multiple of 16.
        if (N >= 1 && (int)FNumGlyphs != N && FOriginal.Width % FOriginal.Height == 0) FNumGlyphs = (TNumGlyphs)N;
      }
      if (FOnChange != null) FOnChange(this);
    }

    /// <summary>The index of the glyph drawn for State: the state's own when the bitmap has it,
    /// the up glyph otherwise.</summary>
    public int CreateButtonGlyph(TButtonState State)
    {
      int I = (int)State;
      if (State == TButtonState.bsDown && (int)FNumGlyphs < 3) I = 0;
      if (State == TButtonState.bsExclusive && (int)FNumGlyphs < 4) I = (int)FNumGlyphs >= 3 ? 2 : 0;
      // Falls back along the order the summary gives. For example, with 3 glyphs bsExclusive uses
      // 2 (the down glyph), with 2 glyphs bsDown uses 0, and with 1 glyph bsDisabled uses 0.
      if (I >= (int)FNumGlyphs) I = 0;
      return I;
    }

    internal void DrawButtonGlyph(TCanvas Canvas, TPoint GlyphPos, TButtonState State, bool Transparent)
    {
      if (FOriginal == null || FOriginal.Width == 0 || FOriginal.Height == 0) return;
      // W is the width of one glyph. A 64-wide bitmap with 4 glyphs gives W = 16, so glyph 2 is
      // copied from x 32 to 48.
      int W = FOriginal.Width / Math.Max(1, (int)FNumGlyphs), H = FOriginal.Height, I = CreateButtonGlyph(State);
      TRect Src = new TRect(I * W, 0, I * W + W, H), Dest = new TRect(GlyphPos.X, GlyphPos.Y, GlyphPos.X + W, GlyphPos.Y + H);
      Canvas.BrushCopy(Dest, FOriginal, Src, FTransparentColor);
    }

    internal void DrawButtonText(TCanvas Canvas, string Caption, TRect TextBounds, TButtonState State)
    {
      // A clear brush keeps the text from painting over the button face.
      Canvas.Brush.Style = TBrushStyle.bsClear;
      // The hotkey marker is stripped, so the text drawn matches the width that CalcButtonLayout
      // measured.
      string Text = Elrevia.Vcl.Units.Menus.StripHotkey(Caption ?? "");
      if (State == TButtonState.bsDisabled)
      {
        Canvas.Font.Color = TColor.clBtnHighlight;
        Canvas.TextOut(TextBounds.Left + 1, TextBounds.Top + 1, Text);
        Canvas.Font.Color = TColor.clBtnShadow;
      }
      Canvas.TextOut(TextBounds.Left, TextBounds.Top, Text);
    }

    /// <summary>Places glyph and caption in Client (Delphi's CalcButtonLayout): the glyph on the
    /// Layout side, Margin from the edge (-1: centred), Spacing between them (-1: centred).</summary>
    internal void CalcButtonLayout(TCanvas Canvas, TRect Client, TPoint Offset, string Caption, TButtonLayout Layout, int Margin, int Spacing,
      out TPoint GlyphPos, out TRect TextBounds)
    {
      TPoint ClientSize = new TPoint(Client.Right - Client.Left, Client.Bottom - Client.Top);
      TPoint GlyphSize = FOriginal != null && FOriginal.Width > 0 ? new TPoint(FOriginal.Width / Math.Max(1, (int)FNumGlyphs), FOriginal.Height) : new TPoint(0, 0);
      string Text = Elrevia.Vcl.Units.Menus.StripHotkey(Caption ?? "");
      TSize TS = Text.Length > 0 ? Canvas.TextExtent(Text) : new TSize();
      TPoint TextSize = new TPoint(TS.cx, TS.cy);
      bool Horizontal = Layout == TButtonLayout.blGlyphLeft || Layout == TButtonLayout.blGlyphRight;
      if (Horizontal) { GlyphPos = new TPoint(0, (ClientSize.Y - GlyphSize.Y + 1) / 2); }
      else { GlyphPos = new TPoint((ClientSize.X - GlyphSize.X + 1) / 2, 0); }
      // With no text or no glyph there is nothing to separate, so Spacing becomes 0.
      if (TextSize.X == 0 || GlyphSize.X == 0) Spacing = 0;
      if (Margin == -1)
      {
        if (Spacing == -1)
        {
          int Total = Horizontal ? GlyphSize.X + TextSize.X : GlyphSize.Y + TextSize.Y;
          // Both values -1 split the free space into three equal parts. For a 100x22 client, a
          // 16x16 glyph and 40x13 text: Margin = Spacing = (100-56)/3 = 14, so the glyph sits at x
          // 14 and the text at x 44.
          Margin = ((Horizontal ? ClientSize.X : ClientSize.Y) - Total) / 3;
          Spacing = Margin;
        }
        else
        {
          int Total = (Horizontal ? GlyphSize.X + TextSize.X : GlyphSize.Y + TextSize.Y) + Spacing;
          // A given spacing with margin -1 centres the glyph and text as a pair along the layout
          // axis.
          Margin = ((Horizontal ? ClientSize.X : ClientSize.Y) - Total + 1) / 2;
        }
      }
      else if (Spacing == -1)
      {
        int Total = (Horizontal ? ClientSize.X : ClientSize.Y) - (Margin + (Horizontal ? GlyphSize.X : GlyphSize.Y));
        // A given margin with spacing -1 centres the text in the space left after the margin and
        // the glyph.
        Spacing = (Total - (Horizontal ? TextSize.X : TextSize.Y)) / 2;
      }
      TPoint TextPos;
      switch (Layout)
      {
        case TButtonLayout.blGlyphLeft:
          GlyphPos.X = Margin; TextPos = new TPoint(GlyphPos.X + GlyphSize.X + Spacing, (ClientSize.Y - TextSize.Y + 1) / 2); break;
        case TButtonLayout.blGlyphRight:
          GlyphPos.X = ClientSize.X - Margin - GlyphSize.X; TextPos = new TPoint(GlyphPos.X - Spacing - TextSize.X, (ClientSize.Y - TextSize.Y + 1) / 2); break;
        case TButtonLayout.blGlyphTop:
          GlyphPos.Y = Margin; TextPos = new TPoint((ClientSize.X - TextSize.X + 1) / 2, GlyphPos.Y + GlyphSize.Y + Spacing); break;
        // blGlyphBottom, the remaining layout, places the glyph Margin from the bottom with the
        // text above it.
        default:
          GlyphPos.Y = ClientSize.Y - Margin - GlyphSize.Y; TextPos = new TPoint((ClientSize.X - TextSize.X + 1) / 2, GlyphPos.Y - Spacing - TextSize.Y); break;
      }
      // Both positions are moved into Client and then by Offset, which is 1,1 for a pushed button.
      GlyphPos.X += Client.Left + Offset.X; GlyphPos.Y += Client.Top + Offset.Y;
      TextPos.X += Client.Left + Offset.X; TextPos.Y += Client.Top + Offset.Y;
      TextBounds = new TRect(TextPos.X, TextPos.Y, TextPos.X + TextSize.X, TextPos.Y + TextSize.Y);
    }

    /// <summary>Draws glyph and caption in Client; returns the caption's bounds.</summary>
    public TRect Draw(TCanvas Canvas, TRect Client, TPoint Offset, string Caption, TButtonLayout Layout, int Margin, int Spacing,
      TButtonState State, bool Transparent, int BiDiFlags)
    {
      // Layout comes first, so the glyph and the text are drawn at the positions it works out.
      CalcButtonLayout(Canvas, Client, Offset, Caption, Layout, Margin, Spacing, out TPoint GlyphPos, out TRect TextBounds);
      DrawButtonGlyph(Canvas, GlyphPos, State, Transparent);
      DrawButtonText(Canvas, Caption, TextBounds, State);
      return TextBounds;
    }

    public TBitmap Glyph
    {
      get => FOriginal;
      set
      {
        FOriginal.Assign(value);
        // The glyph count is taken from the new bitmap's proportions, the same way GlyphChanged
        // does; GlyphChanged is then called directly and raises OnChange.
        if (value != null && value.Height > 0 && value.Width % value.Height == 0)
        {
          int N = value.Width / value.Height;
          if (N > 4) N = 1;
          FNumGlyphs = (TNumGlyphs)Math.Max(1, N);
        }
        GlyphChanged(FOriginal);
      }
    }
    /// <summary>
    /// Values of 0 or below are ignored. The sender passed is not FOriginal, so GlyphChanged only
    /// raises OnChange.
    /// </summary>
    public TNumGlyphs NumGlyphs { get => FNumGlyphs; set { if (value != FNumGlyphs && (int)value > 0) { FNumGlyphs = value; GlyphChanged(this); } } }
    public TNotifyEvent OnChange { get => FOnChange; set => FOnChange = value; }
  }

  /// <summary>A flat or raised button without a window, often in groups (GroupIndex, Down,
  /// AllowAllUp), painting its glyph and caption on its parent.</summary>
  [TUnitName("Elrevia.Vcl.Buttons")]
  public class TSpeedButton : TGraphicControl
  {
    /// <summary>
    /// Margin -1 centres the glyph and caption; Spacing starts at 4 pixels.
    /// </summary>
    internal int FGroupIndex, FSpacing = 4, FMargin = -1;
    internal TButtonGlyph FGlyph;
    internal bool FDown, FDragging, FAllowAllUp, FFlat, FMouseInControl, FTransparent = true;
    internal TButtonLayout FLayout;
    internal TButtonState FState;

    internal const int CM_BUTTONPRESSED = 0xB018;

    public TSpeedButton(Component AOwner) : base(AOwner)
    {
      // New buttons are 23 by 22 pixels.
      SetBounds(0, 0, 23, 22);
      ControlStyle = TControlStyle.csCaptureMouse | TControlStyle.csDoubleClicks;
      FGlyph = new TButtonGlyph();
      // Any glyph change repaints the button.
      FGlyph.OnChange = GlyphChanged;
      ParentFont = true;
    }

    public override void Dispose()
    {
      if (Disposed_) return;
      FGlyph.Free();
      base.Dispose();
    }

    internal void GlyphChanged(object Sender) => Invalidate();

    protected internal override void Paint()
    {
      if (!Enabled) { FState = TButtonState.bsDisabled; FDragging = false; }
      else if (FState == TButtonState.bsDisabled) FState = FDown && FGroupIndex != 0 ? TButtonState.bsExclusive : TButtonState.bsUp;
      Canvas.Font = Font;
      TRect R = new TRect(0, 0, Width, Height);
      bool Pushed = FState == TButtonState.bsDown || FState == TButtonState.bsExclusive;
      // The face and frame are drawn for a non-flat button, for a flat one under the mouse and for
      // a pushed one; otherwise only a non-transparent flat button fills its background.
      if (!FFlat || FMouseInControl || Pushed)
      {
        if (!FTransparent || !FFlat) { Canvas.Brush.Color = TColor.clBtnFace; Canvas.FillRect(R); }
        TRect F = R;
        // The two colours swap when the button is pushed, so it looks sunken.
        Elrevia.Vcl.Units.ExtCtrls.Frame3D(Canvas, ref F, Pushed ? TColor.clBtnShadow : TColor.clBtnHighlight, Pushed ? TColor.clBtnHighlight : TColor.clBtnShadow, 1);
      }
      else if (!FTransparent) { Canvas.Brush.Color = Color; Canvas.FillRect(R); }
      TPoint Offset = Pushed ? new TPoint(1, 1) : new TPoint(0, 0);
      // The glyph area is inset one pixel inside the frame.
      FGlyph.Draw(Canvas, new TRect(1, 1, Width - 1, Height - 1), Offset, Caption, FLayout, FMargin, FSpacing, FState, FTransparent, 0);
    }

    protected internal override void MouseDown(TMouseButton Button, TShiftState Shift, int X, int Y)
    {
      base.MouseDown(Button, Shift, X, Y);
      if (Button == TMouseButton.mbLeft && Enabled)
      {
        // A button that is already down keeps its state until the mouse is released.
        if (!FDown) { FState = TButtonState.bsDown; Invalidate(); }
        FDragging = true;
      }
    }

    protected internal override void MouseMove(TShiftState Shift, int X, int Y)
    {
      base.MouseMove(Shift, X, Y);
      if (!FDragging) return;
      TButtonState NewState = !FDown ? TButtonState.bsUp : TButtonState.bsExclusive;
      // While dragging, the point decides the state: inside shows bsDown (bsExclusive if already
      // down), outside shows bsUp (bsExclusive if down). Y equal to ClientHeight counts as inside.
      if (X >= 0 && X < ClientWidth && Y >= 0 && Y <= ClientHeight) NewState = FDown ? TButtonState.bsExclusive : TButtonState.bsDown;
      if (NewState != FState) { FState = NewState; Invalidate(); }
    }

    protected internal override void MouseUp(TMouseButton Button, TShiftState Shift, int X, int Y)
    {
      base.MouseUp(Button, Shift, X, Y);
      if (!FDragging) return;
      FDragging = false;
      // A click happens only when the button is released over the button.
      bool DoClick = X >= 0 && X < ClientWidth && Y >= 0 && Y <= ClientHeight;
      // An ungrouped button always springs back up. A grouped one toggles Down on a click, which
      // SetDown may refuse. A grouped one released outside stays exclusive if it is down.
      if (FGroupIndex == 0)
      {
        FState = TButtonState.bsUp;
        FMouseInControl = false;
        if (DoClick && !(FState == TButtonState.bsExclusive || FState == TButtonState.bsDown)) Invalidate();
      }
      else if (DoClick)
      {
        SetDown(!FDown);
        if (FDown) Repaint();
      }
      else
      {
        if (FDown) FState = TButtonState.bsExclusive;
        Repaint();
      }
      if (DoClick) Click();
    }

    protected internal override void Click() => base.Click();

    /// <summary>Tells the other speed buttons of the parent with the same GroupIndex.</summary>
    internal void UpdateExclusive()
    {
      // Only siblings with the same nonzero GroupIndex on the same parent are told.
      if (FGroupIndex != 0 && Parent != null)
        for (int I = 0; I < Parent.ControlCount; I++)
          if (Parent.get_Controls(I) is TSpeedButton B && B != this && B.FGroupIndex == FGroupIndex)
            B.ButtonPressed(this);
    }

    internal void ButtonPressed(TSpeedButton Sender)
    {
      // A sibling goes up only when both it and the sender are down. Copying AllowAllUp from the
      // sender makes the whole group share one setting.
      if (Sender.FDown && FDown) { FDown = false; FState = TButtonState.bsUp; if (Enabled) Invalidate(); }
      FAllowAllUp = Sender.FAllowAllUp;
    }

    internal void SetDown(bool Value)
    {
      // An ungrouped button can never stay down.
      if (FGroupIndex == 0) Value = false;
      if (Value == FDown) return;
      // A down button can be raised only when AllowAllUp is set, so a second click on the down
      // button of a group without AllowAllUp does nothing.
      if (FDown && !FAllowAllUp) return;
      FDown = Value;
      if (Value) { if (FState == TButtonState.bsUp) Invalidate(); FState = TButtonState.bsExclusive; }
      else { FState = TButtonState.bsUp; Repaint(); }
      // After going down, the other down buttons of the group are released.
      if (Value) UpdateExclusive();
    }

    [MessageMethod(0xB013)] // CM_MOUSEENTER
    public virtual void CMMouseEnter(ref TMessage Message)
    {
      base.CMMouseEnter(ref Message);
      // Only a flat, enabled button tracks hovering, because only that changes how it paints.
      if (FFlat && !FMouseInControl && Enabled) { FMouseInControl = true; Repaint(); }
    }

    [MessageMethod(0xB014)] // CM_MOUSELEAVE
    public virtual void CMMouseLeave(ref TMessage Message)
    {
      base.CMMouseLeave(ref Message);
      // The hover look stays while dragging, so leaving during a press does not flatten the
      // button.
      if (FFlat && FMouseInControl && Enabled && !FDragging) { FMouseInControl = false; Invalidate(); }
    }

    public bool AllowAllUp
    {
      get => FAllowAllUp;
      // UpdateExclusive passes the new setting to every sibling in the group through
      // ButtonPressed.
      set { if (FAllowAllUp != value) { FAllowAllUp = value; UpdateExclusive(); } }
    }
    /// <summary>
    /// Joining a group also releases a sibling that is down when this button is down.
    /// </summary>
    public int GroupIndex { get => FGroupIndex; set { if (FGroupIndex != value) { FGroupIndex = value; UpdateExclusive(); } } }
    public bool Down { get => FDown; set => SetDown(value); }
    public bool Flat { get => FFlat; set { if (FFlat != value) { FFlat = value; Invalidate(); } } }
    public TBitmap Glyph { get => FGlyph.Glyph; set { FGlyph.Glyph = value; Invalidate(); } }
    public TNumGlyphs NumGlyphs { get => FGlyph.NumGlyphs; set { FGlyph.NumGlyphs = value; Invalidate(); } }
    public TButtonLayout Layout { get => FLayout; set { if (FLayout != value) { FLayout = value; Invalidate(); } } }
    /// <summary>
    /// Values below -1 are ignored.
    /// </summary>
    public int Margin { get => FMargin; set { if (FMargin != value && value >= -1) { FMargin = value; Invalidate(); } } }
    public int Spacing { get => FSpacing; set { if (FSpacing != value) { FSpacing = value; Invalidate(); } } }
    public bool Transparent { get => FTransparent; set { if (FTransparent != value) { FTransparent = value; Invalidate(); } } }

    [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
    public class MetaTSpeedButton : TGraphicControl.vh
    {
      public static MetaTSpeedButton Instance;
      public MetaTSpeedButton() { FInstanceTypeHandle = typeof(TSpeedButton).TypeHandle; FClassParent = TGraphicControl.vh.bvk; }
      /// <summary>
      /// Creates Instance first and then runs TSpeedButton's static constructor.
      /// </summary>
      static MetaTSpeedButton() { Instance = new MetaTSpeedButton(); RuntimeHelpers.RunClassConstructor(typeof(TSpeedButton).TypeHandle); }
      public override object __n44d8890f883820620ec58307(Component AOwner) => new TSpeedButton(AOwner);
    }
  }
}

namespace Elrevia.Vcl.Units
{
  /// <summary>The unit class of Buttons under its Delphi 8 spelling (members: Elrevia.Vcl.Buttons.Unit).</summary>
  public class Buttons : Elrevia.Vcl.Buttons.Unit { }
}
