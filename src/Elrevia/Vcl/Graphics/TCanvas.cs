/*
 * Draws Delphi-style shapes, lines, text and images onto a System.Drawing.Graphics, and exposes
 * that surface as an HDC from the Windows helpers. The Font, Pen and Brush change events clear
 * bits in FState, and RequiredState selects those objects into the HDC again the next time Handle
 * is read. The drawing methods do not use FState: each call builds a fresh System.Drawing brush or
 * pen from FBrush or FPen, and each call is wrapped in Changing and Changed. SetGraphics registers
 * an HDC that the canvas owns and drops later, while the Handle setter adopts a foreign HDC that
 * stays the caller's. Descendants provide a surface through CreateHandle and pixel access through
 * GetImage.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
  /// <summary>A drawing surface on a System.Drawing.Graphics, with Delphi's Font, Pen and Brush and
  /// pen position. Handle is the HDC under which the Win32 stand-in knows the same Graphics.</summary>
  [TUnitName("Elrevia.Vcl.Graphics")]
  public class TCanvas : MarshalByRefObject, IDisposable
  {
    /// <summary>
    /// Zero means there is no HDC.
    /// </summary>
    internal uint FHandle;
    /// <summary>
    /// True when SetGraphics made the HDC; only then does SetDC remove it when the canvas is moved
    /// or disposed.
    /// </summary>
    internal bool FOwnsHandle;
    internal System.Drawing.Graphics FGraphics;
    /// <summary>
    /// The set of things already selected into the current HDC; the change handlers clear bits, and
    /// RequiredState sets them again.
    /// </summary>
    internal TCanvasState FState;
    internal TFont FFont;
    internal TPen FPen;
    internal TBrush FBrush;
    internal TPoint FPenPos;
    /// <summary>
    /// Counts nested Lock calls; Monitor is re-entrant, so one thread may lock more than once.
    /// </summary>
    internal int FLockCount;
    internal TNotifyEvent FOnChange, FOnChanging;
    /// <summary>
    /// Shared by all canvases and never disposed; used only for measuring text when a canvas has no
    /// surface.
    /// </summary>
    internal static System.Drawing.Graphics FMeasure;

    /// <summary>
    /// The change handlers are attached to these very objects; the property setters copy into them
    /// with Assign, so the handlers stay attached.
    /// </summary>
    public TCanvas()
    {
      FFont = new TFont();
      FFont.OnChange = FontChanged;
      FFont.OwnerCriticalSection = this;
      FPen = new TPen();
      FPen.OnChange = PenChanged;
      FPen.OwnerCriticalSection = this;
      FBrush = new TBrush();
      FBrush.OnChange = BrushChanged;
      FBrush.OwnerCriticalSection = this;
    }

    public virtual void Dispose()
    {
      // Goes through SetDC, which removes an HDC the canvas owns; a foreign HDC set through Handle
      // is left to its owner.
      SetGraphics(null);
    }

    /// <summary>
    /// Only invalidates the HDC selection; drawing done through System.Drawing reads FFont, FPen
    /// and FBrush directly on every call.
    /// </summary>
    internal void FontChanged(object Sender) { FState &= ~TCanvasState.csFontValid; }
    internal void PenChanged(object Sender) { FState &= ~TCanvasState.csPenValid; }
    internal void BrushChanged(object Sender) { FState &= ~TCanvasState.csBrushValid; }

    /// <summary>Makes the handle (FHandle and the Graphics) when a descendant can; the base canvas has none.</summary>
    protected internal virtual void CreateHandle()
    {
    }

    /// <summary>Puts the canvas on a Graphics (null drops it), under an HDC of its own.</summary>
    public void SetGraphics(System.Drawing.Graphics Graphics)
    {
      // Each call registers a new HDC; SetDC removes the previous one first if the canvas owned
      // it.
      SetDC(Graphics == null ? 0 : Elrevia.Vcl.Units.Windows.AddDC(Graphics), true);
    }

    /// <summary>Puts the canvas on the Graphics of an HDC; an owned HDC is dropped with the canvas.</summary>
    internal void SetDC(uint DC, bool Owned)
    {
      // Removing the old HDC before overwriting FHandle keeps an owned HDC from being lost; an HDC
      // the canvas does not own is left alone.
      if (FHandle != 0 && FOwnsHandle)
        Elrevia.Vcl.Units.Windows.RemoveDC(FHandle);
      FHandle = DC;
      FOwnsHandle = Owned;
      FGraphics = GraphicsFromDC(DC);
      // Only the handle counts as valid on a new HDC, so the next Handle read selects the font,
      // pen and brush into it again.
      FState = FGraphics != null ? TCanvasState.csHandleValid : 0;
    }

    /// <summary>The Graphics the canvas draws on (made by CreateHandle when needed).</summary>
    [Browsable(false)]
    public System.Drawing.Graphics Graphics
    {
      get
      {
        // The base CreateHandle does nothing, so a base canvas that was never given a Graphics
        // throws here.
        if (FGraphics == null)
          CreateHandle();
        if (FGraphics == null)
          throw new EInvalidOperation(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.Consts), "Elrevia.Vcl.Consts:SNoCanvasHandle"));
        return FGraphics;
      }
    }

    /// <summary>Makes sure of the handle and selects the font, pen and brush into it, as asked.</summary>
    protected internal void RequiredState(TCanvasState ReqState)
    {
      // For example, with the handle and font already valid and all four asked for, only the pen
      // and brush are selected.
      TCanvasState NeededState = ReqState & ~FState;
      if (NeededState == 0)
        return;
      if ((NeededState & TCanvasState.csHandleValid) != 0 && FHandle == 0)
      {
        CreateHandle();
        if (FHandle == 0)
          throw new EInvalidOperation(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.Consts), "Elrevia.Vcl.Consts:SNoCanvasHandle"));
      }
      if ((NeededState & TCanvasState.csFontValid) != 0)
      {
        Elrevia.Vcl.Units.Windows.SelectObject(FHandle, FFont.Handle);
        Elrevia.Vcl.Units.Windows.SetTextColor(FHandle, (uint)Elrevia.Vcl.Units.Graphics.ColorToRGB(FFont.Color));
      }
      if ((NeededState & TCanvasState.csPenValid) != 0)
        Elrevia.Vcl.Units.Windows.SelectObject(FHandle, FPen.Handle);
      if ((NeededState & TCanvasState.csBrushValid) != 0)
      {
        Elrevia.Vcl.Units.Windows.SelectObject(FHandle, FBrush.Handle);
        Elrevia.Vcl.Units.Windows.SetBkColor(FHandle, (uint)Elrevia.Vcl.Units.Graphics.ColorToRGB(FBrush.Color));
        // Win32's transparent mode (1) for a clear brush, opaque mode (2) for any other brush, so
        // text backgrounds follow the brush style.
        Elrevia.Vcl.Units.Windows.SetBkMode(FHandle, FBrush.Style == TBrushStyle.bsClear ? 1 : 2);
      }
      // Marks as valid only what was just done, leaving the other bits as they were.
      FState |= NeededState;
    }

    /// <summary>The HDC, with the canvas's font, pen and brush selected.</summary>
    [Browsable(false)]
    public uint Handle
    {
      get
      {
        RequiredState(TCanvasState.csHandleValid | TCanvasState.csFontValid | TCanvasState.csPenValid | TCanvasState.csBrushValid);
        return FHandle;
      }
      set
      {
        // Setting the same value does nothing, so the current selection state survives; a new
        // value is adopted as not owned.
        if (value != FHandle)
          SetDC(value, false);
      }
    }

    public bool HandleAllocated() { return FHandle != 0; }

    /// <summary>An HDC for a Graphics (a WinForms paint's, a control's): Win32 calls on it draw there.</summary>
    public static uint DCFromGraphics(System.Drawing.Graphics Graphics)
    {
      // Registers a new HDC on every call; the caller must give it back with ReleaseDC.
      return Elrevia.Vcl.Units.Windows.AddDC(Graphics);
    }

    /// <summary>The Graphics of an HDC, or null.</summary>
    public static System.Drawing.Graphics GraphicsFromDC(uint DC)
    {
      return DC == 0 ? null : Elrevia.Vcl.Units.Windows.GraphicsOf(DC);
    }

    public static void ReleaseDC(uint DC)
    {
      Elrevia.Vcl.Units.Windows.RemoveDC(DC);
    }

    /// <summary>
    /// The setters copy with Assign instead of replacing the object, because replacing it would
    /// drop the change handlers attached in the constructor.
    /// </summary>
    public TFont Font { get { return FFont; } set { FFont.Assign(value); } }
    public TPen Pen { get { return FPen; } set { FPen.Assign(value); } }
    public TBrush Brush { get { return FBrush; } set { FBrush.Assign(value); } }
    /// <summary>
    /// Setting the pen position goes through MoveTo.
    /// </summary>
    public TPoint PenPos { get { return FPenPos; } set { MoveTo(value.X, value.Y); } }
    public int LockCount { get { return FLockCount; } }
    public TNotifyEvent OnChange { get { return FOnChange; } set { FOnChange = value; } }
    public TNotifyEvent OnChanging { get { return FOnChanging; } set { FOnChanging = value; } }

    public void Lock()
    {
      // Locks on the canvas object itself; each Lock must be matched by an Unlock on the same
      // thread, or Monitor.Exit throws.
      System.Threading.Monitor.Enter(this);
      FLockCount++;
    }

    public void Unlock()
    {
      // The count goes down while the lock is still held.
      FLockCount--;
      System.Threading.Monitor.Exit(this);
    }

    protected internal virtual void Changing() { if (FOnChanging != null) FOnChanging(this); }
    protected internal virtual void Changed() { if (FOnChange != null) FOnChange(this); }

    /// <summary>Lets the handle be selected anew (after the HDC was used by other code).</summary>
    public void Refresh() { FState &= TCanvasState.csHandleValid; }

    // ---- System.Drawing helpers ----

    internal static Rectangle R(TRect Rect)
    {
      // Right and Bottom are exclusive: (0, 0, 10, 5) gives a width of 10 and a height of 5.
      return System.Drawing.Rectangle.FromLTRB(Rect.Left, Rect.Top, Rect.Right, Rect.Bottom);
    }

    /// <summary>A new brush of the canvas's Brush, or null for a clear brush.</summary>
    internal System.Drawing.Brush CreateDrawingBrush()
    {
      // The caller disposes the result; a brush bitmap takes precedence over every style, bsClear
      // included.
      Color C = Elrevia.Vcl.Units.Graphics.ColorToDrawing(FBrush.Color);
      if (FBrush.Bitmap != null && !FBrush.Bitmap.Empty)
        return new TextureBrush(FBrush.Bitmap.Bitmap);
      if (FBrush.Style == TBrushStyle.bsClear)
        return null;
      if (FBrush.Style == TBrushStyle.bsSolid)
        return new SolidBrush(C);
      // Hatch styles start at bsHorizontal, so the style minus bsHorizontal indexes HatchStyles;
      // the spaces between hatch lines stay transparent.
      return new HatchBrush(Elrevia.Vcl.Units.Graphics.HatchStyles[(int)FBrush.Style - (int)TBrushStyle.bsHorizontal], C, Color.Transparent);
    }

    internal void Fill(Rectangle Rect)
    {
      // A using block accepts null and simply skips Dispose, so a clear brush draws nothing; empty
      // or inverted rectangles are skipped as well.
      using (System.Drawing.Brush B = CreateDrawingBrush())
        if (B != null && Rect.Width > 0 && Rect.Height > 0)
          Graphics.FillRectangle(B, Rect);
    }

    internal static StringFormat TextFormat()
    {
      // Cloned because GenericTypographic is a shared instance that must not be changed; the
      // caller disposes the copy.
      StringFormat F = (StringFormat)StringFormat.GenericTypographic.Clone();
      // Trailing spaces count toward the width, and text stays on one line unless TextRect removes
      // NoWrap.
      F.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces | StringFormatFlags.NoWrap;
      // Shows & as a literal character; only the formatted TextRect turns prefixes on.
      F.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.None;
      return F;
    }

    /// <summary>
    /// The real surface is used when there is one, so measurements match where the text is drawn;
    /// the 1x1 fallback avoids the exception the Graphics property would throw.
    /// </summary>
    internal System.Drawing.Graphics MeasureGraphics()
    {
      if (FGraphics == null)
        CreateHandle();
      if (FGraphics != null)
        return FGraphics;
      if (FMeasure == null)
        FMeasure = System.Drawing.Graphics.FromImage(new Bitmap(1, 1));
      return FMeasure;
    }

    // ---- Delphi's drawing methods ----

    public void FillRect(TRect Rect)
    {
      Changing();
      Fill(R(Rect));
      Changed();
    }

    /// <summary>A one-pixel frame in the brush's colour.</summary>
    public void FrameRect(TRect Rect)
    {
      Changing();
      using (System.Drawing.Brush B = CreateDrawingBrush())
        if (B != null && Rect.Right > Rect.Left && Rect.Bottom > Rect.Top)
        {
          // The frame is four one-pixel strips inside the rectangle: (10, 10, 20, 15) gives rows
          // 10 and 14 and columns 10 and 19.
          Graphics.FillRectangle(B, Rect.Left, Rect.Top, Rect.Right - Rect.Left, 1);
          Graphics.FillRectangle(B, Rect.Left, Rect.Bottom - 1, Rect.Right - Rect.Left, 1);
          Graphics.FillRectangle(B, Rect.Left, Rect.Top, 1, Rect.Bottom - Rect.Top);
          Graphics.FillRectangle(B, Rect.Right - 1, Rect.Top, 1, Rect.Bottom - Rect.Top);
        }
      Changed();
    }

    /// <summary>A rectangle filled with the brush and outlined with the pen; right and bottom are outside it.</summary>
    public void Rectangle(int X1, int Y1, int X2, int Y2)
    {
      Changing();
      // The brush fills right and bottom exclusive, matching FillRect.
      Fill(System.Drawing.Rectangle.FromLTRB(X1, Y1, X2, Y2));
      using (System.Drawing.Pen P = FPen.CreateDrawingPen())
        if (P != null && X2 > X1 && Y2 > Y1)
          Graphics.DrawRectangle(P, X1, Y1, X2 - X1 - 1, Y2 - Y1 - 1);
      Changed();
    }

    public void Rectangle(TRect Rect) { Rectangle(Rect.Left, Rect.Top, Rect.Right, Rect.Bottom); }

    public void Ellipse(int X1, int Y1, int X2, int Y2)
    {
      Changing();
      // Uses the same minus-one size as Rectangle, so outline and fill share the bounding box.
      using (System.Drawing.Brush B = CreateDrawingBrush())
        if (B != null)
          Graphics.FillEllipse(B, X1, Y1, X2 - X1 - 1, Y2 - Y1 - 1);
      using (System.Drawing.Pen P = FPen.CreateDrawingPen())
        if (P != null)
          Graphics.DrawEllipse(P, X1, Y1, X2 - X1 - 1, Y2 - Y1 - 1);
      Changed();
    }

    public void Ellipse(TRect Rect) { Ellipse(Rect.Left, Rect.Top, Rect.Right, Rect.Bottom); }

    public void RoundRect(int X1, int Y1, int X2, int Y2, int X3, int Y3)
    {
      Changing();
      using (GraphicsPath Path = new GraphicsPath())
      {
        // X3 and Y3 set the corner ellipse size, kept between 1 and the side length: with X1 = 0,
        // X2 = 100 and X3 = 20, W is 20 and the right-hand arcs start at 79.
        int W = Math.Max(1, Math.Min(X3, X2 - X1)), H = Math.Max(1, Math.Min(Y3, Y2 - Y1));
        // R and B are local ints holding the last pixel inside the shape; R hides the static
        // helper R in this method.
        int R = X2 - 1, B = Y2 - 1;
        Path.AddArc(X1, Y1, W, H, 180, 90);
        Path.AddArc(R - W, Y1, W, H, 270, 90);
        Path.AddArc(R - W, B - H, W, H, 0, 90);
        Path.AddArc(X1, B - H, W, H, 90, 90);
        Path.CloseFigure();
        using (System.Drawing.Brush Br = CreateDrawingBrush())
          if (Br != null)
            Graphics.FillPath(Br, Path);
        using (System.Drawing.Pen P = FPen.CreateDrawingPen())
          if (P != null)
            Graphics.DrawPath(P, Path);
      }
      Changed();
    }

    public void MoveTo(int X, int Y)
    {
      // Moves the pen without drawing anything and without raising Changing or Changed.
      FPenPos = new TPoint(X, Y);
    }

    /// <summary>A line from the pen position to (X, Y), the end point not drawn; the pen moves there.</summary>
    public void LineTo(int X, int Y)
    {
      Changing();
      using (System.Drawing.Pen P = FPen.CreateDrawingPen())
        if (P != null && (X != FPenPos.X || Y != FPenPos.Y))
        {
          if (FPen.Width <= 1)
          {
            // Thin lines stop one step short of the end point: DX and DY are each -1, 0 or 1 and
            // are subtracted from the target.
            int DX = Math.Sign(X - FPenPos.X), DY = Math.Sign(Y - FPenPos.Y);
            // Axis-aligned thin lines are filled as a rectangle so the pixels are exact: (2, 5) to
            // (6, 5) covers x 2 to 5, and (6, 5) to (2, 5) covers x 3 to 6.
            if (FPenPos.X == X || FPenPos.Y == Y)
              using (SolidBrush B = new SolidBrush(P.Color))
                Graphics.FillRectangle(B, Math.Min(FPenPos.X, X - DX), Math.Min(FPenPos.Y, Y - DY), Math.Abs(X - FPenPos.X) + (DX == 0 ? 1 : 0), Math.Abs(Y - FPenPos.Y) + (DY == 0 ? 1 : 0));
            else
              Graphics.DrawLine(P, FPenPos.X, FPenPos.Y, X - DX, Y - DY);
          }
          else
            Graphics.DrawLine(P, FPenPos.X, FPenPos.Y, X, Y);
        }
      FPenPos = new TPoint(X, Y);
      Changed();
    }

    internal static System.Drawing.Point[] Pts(TPoint[] Points)
    {
      System.Drawing.Point[] Result = new System.Drawing.Point[Points.Length];
      for (int I = 0; I < Points.Length; I++)
        Result[I] = new System.Drawing.Point(Points[I].X, Points[I].Y);
      return Result;
    }

    public void Polyline(TPoint[] Points)
    {
      // A null or empty array returns without raising any event.
      if (Points == null || Points.Length == 0)
        return;
      Changing();
      using (System.Drawing.Pen P = FPen.CreateDrawingPen())
        if (P != null && Points.Length > 1)
          Graphics.DrawLines(P, Pts(Points));
      FPenPos = Points[Points.Length - 1];
      Changed();
    }

    public void Polygon(TPoint[] Points)
    {
      // Fewer than two points draw nothing; unlike Polyline, this never moves the pen.
      if (Points == null || Points.Length < 2)
        return;
      Changing();
      using (System.Drawing.Brush B = CreateDrawingBrush())
        if (B != null)
          Graphics.FillPolygon(B, Pts(Points));
      using (System.Drawing.Pen P = FPen.CreateDrawingPen())
        if (P != null)
          Graphics.DrawPolygon(P, Pts(Points));
      Changed();
    }

    public TSize TextExtent(string Text)
    {
      // Empty text still has the font's line height, so an empty line takes up vertical space.
      if (string.IsNullOrEmpty(Text))
        return new TSize(0, (int)Math.Ceiling(FFont.Font.GetHeight(MeasureGraphics())));
      using (StringFormat F = TextFormat())
      {
        SizeF S = MeasureGraphics().MeasureString(Text, FFont.Font, PointF.Empty, F);
        // The height is at least the font's line height, and both sides are rounded up to whole
        // pixels.
        return new TSize((int)Math.Ceiling(S.Width), (int)Math.Ceiling(Math.Max(S.Height, FFont.Font.GetHeight(MeasureGraphics()))));
      }
    }

    public int TextWidth(string Text) { return TextExtent(Text).cx; }

    public int TextHeight(string Text) { return TextExtent(Text).cy; }

    internal void DrawText(string Text, RectangleF Box, StringFormat Format)
    {
      using (SolidBrush B = new SolidBrush(Elrevia.Vcl.Units.Graphics.ColorToDrawing(FFont.Color)))
        Graphics.DrawString(Text ?? "", FFont.Font, B, Box, Format);
    }

    /// <summary>Text at (X, Y) on the brush's background (none for a clear brush); the pen moves to its end.</summary>
    public void TextOut(int X, int Y, string Text)
    {
      Changing();
      TSize S = TextExtent(Text);
      // The background covers exactly the measured extent; a clear brush makes Fill skip it.
      Fill(new Rectangle(X, Y, S.cx, S.cy));
      using (StringFormat F = TextFormat())
        DrawText(Text, new RectangleF(X, Y, S.cx + 1, S.cy), F);
      // The pen ends at the right edge of the text, on the same baseline Y.
      FPenPos = new TPoint(X + S.cx, Y);
      Changed();
    }

    /// <summary>Text at (X, Y), clipped to Rect, whose background is filled with the brush.</summary>
    public void TextRect(TRect Rect, int X, int Y, string Text)
    {
      Changing();
      Fill(R(Rect));
      // The previous clip is restored in the finally block, so an exception while drawing does not
      // leave the canvas clipped to Rect.
      System.Drawing.Region Old = Graphics.Clip;
      Graphics.SetClip(R(Rect), CombineMode.Intersect);
      try
      {
        TSize S = TextExtent(Text);
        using (StringFormat F = TextFormat())
          DrawText(Text, new RectangleF(X, Y, S.cx + 1, S.cy), F);
      }
      finally
      {
        Graphics.Clip = Old;
      }
      Changed();
    }

    /// <summary>Text laid out in Rect as TextFormat says; with tfCalcRect only Rect is computed.</summary>
    public void TextRect(ref TRect Rect, ref string Text, TTextFormat TextFormat = 0)
    {
      using (StringFormat F = TCanvas.TextFormat())
      {
        if ((TextFormat & TTextFormat.tfWordBreak) != 0)
          F.FormatFlags &= ~StringFormatFlags.NoWrap;
        if ((TextFormat & TTextFormat.tfNoClip) != 0)
          F.FormatFlags |= StringFormatFlags.NoClip;
        if ((TextFormat & TTextFormat.tfEndEllipsis) != 0)
          F.Trimming = StringTrimming.EllipsisCharacter;
        else if ((TextFormat & TTextFormat.tfPathEllipsis) != 0)
          F.Trimming = StringTrimming.EllipsisPath;
        // Unless tfNoPrefix is given, & marks the next character as a hotkey instead of being
        // drawn.
        if ((TextFormat & TTextFormat.tfNoPrefix) == 0)
          F.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;
        // tfCenter wins over tfRight, and tfVerticalCenter wins over tfBottom; without either, the
        // text sits at the top left.
        F.Alignment = (TextFormat & TTextFormat.tfCenter) != 0 ? StringAlignment.Center : (TextFormat & TTextFormat.tfRight) != 0 ? StringAlignment.Far : StringAlignment.Near;
        F.LineAlignment = (TextFormat & TTextFormat.tfVerticalCenter) != 0 ? StringAlignment.Center : (TextFormat & TTextFormat.tfBottom) != 0 ? StringAlignment.Far : StringAlignment.Near;
        if ((TextFormat & TTextFormat.tfCalcRect) != 0)
        {
          // Without word breaking, the width is practically unbounded, so the text is measured as
          // a single line; with it, at least 1 pixel is used, so an empty Rect can still be
          // measured.
          int Width = (TextFormat & TTextFormat.tfWordBreak) != 0 ? Math.Max(1, Rect.Right - Rect.Left) : int.MaxValue / 2;
          SizeF S = MeasureGraphics().MeasureString(Text ?? "", FFont.Font, Width, F);
          // Only Right and Bottom change; Left, Top and Text stay as given, and nothing is drawn
          // and no events are raised.
          Rect.Right = Rect.Left + (int)Math.Ceiling(S.Width);
          Rect.Bottom = Rect.Top + (int)Math.Ceiling(Math.Max(S.Height, FFont.Font.GetHeight(MeasureGraphics())));
          return;
        }
        Changing();
        DrawText(Text, new RectangleF(Rect.Left, Rect.Top, Rect.Right - Rect.Left, Rect.Bottom - Rect.Top), F);
        Changed();
      }
    }

    public void Draw(int X, int Y, TGraphic Graphic)
    {
      // Null or empty graphics are skipped, and the graphic is drawn at its own Width and Height.
      if (Graphic != null && !Graphic.Empty)
      {
        Changing();
        Graphic.Draw(this, new TRect(X, Y, X + Graphic.Width, Y + Graphic.Height));
        Changed();
      }
    }

    public void StretchDraw(TRect Rect, TGraphic Graphic)
    {
      // Unlike Draw, an empty graphic is still passed to its own Draw.
      if (Graphic != null)
      {
        Changing();
        Graphic.Draw(this, Rect);
        Changed();
      }
    }

    /// <summary>Copies Source of Bitmap to Dest, with pixels of Color replaced by the brush's colour.</summary>
    public void BrushCopy(TRect Dest, TBitmap Bitmap, TRect Source, TColor Color)
    {
      if (Bitmap == null || Bitmap.Empty)
        return;
      Changing();
      using (System.Drawing.Imaging.ImageAttributes A = new System.Drawing.Imaging.ImageAttributes())
      {
        System.Drawing.Imaging.ColorMap M = new System.Drawing.Imaging.ColorMap();
        M.OldColor = Elrevia.Vcl.Units.Graphics.ColorToDrawing(Color);
        M.NewColor = Elrevia.Vcl.Units.Graphics.ColorToDrawing(FBrush.Color);
        // Only pixels that exactly equal Color, with full alpha, are replaced; every other pixel
        // is copied as is.
        A.SetRemapTable(new System.Drawing.Imaging.ColorMap[] { M });
        Rectangle S = R(Source);
        // Source is read in pixels and scaled to fit Dest.
        Graphics.DrawImage(Bitmap.Bitmap, R(Dest), S.X, S.Y, S.Width, S.Height, GraphicsUnit.Pixel, A);
      }
      Changed();
    }

    [Browsable(false)]
    public TRect ClipRect
    {
      get
      {
        RectangleF C = Graphics.VisibleClipBounds;
        // Left and top are truncated and right and bottom rounded up, so partly visible pixels
        // count: 0.5 to 10.2 gives 0 to 11.
        return new TRect((int)C.Left, (int)C.Top, (int)Math.Ceiling(C.Right), (int)Math.Ceiling(C.Bottom));
      }
    }

    /// <summary>The image under the canvas (a bitmap canvas's Bitmap), or null.</summary>
    protected internal virtual Image GetImage() { return null; }

    /// <summary>Finishes pending drawing so the image can be read.</summary>
    protected internal void Flush() { if (FGraphics != null) FGraphics.Flush(System.Drawing.Drawing2D.FlushIntention.Sync); }

    protected internal virtual TColor GetPixel(int X, int Y)
    {
      Bitmap B = GetImage() as Bitmap;
      // Without a bitmap underneath, or outside it, the result is clNone and not an exception.
      if (B == null || X < 0 || Y < 0 || X >= B.Width || Y >= B.Height)
        return Elrevia.Vcl.Units.Graphics.clNone;
      // Pending drawing is finished first, so the pixel read includes it.
      Flush();
      return Elrevia.Vcl.Units.Graphics.DrawingToColor(B.GetPixel(X, Y));
    }

    protected internal virtual void SetPixel(int X, int Y, TColor Value)
    {
      Changing();
      using (SolidBrush B = new SolidBrush(Elrevia.Vcl.Units.Graphics.ColorToDrawing(Value)))
        Graphics.FillRectangle(B, X, Y, 1, 1);
      Changed();
    }

    /// <summary>Delphi's Pixels[X, Y].</summary>
    public TColor this[int X, int Y] { get { return GetPixel(X, Y); } set { SetPixel(X, Y, value); } }

    /// <summary>
    /// Method forms of the Pixels indexer; they route through the same virtual GetPixel and
    /// SetPixel.
    /// </summary>
    public TColor get_Pixels(int X, int Y) { return GetPixel(X, Y); }
    public void set_Pixels(int X, int Y, TColor Value) { SetPixel(X, Y, Value); }

    [ComVisible(false), CLSCompliant(false)]
    public class CanvasClassInfo : ClassReference
    {
      /// <summary>
      /// Hides the base Instance; the static constructor sets it to a single shared object.
      /// </summary>
      public static new CanvasClassInfo Instance;
      /// <summary>
      /// Points the class reference at TCanvas.
      /// </summary>
      public CanvasClassInfo() { FInstanceTypeHandle = typeof(TCanvas).TypeHandle; }
      static CanvasClassInfo() { Instance = new CanvasClassInfo(); }
      public virtual object CreateInstance() { return new TCanvas(); }
      /// <summary>
      /// Calls CreateInstance, so a derived info that overrides CreateInstance changes what this
      /// returns too.
      /// </summary>
      public override object __n44d8890f883820620ec58307() { return CreateInstance(); }
    }
  }
}
