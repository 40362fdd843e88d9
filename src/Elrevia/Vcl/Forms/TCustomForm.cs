// Forms: TScrollingWinControl, TCustomForm/TForm on a WinForms Form (Show, ShowModal returning the
// ModalResult, Close with OnCloseQuery/OnClose, the border, position and state, KeyPreview,
// ActiveControl, Menu), TFrame, and the class references the form files derive from.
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

namespace Elrevia.Vcl
{
  /// <summary>
  /// Of these styles, only fsStayOnTop changes the window in this class: CreateWnd and the
  /// FormStyle setter map it to the WinForms TopMost flag.
  /// </summary>
  public enum TFormStyle : byte { fsNormal, fsMDIChild, fsMDIForm, fsStayOnTop }

  /// <summary>
  /// The states are bit flags and combine. fsCreating is set while the constructor reads the
  /// layout. fsVisible records a Visible = true that was asked for during creation or loading.
  /// fsModal is set for the span of ShowModal.
  /// </summary>
  [Flags]
  public enum TFormState : byte { fsCreating = 1, fsVisible = 2, fsShowing = 4, fsModal = 8, fsCreatedMDIChild = 16, fsActivated = 32 }

  /// <summary>The element enum of TApplicationFlags.</summary>
  public enum apu : byte { afRestoring, afCancelDispose, afHintPause, afBiDiMode, afTerminate, afDismissPopup, afClicking, afHintExpired, afLBDown }

  /// <summary>CreateNew markers of the forms that were built with them.</summary>
  public enum TCreateNew : byte { }
  /// <summary>
  /// Like TCreateNew, these empty enums only select a CreateNew constructor overload by their
  /// parameter type; the value passed is never read.
  /// </summary>
  public enum ReservedOption : byte { }
  public enum TNewDialog : byte { }

  /// <summary>A windowed control that can scroll its children.</summary>
  [TUnitName("Elrevia.Vcl.Forms")]
  public class TScrollingWinControl : TWinControl
  {
    /// <summary>
    /// Stored here so the getter answers even without a window; the setter also copies the value to
    /// the window when that window is a WinForms ScrollableControl.
    /// </summary>
    internal bool FAutoScroll;
    public TScrollingWinControl(Component AOwner) : base(AOwner) { }
    public TScrollingWinControl() { }
    public bool AutoScroll
    {
      get { return FAutoScroll; }
      set { FAutoScroll = value; if (FWindow is WF.ScrollableControl) ((WF.ScrollableControl)FWindow).AutoScroll = value; }
    }

    /// <summary>
    /// Each metaclass object carries the type its instances have (FInstanceTypeHandle) and its
    /// parent metaclass (FClassParent), so these objects form a chain of class references; Instance
    /// holds the shared object of the class.
    /// </summary>
    [ComVisible(false), CLSCompliant(false)]
    public class ScrollingWinControlMetaclass : TWinControl.Factory
    {
      public static new ScrollingWinControlMetaclass Instance = new ScrollingWinControlMetaclass();
      public ScrollingWinControlMetaclass() { FInstanceTypeHandle = typeof(TScrollingWinControl).TypeHandle; FClassParent = TWinControl.kc.bbr; }
    }
  }

