// Bare TColor, TFont, TFontStyles also bind in the few files that import Elrevia.Vcl.Graphics but not Elrevia.Vcl.
global using TColor = Elrevia.Vcl.TColor;
global using TFont = Elrevia.Vcl.TFont;
global using TFontStyles = Elrevia.Vcl.TFontStyles;
using System;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
  /// <summary>A colour: $00BBGGRR, or a system colour (clSystemColor | COLOR_xxx), clNone, clDefault.</summary>
  [TSubrange()]
  [TInt32Subrange(-0x7FFFFFFF - 1, 0x7FFFFFFF, typeof(int))]
  public enum TColor : int
  {
    // A system colour is clSystemColor ($FF000000) or COLOR_xxx: clBtnFace = $FF00000F.
    MinValue = -0x7FFFFFFF - 1,
    MaxValue = 0x7FFFFFFF,
    clScrollBar = -16777216, clBackground = -16777215, clActiveCaption = -16777214, clInactiveCaption = -16777213,
    clMenu = -16777212, clWindow = -16777211, clWindowFrame = -16777210, clMenuText = -16777209, clWindowText = -16777208,
    clCaptionText = -16777207, clActiveBorder = -16777206, clInactiveBorder = -16777205, clAppWorkSpace = -16777204,
    clHighlight = -16777203, clHighlightText = -16777202, clBtnFace = -16777201, clBtnShadow = -16777200,
    clGrayText = -16777199, clBtnText = -16777198, clInactiveCaptionText = -16777197, clBtnHighlight = -16777196,
    cl3DDkShadow = -16777195, cl3DLight = -16777194, clInfoText = -16777193, clInfoBk = -16777192, clHotLight = -16777190,
    clGradientActiveCaption = -16777189, clGradientInactiveCaption = -16777188, clMenuHighlight = -16777187,
    clMenuBar = -16777186, clBlack = 0x000000, clMaroon = 0x000080, clGreen = 0x008000, clOlive = 0x008080,
    clNavy = 0x800000, clPurple = 0x800080, clTeal = 0x808000, clGray = 0x808080, clSilver = 0xC0C0C0,
    clRed = 0x0000FF, clLime = 0x00FF00, clYellow = 0x00FFFF, clBlue = 0xFF0000, clFuchsia = 0xFF00FF,
    clAqua = 0xFFFF00, clLtGray = 0xC0C0C0, clDkGray = 0x808080, clWhite = 0xFFFFFF, clMoneyGreen = 0xC0DCC0,
    clSkyBlue = 0xF0CAA6, clCream = 0xF0FBFF, clMedGray = 0xA4A0A0, clNone = 0x1FFFFFFF, clDefault = 0x20000000,
  }

  [TSubrange()]
  [TUInt32Subrange(0, 255, typeof(byte))]
  public enum TFontCharset : byte
  {
    MinValue = 0,
    MaxValue = 255,
    // The charset names a form layout may give (Delphi's IdentToCharset).
    ANSI_CHARSET = 0, DEFAULT_CHARSET = 1, SYMBOL_CHARSET = 2, MAC_CHARSET = 77, SHIFTJIS_CHARSET = 128,
    HANGEUL_CHARSET = 129, JOHAB_CHARSET = 130, GB2312_CHARSET = 134, CHINESEBIG5_CHARSET = 136, GREEK_CHARSET = 161,
    TURKISH_CHARSET = 162, VIETNAMESE_CHARSET = 163, HEBREW_CHARSET = 177, ARABIC_CHARSET = 178, BALTIC_CHARSET = 186,
    RUSSIAN_CHARSET = 204, THAI_CHARSET = 222, EASTEUROPE_CHARSET = 238, OEM_CHARSET = 255,
  }

  /// <summary>What a canvas has made valid (its handle, and the font, pen and brush selected into it):
  /// Delphi's set "TCanvasState" of the TCanvasStates elements.</summary>
  [Flags]
  [TSetElementType(typeof(TCanvasStates))]
  public enum TCanvasState : byte { csHandleValid = 1, csFontValid = 2, csPenValid = 4, csBrushValid = 8 }

  /// <summary>The element of TFontStyles.</summary>
  public enum TFontStyle : byte { fsBold, fsItalic, fsUnderline, fsStrikeOut }

  /// <summary>Marks a string as Delphi's TFontName.</summary>
  [TUnitName("Elrevia.Vcl.Graphics")]
  [AttributeUsage(AttributeTargets.All)]
  public class TFontNameAttribute : Attribute
  {
  }

  /// <summary>Delphi's TTextFormats: bit n is the TTextFormat element of ordinal n.</summary>
  [Flags]
  public enum TTextFormat : int
  {
    tfBottom = 1 << 0, tfCalcRect = 1 << 1, tfCenter = 1 << 2, tfEditControl = 1 << 3,
    tfEndEllipsis = 1 << 4, tfPathEllipsis = 1 << 5, tfExpandTabs = 1 << 6, tfExternalLeading = 1 << 7,
    tfLeft = 1 << 8, tfModifyString = 1 << 9, tfNoClip = 1 << 10, tfNoPrefix = 1 << 11,
    tfRight = 1 << 12, tfRtlReading = 1 << 13, tfSingleLine = 1 << 14, tfTop = 1 << 15,
    tfVerticalCenter = 1 << 16, tfWordBreak = 1 << 17,
  }

  public enum TPixelFormat : byte { pfDevice, pf1bit, pf4bit, pf8bit, pf15bit, pf16bit, pf24bit, pf32bit, pfCustom }

  public enum TScrollDirection : byte { sdLeft, sdRight, sdUp, sdDown }

  public enum TGradientDirection : byte { gdHorizontal, gdVertical }

  /// <summary>Raised for an image that can not be read (Delphi's EInvalidGraphic).</summary>
  public class EInvalidGraphic : Exception
  {
    public EInvalidGraphic(string Msg) : base(Msg) { }
  }

  /// <summary>Raised for an operation a graphic does not support.</summary>
  public class EInvalidGraphicOperation : Exception
  {
    public EInvalidGraphicOperation(string Msg) : base(Msg) { }
  }
}

namespace Elrevia.Vcl.Units
{
  public partial class GraphUtil
  {
    /// <summary>The frame of DrawChevron's nested routine.</summary>
    internal struct dt
    {
      public int Size;
      public TPoint Location;
      public TScrollDirection Direction;
      public TCanvas ACanvas;
    }

    /// <summary>The frame of SortColorArray's nested routine.</summary>
    internal struct gb
    {
      public bool Reverse;
      public TColorArraySortType SortType;
      public TIdentMapEntry[] ColorArray;
    }
  }
}

namespace Elrevia.Vcl.Graphics
{
  /// <summary>The second spelling of the Graphics unit class.</summary>
  public class Unit : Elrevia.Vcl.Units.Graphics { }
}

namespace Elrevia.Vcl.GraphUtil
{
  /// <summary>The second spelling of the GraphUtil unit class.</summary>
  public class Unit : Elrevia.Vcl.Units.GraphUtil { }
}
