// Stand-in for gdi32.dll (and the drawing calls of user32: DrawText, DrawEdge, FillRect …): device
// contexts and GDI objects are entries of a handle table over System.Drawing. An HDC stands for a
// Graphics (AddDC registers one, e.g. TCanvas on a Windows Forms paint event); fonts, brushes, pens,
// regions and bitmaps are System.Drawing objects selected into it.
namespace Elrevia.Vcl.Windows
{
  using System;
  using System.Collections.Generic;
  using System.Drawing;
  using System.Drawing.Drawing2D;
  using System.Runtime.InteropServices;
  using System.Threading;
  using System.Windows.Forms;
  using DRect = System.Drawing.Rectangle;

  public partial class Unit
  {
    /// <summary>A device context: the Graphics and what is selected into it.</summary>
    private sealed class DCInfo
    {
      public Graphics G;
      public bool Owned;
      public Control Window;
      public uint Font, Brush, Pen, Bitmap;
      public int BkColor = 0xFFFFFF, TextColor = 0, BkMode = OPAQUE, MapMode = MM_TEXT;
      public Stack<object[]> Saved = new Stack<object[]>();
    }

    private static readonly Dictionary<uint, object> Gdi = new Dictionary<uint, object>();
    private static int NextGdi = 0x10000;

    /// <summary>Registers a System.Drawing object (or any object standing for a handle) and returns its handle.</summary>
    public static uint AddGdi(object O)
    {
      uint H = (uint)Interlocked.Increment(ref NextGdi);
      lock (Gdi) Gdi[H] = O;
      return H;
    }
    private static T GdiOf<T>(uint H) where T : class
    {
      object O;
      lock (Gdi) Gdi.TryGetValue(H, out O);
      return O as T;
    }
    private static DCInfo DCOf(uint hdc) { return GdiOf<DCInfo>(hdc); }

    /// <summary>Registers a Graphics as a device context and returns its HDC.</summary>
    public static uint AddDC(Graphics G)
    {
      return AddGdi(new DCInfo { G = G, Font = GetStockObject(SYSTEM_FONT), Brush = GetStockObject(WHITE_BRUSH), Pen = GetStockObject(BLACK_PEN) });
    }
    /// <summary>The Graphics of a device context (null for an unknown handle).</summary>
    public static Graphics GraphicsOf(uint hdc) { DCInfo D = DCOf(hdc); return D == null ? null : D.G; }
    /// <summary>Drops a device context registered by AddDC (the Graphics stays the caller's).</summary>
    /// <summary>Drops any handle of the table without disposing its object.</summary>
    public static void RemoveDC(uint hdc) { lock (Gdi) Gdi.Remove(hdc); }
    /// <summary>The System.Drawing object (Font, Brush, Pen, Region, Bitmap) behind a GDI handle.</summary>
    public static object GdiObjectOf(uint h) { object O; lock (Gdi) Gdi.TryGetValue(h, out O); return O is DCInfo ? null : O; }

    internal static Color ColorOf(int RGB) { return Color.FromArgb(RGB & 0xFF, (RGB >> 8) & 0xFF, (RGB >> 16) & 0xFF); }
    private static DRect Rc(TRect R) { return DRect.FromLTRB(R.Left, R.Top, R.Right, R.Bottom); }

    // ---- Device contexts ----
    public static uint GetDC([HWND] uint hWnd)
    {
      Control C = Ctl(hWnd);
      // A zero or unknown window gives a DC over a new 1 x 1 bitmap in this stub, whereas Windows
      // GetDC(NULL) gives a DC for the whole screen.
      Graphics G = C != null ? C.CreateGraphics() : Graphics.FromImage(new Bitmap(1, 1));
      uint H = AddDC(G);
      DCInfo D = DCOf(H);
      D.Owned = true;
      D.Window = C;
      return H;
    }
    public static uint GetDC(int hWnd) { return GetDC((uint)hWnd); }
    /// <summary>
    /// This stub returns the same client-area DC as GetDC, whereas Windows also covers the title
    /// bar and borders; GetDCEx likewise ignores its clip region and flags.
    /// </summary>
    public static uint GetWindowDC([HWND] uint hWnd) { return GetDC(hWnd); }
    public static uint GetDCEx([HWND] uint hWnd, [HRGN] uint hrgnClip, uint flags) { return GetDC(hWnd); }
    public static int ReleaseDC([HWND] uint hWnd, [HDC] uint hDC)
    {
      DCInfo D = DCOf(hDC);
      if (D == null) return 0;
      if (D.Owned) D.G.Dispose();
      RemoveDC(hDC);
      return 1;
    }
    public static int ReleaseDC(int hWnd, [HDC] uint hDC) { return ReleaseDC((uint)hWnd, hDC); }

