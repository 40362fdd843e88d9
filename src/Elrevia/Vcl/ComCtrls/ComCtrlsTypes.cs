// ComCtrls types the copy names but lacks: the set-element enums of 001 Controls.cs's flag sets,
// and the published descendants of the copy's custom classes (TStatusBar).
using System.ComponentModel;

namespace Elrevia.Vcl
{
  /// <summary>Element of TCustomDrawState (ordinal n is flag 1 &lt;&lt; n).</summary>
  public enum hk : byte { cdsSelected, cdsGrayed, cdsDisabled, cdsChecked, cdsFocused, cdsDefault, cdsHot, cdsMarked, cdsIndeterminate }

  /// <summary>A rich edit's file converter (Delphi's TConversion): moves the file's bytes between
  /// the stream and the control's buffer.</summary>
  [Elrevia.Delphi.TUnitName("Elrevia.Vcl.ComCtrls")]
  public class TConversion : System.MarshalByRefObject
  {

    public class mo : Elrevia.Delphi.ClassReference
    {
      public static mo bdx = new mo();
      public mo() { FInstanceTypeHandle = typeof(TConversion).TypeHandle; }
      public virtual object CreateInstance() { return new TConversion(); }
    }

    /// <summary>The converter classes the unit registers for .txt and .rtf.</summary>
    public static class ConversionKind { public static readonly mo StreamConverter = mo.bdx; }
  }

  public class TConversionClass : Elrevia.Delphi.TAliasTypeBase
  {
    public System.Type GetOriginalType() { return typeof(TConversion.mo); }
  }

  /// <summary>A registered file extension and the converter class that reads and writes it.</summary>
  public struct TConversionFormat
  {
    public TConversion.mo ConversionClass;
    public string Extension;
  }

  internal static class ComCtrlsMenuExtensions
  {
    /// <summary>Delphi's TMenu.IsRightToLeft (the menu's BiDiMode is not left-to-right), for the
    /// unit's menu hook until TMenu has it.</summary>
    internal static bool IsRightToLeft(this TMenu Menu) { return Menu.BiDiMode != TBiDiMode.bdLeftToRight; }
  }

  /// <summary>Element of TCatButtonOptions (ordinal n is flag 1 &lt;&lt; n).</summary>
  public enum aqe : byte { boAllowReorder, boAllowCopyingButtons, boFullSize, boGradientFill, boShowCaptions, boVerticalCategoryCaptions, boBoldCaptions, boUsePlusMinus, boCaptionOnlyBorder }
}

