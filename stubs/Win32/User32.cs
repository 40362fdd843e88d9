// Stand-in for user32.dll (window, message, input, cursor, metrics, message box and help
// functions of the Win32 API), the functions part of Elrevia.Vcl.Windows.Unit. A window handle is
// the Handle of a Windows Forms control; calls on it act on that control (Control.FromHandle).
// SendMessage and PostMessage reach the VCL through MessageHook, which the VCL core sets.
// The desktop's top-level windows are this X display's, read with libX11 (the clients that the
// window manager lists, or the root window's children when none runs): this program's forms by
// their handles, another program's windows by their X ids, whose title (WM_NAME) and class
// (WM_CLASS) GetWindowText and GetClassName read, and which WM_CLOSE asks to close
// (WM_DELETE_WINDOW).
namespace Elrevia.Vcl.Windows
{
  using System;
  using System.Collections.Generic;
  using System.Drawing;
  using System.Runtime.InteropServices;
  using System.Text;
  using System.Threading;
  using System.Windows.Forms;
  using DRect = System.Drawing.Rectangle;
  using Elrevia.Delphi;

  public partial class Unit
  {
    /// <summary>Set by the VCL core: delivers a message to the window procedure of the control
    /// with this handle (hwnd, msg, wParam, lParam) and returns its result.</summary>
    public static Func<IntPtr, int, int, int, int> MessageHook;
    /// <summary>Set by the VCL core: the default processing of a message (DefWindowProc).</summary>
    public static Func<IntPtr, int, int, int, int> DefWindowProcHook;

    private static Control Ctl(uint hWnd) { return hWnd == 0 ? null : Control.FromHandle(new IntPtr(hWnd)); }
    private static uint H(Control C) { return C == null ? 0u : (uint)C.Handle.ToInt64(); }

    // ---- Messages ----
    /// <summary>Delivers a message: to the window procedure set on the window with
    /// SetWindowLong(GWL_WNDPROC) when there is one (it passes on with CallWindowProc), else to the
    /// VCL through MessageHook.</summary>
    public static int SendMessage([HWND] uint hWnd, uint Msg, int wParam, int lParam)
    {
      TFNWndProc Proc = null;
      int Key;
      lock (WindowLongs) if (WindowLongs.TryGetValue(((long)hWnd << 8) ^ (GWL_WNDPROC & 0xFF), out Key)) lock (WndProcs) WndProcs.TryGetValue(Key, out Proc);
      if (Proc != null) return Proc(hWnd, Msg, wParam, lParam);
      if (MessageHook != null) return MessageHook(new IntPtr(hWnd), (int)Msg, wParam, lParam);
      Control C = Ctl(hWnd);
      if (C == null) return 0;
      switch ((int)Msg)
      {
        case Elrevia.Vcl.Messages.Unit.WM_SETTEXT: C.Text = lParam == 0 ? "" : System.Runtime.InteropServices.Marshal.PtrToStringAuto((IntPtr)lParam); return 1;
        case Elrevia.Vcl.Messages.Unit.WM_GETTEXTLENGTH: return C.Text.Length;
        case Elrevia.Vcl.Messages.Unit.WM_CLOSE: if (C is Form) ((Form)C).Close(); return 0;
        default: return 0;
      }
    }
    public static int SendMessage([HWND] uint hWnd, int Msg, int wParam, int lParam) { return SendMessage(hWnd, (uint)Msg, wParam, lParam); }

    /// <summary>Queues the message on the control's thread; false when there is no such window.</summary>
    public static BOOL PostMessage([HWND] uint hWnd, uint Msg, int wParam, int lParam)
    {
      Control C = Ctl(hWnd);
      if (C == null && hWnd != 0 && Msg == Elrevia.Vcl.Messages.Unit.WM_CLOSE) return XClose(hWnd);
      if (C == null || !C.IsHandleCreated) return false;
      C.BeginInvoke((MethodInvoker)delegate { SendMessage(hWnd, Msg, wParam, lParam); });
      return true;
    }
    public static BOOL PostMessage([HWND] uint hWnd, int Msg, int wParam, int lParam) { return PostMessage(hWnd, (uint)Msg, wParam, lParam); }

    public static int SendDlgItemMessage([HWND] uint hDlg, int nIDDlgItem, uint Msg, int wParam, int lParam)
    {
      uint Item = GetDlgItem(hDlg, nIDDlgItem);
      return Item == 0 ? 0 : SendMessage(Item, Msg, wParam, lParam);
    }

    public static int DefWindowProc([HWND] uint hWnd, uint Msg, int wParam, int lParam)
    {
      if (DefWindowProcHook != null) return DefWindowProcHook(new IntPtr(hWnd), (int)Msg, wParam, lParam);
      return (int)Msg == 0x84 ? HTCLIENT : 0;
    }
    public static int DefWindowProc([HWND] uint hWnd, int Msg, int wParam, int lParam) { return DefWindowProc(hWnd, (uint)Msg, wParam, lParam); }

    /// <summary>Window procedures stored by SetWindowLong(GWL_WNDPROC), by the value handed out.</summary>
    private static readonly Dictionary<int, TFNWndProc> WndProcs = new Dictionary<int, TFNWndProc>();
    private static readonly Dictionary<long, int> WindowLongs = new Dictionary<long, int>();

    public static int CallWindowProc(TFNWndProc lpPrevWndFunc, [HWND] uint hWnd, uint Msg, int wParam, int lParam)
    {
      return lpPrevWndFunc != null ? lpPrevWndFunc(hWnd, Msg, wParam, lParam) : DefWindowProc(hWnd, Msg, wParam, lParam);
    }
    public static int CallWindowProc(int lpPrevWndFunc, [HWND] uint hWnd, uint Msg, int wParam, int lParam)
    {
      TFNWndProc P;
      lock (WndProcs) WndProcs.TryGetValue(lpPrevWndFunc, out P);
      return CallWindowProc(P, hWnd, Msg, wParam, lParam);
    }
    public static int CallWindowProc(IntPtr lpPrevWndFunc, [HWND] uint hWnd, uint Msg, int wParam, int lParam) { return CallWindowProc(lpPrevWndFunc.ToInt32(), hWnd, Msg, wParam, lParam); }