    public static int SaveDC([HDC] uint hdc)
    {
      DCInfo D = DCOf(hdc);
      if (D == null) return 0;
      D.Saved.Push(new object[] { D.G.Save(), D.Font, D.Brush, D.Pen, D.BkColor, D.TextColor, D.BkMode, D.MapMode });
      return D.Saved.Count;
    }
    public static BOOL RestoreDC([HDC] uint hdc, int nSavedDC)
    {
      DCInfo D = DCOf(hdc);
      if (D == null || D.Saved.Count == 0) return false;
      int Target = nSavedDC < 0 ? D.Saved.Count + nSavedDC + 1 : nSavedDC;
      object[] S = null;
      while (D.Saved.Count >= Math.Max(Target, 1)) S = D.Saved.Pop();
      D.G.Restore((GraphicsState)S[0]);
      D.Font = (uint)S[1]; D.Brush = (uint)S[2]; D.Pen = (uint)S[3];
      D.BkColor = (int)S[4]; D.TextColor = (int)S[5]; D.BkMode = (int)S[6]; D.MapMode = (int)S[7];
      return true;
    }

    public static int GetDeviceCaps([HDC] uint hdc, int nIndex)
    {
      DCInfo D = DCOf(hdc);
      switch (nIndex)
      {
        case LOGPIXELSX: return D != null ? (int)D.G.DpiX : 96;
        case LOGPIXELSY: return D != null ? (int)D.G.DpiY : 96;
        case BITSPIXEL: return 32;
        case PLANES: return 1;
        case NUMCOLORS: return -1;
        case HORZRES: return Screen.PrimaryScreen.Bounds.Width;
        case VERTRES: return Screen.PrimaryScreen.Bounds.Height;
        // Any other index gives 0 in this stub, whereas Windows returns the device's real value;
        // BITSPIXEL is fixed at 32 whatever the display.
        default: return 0;
      }
    }
    public static int SetMapMode([HDC] uint hdc, int iMode)
    {
      DCInfo D = DCOf(hdc);
      if (D == null) return 0;
      int Old = D.MapMode;
      // The mode is only recorded and no drawing call in this stub reads it, so coordinates stay
      // in pixels, whereas Windows scales them by the mapping mode.
      D.MapMode = iMode;
      return Old;
    }
    public static BOOL SetWindowOrgEx([HDC] uint hdc, int X, int Y, IntPtr lpPoint)
    {
      DCInfo D = DCOf(hdc);
      if (D == null) return false;
      // The whole transform is reset, and lpPoint never receives the previous origin, which
      // Windows writes whenever lpPoint is not null.
      D.G.ResetTransform();
      D.G.TranslateTransform(-X, -Y);
      return true;
    }
    public static BOOL GetDCOrgEx([HDC] uint hdc, out TPoint lpPoint)
    {
      DCInfo D = DCOf(hdc);
      Point P = D != null && D.Window != null ? D.Window.PointToScreen(Point.Empty) : Point.Empty;
      lpPoint = new TPoint(P.X, P.Y);
      return D != null;
    }
    public static uint SetBkColor([HDC] uint hdc, uint color)
    {
      DCInfo D = DCOf(hdc);
      if (D == null) return 0xFFFFFFFF;
      uint Old = (uint)D.BkColor;
      D.BkColor = (int)color;
      return Old;
    }
    public static uint SetBkColor([HDC] uint hdc, int color) { return SetBkColor(hdc, (uint)color); }
    public static uint SetTextColor([HDC] uint hdc, uint color)
    {
      DCInfo D = DCOf(hdc);
      if (D == null) return 0xFFFFFFFF;
      uint Old = (uint)D.TextColor;
      D.TextColor = (int)color;
      return Old;
    }
    public static int SetBkMode([HDC] uint hdc, int mode)
    {
      DCInfo D = DCOf(hdc);
      if (D == null) return 0;
      int Old = D.BkMode;
      D.BkMode = mode;
      return Old;
    }

    // ---- Objects ----
    private static readonly Dictionary<int, uint> Stock = new Dictionary<int, uint>();
    public static uint GetStockObject(int fnObject)
    {
      lock (Stock)
      {
        uint H;
        if (Stock.TryGetValue(fnObject, out H)) return H;
        object O;
        switch (fnObject)
        {
          case WHITE_BRUSH: O = new SolidBrush(Color.White); break;
          case LTGRAY_BRUSH: O = new SolidBrush(Color.LightGray); break;
          case GRAY_BRUSH: O = new SolidBrush(Color.Gray); break;
          case DKGRAY_BRUSH: O = new SolidBrush(Color.DimGray); break;
          case BLACK_BRUSH: O = new SolidBrush(Color.Black); break;
          case NULL_BRUSH: O = NullBrush; break;
          case WHITE_PEN: O = new Pen(Color.White); break;
          case BLACK_PEN: O = new Pen(Color.Black); break;
          case NULL_PEN: O = NullPen; break;
          case OEM_FIXED_FONT: case ANSI_FIXED_FONT: O = new Font(FontFamily.GenericMonospace, 10f, GraphicsUnit.Point); break;
          case DEFAULT_GUI_FONT: case ANSI_VAR_FONT: O = SystemFonts.DefaultFont; break;
          case SYSTEM_FONT: O = SystemFonts.DialogFont; break;
          default: return 0;
        }
        return Stock[fnObject] = AddGdi(O);
      }
    }
    /// <summary>The "no brush" and "no pen" objects: selecting them draws nothing.</summary>
    private static readonly object NullBrush = new object(), NullPen = new object();

