using System;
using System.Collections.Generic;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Units
{
  /// <summary>The Graphics unit: colour constants and routines, default font and brush data, the
  /// brush resource manager and the registry of graphic file formats.</summary>
  public class Graphics
  {
    public const int clSystemColor = unchecked((int)0xFF000000);
    public const TColor clScrollBar = (TColor)(clSystemColor | 0), clBackground = (TColor)(clSystemColor | 1),
      clActiveCaption = (TColor)(clSystemColor | 2), clInactiveCaption = (TColor)(clSystemColor | 3),
      clMenu = (TColor)(clSystemColor | 4), clWindow = (TColor)(clSystemColor | 5), clWindowFrame = (TColor)(clSystemColor | 6),
      clMenuText = (TColor)(clSystemColor | 7), clWindowText = (TColor)(clSystemColor | 8), clCaptionText = (TColor)(clSystemColor | 9),
      clActiveBorder = (TColor)(clSystemColor | 10), clInactiveBorder = (TColor)(clSystemColor | 11),
      clAppWorkSpace = (TColor)(clSystemColor | 12), clHighlight = (TColor)(clSystemColor | 13),
      clHighlightText = (TColor)(clSystemColor | 14), clBtnFace = (TColor)(clSystemColor | 15),
      clBtnShadow = (TColor)(clSystemColor | 16), clGrayText = (TColor)(clSystemColor | 17), clBtnText = (TColor)(clSystemColor | 18),
      clInactiveCaptionText = (TColor)(clSystemColor | 19), clBtnHighlight = (TColor)(clSystemColor | 20),
      cl3DDkShadow = (TColor)(clSystemColor | 21), cl3DLight = (TColor)(clSystemColor | 22), clInfoText = (TColor)(clSystemColor | 23),
      clInfoBk = (TColor)(clSystemColor | 24), clHotLight = (TColor)(clSystemColor | 26),
      clGradientActiveCaption = (TColor)(clSystemColor | 27), clGradientInactiveCaption = (TColor)(clSystemColor | 28),
      clMenuHighlight = (TColor)(clSystemColor | 29), clMenuBar = (TColor)(clSystemColor | 30);
    public const TColor clBlack = (TColor)0x000000, clMaroon = (TColor)0x000080, clGreen = (TColor)0x008000,
      clOlive = (TColor)0x008080, clNavy = (TColor)0x800000, clPurple = (TColor)0x800080, clTeal = (TColor)0x808000,
      clGray = (TColor)0x808080, clSilver = (TColor)0xC0C0C0, clRed = (TColor)0x0000FF, clLime = (TColor)0x00FF00,
      clYellow = (TColor)0x00FFFF, clBlue = (TColor)0xFF0000, clFuchsia = (TColor)0xFF00FF, clAqua = (TColor)0xFFFF00,
      clLtGray = (TColor)0xC0C0C0, clDkGray = (TColor)0x808080, clWhite = (TColor)0xFFFFFF,
      clMoneyGreen = (TColor)0xC0DCC0, clSkyBlue = (TColor)0xF0CAA6, clCream = (TColor)0xF0FBFF, clMedGray = (TColor)0xA4A0A0,
      clNone = (TColor)0x1FFFFFFF, clDefault = (TColor)0x20000000;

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
    /// <summary>The shared icon stand-in: the application icon, stored as type 0.</summary>
    public const uint StockIcon = 32512;

    public static TFontData DefFontData;
    internal static TResourceManager BrushManager;

    static Graphics()
    {
      DefFontData = new TFontData();
      DefFontData.Height = -11;
      DefFontData.Name = "MS Sans Serif";
      DefFontData.Charset = (TFontCharset)DEFAULT_CHARSET;
      BrushManager = new TResourceManager();
      FileFormats.Add(new TFileFormat("bmp", "Bitmaps", typeof(TBitmap)));
      FileFormats.Add(new TFileFormat("ico", "Icons", typeof(TIcon)));
      FileFormats.Add(new TFileFormat("png", "PNG images", typeof(TBitmap)));
      FileFormats.Add(new TFileFormat("gif", "GIF images", typeof(TBitmap)));
      FileFormats.Add(new TFileFormat("jpg", "JPEG images", typeof(TBitmap)));
    }

    internal static readonly Dictionary<uint, object> FHandles = new Dictionary<uint, object>();
    internal static uint FNextHandle = 0x00F00000;

    /// <summary>A new GDI-style handle (HDC, HBITMAP, ...) for a .NET object (a Graphics, a Bitmap ...).</summary>
    public static uint AllocHandle(object Obj)
    {
      lock (FHandles)
      {
        FNextHandle += 4;
        FHandles[FNextHandle] = Obj;
        return FNextHandle;
      }
    }

    /// <summary>The object of a handle made by AllocHandle, or null.</summary>
    public static object HandleObject(uint Handle)
    {
      object Result;
      lock (FHandles)
        FHandles.TryGetValue(Handle, out Result);
      return Result;
    }

    public static void FreeHandle(uint Handle)
    {
      lock (FHandles)
        FHandles.Remove(Handle);
    }

    /// <summary>The RGB value of a colour; a system colour is looked up.</summary>
    public static int ColorToRGB(TColor Color)
    {
      if ((int)Color < 0)
        return (int)Elrevia.Vcl.Units.Windows.GetSysColor((int)Color & 0xFF);
      return (int)Color;
    }

    /// <summary>A System.Drawing colour for a TColor (clNone is transparent).</summary>
    public static System.Drawing.Color ColorToDrawing(TColor Color)
    {
      if (Color == clNone)
        return System.Drawing.Color.Transparent;
      int RGB = ColorToRGB(Color);
      return System.Drawing.Color.FromArgb(RGB & 0xFF, (RGB >> 8) & 0xFF, (RGB >> 16) & 0xFF);
    }

    public static TColor DrawingToColor(System.Drawing.Color Color)
    {
      return (TColor)(Color.R | (Color.G << 8) | (Color.B << 16));
    }

    public static bool ColorToIdent(int Color, ref string Ident)
    {
      int I = Array.IndexOf(ColorValues, (TColor)Color);
      if (I >= 0)
        Ident = ColorNames[I];
      return I >= 0;
    }

    public static bool IdentToColor(string Ident, ref int Color)
    {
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
        string T = (S ?? "").Trim();
        bool Neg = T.StartsWith("-");
        if (Neg) T = T.Substring(1);
        long V;
        if (T.StartsWith("$") || T.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
          V = Convert.ToInt64(T.Substring(T[0] == '$' ? 1 : 2), 16);
        else if (!long.TryParse(T, out V))
          throw new FormatException("'" + S + "' is not a valid integer value");
        C = unchecked((int)(Neg ? -V : V));
      }
      return (TColor)C;
    }

    public static TFontCharset GetDefFontCharSet()
    {
      return DefFontData.Charset;
    }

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
      tagLOGBRUSH LogBrush = default(tagLOGBRUSH);
      if (Elrevia.Vcl.Units.Windows.GetObject(Value, System.Runtime.InteropServices.Marshal.SizeOf(typeof(tagLOGBRUSH)), out LogBrush) != 0)
      {
        Result.Color = (TColor)LogBrush.lbColor;
        if (LogBrush.lbStyle == Elrevia.Vcl.Units.Windows.BS_NULL)
          Result.Style = TBrushStyle.bsClear;
        else if (LogBrush.lbStyle == Elrevia.Vcl.Units.Windows.BS_HATCHED)
          Result.Style = (TBrushStyle)((int)TBrushStyle.bsHorizontal + (int)LogBrush.lbHatch);
      }
      Result.Handle = Value;
      return Result;
    }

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
      long Pos = Stream.Position;
      byte[] Header = new byte[4];
      int Read = Stream.Read(Header, 4);
      Stream.Position = Pos;
      if (Read < 4 || Header[0] != 0 || Header[1] != 0)
        return -1;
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

    internal static readonly List<TFileFormat> FileFormats = new List<TFileFormat>();

    /// <summary>The graphic class that reads files with this extension (no dot), or null.</summary>
    internal static Type FileFormatClass(string Extension)
    {
      foreach (TFileFormat F in FileFormats)
        if (string.Equals(F.Extension, Extension, StringComparison.OrdinalIgnoreCase))
          return F.GraphicClass;
      return null;
    }

    /// <summary>An open-dialog filter of the formats GraphicClass (or a class derived from it) reads.</summary>
    public static string GraphicFilter(ClassReference GraphicClass)
    {
      Type Base = GraphicClass.InstanceType();
      string Masks = "", Filters = "";
      foreach (TFileFormat F in FileFormats)
        if (Base.IsAssignableFrom(F.GraphicClass))
        {
          Masks += (Masks.Length > 0 ? ";" : "") + "*." + F.Extension;
          Filters += "|" + F.Description + " (*." + F.Extension + ")|*." + F.Extension;
        }
      return "All (" + Masks + ")|" + Masks + Filters;
    }

    public static string GraphicExtension(ClassReference GraphicClass)
    {
      foreach (TFileFormat F in FileFormats)
        if (F.GraphicClass == GraphicClass.InstanceType())
          return F.Extension;
      return "";
    }
  }
}
