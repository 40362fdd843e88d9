// The ExtCtrls unit's TShape and TSplitter (their TShapeType and TResizeStyle are declared in
// Elrevia.Vcl.ExtCtrls, 001 ExtCtrls/Elrevia.Vcl.ExtCtrls.cs, reached bare through the aliases below).
global using TShapeType = Elrevia.Vcl.ExtCtrls.TShapeType;
global using TResizeStyle = Elrevia.Vcl.ExtCtrls.TResizeStyle;
global using TLabelPosition = Elrevia.Vcl.ExtCtrls.TLabelPosition;
global using TBevelShape = Elrevia.Vcl.ExtCtrls.TBevelShape;
global using TBevelStyle = Elrevia.Vcl.ExtCtrls.TBevelStyle;
global using TColorBoxStyle = Elrevia.Vcl.ExtCtrls.TColorBoxStyle;
global using TColorBoxStyles = Elrevia.Vcl.ExtCtrls.TColorBoxStyles;
global using TColorBox = Elrevia.Vcl.ExtCtrls.TColorBox;
global using TLabeledEdit = Elrevia.Vcl.ExtCtrls.TLabeledEdit;

namespace Elrevia.Vcl
{
  using System;
  using System.ComponentModel;
  using System.Runtime.CompilerServices;
  using Elrevia.Delphi;

  /// <summary>Where a control of a control bar docks: its band's row break, position, size and
  /// insets, the values being tried while dragging (Temp*), and the chain of bands it carries.</summary>
  internal class TDockPos
  {
    internal TControl Control;
    internal TRect Insets;
    internal bool Visible, Break, TempBreak;
    internal TPoint Pos, TempPos;
    internal int Width, Height, RowCount, TempRow, TempWidth;
    internal TDockPos Parent, SubItem;
  }

  /// <summary>
  /// TShape draws one of six shapes with a pen and brush that it owns. Any change to either of them
  /// repaints the shape through StyleChanged.
  /// </summary>
  [TUnitName("Elrevia.Vcl.ExtCtrls")]
  public class TShape : TGraphicControl
  {
    internal TPen FPen;
    internal TBrush FBrush;
    internal TShapeType FShape;

    public TShape(Component AOwner) : base(AOwner)
    {
      ControlStyle = ControlStyle | TControlStyle.csReplicatable;
      Width = 65;
      Height = 65;
      FPen = new TPen();
      // Hooking both OnChange events means that setting a pen or brush property, not only
      // replacing the object, triggers a repaint.
      FPen.OnChange += StyleChanged;
      FBrush = new TBrush();
      FBrush.OnChange += StyleChanged;
    }

    public override void Dispose()
    {
      if (Disposed_) return;
      // The shape owns its pen and brush and frees them before the base Dispose. The Disposed_
      // guard turns a second Dispose into a no-op.
      FPen.Free();
      FBrush.Free();
      base.Dispose();
    }

    internal void StyleChanged(object Sender) => Invalidate();

    protected internal override void Paint()
    {
      Canvas.Pen = FPen;
      Canvas.Brush = FBrush;
      // Half the pen width is inset so a thick pen stays inside the bounds. For Width 65 and a pen
      // of 5, X=Y=2 and W=H=61, which draws 2..63. A zero-width pen gives 66, cut back to 65 on
      // the next line.
      int PW = FPen.Width, X = PW / 2, Y = X, W = Width - PW + 1, H = Height - PW + 1;
      if (PW == 0) { W--; H--; }
      // Square, round square and circle use the smaller side and are centred along the longer one.
      // For example, W=100 and H=40 gives X increased by 30 and W=40.
      if (W < H) { if (FShape == TShapeType.stSquare || FShape == TShapeType.stRoundSquare || FShape == TShapeType.stCircle) { Y += (H - W) / 2; H = W; } }
      else if (FShape == TShapeType.stSquare || FShape == TShapeType.stRoundSquare || FShape == TShapeType.stCircle) { X += (W - H) / 2; W = H; }
      switch (FShape)
      {
        case TShapeType.stRectangle: case TShapeType.stSquare: Canvas.Rectangle(X, Y, X + W, Y + H); break;
        // The corner ellipse is a quarter of the smaller side; for a 65-pixel square that is 16.
        case TShapeType.stRoundRect: case TShapeType.stRoundSquare: int S = Math.Min(W, H) / 4; Canvas.RoundRect(X, Y, X + W, Y + H, S, S); break;
        case TShapeType.stCircle: case TShapeType.stEllipse: Canvas.Ellipse(X, Y, X + W, Y + H); break;
      }
    }