  [TUnitName("Elrevia.Vcl.Forms")]
  public abstract partial class TCustomForm : TScrollingWinControl
  {
    /// <summary>The WinForms window of a form.</summary>
    internal class VclForm : WF.Form
    {
      /// <summary>
      /// The back reference through which every override below routes window events to the VCL
      /// form.
      /// </summary>
      internal TCustomForm Owner;
      public VclForm(TCustomForm AOwner)
      {
        Owner = AOwner;
        // UserPaint makes the form draw itself, and double buffering with AllPaintingInWmPaint
        // avoids flicker; ResizeRedraw repaints the whole client area on each resize, so OnPaint
        // can draw the VCL content over the full surface.
        SetStyle(WF.ControlStyles.OptimizedDoubleBuffer | WF.ControlStyles.AllPaintingInWmPaint | WF.ControlStyles.UserPaint | WF.ControlStyles.ResizeRedraw, true);
      }
      protected override void OnPaint(WF.PaintEventArgs e)
      {
        base.OnPaint(e);
        // Runs after the base painting, so the VCL drawing lies on top of the WinForms background.
        TWinControlWindows.PaintVcl(Owner, this, e.Graphics);
      }
      // As Delphi's CN_KEYDOWN: a shortcut of the form runs before the dialog keys (arrows, Tab) move the focus;
      // a key the form does not take goes to the application (IsMenuKey's CM_APPKEYDOWN), so to the main form.
      protected override bool ProcessCmdKey(ref WF.Message msg, WF.Keys keyData)
      {
        // The modifier bits are masked off, so K holds the bare key code; Alt is passed on
        // separately in the message.
        WF.Keys K = keyData & WF.Keys.KeyCode;
        // Bit 29 of the key message's lParam is the Windows context code: it is set when Alt is
        // held, which is how the shortcut matching sees Alt combinations.
        TWMKey M = new TWMKey(new TMessage(CU.CN_KEYDOWN, (int)K, (keyData & WF.Keys.Alt) != 0 ? 0x20000000 : 0));
        // A lone Shift, Ctrl or Alt press is never matched. The form's own shortcuts are tried
        // before the application's. Returning true consumes the key, so WinForms never uses it to
        // move the focus.
        if (K != WF.Keys.ShiftKey && K != WF.Keys.ControlKey && K != WF.Keys.Menu && (Owner.IsShortCut(ref M) || Elrevia.Vcl.Forms.Unit.Application.IsShortCut(ref M))) return true;
        return base.ProcessCmdKey(ref msg, keyData);
      }
      protected override void OnFormClosing(WF.FormClosingEventArgs e)
      {
        base.OnFormClosing(e);
        // Only a close of this form's current window that is not already accepted (FClosingWindow)
        // goes through the VCL path. An application exit or Windows shutdown is let through
        // unchanged.
        if (Owner.FWindow != this || Owner.FClosingWindow || e.CloseReason == WF.CloseReason.ApplicationExitCall || e.CloseReason == WF.CloseReason.WindowsShutDown) return;
        // The window's close box: the VCL Close decides (OnCloseQuery, OnClose).
        e.Cancel = true;
        try
        {
          // A modal form is closed through ModalResult, which schedules CloseModal. A handler's
          // exception is passed to the application's handler and does not unwind into WinForms.
          if (Owner.IsModal) Owner.ModalResult = TModalResult.mrCancel;
          else Owner.Close();
        }
        catch (Exception E) { Owner.HandleError(E); }
      }
      // A floating dockable form (DragKind = dkDock) moved by its title bar over a dock site
      // docks there when the move ends (OnDockOver decides, OnDockDrop follows).
      bool FMoving;
      /// <summary>
      /// The dock site that last accepted the form during this move; null when no site accepts it.
      /// </summary>
      TWinControl FDockTarget;
      /// <summary>
      /// Reused while the form stays over the same site; a new one is made on entering another
      /// site.
      /// </summary>
      TDragDockObject FDockObject;
      protected override void OnResizeBegin(EventArgs e)
      {
        base.OnResizeBegin(e);
        // Docking by moving only applies to a floating form (no parent) whose DragKind is dkDock;
        // ResizeBegin also fires when a move begins, so this flag marks the start of each move or
        // resize.
        FMoving = Owner.FDragKind == TDragKind.dkDock && Owner.FParent == null;
        FDockTarget = null;
      }
      protected override void OnMove(EventArgs e)
      {
        base.OnMove(e);
        // A window that is no longer the form's current window (for example, one replaced by
        // docking) is ignored.
        if (!FMoving || Owner.FWindow != this) return;
        try
        {
          TPoint P = Elrevia.Vcl.Controls.Unit.Mouse.CursorPos;
          TWinControl Site = Elrevia.Vcl.Controls.Unit.FindDockSite(P, Owner);
          // The site the form just left is told dsDragLeave before the new site is considered.
          if (Site != FDockTarget && FDockTarget != null) FDockTarget.DoDockOver(FDockObject, 0, 0, TDragState.dsDragLeave);
          if (Site == null) { FDockTarget = null; return; }
          // For example, the first move over site A sends dsDragEnter with a new dock object;
          // further moves over A send dsDragMove with that same object; moving on to B sends
          // dsDragLeave to A, then dsDragEnter to B.
          TDragState State = Site == FDockTarget ? TDragState.dsDragMove : TDragState.dsDragEnter;
          if (FDockObject == null || Site != FDockTarget) FDockObject = new TDragDockObject(Owner);
          // The dock rectangle is the form's current bounds in screen coordinates.
          FDockObject.FDockRect = Owner.BoundsRect;
          TPoint L = Site.ScreenToClient(P);
          // A site whose OnDockOver refuses is not kept, so the next move over it counts as an
          // enter again, and releasing there does not dock.
          FDockTarget = Site.DoDockOver(FDockObject, L.X, L.Y, State) ? Site : null;
        }
        catch (Exception E) { Owner.HandleError(E); }
      }
      protected override void OnResizeEnd(EventArgs e)
      {
        base.OnResizeEnd(e);
        // Only a move that ended over an accepting site docks; a resize, or a move ending
        // elsewhere, just clears the state.
        TWinControl Site = FMoving ? FDockTarget : null;
        FMoving = false;
        FDockTarget = null;
        if (Site == null) return;
        TPoint L = Site.ScreenToClient(Elrevia.Vcl.Controls.Unit.Mouse.CursorPos);
        // The dock object and drop point are captured now, because the deferred call runs after
        // the fields are cleared.
        TDragDockObject D = FDockObject;
        // Docking remakes this window as a child: done after this event, not inside it.
        BeginInvoke(new Action(() =>
        {
          try { Site.DockDrop(D, L.X, L.Y); }
          catch (Exception E) { Owner.HandleError(E); }
        }));
      }
      /// <summary>
      /// CM_ACTIVATE reaches CMActivate, which makes this the screen's active form and fires
      /// OnActivate.
      /// </summary>
      protected override void OnActivated(EventArgs e) { base.OnActivated(e); TWinControlWindows.Send(Owner, CU.CM_ACTIVATE, 0, 0); }
      // As the VCL's SetWindowFocus on WM_ACTIVATE: when its active control cannot take the focus
      // (disabled), the form has it, so that its shortcuts still come. A docked form's caption is
      // its dock grabber: pressed or double-clicked, it starts the form's dock drag (a docked form is
      // not maximized), and a release there with no move, which comes as a caption release, ends it.
      protected override void WndProc(ref WF.Message m)
      {
        // Only a caption press or double-click on a docked form (FHostDockSite set) with DragKind
        // dkDock starts the drag; returning without calling base keeps Windows from starting its
        // own move or maximizing the form.
        if ((m.Msg == MU.WM_NCLBUTTONDOWN || m.Msg == MU.WM_NCLBUTTONDBLCLK) && (int)m.WParam == Elrevia.Vcl.Windows.Unit.HTCAPTION && Owner.FWindow == this && Owner.FHostDockSite != null && Owner.FDragKind == TDragKind.dkDock)
        {
          Owner.BeginDrag(false);
          return;
        }
        // Every non-client button release is handed to the drag code as a client left-button
        // release, which ends a drag that started on the caption.
        if (m.Msg == MU.WM_NCLBUTTONUP) Owner.DragMouseMessage(new TMessage(MU.WM_LBUTTONUP, 0, 0));
        base.WndProc(ref m);
        // A non-zero low word of WParam means the window became active; if no child holds the
        // focus, the form itself takes it.
        if (m.Msg == MU.WM_ACTIVATE && (m.WParam.ToInt32() & 0xFFFF) != 0 && !ContainsFocus) Focus();
      }
      protected override void OnDeactivate(EventArgs e) { base.OnDeactivate(e); TWinControlWindows.Send(Owner, CU.CM_DEACTIVATE, 0, 0); }
    }

    internal TFormState FFormState;
    internal TModalResult FModalResult;
    /// <summary>
    /// The defaults give a sizable window with the system menu and the minimize and maximize boxes.
    /// </summary>
    internal TFormBorderStyle FBorderStyle = TFormBorderStyle.bsSizeable;
    internal TBorderIcons FBorderIcons = TBorderIcons.biSystemMenu | TBorderIcons.biMinimize | TBorderIcons.biMaximize;
    /// <summary>
    /// poDesigned falls to ApplyPosition's default branch, so the form keeps its stored Left and
    /// Top.
    /// </summary>
    internal TPosition FPosition = TPosition.poDesigned;
    internal TFormStyle FFormStyle;
    internal TWindowState FWindowState;
    /// <summary>
    /// FClosingWindow is set once DoCloseModal accepts a close, so OnFormClosing lets the close
    /// through and ModalResult schedules no further close; ShowModal clears it. FShownOnce makes
    /// ApplyPosition run only on the first showing.
    /// </summary>
    internal bool FKeyPreview, FClosingWindow, FShownOnce;
    /// <summary>
    /// FActiveControl is the control to focus when the form shows or activates; SetFocusedControl
    /// also records it as FFocusedControl.
    /// </summary>
    internal TWinControl FActiveControl, FFocusedControl;
    internal TMainMenu FMenu;
    internal TIcon FIcon;
    internal string FHelpFile = "", FHelpKeyword = "";
    /// <summary>
    /// A value of 0 means no client size was requested, and the window's own size is kept for that
    /// dimension.
    /// </summary>
    internal int FClientWidth, FClientHeight;
    internal TNotifyEvent FOnCreate, FOnDestroy, FOnShow, FOnHide, FOnActivate, FOnDeactivate, FOnPaint;
    internal TCloseEvent FOnClose;
    internal TCloseQueryEvent FOnCloseQuery;