    public static int GetWindowLong([HWND] uint hWnd, int nIndex)
    {
      int V;
      lock (WindowLongs) if (WindowLongs.TryGetValue(((long)hWnd << 8) ^ (nIndex & 0xFF), out V)) return V;
      Control C = Ctl(hWnd);
      if (C == null) return 0;
      switch (nIndex)
      {
        case GWL_STYLE:
          return (C.Visible ? WS_VISIBLE : 0) | (C.Enabled ? 0 : WS_DISABLED) | (C.Parent != null ? WS_CHILD : 0) | (C.TabStop ? WS_TABSTOP : 0);
        case GWL_HWNDPARENT: return (int)H(C.Parent ?? (C is Form ? ((Form)C).Owner : null));
        // Gives the control's TabIndex, unlike Windows, which gives the child window's identifier
        // as set when it was created.
        case GWL_ID: return C.TabIndex;
        default: return 0;
      }
    }
    public static int SetWindowLong([HWND] uint hWnd, int nIndex, int dwNewLong)
    {
      int Old = GetWindowLong(hWnd, nIndex);
      // Only recorded: a later GetWindowLong returns the stored value, but it is never applied to
      // the control, unlike Windows, where setting an index such as GWL_STYLE changes the window
      // itself.
      lock (WindowLongs) WindowLongs[((long)hWnd << 8) ^ (nIndex & 0xFF)] = dwNewLong;
      return Old;
    }
    /// <summary>Subclasses a window with a managed window procedure; the value returned stands for it
    /// in CallWindowProc.</summary>
    public static IntPtr SetWindowLong([HWND] uint hWnd, int nIndex, TFNWndProc dwNewLong)
    {
      int Key = dwNewLong == null ? 0 : System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(dwNewLong) | 0x40000000;
      lock (WndProcs) if (Key != 0) WndProcs[Key] = dwNewLong;
      return new IntPtr(SetWindowLong(hWnd, nIndex, Key));
    }
    public static IntPtr SetWindowLong([HWND] uint hWnd, int nIndex, IntPtr dwNewLong) { return new IntPtr(SetWindowLong(hWnd, nIndex, dwNewLong.ToInt32())); }

    // ---- Hooks (recorded; Windows Forms has no thread hooks to call them from) ----
    private static int NextHook = 0x2000;
    /// <summary>
    /// Nothing is installed in this stub: each call only hands out the next number from NextHook,
    /// and the hook procedure is never called, unlike Windows, which calls it for the events it
    /// hooks.
    /// </summary>
    public static uint SetWindowsHookEx(int idHook, Delegate lpfn, uint hmod, uint dwThreadId) { return (uint)Interlocked.Increment(ref NextHook); }
    public static BOOL UnhookWindowsHookEx(uint hhk) { return true; }
    /// <summary>
    /// Always 0 in this stub, unlike Windows, which passes the call on to the next hook in the
    /// chain and returns that hook's result.
    /// </summary>
    public static int CallNextHookEx(uint hhk, int nCode, int wParam, int lParam) { return 0; }
    public static int CallNextHookEx(uint hhk, int nCode, int wParam, IntPtr lParam) { return 0; }

    /// <summary>
    /// dwThreadId is ignored in this stub: it enumerates every open form of the program, unlike
    /// Windows, which enumerates only the windows of the given thread.
    /// </summary>
    public static BOOL EnumThreadWindows(uint dwThreadId, TFNWndEnumProc lpfn, int lParam)
    {
      foreach (Form F in new List<Form>(EnumForms()))
        if (lpfn(H(F), lParam) == 0) return false;
      return true;
    }
    private static IEnumerable<Form> EnumForms() { foreach (Form F in Application.OpenForms) yield return F; }

    /// <summary>
    /// Gives the managed thread id, unlike Windows, which gives the operating-system thread
    /// identifier.
    /// </summary>
    public static uint GetCurrentThreadId() { return (uint)Thread.CurrentThread.ManagedThreadId; }
    /// <summary>
    /// hWnd is ignored in this stub: the calling thread's id is returned, unlike Windows, which
    /// returns the thread that created the window.
    /// </summary>
    public static uint GetWindowThreadProcessId([HWND] uint hWnd, IntPtr lpdwProcessId) { return GetCurrentThreadId(); }
    public static uint GetWindowThreadProcessId([HWND] uint hWnd, out uint lpdwProcessId)
    {
      lpdwProcessId = (uint)System.Diagnostics.Process.GetCurrentProcess().Id;
      return GetCurrentThreadId();
    }

    // ---- Windows ----
    public static BOOL IsWindow([HWND] uint hWnd) { return Ctl(hWnd) != null; }
    public static BOOL IsChild([HWND] uint hWndParent, [HWND] uint hWnd)
    {
      Control P = Ctl(hWndParent), C = Ctl(hWnd);
      return P != null && C != null && P != C && P.Contains(C);
    }
    public static BOOL IsIconic([HWND] uint hWnd) { Form F = Ctl(hWnd) as Form; return F != null && F.WindowState == FormWindowState.Minimized; }

    public static uint GetDesktopWindow() { return (uint)XDefaultRootWindow(XDisplay()); }
    public static uint GetParent([HWND] uint hWnd)
    {
      Control C = Ctl(hWnd);
      return C == null ? 0 : H(C.Parent ?? (C is Form ? ((Form)C).Owner : null));
    }
    public static uint GetWindow([HWND] uint hWnd, uint uCmd)
    {
      Control C = Ctl(hWnd);
      // The desktop's first child takes the display's top-level windows afresh; the walk's next steps go along that list.
      if (hWnd == GetDesktopWindow() && uCmd == GW_CHILD) foreach (uint W in TopLevels = TopLevelWindows()) return W;
      if (C != null && uCmd == GW_CHILD) return C.Controls.Count > 0 ? H(C.Controls[0]) : 0;
      if (C != null && uCmd == GW_OWNER) return C is Form ? H(((Form)C).Owner) : 0;
      IList<uint> Siblings = new List<uint>();
      if (C != null && C.Parent != null) foreach (Control S in C.Parent.Controls) Siblings.Add(H(S));
      else Siblings = TopLevels.Contains(hWnd) ? TopLevels : TopLevelWindows();
      int I = Siblings.IndexOf(hWnd);
      if (I == -1) return 0;
      switch (uCmd)
      {
        case GW_HWNDFIRST: return Siblings[0];
        case GW_HWNDLAST: return Siblings[Siblings.Count - 1];
        case GW_HWNDNEXT: return I + 1 < Siblings.Count ? Siblings[I + 1] : 0;
        case GW_HWNDPREV: return I > 0 ? Siblings[I - 1] : 0;
      }
      return 0;
    }
    /// <summary>
    /// Always 0 in this stub, unlike Windows, which returns the child control with that identifier.
    /// So SendDlgItemMessage below always returns 0 without sending anything.
    /// </summary>
    public static uint GetDlgItem([HWND] uint hDlg, int nIDDlgItem) { return 0; }
    public static uint FindWindowEx([HWND] uint hWndParent, [HWND] uint hWndChildAfter, string lpszClass, IntPtr lpszWindow)
    {
      return FindWindowEx(hWndParent, hWndChildAfter, lpszClass, (string)null);
    }
    public static uint FindWindowEx([HWND] uint hWndParent, [HWND] uint hWndChildAfter, string lpszClass, string lpszWindow)
    {
      Control P = Ctl(hWndParent);
      IEnumerable<Control> List = P != null ? (IEnumerable<Control>)new List<Control>(ControlsOf(P)) : new List<Control>(EnumForms());
      bool Passed = hWndChildAfter == 0;
      foreach (Control C in List)
      {
        if (!Passed) { Passed = H(C) == hWndChildAfter; continue; }
        if ((lpszClass == null || string.Equals(ClassNameOf(C), lpszClass, StringComparison.OrdinalIgnoreCase))
          && (lpszWindow == null || C.Text == lpszWindow)) return H(C);
      }
      return 0;
    }
    // ---- This display's top-level windows (libX11) ----
    [DllImport("libX11.so.6")] private static extern IntPtr XOpenDisplay(IntPtr Name);
    [DllImport("libX11.so.6")] private static extern IntPtr XDefaultRootWindow(IntPtr Display);
    [DllImport("libX11.so.6")] private static extern int XQueryTree(IntPtr Display, IntPtr W, out IntPtr Root, out IntPtr Parent, out IntPtr Children, out int Count);
    [DllImport("libX11.so.6")] private static extern IntPtr XInternAtom(IntPtr Display, string Name, bool OnlyIfExists);
    [DllImport("libX11.so.6")] private static extern int XGetWindowProperty(IntPtr Display, IntPtr W, IntPtr Property, IntPtr Offset, IntPtr Length, bool Delete,
      IntPtr Type, out IntPtr ActualType, out int Format, out IntPtr Items, out IntPtr BytesAfter, out IntPtr Data);
    [DllImport("libX11.so.6")] private static extern int XFetchName(IntPtr Display, IntPtr W, out IntPtr Name);
    [DllImport("libX11.so.6")] private static extern int XGetClassHint(IntPtr Display, IntPtr W, out XClassHint Hint);
    [DllImport("libX11.so.6")] private static extern int XSendEvent(IntPtr Display, IntPtr W, bool Propagate, IntPtr Mask, ref XClientMessageEvent Event);
    [DllImport("libX11.so.6")] private static extern int XFlush(IntPtr Display);
    [DllImport("libX11.so.6")] private static extern int XFree(IntPtr Data);
    private struct XClassHint { public IntPtr res_name, res_class; }
    [StructLayout(LayoutKind.Sequential, Size = 192)] // the size of an XEvent
    private struct XClientMessageEvent { public int type; public IntPtr serial; public int send_event; public IntPtr display, window, message_type; public int format; public IntPtr data0, data1, data2, data3, data4; }
    private static IntPtr Display;
    private static List<uint> TopLevels = new List<uint>();
    /// <summary>This program's own connection to the X display (DISPLAY), opened on first use.</summary>
    private static IntPtr XDisplay() { return Display != IntPtr.Zero ? Display : (Display = XOpenDisplay(IntPtr.Zero)); }

