// ComCtrls types the copy names but lacks: the set-element enums of 001 Controls.cs's flag sets,
// and the published descendants of the copy's custom classes (TStatusBar).
using System.ComponentModel;

namespace Elrevia.Vcl
{
  /// <summary>Element of TCustomDrawState (ordinal n is flag 1 &lt;&lt; n).</summary>
  public enum hk : byte { cdsSelected, cdsGrayed, cdsDisabled, cdsChecked, cdsFocused, cdsDefault, cdsHot, cdsMarked, cdsIndeterminate }

  /// <summary>Element of TCatButtonOptions (ordinal n is flag 1 &lt;&lt; n).</summary>
  public enum aqe : byte { boAllowReorder, boAllowCopyingButtons, boFullSize, boGradientFill, boShowCaptions, boVerticalCategoryCaptions, boBoldCaptions, boUsePlusMinus, boCaptionOnlyBorder }
}

namespace Elrevia.Vcl.ComCtrls
{
  [Elrevia.Delphi.TUnitName("Elrevia.Vcl.ComCtrls")]
  public class TStatusBar : TCustomStatusBar
  {
    public TStatusBar(Component AOwner) : base(AOwner) { }
  }
}
