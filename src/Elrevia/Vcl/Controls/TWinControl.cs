// TWinControl: a control with a window. Here the window is one Windows Forms control, made in
// CreateWnd from the CreateParams: the window class the VCL class subclasses (CreateSubClass) picks
// the WinForms control through the WindowClasses factory table; any other window is a plain Form
// (a form) or a double-buffered Panel that paints through the VCL's WM_PAINT. The WinForms input
// (mouse, keys, focus, size, paint, the native notifications) is turned into window messages for
// WindowProc, and SendMessage on the control's Handle reaches WindowProc too (DeliverMessage).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using WF = System.Windows.Forms;
using Elrevia.Delphi;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Classes;
using CU = Elrevia.Vcl.Controls.Unit;
using MU = Elrevia.Vcl.Messages.Unit;
using WU = Elrevia.Vcl.Windows.Unit;

namespace Elrevia.Vcl
{
  /// <summary>Makes the WinForms control for a window class (the factory table's entries).</summary>
  public delegate WF.Control TWindowFactory(TWinControl Owner, ref TCreateParams Params);

  /// <summary>The stand-in window procedure of a window class: answers what the native control
  /// would answer for a message that no VCL handler took.</summary>
  public delegate int TStandInWndProc(WF.Control Window, uint Msg, int WParam, int LParam);

  public abstract partial class TWinControl : TControl
  {
    /// <summary>
    /// Children are split by kind. FControls holds the non-windowed ones, which the parent paints
    /// in PaintControls and hit-tests in ControlAtPos. FWinControls holds the windowed ones, each
    /// with its own WinForms control. Index-based access (get_Controls, ControlCount, Broadcast)
    /// walks FControls first and then FWinControls. FTabList holds only the windowed children, in
    /// tab order, and is kept apart from FWinControls so that TabOrder and SetZOrder can reorder
    /// them independently.
    /// </summary>
    internal List<TControl> FControls = new List<TControl>();
    internal List<TWinControl> FWinControls = new List<TWinControl>();
    internal List<TWinControl> FTabList = new List<TWinControl>();
    /// <summary>
    /// FWindow is the WinForms control that stands for the window, and FHandle is its handle cut to
    /// 32 bits. A control counts as having a handle only when both are set (HandleAllocated), and
    /// DestroyWnd clears both together.
    /// </summary>
    internal WF.Control FWindow;
    internal uint FHandle;
    internal string FWinClassName;
    /// <summary>
    /// These are guard flags. FFromWindow marks BoundsChanged pushing the control's bounds to its
    /// window, and FWindowBehind records that the bounds changed again during that push. FAligning
    /// blocks a nested AlignControl. FEmptyWindow remembers that the last SetWindowBounds had a
    /// zero width or height. FCreatingWindow is true only while CreateWindowHandle runs.
    /// </summary>
    internal bool FTabStop, FCreatingWindow, FFromWindow, FAligning, FEmptyWindow, FWindowBehind;
    /// <summary>
    /// FTabOrder -1 means no tab position has been asked for yet, so InsertControl gives the child
    /// the last place. FAlignLevel counts DisableAlign calls not yet matched by EnableAlign;
    /// alignment is deferred while it is above 0.
    /// </summary>
    internal int FTabOrder = -1, FAlignLevel;
    internal TBorderWidth FBorderWidth;
    internal uint FParentWindow;
    internal TKeyEvent FOnKeyDown, FOnKeyUp;
    internal TKeyPressEvent FOnKeyPress;
    internal TNotifyEvent FOnEnter, FOnExit;
    internal TDockDropEvent FOnDockDrop;
    internal TDockOverEvent FOnDockOver;
    internal TUnDockEvent FOnUnDock;
    internal TGetSiteInfoEvent FOnGetSiteInfo;
    internal bool FDockSite;
    /// <summary>
    /// This list is created on the first DockInto and stays null for a control that never hosted a
    /// client. DockClientCount treats null as 0.
    /// </summary>
    internal List<TControl> FDockClients;

    /// <summary>
    /// The window-class tables compare keys case-insensitively, so "button" and "BUTTON" name the
    /// same entry. Registering a name a second time replaces the earlier factory or procedure.
    /// </summary>
    static readonly Dictionary<string, TWindowFactory> WindowClasses = new Dictionary<string, TWindowFactory>(StringComparer.OrdinalIgnoreCase);
    static readonly Dictionary<string, TStandInWndProc> WindowProcs = new Dictionary<string, TStandInWndProc>(StringComparer.OrdinalIgnoreCase);
    /// <summary>
    /// Both maps are read and written only under a lock on HandleMap, WindowMap included, so a
    /// handle lookup and a WinForms-control lookup never see the two maps half updated.
    /// </summary>
    static readonly Dictionary<uint, TWinControl> HandleMap = new Dictionary<uint, TWinControl>();
    static readonly Dictionary<WF.Control, TWinControl> WindowMap = new Dictionary<WF.Control, TWinControl>();

    public TWinControl(Component AOwner) : base(AOwner)
    {
      // A windowed control starts with the button-face colour as its background.
      FColor = Elrevia.Vcl.Units.Graphics.clBtnFace;
    }

