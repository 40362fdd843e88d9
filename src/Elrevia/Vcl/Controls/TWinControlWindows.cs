// The Windows Forms side of TWinControl: the windows made for the controls (a double-buffered
// panel, the standard native window classes), and the translation of WinForms input into the
// window messages the VCL control's WindowProc receives.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using WF = System.Windows.Forms;
using Elrevia.Vcl.Types;
using CU = Elrevia.Vcl.Controls.Unit;
using MU = Elrevia.Vcl.Messages.Unit;
using WU = Elrevia.Vcl.Windows.Unit;

namespace Elrevia.Vcl
{
  internal static class TWinControlWindows
  {
    /// <summary>The window of a control without a native class: paints through WM_PAINT.</summary>
    internal class VclPanel : WF.Panel
    {
      internal TWinControl Owner;
      public VclPanel(TWinControl AOwner)
      {
        Owner = AOwner;
        SetStyle(WF.ControlStyles.OptimizedDoubleBuffer | WF.ControlStyles.AllPaintingInWmPaint | WF.ControlStyles.UserPaint | WF.ControlStyles.ResizeRedraw | WF.ControlStyles.Selectable, true);
      }
      protected override void OnPaint(WF.PaintEventArgs e)
      {
        base.OnPaint(e);
        PaintVcl(Owner, this, e.Graphics);
      }
    }

    static WF.ToolTip FHintWindow;
    /// <summary>The tooltip that shows the controls' hints (made with the first window).</summary>
    static WF.ToolTip HintWindow
    {
      get
      {
        // The tooltip is created once on first use and shared by every window, with one Popup
        // handler hooked at that point.
        if (FHintWindow == null)
        {
          FHintWindow = new WF.ToolTip();
          // CM_HINTSHOW lets the control cancel its hint (Result 1), as the VCL's hint machinery does.
          FHintWindow.Popup += (s, e) =>
          {
            // Maps the WinForms window back to its TWinControl. A window not made for a control
            // shows its tip unchanged.
            TWinControl W = TWinControl.FindWindowControl(e.AssociatedControl);
            if (W == null) return;
            // The hint belongs to the graphic child under the mouse if there is one, otherwise to
            // the windowed control. HintStr is that control's short hint, with the cursor in its
            // client coordinates.
            TControl C = W.FMouseControl ?? W;
            THintInfo I = new THintInfo();
            I.HintControl = C; I.HintStr = CU.GetShortHint(C.FHint); I.CursorPos = C.ScreenToClient(CU.Mouse.CursorPos);
            I.CursorRect = C.ClientRect; I.HideTimeout = FHintWindow.AutoPopDelay;
            if (!C.DoHintShow(ref I)) e.Cancel = true;
          };
        }
        return FHintWindow;
      }
    }

    /// <summary>Sends WM_PAINT with an HDC for the WinForms Graphics.</summary>
    internal static void PaintVcl(TWinControl C, WF.Control W, System.Drawing.Graphics G)
    {
      if (C == null || C.FWindow != W) return;
      uint DC = TCanvas.DCFromGraphics(G);
      try { Send(C, MU.WM_PAINT, (int)DC, 0); }
      finally { TCanvas.ReleaseDC(DC); }
    }

    /// <summary>A message from the window to the control (Delphi's MainWndProc): an exception
    /// goes to Application.HandleException and the message loop goes on.</summary>
    internal static TMessage Send(TWinControl C, int Msg, int WParam, int LParam)
    {
      TMessage M = new TMessage(Msg, WParam, LParam);
      C.MainWndProc(ref M);
      return M;
    }

    static int MouseKeys(WF.MouseButtons B)
    {
      int K = 0;
      if ((B & WF.MouseButtons.Left) != 0) K |= 1;
      if ((B & WF.MouseButtons.Right) != 0) K |= 2;
      if ((B & WF.MouseButtons.Middle) != 0) K |= 0x10;
      WF.Keys M = WF.Control.ModifierKeys;
      if ((M & WF.Keys.Shift) != 0) K |= 4;
      if ((M & WF.Keys.Control) != 0) K |= 8;
      return K;
    }