    /// <summary>
    /// The Brush and Pen setters assign into the owned objects instead of replacing them, so the
    /// OnChange hookups made in the constructor stay in place.
    /// </summary>
    public TBrush Brush { get => FBrush; set => FBrush.Assign(value); }
    public TPen Pen { get => FPen; set => FPen.Assign(value); }
    public TShapeType Shape { get => FShape; set { if (FShape != value) { FShape = value; Invalidate(); } } }

    [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
    public class MetaTShape : TGraphicControl.vh
    {
      public static MetaTShape Instance;
      public MetaTShape() { FInstanceTypeHandle = typeof(TShape).TypeHandle; FClassParent = TGraphicControl.vh.bvk; }
      /// <summary>
      /// Creates Instance, then forces TShape's static initialisation before the class reference is
      /// used.
      /// </summary>
      static MetaTShape() { Instance = new MetaTShape(); RuntimeHelpers.RunClassConstructor(typeof(TShape).TypeHandle); }
      public override object __n44d8890f883820620ec58307(Component AOwner) => new TShape(AOwner);
    }
  }

  // ---- TSplitter ------------------------------------------------------------------------------

  /// <summary>A bar between an aligned control and the rest: dragging it resizes that control.</summary>
  [TUnitName("Elrevia.Vcl.ExtCtrls")]
  public class TSplitter : TGraphicControl
  {
    /// <summary>
    /// The control being resized. FindControl sets it on a left press, and it is cleared on
    /// release.
    /// </summary>
    internal TControl FControl;
    /// <summary>
    /// FDownPos is the press coordinate along the drag axis. FOldSize is the control's size at the
    /// last applied update and is the base for each delta. FNewSize is the last accepted size.
    /// FMaxSize is recomputed on every press.
    /// </summary>
    internal int FDownPos, FMinSize = 30, FMaxSize, FNewSize, FOldSize, FSplit;
    internal bool FAutoSnap = true, FDragging;
    internal TResizeStyle FResizeStyle = TResizeStyle.rsPattern;
    internal TSplitterCanResizeEvent FOnCanResize;
    internal TNotifyEvent FOnMoved;

    public TSplitter(Component AOwner) : base(AOwner)
    {
      // Defaults to a 3-pixel vertical bar aligned left, with the horizontal-split cursor.
      Align = TAlign.alLeft;
      Width = 3;
      Cursor = TCursor.crHSplit;
    }

    /// <summary>The control aligned the same way right before the splitter.</summary>
    internal TControl FindControl()
    {
      // Probes one pixel past the splitter's edge on the side of its alignment. For example,
      // alLeft with Left=100 gives P=99, which hits a left-aligned control spanning 0..99.
      if (Parent == null) return null;
      int P;
      switch (Align)
      {
        case TAlign.alLeft: P = Left - 1; break;
        case TAlign.alRight: P = Left + Width; break;
        case TAlign.alTop: P = Top - 1; break;
        case TAlign.alBottom: P = Top + Height; break;
        default: return null;
      }
      for (int I = 0; I < Parent.ControlCount; I++)
      {
        TControl C = Parent.get_Controls(I);
        // Skips the splitter itself, hidden controls and controls with a different alignment; the
        // first hit in the parent's order wins.
        if (C == this || !C.Visible || C.Align != Align) continue;
        bool Hit = Align == TAlign.alLeft || Align == TAlign.alRight ? P >= C.Left && P < C.Left + C.Width : P >= C.Top && P < C.Top + C.Height;
        if (Hit) return C;
      }
      return null;
    }

    protected internal override void Paint()
    {
      Canvas.Brush.Color = Color;
      Canvas.FillRect(ClientRect);
    }

    protected internal override void MouseDown(TMouseButton Button, TShiftState Shift, int X, int Y)
    {
      base.MouseDown(Button, Shift, X, Y);
      if (Button != TMouseButton.mbLeft) return;
      FControl = FindControl();
      FDownPos = Horizontal ? Y : X;
      // The press position is recorded even with no control found, but dragging starts only when
      // there is a control to resize.
      if (FControl == null) return;
      FNewSize = FOldSize = Horizontal ? FControl.Height : FControl.Width;
      int Room = 0;
      for (int I = 0; I < Parent.ControlCount; I++)
      {
        TControl C = Parent.get_Controls(I);
        // Room adds up the size, along the drag axis, of every visible client-aligned sibling.
        // This is the space the resized control can take.
        if (C.Visible && C.Align == TAlign.alClient) Room += Horizontal ? C.Height : C.Width;
      }
      // For example, FOldSize 100, client room 300 and MinSize 30 give FMaxSize 370, which leaves
      // MinSize pixels to the client controls.
      FMaxSize = FOldSize + Room - FMinSize;
      FDragging = true;
    }