    /// <summary>The display's top-level windows, bottom first: the clients that the window manager
    /// lists (_NET_CLIENT_LIST), else the root window's children; this program's shown forms (an X
    /// window holding the form's own) by their handles.</summary>
    private static List<uint> TopLevelWindows()
    {
      IntPtr D = XDisplay(), Root, Parent, Data, Type, Items, After;
      int N, Format;
      var Own = new Dictionary<uint, uint>();
      foreach (Form F in EnumForms())
      {
        XQueryTree(D, F.Handle, out Root, out Parent, out Data, out N);
        XFree(Data);
        Own[(uint)Parent] = H(F);
      }
      XGetWindowProperty(D, XDefaultRootWindow(D), XInternAtom(D, "_NET_CLIENT_LIST", false), IntPtr.Zero, (IntPtr)4096, false, (IntPtr)33 /* XA_WINDOW */,
        out Type, out Format, out Items, out After, out Data);
      N = (int)Items;
      if (Type == IntPtr.Zero) XQueryTree(D, XDefaultRootWindow(D), out Root, out Parent, out Data, out N);
      var L = new List<uint>();
      for (int i = 0; i < N; i++)
      {
        uint W = (uint)Marshal.ReadIntPtr(Data, i * IntPtr.Size), O;
        L.Add(Own.TryGetValue(W, out O) ? O : W);
      }
      XFree(Data);
      return L;
    }
    /// <summary>WM_CLOSE to another program's window: asks it to close, as a window manager does
    /// (WM_PROTOCOLS WM_DELETE_WINDOW).</summary>
    private static BOOL XClose(uint hWnd)
    {
      IntPtr D = XDisplay();
      var E = new XClientMessageEvent { type = 33 /* ClientMessage */, window = (IntPtr)hWnd, message_type = XInternAtom(D, "WM_PROTOCOLS", false), format = 32, data0 = XInternAtom(D, "WM_DELETE_WINDOW", false) };
      bool Sent = XSendEvent(D, (IntPtr)hWnd, false, IntPtr.Zero, ref E) != 0;
      XFlush(D);
      return Sent;
    }

    private static IEnumerable<Control> ControlsOf(Control P) { foreach (Control C in P.Controls) yield return C; }

    /// <summary>The Win32 class of a control: the one the VCL core registered for it through
    /// ClassNameHook, else the Windows Forms type name.</summary>
    public static Func<IntPtr, string> ClassNameHook;
    private static string ClassNameOf(Control C)
    {
      string S = ClassNameHook != null ? ClassNameHook(C.Handle) : null;
      return S ?? C.GetType().Name;
    }
    public static int GetClassName([HWND] uint hWnd, StringBuilder lpClassName, int nMaxCount)
    {
      Control C = Ctl(hWnd);
      if (C != null) return CopyOut(ClassNameOf(C), lpClassName, nMaxCount);
      if (hWnd == 0) return 0;
      XClassHint Hint;
      XGetClassHint(XDisplay(), (IntPtr)hWnd, out Hint);
      string S = Marshal.PtrToStringAnsi(Hint.res_class);
      XFree(Hint.res_name); XFree(Hint.res_class);
      return CopyOut(S, lpClassName, nMaxCount);
    }
    public static int GetWindowText([HWND] uint hWnd, StringBuilder lpString, int nMaxCount)
    {
      Control C = Ctl(hWnd);
      if (C != null) return CopyOut(C.Text, lpString, nMaxCount);
      if (hWnd == 0) return 0;
      IntPtr Name;
      XFetchName(XDisplay(), (IntPtr)hWnd, out Name);
      string S = Marshal.PtrToStringAnsi(Name);
      XFree(Name);
      return CopyOut(S, lpString, nMaxCount);
    }
    /// <summary>Copies S into the buffer (at most MaxCount - 1 characters); returns the length copied.</summary>
    internal static int CopyOut(string S, StringBuilder Buffer, int MaxCount)
    {
      S = S ?? "";
      if (MaxCount > 0 && S.Length > MaxCount - 1) S = S.Substring(0, MaxCount - 1);
      if (Buffer != null) { Buffer.Length = 0; Buffer.Append(S); }
      return S.Length;
    }

    public static BOOL ShowWindow([HWND] uint hWnd, int nCmdShow)
    {
      Control C = Ctl(hWnd);
      if (C == null) return false;
      bool Was = C.Visible;
      Form F = C as Form;
      switch (nCmdShow)
      {
        case SW_HIDE: C.Visible = false; break;
        case SW_SHOWMINIMIZED: case SW_MINIMIZE: case SW_SHOWMINNOACTIVE: if (F != null) F.WindowState = FormWindowState.Minimized; C.Visible = true; break;
        case SW_SHOWMAXIMIZED: if (F != null) F.WindowState = FormWindowState.Maximized; C.Visible = true; break;
        case SW_RESTORE: case SW_SHOWNORMAL: if (F != null) F.WindowState = FormWindowState.Normal; C.Visible = true; break;
        default: C.Visible = true; break;
      }
      return Was;
    }
    public static BOOL BringWindowToTop([HWND] uint hWnd)
    {
      Control C = Ctl(hWnd);
      if (C == null) return false;
      C.BringToFront();
      if (C is Form) ((Form)C).Activate();
      return true;
    }

