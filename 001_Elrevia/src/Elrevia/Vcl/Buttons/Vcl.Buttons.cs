/*
 * Declares the enumerations for a bitmap button's kind, glyph layout, state and drawing style,
 * plus TNumGlyphs, a byte-backed subrange.
 */
namespace Elrevia.Vcl.Buttons
{
  using System;
  using Elrevia.Delphi;
  using Elrevia.Delphi.System;
  using Elrevia.Vcl;
  using Variant = Elrevia.Vcl.Variant;


  #region Interface

  public enum TBitBtnKind : byte
  {
    bkCustom,
    bkOK,
    bkCancel,
    bkHelp,
    bkYes,
    bkNo,
    bkClose,
    bkAbort,
    bkRetry,
    bkIgnore,
    bkAll
  }

  public enum TButtonLayout : byte { blGlyphLeft, blGlyphRight, blGlyphTop, blGlyphBottom }

  public enum TButtonState : byte { bsUp, bsDisabled, bsDown, bsExclusive }

  public enum TButtonStyle : byte { bsAutoDetect, bsWin31, bsNew }

/// <summary>
/// The attributes bound TNumGlyphs to 1 through 4, and MinValue and MaxValue name only those two
/// ends, so 2 or 3 can be reached only by a cast.
/// </summary>
[TUnsignedSubrange((UInt32)1, (UInt32)4, typeof(byte))]
[TSubrange]
  public enum TNumGlyphs : byte {
    MinValue = 1,
    MaxValue = 4
  }

  #endregion

}