    internal bool Horizontal => Align == TAlign.alTop || Align == TAlign.alBottom;

    protected internal override void MouseMove(TShiftState Shift, int X, int Y)
    {
      base.MouseMove(Shift, X, Y);
      if (!FDragging || FControl == null) return;
      int Delta = (Horizontal ? Y : X) - FDownPos;
      // For right and bottom alignment, moving the mouse away from the control's side shrinks it,
      // so the sign of the delta is flipped.
      if (Align == TAlign.alRight || Align == TAlign.alBottom) Delta = -Delta;
      int NewSize = FOldSize + Delta;
      // Below MinSize the size snaps to 0 when AutoSnap is on and it is under half of MinSize;
      // otherwise it is clamped to MinSize. With MinSize 30, 10 gives 0 and 20 gives 30; without
      // AutoSnap, 10 gives 30.
      if (NewSize < FMinSize) NewSize = FAutoSnap && NewSize < FMinSize / 2 ? 0 : FMinSize;
      // A non-positive FMaxSize applies no upper limit.
      if (FMaxSize > 0 && NewSize > FMaxSize) NewSize = FMaxSize;
      bool Accept = true;
      // The handler may change NewSize or set Accept to false to veto the step.
      if (FOnCanResize != null) FOnCanResize(this, ref NewSize, ref Accept);
      // A vetoed step, or one that leaves the size unchanged, does no layout work.
      if (!Accept || NewSize == FNewSize) return;
      FNewSize = NewSize;
      // These three styles resize the control live on every move; with any other style, only the
      // release applies the new size.
      if (FResizeStyle == TResizeStyle.rsUpdate || FResizeStyle == TResizeStyle.rsPattern || FResizeStyle == TResizeStyle.rsLine) UpdateControlSize();
    }

    protected internal override void MouseUp(TMouseButton Button, TShiftState Shift, int X, int Y)
    {
      base.MouseUp(Button, Shift, X, Y);
      if (!FDragging) return;
      FDragging = false;
      // The final size is applied and OnMoved raised only when a control was being resized.
      // FControl is then cleared for the next drag.
      if (FControl != null) { UpdateControlSize(); if (FOnMoved != null) FOnMoved(this); }
      FControl = null;
    }

    internal void UpdateControlSize()
    {
      if (FControl == null) return;
      if (Horizontal) FControl.Height = FNewSize; else FControl.Width = FNewSize;
      // Realign lets the parent's alignment move the splitter along with the resized control's
      // edge.
      Parent.Realign();
      FOldSize = FNewSize; // the splitter moved with the edge, so the mouse is measured from here on
    }

    public bool AutoSnap { get => FAutoSnap; set => FAutoSnap = value; }
    public int MinSize { get => FMinSize; set => FMinSize = value; }
    public TResizeStyle ResizeStyle { get => FResizeStyle; set => FResizeStyle = value; }
    public TSplitterCanResizeEvent get_OnCanResize() => FOnCanResize;
    public void set_OnCanResize(TSplitterCanResizeEvent Value) => FOnCanResize = Value;
    /// <summary>
    /// Holds a single handler: adding one replaces any earlier handler, and removing clears it only
    /// when the same delegate is given.
    /// </summary>
    public event TSplitterCanResizeEvent OnCanResize { add => FOnCanResize = value; remove { if (FOnCanResize == value) FOnCanResize = null; } }
    public TNotifyEvent get_OnMoved() => FOnMoved;
    public void set_OnMoved(TNotifyEvent Value) => FOnMoved = Value;
    public event TNotifyEvent OnMoved { add => FOnMoved = value; remove { if (FOnMoved == value) FOnMoved = null; } }

    [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
    public class MetaTSplitter : TGraphicControl.vh
    {
      public static MetaTSplitter Instance;
      public MetaTSplitter() { FInstanceTypeHandle = typeof(TSplitter).TypeHandle; FClassParent = TGraphicControl.vh.bvk; }
      static MetaTSplitter() { Instance = new MetaTSplitter(); RuntimeHelpers.RunClassConstructor(typeof(TSplitter).TypeHandle); }
      public override object __n44d8890f883820620ec58307(Component AOwner) => new TSplitter(AOwner);
    }
  }

}

namespace Elrevia.Vcl.ExtCtrls
{
  using Elrevia.Vcl;