    /// <summary>The window's bounds in screen coordinates (the screen for the desktop, 0).</summary>
    public static BOOL GetWindowRect([HWND] uint hWnd, out TRect lpRect)
    {
      Control C = Ctl(hWnd);
      DRect R = C == null ? Screen.PrimaryScreen.Bounds : C.Parent != null ? C.Parent.RectangleToScreen(C.Bounds) : C.Bounds;
      lpRect = new TRect(R.Left, R.Top, R.Right, R.Bottom);
      return hWnd == 0 || C != null;
    }
    public static BOOL GetClientRect([HWND] uint hWnd, out TRect lpRect)
    {
      Control C = Ctl(hWnd);
      Size S = C == null ? Screen.PrimaryScreen.Bounds.Size : C.ClientSize;
      lpRect = new TRect(0, 0, S.Width, S.Height);
      return hWnd == 0 || C != null;
    }
    public static BOOL GetWindowPlacement([HWND] uint hWnd, out tagWINDOWPLACEMENT lpwndpl)
    {
      lpwndpl = new tagWINDOWPLACEMENT();
      lpwndpl.length = (uint)System.Runtime.InteropServices.Marshal.SizeOf(typeof(tagWINDOWPLACEMENT));
      Control C = Ctl(hWnd);
      if (C == null) return false;
      Form F = C as Form;
      DRect R = F != null && F.WindowState != FormWindowState.Normal ? F.RestoreBounds : C.Bounds;
      lpwndpl.rcNormalPosition = new TRect(R.Left, R.Top, R.Right, R.Bottom);
      lpwndpl.showCmd = (uint)(!C.Visible ? SW_HIDE : F == null ? SW_SHOWNORMAL
        : F.WindowState == FormWindowState.Minimized ? SW_SHOWMINIMIZED : F.WindowState == FormWindowState.Maximized ? SW_SHOWMAXIMIZED : SW_SHOWNORMAL);
      return true;
    }

    public static BOOL SetWindowPos([HWND] uint hWnd, [HWND] uint hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags)
    {
      Control C = Ctl(hWnd);
      if (C == null) return false;
      BoundsSpecified B = BoundsSpecified.None;
      if ((uFlags & SWP_NOMOVE) == 0) B |= BoundsSpecified.Location;
      if ((uFlags & SWP_NOSIZE) == 0) B |= BoundsSpecified.Size;
      if (B != BoundsSpecified.None) C.SetBounds(X, Y, cx, cy, B);
      if ((uFlags & SWP_NOZORDER) == 0)
      {
        if (hWndInsertAfter == HWND_TOP) C.BringToFront();
        else if (hWndInsertAfter == HWND_BOTTOM) C.SendToBack();
        else if (C is Form && (int)hWndInsertAfter == HWND_TOPMOST) ((Form)C).TopMost = true;
        else if (C is Form && (int)hWndInsertAfter == HWND_NOTOPMOST) ((Form)C).TopMost = false;
      }
      if ((uFlags & SWP_SHOWWINDOW) != 0) C.Visible = true;
      if ((uFlags & SWP_HIDEWINDOW) != 0) C.Visible = false;
      return true;
    }

    /// <summary>Positions collected by DeferWindowPos and applied by EndDeferWindowPos.</summary>
    private static readonly Dictionary<int, List<object[]>> Defers = new Dictionary<int, List<object[]>>();
    private static int NextDefer = 0x3000;
    public static int BeginDeferWindowPos(int nNumWindows)
    {
      int Info = Interlocked.Increment(ref NextDefer);
      lock (Defers) Defers[Info] = new List<object[]>();
      return Info;
    }
    public static int DeferWindowPos(int hWinPosInfo, [HWND] uint hWnd, [HWND] uint hWndInsertAfter, int x, int y, int cx, int cy, uint uFlags)
    {
      lock (Defers)
      {
        List<object[]> L;
        if (!Defers.TryGetValue(hWinPosInfo, out L)) return 0;
        L.Add(new object[] { hWnd, hWndInsertAfter, x, y, cx, cy, uFlags });
      }
      return hWinPosInfo;
    }
    public static BOOL EndDeferWindowPos(int hWinPosInfo)
    {
      List<object[]> L;
      lock (Defers) { if (!Defers.TryGetValue(hWinPosInfo, out L)) return false; Defers.Remove(hWinPosInfo); }
      foreach (object[] P in L)
        SetWindowPos((uint)P[0], (uint)P[1], (int)P[2], (int)P[3], (int)P[4], (int)P[5], (uint)P[6]);
      return true;
    }

    public static BOOL ScreenToClient([HWND] uint hWnd, ref TPoint lpPoint)
    {
      Control C = Ctl(hWnd);
      if (C == null) return hWnd == 0;
      Point P = C.PointToClient(new Point(lpPoint.X, lpPoint.Y));
      lpPoint = new TPoint(P.X, P.Y);
      return true;
    }
    public static BOOL ClientToScreen([HWND] uint hWnd, ref TPoint lpPoint)
    {
      Control C = Ctl(hWnd);
      if (C == null) return hWnd == 0;
      Point P = C.PointToScreen(new Point(lpPoint.X, lpPoint.Y));
      lpPoint = new TPoint(P.X, P.Y);
      return true;
    }
    /// <summary>Converts points from one window's client coordinates to another's (0 = screen).</summary>
    public static int MapWindowPoints([HWND] uint hWndFrom, [HWND] uint hWndTo, TPoint[] lpPoints, uint cPoints)
    {
      Control From = Ctl(hWndFrom), To = Ctl(hWndTo);
      int DX = 0, DY = 0;
      if (From != null) { Point P = From.PointToScreen(Point.Empty); DX += P.X; DY += P.Y; }
      if (To != null) { Point P = To.PointToScreen(Point.Empty); DX -= P.X; DY -= P.Y; }
      for (int I = 0; I < cPoints && I < lpPoints.Length; I++) lpPoints[I] = new TPoint(lpPoints[I].X + DX, lpPoints[I].Y + DY);
      return (DX & 0xFFFF) | (DY << 16);
    }
    public static int MapWindowPoints([HWND] uint hWndFrom, [HWND] uint hWndTo, ref TPoint lpPoint, uint cPoints)
    {
      TPoint[] A = { lpPoint };
      int R = MapWindowPoints(hWndFrom, hWndTo, A, 1);
      lpPoint = A[0];
      return R;
    }
    public static int MapWindowPoints([HWND] uint hWndFrom, [HWND] uint hWndTo, ref TRect lpRect, uint cPoints)
    {
      TPoint[] A = { lpRect.TopLeft, lpRect.BottomRight };
      int R = MapWindowPoints(hWndFrom, hWndTo, A, 2);
      lpRect = new TRect(A[0], A[1]);
      return R;
    }