    public static uint CreateBrushIndirect(ref tagLOGBRUSH lplb)
    {
      switch (lplb.lbStyle)
      {
        case BS_NULL: return AddGdi(NullBrush);
        case BS_HATCHED:
          HatchStyle[] Styles = { HatchStyle.Horizontal, HatchStyle.Vertical, HatchStyle.ForwardDiagonal, HatchStyle.BackwardDiagonal, HatchStyle.Cross, HatchStyle.DiagonalCross };
          // The hatch background is always transparent in this stub, whereas Windows fills it with
          // the DC's background colour in OPAQUE mode.
          return AddGdi(new HatchBrush(Styles[Math.Min(5u, lplb.lbHatch)], ColorOf((int)lplb.lbColor), Color.Transparent));
        case BS_PATTERN:
          Bitmap B = GdiOf<Bitmap>(lplb.lbHatch);
          return AddGdi(B != null ? (object)new TextureBrush(B) : new SolidBrush(ColorOf((int)lplb.lbColor)));
        default: return AddGdi(new SolidBrush(ColorOf((int)lplb.lbColor)));
      }
    }
    public static uint CreatePen(int fnPenStyle, int nWidth, int crColor)
    {
      if (fnPenStyle == PS_NULL) return AddGdi(NullPen);
      Pen P = new Pen(ColorOf(crColor), Math.Max(1, nWidth));
      switch (fnPenStyle)
      {
        case PS_DASH: P.DashStyle = DashStyle.Dash; break;
        case PS_DOT: P.DashStyle = DashStyle.Dot; break;
        case PS_DASHDOT: P.DashStyle = DashStyle.DashDot; break;
        case PS_DASHDOTDOT: P.DashStyle = DashStyle.DashDotDot; break;
        case PS_INSIDEFRAME: P.Alignment = PenAlignment.Inset; break;
      }
      return AddGdi(P);
    }
    public static uint CreatePen(int fnPenStyle, int nWidth, uint crColor) { return CreatePen(fnPenStyle, nWidth, (int)crColor); }

    /// <summary>A font from a LOGFONT: lfHeight is in pixels (negative: the character height).</summary>
    public static uint CreateFontIndirect(ref tagLOGFONT lplf)
    {
      FontStyle S = (lplf.lfWeight >= FW_BOLD ? FontStyle.Bold : 0) | (lplf.lfItalic != 0 ? FontStyle.Italic : 0)
        | (lplf.lfUnderline != 0 ? FontStyle.Underline : 0) | (lplf.lfStrikeOut != 0 ? FontStyle.Strikeout : 0);
      // Positive and negative lfHeight both become a pixel em size, and 0 becomes 12 pixels;
      // Windows reads a positive height as the cell height and picks a default for 0. lfWidth and
      // lfEscapement are ignored, and any weight below FW_BOLD gives a regular face.
      float Size = lplf.lfHeight == 0 ? 12f : Math.Abs(lplf.lfHeight);
      Font F;
      try { F = new Font(string.IsNullOrEmpty(lplf.lfFaceName) ? SystemFonts.DefaultFont.FontFamily.Name : lplf.lfFaceName, Size, S, GraphicsUnit.Pixel, lplf.lfCharSet); }
      catch (ArgumentException) { F = new Font(SystemFonts.DefaultFont.FontFamily, Size, S, GraphicsUnit.Pixel); }
      return AddGdi(F);
    }
    /// <summary>The LOGFONT of a font (its height in pixels at 96 dpi, negative).</summary>
    internal static tagLOGFONT LogFontOf(Font F)
    {
      tagLOGFONT L = new tagLOGFONT();
      L.lfHeight = -(int)Math.Round(F.SizeInPoints * 96f / 72f);
      L.lfWeight = F.Bold ? FW_BOLD : FW_NORMAL;
      L.lfItalic = (byte)(F.Italic ? 1 : 0);
      L.lfUnderline = (byte)(F.Underline ? 1 : 0);
      L.lfStrikeOut = (byte)(F.Strikeout ? 1 : 0);
      L.lfCharSet = F.GdiCharSet;
      L.lfFaceName = F.Name;
      return L;
    }
    public static int GetObject(uint hgdiobj, int cbBuffer, out tagLOGFONT lpvObject)
    {
      Font F = GdiOf<Font>(hgdiobj);
      lpvObject = F != null ? LogFontOf(F) : new tagLOGFONT();
      return F != null ? Marshal.SizeOf(typeof(tagLOGFONT)) : 0;
    }
    public static int GetObject(uint hgdiobj, int cbBuffer, out tagLOGBRUSH lpvObject)
    {
      // Hatched and pattern brushes give 0 in this stub, whereas Windows describes them too;
      // cbBuffer is never checked.
      object B = GdiOf<object>(hgdiobj);
      lpvObject = new tagLOGBRUSH();
      if (B == NullBrush) lpvObject.lbStyle = BS_NULL;
      else if (B is SolidBrush) lpvObject.lbColor = (uint)ColorTranslator.ToWin32(((SolidBrush)B).Color);
      else return 0;
      return Marshal.SizeOf(typeof(tagLOGBRUSH));
    }

