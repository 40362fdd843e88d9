using System;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
  /// <summary>A colour: $00BBGGRR, or a system colour (clSystemColor | COLOR_xxx), clNone, clDefault.</summary>
  [TSubrange()]
  [TInt32Subrange(-0x7FFFFFFF - 1, 0x7FFFFFFF, typeof(int))]
  public enum TColor : int
  {
    MinValue = -0x7FFFFFFF - 1,
    MaxValue = 0x7FFFFFFF,
  }

  [TSubrange()]
  [TUInt32Subrange(0, 255, typeof(byte))]
  public enum TFontCharset : byte
  {
    MinValue = 0,
    MaxValue = 255,
  }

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

namespace Elrevia.Vcl.ImgList
{
  /// <summary>The second spelling of the ImgList unit class.</summary>
  public class Unit : Elrevia.Vcl.Units.ImgList { }
}
