// The rest of TControl's and TWinControl's published surface: help, bidirectional mode, mouse
// capture, scaling; the window's brush, 3D look, bevels, IME settings, double buffering.
using System;
using System.ComponentModel;
using Elrevia.Delphi;
using Elrevia.Vcl.Types;
using CU = Elrevia.Vcl.Controls.Unit;
using WF = System.Windows.Forms;

namespace Elrevia.Vcl
{
  public partial class TControl
  {
    internal Elrevia.Vcl.Classes.THelpType FHelpType;
    internal string FHelpKeyword = "";
    internal Elrevia.Vcl.Classes.THelpContext FHelpContext;
    internal TBiDiMode FBiDiMode;
    internal bool FParentBiDiMode = true;
    internal TScalingFlags FScalingFlags;
    internal TMouseWheelEvent FOnMouseWheel;
    internal TMouseWheelUpDownEvent FOnMouseWheelDown, FOnMouseWheelUp;

    internal bool FAutoSize;
    public bool AutoSize { get { return FAutoSize; } set { SetAutoSize(value); } }
    /// <summary>
    /// Only switching on triggers AdjustSize; switching off keeps the current size, and setting the
    /// same value does nothing.
    /// </summary>
    protected internal virtual void SetAutoSize(bool Value)
    {
      if (FAutoSize == Value) return;
      FAutoSize = Value;
      if (Value) AdjustSize();
    }

    public Elrevia.Vcl.Classes.THelpType HelpType { get { return FHelpType; } set { FHelpType = value; } }
    /// <summary>
    /// Setting HelpKeyword switches HelpType to htKeyword and setting HelpContext switches it to
    /// htContext, so whichever was set last decides; a null keyword is stored as the empty string.
    /// </summary>
    public string HelpKeyword { get { return FHelpKeyword; } set { FHelpKeyword = value ?? ""; FHelpType = Elrevia.Vcl.Classes.THelpType.htKeyword; } }
    public Elrevia.Vcl.Classes.THelpContext HelpContext { get { return FHelpContext; } set { FHelpContext = value; FHelpType = Elrevia.Vcl.Classes.THelpType.htContext; } }
    /// <summary>
    /// HelpContext is stored unless an action link reports it as linked.
    /// </summary>
    public virtual bool stored_HelpContext() { return FActionLink == null || !FActionLink.IsHelpContextLinked(); }

    /// <summary>Marks the control as a sub-component of its owner (stored with it).</summary>
    public void SetSubComponent(bool IsSubComponent) { TComponentHelper.SetSubComponent(this, IsSubComponent); }

    public TBiDiMode BiDiMode { get { return FBiDiMode; } set { SetBiDiMode(value); } }
    public bool ParentBiDiMode { get { return FParentBiDiMode; } set { SetParentBiDiMode(value); } }
    /// <summary>
    /// An explicit mode detaches the control from its parent's mode and sends CM_BIDIMODECHANGED;
    /// setting the current value again does nothing.
    /// </summary>
    protected internal virtual void SetBiDiMode(TBiDiMode Value)
    {
      if (FBiDiMode == Value) return;
      FBiDiMode = Value;
      FParentBiDiMode = false;
      Perform(CU.CM_BIDIMODECHANGED, 0, 0);
    }
    protected internal virtual void SetParentBiDiMode(bool Value)
    {
      if (FParentBiDiMode == Value) return;
      FParentBiDiMode = Value;
      // Turning the flag on copies the parent's mode and notifies; with no parent, or when turning
      // it off, the mode is left alone and no message is sent.
      if (Value && FParent != null) { FBiDiMode = FParent.FBiDiMode; Perform(CU.CM_BIDIMODECHANGED, 0, 0); }
    }
    /// <summary>
    /// Any mode other than bdLeftToRight counts as right-to-left for reading, but alignment flips
    /// only for bdRightToLeft.
    /// </summary>
    public bool IsRightToLeft() { return FBiDiMode != TBiDiMode.bdLeftToRight; }
    public virtual bool UseRightToLeftAlignment() { return FBiDiMode == TBiDiMode.bdRightToLeft; }
    public virtual bool UseRightToLeftReading() { return FBiDiMode != TBiDiMode.bdLeftToRight; }
    /// <summary>The DT_ flags for drawing text in the control's reading order and alignment.</summary>
    public int DrawTextBiDiModeFlags(int Flags)
    {
      if (UseRightToLeftAlignment())
      {
        // The low two bits hold the DrawText horizontal alignment: left (0) becomes right (2),
        // right becomes left, centre (1) is untouched. Example: Flags 0 on a bdRightToLeft control
        // gives 2, and the reading flag then makes it 0x20002.
        if ((Flags & 3) == 0) Flags |= 2; else if ((Flags & 3) == 2) Flags &= ~3;
      }
      return DrawTextBiDiModeFlagsReadingOnly() | Flags;
    }
    /// <summary>
    /// 0x20000 is DT_RTLREADING, added whenever reading is right-to-left.
    /// </summary>
    public int DrawTextBiDiModeFlagsReadingOnly() { return UseRightToLeftReading() ? 0x20000 : 0; }

