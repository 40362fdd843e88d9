/*
 * Maps colour values to names, RGB values and System.Drawing colours in both directions, and hands
 * out the shared default font and brush data. It also keeps a registry of graphic file formats and
 * a weak map that gives each System.Drawing icon one stable handle. ColorNames and ColorValues are
 * parallel arrays: ColorToIdent, IdentToColor, ColorToString and StringToColor all pair entries by
 * index. The static constructor fills DefFontData and the format list on first use, and
 * FileFormatClass and GraphicFilter read that list in registration order.
 */
using System;
using System.Collections.Generic;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Units
{
  /// <summary>The Graphics unit: colour constants and routines, default font and brush data, the
  /// brush resource manager and the registry of graphic file formats.</summary>
  public class Graphics
  {
    /// <summary>
    /// Any negative TColor is treated as a system colour by ColorToRGB, which keeps only the low
    /// byte as the index.
    /// </summary>
    public const int clSystemColor = unchecked((int)0xFF000000);
    /// <summary>
    /// Mirrors of the TColor members, so code can write Graphics.clRed and so ColorValues can be
    /// built from them.
    /// </summary>
    public const TColor clScrollBar = TColor.clScrollBar, clBackground = TColor.clBackground,
      clActiveCaption = TColor.clActiveCaption, clInactiveCaption = TColor.clInactiveCaption, clMenu = TColor.clMenu,
      clWindow = TColor.clWindow, clWindowFrame = TColor.clWindowFrame, clMenuText = TColor.clMenuText,
      clWindowText = TColor.clWindowText, clCaptionText = TColor.clCaptionText,
      clActiveBorder = TColor.clActiveBorder, clInactiveBorder = TColor.clInactiveBorder,
      clAppWorkSpace = TColor.clAppWorkSpace, clHighlight = TColor.clHighlight,
      clHighlightText = TColor.clHighlightText, clBtnFace = TColor.clBtnFace, clBtnShadow = TColor.clBtnShadow,
      clGrayText = TColor.clGrayText, clBtnText = TColor.clBtnText,
      clInactiveCaptionText = TColor.clInactiveCaptionText, clBtnHighlight = TColor.clBtnHighlight,
      cl3DDkShadow = TColor.cl3DDkShadow, cl3DLight = TColor.cl3DLight, clInfoText = TColor.clInfoText,
      clInfoBk = TColor.clInfoBk, clHotLight = TColor.clHotLight,
      clGradientActiveCaption = TColor.clGradientActiveCaption,
      clGradientInactiveCaption = TColor.clGradientInactiveCaption, clMenuHighlight = TColor.clMenuHighlight,
      clMenuBar = TColor.clMenuBar, clBlack = TColor.clBlack, clMaroon = TColor.clMaroon, clGreen = TColor.clGreen,
      clOlive = TColor.clOlive, clNavy = TColor.clNavy, clPurple = TColor.clPurple, clTeal = TColor.clTeal,
      clGray = TColor.clGray, clSilver = TColor.clSilver, clRed = TColor.clRed, clLime = TColor.clLime,
      clYellow = TColor.clYellow, clBlue = TColor.clBlue, clFuchsia = TColor.clFuchsia, clAqua = TColor.clAqua,
      clLtGray = TColor.clLtGray, clDkGray = TColor.clDkGray, clWhite = TColor.clWhite,
      clMoneyGreen = TColor.clMoneyGreen, clSkyBlue = TColor.clSkyBlue, clCream = TColor.clCream,
      clMedGray = TColor.clMedGray, clNone = TColor.clNone, clDefault = TColor.clDefault;

    /// <summary>The colour names ColorToString and StringToColor know.</summary>
    internal static readonly string[] ColorNames = { "clBlack", "clMaroon", "clGreen", "clOlive", "clNavy", "clPurple",
      "clTeal", "clGray", "clSilver", "clRed", "clLime", "clYellow", "clBlue", "clFuchsia", "clAqua", "clWhite",
      "clMoneyGreen", "clSkyBlue", "clCream", "clMedGray", "clActiveBorder", "clActiveCaption", "clAppWorkSpace",
      "clBackground", "clBtnFace", "clBtnHighlight", "clBtnShadow", "clBtnText", "clCaptionText", "clDefault",
      "clGradientActiveCaption", "clGradientInactiveCaption", "clGrayText", "clHighlight", "clHighlightText",
      "clHotLight", "clInactiveBorder", "clInactiveCaption", "clInactiveCaptionText", "clInfoBk", "clInfoText",
      "clMenu", "clMenuBar", "clMenuHighlight", "clMenuText", "clNone", "clScrollBar", "cl3DDkShadow", "cl3DLight",
      "clWindow", "clWindowFrame", "clWindowText" };
    internal static readonly TColor[] ColorValues = { clBlack, clMaroon, clGreen, clOlive, clNavy, clPurple,
      clTeal, clGray, clSilver, clRed, clLime, clYellow, clBlue, clFuchsia, clAqua, clWhite,
      clMoneyGreen, clSkyBlue, clCream, clMedGray, clActiveBorder, clActiveCaption, clAppWorkSpace,
      clBackground, clBtnFace, clBtnHighlight, clBtnShadow, clBtnText, clCaptionText, clDefault,
      clGradientActiveCaption, clGradientInactiveCaption, clGrayText, clHighlight, clHighlightText,
      clHotLight, clInactiveBorder, clInactiveCaption, clInactiveCaptionText, clInfoBk, clInfoText,
      clMenu, clMenuBar, clMenuHighlight, clMenuText, clNone, clScrollBar, cl3DDkShadow, cl3DLight,
      clWindow, clWindowFrame, clWindowText };

    public const byte DEFAULT_CHARSET = 1;
    /// <summary>
    /// Zero means not loaded yet, so a load that returns 0 is tried again on the next read.
    /// </summary>
    internal static uint FStockIcon;

    /// <summary>The shared application icon (IDI_APPLICATION), stored as icon type 0.</summary>
    public static uint StockIcon
    {
      get
      {
        if (FStockIcon == 0)
          FStockIcon = Elrevia.Vcl.Units.Windows.LoadIcon(0, 32512);
        return FStockIcon;
      }
    }

    /// <summary>
    /// One shared mutable instance: a change made through it is seen by every later reader,
    /// including GetDefFontCharSet.
    /// </summary>
    public static TFontData DefFontData;
    internal static TResourceManager BrushManager;

    /// <summary>
    /// Runs once, before the first use of any static member; the field initializers of FileFormats
    /// and IconHandles run before this body, so the list already exists when formats are added.
    /// </summary>
    static Graphics()
    {
      DefFontData = new TFontData();
      DefFontData.Height = -11;
      DefFontData.Name = "MS Sans Serif";
      DefFontData.Charset = (TFontCharset)DEFAULT_CHARSET;
      BrushManager = new TResourceManager();
      // Registration order matters: FileFormatClass returns the first match, and GraphicFilter
      // lists the formats in this order.
      FileFormats.Add(new TFileFormat("bmp", "Bitmaps", typeof(TBitmap)));
      FileFormats.Add(new TFileFormat("ico", "Icons", typeof(TIcon)));
      FileFormats.Add(new TFileFormat("png", "PNG images", typeof(TBitmap)));
      FileFormats.Add(new TFileFormat("gif", "GIF images", typeof(TBitmap)));
      FileFormats.Add(new TFileFormat("jpg", "JPEG images", typeof(TBitmap)));
    }

    /// <summary>
    /// Keys are held weakly, so an entry disappears once its Icon is collected; the table itself
    /// gives each icon at most one handle.
    /// </summary>
    internal static readonly System.Runtime.CompilerServices.ConditionalWeakTable<System.Drawing.Icon, object> IconHandles =
      new System.Runtime.CompilerServices.ConditionalWeakTable<System.Drawing.Icon, object>();

    /// <summary>The HICON of an icon: a GDI handle-table handle, one per Icon (a native icon pointer does
    /// not fit the copy's uint handles on 64-bit Mono).</summary>
    public static uint IconToHandle(System.Drawing.Icon Icon)
    {
      if (Icon == null)
        return 0;
      // The lookup and the Add must be one step, because Add throws when the key already exists
      // and two threads could otherwise both register the same icon.
      lock (IconHandles)
      {
        object Handle;
        if (!IconHandles.TryGetValue(Icon, out Handle))
        {
          // A new handle is only made for an icon not seen before, so repeated calls with the same
          // Icon return the same value.
          Handle = Elrevia.Vcl.Units.Windows.AddGdi(Icon);
          IconHandles.Add(Icon, Handle);
        }
        return (uint)Handle;
      }
    }

    /// <summary>The icon of an HICON (null for another or an unknown handle).</summary>
    public static System.Drawing.Icon HandleToIcon(uint Handle)
    {
      // The cast gives null when the handle names another kind of object or nothing at all.
      System.Drawing.Icon Icon = Elrevia.Vcl.Units.Windows.GdiObjectOf(Handle) as System.Drawing.Icon;
      object Known;
      // Records the handle the icon was found under, so a later IconToHandle returns this handle
      // instead of registering the icon again.
      if (Icon != null)
        lock (IconHandles)
          if (!IconHandles.TryGetValue(Icon, out Known))
            IconHandles.Add(Icon, Handle);
      return Icon;
    }

    /// <summary>The RGB value of a colour; a system colour is looked up.</summary>
    public static int ColorToRGB(TColor Color)
    {
      // A system colour is looked up by the low byte: for example, 0xFF00000F is negative, and 15
      // is passed to GetSysColor.
      if ((int)Color < 0)
        return (int)Elrevia.Vcl.Units.Windows.GetSysColor((int)Color & 0xFF);
      return (int)Color;
    }

    /// <summary>A System.Drawing colour for a TColor (clNone is transparent).</summary>
    public static System.Drawing.Color ColorToDrawing(TColor Color)
    {
      // Checked before ColorToRGB, because clNone must become transparent and must not go through
      // the system colour lookup.
      if (Color == clNone)
        return System.Drawing.Color.Transparent;
      int RGB = ColorToRGB(Color);
      // TColor keeps red in the low byte: 0x00FF8000 gives red 0x00, green 0x80 and blue 0xFF,
      // fully opaque.
      return System.Drawing.Color.FromArgb(RGB & 0xFF, (RGB >> 8) & 0xFF, (RGB >> 16) & 0xFF);
    }

    public static TColor DrawingToColor(System.Drawing.Color Color)
    {
      // The inverse of the packing in ColorToDrawing; alpha is dropped, so the result is always a
      // plain RGB value.
      return (TColor)(Color.R | (Color.G << 8) | (Color.B << 16));
    }

    public static bool ColorToIdent(int Color, ref string Ident)
    {
      // For a value listed twice, the first name in the table wins.
      int I = Array.IndexOf(ColorValues, (TColor)Color);
      if (I >= 0)
        Ident = ColorNames[I];
      return I >= 0;
    }

    public static bool IdentToColor(string Ident, ref int Color)
    {
      // The match ignores case, so "CLRED" finds the same colour as "clRed".
      for (int I = 0; I < ColorNames.Length; I++)
        if (string.Equals(ColorNames[I], Ident, StringComparison.OrdinalIgnoreCase))
        {
          Color = (int)ColorValues[I];
          return true;
        }
      return false;
    }

    /// <summary>The colour's name, or its value as $XXXXXXXX.</summary>
    public static string ColorToString(TColor Color)
    {
      string S = null;
      // A colour with no name becomes eight hex digits: 0x123456 gives "$00123456", and -1 gives
      // "$FFFFFFFF"; StringToColor reads both forms back.
      if (!ColorToIdent((int)Color, ref S))
        S = "$" + ((int)Color).ToString("X8");
      return S;
    }

    /// <summary>A colour name or a number (decimal, or hex after $ or 0x).</summary>
    public static TColor StringToColor(string S)
    {
      int C = 0;
      if (!IdentToColor(S, ref C))
      {
        // A null string is treated as empty, which fails long.TryParse and ends in the
        // FormatException.
        string T = (S ?? "").Trim();
        // The sign is removed before the prefix test, so "-$10" and "-0x10" both give -16.
        bool Neg = T.StartsWith("-");
        if (Neg) T = T.Substring(1);
        long V;
        if (T.StartsWith("$") || T.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
          V = Convert.ToInt64(T.Substring(T[0] == '$' ? 1 : 2), 16);
        else if (!long.TryParse(T, out V))
          throw new FormatException("'" + S + "' is not a valid integer value");
        // The unchecked cast keeps the low 32 bits, so "$FFFFFFFF" becomes -1, which is a
        // system-colour value.
        C = unchecked((int)(Neg ? -V : V));
      }
      return (TColor)C;
    }

    public static TFontCharset GetDefFontCharSet()
    {
      return DefFontData.Charset;
    }

    /// <summary>
    /// A new object on every call, so callers can change the result freely.
    /// </summary>
    public static TBrushData DefBrushData()
    {
      TBrushData Result = new TBrushData();
      Result.Color = clWhite;
      Result.Style = TBrushStyle.bsSolid;
      return Result;
    }

    /// <summary>The brush data of an existing brush handle (its LOGBRUSH).</summary>
    public static TBrushData GetHandleBrushData(uint Value)
    {
      TBrushData Result = DefBrushData();
      tagLOGBRUSH LogBrush;
      // When GetObject returns 0, the defaults stay in place, but Handle is still set to the given
      // value.
      if (Elrevia.Vcl.Units.Windows.GetObject(Value, System.Runtime.InteropServices.Marshal.SizeOf(typeof(tagLOGBRUSH)), out LogBrush) != 0)
      {
        Result.Color = (TColor)(int)LogBrush.lbColor;
        // Only the null and hatched styles are mapped; any other style keeps bsSolid from
        // DefBrushData.
        if (LogBrush.lbStyle == Elrevia.Vcl.Units.Windows.BS_NULL)
          Result.Style = TBrushStyle.bsClear;
        else if (LogBrush.lbStyle == Elrevia.Vcl.Units.Windows.BS_HATCHED)
          Result.Style = (TBrushStyle)((int)TBrushStyle.bsHorizontal + (int)LogBrush.lbHatch);
      }
      Result.Handle = Value;
      return Result;
    }

    /// <summary>The hatch of bsHorizontal .. bsDiagCross, in that order.</summary>
    public static readonly System.Drawing.Drawing2D.HatchStyle[] HatchStyles = {
      System.Drawing.Drawing2D.HatchStyle.Horizontal, System.Drawing.Drawing2D.HatchStyle.Vertical,
      System.Drawing.Drawing2D.HatchStyle.ForwardDiagonal, System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal,
      System.Drawing.Drawing2D.HatchStyle.Cross, System.Drawing.Drawing2D.HatchStyle.DiagonalCross };

    public static void InvalidOperation(string Str)
    {
      throw new EInvalidGraphicOperation(Str);
    }

    public static void InvalidGraphic(string Str)
    {
      throw new EInvalidGraphic(Str);
    }

    public static void InvalidIcon()
    {
      InvalidGraphic(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.Consts), "Elrevia.Vcl.Consts:SInvalidIcon"));
    }

    /// <summary>The type of a stored icon: the reserved word must be 0 and the type word is
    /// returned (0 = the stock icon, 1 = an icon, 2 = a cursor); -1 when the header is wrong.</summary>
    public static int GetStoredIconType(TStream Stream)
    {
      // The stream is put back at its start position, so the caller can read the full header after
      // this peek.
      long Pos = Stream.Position;
      byte[] Header = new byte[4];
      int Read = Stream.Read(ref Header, 4);
      Stream.Position = Pos;
      if (Read < 4 || Header[0] != 0 || Header[1] != 0)
        return -1;
      // The type word is little-endian: the bytes 00 00 01 00 give 1.
      return Header[2] | (Header[3] << 8);
    }

    /// <summary>A registered graphic file format (Delphi's TPicture.RegisterFileFormat).</summary>
    internal class TFileFormat
    {
      public string Extension, Description;
      public Type GraphicClass;
      public TFileFormat(string AExtension, string ADescription, Type AGraphicClass)
      {
        Extension = AExtension; Description = ADescription; GraphicClass = AGraphicClass;
      }
    }

    /// <summary>
    /// Filled by the static constructor; callers only read it.
    /// </summary>
    internal static readonly List<TFileFormat> FileFormats = new List<TFileFormat>();

    /// <summary>The graphic class that reads files with this extension (no dot), or null.</summary>
    internal static Type FileFormatClass(string Extension)
    {
      // Extensions are compared without the dot and ignoring case, and the first registered match
      // wins.
      foreach (TFileFormat F in FileFormats)
        if (string.Equals(F.Extension, Extension, StringComparison.OrdinalIgnoreCase))
          return F.GraphicClass;
      return null;
    }

    /// <summary>An open-dialog filter of the formats GraphicClass (or a class derived from it) reads.</summary>
    public static string GraphicFilter(ClassReference GraphicClass)
    {
      // A format is listed when its class is Base or derives from it.
      Type Base = GraphicClass.InstanceType();
      string Masks = "", Filters = "";
      foreach (TFileFormat F in FileFormats)
        if (Base.IsAssignableFrom(F.GraphicClass))
        {
          Masks += (Masks.Length > 0 ? ";" : "") + "*." + F.Extension;
          Filters += "|" + F.Description + " (*." + F.Extension + ")|*." + F.Extension;
        }
      // When only the bmp and ico rows match, the result is "All (*.bmp;*.ico)|*.bmp;*.ico|Bitmaps
      // (*.bmp)|*.bmp|Icons (*.ico)|*.ico"; when nothing matches, it is "All ()|".
      return "All (" + Masks + ")|" + Masks + Filters;
    }

  }
}
