// Dragging and docking: the drag objects, BeginDrag/EndDrag with the drag followed through the
// source's mouse messages (OnStartDrag, OnDragOver, OnDragDrop, OnEndDrag; a dockable control's drag
// docks or floats it), and ManualDock / ManualFloat for dockable windows (HostDockSite, Floating,
// OnDockDrop, OnUnDock).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Types;
using CU = Elrevia.Vcl.Controls.Unit;
using MU = Elrevia.Vcl.Messages.Unit;

namespace Elrevia.Vcl
{
  [TUnitName("Elrevia.Vcl.Controls")]
  public class TDragObject : MarshalByRefObject, IDisposable
  {
    internal TControl FDragTarget;
    internal TPoint FDragPos;
    internal bool FCancelling, FDropped, FAutoCreated;
    public TControl DragTarget { get { return FDragTarget; } set { FDragTarget = value; } }
    public TPoint DragPos { get { return FDragPos; } set { FDragPos = value; } }
    public bool Cancelling { get { return FCancelling; } set { FCancelling = value; } }
    public bool Dropped { get { return FDropped; } }
    protected internal virtual TCursor GetDragCursor(bool Accepted, int X, int Y) { return Accepted ? TCursor.crDrag : TCursor.crNoDrop; }
    protected internal virtual void Finished(object Target, int X, int Y, bool Accepted) { }
    public virtual void Dispose() { }
  }

  [TUnitName("Elrevia.Vcl.Controls")]
  public class TBaseDragControlObject : TDragObject
  {
    internal TControl FControl;
    public TBaseDragControlObject(TControl AControl) { FControl = AControl; }
    public TControl Control { get { return FControl; } set { FControl = value; } }
    protected internal virtual void EndDrag(object Target, int X, int Y) { FControl.DoEndDrag(Target, X, Y); }
    protected internal override void Finished(object Target, int X, int Y, bool Accepted)
    {
      if (!Accepted) Target = null;
      EndDrag(Target, X, Y);
    }
  }

  [TUnitName("Elrevia.Vcl.Controls")]
  public class TDragControlObject : TBaseDragControlObject
  {
    public TDragControlObject(TControl AControl) : base(AControl) { }
    protected internal override TCursor GetDragCursor(bool Accepted, int X, int Y) { return Accepted ? FControl.FDragCursor : TCursor.crNoDrop; }
  }

  [TUnitName("Elrevia.Vcl.Controls")]
  public class TDragDockObject : TBaseDragControlObject
  {
    internal TRect FDockRect;
    internal TAlign FDropAlign;
    internal TControl FDropOnControl;
    internal bool FFloating;
    public TDragDockObject(TControl AControl) : base(AControl) { FDockRect = AControl.BoundsRect; }
    public TRect DockRect { get { return FDockRect; } set { FDockRect = value; } }
    public TAlign DropAlign { get { return FDropAlign; } set { FDropAlign = value; } }
    public TControl DropOnControl { get { return FDropOnControl; } set { FDropOnControl = value; } }
    public bool Floating { get { return FFloating; } set { FFloating = value; } }
    protected internal override void EndDrag(object Target, int X, int Y) { FControl.DoEndDock(Target, X, Y); }

    [ComVisible(false), CLSCompliant(false)]
    public class __Factory : ClassReference
    {
      public static __Factory __ClassInstance = new __Factory();
      public __Factory() { FInstanceTypeHandle = typeof(TDragDockObject).TypeHandle; }
      public virtual object __n44d8890f883820620ec58307(TControl AControl) { return new TDragDockObject(AControl); }
    }
  }

  public partial class TControl
  {
    internal TDockOrientation FDockOrientation;
    internal TPoint FDragStart;
    internal bool FDragActive;
    internal TControl FDragOverTarget;
    internal bool FDragAccepted;
    internal int FUndockWidth, FUndockHeight;

    public TWinControl HostDockSite { get { return FHostDockSite; } set { FHostDockSite = value; } }
    public TDockOrientation DockOrientation { get { return FDockOrientation; } set { FDockOrientation = value; } }
    /// <summary>Not docked anywhere.</summary>
    [Browsable(false)] public bool Floating { get { return FHostDockSite == null; } }
    public int UndockWidth { get { return FUndockWidth > 0 ? FUndockWidth : FWidth; } set { FUndockWidth = value; } }
    public int UndockHeight { get { return FUndockHeight > 0 ? FUndockHeight : FHeight; } set { FUndockHeight = value; } }