    /// <summary>Whether the control has the mouse captured.</summary>
    [Browsable(false)]
    public bool MouseCapture
    {
      // Capture is held in one shared field, so at most one control reports true at a time.
      get { return object.ReferenceEquals(CU.FCaptureControl, this); }
      // Acts only on a change; setting false releases capture only when this control holds it.
      set { if (MouseCapture != value) CU.SetCaptureControl(value ? this : null); }
    }

    [Browsable(false)] public string WindowText { get { return GetText(); } set { SetText(value); } }
    public TScalingFlags ScalingFlags { get { return FScalingFlags; } set { FScalingFlags = value; } }
    public TMouseWheelEvent get_OnMouseWheel() { return FOnMouseWheel; }
    public void set_OnMouseWheel(TMouseWheelEvent Value) { FOnMouseWheel = Value; }
    /// <summary>
    /// The event accessors combine into the same field the get_ and set_ methods use, so
    /// set_OnMouseWheel replaces every handler added before.
    /// </summary>
    public event TMouseWheelEvent OnMouseWheel { add { FOnMouseWheel = (TMouseWheelEvent)Delegate.Combine(FOnMouseWheel, value); } remove { FOnMouseWheel = (TMouseWheelEvent)Delegate.Remove(FOnMouseWheel, value); } }
    public TMouseWheelUpDownEvent get_OnMouseWheelDown() { return FOnMouseWheelDown; }
    public void set_OnMouseWheelDown(TMouseWheelUpDownEvent Value) { FOnMouseWheelDown = Value; }
    public event TMouseWheelUpDownEvent OnMouseWheelDown { add { FOnMouseWheelDown = (TMouseWheelUpDownEvent)Delegate.Combine(FOnMouseWheelDown, value); } remove { FOnMouseWheelDown = (TMouseWheelUpDownEvent)Delegate.Remove(FOnMouseWheelDown, value); } }
    public TMouseWheelUpDownEvent get_OnMouseWheelUp() { return FOnMouseWheelUp; }
    public void set_OnMouseWheelUp(TMouseWheelUpDownEvent Value) { FOnMouseWheelUp = Value; }
    public event TMouseWheelUpDownEvent OnMouseWheelUp { add { FOnMouseWheelUp = (TMouseWheelUpDownEvent)Delegate.Combine(FOnMouseWheelUp, value); } remove { FOnMouseWheelUp = (TMouseWheelUpDownEvent)Delegate.Remove(FOnMouseWheelUp, value); } }

    /// <summary>Sizes the control to its content where it can (CanAutoSize).</summary>
    public virtual void AdjustSize()
    {
      // Starts from the current size; CanAutoSize may change W and H, and only a true result
      // resizes, keeping Left and Top.
      int W = FWidth, H = FHeight;
      if (CanAutoSize(ref W, ref H)) SetBounds(FLeft, FTop, W, H);
    }

    protected internal virtual uint GetPalette() { return 0; }
    protected internal virtual void SetChildOrder(Component Child, int Order) { }
    /// <summary>
    /// Sender is not used; the control sends WM_CANCELMODE to itself through Perform.
    /// </summary>
    public void SendCancelMode(TControl Sender) { Perform(MouseCaptureMsg, 0, 0); }
    const int MouseCaptureMsg = Elrevia.Vcl.Messages.Unit.WM_CANCELMODE;

    /// <summary>Scales position, size and font by M/D.</summary>
    protected internal virtual void ChangeScale(int M, int D)
    {
      if (M == D) return;
      // Integer math multiplies before dividing and truncates: Left 10 with M 3 and D 2 gives 15,
      // Width 75 with M 96 and D 120 gives 60.
      SetBounds(FLeft * M / D, FTop * M / D, FWidth * M / D, FHeight * M / D);
      // Font size is scaled only when the font is not inherited from the parent.
      if (!FParentFont) FFont.Size = FFont.Size * M / D;
    }

    /// <summary>Docks into NewDockSite at ARect (what a drop of a dock object does).</summary>
    public virtual void Dock(TWinControl NewDockSite, TRect ARect)
    {
      // The drop rectangle travels to DockInto inside a fresh TDragDockObject for this control.
      TDragDockObject D = new TDragDockObject(this);
      D.FDockRect = ARect;
      DockInto(NewDockSite, D);
    }
  }

