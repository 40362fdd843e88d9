// Stand-in for the Windows common controls (comctl32's SysListView32, SysTabControl32,
// msctls_statusbar32, msctls_progress32): the WinForms control made for each window class the
// ComCtrls classes ask for in CreateParams, and the window procedure answering the LVM_/TCM_/SB_/
// PBM_ messages the VCL sends to it, as the native control does. Notifications go back to the VCL
// control as the native control sends them: WM_NOTIFY reflected as CN_NOTIFY, with the NMHDR (and
// the rest of the notification record) in memory the LParam points to.
namespace Elrevia.Vcl
{
  using System;
  using System.Collections.Generic;
  using System.Runtime.InteropServices;
  using WF = System.Windows.Forms;
  using SD = System.Drawing;
  using CC = Elrevia.Vcl.CommCtrl.Unit;
  using CU = Elrevia.Vcl.Controls.Unit;

  internal static class CommonControls
  {
    internal const int LVN_DELETEITEM = -103, LVFI_STRING = 2, LVFI_PARTIAL = 8;
    /// <summary>Offset of NMLISTVIEW.lParam: NMHDR, iItem, iSubItem, uNewState, uOldState, uChanged, ptAction.</summary>
    internal static readonly int NMLISTVIEW_LPARAM = Marshal.SizeOf(typeof(tagNMHDR)) + 5 * 4 + 8;

    static bool Registered;