    public static uint CreateRectRgn(int nLeftRect, int nTopRect, int nRightRect, int nBottomRect)
    {
      return AddGdi(new Region(DRect.FromLTRB(nLeftRect, nTopRect, nRightRect, nBottomRect)));
    }

    /// <summary>Selects a font, brush, pen or bitmap into a DC and returns the one it replaces; a region
    /// becomes the clip region.</summary>
    public static uint SelectObject([HDC] uint hdc, uint hgdiobj)
    {
      DCInfo D = DCOf(hdc);
      object O = GdiOf<object>(hgdiobj);
      if (D == null || O == null) return 0;
      // A selected region always reports SIMPLEREGION, whatever its shape, whereas Windows reports
      // the region's actual complexity.
      uint Old;
      if (O is Font) { Old = D.Font; D.Font = hgdiobj; }
      else if (O is Brush || O == NullBrush) { Old = D.Brush; D.Brush = hgdiobj; }
      else if (O is Pen || O == NullPen) { Old = D.Pen; D.Pen = hgdiobj; }
      else if (O is Bitmap)
      {
        Old = D.Bitmap;
        D.Bitmap = hgdiobj;
        if (D.Owned) D.G.Dispose();
        D.G = Graphics.FromImage((Bitmap)O);
        D.Owned = true;
      }
      else if (O is Region) { D.G.Clip = ((Region)O).Clone(); return SIMPLEREGION; }
      else return 0;
      return Old;
    }
    public static BOOL DeleteObject(uint hObject)
    {
      object O;
      lock (Gdi)
      {
        if (!Gdi.TryGetValue(hObject, out O) || O is DCInfo) return false;
        lock (Stock) if (Stock.ContainsValue(hObject)) return true;
        Gdi.Remove(hObject);
      }
      // Fonts and bitmaps may still be shown by a Windows Forms control (a control's Font, a
      // picture's Image): they are left to the garbage collector; brushes, pens, regions are freed.
      if (O is Brush || O is Pen || O is Region) ((IDisposable)O).Dispose();
      return true;
    }

    // ---- Clipping ----
    public static int SelectClipRgn([HDC] uint hdc, [HRGN] uint hrgn)
    {
      DCInfo D = DCOf(hdc);
      if (D == null) return 0;
      Region R = GdiOf<Region>(hrgn);
      if (R == null) D.G.ResetClip(); else D.G.Clip = R.Clone();
      // This is always SIMPLEREGION, and ExcludeClipRect always returns COMPLEXREGION, whereas
      // Windows returns the resulting region's real type.
      return SIMPLEREGION;
    }
    public static int ExcludeClipRect([HDC] uint hdc, int nLeftRect, int nTopRect, int nRightRect, int nBottomRect)
    {
      DCInfo D = DCOf(hdc);
      if (D == null) return 0;
      D.G.ExcludeClip(DRect.FromLTRB(nLeftRect, nTopRect, nRightRect, nBottomRect));
      return COMPLEXREGION;
    }
    public static int GetClipBox([HDC] uint hdc, out TRect lprc)
    {
      DCInfo D = DCOf(hdc);
      RectangleF R = D != null ? D.G.VisibleClipBounds : RectangleF.Empty;
      lprc = new TRect((int)R.Left, (int)R.Top, (int)Math.Ceiling(R.Right), (int)Math.Ceiling(R.Bottom));
      return D == null ? 0 : SIMPLEREGION;
    }
    /// <summary>Copies the DC's clip region into hrgn: 1 when there is one, 0 when there is none.</summary>
    public static int GetClipRgn([HDC] uint hdc, [HRGN] uint hrgn)
    {
      DCInfo D = DCOf(hdc);
      // An unknown DC gives 0 in this stub, whereas Windows returns -1 on error; any handle number
      // is accepted, and its table entry is replaced rather than updated.
      if (D == null || D.G.IsClipEmpty || D.G.Clip.IsInfinite(D.G)) return 0;
      lock (Gdi) Gdi[hrgn] = D.G.Clip.Clone();
      return 1;
    }

    // ---- Drawing ----
    private static Brush BrushOf(DCInfo D, uint hbr)
    {
      Brush B = GdiOf<Brush>(hbr);
      if (B == null && GdiOf<object>(hbr) == null && hbr != 0 && hbr <= 31) return new SolidBrush(ColorOf(ColorTranslator.ToWin32(SysColor((int)hbr - 1))));
      return B;
    }
    private static Color SysColor(int Index)
    {
      Color[] C = { SystemColors.ScrollBar, SystemColors.Desktop, SystemColors.ActiveCaption, SystemColors.InactiveCaption,
        SystemColors.Menu, SystemColors.Window, SystemColors.WindowFrame, SystemColors.MenuText, SystemColors.WindowText,
        SystemColors.ActiveCaptionText, SystemColors.ActiveBorder, SystemColors.InactiveBorder, SystemColors.AppWorkspace,
        SystemColors.Highlight, SystemColors.HighlightText, SystemColors.Control, SystemColors.ControlDark, SystemColors.GrayText,
        SystemColors.ControlText, SystemColors.InactiveCaptionText, SystemColors.ControlLightLight, SystemColors.ControlDarkDark,
        SystemColors.ControlLight, SystemColors.InfoText, SystemColors.Info, SystemColors.Control, SystemColors.HotTrack,
        SystemColors.GradientActiveCaption, SystemColors.GradientInactiveCaption, SystemColors.MenuHighlight, SystemColors.MenuBar };
      return Index >= 0 && Index < C.Length ? C[Index] : SystemColors.Control;
    }
    /// <summary>The RGB value of a system color (COLOR_* index).</summary>
    public static uint GetSysColor(int nIndex) { return (uint)ColorTranslator.ToWin32(SysColor(nIndex)); }