  public abstract partial class TWinControl
  {
    internal TBrush FBrush;
    /// <summary>
    /// Ctl3D and ParentCtl3D start true; ParentBackground and DoubleBuffered start false.
    /// </summary>
    internal bool FCtl3D = true, FParentCtl3D = true, FParentBackground, FDoubleBuffered;
    internal TBevelEdges FBevelEdges = TBevelEdges.beLeft | TBevelEdges.beTop | TBevelEdges.beRight | TBevelEdges.beBottom;
    internal TBevelCut FBevelInner = TBevelCut.bvRaised, FBevelOuter = TBevelCut.bvLowered;
    internal TBevelKind FBevelKind;
    internal TBevelWidth FBevelWidth = (TBevelWidth)1;
    internal TImeMode FImeMode = TImeMode.imDontCare;
    internal string FImeName = "";

    /// <summary>The brush the window's background is erased with (its colour follows Color).</summary>
    [Browsable(false)]
    public TBrush Brush
    {
      get
      {
        // Created on first read, with its colour taken from FColor at that moment.
        if (FBrush == null) { FBrush = new TBrush(); FBrush.Color = FColor; }
        return FBrush;
      }
    }

    internal TAlignInsertBeforeEvent FOnAlignInsertBefore;
    internal TAlignPositionEvent FOnAlignPosition;
    public TAlignInsertBeforeEvent get_OnAlignInsertBefore() { return FOnAlignInsertBefore; }
    public void set_OnAlignInsertBefore(TAlignInsertBeforeEvent Value) { FOnAlignInsertBefore = Value; }
    public event TAlignInsertBeforeEvent OnAlignInsertBefore { add { FOnAlignInsertBefore = (TAlignInsertBeforeEvent)Delegate.Combine(FOnAlignInsertBefore, value); } remove { FOnAlignInsertBefore = (TAlignInsertBeforeEvent)Delegate.Remove(FOnAlignInsertBefore, value); } }
    public TAlignPositionEvent get_OnAlignPosition() { return FOnAlignPosition; }
    public void set_OnAlignPosition(TAlignPositionEvent Value) { FOnAlignPosition = Value; }
    public event TAlignPositionEvent OnAlignPosition { add { FOnAlignPosition = (TAlignPositionEvent)Delegate.Combine(FOnAlignPosition, value); } remove { FOnAlignPosition = (TAlignPositionEvent)Delegate.Remove(FOnAlignPosition, value); } }

    /// <summary>
    /// Filled from a streamed DesignSize; writing stores the current client size instead.
    /// </summary>
    internal int FDesignWidth, FDesignHeight;

    /// <summary>A layout also stores the design size of a window with anchored children (DesignSize).</summary>
    protected internal override void DefineProperties(TFiler Filer)
    {
      base.DefineProperties(Filer);
      // DesignSize is a list of two integers: reading sets FDesignWidth then FDesignHeight,
      // writing emits ClientWidth then ClientHeight, so the order must match on both sides.
      Filer.DefineProperty("DesignSize",
        R => { R.ReadListBegin(); FDesignWidth = R.ReadInteger(); FDesignHeight = R.ReadInteger(); R.ReadListEnd(); },
        W => { W.WriteListBegin(); W.WriteInteger(ClientWidth); W.WriteInteger(ClientHeight); W.WriteListEnd(); }, false);
    }