namespace Elrevia.Vcl.ComCtrls
{
  /// <summary>The ComCtrls unit class as the copy's ComCtrls classes name it (bare `Unit`); its
  /// members are the copy's Elrevia.Vcl.Units.ComCtrls (003 Units/ComCtrls.cs).</summary>
  public class Unit : Elrevia.Vcl.Units.ComCtrls
  {
    static Unit()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ComCtrls).TypeHandle);
      CommonControls.Register();
    }

    /// <summary>TCITEM / SB_SETTEXT flags for right-to-left reading, by UseRightToLeftReading.</summary>
    internal static readonly int[] TabStrRTL = { 0, 4 /* TCIF_RTLREADING */ };
    internal static readonly int[] SBRTLReading = { 0, 0x400 /* SBT_RTLREADING */ };
    /// <summary>Tab control styles: [right-to-left, TTabPosition] (TCS_BOTTOM 2, TCS_VERTICAL 0x80,
    /// TCS_RIGHT 2), [TTabStyle] (TCS_TABS 0, TCS_BUTTONS 0x100, + TCS_FLATBUTTONS 8), [RaggedRight] (TCS_RAGGEDRIGHT 0x800).</summary>
    internal static readonly uint[,] TabCtrlAlignStyles = { { 0, 2, 0x80, 0x82 }, { 0, 2, 0x82, 0x80 } };
    internal static readonly uint[] TabCtrlStyles = { 0, 0x100, 0x108 };
    internal static readonly uint[] TabCtrlRRStyles = { 0, 0x800 };
    /// <summary>Track bar styles by TTrackBarOrientation (TBS_HORZ, TBS_VERT), by [huge range, TTickStyle]
    /// (TBS_NOTICKS 0x10, TBS_AUTOTICKS 1, manual 0; no automatic ticks over 10000 steps) and by
    /// TTickMark (TBS_BOTTOM 0, TBS_TOP 4, TBS_BOTH 8).</summary>
    internal static readonly uint[] TrackBarOrientationStyle = { 0, 2 };
    internal static readonly uint[,] TrackBarTickStyles = { { 0x10, 1, 0 }, { 0x10, 0, 0 } };
    internal static readonly uint[] TrackBarTickMarks = { 0, 4, 8 };
    /// <summary>Rebar (cool bar) styles: RBS_BANDBORDERS by TBorderStyle, RBS_FIXEDORDER,
    /// RBS_VARHEIGHT unless fixed size, CCS_VERT; band styles RBBS_BREAK, RBBS_FIXEDSIZE,
    /// RBBS_CHILDEDGE by TBorderStyle, RBBS_FIXEDBMP, and RBBS_GRIPPERALWAYS / RBBS_NOGRIPPER.</summary>
    internal static readonly uint[] CBBandBorderStyles = { 0, 0x400 };
    internal static readonly uint[] CBFixedStyles = { 0, 0x800 };
    internal static readonly uint[] CBHeightStyles = { 0x200, 0 };
    internal static readonly uint[] CBVerticalStyles = { 0, 0x80 };
    internal static readonly uint[] CBBreakStyles = { 0, 1 };
    internal static readonly uint[] CBFixedSizeStyles = { 0, 2 };
    internal static readonly uint[] CBBorderStyles = { 0, 4 };
    internal static readonly uint[] CBFixedBmpStyles = { 0, 0x20 };
    internal static readonly uint[] GripperStyles = { 0x80, 0x100 };
    /// <summary>comctl32 4.71 (Internet Explorer 4), the first with band grippers.</summary>
    internal const int ComCtlVersionIE4 = 0x00040047;
    /// <summary>Month calendar styles: MCS_NOTODAY unless ShowToday, MCS_NOTODAYCIRCLE unless
    /// ShowTodayCircle, MCS_WEEKNUMBERS, MCS_MULTISELECT.</summary>
    internal static readonly uint[] CCShowTodayFlags = { 0x10, 0 };
    internal static readonly uint[] CCShowTodayCircleFlags = { 8, 0 };
    internal static readonly uint[] CCWeekNumFlags = { 0, 4 };
    internal static readonly uint[] CCMultiSelFlags = { 0, 2 };
    /// <summary>Animation styles ACS_CENTER, ACS_TIMER, ACS_TRANSPARENT by the flags, and the shell's
    /// AVI resource ids of the common clips by TCommonAVI (Delphi's CommonAVIId).</summary>
    internal static readonly uint[] AnimateCenterStyles = { 0, 1 };
    internal static readonly uint[] AnimateTimerStyles = { 0, 4 };
    internal static readonly uint[] AnimateTransparentStyles = { 0, 2 };
    internal static readonly int[] CommonAVIId = { 0, 150, 151, 152, 160, 161, 162, 163, 164 };

    /// <summary>The module of shell32, which holds the common clips (0 where it is not loaded).</summary>
    internal static int GetShellModule() { return (int)Elrevia.Vcl.Windows.Unit.GetModuleHandle("shell32.dll"); }

    /// <summary>Header control styles by THeaderStyle (HDS_BUTTONS for hsButtons, none for hsFlat).</summary>
    internal static readonly uint[] HeaderStyles = { 2, 0 };
    /// <summary>Date picker styles by TDTDateFormat (DTS_SHORTDATEFORMAT, DTS_LONGDATEFORMAT).</summary>
    internal static readonly uint[] DTPFormats = { 0, 4 };
    /// <summary>Whether a picker's time is the blank one (no date chosen: the check box is cleared).</summary>
    internal static bool IsBlankSysTime(_SYSTEMTIME ST) { return ST.wYear == 0 && ST.wMonth == 0 && ST.wDay == 0 && ST.wDayOfWeek == 0 && ST.wHour == 0 && ST.wMinute == 0 && ST.wSecond == 0 && ST.wMilliseconds == 0; }

    /// <summary>Pager buttons (PGB_TOPORLEFT, PGB_BOTTOMORRIGHT) by TPageScrollerButton.</summary>
    internal static readonly int[] PSButtonPos = { 0, 1 };
    /// <summary>Status bar SBARS_SIZEGRIP (0x100) by whether the grip shows.</summary>
    internal static readonly uint[] SBGripStyles = { 0, 0x100 };

    /// <summary>A progress bar's range outside 0..65535 in 16-bit mode (Delphi's ProgressLimitError).</summary>
    internal static void ProgressLimitError()
    {
      throw new System.Exception(Elrevia.Vcl.SysUtils.Unit.Format(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), Elrevia.Vcl.Consts.Unit.SOutOfRange), new object[] { 0, 65535 }));
    }
  }

  [Elrevia.Delphi.TUnitName("Elrevia.Vcl.ComCtrls")]
  public class TStatusBar : TCustomStatusBar
  {
    public TStatusBar(Component AOwner) : base(AOwner) { }
  }
}