    // ---- Rectangles ----
    public static BOOL SetRect(out TRect lprc, int xLeft, int yTop, int xRight, int yBottom) { lprc = new TRect(xLeft, yTop, xRight, yBottom); return true; }
    public static BOOL InflateRect(ref TRect lprc, int dx, int dy)
    {
      lprc.Left -= dx; lprc.Top -= dy; lprc.Right += dx; lprc.Bottom += dy;
      return true;
    }
    public static BOOL OffsetRect(ref TRect lprc, int dx, int dy)
    {
      lprc.Left += dx; lprc.Top += dy; lprc.Right += dx; lprc.Bottom += dy;
      return true;
    }
    /// <summary>The common part of two rectangles; false (and an empty rectangle) when they do not meet.</summary>
    public static BOOL IntersectRect(out TRect lprcDst, ref TRect lprcSrc1, ref TRect lprcSrc2)
    {
      TRect R = new TRect(Math.Max(lprcSrc1.Left, lprcSrc2.Left), Math.Max(lprcSrc1.Top, lprcSrc2.Top),
        Math.Min(lprcSrc1.Right, lprcSrc2.Right), Math.Min(lprcSrc1.Bottom, lprcSrc2.Bottom));
      bool Meet = R.Left < R.Right && R.Top < R.Bottom;
      lprcDst = Meet ? R : new TRect();
      return Meet;
    }
    public static BOOL IntersectRect(out TRect lprcDst, ref TRect lprcSrc1, TRect lprcSrc2) { return IntersectRect(out lprcDst, ref lprcSrc1, ref lprcSrc2); }
    /// <summary>With no second rectangle (a null pointer) there is no common part.</summary>
    public static BOOL IntersectRect(out TRect lprcDst, ref TRect lprcSrc1, IntPtr lprcSrc2) { lprcDst = new TRect(); return false; }
    public static BOOL IntersectRect(out TRect lprcDst, TRect lprcSrc1, TRect lprcSrc2) { return IntersectRect(out lprcDst, ref lprcSrc1, ref lprcSrc2); }
    public static BOOL UnionRect(out TRect lprcDst, ref TRect lprcSrc1, ref TRect lprcSrc2)
    {
      lprcDst = new TRect(Math.Min(lprcSrc1.Left, lprcSrc2.Left), Math.Min(lprcSrc1.Top, lprcSrc2.Top),
        Math.Max(lprcSrc1.Right, lprcSrc2.Right), Math.Max(lprcSrc1.Bottom, lprcSrc2.Bottom));
      return !lprcDst.IsEmpty();
    }
    public static BOOL PtInRect(ref TRect lprc, TPoint pt) { return lprc.Contains(pt); }
    public static BOOL IsRectEmpty(ref TRect lprc) { return lprc.IsEmpty(); }
    public static BOOL EqualRect(ref TRect lprc1, ref TRect lprc2) { return lprc1.Equals(lprc2); }

    // ---- Scroll bars (of a control that scrolls: its AutoScroll position; of a scroll bar control) ----
    private static ScrollProperties ScrollOf(uint hWnd, int nBar)
    {
      ScrollableControl S = Ctl(hWnd) as ScrollableControl;
      if (S == null) return null;
      return nBar == SB_HORZ ? (ScrollProperties)S.HorizontalScroll : nBar == SB_VERT ? S.VerticalScroll : null;
    }
    public static BOOL GetScrollInfo([HWND] uint hWnd, int nBar, ref tagSCROLLINFO lpsi)
    {
      ScrollBar B = nBar == SB_CTL ? Ctl(hWnd) as ScrollBar : null;
      ScrollProperties P = ScrollOf(hWnd, nBar);
      if (B == null && P == null) return false;
      lpsi.nMin = B != null ? B.Minimum : P.Minimum;
      lpsi.nMax = B != null ? B.Maximum : P.Maximum;
      lpsi.nPage = (uint)(B != null ? B.LargeChange : P.LargeChange);
      lpsi.nPos = lpsi.nTrackPos = B != null ? B.Value : P.Value;
      return true;
    }
    public static int SetScrollInfo([HWND] uint hWnd, int nBar, ref tagSCROLLINFO lpsi, bool bRedraw)
    {
      ScrollBar B = nBar == SB_CTL ? Ctl(hWnd) as ScrollBar : null;
      ScrollProperties P = ScrollOf(hWnd, nBar);
      if (B == null && P == null) return 0;
      if ((lpsi.fMask & SIF_RANGE) != 0) { if (B != null) { B.Minimum = lpsi.nMin; B.Maximum = lpsi.nMax; } else { P.Minimum = lpsi.nMin; P.Maximum = lpsi.nMax; } }
      if ((lpsi.fMask & SIF_PAGE) != 0) { if (B != null) B.LargeChange = (int)Math.Max(1, lpsi.nPage); else P.LargeChange = (int)Math.Max(1, lpsi.nPage); }
      if ((lpsi.fMask & SIF_POS) != 0) return SetScrollPos(hWnd, nBar, lpsi.nPos, bRedraw);
      return B != null ? B.Value : P.Value;
    }
    public static int SetScrollPos([HWND] uint hWnd, int nBar, int nPos, bool bRedraw)
    {
      ScrollBar B = nBar == SB_CTL ? Ctl(hWnd) as ScrollBar : null;
      ScrollProperties P = ScrollOf(hWnd, nBar);
      if (B == null && P == null) return 0;
      int Old = B != null ? B.Value : P.Value;
      int Min = B != null ? B.Minimum : P.Minimum, Max = B != null ? B.Maximum : P.Maximum;
      nPos = Math.Max(Min, Math.Min(Max, nPos));
      if (B != null) B.Value = nPos; else P.Value = nPos;
      return Old;
    }
    public static BOOL SetScrollRange([HWND] uint hWnd, int nBar, int nMinPos, int nMaxPos, bool bRedraw)
    {
      ScrollBar B = nBar == SB_CTL ? Ctl(hWnd) as ScrollBar : null;
      ScrollProperties P = ScrollOf(hWnd, nBar);
      if (B == null && P == null) return false;
      if (B != null) { B.Minimum = nMinPos; B.Maximum = nMaxPos; } else { P.Minimum = nMinPos; P.Maximum = nMaxPos; }
      return true;
    }