    static int Pt(int X, int Y) { return (Y << 16) | (X & 0xFFFF); }

    /// <summary>Sets up a new window from the control and connects its events.</summary>
    internal static void Attach(TWinControl C, WF.Control W, TCreateParams P)
    {
      // The window stays hidden while it is set up; the bounds and tab settings are skipped for a
      // Form, whose placement is left to the form. Each handler attached below first checks that W
      // is still the control's FWindow, so events from a window the control has since replaced do
      // nothing.
      W.Visible = false;
      if (!(W is WF.Form))
      {
        W.SetBounds(C.FLeft, C.FTop, C.FWidth, C.FHeight);
        W.TabStop = C.FTabStop;
        // The tab order is the control's position in its parent's FTabList, so a control missing
        // from that list keeps the WinForms default TabIndex.
        if (C.FParent != null && C.FParent.FTabList.IndexOf(C) >= 0) W.TabIndex = C.FParent.FTabList.IndexOf(C);
      }
      if (C.FText != "") W.Text = C.FText;
      W.Enabled = C.FEnabled;
      ApplyFont(C);
      ApplyColor(C);
      ApplyHint(C);
      if (C.FCursor != TCursor.crDefault) W.Cursor = ToCursor(C.FCursor);

      // Runs when WinForms creates the native handle, which may be later than Attach. FHandle is
      // taken only while W is still the control's window, and RegisterHandle is called in either
      // case.
      W.HandleCreated += (s, e) => { if (C.FWindow == W) C.FHandle = (uint)W.Handle.ToInt32(); C.RegisterHandle(); };
      // WinForms counts a click on from the one before until the button comes up on the window; when
      // a double-click ran a modal dialog, the release went to that dialog and the next press is a
      // single click, as Windows has it.
      bool Released = true;
      // A press becomes the matching button-down message. A second click of a pair becomes the
      // double-click message, which Windows numbers two above the button-down one. It does so only
      // if the previous press was released on this window.
      W.MouseDown += (s, e) =>
      {
        if (C.FWindow != W) return;
        int Msg = e.Button == WF.MouseButtons.Right ? MU.WM_RBUTTONDOWN : e.Button == WF.MouseButtons.Middle ? MU.WM_MBUTTONDOWN : MU.WM_LBUTTONDOWN;
        // For example, a left double-click gives WM_LBUTTONDOWN + 2. If a modal dialog swallowed
        // the last release, Released is still false and the press stays WM_LBUTTONDOWN.
        if (e.Clicks > 1 && Released) Msg += 2;
        Released = false;
        // As Windows gives a clicked control the focus (also when no window manager has activated the form).
        if (e.Button == WF.MouseButtons.Left && !W.Focused && C.FTabStop && W.CanSelect) W.Focus();
        // WParam carries every button held right now plus Shift and Control, not just the button
        // that changed. LParam carries the point in client coordinates.
        Send(C, Msg, MouseKeys(WF.Control.MouseButtons), Pt(e.X, e.Y));
      };
      W.MouseUp += (s, e) =>
      {
        Released = true;
        if (C.FWindow != W) return;
        int Msg = e.Button == WF.MouseButtons.Right ? MU.WM_RBUTTONUP : e.Button == WF.MouseButtons.Middle ? MU.WM_MBUTTONUP : MU.WM_LBUTTONUP;
        Send(C, Msg, MouseKeys(WF.Control.MouseButtons), Pt(e.X, e.Y));
      };
      // Unlike the button handlers, the move message builds its key state from e.Button.
      W.MouseMove += (s, e) => { if (C.FWindow == W) Send(C, MU.WM_MOUSEMOVE, MouseKeys(e.Button), Pt(e.X, e.Y)); };
      W.MouseEnter += (s, e) => { if (C.FWindow == W) Send(C, CU.CM_MOUSEENTER, 0, 0); };
      W.MouseLeave += (s, e) =>
      {
        if (C.FWindow != W) return;
        // A graphic child the mouse was over gets CM_MOUSELEAVE first, and FMouseControl is
        // cleared before that call. Only then does the windowed control itself get CM_MOUSELEAVE.
        if (C.FMouseControl != null) { TControl M = C.FMouseControl; C.FMouseControl = null; M.Perform(CU.CM_MOUSELEAVE, 0, 0); }
        Send(C, CU.CM_MOUSELEAVE, 0, 0);
      };
      W.MouseWheel += (s, e) =>
      {
        if (C.FWindow != W || C.FOnMouseWheel == null) return;
        bool Handled = false;
        // This reaches only the OnMouseWheel event and needs one to be assigned. The point is
        // converted to screen coordinates, and no window message is sent.
        C.FOnMouseWheel(C, TControl.KeysToShiftState(MouseKeys(e.Button)), e.Delta, C.ClientToScreen(new TPoint(e.X, e.Y)), ref Handled);
      };
      W.KeyDown += (s, e) =>
      {
        if (C.FWindow != W) return;
        TCustomForm SF = C.GetParentForm();
        // Pressing Shift, Control or Alt alone never counts as a shortcut. Any other key is tried
        // against the parent form's shortcuts, then the application's, and a match swallows the
        // key.
        if (SF != null && e.KeyCode != WF.Keys.ShiftKey && e.KeyCode != WF.Keys.ControlKey && e.KeyCode != WF.Keys.Menu)
        {
          // The 0x20000000 LParam bit is set only when Alt is down. It is passed so shortcut
          // matching and the handlers can see that Alt was held.
          TWMKey K = new TWMKey(new TMessage(CU.CN_KEYDOWN, (int)e.KeyCode, e.Alt ? 0x20000000 : 0));
          if (SF.IsShortCut(ref K) || Elrevia.Vcl.Forms.Unit.Application.IsShortCut(ref K)) { e.Handled = true; e.SuppressKeyPress = true; return; }
        }
        // The key first comes back to the control as CN_KEYDOWN (as Delphi reflects it), then WM_KEYDOWN.
        TMessage CN = Send(C, CU.CN_KEYDOWN, (int)e.KeyCode, e.Alt ? 0x20000000 : 0);
        // A handler eats the key by setting Result or by clearing WParam to zero. The key is then
        // not passed to WinForms and no WM_KEYDOWN follows.
        if (CN.Result != 0 || CN.WParam == 0) { e.Handled = true; e.SuppressKeyPress = true; return; }
        TMessage M = Send(C, e.Alt ? MU.WM_SYSKEYDOWN : MU.WM_KEYDOWN, (int)e.KeyCode, e.Alt ? 0x20000000 : 0);
        bool Eaten = M.Result != 0 || M.WParam == 0;
        // Return and Escape that no handler ate are offered to the parent form as CM_DIALOGKEY,
        // for default and cancel buttons. Return in a multiline text box is left out so it still
        // starts a new line.
        if (!Eaten && (e.KeyCode == WF.Keys.Return || e.KeyCode == WF.Keys.Escape) && !(W is WF.TextBoxBase && ((WF.TextBoxBase)W).Multiline && e.KeyCode == WF.Keys.Return))
        {
          TCustomForm F = C.GetParentForm();
          if (F != null && Send(F, CU.CM_DIALOGKEY, (int)e.KeyCode, 0).Result != 0) Eaten = true;
        }
        if (Eaten) { e.Handled = true; e.SuppressKeyPress = true; }
      };
      W.KeyPress += (s, e) =>
      {
        if (C.FWindow != W) return;
        TMessage M = Send(C, MU.WM_CHAR, e.KeyChar, 0);
        // A WM_CHAR handler can drop the character by zeroing WParam or setting Result. It can
        // also replace it by changing WParam; for example, setting WParam to 'A' types 'A' for a
        // pressed 'a'.
        if (M.WParam == 0 || M.Result != 0) e.Handled = true; else e.KeyChar = (char)M.WParam;
      };
      W.KeyUp += (s, e) =>
      {
        if (C.FWindow != W) return;
        TMessage M = Send(C, e.Alt ? MU.WM_SYSKEYUP : MU.WM_KEYUP, (int)e.KeyCode, e.Alt ? 0x20000000 : 0);
        if (M.Result != 0 || M.WParam == 0) e.Handled = true;
      };
      // CM_ENTER/CM_EXIT follow the WinForms Enter/Leave events, and WM_SETFOCUS/WM_KILLFOCUS
      // follow GotFocus/LostFocus.
      W.Enter += (s, e) => { if (C.FWindow == W) Send(C, CU.CM_ENTER, 0, 0); };
      W.Leave += (s, e) => { if (C.FWindow == W) Send(C, CU.CM_EXIT, 0, 0); };
      W.GotFocus += (s, e) => { if (C.FWindow == W) Send(C, MU.WM_SETFOCUS, 0, 0); };
      W.LostFocus += (s, e) => { if (C.FWindow == W) Send(C, MU.WM_KILLFOCUS, 0, 0); };
      W.Resize += (s, e) =>
      {
        // Size events are ignored while the control is still creating its window. FFromWindow is
        // raised only while WM_SIZE is handled, and the finally restores the previous value, also
        // when the handler throws.
        if (C.FWindow != W || C.FCreatingWindow) return;
        bool Old = C.FFromWindow;
        C.FFromWindow = true;
        // The new size is packed with Pt, width low and height high, as for WM_SIZE.
        try { Send(C, MU.WM_SIZE, 0, Pt(W.Width, W.Height)); }
        finally { C.FFromWindow = Old; }
      };
      W.Move += (s, e) =>
      {
        if (C.FWindow != W || C.FCreatingWindow) return;
        bool Old = C.FFromWindow;
        C.FFromWindow = true;
        // Same pattern as Resize, with the window's left and top packed into LParam.
        try { Send(C, MU.WM_MOVE, 0, Pt(W.Left, W.Top)); }
        finally { C.FFromWindow = Old; }
      };
      // VclPanel already paints in its OnPaint, and VclForm is excluded as well. Other native
      // windows are painted over only when the control has child controls to draw on top.
      if (!(W is VclPanel) && !(W is TCustomForm.VclForm))
        W.Paint += (s, e) => { if (C.FControls.Count > 0) PaintVcl(C, W, e.Graphics); };
    }