  /// <summary>The pen colours and canvas of Frame3D's rings (Delphi's local record).</summary>
  internal struct FrameColors
  {
    internal TCanvas Canvas;
    internal TColor TopColor, BottomColor;
  }

}

namespace Elrevia.Vcl.ExtCtrls
{
  using Elrevia.Vcl;
  using Elrevia.Vcl.Dialogs;
  using G = Elrevia.Vcl.Units.Graphics;
  using System;
  using System.ComponentModel;
  using System.Runtime.CompilerServices;
  using Elrevia.Delphi;

  /// <summary>The header's border styles (Delphi's local constant of THeader.CreateParams).</summary>
  internal static class eb
  {
    /// <summary>
    /// Indexed by border style. The first entry adds no style bits; the second adds the single
    /// border.
    /// </summary>
    internal static readonly uint[] BorderStyles = { 0u, 0x800000u /* WS_BORDER */ };
  }

  /// <summary>The colour lists of the colour boxes: the standard 16, the 4 extended and the system
  /// colours (Graphics' colour names, in that order), with the custom, default and none entries.</summary>
  internal static class ColorLists
  {
    /// <summary>
    /// Boundaries in Graphics' colour table: entries 0..15 are standard, 16..19 extended, and the
    /// rest system colours.
    /// </summary>
    internal const int StandardColorsCount = 16, ExtendedColorsCount = 4;

    /// <summary>
    /// Walks ColorNames and ColorValues in parallel; an entry's position picks its group, and
    /// clNone and clDefault entries are skipped. Names reach the list through ColorCallBack rather
    /// than being added here. The special entries are each inserted at index 0, so the final order
    /// is Custom, None, Default, then the colours.
    /// </summary>
    internal static void Populate(TStrings Items, TColorBoxStyle Style, TColor DefaultColor, TColor NoneColor, TColor CustomColor, System.Action<string> ColorCallBack)
    {
      Items.Clear();
      for (int I = 0; I < G.ColorNames.Length; I++)
      {
        TColor C = G.ColorValues[I];
        if (C == TColor.clNone || C == TColor.clDefault) continue;
        bool Wanted = I < StandardColorsCount ? (Style & TColorBoxStyle.cbStandardColors) != 0
          : I < StandardColorsCount + ExtendedColorsCount ? (Style & TColorBoxStyle.cbExtendedColors) != 0
          : (Style & TColorBoxStyle.cbSystemColors) != 0;
        if (Wanted) ColorCallBack(G.ColorNames[I]);
      }
      if ((Style & TColorBoxStyle.cbIncludeDefault) != 0) Items.InsertObject(0, "Default", DefaultColor);
      if ((Style & TColorBoxStyle.cbIncludeNone) != 0) Items.InsertObject(0, "None", NoneColor);
      if ((Style & TColorBoxStyle.cbCustomColor) != 0) Items.InsertObject(0, "Custom...", CustomColor);
    }

    internal static int IndexOf(TStrings Items, TColor AColor)
    {
      // Compares the colour stored with each item and returns the first match. Items without a
      // TColor object are skipped, and -1 means no match.
      for (int I = 0; I < Items.Count; I++) if (Items.get_Objects(I) is TColor C && C == AColor) return I;
      return -1;
    }

    /// <summary>Lets the user pick the custom entry's colour with a colour dialog.</summary>
    internal static bool PickCustomColor(TStrings Items)
    {
      var Dialog = new TColorDialog(null);
      try
      {
        // Item 0 is taken to hold the custom colour; anything else starts the dialog at black.
        // ColorToRGB turns a system colour into a plain RGB value first.
        TColor Color = (TColor)G.ColorToRGB(Items.get_Objects(0) is TColor C ? C : TColor.clBlack);
        Dialog.Color = Color;
        // Preloads the dialog's first custom colour slot with the current colour as eight hex
        // digits.
        Dialog.CustomColors.Text = string.Format("ColorA={0:X8}", (int)Color);
        // On cancel the item stays unchanged and false is returned. The dialog is freed in finally
        // either way.
        if (!Dialog.Execute()) return false;
        Items.set_Objects(0, Dialog.Color);
        return true;
      }
      finally { Dialog.Free(); }
    }
  }