    // ---- Painting ----
    public static BOOL InvalidateRect([HWND] uint hWnd, IntPtr lpRect, bool bErase)
    {
      Control C = Ctl(hWnd);
      // bErase is ignored in this stub, unlike Windows, where it marks the background to be erased
      // before painting.
      if (C != null) C.Invalidate();
      return C != null;
    }
    public static BOOL InvalidateRect([HWND] uint hWnd, IntPtr lpRect, int bErase) { return InvalidateRect(hWnd, lpRect, bErase != 0); }
    public static BOOL InvalidateRect([HWND] uint hWnd, IntPtr lpRect, LongBool bErase) { return InvalidateRect(hWnd, lpRect, bErase != 0); }
    public static BOOL InvalidateRect([HWND] uint hWnd, ref TRect lpRect, bool bErase)
    {
      Control C = Ctl(hWnd);
      if (C != null) C.Invalidate(DRect.FromLTRB(lpRect.Left, lpRect.Top, lpRect.Right, lpRect.Bottom));
      return C != null;
    }
    public static BOOL InvalidateRect([HWND] uint hWnd, ref TRect lpRect, int bErase) { return InvalidateRect(hWnd, ref lpRect, bErase != 0); }
    public static BOOL InvalidateRect([HWND] uint hWnd, ref TRect lpRect, LongBool bErase) { return InvalidateRect(hWnd, ref lpRect, bErase != 0); }
    /// <summary>
    /// Nothing is validated in this stub; the call only reports whether the window exists. Windows
    /// removes the rectangle from the update region.
    /// </summary>
    public static BOOL ValidateRect([HWND] uint hWnd, ref TRect lpRect) { return Ctl(hWnd) != null; }
    public static BOOL UpdateWindow([HWND] uint hWnd)
    {
      Control C = Ctl(hWnd);
      if (C != null) C.Update();
      return C != null;
    }
    public static BOOL RedrawWindow([HWND] uint hWnd, IntPtr lprcUpdate, [HRGN] uint hrgnUpdate, uint flags)
    {
      Control C = Ctl(hWnd);
      if (C == null) return false;
      if ((flags & (RDW_INVALIDATE | RDW_ERASE | RDW_FRAME)) != 0) C.Invalidate((flags & RDW_ALLCHILDREN) != 0);
      if ((flags & RDW_UPDATENOW) != 0) C.Update();
      return true;
    }
    public static BOOL GetUpdateRect([HWND] uint hWnd, out TRect lpRect, LongBool bErase)
    {
      // Always an empty rectangle and false in this stub, unlike Windows, which reports the
      // window's pending update region.
      lpRect = new TRect();
      return false;
    }
    /// <summary>Redrawing is not frozen (Windows Forms has no such lock); the call succeeds.</summary>
    public static BOOL LockWindowUpdate([HWND] uint hWndLock) { return true; }

    // ---- Focus, capture, input ----
    public static uint GetFocus()
    {
      foreach (Form F in EnumForms())
        if (F.ContainsFocus)
        {
          Control C = F;
          while (C is ContainerControl && ((ContainerControl)C).ActiveControl != null && ((ContainerControl)C).ActiveControl.ContainsFocus) C = ((ContainerControl)C).ActiveControl;
          return H(C);
        }
      return 0;
    }
    public static uint SetFocus([HWND] uint hWnd)
    {
      uint Old = GetFocus();
      Control C = Ctl(hWnd);
      if (C != null) C.Focus();
      return Old;
    }
    private static Control Captured;
    public static uint SetCapture([HWND] uint hWnd)
    {
      uint Old = GetCapture();
      Control C = Ctl(hWnd);
      if (C != null) { C.Capture = true; Captured = C; }
      return Old;
    }
    public static uint GetCapture() { return Captured != null && Captured.Capture ? H(Captured) : 0; }
    public static BOOL ReleaseCapture()
    {
      if (Captured != null) { Captured.Capture = false; Captured = null; }
      return true;
    }

    /// <summary>The state of a key: the high bit (negative) when down. Only the modifier keys and
    /// the mouse buttons are known to Windows Forms.</summary>
    public static short GetKeyState(int nVirtKey)
    {
      Keys M = Control.ModifierKeys;
      MouseButtons B = Control.MouseButtons;
      bool Down;
      switch (nVirtKey)
      {
        case VK_SHIFT: case VK_LSHIFT: case VK_RSHIFT: Down = (M & Keys.Shift) != 0; break;
        case VK_CONTROL: Down = (M & Keys.Control) != 0; break;
        case VK_MENU: Down = (M & Keys.Alt) != 0; break;
        case VK_LBUTTON: Down = (B & MouseButtons.Left) != 0; break;
        case VK_RBUTTON: Down = (B & MouseButtons.Right) != 0; break;
        case VK_MBUTTON: Down = (B & MouseButtons.Middle) != 0; break;
        case VK_CAPITAL: return (short)(Control.IsKeyLocked(Keys.CapsLock) ? 1 : 0);
        case VK_NUMLOCK: return (short)(Control.IsKeyLocked(Keys.NumLock) ? 1 : 0);
        default: Down = false; break;
      }
      return (short)(Down ? -32768 : 0);
    }
    /// <summary>
    /// The same as GetKeyState in this stub, unlike Windows, which reads the key's physical state
    /// at the time of the call.
    /// </summary>
    public static short GetAsyncKeyState(int vKey) { return GetKeyState(vKey); }
    /// <summary>
    /// uCode comes back unchanged whatever uMapType asks for, unlike Windows, which translates
    /// between virtual-key codes, scan codes and characters.
    /// </summary>
    public static uint MapVirtualKey(uint uCode, uint uMapType) { return uCode; }
    /// <summary>The name of the key whose code is in bits 16..23 of lParam (as MapVirtualKey left it).</summary>
    public static int GetKeyNameText(int lParam, StringBuilder lpString, int nSize)
    {
      int K = (lParam >> 16) & 0xFF;
      // The punctuation keys are named by their character, as on a US keyboard.
      string N = K >= 0xBA && K <= 0xC0 ? ";=,-./`"[K - 0xBA].ToString() : K >= 0xDB && K <= 0xDE ? "[\\]'"[K - 0xDB].ToString() : ((Keys)K).ToString();
      return CopyOut(N, lpString, nSize);
    }

    public static BOOL GetCursorPos(out TPoint lpPoint)
    {
      Point P = Cursor.Position;
      lpPoint = new TPoint(P.X, P.Y);
      return true;
    }
    public static int GetMessagePos()
    {
      Point P = Cursor.Position;
      return (P.X & 0xFFFF) | (P.Y << 16);
    }

