// The ExtCtrls unit's TShape and TSplitter (their TShapeType and TResizeStyle are declared in
// Elrevia.Vcl.ExtCtrls, 001 ExtCtrls/Elrevia.Vcl.ExtCtrls.cs, reached bare through the aliases below).
global using TShapeType = Elrevia.Vcl.ExtCtrls.TShapeType;
global using TResizeStyle = Elrevia.Vcl.ExtCtrls.TResizeStyle;
global using TLabelPosition = Elrevia.Vcl.ExtCtrls.TLabelPosition;
global using TColorBoxStyle = Elrevia.Vcl.ExtCtrls.TColorBoxStyle;
global using TColorBoxStyles = Elrevia.Vcl.ExtCtrls.TColorBoxStyles;

namespace Elrevia.Vcl
{
  using System;
  using System.ComponentModel;
  using System.Runtime.CompilerServices;
  using Elrevia.Delphi;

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
      FPen.OnChange += StyleChanged;
      FBrush = new TBrush();
      FBrush.OnChange += StyleChanged;
    }

    public override void Dispose()
    {
      if (Disposed_) return;
      FPen.Free();
      FBrush.Free();
      base.Dispose();
    }

    internal void StyleChanged(object Sender) => Invalidate();

    protected internal override void Paint()
    {
      Canvas.Pen = FPen;
      Canvas.Brush = FBrush;
      int PW = FPen.Width, X = PW / 2, Y = X, W = Width - PW + 1, H = Height - PW + 1;
      if (PW == 0) { W--; H--; }
      if (W < H) { if (FShape == TShapeType.stSquare || FShape == TShapeType.stRoundSquare || FShape == TShapeType.stCircle) { Y += (H - W) / 2; H = W; } }
      else if (FShape == TShapeType.stSquare || FShape == TShapeType.stRoundSquare || FShape == TShapeType.stCircle) { X += (W - H) / 2; W = H; }
      switch (FShape)
      {
        case TShapeType.stRectangle: case TShapeType.stSquare: Canvas.Rectangle(X, Y, X + W, Y + H); break;
        case TShapeType.stRoundRect: case TShapeType.stRoundSquare: int S = Math.Min(W, H) / 4; Canvas.RoundRect(X, Y, X + W, Y + H, S, S); break;
        case TShapeType.stCircle: case TShapeType.stEllipse: Canvas.Ellipse(X, Y, X + W, Y + H); break;
      }
    }

    public TBrush Brush { get => FBrush; set => FBrush.Assign(value); }
    public TPen Pen { get => FPen; set => FPen.Assign(value); }
    public TShapeType Shape { get => FShape; set { if (FShape != value) { FShape = value; Invalidate(); } } }

    [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
    public class MetaTShape : TGraphicControl.vh
    {
      public static MetaTShape Instance;
      public MetaTShape() { FInstanceTypeHandle = typeof(TShape).TypeHandle; FClassParent = TGraphicControl.vh.bvk; }
      static MetaTShape() { Instance = new MetaTShape(); RuntimeHelpers.RunClassConstructor(typeof(TShape).TypeHandle); }
      public override object __n44d8890f883820620ec58307(Component AOwner) => new TShape(AOwner);
    }
  }

  // ---- TSplitter ------------------------------------------------------------------------------

  /// <summary>A bar between an aligned control and the rest: dragging it resizes that control.</summary>
  [TUnitName("Elrevia.Vcl.ExtCtrls")]
  public class TSplitter : TGraphicControl
  {
    internal TControl FControl;
    internal int FDownPos, FMinSize = 30, FMaxSize, FNewSize, FOldSize, FSplit;
    internal bool FAutoSnap = true, FDragging;
    internal TResizeStyle FResizeStyle = TResizeStyle.rsPattern;
    internal TSplitterCanResizeEvent FOnCanResize;
    internal TNotifyEvent FOnMoved;

    public TSplitter(Component AOwner) : base(AOwner)
    {
      Align = TAlign.alLeft;
      Width = 3;
      Cursor = TCursor.crHSplit;
    }

    /// <summary>The control aligned the same way right before the splitter.</summary>
    internal TControl FindControl()
    {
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
      if (FControl == null) return;
      FOldSize = Horizontal ? FControl.Height : FControl.Width;
      int Room = 0;
      for (int I = 0; I < Parent.ControlCount; I++)
      {
        TControl C = Parent.get_Controls(I);
        if (C.Visible && C.Align == TAlign.alClient) Room += Horizontal ? C.Height : C.Width;
      }
      FMaxSize = FOldSize + Room - FMinSize;
      FDragging = true;
    }

    internal bool Horizontal => Align == TAlign.alTop || Align == TAlign.alBottom;

    protected internal override void MouseMove(TShiftState Shift, int X, int Y)
    {
      base.MouseMove(Shift, X, Y);
      if (!FDragging || FControl == null) return;
      int Delta = (Horizontal ? Y : X) - FDownPos;
      if (Align == TAlign.alRight || Align == TAlign.alBottom) Delta = -Delta;
      int NewSize = FOldSize + Delta;
      if (NewSize < FMinSize) NewSize = FAutoSnap && NewSize < FMinSize / 2 ? 0 : FMinSize;
      if (FMaxSize > 0 && NewSize > FMaxSize) NewSize = FMaxSize;
      bool Accept = true;
      if (FOnCanResize != null) FOnCanResize(this, ref NewSize, ref Accept);
      if (!Accept || NewSize == FNewSize) return;
      FNewSize = NewSize;
      if (FResizeStyle == TResizeStyle.rsUpdate || FResizeStyle == TResizeStyle.rsPattern || FResizeStyle == TResizeStyle.rsLine) UpdateControlSize();
    }

    protected internal override void MouseUp(TMouseButton Button, TShiftState Shift, int X, int Y)
    {
      base.MouseUp(Button, Shift, X, Y);
      if (!FDragging) return;
      FDragging = false;
      if (FControl != null) { UpdateControlSize(); if (FOnMoved != null) FOnMoved(this); }
      FControl = null;
    }

    internal void UpdateControlSize()
    {
      if (FControl == null) return;
      if (Horizontal) FControl.Height = FNewSize; else FControl.Width = FNewSize;
      Parent.Realign();
    }

    public bool AutoSnap { get => FAutoSnap; set => FAutoSnap = value; }
    public int MinSize { get => FMinSize; set => FMinSize = value; }
    public TResizeStyle ResizeStyle { get => FResizeStyle; set => FResizeStyle = value; }
    public TSplitterCanResizeEvent OnCanResize { get => FOnCanResize; set => FOnCanResize = value; }
    public TNotifyEvent OnMoved { get => FOnMoved; set => FOnMoved = value; }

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