    public static int FillRect([HDC] uint hDC, ref TRect lprc, [HBRUSH] uint hbr)
    {
      DCInfo D = DCOf(hDC);
      Brush B = D == null ? null : BrushOf(D, hbr);
      if (B == null) return 0;
      D.G.FillRectangle(B, Rc(lprc));
      return 1;
    }
    public static BOOL Rectangle([HDC] uint hdc, int nLeftRect, int nTopRect, int nRightRect, int nBottomRect)
    {
      DCInfo D = DCOf(hdc);
      if (D == null) return false;
      DRect R = DRect.FromLTRB(nLeftRect, nTopRect, nRightRect, nBottomRect);
      Brush B = GdiOf<Brush>(D.Brush);
      Pen P = GdiOf<Pen>(D.Pen);
      if (B != null) D.G.FillRectangle(B, R);
      if (P != null && R.Width > 0 && R.Height > 0) D.G.DrawRectangle(P, R.X, R.Y, R.Width - 1, R.Height - 1);
      return true;
    }
    /// <summary>Fills with the selected brush (PATCOPY, BLACKNESS, WHITENESS, DSTINVERT and PATINVERT;
    /// the inverting ones as a 50 % gray overlay, System.Drawing having no XOR).</summary>
    public static BOOL PatBlt([HDC] uint hdc, int nXLeft, int nYLeft, int nWidth, int nHeight, uint dwRop)
    {
      DCInfo D = DCOf(hdc);
      if (D == null) return false;
      DRect R = new DRect(nXLeft, nYLeft, nWidth, nHeight);
      switch (dwRop)
      {
        case BLACKNESS: D.G.FillRectangle(Brushes.Black, R); break;
        case WHITENESS: D.G.FillRectangle(Brushes.White, R); break;
        case PATINVERT: case DSTINVERT:
          using (Brush B = new SolidBrush(Color.FromArgb(128, Color.Gray))) D.G.FillRectangle(B, R);
          break;
        default:
          Brush Sel = GdiOf<Brush>(D.Brush);
          if (Sel != null) D.G.FillRectangle(Sel, R);
          break;
      }
      return true;
    }
    public static BOOL DrawFocusRect([HDC] uint hDC, ref TRect lprc)
    {
      DCInfo D = DCOf(hDC);
      if (D == null) return false;
      ControlPaint.DrawFocusRectangle(D.G, Rc(lprc));
      return true;
    }

    /// <summary>Draws the edges of a rectangle in the 3-D colours (BDR_*, BF_*); BF_ADJUST shrinks it.</summary>
    public static BOOL DrawEdge([HDC] uint hdc, ref TRect qrc, uint edge, uint grfFlags)
    {
      DCInfo D = DCOf(hdc);
      if (D == null) return false;
      // BF_SOFT, BF_MONO and the BF_DIAGONAL forms are not handled in this stub, though Windows
      // draws them.
      bool Flat = (grfFlags & BF_FLAT) != 0;
      Color OuterTopLeft = (edge & BDR_RAISEDOUTER) != 0 ? SystemColors.ControlLight : SystemColors.ControlDark;
      Color OuterBottomRight = (edge & BDR_RAISEDOUTER) != 0 ? SystemColors.ControlDarkDark : SystemColors.ControlLightLight;
      Color InnerTopLeft = (edge & BDR_RAISEDINNER) != 0 ? SystemColors.ControlLightLight : SystemColors.ControlDarkDark;
      Color InnerBottomRight = (edge & BDR_RAISEDINNER) != 0 ? SystemColors.ControlDark : SystemColors.ControlLight;
      TRect R = qrc;
      if ((edge & (BDR_RAISEDOUTER | BDR_SUNKENOUTER)) != 0) R = EdgeLines(D.G, R, grfFlags, Flat ? SystemColors.ControlDark : OuterTopLeft, Flat ? SystemColors.ControlDark : OuterBottomRight);
      if ((edge & (BDR_RAISEDINNER | BDR_SUNKENINNER)) != 0) R = EdgeLines(D.G, R, grfFlags, Flat ? SystemColors.Control : InnerTopLeft, Flat ? SystemColors.Control : InnerBottomRight);
      if ((grfFlags & BF_MIDDLE) != 0 && !R.IsEmpty()) using (Brush B = new SolidBrush(SystemColors.Control)) D.G.FillRectangle(B, Rc(R));
      if ((grfFlags & BF_ADJUST) != 0) qrc = R;
      return true;
    }
    public static BOOL DrawEdge([HDC] uint hdc, ref TRect qrc, int edge, int grfFlags) { return DrawEdge(hdc, ref qrc, (uint)edge, (uint)grfFlags); }
    private static TRect EdgeLines(Graphics G, TRect R, uint Flags, Color TopLeft, Color BottomRight)
    {
      using (Pen TL = new Pen(TopLeft)) using (Pen BR = new Pen(BottomRight))
      {
        if ((Flags & BF_LEFT) != 0) { G.DrawLine(TL, R.Left, R.Top, R.Left, R.Bottom - 1); R.Left++; }
        if ((Flags & BF_TOP) != 0) { G.DrawLine(TL, R.Left, R.Top, R.Right - 1, R.Top); R.Top++; }
        if ((Flags & BF_RIGHT) != 0) { G.DrawLine(BR, R.Right - 1, R.Top, R.Right - 1, R.Bottom - 1); R.Right--; }
        if ((Flags & BF_BOTTOM) != 0) { G.DrawLine(BR, R.Left, R.Bottom - 1, R.Right - 1, R.Bottom - 1); R.Bottom--; }
      }
      return R;
    }

