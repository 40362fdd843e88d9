// The constructor of the copy's TStatusPanels (001 ComCtrls/TStatusPanels.cs holds the rest).
namespace Elrevia.Vcl.ComCtrls
{
  public partial class TStatusPanels
  {
    public TStatusPanels(TCustomStatusBar StatusBar) : base(TStatusPanel.Meta.Instance)
    {
      FStatusBar = StatusBar;
    }
  }
}