    /// <summary>CreateNew: an empty form (no layout).</summary>
    public TCustomForm(Component AOwner, int Dummy, apq d) : base(AOwner) { InitForm(); }
    /// <summary>
    /// The CreateNew overloads differ only in their marker type: each registers the empty form
    /// through InitForm, without reading a layout and without firing OnCreate.
    /// </summary>
    public TCustomForm(Component AOwner, int Dummy, TControl.__TEnumCreateNew d) : base(AOwner) { InitForm(); }
    public TCustomForm(Component AOwner, int Dummy, TCreateNew d) : base(AOwner) { InitForm(); }
    public TCustomForm(Component AOwner, int Dummy, Elrevia.Vcl.Forms.ahi d) : base(AOwner) { InitForm(); }
    public TCustomForm(Component AOwner, int Dummy, ReservedOption d) : base(AOwner) { InitForm(); }
    public TCustomForm(Component AOwner, int Dummy, TNewDialog d) : base(AOwner) { InitForm(); }

    /// <summary>Create: the empty form, then its layout (the DFM text resource of its class and
    /// of the ancestors below TForm), then OnCreate.</summary>
    public TCustomForm(Component AOwner) : base(AOwner)
    {
      // Runs first, so the defaults and the Screen registration hold before the layout sets any
      // property.
      InitForm();
      // TForm itself has no layout to read, and a form at design time is not loaded here.
      if (GetType() != typeof(TForm) && (ComponentState & TComponentState.csDesigning) == 0)
      {
        // While fsCreating is set, a Visible = true is only recorded and Close does nothing; the
        // finally block clears the flag even when reading the layout fails.
        FFormState |= TFormState.fsCreating;
        try { Elrevia.Vcl.Classes.Unit.InitInheritedComponent(this, TForm.ln.bda); }
        finally { FFormState &= ~TFormState.fsCreating; }
      }
      // OnCreate fires after the layout, so its handler sees the streamed components and
      // properties.
      DoCreate();
      // A Visible = true recorded during creation is applied now: the flag is cleared first, and
      // since fsCreating is already off, the setter really shows the form.
      if ((FFormState & TFormState.fsVisible) != 0)
      {
        FFormState &= ~TFormState.fsVisible;
        Visible = true;
      }
    }

    /// <summary>
    /// The form starts hidden at 320 by 240 with the button-face colour; every constructor adds it
    /// to Screen's form list, and only Dispose removes it.
    /// </summary>
    void InitForm()
    {
      FControlStyle = TControlStyle.csAcceptsControls | TControlStyle.csCaptureMouse | TControlStyle.csClickEvents | TControlStyle.csSetCaption | TControlStyle.csDoubleClicks;
      FLeft = 0; FTop = 0; FWidth = 320; FHeight = 240;
      FVisible = false;
      FParentFont = false;
      FParentColor = false;
      FColor = Elrevia.Vcl.Units.Graphics.clBtnFace;
      Elrevia.Vcl.Forms.Unit.Screen.AddForm(this);
    }