    /// <summary>Draws a check box, radio button or push button (DFC_BUTTON) in its DFCS_ state.</summary>
    public static BOOL DrawFrameControl([HDC] uint hdc, ref TRect lprc, uint uType, uint uState)
    {
      DCInfo D = DCOf(hdc);
      // Types other than DFC_BUTTON draw nothing yet return true, whereas Windows also draws
      // caption, menu and scroll bar parts.
      if (D == null || uType != DFC_BUTTON) return D != null;
      DRect R = Rc(lprc);
      ButtonState S = ((uState & DFCS_CHECKED) != 0 ? ButtonState.Checked : 0) | ((uState & DFCS_INACTIVE) != 0 ? ButtonState.Inactive : 0)
        | ((uState & DFCS_PUSHED) != 0 ? ButtonState.Pushed : 0) | ((uState & DFCS_FLAT) != 0 ? ButtonState.Flat : 0);
      if ((uState & DFCS_BUTTONPUSH) != 0) ControlPaint.DrawButton(D.G, R, S);
      else if ((uState & DFCS_BUTTONRADIO) != 0) ControlPaint.DrawRadioButton(D.G, R, S);
      else if ((uState & DFCS_BUTTON3STATE) != 0 && (uState & DFCS_CHECKED) != 0) ControlPaint.DrawMixedCheckBox(D.G, R, S);
      else ControlPaint.DrawCheckBox(D.G, R, S);
      return true;
    }

    public static BOOL DrawIconEx([HDC] uint hdc, int xLeft, int yTop, uint hIcon, int cxWidth, int cyWidth, uint istepIfAniCur, uint hbrFlickerFreeDraw, uint diFlags)
    {
      DCInfo D = DCOf(hdc);
      Icon I = GdiOf<Icon>(hIcon);
      if (D == null || I == null) return false;
      // istepIfAniCur, hbrFlickerFreeDraw and diFlags are ignored, so DI_MASK or DI_IMAGE alone
      // still draws the whole icon.
      D.G.DrawIcon(I, new DRect(xLeft, yTop, cxWidth > 0 ? cxWidth : I.Width, cyWidth > 0 ? cyWidth : I.Height));
      return true;
    }

    /// <summary>Fills a rectangle with a horizontal or vertical gradient between two vertices.</summary>
    public static BOOL GradientFill([HDC] uint hdc, _TRIVERTEX[] pVertex, uint dwNumVertex, ref _GRADIENT_RECT pMesh, uint dwNumMesh, uint dwMode)
    {
      DCInfo D = DCOf(hdc);
      if (D == null || pVertex == null || pVertex.Length < 2) return false;
      // Only the first mesh rectangle is filled and vertex alpha is dropped, and triangle mode
      // gives a horizontal gradient, whereas Windows fills all dwNumMesh meshes.
      _TRIVERTEX A = pVertex[pMesh.UpperLeft], B = pVertex[pMesh.LowerRight];
      DRect R = DRect.FromLTRB(A.x, A.y, B.x, B.y);
      if (R.Width <= 0 || R.Height <= 0) return true;
      Color CA = Color.FromArgb(A.Red >> 8, A.Green >> 8, A.Blue >> 8), CB = Color.FromArgb(B.Red >> 8, B.Green >> 8, B.Blue >> 8);
      using (Brush Br = new LinearGradientBrush(R, CA, CB, dwMode == GRADIENT_FILL_RECT_V ? LinearGradientMode.Vertical : LinearGradientMode.Horizontal))
        D.G.FillRectangle(Br, R);
      return true;
    }

    // ---- Text ----
    private static Font FontOf(DCInfo D) { return GdiOf<Font>(D.Font) ?? SystemFonts.DefaultFont; }