    /// <summary>
    /// The static constructor runs before the first TWinControl is built or a static member of it
    /// is used. So the standard window classes are in the factory tables, and the Win32 hooks point
    /// here, before any CreateWnd looks them up.
    /// </summary>
    static TWinControl()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Controls).TypeHandle);
      TWinControlWindows.RegisterStandardClasses();
      ConnectWin32();
    }

    // ---------------------------------------------------------------- the factory tables
    /// <summary>Registers the WinForms control made for a native window class (e.g. "BUTTON").</summary>
    public static void RegisterWindowClass(string WinClassName, TWindowFactory Factory) { WindowClasses[WinClassName] = Factory; }

    /// <summary>Registers the stand-in window procedure of a native window class.</summary>
    public static void RegisterWindowProc(string WinClassName, TStandInWndProc Proc) { WindowProcs[WinClassName] = Proc; }

    /// <summary>The VCL control whose window has this handle, or null.</summary>
    public static TWinControl FindWindowControl(uint Handle)
    {
      TWinControl Result;
      // An unknown handle, or 0 after DestroyWnd, yields null rather than throwing.
      lock (HandleMap) return HandleMap.TryGetValue(Handle, out Result) ? Result : null;
    }

    public static TWinControl FindWindowControl(WF.Control Window)
    {
      TWinControl Result;
      // A null window is tested first, because Dictionary rejects a null key.
      lock (HandleMap) return Window != null && WindowMap.TryGetValue(Window, out Result) ? Result : null;
    }

    /// <summary>SendMessage on a VCL window: the message goes to the control's WindowProc. False
    /// when the handle is not a VCL window.</summary>
    public static bool DeliverMessage(uint Handle, uint Msg, int WParam, int LParam, out int Result)
    {
      // Result stays 0 when the handle belongs to no VCL control. The caller then falls back to
      // native default processing, as MessageHook in ConnectWin32 does.
      Result = 0;
      TWinControl C = FindWindowControl(Handle);
      if (C == null) return false;
      // Perform runs the control's message handling synchronously, so Result is the handler's
      // answer, as with a real SendMessage.
      Result = C.Perform(Msg, WParam, LParam);
      return true;
    }

    // ---------------------------------------------------------------- children
    [Browsable(false)] public int ControlCount { get { return FControls.Count + FWinControls.Count; } }

    /// <summary>Children by index: the non-windowed ones first, then the windowed ones.</summary>
    [Browsable(false)]
    public TControl this[int Index] { get { return get_Controls(Index); } }
    public TControl get_Controls(int Index)
    {
      // With 2 non-windowed and 3 windowed children, index 1 is FControls[1] and index 3 is
      // FWinControls[3 - 2] = FWinControls[1]. An index outside 0..4 throws from the list.
      return Index < FControls.Count ? FControls[Index] : FWinControls[Index - FControls.Count];
    }

    public void InsertControl(TControl AControl)
    {
      // ValidateInsert runs before anything changes, so an override that throws leaves the child
      // and both lists untouched.
      ValidateInsert(AControl);
      // CM_CONTROLLISTCHANGE is sent with LParam 1 before the child is in the lists; RemoveControl
      // sends it with LParam 0 after the child is out. CM_CONTROLCHANGE follows the reverse
      // pattern: it is sent after insertion and before removal.
      Perform(CU.CM_CONTROLLISTCHANGE, 0, 1);
      AControl.FParent = this;
      if (AControl is TWinControl)
      {
        TWinControl W = (TWinControl)AControl;
        FWinControls.Add(W);
        FTabList.Add(W);
        // A tab order set before insertion is kept as it is. Otherwise the child's stored order
        // becomes its index at the end of the tab list. The TabOrder getter reads the list
        // position, not this field.
        if (W.FTabOrder < 0) W.FTabOrder = FTabList.Count - 1;
        // When the parent already has a window, the child's window is made and placed now.
        // Otherwise the parent's CreateHandle builds it later through UpdateControlState.
        if (FWindow != null) W.UpdateControlState();
      }
      else
      {
        FControls.Add(AControl);
        // A non-windowed child has no window of its own, so invalidating it makes the parent
        // repaint the area where it now lies.
        AControl.Invalidate();
      }
      AControl.UpdateAnchorRules();
      ControlListChange(true, AControl);
      Perform(CU.CM_CONTROLCHANGE, 0, 1);
      ControlChange(true, AControl);
      // Only an aligned child forces a realign on insertion. An unaligned child keeps the bounds
      // it was given.
      if (AControl.FAlign != TAlign.alNone) AlignControl(AControl);
    }

    public void RemoveControl(TControl AControl)
    {
      // The child is still in the lists while CM_CONTROLCHANGE and ControlChange run, so handlers
      // can still reach it as a child.
      Perform(CU.CM_CONTROLCHANGE, 0, 0);
      ControlChange(false, AControl);
      if (AControl is TWinControl)
      {
        TWinControl W = (TWinControl)AControl;
        FWinControls.Remove(W);
        FTabList.Remove(W);
        // The child's WinForms control is detached from this window only when it actually sits in
        // it. The child's window is not destroyed here; it stays with the child.
        if (W.FWindow != null && W.FWindow.Parent == FWindow && FWindow != null)
          FWindow.Controls.Remove(W.FWindow);
      }
      else
      {
        // Invalidating before FParent is cleared lets the parent repaint the area the child is
        // leaving.
        AControl.Invalidate();
        FControls.Remove(AControl);
      }
      AControl.FParent = null;
      // A dock client taken out of its site leaves the site's alignment, which placed it.
      if (AControl.FHostDockSite == this) AControl.Align = TAlign.alNone;
      ControlListChange(false, AControl);
      Perform(CU.CM_CONTROLLISTCHANGE, 0, 0);
      // With the child gone, the remaining aligned children take back its room.
      AlignControl(null);
    }

    /// <summary>After loading, the children are laid out (alignment waited for the load).</summary>
    protected internal override void Loaded()
    {
      base.Loaded();
      // Loaded applies the hint to the window, then lays the children out. AlignControl only
      // marked csAlignmentNeeded while IsLoading was true.
      if (FWindow != null) TWinControlWindows.ApplyHint(this);
      AlignControl(null);
    }

    protected internal virtual void ControlListChange(bool Inserting, TControl Child) { }
    protected internal virtual void ControlChange(bool Inserting, TControl Child) { }
    protected internal virtual void ValidateInsert(TControl AControl) { }

    /// <summary>
    /// The walk follows FParent up from Control. It is true for this control itself and for any
    /// descendant at any depth, and false for null.
    /// </summary>
    public bool ContainsControl(TControl Control)
    {
      while (Control != null && Control != this) Control = Control.FParent;
      return Control == this;
    }

    /// <summary>The visible child (a non-windowed one unless AllowWinControls) at a client point.</summary>
    public TControl ControlAtPos(TPoint Pos, bool AllowDisabled, bool AllowWinControls = false)
    {
      // Windowed children are checked only on request, last in the list first; SetZOrder puts the
      // topmost control last. Non-windowed children must also answer CM_HITTEST with a nonzero
      // value, given the point in their own coordinates, Y in the high 16 bits and X in the low 16
      // bits. For Pos (30,40) and a child at (10,15), LParam is (25 << 16) | 20.
      if (AllowWinControls)
        for (int I = FWinControls.Count - 1; I >= 0; I--)
        {
          TWinControl C = FWinControls[I];
          if (C.FVisible && (AllowDisabled || C.Enabled) && C.BoundsRect.Contains(Pos)) return C;
        }
      for (int I = FControls.Count - 1; I >= 0; I--)
      {
        TControl C = FControls[I];
        if (C.FVisible && (AllowDisabled || C.Enabled) && Pos.X >= C.FLeft && Pos.Y >= C.FTop && Pos.X < C.FLeft + C.FWidth && Pos.Y < C.FTop + C.FHeight
          && C.Perform(CU.CM_HITTEST, 0, ((Pos.Y - C.FTop) << 16) | ((Pos.X - C.FLeft) & 0xFFFF)) != 0)
          return C;
      }
      return null;
    }

    public void Broadcast(ref TMessage Message)
    {
      // Non-windowed children get the message first. A child that has replaced its WindowProc gets
      // it through FWindowProc. The loop stops at the first child that leaves a nonzero Result.
      for (int I = 0; I < ControlCount; I++)
      {
        TControl C = get_Controls(I);
        if (C.FWindowProc != null) C.FWindowProc(ref Message); else C.WndProc(ref Message);
        if (Message.Result != 0) return;
      }
    }

    internal void NotifyControls(int Msg)
    {
      TMessage M = new TMessage(Msg, 0, 0);
      Broadcast(ref M);
    }

    // ---------------------------------------------------------------- alignment
    /// <summary>Lays the children out after AControl changed (null: all of them).</summary>
    public void AlignControl(TControl AControl)
    {
      // While loading, while DisableAlign is in effect, or during a run already going on, a
      // request only sets csAlignmentNeeded. The flag is cleared after each completed run,
      // including any flag set by nested requests during it.
      if (IsLoading || FAlignLevel > 0 || FAligning) { FControlState |= TControlState.csAlignmentNeeded; return; }
      FAligning = true;
      try
      {
        TRect Rect = GetClientRect();
        AlignControls(AControl, ref Rect);
        FControlState &= ~TControlState.csAlignmentNeeded;
      }
      finally { FAligning = false; }
    }

    public void DisableAlign() { FAlignLevel++; }
    public void EnableAlign()
    {
      // Only the EnableAlign that brings the level back to 0 realigns, and only if a request came
      // in meanwhile. After two DisableAlign calls and one EnableAlign, the level is 1 and nothing
      // happens.
      if (--FAlignLevel == 0 && (FControlState & TControlState.csAlignmentNeeded) != 0) AlignControl(null);
    }

    protected internal virtual void AdjustClientRect(ref TRect Rect)
    {
      // The border is taken from all four sides. With BorderWidth 4, the client rect (0,0,100,50)
      // becomes (4,4,96,46).
      int B = (int)FBorderWidth;
      Rect = new TRect(Rect.Left + B, Rect.Top + B, Rect.Right - B, Rect.Bottom - B);
    }

    /// <summary>Delphi's alignment: alTop children stack down from the top, alBottom up from the
    /// bottom, then alLeft, alRight, and alClient takes what is left; anchored children keep their
    /// distances to the edges they are anchored to.</summary>
    protected internal virtual void AlignControls(TControl AControl, ref TRect Rect)
    {
      // Anchors come first, measured against the plain client rect without the border. The
      // alignment passes then share Rect, which each pass narrows.
      AdjustClientRect(ref Rect);
      List<TControl> All = new List<TControl>();
      for (int I = 0; I < ControlCount; I++) All.Add(get_Controls(I));
      foreach (TControl C in All)
        if (C.FAlign == TAlign.alNone && C.FVisible && (C.FAnchors & (TAnchors.akRight | TAnchors.akBottom)) != 0 && C.FAnchorWidth > 0)
        {
          // Right- and bottom-anchored children keep their distance to the right or bottom edge.
          // With akLeft and akRight, client width 300, FAnchorRight 20 and Left 10, the width
          // becomes 300 - 20 - 10 = 270. With akRight only and width 50, Left becomes 300 - 20 -
          // 50 = 230.
          int L = C.FLeft, T = C.FTop, W = C.FWidth, H = C.FHeight;
          TRect R = GetClientRect();
          if ((C.FAnchors & TAnchors.akRight) != 0)
          {
            if ((C.FAnchors & TAnchors.akLeft) != 0) W = R.Right - C.FAnchorRight - L; else L = R.Right - C.FAnchorRight - W;
          }
          if ((C.FAnchors & TAnchors.akBottom) != 0)
          {
            if ((C.FAnchors & TAnchors.akTop) != 0) H = R.Bottom - C.FAnchorBottom - T; else T = R.Bottom - C.FAnchorBottom - H;
          }
          // The recorded distances are saved and restored around SetBounds. Whatever SetBounds
          // does to them, the distance to the edge stays the one recorded before the parent
          // resized.
          int AR = C.FAnchorRight, AB = C.FAnchorBottom;
          // A client narrower than the anchor distances would give a negative size, so the size is
          // clamped to 0.
          C.SetBounds(L, T, Math.Max(W, 0), Math.Max(H, 0));
          C.FAnchorRight = AR; C.FAnchorBottom = AB;
        }
      // Edges are filled in this fixed order. alClient children come after all four edges and take
      // what is left; alCustom children come last.
      foreach (TAlign A in new TAlign[] { TAlign.alTop, TAlign.alBottom, TAlign.alLeft, TAlign.alRight, TAlign.alClient, TAlign.alCustom })
      {
        // Invisible children take no room, so the edges close up over them.
        List<TControl> L = All.FindAll(C => C.FAlign == A && C.FVisible);
        // OnAlignInsertBefore decides the order of custom-aligned children. If it agrees in
        // neither direction, their order in the children list decides.
        if (A == TAlign.alCustom && FOnAlignInsertBefore != null)
          L.Sort((C1, C2) => C1 == C2 ? 0 : FOnAlignInsertBefore(this, C1, C2) ? -1 : FOnAlignInsertBefore(this, C2, C1) ? 1 : All.IndexOf(C1) - All.IndexOf(C2));
        else
        {
          // The others keep the order of their places on the edge; the moved one goes where it now lies.
          bool Moved = L.Remove(AControl);
          L.Sort((C1, C2) => EdgeOrder(C1, A) != EdgeOrder(C2, A) ? EdgeOrder(C1, A) - EdgeOrder(C2, A) : All.IndexOf(C1) - All.IndexOf(C2));
          // The moved control goes before the first one whose midpoint it now lies before, or last
          // if there is none. For alTop, a control dropped at top 55 among others at top 0 (height
          // 40) and top 40 (height 30) is tested against 0 + 20 and 40 + 15. 55 is before neither,
          // so it goes last.
          if (Moved) { int J = L.FindIndex(C => InsertBefore(AControl, C, A)); L.Insert(J < 0 ? L.Count : J, AControl); }
        }
        foreach (TControl C in L)
        {
          // The remaining width and height are taken again for each child, because the previous
          // child narrowed Rect. A negative remainder becomes 0.
          int W = Math.Max(Rect.Right - Rect.Left, 0), H = Math.Max(Rect.Bottom - Rect.Top, 0);
          switch (A)
          {
            // An alTop child keeps its height, spans the full remaining width, and pushes Rect's
            // top down. Two tops of height 30 in (0,0,200,100) land at y 0 and y 30 and leave
            // (0,60,200,100).
            case TAlign.alTop: C.SetBounds(Rect.Left, Rect.Top, W, C.FHeight); Rect.Top += C.FHeight; break;
            case TAlign.alBottom: C.SetBounds(Rect.Left, Rect.Bottom - C.FHeight, W, C.FHeight); Rect.Bottom -= C.FHeight; break;
            case TAlign.alLeft: C.SetBounds(Rect.Left, Rect.Top, C.FWidth, H); Rect.Left += C.FWidth; break;
            case TAlign.alRight: C.SetBounds(Rect.Right - C.FWidth, Rect.Top, C.FWidth, H); Rect.Right -= C.FWidth; break;
            // Rect is not reduced for alClient, so several alClient children all get the same
            // remaining area and overlap.
            case TAlign.alClient: C.SetBounds(Rect.Left, Rect.Top, W, H); break;
            case TAlign.alCustom:
              // Without an OnAlignPosition handler, a custom-aligned child keeps its bounds. Rect
              // is passed by reference, so the handler can use up room before later custom
              // children are placed. Info.AlignList stays null here.
              if (FOnAlignPosition != null)
              {
                int NL = C.FLeft, NT = C.FTop, NW = C.FWidth, NH = C.FHeight;
                TAlignInfo Info = new TAlignInfo();
                Info.ControlIndex = L.IndexOf(C); Info.Align = A;
                FOnAlignPosition(this, C, ref NL, ref NT, ref NW, ref NH, ref Rect, Info);
                C.SetBounds(NL, NT, NW, NH);
              }
              break;
          }
        }
      }
    }

    /// <summary>How far from its edge a control lies: controls of one alignment are laid out in this order.</summary>
    static int EdgeOrder(TControl C, TAlign A)
    {
      // The bottom and right edges are negated so that the control nearest the far edge sorts
      // first. Bottoms at 200 and 180 give -200 and -180, so the lower control is placed against
      // the bottom first. alClient and alCustom fall back to list order.
      switch (A)
      {
        case TAlign.alTop: return C.FTop;
        case TAlign.alBottom: return -(C.FTop + C.FHeight);
        case TAlign.alLeft: return C.FLeft;
        case TAlign.alRight: return -(C.FLeft + C.FWidth);
      }
      return 0;
    }

    /// <summary>The control being moved goes before the one it now overlaps on the aligned edge.</summary>
    static bool InsertBefore(TControl C1, TControl C2, TAlign A)
    {
      // The moved control's leading edge is compared with the other control's midpoint, using
      // integer division. A control of height 31 at top 10 has its midpoint at 10 + 15 = 25.
      switch (A)
      {
        case TAlign.alTop: return C1.FTop < C2.FTop + C2.FHeight / 2;
        case TAlign.alBottom: return C1.FTop + C1.FHeight > C2.FTop + C2.FHeight / 2;
        case TAlign.alLeft: return C1.FLeft < C2.FLeft + C2.FWidth / 2;
        case TAlign.alRight: return C1.FLeft + C1.FWidth > C2.FLeft + C2.FWidth / 2;
      }
      return false;
    }

    internal override void BoundsChanged(bool Sized)
    {
      // A change from outside is pushed to the window with FFromWindow set. A bounds change that
      // comes back during the push only sets FWindowBehind, and the loop pushes again until the
      // window matches.
      if (FWindow != null && !FFromWindow)
      {
        FFromWindow = true;
        // A realign run by the window's own size change moves the control, not its window: the window follows.
        try { do { FWindowBehind = false; SetWindowBounds(); } while (FWindowBehind); }
        finally { FFromWindow = false; }
      }
      else if (FWindow != null) FWindowBehind = true;
      // Children are realigned and Resize is called here only without a window, or for a change
      // arriving while the window is being set. In other cases only the parent is asked to
      // realign, and the window's own size notification (WMSize) lays the children out.
      if (FWindow == null || FFromWindow)
      {
        RequestAlign();
        if (Sized)
        {
          AlignControl(null);
          if (!IsLoading) Resize();
        }
      }
      else
        RequestAlign();
    }

    internal virtual void SetWindowBounds()
    {
      // Mono keeps no X window at a zero size, and such a window can report its last size later
      // (an emptied dock panel would open again): a window keeps at least one pixel. One that was
      // empty and is sized again is shown anew, as Mono may have left it unmapped.
      FWindow.SetBounds(FLeft, FTop, Math.Max(FWidth, 1), Math.Max(FHeight, 1));
      // Hiding and showing again forces a window that was empty to be mapped anew once it has a
      // size. For example, width 0 gives a 1-pixel window with FEmptyWindow true; a later width of
      // 120 on a visible control toggles it.
      if (FEmptyWindow && FWidth > 0 && FHeight > 0 && FVisible) { FWindow.Visible = false; FWindow.Visible = true; }
      FEmptyWindow = FWidth < 1 || FHeight < 1;
    }

    protected internal override TRect GetClientRect()
    {
      // With a window, the client rect comes from the WinForms client area, with its origin at
      // (0,0).
      if (FWindow != null)
      {
        System.Drawing.Rectangle R = FWindow.ClientRectangle;
        return new TRect(0, 0, R.Width, R.Height);
      }
      return base.GetClientRect();
    }

    protected internal override TPoint GetClientOrigin()
    {
      // A screen position exists only once the native handle does; before that, the base
      // computation is used.
      if (FWindow != null && FWindow.IsHandleCreated)
      {
        System.Drawing.Point P = FWindow.PointToScreen(System.Drawing.Point.Empty);
        return new TPoint(P.X, P.Y);
      }
      return base.GetClientOrigin();
    }

    /// <summary>
    /// The setter realigns and repaints on every assignment, even when the value is unchanged.
    /// </summary>
    public TBorderWidth BorderWidth { get { return FBorderWidth; } set { FBorderWidth = value; AlignControl(null); Invalidate(); } }

    // ---------------------------------------------------------------- the window
    [Browsable(false)] public WF.Control Window { get { return FWindow; } }

    [Browsable(false)]
    public uint Handle { [return: Elrevia.Vcl.Windows.HWND] get { HandleNeeded(); return FHandle; } }

    public bool HandleAllocated() { return FWindow != null && FHandle != 0; }

    public void HandleNeeded()
    {
      if (FWindow == null || FHandle == 0)
      {
        // The parent's window is made first so that this one has a window to go into. The parent's
        // CreateHandle may already have built this control through UpdateControlState, in which
        // case the CreateHandle below returns at once.
        if (FParent != null) FParent.HandleNeeded();
        CreateHandle();
      }
    }

    [Browsable(false)] public uint ParentWindow { get { return FParentWindow; } set { FParentWindow = value; } }

    /// <summary>Fills in the window CreateWnd makes: caption, styles, bounds, parent window.</summary>
    protected internal virtual void CreateParams(ref TCreateParams Params)
    {
      // Whatever the caller put in Params is discarded. The caption comes from FText, so text
      // saved by DestroyWnd reaches a recreated window.
      Params = new TCreateParams();
      Params.Caption = FText;
      Params.Style = (uint)(WU.WS_CHILD | WU.WS_CLIPSIBLINGS);
      if ((FControlStyle & TControlStyle.csAcceptsControls) != 0) Params.Style |= (uint)WU.WS_CLIPCHILDREN;
      if (!FEnabled) Params.Style |= (uint)WU.WS_DISABLED;
      if (FTabStop) Params.Style |= (uint)WU.WS_TABSTOP;
      Params.X = FLeft; Params.Y = FTop; Params.Width = FWidth; Params.Height = FHeight;
      // A parented control names its parent's handle. A control without a VCL parent uses
      // ParentWindow, which is 0 unless set.
      Params.WndParent = FParent != null && FParent.FWindow != null ? FParent.FHandle : FParentWindow;
      Params.WindowClass.style = (uint)(WU.CS_VREDRAW | WU.CS_HREDRAW | WU.CS_DBLCLKS);
      // The type name is only a default for Params. The window factory is chosen by FWinClassName,
      // which only CreateSubClass sets.
      Params.WinClassName = GetType().Name;
    }

    /// <summary>Makes the window a subclass of a native window class: the WinForms control made for
    /// that class stands for it.</summary>
    protected internal void CreateSubClass(ref TCreateParams Params, string ControlClassName)
    {
      // A null class name leaves both the field and Params unchanged, so the default window is
      // used.
      if (ControlClassName != null)
      {
        FWinClassName = ControlClassName;
        Params.WinClassName = ControlClassName;
      }
    }

    protected internal virtual void CreateWindowHandle(TCreateParams Params)
    {
      TWindowFactory Factory;
      WF.Control W = null;
      // A factory may return null; the control then gets the default window, which also clears
      // FWinClassName.
      if (FWinClassName != null && WindowClasses.TryGetValue(FWinClassName, out Factory))
        W = Factory(this, ref Params);
      if (W == null)
        W = CreateDefaultWindow(ref Params);
      FWindow = W;
      TWinControlWindows.Attach(this, W, Params);
    }

    /// <summary>The window of a control without a native window class: a double-buffered panel
    /// that paints through WM_PAINT (TCustomForm makes a Form).</summary>
    internal virtual WF.Control CreateDefaultWindow(ref TCreateParams Params)
    {
      FWinClassName = null;
      return new TWinControlWindows.VclPanel(this);
    }

    /// <summary>Makes the window from the CreateParams.</summary>
    protected internal virtual void CreateWnd()
    {
      TCreateParams Params = new TCreateParams();
      CreateParams(ref Params);
      // FCreatingWindow is cleared even when creation throws.
      FCreatingWindow = true;
      try { CreateWindowHandle(Params); }
      finally { FCreatingWindow = false; }
    }

    /// <summary>Makes the window (CreateWnd), then the children's windows, then lays them out.</summary>
    protected internal virtual void CreateHandle()
    {
      // A control can have a WinForms control but no handle yet (FHandle 0). In that case
      // CreateWnd is skipped and only the handle is read; reading WinForms Handle forces the
      // native handle to be created.
      if (FWindow != null && FHandle != 0) return;
      FControlState |= TControlState.csCreating;
      try
      {
        if (FWindow == null) CreateWnd();
        FHandle = (uint)FWindow.Handle.ToInt32();
        RegisterHandle();
        // A copy of the list is walked, so the loop is not disturbed if the children change while
        // their windows are built.
        foreach (TWinControl C in FWinControls.ToArray())
          C.UpdateControlState();
      }
      finally { FControlState &= ~TControlState.csCreating; }
      // Children are laid out only after creation succeeded and csCreating is off. Layout is
      // skipped when creation throws.
      AlignControl(null);
    }

    /// <summary>Maps the window's (possibly recreated) handle to this control.</summary>
    internal void RegisterHandle()
    {
      lock (HandleMap)
      {
        // Every key still mapped to this control is removed first. A recreated window brings a new
        // handle, and the old key must not lead to this control any more.
        List<uint> Stale = new List<uint>();
        foreach (KeyValuePair<uint, TWinControl> P in HandleMap) if (P.Value == this) Stale.Add(P.Key);
        foreach (uint H in Stale) HandleMap.Remove(H);
        // A window whose native handle does not exist yet is not mapped. HandleMap then has no
        // entry for this control.
        if (FWindow != null && FWindow.IsHandleCreated)
        {
          FHandle = (uint)FWindow.Handle.ToInt32();
          HandleMap[FHandle] = this;
          WindowMap[FWindow] = this;
        }
      }
    }

    /// <summary>Gives a child its window (inside the parent's) once the parent has one.</summary>
    internal void UpdateControlState()
    {
      // Without a parent window there is nowhere to put the child, so it waits until the parent
      // gets one.
      if (FParent == null || FParent.FWindow == null) return;
      if (FWindow == null || FHandle == 0) CreateHandle();
      if (FWindow.Parent != FParent.FWindow)
      {
        // A newly added window is brought to the front, so the child attached last lies on top
        // among its siblings.
        FParent.FWindow.Controls.Add(FWindow);
        FWindow.BringToFront();
      }
      SetWindowBounds();
      // Bounds are set before visibility, so the window appears already at its place.
      FWindow.Visible = FVisible;
    }

    protected internal virtual void DestroyWnd()
    {
      if (FWindow == null) return;
      WF.Control W = FWindow;
      // The mappings are removed first, so messages sent to the old handle stop reaching this
      // control before the window goes.
      lock (HandleMap) { HandleMap.Remove(FHandle); WindowMap.Remove(W); }
      // The current text is saved in FText; CreateParams passes it as the caption of the next
      // window.
      FText = GetText();
      // The fields are cleared before Detach and Dispose, so code running during them finds no
      // window.
      FWindow = null;
      FHandle = 0;
      TWinControlWindows.Detach(this, W);
      if (W.Parent != null) W.Parent.Controls.Remove(W);
      W.Dispose();
    }

    public void DestroyHandle()
    {
      if (FWindow == null) return;
      FControlState |= TControlState.csDestroyingHandle;
      try
      {
        // Children's windows are destroyed first, depth-first, while this window still holds them.
        foreach (TWinControl C in FWinControls.ToArray()) C.DestroyHandle();
        DestroyWnd();
      }
      finally { FControlState &= ~TControlState.csDestroyingHandle; }
    }

    /// <summary>Makes the window again (after a change only CreateParams can apply).</summary>
    public void RecreateWnd()
    {
      // A control that never had a window stays without one. A parented control is placed back
      // into its parent's window with bounds and visibility; a top-level control only gets its
      // handle.
      if (FWindow == null) return;
      DestroyHandle();
      if (FParent != null) UpdateControlState(); else CreateHandle();
    }

    public override void Dispose()
    {
      // A second Dispose does nothing.
      if (Disposed_) return;
      TComponentHelper.Destroying(this);
      // As Delphi's TWinControl.Destroy: the children go with their parent.
      while (ControlCount > 0)
      {
        // Children are taken from the end, so windowed children, which have the high indexes, go
        // first. Each child is removed before it is freed, so it no longer points at this parent.
        TControl C = get_Controls(ControlCount - 1);
        RemoveControl(C);
        C.Free();
      }
      DestroyHandle();
      base.Dispose();
    }

    // ---------------------------------------------------------------- messages
    protected internal override void WndProc(ref TMessage Message)
    {
      int Msg = Message.Msg;
      // A mouse message over a non-windowed child is handed to that child. In that case this
      // control's own handling never sees it.
      if (Msg >= MU.WM_MOUSEFIRST && Msg <= MU.WM_MOUSELAST && IsControlMouseMsg(Message))
        return;
      base.WndProc(ref Message);
    }

    /// <summary>A mouse message over a non-windowed child goes to that child, in its coordinates.</summary>
    bool IsControlMouseMsg(TMessage Message)
    {
      TControl Control;
      TControl Cap = CU.FCaptureControl;
      // The coordinates are read as signed 16-bit values. A captured mouse outside the window
      // gives negative positions, such as -5 rather than 65531.
      int X = (short)(Message.LParam & 0xFFFF), Y = (short)(Message.LParam >> 16);
      // A captured non-windowed child of this control gets every mouse message. Capture held by
      // any other control means no child here gets one.
      if (Cap != null && Cap.FParent == this && !(Cap is TWinControl))
        Control = Cap;
      else if (Cap != null)
        Control = null;
      else
        Control = ControlAtPos(new TPoint(X, Y), false);
      // Tracking runs before the null check, so moving off all children sends CM_MOUSELEAVE to the
      // last one.
      TrackMouse(Control);
      if (Control == null) return false;
      // The point is moved into the child's coordinates. With LParam (40 << 16) | 30 and a child
      // at (10,15), the child receives (25 << 16) | 20.
      TMessage M = new TMessage(Message.Msg, Message.WParam, (((Y - Control.FTop) & 0xFFFF) << 16) | ((X - Control.FLeft) & 0xFFFF));
      if (Control.FWindowProc != null) Control.FWindowProc(ref M); else Control.WndProc(ref M);
      Message.Result = M.Result;
      return true;
    }

    internal TControl FMouseControl;

    /// <summary>CM_MOUSEENTER / CM_MOUSELEAVE for the non-windowed children.</summary>
    void TrackMouse(TControl Control)
    {
      // The old child gets CM_MOUSELEAVE before the new one gets CM_MOUSEENTER; an unchanged
      // target sends nothing.
      if (Control == FMouseControl) return;
      TControl Old = FMouseControl;
      FMouseControl = Control;
      if (Old != null) Old.Perform(CU.CM_MOUSELEAVE, 0, 0);
      if (Control != null) Control.Perform(CU.CM_MOUSEENTER, 0, 0);
    }

    /// <summary>A message no VCL handler took goes to the window's stand-in window procedure.</summary>
    public override void DefaultHandler(ref object Message)
    {
      // Only TMessage objects are handled here; anything else is dropped. A control without a
      // window falls back to the base handler.
      TMessage M = Message as TMessage;
      if (M == null) return;
      if (FWindow == null) { base.DefaultHandler(ref Message); return; }
      M.Result = WindowDefault(M.Msg, M.WParam, M.LParam);
    }

    /// <summary>The default processing of the window (what DefWindowProc does for it): the
    /// stand-in window procedure of its native class, else the text messages.</summary>
    internal int WindowDefault(int Msg, int WParam, int LParam)
    {
      TMessage M = new TMessage(Msg, WParam, LParam);
      switch (Msg)
      {
        // Text messages use the base handling on FText. A WM_SETTEXT is then copied to the window
        // so that the two stay equal.
        case MU.WM_GETTEXTLENGTH: case MU.WM_GETTEXT: case MU.WM_SETTEXT:
          {
            object O = M;
            base.DefaultHandler(ref O);
            if (Msg == MU.WM_SETTEXT && FWindow != null) FWindow.Text = FText;
            break;
          }
        case MU.WM_SETREDRAW:
          if (FWindow == null) break;
          // WParam 0 suspends layout. A nonzero value resumes it and repaints the window with its
          // child windows.
          if (WParam == 0) FWindow.SuspendLayout(); else { FWindow.ResumeLayout(); FWindow.Invalidate(true); }
          break;
        case MU.WM_CLOSE:
          if (FWindow is WF.Form) ((WF.Form)FWindow).Close();
          break;
        case MU.WM_NCHITTEST:
          // Every point is reported as client area (HTCLIENT, 1).
          M.Result = 1;
          break;
        default:
          TStandInWndProc Proc;
          if (FWinClassName != null && FWindow != null && WindowProcs.TryGetValue(FWinClassName, out Proc))
            return Proc(FWindow, (uint)Msg, WParam, LParam);
          break;
      }
      return M.Result;
    }

    /// <summary>The default window procedure (Delphi's DefWndProc): the stand-in window
    /// procedure of the window's class, as a TFNWndProc.</summary>
    public TFNWndProc get_DefWndProc()
    {
      // The returned procedure ignores the handle it is called with and always processes the
      // message as this control's window.
      return new TFNWndProc((h, m, w, l) => WindowDefault((int)m, w, l));
    }

    /// <summary>Connects the Win32 stand-in to the VCL windows: SendMessage on a VCL window's
    /// handle goes to its WindowProc, DefWindowProc to its default processing, GetClassName to
    /// its window class.</summary>
    internal static void ConnectWin32()
    {
      Elrevia.Vcl.Windows.Unit.MessageHook = (h, m, w, l) =>
      {
        int R;
        // SendMessage on a VCL window runs that control's WindowProc. Any other handle goes to the
        // native default of the WinForms control found for it.
        if (DeliverMessage((uint)h.ToInt32(), (uint)m, w, l, out R)) return R;
        return TWinControlWindows.NativeDefault(WF.Control.FromHandle(h), m, w, l);
      };
      Elrevia.Vcl.Windows.Unit.DefWindowProcHook = (h, m, w, l) =>
      {
        TWinControl C = FindWindowControl((uint)h.ToInt32());
        // DefWindowProc on a handle that is no VCL window answers 1 (client area) for WM_NCHITTEST
        // and 0 otherwise.
        return C != null ? C.WindowDefault(m, w, l) : m == MU.WM_NCHITTEST ? 1 : 0;
      };
      Elrevia.Vcl.Windows.Unit.ClassNameHook = h =>
      {
        TWinControl C = FindWindowControl((uint)h.ToInt32());
        // A subclassed window reports its native class name; any other window reports its VCL type
        // name. An unknown handle gives null.
        return C == null ? null : C.FWinClassName ?? C.GetType().Name;
      };
    }

    [MessageMethod(MU.WM_PAINT)]
    public virtual void WMPaint(ref TWMPaint Message)
    {
      // A WM_PAINT without a device context is ignored.
      if (Message.DC != 0) PaintHandler(ref Message);
    }

    /// <summary>Paints the window (PaintWindow) and then its non-windowed children.</summary>
    internal void PaintHandler(ref TWMPaint Message)
    {
      uint DC = Message.DC;
      // A subclassed window is drawn by its WinForms control, so only default windows run
      // PaintWindow. Non-windowed children are drawn afterwards, on top in both cases.
      if (FWinClassName == null) PaintWindow(DC);
      PaintControls(DC, null);
    }

    protected internal virtual void PaintWindow([Elrevia.Vcl.Windows.HDC] uint DC)
    {
      TMessage M = new TMessage(MU.WM_PAINT, (int)DC, 0);
      object O = M;
      DefaultHandler(ref O);
    }

    /// <summary>Paints the visible non-windowed children, each moved to its place and clipped.</summary>
    public void PaintControls([Elrevia.Vcl.Windows.HDC] uint DC, TControl First)
    {
      System.Drawing.Graphics G = TCanvas.GraphicsFromDC(DC);
      if (G == null) return;
      // Painting starts at First. A null First, or one not in FControls (IndexOf -1), paints every
      // child.
      int Start = First == null ? 0 : Math.Max(FControls.IndexOf(First), 0);
      for (int I = Start; I < FControls.Count; I++)
      {
        TControl C = FControls[I];
        if (!C.FVisible || C.FWidth <= 0 || C.FHeight <= 0) continue;
        // The state is saved and restored for each child, so one child's offset and clip do not
        // add up with the next. The child DC is released even when painting throws.
        System.Drawing.Drawing2D.GraphicsState S = G.Save();
        try
        {
          G.TranslateTransform(C.FLeft, C.FTop);
          G.IntersectClip(new System.Drawing.Rectangle(0, 0, C.FWidth, C.FHeight));
          uint ChildDC = TCanvas.DCFromGraphics(G);
          try { C.Perform(MU.WM_PAINT, (int)ChildDC, 0); }
          finally { TCanvas.ReleaseDC(ChildDC); }
        }
        finally { G.Restore(S); }
      }
    }

    [MessageMethod(MU.WM_ERASEBKGND)]
    public virtual void WMEraseBkgnd(ref TWMEraseBkgnd Message) { Message.Result = 1; }

    [MessageMethod(MU.WM_SIZE)]
    public virtual void WMSize(ref TWMSize Message)
    {
      // The window has already taken its new size, so the control reads the size back, then lays
      // out its children and calls Resize unless it is loading.
      UpdateBounds();
      AlignControl(null);
      if (!IsLoading) Resize();
    }

    [MessageMethod(MU.WM_MOVE)]
    public virtual void WMMove(ref TMessage Message) { UpdateBounds(); }

    /// <summary>Takes the window's bounds as the control's (after the window moved or sized).</summary>
    internal virtual void UpdateBounds()
    {
      if (FWindow == null) return;
      System.Drawing.Rectangle B = FWindow.Bounds;
      // The fields are written directly rather than through SetBounds, so the window's own move is
      // not pushed back to it through BoundsChanged.
      if (B.X != FLeft || B.Y != FTop || B.Width != FWidth || B.Height != FHeight)
      {
        FLeft = B.X; FTop = B.Y; FWidth = B.Width; FHeight = B.Height;
        UpdateAnchorRules();
        RequestAlign();
      }
    }

    [MessageMethod(MU.WM_SETCURSOR)]
    public virtual void WMSetCursor(ref TWMSetCursor Message) { }

    [MessageMethod(MU.WM_NCHITTEST)]
    public virtual void WMNCHitTest(ref TWMPosition Message) { Message.Result = 1; }

    [MessageMethod(MU.WM_NCPAINT)]
    public virtual void WMNCPaint(ref TWMNCPaint Message) { }

    [MessageMethod(MU.WM_NCCALCSIZE)]
    public virtual void WMNCCalcSize(ref TWMNCCalcSize Message) { }

    [MessageMethod(MU.WM_PRINTCLIENT)]
    public virtual void WMPrintClient(ref TWMPrint Message) { }

    [MessageMethod(MU.WM_DESTROY)]
    public virtual void WMDestroy(ref TWMNoParams Message) { }

    [MessageMethod(MU.WM_NCDESTROY)]
    public virtual void WMNCDestroy(ref TWMNoParams Message) { }

    [MessageMethod(CU.CN_KEYDOWN)]
    public virtual void CNKeyDown(ref TWMKey Message) { }

    [MessageMethod(CU.CN_DRAWITEM)]
    public virtual void CNDrawItem(ref TWMDrawItem Message) { }

    [MessageMethod(CU.CM_DIALOGCHAR)]
    public virtual void CMDialogChar(ref TWMKey Message) { TMessage M = Message; Broadcast(ref M); }

    [MessageMethod(CU.CM_DIALOGKEY)]
    public virtual void CMDialogKey(ref TWMKey Message) { TMessage M = Message; Broadcast(ref M); }

    [MessageMethod(CU.CM_SHOWINGCHANGED)]
    public virtual void CMShowingChanged(ref TMessage Message)
    {
      // A child window is shown whenever the control is visible; a parentless window is shown only
      // when Showing is true.
      if (FWindow != null) FWindow.Visible = Showing || FParent != null && FVisible;
    }

    public override void CMVisibleChanged(ref TMessage Message)
    {
      // A parented control that has no window yet, but whose parent has one, gets its window when
      // it becomes visible.
      if (FWindow != null && FParent != null) FWindow.Visible = FVisible;
      else if (FParent != null && FParent.FWindow != null && FVisible) UpdateControlState();
      Perform(CU.CM_SHOWINGCHANGED, 0, 0);
    }

    public override void CMEnabledChanged(ref TMessage Message)
    {
      if (FWindow != null) FWindow.Enabled = FEnabled;
      // As Delphi's DefocusControl: a control disabled while it holds the focus gives the focus to its form.
      TCustomForm F = GetParentForm();
      // The form's active control is cleared and the form's own window takes the focus. A disabled
      // control that held the focus therefore no longer holds it.
      if (!FEnabled && FWindow != null && FWindow.ContainsFocus && F != null && F != this) { F.FActiveControl = null; F.FWindow.Focus(); }
    }

    public override void CMFontChanged(ref TMessage Message)
    {
      if (FWindow != null) TWinControlWindows.ApplyFont(this);
      // The children are told that the parent font changed. As with every Broadcast, the first
      // child that sets a nonzero Result stops it.
      NotifyControls(CU.CM_PARENTFONTCHANGED);
    }

    public override void CMColorChanged(ref TMessage Message)
    {
      // The brush follows the colour, so painting with it uses the new background.
      if (FBrush != null) FBrush.Color = FColor;
      if (FWindow != null) TWinControlWindows.ApplyColor(this);
      NotifyControls(CU.CM_PARENTCOLORCHANGED);
    }

    public override void CMTextChanged(ref TMessage Message)
    {
      // Text is set only when it differs, so equal text causes no WinForms text change.
      if (FWindow != null && FWindow.Text != FText) FWindow.Text = FText;
    }

    [MessageMethod(CU.CM_CURSORCHANGED)]
    public virtual void CMCursorChanged(ref TMessage Message)
    {
      if (FWindow != null) FWindow.Cursor = TWinControlWindows.ToCursor(FCursor);
    }

    [MessageMethod(CU.CM_SHOWHINTCHANGED)]
    public virtual void CMShowHintChanged(ref TMessage Message)
    {
      if (FWindow != null) TWinControlWindows.ApplyHint(this);
      NotifyControls(CU.CM_PARENTSHOWHINTCHANGED);
    }

    public override void CMParentShowHintChanged(ref TMessage Message)
    {
      // Only a child that follows its parent's ShowHint recomputes its hint.
      if (FParentShowHint) Perform(CU.CM_SHOWHINTCHANGED, 0, 0);
    }

    [MessageMethod(CU.CM_ENTER)]
    public virtual void CMEnter(ref TMessage Message) { DoEnter(); }

    [MessageMethod(CU.CM_EXIT)]
    public virtual void CMExit(ref TMessage Message) { DoExit(); }

    [MessageMethod(MU.WM_SETFOCUS)]
    public virtual void WMSetFocus(ref TMessage Message)
    {
      TCustomForm F = GetParentForm();
      // The form records the focused control; a form getting focus itself records nothing.
      if (F != null && F != this) F.SetFocusedControl(this);
    }

    [MessageMethod(MU.WM_KILLFOCUS)]
    public virtual void WMKillFocus(ref TMessage Message) { }

    /// <summary>
    /// Result 1 marks the key as eaten, when the form or the control set it to 0.
    /// </summary>
    [MessageMethod(MU.WM_KEYDOWN)]
    public virtual void WMKeyDown(ref TWMKey Message) { if (!DoKeyDown(Message)) { } else Message.Result = 1; }

    [MessageMethod(MU.WM_SYSKEYDOWN)]
    public virtual void WMSysKeyDown(ref TWMKey Message) { if (DoKeyDown(Message)) Message.Result = 1; }

    [MessageMethod(MU.WM_KEYUP)]
    public virtual void WMKeyUp(ref TWMKey Message) { if (DoKeyUp(Message)) Message.Result = 1; }

    [MessageMethod(MU.WM_SYSKEYUP)]
    public virtual void WMSysKeyUp(ref TWMKey Message) { if (DoKeyUp(Message)) Message.Result = 1; }

    [MessageMethod(MU.WM_CHAR)]
    public virtual void WMChar(ref TWMKey Message) { if (DoKeyPress(Message)) Message.Result = 1; }

    internal static TShiftState KeyDataToShiftState(int KeyData)
    {
      TShiftState S = 0;
      // Shift and Ctrl come from the live keyboard state, not from the message. Alt is also taken
      // from bit 29 (context code) of the key data, which is set for a key pressed with Alt.
      WF.Keys M = WF.Control.ModifierKeys;
      if ((M & WF.Keys.Shift) != 0) S |= TShiftState.ssShift;
      if ((M & WF.Keys.Control) != 0) S |= TShiftState.ssCtrl;
      if ((M & WF.Keys.Alt) != 0 || (KeyData & 0x20000000) != 0) S |= TShiftState.ssAlt;
      return S;
    }

    /// <summary>OnKeyDown (a KeyPreview form's first); true when the key was eaten (set to 0).</summary>
    internal bool DoKeyDown(TWMKey Message)
    {
      ushort Key = Message.CharCode;
      TShiftState Shift = KeyDataToShiftState(Message.KeyData);
      TCustomForm F = GetParentForm();
      // A KeyPreview form sees the key first. If it zeroes the key, the control's own handler
      // never runs.
      if (F != null && F != this && F.FKeyPreview)
      {
        F.KeyDown(ref Key, Shift);
        if (Key == 0) { Message.CharCode = 0; return true; }
      }
      if ((FControlStyle & TControlStyle.csNoStdEvents) == 0)
      {
        // A control with csNoStdEvents gets no OnKeyDown. Otherwise the key the handler leaves is
        // written back to CharCode, so a handler can change it; for example, setting Key to 13
        // turns the key into Enter.
        KeyDown(ref Key, Shift);
        Message.CharCode = Key;
        if (Key == 0) return true;
      }
      return false;
    }

    internal bool DoKeyUp(TWMKey Message)
    {
      ushort Key = Message.CharCode;
      TShiftState Shift = KeyDataToShiftState(Message.KeyData);
      TCustomForm F = GetParentForm();
      if (F != null && F != this && F.FKeyPreview)
      {
        F.KeyUp(ref Key, Shift);
        if (Key == 0) { Message.CharCode = 0; return true; }
      }
      if ((FControlStyle & TControlStyle.csNoStdEvents) == 0)
      {
        KeyUp(ref Key, Shift);
        Message.CharCode = Key;
        if (Key == 0) return true;
      }
      return false;
    }

    internal bool DoKeyPress(TWMKey Message)
    {
      // A null character, set by the form or the control, means the character was eaten.
      char Ch = (char)Message.CharCode;
      TCustomForm F = GetParentForm();
      if (F != null && F != this && F.FKeyPreview)
      {
        F.KeyPress(ref Ch);
        if (Ch == '\0') { Message.CharCode = 0; return true; }
      }
      if ((FControlStyle & TControlStyle.csNoStdEvents) == 0)
      {
        KeyPress(ref Ch);
        Message.CharCode = Ch;
        if (Ch == '\0') return true;
      }
      return false;
    }

    /// <summary>
    /// These are the points to override for key and focus handling; each only fires its event when
    /// it is set.
    /// </summary>
    protected internal virtual void KeyDown(ref ushort Key, TShiftState Shift) { if (FOnKeyDown != null) FOnKeyDown(this, ref Key, Shift); }
    protected internal virtual void KeyUp(ref ushort Key, TShiftState Shift) { if (FOnKeyUp != null) FOnKeyUp(this, ref Key, Shift); }
    protected internal virtual void KeyPress(ref char Key) { if (FOnKeyPress != null) FOnKeyPress(this, ref Key); }
    protected internal virtual void DoEnter() { if (FOnEnter != null) FOnEnter(this); }
    protected internal virtual void DoExit() { if (FOnExit != null) FOnExit(this); }

    public TKeyEvent get_OnKeyDown() { return FOnKeyDown; }

    public void set_OnKeyDown(TKeyEvent Value) { FOnKeyDown = Value; }

    /// <summary>
    /// A set_ accessor replaces every handler at once; the event's add and remove combine with the
    /// handlers already there.
    /// </summary>
    public event TKeyEvent OnKeyDown { add { FOnKeyDown = (TKeyEvent)Delegate.Combine(FOnKeyDown, value); } remove { FOnKeyDown = (TKeyEvent)Delegate.Remove(FOnKeyDown, value); } }
    public TKeyEvent get_OnKeyUp() { return FOnKeyUp; }
    public void set_OnKeyUp(TKeyEvent Value) { FOnKeyUp = Value; }
    public event TKeyEvent OnKeyUp { add { FOnKeyUp = (TKeyEvent)Delegate.Combine(FOnKeyUp, value); } remove { FOnKeyUp = (TKeyEvent)Delegate.Remove(FOnKeyUp, value); } }
    public TKeyPressEvent get_OnKeyPress() { return FOnKeyPress; }
    public void set_OnKeyPress(TKeyPressEvent Value) { FOnKeyPress = Value; }
    public event TKeyPressEvent OnKeyPress { add { FOnKeyPress = (TKeyPressEvent)Delegate.Combine(FOnKeyPress, value); } remove { FOnKeyPress = (TKeyPressEvent)Delegate.Remove(FOnKeyPress, value); } }
    public TNotifyEvent get_OnEnter() { return FOnEnter; }
    public void set_OnEnter(TNotifyEvent Value) { FOnEnter = Value; }
    public event TNotifyEvent OnEnter { add { FOnEnter = (TNotifyEvent)Delegate.Combine(FOnEnter, value); } remove { FOnEnter = (TNotifyEvent)Delegate.Remove(FOnEnter, value); } }
    public TNotifyEvent get_OnExit() { return FOnExit; }
    public void set_OnExit(TNotifyEvent Value) { FOnExit = Value; }
    public event TNotifyEvent OnExit { add { FOnExit = (TNotifyEvent)Delegate.Combine(FOnExit, value); } remove { FOnExit = (TNotifyEvent)Delegate.Remove(FOnExit, value); } }

    // ---------------------------------------------------------------- painting
    public override void Invalidate()
    {
      // Child windows are invalidated too. A control without a window repaints nothing.
      if (FWindow != null) FWindow.Invalidate(true);
    }

    // Mono learns that a window just shown is exposed only later from the X server: its windows
    // are invalidated first, so that Update paints them at once, as Windows does a new window.
    public override void Update() { if (FWindow != null) PaintNow(FWindow); }
    /// <summary>
    /// Each visible child window is invalidated and painted at once, recursively.
    /// </summary>
    static void PaintNow(WF.Control C) { C.Invalidate(); C.Update(); foreach (WF.Control K in C.Controls) if (K.Visible) PaintNow(K); }
    /// <summary>
    /// Repaint invalidates the window and its children and paints them before it returns.
    /// </summary>
    public override void Repaint() { if (FWindow != null) { FWindow.Invalidate(true); FWindow.Update(); } }

    protected internal override void SetZOrder(bool TopMost)
    {
      if (FParent != null)
      {
        List<TWinControl> L = FParent.FWinControls;
        // The end of the list is the top and the start is the bottom, matching ControlAtPos, which
        // tests from the end. A control not in the list keeps its place.
        if (L.Remove(this)) { if (TopMost) L.Add(this); else L.Insert(0, this); }
      }
      if (FWindow != null) { if (TopMost) FWindow.BringToFront(); else FWindow.SendToBack(); }
      // Order among aligned siblings with equal edge positions follows the list, so the parent
      // lays out again.
      if (FParent != null) FParent.AlignControl(null);
    }

    // ---------------------------------------------------------------- focus and tab order
    public bool TabStop { get { return FTabStop; } set { if (FTabStop != value) { FTabStop = value; if (FWindow != null) FWindow.TabStop = value; Perform(CU.CM_TABSTOPCHANGED, 0, 0); } } }

    public TTabOrder TabOrder
    {
      // Without a parent the order is -1; otherwise it is the place in the parent's tab list.
      get { return (TTabOrder)(FParent != null ? FParent.FTabList.IndexOf(this) : -1); }
      set
      {
        FTabOrder = (int)value;
        if (FParent == null) return;
        List<TWinControl> L = FParent.FTabList;
        L.Remove(this);
        // The value is clamped to the list. With three controls, setting 10 removes this one
        // (leaving two) and inserts it at index 2, the end. Every window's TabIndex is then
        // renumbered to match.
        L.Insert(Math.Max(0, Math.Min((int)value, L.Count)), this);
        for (int I = 0; I < L.Count; I++) if (L[I].FWindow != null) L[I].FWindow.TabIndex = I;
      }
    }

    public virtual bool CanFocus()
    {
      TControl C = this;
      // Every control up the parent chain must be visible and enabled; a hidden panel makes all
      // its children unfocusable.
      while (C != null) { if (!C.FVisible || !C.Enabled) return false; C = C.FParent; }
      return true;
    }

    /// <summary>
    /// Only this window's own focus counts, not focus held by a child window.
    /// </summary>
    public virtual bool Focused() { return FWindow != null && FWindow.Focused; }

    public virtual void SetFocus()
    {
      TCustomForm F = GetParentForm();
      // Focus goes through the form, so the form records it. A form itself, or a control with no
      // form, focuses its window directly; a control without a window does nothing.
      if (F != null && F != this) F.FocusControl(this);
      else if (FWindow != null) FWindow.Focus();
    }

    public void GetTabOrderList(TList List)
    {
      // Each control is followed by its own descendants, depth-first in tab order.
      foreach (TWinControl C in FTabList) { List.Add(C); C.GetTabOrderList(List); }
    }

    /// <summary>Focuses the next (or previous) focusable control after CurControl in tab order.</summary>
    public void SelectNext(TWinControl CurControl, bool GoForward, bool CheckTabStop)
    {
      TWinControl N = FindNextControl(CurControl, GoForward, CheckTabStop, false);
      // Any descendant in the tab chain qualifies here, not only direct children.
      if (N != null) N.SetFocus();
    }

    protected internal TWinControl FindNextControl(TWinControl CurControl, bool GoForward, bool CheckTabStop, bool CheckParent)
    {
      List<TWinControl> L = new List<TWinControl>();
      AddTabList(L);
      if (L.Count == 0) return null;
      // The search wraps around. With 4 controls and CurControl at index 3, going forward tests
      // index 0 next. A CurControl that is not found starts forward at 0 and backward at the last
      // control. After Count tries without a match, the result is null.
      int I = CurControl != null ? L.IndexOf(CurControl) : -1;
      for (int N = 0; N < L.Count; N++)
      {
        I = GoForward ? (I + 1) % L.Count : (I <= 0 ? L.Count - 1 : I - 1);
        TWinControl C = L[I];
        if (C != CurControl && C.CanFocus() && (!CheckTabStop || C.FTabStop) && (!CheckParent || C.FParent == this)) return C;
      }
      return null;
    }

    void AddTabList(List<TWinControl> L)
    {
      foreach (TWinControl C in FTabList) { L.Add(C); C.AddTabList(L); }
    }

    // ---------------------------------------------------------------- docking
    public bool DockSite { get { return FDockSite; } set { FDockSite = value; } }
    public TDockDropEvent get_OnDockDrop() { return FOnDockDrop; }
    public void set_OnDockDrop(TDockDropEvent Value) { FOnDockDrop = Value; }
    public event TDockDropEvent OnDockDrop { add { FOnDockDrop = (TDockDropEvent)Delegate.Combine(FOnDockDrop, value); } remove { FOnDockDrop = (TDockDropEvent)Delegate.Remove(FOnDockDrop, value); } }
    public TDockOverEvent get_OnDockOver() { return FOnDockOver; }
    public void set_OnDockOver(TDockOverEvent Value) { FOnDockOver = Value; }
    public event TDockOverEvent OnDockOver { add { FOnDockOver = (TDockOverEvent)Delegate.Combine(FOnDockOver, value); } remove { FOnDockOver = (TDockOverEvent)Delegate.Remove(FOnDockOver, value); } }
    public TUnDockEvent get_OnUnDock() { return FOnUnDock; }
    public void set_OnUnDock(TUnDockEvent Value) { FOnUnDock = Value; }
    public event TUnDockEvent OnUnDock { add { FOnUnDock = (TUnDockEvent)Delegate.Combine(FOnUnDock, value); } remove { FOnUnDock = (TUnDockEvent)Delegate.Remove(FOnUnDock, value); } }
    public TGetSiteInfoEvent get_OnGetSiteInfo() { return FOnGetSiteInfo; }
    public void set_OnGetSiteInfo(TGetSiteInfoEvent Value) { FOnGetSiteInfo = Value; }
    public event TGetSiteInfoEvent OnGetSiteInfo { add { FOnGetSiteInfo = (TGetSiteInfoEvent)Delegate.Combine(FOnGetSiteInfo, value); } remove { FOnGetSiteInfo = (TGetSiteInfoEvent)Delegate.Remove(FOnGetSiteInfo, value); } }
    [Browsable(false)] public int DockClientCount { get { return FDockClients == null ? 0 : FDockClients.Count; } }
    public TControl get_DockClients(int Index) { return FDockClients[Index]; }
    public bool UseDockManager;

    protected internal virtual void DockOver(TDragDockObject Source, int X, int Y, TDragState State, ref bool Accept)
    {
      // Without a handler, Accept keeps whatever the caller set.
      if (FOnDockOver != null) FOnDockOver(this, Source, X, Y, State, ref Accept);
    }

    /// <summary>An auto-sized window takes the size of its content: the room its dock clients take
    /// together, or the extent of its visible children (nothing: it collapses).</summary>
    protected internal override bool CanAutoSize(ref int NewWidth, ref int NewHeight)
    {
      // For dock clients, top and bottom ones add their heights and the widest sets the width.
      // Left, right and client ones stand in a row, their widths added, the tallest giving the
      // height. A row replaces the width. For example, a top client 200x30 and two others 80x100
      // and 120x90 give width 200 and height 30 + 100 = 130.
      int W = 0, H = 0;
      bool Any = false;
      if (FDockClients != null && FDockClients.Count > 0)
      {
        // Clients on the top and bottom span the site (their width is the site's); the others stand
        // side by side between them.
        int Row = 0, Tall = 0;
        foreach (TControl C in FDockClients)
        {
          if (!C.FVisible) continue;
          Any = true;
          if (C.FAlign == TAlign.alTop || C.FAlign == TAlign.alBottom) { W = Math.Max(W, C.FWidth); H += C.FHeight; }
          else { Row += C.FWidth; Tall = Math.Max(Tall, C.FHeight); }
        }
        if (Row > 0) W = Row;
        H += Tall;
      }
      else
        for (int I = 0; I < ControlCount; I++)
        {
          TControl C = get_Controls(I);
          if (!C.FVisible) continue;
          Any = true;
          // An unaligned child counts to its right and bottom edges; an aligned one counts only
          // its size.
          W = Math.Max(W, C.FAlign == TAlign.alNone ? C.FLeft + C.FWidth : C.FWidth);
          H = Math.Max(H, C.FAlign == TAlign.alNone ? C.FTop + C.FHeight : C.FHeight);
        }
      TRect R = GetClientRect();
      // The frame is the window size minus the client size; a window 210 wide with a 200-wide
      // client adds 10. Without visible content, the frame is dropped as well and the window
      // collapses to 0x0.
      int DW = FWidth - (R.Right - R.Left), DH = FHeight - (R.Bottom - R.Top);
      if (!Any) { W = 0; H = 0; DW = DH = 0; }
      // An aligned window keeps the size its alignment gives on the other axis.
      if (FAlign != TAlign.alTop && FAlign != TAlign.alBottom && FAlign != TAlign.alClient) NewWidth = W + DW;
      if (FAlign != TAlign.alLeft && FAlign != TAlign.alRight && FAlign != TAlign.alClient) NewHeight = H + DH;
      return true;
    }

    protected internal virtual bool DoUnDock(TWinControl NewTarget, TControl Client)
    {
      bool Allow = true;
      // The handler may refuse through Allow, and then the client stays in the list. Removal here
      // does not reparent the client.
      if (FOnUnDock != null) FOnUnDock(this, Client, NewTarget, ref Allow);
      if (Allow && FDockClients != null) FDockClients.Remove(Client);
      // The client left alone takes the whole site again, and so has no orientation.
      if (Allow && FDockClients != null && FDockClients.Count == 1) { FDockClients[0].Align = TAlign.alClient; FDockClients[0].FDockOrientation = TDockOrientation.doNoOrient; }
      return Allow;
    }

    /// <summary>The site's influence rectangle (where a dragged client docks): its window widened by 10
    /// on every side, so that an empty, collapsed site can be hit; OnGetSiteInfo may change it.</summary>
    protected internal virtual void GetSiteInfo(TControl Client, ref TRect InfluenceRect, TPoint MousePos, ref bool CanDock)
    {
      // The rectangle starts at the client origin on the screen and uses the outer size. A site at
      // (100,50) sized 0x0 gives (90,40,110,60).
      TPoint O = ClientToScreen(new TPoint(0, 0));
      InfluenceRect = new TRect(O.X - 10, O.Y - 10, O.X + FWidth + 10, O.Y + FHeight + 10);
      if (FOnGetSiteInfo != null) FOnGetSiteInfo(this, Client, ref InfluenceRect, MousePos, ref CanDock);
    }

    /// <summary>
    /// The request passes up the parent chain, each parent asked to show the child that holds it. A
    /// top-level control ends it.
    /// </summary>
    protected internal virtual void ShowControl(TControl AControl) { if (FParent != null) FParent.ShowControl(this); }
    public virtual void FlipChildren(bool AllLevels) { }
    public void ScaleBy(int M, int D) { }
  }
}