    /// <summary>SendMessage on a window the VCL does not own: the text and close messages.</summary>
    internal static int NativeDefault(WF.Control C, int Msg, int WParam, int LParam)
    {
      // With no window there is nothing to act on, and every message answers 0.
      if (C == null) return 0;
      switch (Msg)
      {
        // LParam is read as a pointer to a string; zero sets empty text. The 1 returned reports
        // success.
        case MU.WM_SETTEXT: C.Text = LParam == 0 ? "" : Marshal.PtrToStringAuto((IntPtr)LParam); return 1;
        case MU.WM_GETTEXTLENGTH: return C.Text.Length;
        // Only a Form can be closed this way. WM_CLOSE on any other window is accepted and does
        // nothing.
        case MU.WM_CLOSE: if (C is WF.Form) ((WF.Form)C).Close(); return 0;
        default: return 0;
      }
    }

    internal static void Detach(TWinControl C, WF.Control W)
    {
      // Removes W's tooltip text so the shared tooltip no longer refers to a window being dropped.
      if (FHintWindow != null) FHintWindow.SetToolTip(W, null);
    }

    internal static void ApplyFont(TWinControl C)
    {
      // WinForms throws ArgumentException for a value a control will not take. The throw is
      // swallowed, so the window keeps its previous font or color and the VCL properties keep the
      // new one.
      try
      {
        C.FWindow.Font = C.FFont.Font;
        C.FWindow.ForeColor = Elrevia.Vcl.Units.Graphics.ColorToDrawing(C.FFont.Color);
      }
      catch (ArgumentException) { }
    }