    /// <summary>Draws (or with DT_CALCRECT measures) text in a rectangle with the DC's font.</summary>
    public static int DrawText([HDC] uint hDC, string lpString, int nCount, ref TRect lpRect, uint uFormat)
    {
      DCInfo D = DCOf(hDC);
      if (D == null) return 0;
      string S = lpString ?? "";
      if (nCount >= 0 && nCount < S.Length) S = S.Substring(0, nCount);
      Font F = FontOf(D);
      TextFormatFlags T = TextFormatFlags.Default;
      if ((uFormat & DT_CENTER) != 0) T |= TextFormatFlags.HorizontalCenter;
      if ((uFormat & DT_RIGHT) != 0) T |= TextFormatFlags.Right;
      if ((uFormat & DT_VCENTER) != 0) T |= TextFormatFlags.VerticalCenter;
      if ((uFormat & DT_BOTTOM) != 0) T |= TextFormatFlags.Bottom;
      if ((uFormat & DT_WORDBREAK) != 0) T |= TextFormatFlags.WordBreak;
      if ((uFormat & DT_SINGLELINE) != 0) T |= TextFormatFlags.SingleLine;
      if ((uFormat & DT_EXPANDTABS) != 0) T |= TextFormatFlags.ExpandTabs;
      if ((uFormat & DT_NOCLIP) != 0) T |= TextFormatFlags.NoClipping;
      if ((uFormat & DT_NOPREFIX) != 0) T |= TextFormatFlags.NoPrefix;
      if ((uFormat & DT_END_ELLIPSIS) != 0) T |= TextFormatFlags.EndEllipsis;
      if ((uFormat & DT_PATH_ELLIPSIS) != 0) T |= TextFormatFlags.PathEllipsis;
      if ((uFormat & DT_WORD_ELLIPSIS) != 0) T |= TextFormatFlags.WordEllipsis;
      if ((uFormat & DT_RTLREADING) != 0) T |= TextFormatFlags.RightToLeft;
      if ((uFormat & DT_EXTERNALLEADING) != 0) T |= TextFormatFlags.ExternalLeading;
      DRect R = Rc(lpRect);
      if ((uFormat & DT_CALCRECT) != 0)
      {
        Size Proposed = (uFormat & DT_WORDBREAK) != 0 ? new Size(Math.Max(1, R.Width), int.MaxValue) : new Size(int.MaxValue, int.MaxValue);
        Size Sz = TextRenderer.MeasureText(D.G, S.Length == 0 ? " " : S, F, Proposed, T | TextFormatFlags.NoPadding);
        if (S.Length == 0) Sz.Width = 0;
        lpRect.Right = lpRect.Left + Sz.Width;
        lpRect.Bottom = lpRect.Top + Sz.Height;
        return Sz.Height;
      }
      Color Fore = ColorOf(D.TextColor);
      if (D.BkMode == OPAQUE) TextRenderer.DrawText(D.G, S, F, R, Fore, ColorOf(D.BkColor), T | TextFormatFlags.NoPadding);
      else TextRenderer.DrawText(D.G, S, F, R, Fore, T | TextFormatFlags.NoPadding);
      // This is always the text height, whereas Windows returns the offset from the rectangle's
      // top to the bottom of the text when DT_VCENTER or DT_BOTTOM is set.
      return TextRenderer.MeasureText(D.G, S, F, R.Size, T | TextFormatFlags.NoPadding).Height;
    }
    public static int DrawText([HDC] uint hDC, string lpString, int nCount, ref TRect lpRect, int uFormat) { return DrawText(hDC, lpString, nCount, ref lpRect, (uint)uFormat); }

    public static BOOL TextOut([HDC] uint hdc, int nXStart, int nYStart, string lpString, int cbString)
    {
      DCInfo D = DCOf(hdc);
      if (D == null) return false;
      string S = lpString ?? "";
      if (cbString >= 0 && cbString < S.Length) S = S.Substring(0, cbString);
      // Without NoPrefix an ampersand is taken as a mnemonic prefix and is not drawn, unlike
      // Windows TextOut, which draws every character; GetTextExtentPoint measures the same way.
      if (D.BkMode == OPAQUE) TextRenderer.DrawText(D.G, S, FontOf(D), new Point(nXStart, nYStart), ColorOf(D.TextColor), ColorOf(D.BkColor), TextFormatFlags.NoPadding);
      else TextRenderer.DrawText(D.G, S, FontOf(D), new Point(nXStart, nYStart), ColorOf(D.TextColor), TextFormatFlags.NoPadding);
      return true;
    }
    public static BOOL GetTextExtentPoint([HDC] uint hdc, string lpString, int cbString, out TSize lpSize)
    {
      DCInfo D = DCOf(hdc);
      string S = lpString ?? "";
      if (cbString >= 0 && cbString < S.Length) S = S.Substring(0, cbString);
      Size Sz = D == null ? Size.Empty : S.Length == 0 ? new Size(0, FontOf(D).Height)
        : TextRenderer.MeasureText(D.G, S, FontOf(D), new Size(int.MaxValue, int.MaxValue), TextFormatFlags.NoPadding | TextFormatFlags.SingleLine);
      lpSize = new TSize(Sz.Width, Sz.Height);
      return D != null;
    }

