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
    public virtual int ConvertReadStream(TStream Stream, byte[] Buffer, int BufSize) { return Stream.Read(ref Buffer, BufSize); }
    public virtual int ConvertWriteStream(TStream Stream, byte[] Buffer, int BufSize) { return Stream.Write(Buffer, BufSize); }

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