    internal static void ApplyColor(TWinControl C)
    {
      // For example, WinForms rejects a transparent BackColor on most controls; the failure is
      // ignored here.
      try { C.FWindow.BackColor = Elrevia.Vcl.Units.Graphics.ColorToDrawing(C.FColor); }
      catch (ArgumentException) { }
    }

    internal static void ApplyHint(TWinControl C)
    {
      // Without an effective ShowHint the hint is null, which removes any tooltip from the window.
      string H = C.EffectiveShowHint ? CU.GetShortHint(C.FHint) : null;
      SetHint(C, H);
    }

    /// <summary>The tooltip of a window (a graphic child's hint shows on its parent's window while
    /// the mouse is over the child).</summary>
    internal static void SetHint(TWinControl C, string H)
    {
      // A control without a window has nothing to attach a tooltip to, so nothing happens.
      if (C.FWindow == null) return;
      // The shared tooltip is on only while Application.FShowHint is true, or when there is no
      // Application yet. The setting therefore applies to every window, not just C's.
      HintWindow.Active = Elrevia.Vcl.Forms.Unit.Application == null || Elrevia.Vcl.Forms.Unit.Application.FShowHint;
      HintWindow.SetToolTip(C.FWindow, string.IsNullOrEmpty(H) ? null : H);
    }