    /// <summary>The metrics of the DC's font, from its family's design metrics.</summary>
    public static BOOL GetTextMetrics([HDC] uint hdc, out tagTEXTMETRIC lptm)
    {
      lptm = new tagTEXTMETRIC();
      DCInfo D = DCOf(hdc);
      if (D == null) return false;
      Font F = FontOf(D);
      FontFamily Fam = F.FontFamily;
      float PerUnit = F.GetHeight(D.G) / Fam.GetLineSpacing(F.Style);
      lptm.tmHeight = (int)Math.Round(F.GetHeight(D.G));
      lptm.tmAscent = (int)Math.Round(Fam.GetCellAscent(F.Style) * PerUnit);
      lptm.tmDescent = (int)Math.Round(Fam.GetCellDescent(F.Style) * PerUnit);
      lptm.tmInternalLeading = Math.Max(0, lptm.tmAscent + lptm.tmDescent - (int)Math.Round(F.Size * (F.Unit == GraphicsUnit.Pixel ? 1f : D.G.DpiY / 72f)));
      lptm.tmExternalLeading = Math.Max(0, lptm.tmHeight - lptm.tmAscent - lptm.tmDescent);
      const string Sample = "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ";
      lptm.tmAveCharWidth = Math.Max(1, (TextRenderer.MeasureText(D.G, Sample, F, new Size(int.MaxValue, int.MaxValue), TextFormatFlags.NoPadding).Width / 26 + 1) / 2);
      // This is only the width of W, and tmPitchAndFamily stays 0, whereas Windows reports the
      // widest glyph and the font's pitch and family.
      lptm.tmMaxCharWidth = TextRenderer.MeasureText(D.G, "W", F, new Size(int.MaxValue, int.MaxValue), TextFormatFlags.NoPadding).Width;
      lptm.tmWeight = F.Bold ? FW_BOLD : FW_NORMAL;
      lptm.tmDigitizedAspectX = lptm.tmDigitizedAspectY = (int)D.G.DpiX;
      lptm.tmFirstChar = ' '; lptm.tmLastChar = '\uFFFF'; lptm.tmDefaultChar = '?'; lptm.tmBreakChar = ' ';
      lptm.tmItalic = (byte)(F.Italic ? 1 : 0);
      lptm.tmUnderlined = (byte)(F.Underline ? 1 : 0);
      lptm.tmStruckOut = (byte)(F.Strikeout ? 1 : 0);
      lptm.tmCharSet = F.GdiCharSet;
      return true;
    }

    // ---- Icons and bitmaps (an HICON is a handle-table handle of a System.Drawing.Icon) ----
    private static readonly Dictionary<int, uint> StockIcons = new Dictionary<int, uint>();
    /// <summary>
    /// hInstance is ignored, so only the IDI_ system icons load, whereas Windows searches the
    /// module's resources when hInstance is not null.
    /// </summary>
    public static uint LoadIcon([HINST] uint hInstance, int lpIconName)
    {
      lock (StockIcons)
      {
        uint H;
        if (StockIcons.TryGetValue(lpIconName, out H)) return H;
        Icon I;
        switch (lpIconName)
        {
          case IDI_HAND: I = SystemIcons.Hand; break;
          case IDI_QUESTION: I = SystemIcons.Question; break;
          case IDI_EXCLAMATION: I = SystemIcons.Exclamation; break;
          case IDI_ASTERISK: I = SystemIcons.Asterisk; break;
          case IDI_WINLOGO: I = SystemIcons.WinLogo; break;
          case IDI_APPLICATION: I = SystemIcons.Application; break;
          default: return 0;
        }
        return StockIcons[lpIconName] = AddGdi(I);
      }
    }
    /// <summary>An icon resource of a module by name: the program's resources hold none.</summary>
    public static uint LoadIcon([HINST] uint hInstance, string lpIconName) { return 0; }
    public static uint CopyIcon(uint hIcon)
    {
      Icon I = GdiOf<Icon>(hIcon);
      return I == null ? 0 : AddGdi((Icon)I.Clone());
    }
    public static BOOL DestroyIcon(uint hIcon)
    {
      lock (StockIcons) if (StockIcons.ContainsValue(hIcon)) return true;
      if (GdiOf<Icon>(hIcon) == null) return false;
      RemoveDC(hIcon);
      return true;
    }

    /// <summary>The system bitmap OBM_CHECKBOXES (the 4 x 3 check box states, 13 x 13 each); a
    /// bitmap resource of a module by name is not available.</summary>
    public static uint LoadBitmap([HINST] uint hInstance, int lpBitmapName)
    {
      if (lpBitmapName != OBM_CHECKBOXES) return 0;
      Bitmap B = new Bitmap(4 * 13, 3 * 13);
      using (Graphics G = Graphics.FromImage(B))
        for (int Row = 0; Row < 3; Row++)
          for (int Col = 0; Col < 4; Col++)
          {
            ButtonState S = (Col % 2 == 1 ? ButtonState.Checked : 0) | (Col >= 2 ? ButtonState.Inactive : 0) | (Row == 2 ? ButtonState.Flat : 0);
            DRect R = new DRect(Col * 13, Row * 13, 13, 13);
            if (Row == 1) ControlPaint.DrawRadioButton(G, R, S); else ControlPaint.DrawCheckBox(G, R, S);
          }
      return AddGdi(B);
    }
    public static uint LoadBitmap([HINST] uint hInstance, string lpBitmapName) { return 0; }
  }
}