    static TCustomForm()
    {
      // Makes sure the class constructor of Units.Forms has run before any form is used.
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Forms).TypeHandle);
    }

    /// <summary>
    /// Each Do* hook fires its handler only when one is assigned; descendants override these to add
    /// behaviour around the handler.
    /// </summary>
    protected internal virtual void DoCreate() { if (FOnCreate != null) FOnCreate(this); }
    protected internal virtual void DoDestroy() { if (FOnDestroy != null) FOnDestroy(this); }
    protected internal virtual void DoShow() { if (FOnShow != null) FOnShow(this); }
    protected internal virtual void DoHide() { if (FOnHide != null) FOnHide(this); }
    protected internal virtual void DoClose(ref TCloseAction Action) { if (FOnClose != null) FOnClose(this, ref Action); }
    protected internal virtual void Activate() { if (FOnActivate != null) FOnActivate(this); }
    protected internal virtual void Deactivate() { if (FOnDeactivate != null) FOnDeactivate(this); }
    protected internal virtual void Paint() { if (FOnPaint != null) FOnPaint(this); }

    public override void Dispose()
    {
      // A second Dispose does nothing, so OnDestroy fires once.
      if (Disposed_) return;
      DoDestroy();
      Elrevia.Vcl.Forms.Unit.Screen.RemoveForm(this);
      // The application stops pointing at a freed main form.
      if (Elrevia.Vcl.Forms.Unit.Application != null && Elrevia.Vcl.Forms.Unit.Application.FMainForm == this)
        Elrevia.Vcl.Forms.Unit.Application.FMainForm = null;
      base.Dispose();
    }

    // ---------------------------------------------------------------- the window
    internal override WF.Control CreateDefaultWindow(ref TCreateParams Params)
    {
      FWinClassName = null;
      VclForm F = new VclForm(this);
      // Without a parent the window is top-level; a docked form becomes a child window.
      F.TopLevel = FParent == null;
      // Manual start position keeps WinForms from placing the window itself; ApplyPosition and
      // SetBounds decide where it goes.
      F.StartPosition = WF.FormStartPosition.Manual;
      // Only the main form, or a form made while there is no main form, gets a taskbar button. For
      // example, with a main form already set, a second form's window has none.
      F.ShowInTaskbar = Elrevia.Vcl.Forms.Unit.Application == null || Elrevia.Vcl.Forms.Unit.Application.FMainForm == null || Elrevia.Vcl.Forms.Unit.Application.FMainForm == this;
      return F;
    }

    protected internal override void CreateWnd()
    {
      base.CreateWnd();
      WF.Form F = FWindow as WF.Form;
      if (F == null) return;
      ApplyBorder(F);
      // The window takes the VCL bounds first; a requested client size then overrides its width or
      // height.
      F.SetBounds(FLeft, FTop, FWidth, FHeight);
      if (FClientWidth > 0 || FClientHeight > 0)
      {
        // For example, with ClientWidth 400 and ClientHeight 0, the client width becomes 400 and
        // the height stays as the border leaves it; UpdateBounds then reads the larger outer size
        // back into the VCL bounds.
        F.ClientSize = new System.Drawing.Size(FClientWidth > 0 ? FClientWidth : F.ClientSize.Width, FClientHeight > 0 ? FClientHeight : F.ClientSize.Height);
        UpdateBounds();
      }
      F.TopMost = FFormStyle == TFormStyle.fsStayOnTop;
      // The main menu is attached as the window's menu bar.
      if (FMenu != null) F.Menu = FMenu.WindowMenu;
    }

    void ApplyBorder(WF.Form F)
    {
      // A docked form takes its frame from the dock site, not from BorderStyle or BorderIcons.
      if (FParent != null)
      {
        // A form in a dock site shows a small caption (Delphi's dock grabber): dragging it out undocks.
        F.FormBorderStyle = FParent.FDockSite && FDragKind == TDragKind.dkDock ? WF.FormBorderStyle.FixedToolWindow : WF.FormBorderStyle.None;
        // The close box appears only when the parent is a dock site.
        F.ControlBox = FParent.FDockSite;
        F.MinimizeBox = F.MaximizeBox = false;
        return;
      }
      switch (FBorderStyle)
      {
        case TFormBorderStyle.bsNone: F.FormBorderStyle = WF.FormBorderStyle.None; break;
        case TFormBorderStyle.bsSingle: F.FormBorderStyle = WF.FormBorderStyle.FixedSingle; break;
        case TFormBorderStyle.bsDialog: F.FormBorderStyle = WF.FormBorderStyle.FixedDialog; break;
        case TFormBorderStyle.bsToolWindow: F.FormBorderStyle = WF.FormBorderStyle.FixedToolWindow; break;
        case TFormBorderStyle.bsSizeToolWin: F.FormBorderStyle = WF.FormBorderStyle.SizableToolWindow; break;
        // bsSizeable, and any style not listed above, gives a sizable frame.
        default: F.FormBorderStyle = WF.FormBorderStyle.Sizable; break;
      }
      F.ControlBox = (FBorderIcons & TBorderIcons.biSystemMenu) != 0;
      // A dialog frame never has minimize or maximize boxes, even when BorderIcons ask for them.
      F.MinimizeBox = (FBorderIcons & TBorderIcons.biMinimize) != 0 && FBorderStyle != TFormBorderStyle.bsDialog;
      F.MaximizeBox = (FBorderIcons & TBorderIcons.biMaximize) != 0 && FBorderStyle != TFormBorderStyle.bsDialog;
      F.HelpButton = (FBorderIcons & TBorderIcons.biHelp) != 0;
    }

    /// <summary>A form put into a parent (docked) becomes a child window; without one it is a
    /// top-level window again.</summary>
    protected internal override void SetParent(TWinControl AParent)
    {
      if (FParent == AParent) return;
      bool Had = FWindow != null;
      // Top-level and child windows are made differently (CreateDefaultWindow sets TopLevel from
      // FParent), so an existing window is destroyed and made again.
      if (Had) DestroyHandle();
      base.SetParent(AParent);
      // When the form leaves its parent, the top-level window is made at once and shown again if
      // the form is visible; when it gets a parent, no handle is made here.
      if (Had && AParent == null) { HandleNeeded(); if (FVisible) FWindow.Visible = true; }
    }

    internal override void SetWindowBounds()
    {
      // While the window is maximized or minimized, the stored bounds are not pushed to it, so the
      // window's own state is kept.
      if (FWindow is WF.Form && ((WF.Form)FWindow).WindowState != WF.FormWindowState.Normal) return;
      base.SetWindowBounds();
    }

    protected internal override void SetClientSize(TPoint Value)
    {
      // The requested size is kept even with a window, so GetClientRect and a later CreateWnd use
      // it.
      FClientWidth = Value.X; FClientHeight = Value.Y;
      // UpdateBounds reads the resulting outer size back into the VCL bounds.
      if (FWindow != null) { FWindow.ClientSize = new System.Drawing.Size(Value.X, Value.Y); UpdateBounds(); }
      else base.SetClientSize(Value);
    }

    protected internal override TRect GetClientRect()
    {
      // Before a window exists, the requested client size is reported. For example, ClientWidth
      // 400 and ClientHeight 300 give the rectangle (0, 0, 400, 300).
      if (FWindow == null && (FClientWidth > 0 || FClientHeight > 0)) return new TRect(0, 0, FClientWidth, FClientHeight);
      return base.GetClientRect();
    }

    // ---------------------------------------------------------------- showing
    [Browsable(false)] public bool IsModal { get { return (FFormState & TFormState.fsModal) != 0; } }
    [Browsable(false)] public TFormState FormState { get { return FFormState; } }

    /// <summary>
    /// Showing follows the real window, not FVisible: a form with no window, or with a hidden one,
    /// is not showing.
    /// </summary>
    public override bool Showing { get { return FWindow != null && FWindow.Visible; } }

    /// <summary>A form made visible by its layout shows once the layout is read.</summary>
    protected internal override void Loaded()
    {
      // A form read by streaming gets the same deferred showing as one built by the constructor.
      base.Loaded();
      if ((FFormState & TFormState.fsVisible) != 0)
      {
        FFormState &= ~TFormState.fsVisible;
        Visible = true;
      }
    }

    protected internal override void SetVisible(bool Value)
    {
      // During creation or loading, only the wish is recorded; Loaded or the constructor applies
      // it.
      if ((FFormState & TFormState.fsCreating) != 0 || IsLoading)
      {
        if (Value) FFormState |= TFormState.fsVisible; else FFormState &= ~TFormState.fsVisible;
        return;
      }
      // Nothing happens when the value is unchanged and the window already matches, or when hiding
      // a form with no window. For example, FVisible true with a hidden window still goes on to
      // show it.
      if (FVisible == Value && (FWindow != null && FWindow.Visible == Value || !Value)) return;
      // A docked form is shown or hidden as a child, with no OnShow, OnHide or positioning.
      if (FParent != null) { base.SetVisible(Value); if (FWindow != null) FWindow.Visible = Value; return; }
      FVisible = Value;
      if (Value)
      {
        // The order matters: the window must exist, the position is set on the first showing,
        // OnShow fires before the window appears, the window state is applied once the window is
        // visible, and then the active control gets the focus.
        HandleNeeded();
        if (!FShownOnce) { FShownOnce = true; ApplyPosition(); }
        DoShow();
        FWindow.Visible = true;
        ApplyWindowState();
        if (FActiveControl != null && FActiveControl.CanFocus()) FActiveControl.SetFocus();
      }
      else
      {
        // OnHide fires only when a visible window is really hidden, so hiding twice fires it once.
        if (FWindow != null && FWindow.Visible)
        {
          DoHide();
          FWindow.Visible = false;
        }
      }
    }

    /// <summary>
    /// Show also brings the form to the front, which activates its window when it is top-level.
    /// </summary>
    public new void Show() { Visible = true; BringToFront(); }
    public new void Hide() { Visible = false; }

    protected internal override void SetZOrder(bool TopMost)
    {
      // A docked form changes order among its siblings; a top-level form is activated to come
      // forward, or sent to the back.
      if (FParent != null) { base.SetZOrder(TopMost); return; }
      if (FWindow is WF.Form) { if (TopMost) ((WF.Form)FWindow).Activate(); else FWindow.SendToBack(); }
    }

    /// <summary>Places the form on its first showing as Position asks.</summary>
    void ApplyPosition()
    {
      // The primary screen's working area, which leaves out the taskbar.
      System.Drawing.Rectangle Screen = WF.Screen.PrimaryScreen.WorkingArea;
      TCustomForm Center = null;
      switch (FPosition)
      {
        case TPosition.poScreenCenter: case TPosition.poDesktopCenter: break;
        case TPosition.poMainFormCenter: Center = Elrevia.Vcl.Forms.Unit.Application.FMainForm; break;
        // The owning form if it is a form, else the main form.
        case TPosition.poOwnerFormCenter: Center = Owner as TCustomForm ?? Elrevia.Vcl.Forms.Unit.Application.FMainForm; break;
        case TPosition.poDefault: case TPosition.poDefaultPosOnly:
          // The default positions only offset the form by 40 pixels from the working area's
          // corner.
          SetBounds(Screen.Left + 40, Screen.Top + 40, FWidth, FHeight); return;
        default: return;
      }
      // Centring on itself or on a form that is not showing falls back to the screen.
      if (Center == this || (Center != null && !Center.Showing)) Center = null;
      TRect R = Center != null ? Center.BoundsRect : new TRect(Screen.Left, Screen.Top, Screen.Right, Screen.Bottom);
      // Integer halves of the free space. For example, a 320 by 240 form on a 1920 by 1040 area at
      // 0,0 is placed at (1920-320)/2 = 800, (1040-240)/2 = 400.
      SetBounds(R.Left + (R.Right - R.Left - FWidth) / 2, R.Top + (R.Bottom - R.Top - FHeight) / 2, FWidth, FHeight);
    }

    void ApplyWindowState()
    {
      WF.Form F = FWindow as WF.Form;
      if (F == null) return;
      // Any state other than maximized or minimized gives a normal window.
      F.WindowState = FWindowState == TWindowState.wsMaximized ? WF.FormWindowState.Maximized : FWindowState == TWindowState.wsMinimized ? WF.FormWindowState.Minimized : WF.FormWindowState.Normal;
    }

    /// <summary>Shows the form modally; returns when ModalResult is set (a button's ModalResult,
    /// Close, the close box), with that ModalResult.</summary>
    public virtual int ShowModal()
    {
      // A form that is showing, disabled, already modal, or docked cannot be shown modally.
      if (FVisible && Showing || !FEnabled || IsModal || FParent != null)
        throw new EInvalidOperation("Cannot make a visible window modal");
      // Mouse capture is released, so no control keeps the mouse during the modal loop.
      CU.SetCaptureControl(null);
      // The handle must exist so that FWindow is the VclForm cast below.
      HandleNeeded();
      // Makes the window Synchronize calls wake, when no Application.Run did (a console build).
      Elrevia.Vcl.Forms.Unit.Application.CheckSynchronize();
      VclForm F = (VclForm)FWindow;
      // fsModal is set before the form appears, so ModalResult, Close and the close box take the
      // modal path; a ModalResult of 0 means the form is still open.
      FFormState |= TFormState.fsModal;
      FModalResult = 0;
      // The form active before this one, restored once the modal form ends.
      TCustomForm Active = Elrevia.Vcl.Forms.Unit.Screen.FActiveForm;
      try
      {
        if (!FShownOnce) { FShownOnce = true; ApplyPosition(); }
        FVisible = true;
        DoShow();
        // ModalShown is attached only for this ShowDialog and detached in the finally block, so a
        // later ShowModal does not run it twice.
        F.Shown += ModalShown;
        try
        {
          // The previously active form owns the dialog only when it is another visible WinForms
          // form; otherwise the dialog has no owner.
          WF.Form OwnerWindow = Active != null && Active != this && Active.FWindow is WF.Form && Active.FWindow.Visible ? (WF.Form)Active.FWindow : null;
          // ShowDialog runs its own message loop and returns once DialogResult is set or the
          // window closes.
          if (OwnerWindow != null) F.ShowDialog(OwnerWindow); else F.ShowDialog();
        }
        finally { F.Shown -= ModalShown; }
        // A window that closed without a result counts as cancelled.
        if (FModalResult == 0) FModalResult = TModalResult.mrCancel;
        DoHide();
      }
      finally
      {
        // The modal state is cleared even when showing or a handler fails, so the form can be
        // shown modally again.
        FVisible = false;
        FFormState &= ~TFormState.fsModal;
        FClosingWindow = false;
      }
      // The form that was active before is active again (also with no window manager to say so).
      if (Elrevia.Vcl.Forms.Unit.Screen.FActiveForm == this) Elrevia.Vcl.Forms.Unit.Screen.FActiveForm = Active;
      // The earlier form is activated and its active control focused.
      if (Active != null && Active.FWindow is WF.Form && Active.FWindow.Visible)
      {
        ((WF.Form)Active.FWindow).Activate();
        // As Delphi's WM_ACTIVATE: the reactivated form's active control has the focus again.
        if (Active.FActiveControl != null && Active.FActiveControl.CanFocus()) Active.FActiveControl.SetFocus();
      }
      return FModalResult;
    }

    void ModalShown(object Sender, EventArgs E)
    {
      // ShowDialog makes the window visible itself, so the window state and the focus are applied
      // here, once it is shown.
      ApplyWindowState();
      FWindow.BringToFront(); // a window shown again keeps its place in the X stacking order
      if (FActiveControl != null && FActiveControl.CanFocus()) FActiveControl.SetFocus();
    }

    /// <summary>Setting a non-zero ModalResult on a modal form closes it (after OnCloseQuery and
    /// OnClose agree), as Delphi's modal loop does.</summary>
    [Browsable(false)]
    public TModalResult ModalResult
    {
      get { return FModalResult; }
      set
      {
        FModalResult = value;
        // The close is posted rather than run at once, so a handler that sets ModalResult (a
        // button click) finishes first; once a close is accepted, FClosingWindow stops further
        // posts.
        if (IsModal && value != 0 && FWindow != null && !FClosingWindow)
          FWindow.BeginInvoke(new Action(CloseModal));
      }
    }

    internal void HandleError(Exception E)
    {
      // The exception is stored as the current one before the application's handler is called.
      Elrevia.Delphi.Units.System.CurrentDelphiException = E;
      Elrevia.Vcl.Forms.Unit.Application.HandleException(this);
    }

    void CloseModal()
    {
      try { DoCloseModal(); }
      catch (Exception E) { FModalResult = 0; HandleError(E); }
    }

    void DoCloseModal()
    {
      // The state is checked again, because it may have changed between posting and running.
      if (!IsModal || FModalResult == 0 || FWindow == null) return;
      TCloseAction Action = TCloseAction.caNone;
      // A refusing OnCloseQuery leaves caNone; OnClose may also set caNone. Either way ModalResult
      // goes back to 0 and the form stays.
      if (CloseQuery())
      {
        Action = TCloseAction.caHide;
        DoClose(ref Action);
      }
      if (Action == TCloseAction.caNone) { FModalResult = 0; return; }
      // FClosingWindow is set before DialogResult, so OnFormClosing lets this close through;
      // DialogResult only ends ShowDialog, and the VCL result stays in FModalResult.
      FClosingWindow = true;
      ((WF.Form)FWindow).DialogResult = WF.DialogResult.OK;
      // caFree frees the form after ShowModal has returned, since Release posts the free.
      if (Action == TCloseAction.caFree) Release();
    }

    public virtual bool CloseQuery()
    {
      // With no OnCloseQuery handler, the form may always close.
      bool CanClose = true;
      if (FOnCloseQuery != null) FOnCloseQuery(this, ref CanClose);
      return CanClose;
    }

    /// <summary>Closes the form: a modal one through ModalResult; otherwise OnCloseQuery, then
    /// OnClose's action (hide, free, minimize); the main form ends the application.</summary>
    public void Close()
    {
      // Close does nothing while the layout is being read.
      if ((FFormState & TFormState.fsCreating) != 0) return;
      if (IsModal) { ModalResult = TModalResult.mrCancel; return; }
      if (!CloseQuery()) return;
      // The main form's default action is caFree, other forms' is caHide; OnClose may change it.
      TCloseAction Action = Elrevia.Vcl.Forms.Unit.Application.FMainForm == this ? TCloseAction.caFree : TCloseAction.caHide;
      DoClose(ref Action);
      if (Action == TCloseAction.caNone) return;
      // Closing the main form with any action but caNone ends the application; hide, minimize and
      // free are not applied then.
      if (Elrevia.Vcl.Forms.Unit.Application.FMainForm == this) { Elrevia.Vcl.Forms.Unit.Application.Terminate(); return; }
      switch (Action)
      {
        case TCloseAction.caHide: Hide(); break;
        case TCloseAction.caMinimize: WindowState = TWindowState.wsMinimized; break;
        case TCloseAction.caFree: Release(); break;
      }
    }

    /// <summary>Frees the form once the messages being handled now are done.</summary>
    public void Release()
    {
      // The free is posted to the window, so it runs after the current message is handled; a form
      // without a handle is freed at once.
      if (FWindow != null && FWindow.IsHandleCreated) FWindow.BeginInvoke(new Action(this.Free));
      else this.Free();
    }

    [MessageMethod(CU.CM_ACTIVATE)]
    public virtual void CMActivate(ref TMessage Message)
    {
      // Any form that activates becomes the screen's active form before OnActivate fires.
      Elrevia.Vcl.Forms.Unit.Screen.FActiveForm = this;
      Activate();
    }

    [MessageMethod(CU.CM_DEACTIVATE)]
    public virtual void CMDeactivate(ref TMessage Message) { Deactivate(); }

    /// <summary>WM_CLOSE (a posted close, Terminate Program) runs the form's own Close, also while
    /// another form or box is modal.</summary>
    [MessageMethod(MU.WM_CLOSE)]
    public virtual void WMClose(ref TMessage Message) { Close(); }

    /// <summary>Default and Cancel buttons: the key goes to the controls (CM_DIALOGKEY).</summary>
    public override void CMDialogKey(ref TWMKey Message)
    {
      TMessage M = Message;
      // The key is offered to the child controls as a broadcast message.
      Broadcast(ref M);
    }

    /// <summary>A key that is a shortcut of the form's menu or of one of its action lists runs it.</summary>
    public virtual bool IsShortCut(ref TWMKey Message)
    {
      // The menu is tried first, then the action lists the form owns, in component order; the
      // first match handles the key.
      if (FMenu != null && FMenu.IsShortCut(ref Message)) return true;
      for (int I = 0; I < ComponentCount; I++)
      {
        TCustomActionList L = get_Components(I) as TCustomActionList;
        if (L != null && L.IsShortCut(ref Message)) return true;
      }
      return false;
    }

    // ---------------------------------------------------------------- focus
    [Browsable(false)]
    public TWinControl ActiveControl
    {
      get { return FActiveControl; }
      // The control is stored even while the form is hidden; SetVisible and ModalShown focus it
      // when the form shows.
      set { FActiveControl = value; if (value != null && Showing && value.CanFocus()) value.SetFocus(); }
    }

    // As Delphi's SetFocusedControl: the form whose control takes the focus is the screen's active form.
    internal void SetFocusedControl(TWinControl Control)
    {
      FActiveControl = Control; FFocusedControl = Control;
      // Only a top-level form becomes the screen's active form; a docked form's focus does not
      // change it.
      if (FParent == null) Elrevia.Vcl.Forms.Unit.Screen.FActiveForm = this;
    }

    internal void FocusControl(TWinControl Control)
    {
      FActiveControl = Control;
      // A control without a window gets one first, so it can take the focus.
      if (Control.FWindow == null) Control.HandleNeeded();
      if (Control.FWindow != null && Control.FWindow.CanFocus) Control.FWindow.Focus();
    }

    public override void SetFocus()
    {
      // A top-level form is focused by activating its window.
      if (FWindow is WF.Form) ((WF.Form)FWindow).Activate(); else base.SetFocus();
    }

    // ---------------------------------------------------------------- properties
    public TFormBorderStyle BorderStyle { get { return FBorderStyle; } set { FBorderStyle = value; if (FWindow is WF.Form) ApplyBorder((WF.Form)FWindow); } }
    public TBorderIcons BorderIcons { get { return FBorderIcons; } set { FBorderIcons = value; if (FWindow is WF.Form) ApplyBorder((WF.Form)FWindow); } }
    /// <summary>
    /// Position is read only by ApplyPosition on the first showing, so changing it after that has
    /// no effect here.
    /// </summary>
    public TPosition Position { get { return FPosition; } set { FPosition = value; } }
    public TFormStyle FormStyle { get { return FFormStyle; } set { FFormStyle = value; if (FWindow is WF.Form) ((WF.Form)FWindow).TopMost = value == TFormStyle.fsStayOnTop; } }
    public TWindowState WindowState
    {
      get
      {
        WF.Form F = FWindow as WF.Form;
        // While the window is visible, the getter reads its real state, so a user's maximize or
        // minimize is reported; a hidden form reports the last stored state.
        if (F != null && F.Visible)
          FWindowState = F.WindowState == WF.FormWindowState.Maximized ? TWindowState.wsMaximized : F.WindowState == WF.FormWindowState.Minimized ? TWindowState.wsMinimized : TWindowState.wsNormal;
        return FWindowState;
      }
      // On a hidden form the new state is stored and applied when the form shows.
      set { FWindowState = value; if (FWindow != null && FWindow.Visible) ApplyWindowState(); }
    }
    public bool KeyPreview { get { return FKeyPreview; } set { FKeyPreview = value; } }
    public TMainMenu Menu
    {
      get { return FMenu; }
      // Setting the menu also swaps the menu bar of an existing window; null removes it.
      set { FMenu = value; if (FWindow is WF.Form) ((WF.Form)FWindow).Menu = value != null ? value.WindowMenu : null; }
    }
    public TIcon Icon { get { return FIcon; } set { FIcon = value; } }
    /// <summary>The monitor the form is on.</summary>
    public TMonitor Monitor { get { return Elrevia.Vcl.Forms.Unit.Screen.MonitorFromWindow(HandleAllocated() ? Handle : 0u); } }
    /// <summary>The form designer (IDE design time only): null at run time.</summary>
    public IDesignerHook Designer { get { return FDesigner; } set { FDesigner = value; } }
    internal IDesignerHook FDesigner;
    /// <summary>
    /// A null value is stored as an empty string, so these properties never return null.
    /// </summary>
    public string HelpFile { get { return FHelpFile; } set { FHelpFile = value ?? ""; } }
    public string HelpKeyword { get { return FHelpKeyword; } set { FHelpKeyword = value ?? ""; } }
    public bool Active { get { return Elrevia.Vcl.Forms.Unit.Screen.FActiveForm == this; } }
    public int PixelsPerInch { get { return FPixelsPerInch; } set { FPixelsPerInch = value; } }
    /// <summary>The design font's text height and scaling switch of the layout (forms are not
    /// rescaled here: the layouts are made for 96 pixels per inch).</summary>
    public int TextHeight { get { return FTextHeight; } set { FTextHeight = value; } }
    /// <summary>
    /// TextHeight, Scaled and OldCreateOrder are only stored: nothing in this class reads them.
    /// </summary>
    public bool Scaled { get { return FScaled; } set { FScaled = value; } }
    public bool OldCreateOrder { get { return FOldCreateOrder; } set { FOldCreateOrder = value; } }
    /// <summary>
    /// The defaults match layouts made for 96 pixels per inch with a 13-pixel text height.
    /// </summary>
    internal int FPixelsPerInch = 96, FTextHeight = 13;
    internal bool FScaled = true, FOldCreateOrder;

    /// <summary>
    /// The get_ and set_ accessors read or replace the whole handler; the event's add and remove
    /// combine handlers into a multicast delegate and take them out again.
    /// </summary>
    public TNotifyEvent get_OnCreate() { return FOnCreate; }

    public void set_OnCreate(TNotifyEvent Value) { FOnCreate = Value; }

    public event TNotifyEvent OnCreate { add { FOnCreate = (TNotifyEvent)Delegate.Combine(FOnCreate, value); } remove { FOnCreate = (TNotifyEvent)Delegate.Remove(FOnCreate, value); } }
    public TNotifyEvent get_OnDestroy() { return FOnDestroy; }
    public void set_OnDestroy(TNotifyEvent Value) { FOnDestroy = Value; }
    public event TNotifyEvent OnDestroy { add { FOnDestroy = (TNotifyEvent)Delegate.Combine(FOnDestroy, value); } remove { FOnDestroy = (TNotifyEvent)Delegate.Remove(FOnDestroy, value); } }
    public TNotifyEvent get_OnShow() { return FOnShow; }
    public void set_OnShow(TNotifyEvent Value) { FOnShow = Value; }
    public event TNotifyEvent OnShow { add { FOnShow = (TNotifyEvent)Delegate.Combine(FOnShow, value); } remove { FOnShow = (TNotifyEvent)Delegate.Remove(FOnShow, value); } }
    public TNotifyEvent get_OnHide() { return FOnHide; }
    public void set_OnHide(TNotifyEvent Value) { FOnHide = Value; }
    public event TNotifyEvent OnHide { add { FOnHide = (TNotifyEvent)Delegate.Combine(FOnHide, value); } remove { FOnHide = (TNotifyEvent)Delegate.Remove(FOnHide, value); } }
    public TNotifyEvent get_OnActivate() { return FOnActivate; }
    public void set_OnActivate(TNotifyEvent Value) { FOnActivate = Value; }
    public event TNotifyEvent OnActivate { add { FOnActivate = (TNotifyEvent)Delegate.Combine(FOnActivate, value); } remove { FOnActivate = (TNotifyEvent)Delegate.Remove(FOnActivate, value); } }
    public TNotifyEvent get_OnDeactivate() { return FOnDeactivate; }
    public void set_OnDeactivate(TNotifyEvent Value) { FOnDeactivate = Value; }
    public event TNotifyEvent OnDeactivate { add { FOnDeactivate = (TNotifyEvent)Delegate.Combine(FOnDeactivate, value); } remove { FOnDeactivate = (TNotifyEvent)Delegate.Remove(FOnDeactivate, value); } }
    public TNotifyEvent get_OnPaint() { return FOnPaint; }
    public void set_OnPaint(TNotifyEvent Value) { FOnPaint = Value; }
    public event TNotifyEvent OnPaint { add { FOnPaint = (TNotifyEvent)Delegate.Combine(FOnPaint, value); } remove { FOnPaint = (TNotifyEvent)Delegate.Remove(FOnPaint, value); } }
    public TCloseEvent get_OnClose() { return FOnClose; }
    public void set_OnClose(TCloseEvent Value) { FOnClose = Value; }
    public event TCloseEvent OnClose { add { FOnClose = (TCloseEvent)Delegate.Combine(FOnClose, value); } remove { FOnClose = (TCloseEvent)Delegate.Remove(FOnClose, value); } }
    public TCloseQueryEvent get_OnCloseQuery() { return FOnCloseQuery; }
    public void set_OnCloseQuery(TCloseQueryEvent Value) { FOnCloseQuery = Value; }
    public event TCloseQueryEvent OnCloseQuery { add { FOnCloseQuery = (TCloseQueryEvent)Delegate.Combine(FOnCloseQuery, value); } remove { FOnCloseQuery = (TCloseQueryEvent)Delegate.Remove(FOnCloseQuery, value); } }

    public override void WMPaint(ref TWMPaint Message)
    {
      base.WMPaint(ref Message);
    }

    protected internal override void PaintWindow([Elrevia.Vcl.Windows.HDC] uint DC)
    {
      // The canvas work is skipped when no OnPaint handler is assigned.
      if (FOnPaint == null) return;
      // The canvas is locked and bound to the paint DC only for the Paint call; the handle goes
      // back to 0 afterwards, so the canvas never keeps a DC that is no longer valid.
      FCanvas.Lock();
      try
      {
        FCanvas.Handle = DC;
        try { Paint(); }
        finally { FCanvas.Handle = 0; }
      }
      finally { FCanvas.Unlock(); }
    }

    internal TControlCanvas FCanvas = new TControlCanvas();
    /// <summary>
    /// The canvas is tied to this form the first time Canvas is read.
    /// </summary>
    [Browsable(false)] public TCanvas Canvas { get { if (FCanvas.FControl == null) FCanvas.Control = this; return FCanvas; } }

    [ComVisible(false), CLSCompliant(false)]
    public class ks : TScrollingWinControl.ScrollingWinControlMetaclass
    {
      public static new ks Instance = new ks();
      /// <summary>
      /// The class reference of TCustomForm, whose parent is the scrolling control's class
      /// reference.
      /// </summary>
      public ks() { FInstanceTypeHandle = typeof(TCustomForm).TypeHandle; FClassParent = TScrollingWinControl.ScrollingWinControlMetaclass.Instance; }
      /// <summary>CreateNew: the virtual constructor of an empty form, for each marker type.</summary>
      public virtual object __n031d950c2947446590b0e203(Component AOwner, int Dummy = 0, apq d = default(apq)) { return base.CreateInstance(new object[] { AOwner, Dummy, d }); }
      public virtual object __n031d950c2947446590b0e203(Component AOwner, int Dummy, Elrevia.Vcl.Forms.ahi d) { return base.CreateInstance(new object[] { AOwner, Dummy, d }); }
      public virtual object __n031d950c2947446590b0e203(Component AOwner, int Dummy, TNewDialog d) { return base.CreateInstance(new object[] { AOwner, Dummy, d }); }
      /// <summary>
      /// This overload goes through the virtual CreateNewInstance, so a descendant that overrides
      /// that method changes how it creates.
      /// </summary>
      public virtual object __n031d950c2947446590b0e203(Component AOwner, int Dummy, ReservedOption d) { return CreateNewInstance(AOwner, Dummy, d); }
      public virtual object CreateNewInstance(Component AOwner, int Dummy, ReservedOption d) { return base.CreateInstance(new object[] { AOwner, Dummy, d }); }
      /// <summary>
      /// Create with a TCreateNew marker makes an empty form through the CreateNew constructor.
      /// </summary>
      public virtual object Create(Component AOwner, int Dummy, TCreateNew CreateNew) { return base.CreateInstance(new object[] { AOwner, Dummy, CreateNew }); }
    }
  }

  /// <summary>
  /// TForm's constructors only forward; Create with just an owner reads the layout for any
  /// descendant, but not for TForm itself.
  /// </summary>
  [TUnitName("Elrevia.Vcl.Forms")]
  public class TForm : TCustomForm
  {
    public TForm(Component AOwner) : base(AOwner) { }
    public TForm(Component AOwner, int Dummy, apq d) : base(AOwner, Dummy, d) { }
    public TForm(Component AOwner, int Dummy, TControl.__TEnumCreateNew d) : base(AOwner, Dummy, d) { }
    public TForm(Component AOwner, int Dummy, TCreateNew d) : base(AOwner, Dummy, d) { }
    public TForm(Component AOwner, int Dummy, Elrevia.Vcl.Forms.ahi d) : base(AOwner, Dummy, d) { }
    public TForm(Component AOwner, int Dummy, ReservedOption d) : base(AOwner, Dummy, d) { }
    public TForm(Component AOwner, int Dummy, TNewDialog d) : base(AOwner, Dummy, d) { }

    /// <summary>
    /// As with TCustomForm, the class constructor of Units.Forms runs before TForm is used.
    /// </summary>
    static TForm() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Forms).TypeHandle); }

    public void Tile() { }
    public void Next() { }
    public void Previous() { }

    /// <summary>
    /// Each class in this chain describes TForm instances and names TCustomForm's class reference
    /// as its parent; each keeps one shared object in a static field.
    /// </summary>
    [ComVisible(false), CLSCompliant(false)]
    public class ln : TCustomForm.ks
    {
      public static ln bda;
      public ln() { FInstanceTypeHandle = typeof(TForm).TypeHandle; FClassParent = TCustomForm.ks.Instance; }
      /// <summary>
      /// The static constructor creates the shared object, then makes sure TForm's class
      /// constructor has run.
      /// </summary>
      static ln() { bda = new ln(); RuntimeHelpers.RunClassConstructor(typeof(TForm).TypeHandle); }
    }

    [ComVisible(false), CLSCompliant(false)]
    public class po : ln
    {
      public static po bqa;
      public po() { FInstanceTypeHandle = typeof(TForm).TypeHandle; FClassParent = TCustomForm.ks.Instance; }
      static po() { bqa = new po(); }
    }

    [ComVisible(false), CLSCompliant(false)]
    public class _Class : po
    {
      public static new _Class Instance = new _Class();
      public _Class() { FInstanceTypeHandle = typeof(TForm).TypeHandle; FClassParent = TCustomForm.ks.Instance; }
    }

    [ComVisible(false), CLSCompliant(false)]
    public class FormMetaclass : _Class
    {
      public static FormMetaclass FormPrototype = new FormMetaclass();
      public FormMetaclass() { FInstanceTypeHandle = typeof(TForm).TypeHandle; FClassParent = TCustomForm.ks.Instance; }
    }

    [ComVisible(false), CLSCompliant(false)]
    public class FormFactoryBase : FormMetaclass
    {
      public static FormFactoryBase ask = new FormFactoryBase();
      public FormFactoryBase() { FInstanceTypeHandle = typeof(TForm).TypeHandle; FClassParent = TCustomForm.ks.Instance; }
    }
  }

  /// <summary>"class of TForm" under the name TFormClass.</summary>
  [ComVisible(false), CLSCompliant(false)]
  public class TFormClass : TForm.FormFactoryBase
  {
    /// <summary>
    /// The shared class-reference object; it describes TForm instances like the chain it derives
    /// from.
    /// </summary>
    public static new TFormClass Instance = new TFormClass();
    public TFormClass() { FInstanceTypeHandle = typeof(TForm).TypeHandle; FClassParent = TCustomForm.ks.Instance; }
  }

  public partial class TCustomFrame
  {
    [ComVisible(false), CLSCompliant(false)]
    public class qf : TCustomFrameMetaclass
    {
      public static new qf Instance = new qf();
      /// <summary>
      /// The class reference of TCustomFrame, with the scrolling control's class reference as its
      /// parent.
      /// </summary>
      public qf() { FInstanceTypeHandle = typeof(TCustomFrame).TypeHandle; FClassParent = TScrollingWinControl.ScrollingWinControlMetaclass.Instance; }
    }
  }

  [TUnitName("Elrevia.Vcl.Forms")]
  public class TFrame : TCustomFrame
  {
    public TFrame(Component AOwner) : base(AOwner) { }

    [ComVisible(false), CLSCompliant(false)]
    public class FrameMetaclass : TCustomFrame.TCustomFrameMetaclass
    {
      public static new FrameMetaclass Instance = new FrameMetaclass();
      public FrameMetaclass() { FInstanceTypeHandle = typeof(TFrame).TypeHandle; FClassParent = TCustomFrame.TCustomFrameMetaclass.Instance; }
      /// <summary>
      /// Creating through this class reference always builds a TFrame, whichever owner is given.
      /// </summary>
      public override object CreateInstance(Component AOwner) { return new TFrame(AOwner); }
    }
  }
}