    /// <summary>Docks the control into NewDockSite, aligned to ControlSide.</summary>
    public bool ManualDock(TWinControl NewDockSite, TControl DropControl = null, TAlign ControlSide = TAlign.alNone)
    {
      if (NewDockSite == null)
        return ManualFloat(BoundsRect);
      if (FHostDockSite != null && FHostDockSite != NewDockSite && !FHostDockSite.DoUnDock(NewDockSite, this))
        return false;
      TDragDockObject D = new TDragDockObject(this);
      D.FDropAlign = ControlSide;
      D.FDropOnControl = DropControl;
      TRect R = NewDockSite.ClientRect;
      TPoint O = NewDockSite.ClientToScreen(new TPoint(0, 0));
      D.FDockRect = new TRect(O.X + R.Left, O.Y + R.Top, O.X + R.Right, O.Y + R.Bottom);
      NewDockSite.DockDrop(D, 0, 0);
      return true;
    }

    /// <summary>Takes the control out of its dock site to float at ScreenPos.</summary>
    public bool ManualFloat(TRect ScreenPos)
    {
      if (FHostDockSite != null && !FHostDockSite.DoUnDock(null, this))
        return false;
      TWinControl Site = FHostDockSite;
      FHostDockSite = null;
      Align = TAlign.alNone;
      if (this is TCustomForm) Parent = null;
      if (Site != null && Site.FAutoSize) Site.AdjustSize();
      BoundsRect = ScreenPos;
      DoEndDock(null, ScreenPos.Left, ScreenPos.Top);
      return true;
    }

    /// <summary>Puts the control into the site (what a drop of a dock object does).</summary>
    internal void DockInto(TWinControl Site, TDragDockObject Source)
    {
      if (FHostDockSite == null) { FUndockWidth = FWidth; FUndockHeight = FHeight; }
      // Dragged straight out of another site, or onto another client in its own, it leaves that site's
      // alignment and comes at its own (floating) size, as it does from floating.
      else if ((FHostDockSite != Site || Source.FDropOnControl != null) && FParent == FHostDockSite) { Align = TAlign.alNone; SetBounds(FLeft, FTop, UndockWidth, UndockHeight); }
      bool Again = FHostDockSite == Site;
      // The site it leaves (a layout may have moved it to the new one already).
      TWinControl Old = FHostDockSite ?? FParent;
      FHostDockSite = Site;
      if (Site.FDockClients == null) Site.FDockClients = new List<TControl>();
      // The first client fills the site. One put on a side (by a layout) fills it if it filled its site when
      // the layout was saved, and else goes to its side, first or not: a client that fills its site has no
      // orientation, one on a side its side's.
      bool First = Source.FDropOnControl == null && Source.FDropAlign != TAlign.alNone ? FDockOrientation == TDockOrientation.doNoOrient : Site.FDockClients.Count == 0 || Site.FDockClients.Count == 1 && Site.FDockClients[0] == this;
      if (!Site.FDockClients.Contains(this)) Site.FDockClients.Add(this);
      Parent = Site;
      FDockOrientation = First || Source.FDropAlign == TAlign.alNone ? TDockOrientation.doNoOrient : Source.FDropAlign == TAlign.alTop || Source.FDropAlign == TAlign.alBottom ? TDockOrientation.doHorizontal : TDockOrientation.doVertical;
      // Dropped on a client, the two share its place, as a dock tree splits a zone (sized before it
      // is aligned: aligned at its floating size, it would squeeze that client first).
      if (!First && Source.FDropOnControl != null && FDockOrientation == TDockOrientation.doVertical) Width = Source.FDropOnControl.FWidth / 2;
      else if (!First && Source.FDropOnControl != null) Height = Source.FDropOnControl.FHeight / 2;
      // Put on a side of the site (ManualDock), it keeps its size, and so do the others: the site grows by it.
      bool Side = !First && Source.FDropOnControl == null && Source.FDropAlign != TAlign.alNone;
      if (Side && !Again && FDockOrientation == TDockOrientation.doVertical) Site.Width = Site.FWidth + FWidth;
      else if (Side && !Again) Site.Height = Site.FHeight + FHeight;
      Visible = true;
      // An auto-sized site takes the room of its clients before a new one is aligned.
      if (Site.FAutoSize) Site.AdjustSize();
      // The first client fills the site; the next ones share it on the side they were dropped.
      Align = First || Source.FDropAlign == TAlign.alNone ? TAlign.alClient : Source.FDropAlign;
      // Put on a side again (a layout given anew), the site takes the room its clients now take.
      if (Side && Again) Site.AdjustSize();
      if (Old != null && Old != Site && Old.FAutoSize) Old.AdjustSize();
    }