    internal static WF.Cursor ToCursor(TCursor Cursor)
    {
      // Several VCL cursors share one WinForms cursor, for example crVSplit and crSizeNS both give
      // SizeNS. Any cursor not listed falls back to Default.
      switch (Cursor)
      {
        case TCursor.crArrow: return WF.Cursors.Arrow;
        case TCursor.crCross: return WF.Cursors.Cross;
        case TCursor.crIBeam: return WF.Cursors.IBeam;
        case TCursor.crSizeNESW: return WF.Cursors.SizeNESW;
        case TCursor.crSizeNS: case TCursor.crVSplit: return WF.Cursors.SizeNS;
        case TCursor.crSizeNWSE: return WF.Cursors.SizeNWSE;
        case TCursor.crSizeWE: case TCursor.crHSplit: return WF.Cursors.SizeWE;
        case TCursor.crUpArrow: return WF.Cursors.UpArrow;
        case TCursor.crHourGlass: case TCursor.crSQLWait: return WF.Cursors.WaitCursor;
        case TCursor.crDrag: case TCursor.crMultiDrag: return WF.Cursors.Hand;
        case TCursor.crNoDrop: case TCursor.crNo: return WF.Cursors.No;
        case TCursor.crAppStart: return WF.Cursors.AppStarting;
        case TCursor.crHelp: return WF.Cursors.Help;
        case TCursor.crHandPoint: return WF.Cursors.Hand;
        case TCursor.crSizeAll: return WF.Cursors.SizeAll;
        default: return WF.Cursors.Default;
      }
    }

    // ---------------------------------------------------------------- native notifications
    static void Command(TWinControl C, WF.Control W, int Code)
    {
      // The notification code goes in the high word of WParam and the control's handle in LParam.
      // For example, code 1 gives WParam 0x10000. Notifications from a window that is no longer
      // the control's are dropped.
      if (C.FWindow == W) Send(C, CU.CN_COMMAND, Code << 16, (int)C.FHandle);
    }

    /// <summary>CN_NOTIFY with an NMHDR in unmanaged memory; returns the handler's result.</summary>
    internal static int Notify(TWinControl C, int Code)
    {
      // The header lives in unmanaged memory only while the message is handled. It is freed in the
      // finally, so a handler must not keep the pointer past its return.
      IntPtr P = Elrevia.Vcl.Windows.Unit.LowAlloc(Marshal.SizeOf(typeof(tagNMHDR)));
      try
      {
        tagNMHDR H = new tagNMHDR();
        H.hwndFrom = C.FHandle; H.code = Code;
        Marshal.StructureToPtr(H, P, false);
        return Send(C, CU.CN_NOTIFY, 0, (int)P).Result;
      }
      finally { Elrevia.Vcl.Windows.Unit.LowFree(P); }
    }