    // ---- Cursors (an HCURSOR is a handle-table handle of a Windows Forms Cursor) ----
    private static readonly Dictionary<int, uint> StockCursors = new Dictionary<int, uint>();
    private static readonly Dictionary<Cursor, uint> CursorHandles = new Dictionary<Cursor, uint>();
    private static uint CurrentCursor;
    /// <summary>The system cursor of an IDC_ id; 0 for a cursor resource of a module.</summary>
    public static uint LoadCursor([HINST] uint hInstance, int lpCursorName)
    {
      Cursor C;
      switch (lpCursorName)
      {
        case IDC_ARROW: C = Cursors.Arrow; break;
        case IDC_IBEAM: C = Cursors.IBeam; break;
        case IDC_WAIT: C = Cursors.WaitCursor; break;
        case IDC_CROSS: C = Cursors.Cross; break;
        case IDC_UPARROW: C = Cursors.UpArrow; break;
        case IDC_SIZE: case IDC_SIZEALL: C = Cursors.SizeAll; break;
        case IDC_SIZENWSE: C = Cursors.SizeNWSE; break;
        case IDC_SIZENESW: C = Cursors.SizeNESW; break;
        case IDC_SIZEWE: C = Cursors.SizeWE; break;
        case IDC_SIZENS: C = Cursors.SizeNS; break;
        case IDC_NO: C = Cursors.No; break;
        case IDC_HAND: C = Cursors.Hand; break;
        case IDC_APPSTARTING: C = Cursors.AppStarting; break;
        case IDC_HELP: C = Cursors.Help; break;
        default: return 0;
      }
      return HandleOfCursor(C);
    }
    private static uint HandleOfCursor(Cursor C)
    {
      lock (CursorHandles)
      {
        uint H;
        if (!CursorHandles.TryGetValue(C, out H)) CursorHandles[C] = H = AddGdi(C);
        return H;
      }
    }
    /// <summary>
    /// Always 0 in this stub, unlike Windows, which loads the named cursor resource from the
    /// module.
    /// </summary>
    public static uint LoadCursor([HINST] uint hInstance, string lpCursorName) { return 0; }
    public static uint SetCursor(uint hCursor)
    {
      uint Old = CurrentCursor;
      CurrentCursor = hCursor;
      Cursor.Current = GdiObjectOf(hCursor) as Cursor ?? Cursors.Default;
      return Old;
    }
    public static uint SetCursor(int hCursor) { return SetCursor((uint)hCursor); }
    /// <summary>The form of the VCL's Screen.Cursors (Windows Forms cursors).</summary>
    public static uint SetCursor(Cursor hCursor) { return SetCursor(hCursor == null ? 0u : HandleOfCursor(hCursor)); }

    // ---- Menus (the VCL's menus are Windows Forms menus; no native menu handles exist) ----
    public static uint GetSubMenu(uint hMenu, int nPos) { return 0; }

    // ---- System metrics and parameters ----
    public static int GetSystemMetrics(int nIndex)
    {
      switch (nIndex)
      {
        case SM_CXSCREEN: return Screen.PrimaryScreen.Bounds.Width;
        case SM_CYSCREEN: return Screen.PrimaryScreen.Bounds.Height;
        case SM_CXVSCROLL: return SystemInformation.VerticalScrollBarWidth;
        case SM_CYHSCROLL: return SystemInformation.HorizontalScrollBarHeight;
        case SM_CYVSCROLL: return SystemInformation.VerticalScrollBarArrowHeight;
        case SM_CXHSCROLL: return SystemInformation.HorizontalScrollBarArrowWidth;
        case SM_CYVTHUMB: return SystemInformation.VerticalScrollBarThumbHeight;
        case SM_CXHTHUMB: return SystemInformation.HorizontalScrollBarThumbWidth;
        case SM_CYCAPTION: return SystemInformation.CaptionHeight;
        case SM_CXBORDER: return SystemInformation.BorderSize.Width;
        case SM_CYBORDER: return SystemInformation.BorderSize.Height;
        case SM_CXDLGFRAME: return SystemInformation.FixedFrameBorderSize.Width;
        case SM_CYDLGFRAME: return SystemInformation.FixedFrameBorderSize.Height;
        case SM_CXFRAME: return SystemInformation.FrameBorderSize.Width;
        case SM_CYFRAME: return SystemInformation.FrameBorderSize.Height;
        case SM_CXEDGE: return SystemInformation.Border3DSize.Width;
        case SM_CYEDGE: return SystemInformation.Border3DSize.Height;
        case SM_CXICON: return SystemInformation.IconSize.Width;
        case SM_CYICON: return SystemInformation.IconSize.Height;
        case SM_CXSMICON: return SystemInformation.SmallIconSize.Width;
        case SM_CYSMICON: return SystemInformation.SmallIconSize.Height;
        case SM_CXCURSOR: return SystemInformation.CursorSize.Width;
        case SM_CYCURSOR: return SystemInformation.CursorSize.Height;
        case SM_CYMENU: return SystemInformation.MenuHeight;
        case SM_CXMENUCHECK: return SystemInformation.MenuCheckSize.Width;
        case SM_CYMENUCHECK: return SystemInformation.MenuCheckSize.Height;
        case SM_CXFULLSCREEN: return SystemInformation.WorkingArea.Width;
        case SM_CYFULLSCREEN: return SystemInformation.WorkingArea.Height;
        case SM_CXMIN: return SystemInformation.MinimumWindowSize.Width;
        case SM_CYMIN: return SystemInformation.MinimumWindowSize.Height;
        case SM_CXMINTRACK: return SystemInformation.MinWindowTrackSize.Width;
        case SM_CYMINTRACK: return SystemInformation.MinWindowTrackSize.Height;
        case SM_CXDOUBLECLK: return SystemInformation.DoubleClickSize.Width;
        case SM_CYDOUBLECLK: return SystemInformation.DoubleClickSize.Height;
        case SM_CXDRAG: return SystemInformation.DragSize.Width;
        case SM_CYDRAG: return SystemInformation.DragSize.Height;
        case SM_CXICONSPACING: return SystemInformation.IconSpacingSize.Width;
        case SM_CYICONSPACING: return SystemInformation.IconSpacingSize.Height;
        case SM_MOUSEPRESENT: return SystemInformation.MousePresent ? 1 : 0;
        case SM_SWAPBUTTON: return SystemInformation.MouseButtonsSwapped ? 1 : 0;
        case SM_CMOUSEBUTTONS: return SystemInformation.MouseButtons;
        case SM_MOUSEWHEELPRESENT: return SystemInformation.MouseWheelPresent ? 1 : 0;
        case SM_DBCSENABLED: return SystemInformation.DbcsEnabled ? 1 : 0;
        case SM_MIDEASTENABLED: return SystemInformation.MidEastEnabled ? 1 : 0;
        case SM_XVIRTUALSCREEN: return SystemInformation.VirtualScreen.Left;
        case SM_YVIRTUALSCREEN: return SystemInformation.VirtualScreen.Top;
        case SM_CXVIRTUALSCREEN: return SystemInformation.VirtualScreen.Width;
        case SM_CYVIRTUALSCREEN: return SystemInformation.VirtualScreen.Height;
        case SM_CMONITORS: return SystemInformation.MonitorCount;
        default: return 0;
      }
    }