  /// <summary>The colour combo box (its properties are the TCustomColorBox's, all public).</summary>
  [TUnitName("Elrevia.Vcl.ExtCtrls")]
  public class TColorBox : TCustomColorBox
  {
    public TColorBox(Component AOwner) : base(AOwner) { }

    [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
    public new class Class : TCustomColorBox.Class
    {
      public static new Class TheClass;
      public Class() { FInstanceTypeHandle = typeof(TColorBox).TypeHandle; FClassParent = TCustomColorBox.Class.TheClass; }
      static Class() { TheClass = new Class(); RuntimeHelpers.RunClassConstructor(typeof(TColorBox).TypeHandle); }
      public override object __CreateInstance(Component AOwner) => new TColorBox(AOwner);
    }
  }

  /// <summary>An edit with its caption label (EditLabel, LabelPosition, LabelSpacing are the
  /// TCustomLabeledEdit's, all public).</summary>
  [TUnitName("Elrevia.Vcl.ExtCtrls")]
  public class TLabeledEdit : TCustomLabeledEdit
  {
    public TLabeledEdit(Component AOwner) : base(AOwner) { }

    [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
    public class TLabeledEditMeta : TCustomLabeledEdit.TCustomLabeledEditMeta
    {
      public static new TLabeledEditMeta Instance = new TLabeledEditMeta();
      public TLabeledEditMeta() { FInstanceTypeHandle = typeof(TLabeledEdit).TypeHandle; FClassParent = TCustomLabeledEdit.TCustomLabeledEditMeta.Instance; }
      static TLabeledEditMeta() { RuntimeHelpers.RunClassConstructor(typeof(TLabeledEdit).TypeHandle); }
      public override object __n44d8890f883820620ec58307(Component AOwner) => new TLabeledEdit(AOwner);
    }
  }

  public partial class TCustomColorBox
  {
    public TColor GetColor(int Index) => Items.get_Objects(Index) is TColor C ? C : TColor.clBlack;
    public int IndexOfColor(TColor AColor) => ColorLists.IndexOf(Items, AColor);

    /// <summary>Fills the list from Style (keeping the custom colour and the selection), then
    /// lets OnGetColors change it; without a window it waits for CreateWnd.</summary>
    protected internal virtual void PopulateList()
    {
      // Without a window, only the flag is set and the items stay as they are.
      if (!HandleAllocated()) { FNeedToPopulate = true; return; }
      Items.BeginUpdate();
      try
      {
        // The custom colour survives a refill only when cbCustomColor is set and the list is not
        // empty; it is read from item 0.
        TColor Custom = (Style & TColorBoxStyle.cbCustomColor) != 0 && Items.Count > 0 ? GetColor(0) : TColor.clBlack;
        // The selection is captured before Populate clears Items, and restored after OnGetColors
        // has had its chance to edit the list.
        TColor Selected = FSelectedColor;
        ColorLists.Populate(Items, Style, FDefaultColorColor, FNoneColorColor, Custom, ColorCallBack);
        if (FOnGetColors != null) FOnGetColors(this, Items);
        SetSelected(Selected);
      }
      finally { Items.EndUpdate(); }
    }

    protected internal virtual bool PickCustomColor()
    {
      bool Result = ColorLists.PickCustomColor(Items);
      if (Result) Invalidate();
      return Result;
    }
  }

  public partial class TCustomColorListBox
  {
    public TColor GetColor(int Index) => Items.get_Objects(Index) is TColor C ? C : TColor.clBlack;

    protected internal virtual void PopulateList()
    {
      if (!HandleAllocated()) { FNeedToPopulate = true; return; }
      Items.BeginUpdate();
      try
      {
        // Same refill as the combo box's, but it reads the FStyle field directly.
        TColor Custom = (FStyle & TColorBoxStyle.cbCustomColor) != 0 && Items.Count > 0 ? GetColor(0) : TColor.clBlack;
        TColor Selected = FSelectedColor;
        ColorLists.Populate(Items, FStyle, FDefaultColorColor, FNoneColorColor, Custom, ColorCallBack);
        if (FOnGetColors != null) FOnGetColors(this, Items);
        SetSelected(Selected);
      }
      finally { Items.EndUpdate(); }
    }

    protected internal virtual bool PickCustomColor()
    {
      bool Result = ColorLists.PickCustomColor(Items);
      if (Result) Invalidate();
      return Result;
    }
  }
}