    static void Scroll(TWinControl C, bool Vertical, int Code, int Pos)
    {
      // The position goes in the high word and the scroll code in the low 16 bits. For example,
      // code 5 at position 40 gives 0x280005.
      Send(C, Vertical ? CU.CN_VSCROLL : CU.CN_HSCROLL, (Pos << 16) | (Code & 0xFFFF), (int)C.FHandle);
    }

    /// <summary>Owner drawing: CN_DRAWITEM with a DRAWITEMSTRUCT whose hDC draws on the item.</summary>
    static void DrawItem(TWinControl C, WF.DrawItemEventArgs e, uint CtlType)
    {
      // A negative index (an empty list being drawn) only paints the background and never reaches
      // the control.
      if (e.Index < 0) { e.DrawBackground(); return; }
      uint DC = TCanvas.DCFromGraphics(e.Graphics);
      IntPtr P = Elrevia.Vcl.Windows.Unit.LowAlloc(Marshal.SizeOf(typeof(tagDRAWITEMSTRUCT)));
      try
      {
        tagDRAWITEMSTRUCT D = new tagDRAWITEMSTRUCT();
        // Every item is drawn whole. The selected, focus and disabled flags are carried over from
        // the WinForms state.
        D.CtlType = CtlType; D.itemID = (uint)e.Index; D.itemAction = (uint)WU.ODA_DRAWENTIRE;
        if ((e.State & WF.DrawItemState.Selected) != 0) D.itemState |= (uint)WU.ODS_SELECTED;
        if ((e.State & WF.DrawItemState.Focus) != 0) D.itemState |= (uint)WU.ODS_FOCUS;
        if ((e.State & WF.DrawItemState.Disabled) != 0) D.itemState |= (uint)WU.ODS_DISABLED;
        D.hwndItem = C.FHandle; D.hDC = DC;
        D.rcItem = new TRect(e.Bounds.Left, e.Bounds.Top, e.Bounds.Right, e.Bounds.Bottom);
        Marshal.StructureToPtr(D, P, false);
        Send(C, CU.CN_DRAWITEM, 0, (int)P);
      }
      finally { Elrevia.Vcl.Windows.Unit.LowFree(P); TCanvas.ReleaseDC(DC); }
    }

    static void MeasureItem(TWinControl C, WF.MeasureItemEventArgs e, uint CtlType)
    {
      IntPtr P = Elrevia.Vcl.Windows.Unit.LowAlloc(Marshal.SizeOf(typeof(tagMEASUREITEMSTRUCT)));
      try
      {
        tagMEASUREITEMSTRUCT M = new tagMEASUREITEMSTRUCT();
        M.CtlType = CtlType; M.itemID = (uint)e.Index; M.itemHeight = (uint)e.ItemHeight; M.itemWidth = (uint)e.ItemWidth;
        Marshal.StructureToPtr(M, P, false);
        Send(C, CU.CN_MEASUREITEM, 0, (int)P);
        // The structure is read back so a handler's itemHeight becomes the item's height. A
        // changed itemWidth is not applied.
        M = (tagMEASUREITEMSTRUCT)Marshal.PtrToStructure(P, typeof(tagMEASUREITEMSTRUCT));
        e.ItemHeight = (int)M.itemHeight;
      }
      finally { Elrevia.Vcl.Windows.Unit.LowFree(P); }
    }