    public static BOOL SystemParametersInfo(uint uiAction, uint uiParam, ref TRect pvParam, uint fWinIni)
    {
      if (uiAction != SPI_GETWORKAREA) return false;
      DRect R = Screen.PrimaryScreen.WorkingArea;
      pvParam = new TRect(R.Left, R.Top, R.Right, R.Bottom);
      return true;
    }
    public static BOOL SystemParametersInfo(uint uiAction, uint uiParam, ref int pvParam, uint fWinIni)
    {
      switch (uiAction)
      {
        case SPI_GETDRAGFULLWINDOWS: pvParam = SystemInformation.DragFullWindows ? 1 : 0; return true;
        case SPI_GETWHEELSCROLLLINES: pvParam = SystemInformation.MouseWheelScrollLines; return true;
        case SPI_GETBORDER: pvParam = SystemInformation.BorderMultiplierFactor; return true;
        case SPI_GETKEYBOARDCUES: case SPI_GETMENUANIMATION: case SPI_GETMENUFADE: case SPI_GETFLATMENU: case SPI_GETHIGHCONTRAST:
          // These settings always read as off in this stub, whatever the system is set to, unlike
          // Windows, which reports the user's setting.
          pvParam = 0; return true;
        default: return false;
      }
    }
    public static BOOL SystemParametersInfo(uint uiAction, uint uiParam, ref LongBool pvParam, uint fWinIni)
    {
      int V = 0;
      bool R = SystemParametersInfo(uiAction, uiParam, ref V, fWinIni);
      pvParam = V != 0 ? (LongBool)(-1) : LongBool.False;
      return R;
    }
    public static BOOL SystemParametersInfo(uint uiAction, uint uiParam, ref bool pvParam, uint fWinIni)
    {
      int V = 0;
      bool R = SystemParametersInfo(uiAction, uiParam, ref V, fWinIni);
      pvParam = V != 0;
      return R;
    }
    public static BOOL SystemParametersInfo(uint uiAction, uint uiParam, ref tagNONCLIENTMETRICS pvParam, uint fWinIni)
    {
      if (uiAction != SPI_GETNONCLIENTMETRICS) return false;
      pvParam.iBorderWidth = SystemInformation.BorderMultiplierFactor;
      pvParam.iScrollWidth = SystemInformation.VerticalScrollBarWidth;
      pvParam.iScrollHeight = SystemInformation.HorizontalScrollBarHeight;
      pvParam.iCaptionWidth = pvParam.iCaptionHeight = SystemInformation.CaptionHeight;
      pvParam.iSmCaptionWidth = pvParam.iSmCaptionHeight = SystemInformation.ToolWindowCaptionHeight;
      pvParam.iMenuWidth = pvParam.iMenuHeight = SystemInformation.MenuHeight;
      pvParam.lfCaptionFont = LogFontOf(SystemFonts.CaptionFont);
      pvParam.lfSmCaptionFont = LogFontOf(SystemFonts.SmallCaptionFont);
      pvParam.lfMenuFont = LogFontOf(SystemFonts.MenuFont);
      pvParam.lfStatusFont = LogFontOf(SystemFonts.StatusFont);
      pvParam.lfMessageFont = LogFontOf(SystemFonts.MessageBoxFont);
      return true;
    }
    public static BOOL SystemParametersInfo(uint uiAction, uint uiParam, ref tagLOGFONT pvParam, uint fWinIni)
    {
      if (uiAction != SPI_GETICONTITLELOGFONT) return false;
      pvParam = LogFontOf(SystemFonts.IconTitleFont);
      return true;
    }
    /// <summary>The record form whose buffer is an object (a boxed tagNONCLIENTMETRICS or tagLOGFONT).</summary>
    public static BOOL SystemParametersInfo(uint uiAction, uint uiParam, object pvParam, uint fWinIni)
    {
      // The buffer is left unfilled and the call fails for every action in this stub, unlike
      // Windows, which fills the record the action names.
      return false;
    }

    // ---- Message box, beep, help ----
    public static int MessageBox([HWND] uint hWnd, string lpText, string lpCaption, uint uType)
    {
      MessageBoxButtons B;
      switch (uType & 0xF)
      {
        case MB_OKCANCEL: B = MessageBoxButtons.OKCancel; break;
        case MB_ABORTRETRYIGNORE: B = MessageBoxButtons.AbortRetryIgnore; break;
        case MB_YESNOCANCEL: B = MessageBoxButtons.YesNoCancel; break;
        case MB_YESNO: B = MessageBoxButtons.YesNo; break;
        case MB_RETRYCANCEL: B = MessageBoxButtons.RetryCancel; break;
        default: B = MessageBoxButtons.OK; break;
      }
      MessageBoxIcon I;
      switch (uType & 0xF0)
      {
        case MB_ICONHAND: I = MessageBoxIcon.Error; break;
        case MB_ICONQUESTION: I = MessageBoxIcon.Question; break;
        case MB_ICONEXCLAMATION: I = MessageBoxIcon.Warning; break;
        case MB_ICONASTERISK: I = MessageBoxIcon.Information; break;
        default: I = MessageBoxIcon.None; break;
      }
      MessageBoxDefaultButton D = (uType & 0xF00) == MB_DEFBUTTON2 ? MessageBoxDefaultButton.Button2
        : (uType & 0xF00) == MB_DEFBUTTON3 ? MessageBoxDefaultButton.Button3 : MessageBoxDefaultButton.Button1;
      Control Owner = Ctl(hWnd);
      uint Focus = GetFocus();
      DialogResult R = Owner != null ? System.Windows.Forms.MessageBox.Show(Owner, lpText, lpCaption, B, I, D)
        : System.Windows.Forms.MessageBox.Show(lpText, lpCaption, B, I, D);
      // As Windows activates again the window that was active before the box (also for a box with no
      // owner, or with no window manager to do it), the focus is where it was.
      SetFocus(Focus);
      switch (R)
      {
        case DialogResult.OK: return IDOK;
        case DialogResult.Cancel: return IDCANCEL;
        case DialogResult.Abort: return IDABORT;
        case DialogResult.Retry: return IDRETRY;
        case DialogResult.Ignore: return IDIGNORE;
        case DialogResult.Yes: return IDYES;
        case DialogResult.No: return IDNO;
        default: return IDCANCEL;
      }
    }
    public static int MessageBox([HWND] uint hWnd, string lpText, string lpCaption, int uType) { return MessageBox(hWnd, lpText, lpCaption, (uint)uType); }
    /// <summary>
    /// uType is ignored in this stub: the same beep sound always plays, unlike Windows, which plays
    /// the sound set for that message-box type.
    /// </summary>
    public static BOOL MessageBeep(uint uType) { System.Media.SystemSounds.Beep.Play(); return true; }
    public static BOOL MessageBeep(int uType) { return MessageBeep((uint)uType); }

    /// <summary>WinHelp has no viewer here: the request is accepted and nothing is shown.</summary>
    public static BOOL WinHelp([HWND] uint hWndMain, string lpszHelp, uint uCommand, uint dwData) { return true; }
    public static BOOL WinHelp([HWND] uint hWndMain, string lpszHelp, uint uCommand, string dwData) { return true; }
    public static BOOL WinHelp([HWND] uint hWndMain, string lpszHelp, uint uCommand, int dwData) { return true; }

    // ---- Window messages and clipboard formats by name ----
    private static readonly Dictionary<string, uint> WindowMessages = new Dictionary<string, uint>(StringComparer.OrdinalIgnoreCase);
    public static uint RegisterWindowMessage(string lpString)
    {
      lock (WindowMessages)
      {
        uint M;
        // Numbers are given out from 0xC000 in the order this process first registers each name,
        // so they hold only within this process. Windows gives every process the same number for
        // the same name.
        if (!WindowMessages.TryGetValue(lpString ?? "", out M)) WindowMessages[lpString ?? ""] = M = (uint)(0xC000 + WindowMessages.Count);
        return M;
      }
    }
    public static uint RegisterClipboardFormat(string lpszFormat) { return (uint)DataFormats.GetFormat(lpszFormat).Id; }
  }
}