    /// <summary>The edge of the control nearest a point on it: the side a control dropped there docks on.</summary>
    public TAlign GetDockEdge(TPoint MousePos)
    {
      int L = MousePos.X, R = FWidth - MousePos.X, T = MousePos.Y, B = FHeight - MousePos.Y, M = Math.Min(Math.Min(L, R), Math.Min(T, B));
      return M == L ? TAlign.alLeft : M == R ? TAlign.alRight : M == T ? TAlign.alTop : TAlign.alBottom;
    }

    protected internal virtual void DoEndDock(object Target, int X, int Y) { if (FOnEndDock != null) FOnEndDock(this, Target, X, Y); }

    // ---------------------------------------------------------------- drag and drop
    [Browsable(false)] public bool Dragging() { return object.ReferenceEquals(CU.DragControl, this); }

    public void BeginDrag(bool Immediate, int Threshold = -1)
    {
      if (CU.DragControl != null) return;
      TDragObject Obj = null;
      // A dockable control (DragKind = dkDock) is dragged as a dock object, to dock or to float.
      if (FDragKind == TDragKind.dkDock) Obj = new TDragDockObject(this);
      else DoStartDrag(ref Obj);
      if (Obj == null) { Obj = new TDragControlObject(this); Obj.FAutoCreated = true; }
      CU.DragObject = Obj;
      CU.DragControl = this;
      FDragStart = CU.Mouse.CursorPos;
      FDragActive = Immediate;
      FDragOverTarget = null;
      FDragAccepted = false;
      CU.SetCaptureControl(this);
    }

    internal void BeginAutoDrag() { BeginDrag(false, CU.Mouse.DragThreshold); }

    public void EndDrag(bool Drop)
    {
      if (!Dragging()) return;
      TPoint P = CU.Mouse.CursorPos;
      FinishDrag(Drop, P);
    }

    protected internal virtual void DoStartDrag(ref TDragObject DragObject)
    {
      if (FOnStartDrag != null) FOnStartDrag(this, ref DragObject);
    }

    protected internal virtual void DoEndDrag(object Target, int X, int Y)
    {
      if (FOnEndDrag != null) FOnEndDrag(this, Target, X, Y);
    }

    protected internal virtual void DragOver(object Source, int X, int Y, TDragState State, ref bool Accept)
    {
      Accept = FOnDragOver != null;
      if (Accept) FOnDragOver(this, Source, X, Y, State, ref Accept);
    }

    public virtual void DragDrop(object Source, int X, int Y)
    {
      if (FOnDragDrop != null) FOnDragDrop(this, Source, X, Y);
    }

    object DragSourceArg { get { TDragObject O = CU.DragObject; return O is TBaseDragControlObject && O.FAutoCreated ? (object)((TBaseDragControlObject)O).FControl : O; } }