    /// <summary>
    /// Ctl3D is stored only when it is not taken from the parent.
    /// </summary>
    public virtual bool stored_Ctl3D() { return !FParentCtl3D; }
    public virtual bool stored_TabOrder() { return true; }
    /// <summary>
    /// Setting Ctl3D to a new value detaches it from the parent and sends CM_CTL3DCHANGED; the same
    /// value does nothing.
    /// </summary>
    public bool Ctl3D { get { return FCtl3D; } set { if (FCtl3D != value) { FCtl3D = value; FParentCtl3D = false; Perform(CU.CM_CTL3DCHANGED, 0, 0); } } }
    /// <summary>
    /// Turning ParentCtl3D on copies the parent's value without sending CM_CTL3DCHANGED, unlike the
    /// Ctl3D setter.
    /// </summary>
    public bool ParentCtl3D { get { return FParentCtl3D; } set { FParentCtl3D = value; if (value && FParent != null) FCtl3D = FParent.FCtl3D; } }
    /// <summary>
    /// Keeps csParentBackground in step with the flag and always repaints, even when the value is
    /// unchanged.
    /// </summary>
    public bool ParentBackground { get { return FParentBackground; } set { FParentBackground = value; if (value) FControlStyle |= TControlStyle.csParentBackground; else FControlStyle &= ~TControlStyle.csParentBackground; Invalidate(); } }
    public bool DoubleBuffered { get { return FDoubleBuffered; } set { FDoubleBuffered = value; } }
    /// <summary>
    /// Each bevel setter recreates the window on every assignment, changed or not.
    /// </summary>
    public TBevelEdges BevelEdges { get { return FBevelEdges; } set { FBevelEdges = value; RecreateWnd(); } }
    public TBevelCut BevelInner { get { return FBevelInner; } set { FBevelInner = value; RecreateWnd(); } }
    public TBevelCut BevelOuter { get { return FBevelOuter; } set { FBevelOuter = value; RecreateWnd(); } }
    public TBevelKind BevelKind { get { return FBevelKind; } set { FBevelKind = value; RecreateWnd(); } }
    public TBevelWidth BevelWidth { get { return FBevelWidth; } set { FBevelWidth = value; RecreateWnd(); } }
    public TImeMode ImeMode { get { return FImeMode; } set { FImeMode = value; } }
    public string ImeName { get { return FImeName; } set { FImeName = value ?? ""; } }

    [Browsable(false)]
    public uint WindowHandle
    {
      get { return FHandle; }
      // Only assigning 0 has an effect, destroying the window when one exists; any other value is
      // ignored.
      set { if (value == 0 && FWindow != null) DestroyWnd(); }
    }

    [Browsable(false)]
    public int VisibleDockClientCount
    {
      // Counts only visible dock clients; 0 when there is no client list.
      get { int N = 0; if (FDockClients != null) foreach (TControl C in FDockClients) if (C.FVisible) N++; return N; }
    }

    /// <summary>Focuses the first control in tab order.</summary>
    public void SelectFirst()
    {
      // If the first search finds nothing, a second search differing only in its third argument is
      // tried; when both return null nothing is focused.
      TWinControl C = FindNextControl(null, true, true, false);
      if (C == null) C = FindNextControl(null, true, false, false);
      if (C != null) C.SetFocus();
    }

    /// <summary>The message entry of the window: WindowProc, with exceptions going to the application.</summary>
    public void MainWndProc(ref TMessage Message)
    {
      try
      {
        // A WindowProc handler, when assigned, takes the message instead of WndProc.
        if (FWindowProc != null) FWindowProc(ref Message); else WndProc(ref Message);
      }
      catch (Exception E)
      {
        // The exception is recorded as CurrentDelphiException before HandleException runs and is
        // not rethrown, so it does not leave this method.
        Elrevia.Delphi.Units.System.CurrentDelphiException = E;
        Elrevia.Vcl.Forms.Unit.Application.HandleException(this);
      }
    }

    /// <summary>Runs an event handler as the VCL's message loop would: an exception goes to
    /// Application.HandleException.</summary>
    internal void Guard(Action A)
    {
      // Same handling as MainWndProc, for code run outside the window procedure.
      try { A(); }
      catch (Exception E)
      {
        Elrevia.Delphi.Units.System.CurrentDelphiException = E;
        Elrevia.Vcl.Forms.Unit.Application.HandleException(this);
      }
    }

    public bool DoDockOver(TDragDockObject Source, int X, int Y, TDragState State)
    {
      // Accept starts true; DockOver may clear it through the ref parameter.
      bool Accept = true;
      // The client under the mouse and its nearest edge: where the dragged control would dock.
      Source.FDropOnControl = null;
      Source.FDropAlign = TAlign.alNone;
      // There is no break, so when several clients contain the point the last one in FDockClients
      // wins; the dragged control and hidden clients are skipped.
      if (FDockClients != null)
        foreach (TControl C in FDockClients)
          if (C != Source.FControl && C.FVisible && C.BoundsRect.Contains(new TPoint(X, Y)))
          {
            Source.FDropOnControl = C;
            // The edge is asked for in the client's own coordinates: a client at Left 100, Top 20
            // with the mouse at (130, 50) is asked about (30, 30).
            Source.FDropAlign = C.GetDockEdge(new TPoint(X - C.FLeft, Y - C.FTop));
          }
      // DockOver runs after the drop target is set, so it can read FDropOnControl and FDropAlign.
      DockOver(Source, X, Y, State, ref Accept);
      return Accept;
    }

    protected internal override void SetChildOrder(Component Child, int Order)
    {
      TWinControl W = Child as TWinControl;
      // Applies only to windowed children of this control; any other component is ignored.
      if (W != null && W.FParent == this) W.TabOrder = (TTabOrder)Order;
    }
  }
}