    /// <summary>Registers the window classes and their procedures with the WinForms bridge once.</summary>
    internal static void Register()
    {
      if (Registered) return;
      Registered = true;
      // The bridge's own defaults are registered in TWinControl's class constructor: run it first.
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TWinControl).TypeHandle);
      TWinControl.RegisterWindowClass("SysListView32", (TWinControl C, ref TCreateParams P) => new WF.ListView());
      TWinControl.RegisterWindowProc("SysListView32", ListViewProc);
      TWinControl.RegisterWindowClass("SysTabControl32", (TWinControl C, ref TCreateParams P) => new TabWindow(P.Style));
      TWinControl.RegisterWindowProc("SysTabControl32", TabProc);
      TWinControl.RegisterWindowClass("msctls_statusbar32", (TWinControl C, ref TCreateParams P) =>
      {
        WF.StatusStrip W = new WF.StatusStrip { Dock = WF.DockStyle.None, SizingGrip = (P.Style & 0x100) != 0, LayoutStyle = WF.ToolStripLayoutStyle.Table };
        // The VCL status bar sends its panels' texts while it paints (WM_PAINT), as on Win32.
        W.Paint += (s, e) => { if (C.FControls.Count == 0) TWinControlWindows.PaintVcl(C, W, e.Graphics); };
        return W;
      });
      TWinControl.RegisterWindowProc("msctls_statusbar32", StatusProc);
      TWinControl.RegisterWindowClass("msctls_progress32", (TWinControl C, ref TCreateParams P) => new WF.ProgressBar { Minimum = 0, Maximum = 100, Step = 10 });
      TWinControl.RegisterWindowProc("msctls_progress32", ProgressProc);
      TWinControl.RegisterWindowProc("ReBarWindow32", RebarProc);
    }

    // ---------------------------------------------------------------- ReBarWindow32
    /// <summary>A band of a rebar: its REBARBANDINFO as last set, and where it lies.</summary>
    sealed class Band { internal tagREBARBANDINFO Info; internal SD.Rectangle Bounds; }
    static readonly System.Runtime.CompilerServices.ConditionalWeakTable<WF.Control, List<Band>> Bands = new System.Runtime.CompilerServices.ConditionalWeakTable<WF.Control, List<Band>>();
    const int Gripper = 10;

    /// <summary>Lays the bands out in rows (RBBS_BREAK starts a row; each band takes its cx, the
    /// last of a row the rest) and puts each band's child window in its band, after the gripper.</summary>
    static void LayoutBands(WF.Control W, List<Band> L)
    {
      int Y = 0, I = 0;
      while (I < L.Count)
      {
        int J = I + 1;
        while (J < L.Count && (L[J].Info.fStyle & 1) == 0) J++;
        int H = 0;
        for (int K = I; K < J; K++) H = Math.Max(H, Math.Max((int)L[K].Info.cyMinChild, Child(L[K]) != null ? Child(L[K]).Height : 0));
        int X = 0;
        for (int K = I; K < J; K++)
        {
          int Wd = K == J - 1 ? Math.Max(W.ClientSize.Width - X, (int)L[K].Info.cxMinChild + Gripper) : Math.Max((int)L[K].Info.cx, (int)L[K].Info.cxMinChild + Gripper);
          L[K].Bounds = new SD.Rectangle(X, Y, Wd, H + 4);
          TWinControl C = Child(L[K]);
          if (C != null) C.SetBounds(X + Gripper, Y + 2, Wd - Gripper - 2, Math.Max(H, 1));
          X += Wd;
        }
        Y += H + 4;
        I = J;
      }
    }

    static TWinControl Child(Band B) { return B.Info.hwndChild == 0 ? null : TWinControl.FindWindowControl(B.Info.hwndChild); }

    /// <summary>Takes the fields of a REBARBANDINFO that its fMask names.</summary>
    static void SetBand(Band B, tagREBARBANDINFO I)
    {
      uint M = I.fMask;
      if ((M & 1) != 0) B.Info.fStyle = I.fStyle;            // RBBIM_STYLE
      if ((M & 2) != 0) { B.Info.clrFore = I.clrFore; B.Info.clrBack = I.clrBack; } // RBBIM_COLORS
      if ((M & 4) != 0) B.Info.lpText = I.lpText;            // RBBIM_TEXT
      if ((M & 8) != 0) B.Info.iImage = I.iImage;            // RBBIM_IMAGE
      if ((M & 0x10) != 0) B.Info.hwndChild = I.hwndChild;   // RBBIM_CHILD
      if ((M & 0x20) != 0) { B.Info.cxMinChild = I.cxMinChild; B.Info.cyMinChild = I.cyMinChild; } // RBBIM_CHILDSIZE
      if ((M & 0x40) != 0) B.Info.cx = I.cx;                 // RBBIM_SIZE
      if ((M & 0x80) != 0) B.Info.hbmBack = I.hbmBack;       // RBBIM_BACKGROUND
      if ((M & 0x100) != 0) B.Info.wID = I.wID;              // RBBIM_ID
      if ((M & 0x400) != 0) B.Info.lParam = I.lParam;        // RBBIM_LPARAM
    }

    static int RebarProc(WF.Control Window, uint Msg, int WParam, int LParam)
    {
      List<Band> L = Bands.GetValue(Window, K => new List<Band>());
      switch (Msg)
      {
        case 0x401: case 0x40A: // RB_INSERTBANDA/W
        {
          Band B = new Band();
          SetBand(B, Read<tagREBARBANDINFO>(LParam));
          L.Insert(WParam < 0 || WParam > L.Count ? L.Count : WParam, B);
          LayoutBands(Window, L);
          return 1;
        }
        case 0x402: // RB_DELETEBAND
          if (WParam < 0 || WParam >= L.Count) return 0;
          L.RemoveAt(WParam);
          LayoutBands(Window, L);
          return 1;
        case 0x406: case 0x40B: // RB_SETBANDINFOA/W
          if (WParam < 0 || WParam >= L.Count) return 0;
          SetBand(L[WParam], Read<tagREBARBANDINFO>(LParam));
          LayoutBands(Window, L);
          return 1;
        case 0x41D: case 0x41C: case 0x405: // RB_GETBANDINFOA/W
        {
          if (WParam < 0 || WParam >= L.Count) return 0;
          tagREBARBANDINFO I = Read<tagREBARBANDINFO>(LParam), B = L[WParam].Info;
          B.cbSize = I.cbSize; B.fMask = I.fMask;
          if ((I.fMask & 4) == 0) B.lpText = I.lpText;
          // When RBBIM_TEXT is asked for, the stored text pointer is written back over the
          // caller's lpText. The native rebar instead copies the band's text into the caller's
          // buffer of cch characters.
          Marshal.StructureToPtr(B, (IntPtr)LParam, false);
          return 1;
        }
        case 0x40C: return L.Count;                       // RB_GETBANDCOUNT
        case 0x40D:                                        // RB_GETROWCOUNT
        {
          int N = L.Count == 0 ? 0 : 1;
          for (int I = 1; I < L.Count; I++) if ((L[I].Info.fStyle & 1) != 0) N++;
          return N;
        }
        case 0x41B:                                        // RB_GETBARHEIGHT
        {
          int H = 0;
          foreach (Band B in L) H = Math.Max(H, B.Bounds.Bottom);
          return H;
        }
        case 0x409:                                        // RB_GETRECT
        {
          if (WParam < 0 || WParam >= L.Count) return 0;
          SD.Rectangle R = L[WParam].Bounds;
          Marshal.StructureToPtr(new TRect(R.Left, R.Top, R.Right, R.Bottom), (IntPtr)LParam, false);
          return 1;
        }
        case 0x408:                                        // RB_HITTEST
        {
          _RB_HITTESTINFO H = Read<_RB_HITTESTINFO>(LParam);
          H.iBand = -1; H.flags = 1;                       // RBHT_NOWHERE
          for (int I = 0; I < L.Count; I++)
            if (L[I].Bounds.Contains(H.pt.X, H.pt.Y)) { H.iBand = I; H.flags = H.pt.X < L[I].Bounds.Left + Gripper ? 4u : 2u; break; } // RBHT_GRABBER / RBHT_CLIENT
          Marshal.StructureToPtr(H, (IntPtr)LParam, false);
          return H.iBand;
        }
        case 0x410:                                        // RB_IDTOINDEX
          for (int I = 0; I < L.Count; I++) if (L[I].Info.wID == (uint)WParam) return I;
          return -1;
        case 0x404: return 1;                              // RB_SETBARINFO (image list: not drawn)
        case 5:                                            // WM_SIZE
          LayoutBands(Window, L);
          return 0;
        default: return 0;
      }
    }

    /// <summary>An image list handle (a TCustomImageList's, or a WinForms ImageList's) as a WinForms ImageList.</summary>
    static WF.ImageList ImageListOf(int Handle)
    {
      object O = Handle == 0 ? null : Elrevia.Vcl.Windows.Unit.GdiObjectOf((uint)Handle);
      return O as WF.ImageList ?? TCustomTreeView.ToImageList(O as TCustomImageList);
    }

    static string Text(IntPtr P) { return P == IntPtr.Zero ? "" : Marshal.PtrToStringAuto(P) ?? ""; }

    // ---------------------------------------------------------------- SysTabControl32
    /// <summary>The tab control's window: a panel holding the strip of tabs (a WinForms TabControl
    /// whose pages stay empty) at its top or bottom; the rest of the panel is the display area
    /// where the VCL places the pages' windows (a WinForms TabControl takes no other children).</summary>
    internal sealed class TabWindow : WF.Panel
    {
      internal readonly WF.TabControl Tabs = new WF.TabControl();
      internal bool Setting;
      internal TabWindow(uint Style)
      {
        // TCS_VERTICAL only keeps the strip at the top here, whereas the native control puts
        // vertical tabs on the left, or on the right with TCS_RIGHT.
        bool Bottom = (Style & 2) != 0 && (Style & 0x80) == 0;
        Tabs.Alignment = Bottom ? WF.TabAlignment.Bottom : WF.TabAlignment.Top;
        Tabs.Dock = Bottom ? WF.DockStyle.Bottom : WF.DockStyle.Top;
        Tabs.Multiline = (Style & 0x200) != 0;
        if ((Style & 0x100) != 0) Tabs.Appearance = (Style & 8) != 0 ? WF.TabAppearance.FlatButtons : WF.TabAppearance.Buttons;
        Tabs.Height = 1;
        Tabs.HandleCreated += (s, e) => Relayout();
        Tabs.FontChanged += (s, e) => Relayout();
        Tabs.Selecting += (s, e) => { if (!Setting && Notify(this, -552, null) != 0) e.Cancel = true; };
        Tabs.SelectedIndexChanged += (s, e) => { if (!Setting) Notify(this, -551, null); };
        Controls.Add(Tabs);
      }
      /// <summary>Height of the strip: one row of tabs per row (the tab height follows the font
      /// while the WinForms control has not measured its tabs yet).</summary>
      internal int StripHeight
      {
        get
        {
          if (Tabs.TabPages.Count == 0) return 0;
          int H = Math.Max(Tabs.ItemSize.Height, Tabs.Font.Height + 8);
          return H * Math.Max(1, Tabs.RowCount) + 3;
        }
      }
      /// <summary>Sizes the strip to its tabs; the VCL control then lays its pages out again
      /// below it (its client area comes from TCM_ADJUSTRECT).</summary>
      internal void Relayout()
      {
        int H = Math.Max(StripHeight, 1);
        Tabs.Visible = Tabs.TabPages.Count > 0;
        if (Tabs.Height == H) return;
        Tabs.Height = H;
        TWinControl C = TWinControl.FindWindowControl(this);
        if (C != null) C.Realign();
      }
    }

    static int TabProc(WF.Control Window, uint Msg, int WParam, int LParam)
    {
      TabWindow W = Window as TabWindow;
      if (W == null) return 0;
      WF.TabControl T = W.Tabs;
      switch (Msg)
      {
        case CC.TCM_GETITEMCOUNT: return T.TabPages.Count;
        case CC.TCM_INSERTITEMW:
        case CC.TCM_INSERTITEMA:
        {
          tagTCITEM I = Read<tagTCITEM>(LParam);
          // The text is taken whatever the mask holds, and TCIF_PARAM is ignored, so TCM_GETITEM
          // never returns a tab's lParam. The native control reads each field only under its TCIF_
          // flag and keeps lParam.
          WF.TabPage P = new WF.TabPage(Text(I.pszText)) { ImageIndex = (I.mask & 2) != 0 ? I.iImage : -1 };
          int At = WParam < 0 || WParam > T.TabPages.Count ? T.TabPages.Count : WParam;
          W.Setting = true;
          try { T.TabPages.Insert(At, P); if (T.TabPages.Count == 1) T.SelectedIndex = 0; }
          finally { W.Setting = false; }
          W.Relayout();
          return At;
        }
        case CC.TCM_SETITEMW:
        case CC.TCM_SETITEMA:
        {
          if (WParam < 0 || WParam >= T.TabPages.Count) return 0;
          tagTCITEM I = Read<tagTCITEM>(LParam);
          if ((I.mask & 1) != 0) T.TabPages[WParam].Text = Text(I.pszText);
          if ((I.mask & 2) != 0) T.TabPages[WParam].ImageIndex = I.iImage;
          W.Relayout();
          return 1;
        }
        case CC.TCM_GETITEMW:
        case CC.TCM_GETITEMA:
        {
          if (WParam < 0 || WParam >= T.TabPages.Count) return 0;
          tagTCITEM I = Read<tagTCITEM>(LParam);
          if ((I.mask & 1) != 0 && I.pszText != IntPtr.Zero) StdWindows.PutStr((int)I.pszText, T.TabPages[WParam].Text, true, Math.Max(0, I.cchTextMax - 1));
          if ((I.mask & 2) != 0) I.iImage = T.TabPages[WParam].ImageIndex;
          Marshal.StructureToPtr(I, (IntPtr)LParam, false);
          return 1;
        }
        case CC.TCM_DELETEITEM:
          if (WParam < 0 || WParam >= T.TabPages.Count) return 0;
          W.Setting = true;
          try { T.TabPages.RemoveAt(WParam); } finally { W.Setting = false; }
          W.Relayout();
          return 1;
        case CC.TCM_DELETEALLITEMS:
          W.Setting = true;
          try { T.TabPages.Clear(); } finally { W.Setting = false; }
          W.Relayout();
          return 1;
        case CC.TCM_GETCURSEL: return T.SelectedIndex;
        case CC.TCM_SETCURSEL:
        {
          // As the native control, TCM_SETCURSEL sends no TCN_ notification.
          int Old = T.SelectedIndex;
          if (WParam < 0 || WParam >= T.TabPages.Count) return -1;
          W.Setting = true;
          try { T.SelectedIndex = WParam; } finally { W.Setting = false; }
          return Old;
        }
        case CC.TCM_GETROWCOUNT: return Math.Max(1, T.RowCount);
        // Returns 0, where the native tab control returns the handle of the previous image list.
        case CC.TCM_SETIMAGELIST: { WF.ImageList L = ImageListOf(LParam); T.ImageList = L; W.Relayout(); return 0; }
        case CC.TCM_GETITEMRECT:
        {
          if (WParam < 0 || WParam >= T.TabPages.Count) return 0;
          SD.Rectangle R = T.GetTabRect(WParam);
          R.Offset(T.Left, T.Top);
          Marshal.StructureToPtr(new TRect(R.Left, R.Top, R.Right, R.Bottom), (IntPtr)LParam, false);
          return 1;
        }
        case CC.TCM_HITTEST:
        {
          tagTCHITTESTINFO H = Read<tagTCHITTESTINFO>(LParam);
          for (int I = 0; I < T.TabPages.Count; I++)
          {
            SD.Rectangle R = T.GetTabRect(I);
            R.Offset(T.Left, T.Top);
            if (R.Contains(H.pt.X, H.pt.Y)) { H.flags = 6; Marshal.StructureToPtr(H, (IntPtr)LParam, false); return I; }
          }
          H.flags = 1;
          Marshal.StructureToPtr(H, (IntPtr)LParam, false);
          return -1;
        }
        case CC.TCM_ADJUSTRECT:
        {
          // The display area is the window less the strip of tabs (and back for Larger).
          TRect R = Read<TRect>(LParam);
          int H = T.TabPages.Count > 0 ? T.Height : 0;
          bool Bottom = T.Dock == WF.DockStyle.Bottom;
          int D = WParam != 0 ? -1 : 1;
          if (Bottom) R.Bottom -= D * H; else R.Top += D * H;
          Marshal.StructureToPtr(R, (IntPtr)LParam, false);
          return 0;
        }
        default: return 0;
      }
    }

    // ---------------------------------------------------------------- msctls_statusbar32
    /// <summary>The status bar's parts: one label per part (SB_SETPARTS), or the one simple-mode
    /// label (SB_SIMPLE), whose texts SB_SETTEXT sets.</summary>
    sealed class StatusParts
    {
      internal int[] Rights = new int[] { -1 };
      internal string[] Texts = new string[] { "" };
      internal string SimpleText = "";
      internal bool Simple;
    }
    static readonly System.Runtime.CompilerServices.ConditionalWeakTable<WF.Control, StatusParts> Parts = new System.Runtime.CompilerServices.ConditionalWeakTable<WF.Control, StatusParts>();

    static void ShowParts(WF.StatusStrip W, StatusParts P)
    {
      W.SuspendLayout();
      try
      {
        int N = P.Simple ? 1 : P.Rights.Length;
        while (W.Items.Count > N) W.Items.RemoveAt(W.Items.Count - 1);
        while (W.Items.Count < N) W.Items.Add(new WF.ToolStripStatusLabel { TextAlign = SD.ContentAlignment.MiddleLeft, AutoSize = false, BorderSides = WF.ToolStripStatusLabelBorderSides.All, BorderStyle = WF.Border3DStyle.SunkenOuter });
        int Left = 0;
        for (int I = 0; I < N; I++)
        {
          WF.ToolStripStatusLabel L = (WF.ToolStripStatusLabel)W.Items[I];
          int Right = P.Simple ? -1 : P.Rights[I];
          L.Text = P.Simple ? P.SimpleText : P.Texts[I];
          L.Spring = Right < 0;
          if (Right >= 0) { L.Width = Math.Max(0, Right - Left); Left = Right; }
        }
      }
      finally { W.ResumeLayout(); }
    }

    static int StatusProc(WF.Control Window, uint Msg, int WParam, int LParam)
    {
      WF.StatusStrip W = Window as WF.StatusStrip;
      if (W == null) return 0;
      StatusParts P = Parts.GetValue(W, K => new StatusParts());
      switch (Msg)
      {
        case CC.SB_SETPARTS:
        {
          int N = Math.Max(1, Math.Min(WParam, 256));
          int[] R = new int[N];
          if (LParam != 0) Marshal.Copy((IntPtr)LParam, R, 0, N);
          string[] T = new string[N];
          for (int I = 0; I < N; I++) T[I] = I < P.Texts.Length ? P.Texts[I] : "";
          P.Rights = R; P.Texts = T;
          ShowParts(W, P);
          return 1;
        }
        case CC.SB_SETTEXTW:
        case 0x401: // SB_SETTEXTA
        {
          // Only the low byte, the part index, is used. The drawing type in the high byte, such as
          // SBT_NOBORDERS or SBT_POPOUT, is ignored, so every part keeps a sunken border, unlike
          // the native status bar.
          int Part = WParam & 0xFF;
          string S = Text((IntPtr)LParam);
          if (Part == 255) P.SimpleText = S;
          else if (Part < P.Texts.Length) P.Texts[Part] = S;
          else return 0;
          ShowParts(W, P);
          return 1;
        }
        case CC.SB_GETTEXTW:
        case 0x402: // SB_GETTEXTA
        {
          int Part = WParam & 0xFF;
          string S = Part < P.Texts.Length ? P.Texts[Part] : "";
          if (LParam != 0) StdWindows.PutStr(LParam, S);
          // Returns the length alone, where the native status bar puts the length in the low word
          // and the drawing type in the high word.
          return S.Length;
        }
        case 0x40C: // SB_GETTEXTLENGTHW
        case 0x403: // SB_GETTEXTLENGTHA
          return (WParam & 0xFF) < P.Texts.Length ? P.Texts[WParam & 0xFF].Length : 0;
        case 0x406: // SB_GETPARTS
          if (LParam != 0) Marshal.Copy(P.Rights, 0, (IntPtr)LParam, Math.Min(WParam, P.Rights.Length));
          return P.Rights.Length;
        case CC.SB_SIMPLE:
          P.Simple = WParam != 0;
          ShowParts(W, P);
          return 0;
        case 0x40A: // SB_GETRECT
        {
          if (WParam < 0 || WParam >= W.Items.Count) return 0;
          SD.Rectangle B = W.Items[WParam].Bounds;
          Marshal.StructureToPtr(new TRect(B.Left, B.Top, B.Right, B.Bottom), (IntPtr)LParam, false);
          return 1;
        }
        // The colour is ignored and 0 returned, where the native status bar sets its background
        // colour and returns the previous one.
        case 0x2001: // SB_SETBKCOLOR
          return 0;
        default: return 0;
      }
    }

    // ---------------------------------------------------------------- msctls_progress32
    static int ProgressProc(WF.Control Window, uint Msg, int WParam, int LParam)
    {
      WF.ProgressBar W = Window as WF.ProgressBar;
      if (W == null) return 0;
      int Old = W.Value;
      switch (Msg)
      {
        case 0x401: // PBM_SETRANGE
        {
          int R = (W.Maximum << 16) | (W.Minimum & 0xFFFF);
          SetRange(W, LParam & 0xFFFF, (LParam >> 16) & 0xFFFF);
          return R;
        }
        case 0x406: // PBM_SETRANGE32
        {
          int R = (W.Maximum << 16) | (W.Minimum & 0xFFFF);
          SetRange(W, WParam, LParam);
          return R;
        }
        case 0x407: // PBM_GETRANGE
          // A PBRANGE record that LParam points to is not filled in here. The native control
          // writes both limits into it when LParam is not null.
          return WParam != 0 ? W.Minimum : W.Maximum;
        case 0x402: W.Value = Clamp(W, WParam); return Old;              // PBM_SETPOS
        case 0x403: W.Value = Clamp(W, W.Value + WParam); return Old;    // PBM_DELTAPOS
        case 0x404: { int S = W.Step; W.Step = WParam; return S; }       // PBM_SETSTEP
        case 0x405:                                                       // PBM_STEPIT: wraps round past the end
        {
          int V = W.Value + W.Step;
          W.Value = V > W.Maximum ? W.Minimum + (V - W.Maximum - 1) % Math.Max(1, W.Maximum - W.Minimum + 1) : Clamp(W, V);
          return Old;
        }
        case 0x408: return W.Value;                                       // PBM_GETPOS
        // PBM_SETBARCOLOR and PBM_SETBKCOLOR return 0 here, not the previous colour (or
        // CLR_DEFAULT) as the native control does.
        case 0x409: W.ForeColor = SD.ColorTranslator.FromWin32(LParam); return 0; // PBM_SETBARCOLOR
        case 0x2001: W.BackColor = SD.ColorTranslator.FromWin32(LParam); return 0; // PBM_SETBKCOLOR
        default: return 0;
      }
    }

    static int Clamp(WF.ProgressBar W, int V) { return Math.Max(W.Minimum, Math.Min(W.Maximum, V)); }

    static void SetRange(WF.ProgressBar W, int Min, int Max)
    {
      if (Max < Min) Max = Min;
      W.Minimum = Math.Min(Min, W.Maximum);
      W.Maximum = Max;
      W.Minimum = Min;
      W.Value = Clamp(W, W.Value);
    }

    /// <summary>Sends the VCL control of W a CN_NOTIFY with Code and Extra bytes after the NMHDR.</summary>
    internal static int Notify(WF.Control W, int Code, byte[] Extra)
    {
      TWinControl C = TWinControl.FindWindowControl(W);
      if (C == null || !C.HandleAllocated()) return 0;
      int N = Marshal.SizeOf(typeof(tagNMHDR));
      IntPtr P = Elrevia.Vcl.Windows.Unit.LowAlloc(N + (Extra == null ? 0 : Extra.Length));
      try
      {
        tagNMHDR H = new tagNMHDR { hwndFrom = C.Handle, code = Code };
        Marshal.StructureToPtr(H, P, false);
        if (Extra != null) Marshal.Copy(Extra, 0, P + N, Extra.Length);
        return C.Perform((uint)CU.CN_NOTIFY, 0, (int)P);
      }
      finally { Elrevia.Vcl.Windows.Unit.LowFree(P); }
    }

    static T Read<T>(int LParam) { return (T)Marshal.PtrToStructure((IntPtr)LParam, typeof(T)); }

    // ---------------------------------------------------------------- SysListView32
    static void ListViewDeleted(WF.ListView W, WF.ListViewItem R)
    {
      byte[] E = new byte[5 * 4 + 8 + 4];
      BitConverter.GetBytes(R.Index).CopyTo(E, 0);
      BitConverter.GetBytes(R.Tag is int ? (int)R.Tag : 0).CopyTo(E, 28);
      Notify(W, LVN_DELETEITEM, E);
    }

    static int ListViewProc(WF.Control Window, uint Msg, int WParam, int LParam)
    {
      WF.ListView W = Window as WF.ListView;
      if (W == null) return 0;
      switch (Msg)
      {
        case CC.LVM_GETITEMCOUNT: return W.Items.Count;
        case CC.LVM_INSERTITEMW:
        {
          tagLVITEM I = Read<tagLVITEM>(LParam);
          // lParam and iImage are taken whether or not LVIF_PARAM or LVIF_IMAGE is set, and the
          // item state is ignored, where the native list view reads only the fields the mask
          // names.
          WF.ListViewItem R = new WF.ListViewItem { Tag = I.lParam, ImageIndex = I.iImage };
          if ((I.mask & 1) != 0 && I.pszText != IntPtr.Zero) R.Text = Marshal.PtrToStringAuto(I.pszText);
          int At = I.iItem < 0 || I.iItem > W.Items.Count ? W.Items.Count : I.iItem;
          W.Items.Insert(At, R);
          return R.Index;
        }
        case CC.LVM_GETITEMW:
        {
          tagLVITEM I = Read<tagLVITEM>(LParam);
          if (I.iItem < 0 || I.iItem >= W.Items.Count) return 0;
          WF.ListViewItem R = W.Items[I.iItem];
          // LVIF_TEXT gets no answer: no text is copied to pszText, unlike the native list view,
          // which fills the caller's buffer.
          if ((I.mask & 4) != 0) I.lParam = R.Tag is int ? (int)R.Tag : 0;
          if ((I.mask & 2) != 0) I.iImage = R.ImageIndex;
          Marshal.StructureToPtr(I, (IntPtr)LParam, false);
          return 1;
        }
        case CC.LVM_DELETEITEM:
        {
          if (WParam < 0 || WParam >= W.Items.Count) return 0;
          WF.ListViewItem R = W.Items[WParam];
          ListViewDeleted(W, R);
          W.Items.Remove(R);
          return 1;
        }
        case CC.LVM_DELETEALLITEMS:
        {
          // No LVN_DELETEALLITEMS goes out first, so every item always gets LVN_DELETEITEM. The
          // native list view sends LVN_DELETEALLITEMS and skips the per-item notifications when it
          // returns nonzero.
          W.BeginUpdate();
          try
          {
            while (W.Items.Count > 0)
            {
              WF.ListViewItem R = W.Items[W.Items.Count - 1];
              ListViewDeleted(W, R);
              W.Items.Remove(R);
            }
          }
          finally { W.EndUpdate(); }
          return 1;
        }
        case CC.LVM_FINDITEMW:
        {
          tagLVFINDINFO F = Read<tagLVFINDINFO>(LParam);
          string S = (F.flags & LVFI_STRING) != 0 && F.psz != IntPtr.Zero ? Marshal.PtrToStringAuto(F.psz) : null;
          // LVFI_WRAP is ignored, so the search never restarts from the first item as the native
          // list view does with that flag.
          for (int I = WParam + 1; I < W.Items.Count; I++)
          {
            WF.ListViewItem R = W.Items[I];
            if ((F.flags & CC.LVFI_PARAM) != 0 && R.Tag is int && (int)R.Tag == F.lParam) return I;
            if (S != null && ((F.flags & LVFI_PARTIAL) != 0 ? R.Text.StartsWith(S, StringComparison.CurrentCultureIgnoreCase) : string.Equals(R.Text, S, StringComparison.CurrentCultureIgnoreCase))) return I;
          }
          return -1;
        }
        case CC.LVM_SETITEMCOUNT:
          if (W.VirtualMode) W.VirtualListSize = WParam;
          return 1;
        default: return 0;
      }
    }
  }
}