    /// <summary>The standard native window classes and the WinForms controls that stand for them.</summary>
    internal static void RegisterStandardClasses()
    {
      TWinControl.RegisterWindowClass("BUTTON", (TWinControl C, ref TCreateParams P) =>
      {
        // The low four style bits pick the kind of button. A group box returns before a Click
        // handler is hooked, so it never sends CN_COMMAND.
        int Kind = (int)(P.Style & 0xF);
        WF.Control W;
        if (Kind == WU.BS_GROUPBOX)
          return new WF.GroupBox();
        if (Kind == WU.BS_CHECKBOX || Kind == WU.BS_AUTOCHECKBOX || Kind == WU.BS_3STATE || Kind == WU.BS_AUTO3STATE)
          W = new WF.CheckBox { AutoCheck = false, ThreeState = Kind == WU.BS_3STATE || Kind == WU.BS_AUTO3STATE };
        else if (Kind == WU.BS_RADIOBUTTON || Kind == WU.BS_AUTORADIOBUTTON)
          W = new WF.RadioButton { AutoCheck = false };
        else
          W = new WF.Button();
        W.Click += (s, e) => Command(C, W, 0);
        return W;
      });
      TWinControl.RegisterWindowClass("EDIT", (TWinControl C, ref TCreateParams P) =>
      {
        WF.TextBox W = new WF.TextBox();
        W.Multiline = (P.Style & WU.ES_MULTILINE) != 0;
        W.ReadOnly = (P.Style & WU.ES_READONLY) != 0;
        if (W.Multiline)
        {
          bool H = (P.Style & WU.WS_HSCROLL) != 0, V = (P.Style & WU.WS_VSCROLL) != 0;
          W.ScrollBars = H && V ? WF.ScrollBars.Both : H ? WF.ScrollBars.Horizontal : V ? WF.ScrollBars.Vertical : WF.ScrollBars.None;
          // Word wrap is on unless ES_AUTOHSCROLL is set, and only for multiline edits.
          W.WordWrap = (P.Style & WU.ES_AUTOHSCROLL) == 0;
          W.AcceptsReturn = true;
        }
        W.TextChanged += (s, e) => Command(C, W, 0x300);
        return W;
      });
      TWinControl.RegisterWindowClass("LISTBOX", (TWinControl C, ref TCreateParams P) =>
      {
        WF.ListBox W = new WF.ListBox();
        W.IntegralHeight = (P.Style & WU.LBS_NOINTEGRALHEIGHT) == 0;
        // When both multiple-selection styles are set, the extended one wins.
        W.SelectionMode = (P.Style & WU.LBS_EXTENDEDSEL) != 0 ? WF.SelectionMode.MultiExtended : (P.Style & WU.LBS_MULTIPLESEL) != 0 ? WF.SelectionMode.MultiSimple : WF.SelectionMode.One;
        if ((P.Style & WU.LBS_OWNERDRAWFIXED) != 0) W.DrawMode = WF.DrawMode.OwnerDrawFixed;
        else if ((P.Style & WU.LBS_OWNERDRAWVARIABLE) != 0) W.DrawMode = WF.DrawMode.OwnerDrawVariable;
        // WinForms raises DrawItem and MeasureItem only in an owner-draw DrawMode, so plain lists
        // never send CN_DRAWITEM or CN_MEASUREITEM.
        W.DrawItem += (s, e) => DrawItem(C, e, 2);
        W.MeasureItem += (s, e) => MeasureItem(C, e, 2);
        W.SelectedIndexChanged += (s, e) => Command(C, W, 1);
        W.DoubleClick += (s, e) => Command(C, W, 2);
        return W;
      });
      TWinControl.RegisterWindowClass("COMBOBOX", (TWinControl C, ref TCreateParams P) =>
      {
        WF.ComboBox W = new WF.ComboBox();
        // The low two style bits choose the style. Any value other than the drop-down-list or
        // simple style gives an editable drop-down.
        int Kind = (int)(P.Style & 3);
        W.DropDownStyle = Kind == WU.CBS_DROPDOWNLIST ? WF.ComboBoxStyle.DropDownList : Kind == WU.CBS_SIMPLE ? WF.ComboBoxStyle.Simple : WF.ComboBoxStyle.DropDown;
        if ((P.Style & WU.CBS_OWNERDRAWFIXED) != 0) W.DrawMode = WF.DrawMode.OwnerDrawFixed;
        else if ((P.Style & WU.CBS_OWNERDRAWVARIABLE) != 0) W.DrawMode = WF.DrawMode.OwnerDrawVariable;
        W.DrawItem += (s, e) => DrawItem(C, e, 3);
        W.MeasureItem += (s, e) => MeasureItem(C, e, 3);
        W.SelectedIndexChanged += (s, e) => Command(C, W, 1);
        W.TextUpdate += (s, e) => Command(C, W, 5);
        W.DropDown += (s, e) => Command(C, W, 7);
        W.DropDownClosed += (s, e) => Command(C, W, 8);
        return W;
      });
      TWinControl.RegisterWindowClass("SCROLLBAR", (TWinControl C, ref TCreateParams P) =>
      {
        bool V = (P.Style & WU.SBS_VERT) != 0;
        WF.ScrollBar W = V ? (WF.ScrollBar)new WF.VScrollBar() : new WF.HScrollBar();
        // The WinForms scroll type is passed as the code and NewValue as the position.
        W.Scroll += (s, e) => Scroll(C, V, (int)e.Type, e.NewValue);
        return W;
      });
      TWinControl.RegisterWindowClass("SysTabControl32", (TWinControl C, ref TCreateParams P) =>
      {
        WF.TabControl W = new WF.TabControl();
        // A nonzero result from the handler cancels the tab change before it happens. The second
        // notify reports it after.
        W.Selecting += (s, e) => { if (Notify(C, -552) != 0) e.Cancel = true; };
        W.SelectedIndexChanged += (s, e) => Notify(C, -551);
        return W;
      });
      TWinControl.RegisterWindowClass("SysTreeView32", (TWinControl C, ref TCreateParams P) => new WF.TreeView());
      TWinControl.RegisterWindowClass("SysListView32", (TWinControl C, ref TCreateParams P) => new WF.ListView());
      TWinControl.RegisterWindowClass("msctls_statusbar32", (TWinControl C, ref TCreateParams P) => new WF.StatusStrip { Dock = WF.DockStyle.None, SizingGrip = false });
      TWinControl.RegisterWindowClass("msctls_progress32", (TWinControl C, ref TCreateParams P) => new WF.ProgressBar());
      TWinControl.RegisterWindowClass("msctls_trackbar32", (TWinControl C, ref TCreateParams P) =>
      {
        WF.TrackBar W = new WF.TrackBar();
        // Style bit 2 selects a vertical track bar. Every value change, including keyboard and
        // code changes, is reported as SB_THUMBPOSITION.
        bool V = (P.Style & 2) != 0;
        W.Orientation = V ? WF.Orientation.Vertical : WF.Orientation.Horizontal;
        W.ValueChanged += (s, e) => Scroll(C, V, WU.SB_THUMBPOSITION, W.Value);
        return W;
      });
      TWinControl.RegisterWindowClass("ToolbarWindow32", (TWinControl C, ref TCreateParams P) => new WF.ToolStrip { Dock = WF.DockStyle.None, GripStyle = WF.ToolStripGripStyle.Hidden });
      TWinControl.RegisterWindowClass("ReBarWindow32", (TWinControl C, ref TCreateParams P) => new VclPanel(C));
      // One factory serves all five rich-edit class names registered below.
      TWindowFactory Rich = (TWinControl C, ref TCreateParams P) =>
      {
        WF.RichTextBox W = new WF.RichTextBox();
        W.ReadOnly = (P.Style & WU.ES_READONLY) != 0;
        W.TextChanged += (s, e) => Command(C, W, 0x300);
        return W;
      };
      foreach (string N in new string[] { "RichEdit", "RICHEDIT20A", "RICHEDIT20W", "RichEdit20A", "RichEdit20W" })
        TWinControl.RegisterWindowClass(N, Rich);
      TWinControl.RegisterWindowClass("STATIC", (TWinControl C, ref TCreateParams P) => new WF.Label());
      TWinControl.RegisterWindowClass("SysDateTimePick32", (TWinControl C, ref TCreateParams P) => new WF.DateTimePicker());
      TWinControl.RegisterWindowClass("SysMonthCal32", (TWinControl C, ref TCreateParams P) => new WF.MonthCalendar());
    }
  }
}