    /// <summary>Follows the drag while the source has the mouse; true when the message was used.</summary>
    internal bool DragMouseMessage(TMessage Message)
    {
      if (!object.ReferenceEquals(CU.DragControl, this)) return false;
      TPoint Screen = CU.Mouse.CursorPos;
      if (Message.Msg == MU.WM_MOUSEMOVE)
      {
        if (!FDragActive)
        {
          if (Math.Abs(Screen.X - FDragStart.X) < CU.Mouse.DragThreshold && Math.Abs(Screen.Y - FDragStart.Y) < CU.Mouse.DragThreshold)
            return false;
          FDragActive = true;
        }
        TDragDockObject Dock = CU.DragObject as TDragDockObject;
        if (Dock != null) Dock.FDockRect = new TRect(Screen.X - 20, Screen.Y - 10, Screen.X - 20 + UndockWidth, Screen.Y - 10 + UndockHeight);
        TControl Target = Dock != null ? CU.FindDockSite(Screen, this) : CU.FindDragTarget(Screen, false);
        if (Target != FDragOverTarget && FDragOverTarget != null)
          SendDragOver(FDragOverTarget, Screen, TDragState.dsDragLeave);
        TDragState State = Target != FDragOverTarget ? TDragState.dsDragEnter : TDragState.dsDragMove;
        FDragOverTarget = Target;
        FDragAccepted = Target != null && SendDragOver(Target, Screen, State);
        TWinControl W = this as TWinControl ?? FParent;
        if (W != null && W.FWindow != null)
          W.FWindow.Cursor = TWinControlWindows.ToCursor(CU.DragObject.GetDragCursor(FDragAccepted, Screen.X, Screen.Y));
        return true;
      }
      if (Message.Msg == MU.WM_LBUTTONUP || Message.Msg == MU.WM_RBUTTONUP)
      {
        bool Was = FDragActive;
        FinishDrag(Was && FDragAccepted, Screen);
        return Was;
      }
      return false;
    }

    bool SendDragOver(TControl Target, TPoint Screen, TDragState State)
    {
      TPoint P = Target.ScreenToClient(Screen);
      if (CU.DragObject is TDragDockObject) return ((TWinControl)Target).DoDockOver((TDragDockObject)CU.DragObject, P.X, P.Y, State);
      bool Accept = false;
      Target.DragOver(DragSourceArg, P.X, P.Y, State, ref Accept);
      return Accept;
    }

    void FinishDrag(bool Drop, TPoint Screen)
    {
      TControl Target = FDragOverTarget;
      TDragObject Obj = CU.DragObject;
      object Source = DragSourceArg;
      CU.DragControl = null;
      CU.DragObject = null;
      FDragOverTarget = null;
      if (object.ReferenceEquals(CU.FCaptureControl, this)) CU.SetCaptureControl(null);
      TWinControl W = this as TWinControl ?? FParent;
      if (W != null && W.FWindow != null) W.FWindow.Cursor = TWinControlWindows.ToCursor(W.FCursor);
      TPoint P = Target != null ? Target.ScreenToClient(Screen) : Screen;
      if (Drop && Target != null)
      {
        Obj.FDropped = true;
        if (Obj is TDragDockObject) DockDragDone((TDragDockObject)Obj, (TWinControl)Target, P);
        else Target.DragDrop(Source, P.X, P.Y);
      }
      else if (Target != null && FDragActive)
        SendDragOver(Target, Screen, TDragState.dsDragLeave);
      if (!Drop && FDragActive && Obj is TDragDockObject && !Obj.FCancelling) DockDragDone((TDragDockObject)Obj, null, P);
      FDragActive = false;
      Obj.Finished(Drop ? (object)Target : null, P.X, P.Y, Drop);
    }

    /// <summary>A dock drag has ended: the control docks into Site, or, dropped where no site takes
    /// it, floats at the dock rectangle; after the mouse message, as docking remakes its window. Dropped
    /// in its own site, it moves only when dropped on another client there.</summary>
    void DockDragDone(TDragDockObject D, TWinControl Site, TPoint P)
    {
      if (Site != null && Site == FHostDockSite && D.FDropOnControl == null) return;
      TWinControl W = this as TWinControl ?? FParent;
      W.FWindow.BeginInvoke(new Action(() => W.Guard(() =>
      {
        if (Site == null) ManualFloat(D.FDockRect);
        else if (FHostDockSite == null || FHostDockSite.DoUnDock(Site, this)) Site.DockDrop(D, P.X, P.Y);
      })));
    }
  }

  public abstract partial class TWinControl
  {
    /// <summary>A dock object dropped on the site: the control docks here, then OnDockDrop.</summary>
    protected internal virtual void DockDrop(TDragDockObject Source, int X, int Y)
    {
      Source.FControl.DockInto(this, Source);
      if (FOnDockDrop != null) FOnDockDrop(this, Source, X, Y);
    }
  }
}
