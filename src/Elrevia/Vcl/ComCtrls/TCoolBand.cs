// What the copy's cool bar classes (001 ComCtrls/TCoolBar.cs, ComCtrls.3.cs, ComCtrls.OI.cs) name
// but lack: TCoolBand's class reference, their Disposed_ guards, and the frame the tool bar dock
// object draws while a tool bar is dragged.
namespace Elrevia.Vcl.ComCtrls
{
  public partial class TCoolBand
  {
    protected internal bool Disposed_;

    [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
    public class MetaTCoolBand : TCollectionItem.hd
    {
      public static new MetaTCoolBand Instance = new MetaTCoolBand();
      public MetaTCoolBand() { FInstanceTypeHandle = typeof(TCoolBand).TypeHandle; FClassParent = TCollectionItem.hd.Instance; }
      public override object __n44d8890f883820620ec58307(TCollection Collection) { return new TCoolBand(Collection); }
    }
  }

  public partial class TCoolBands
  {
    protected internal bool Disposed_;
  }

  public partial class TToolBarDockObject
  {
    /// <summary>Width of the drag frame (Delphi's TDragDockObject default).</summary>
    public int FrameWidth { get { return 4; } }
    TBrush FBrush;
    /// <summary>The brush of the drag frame: a 50% gray pattern, inverted onto the screen.</summary>
    public TBrush Brush { get { if (FBrush == null) { FBrush = new TBrush(); FBrush.Color = TColor.clGray; } return FBrush; } }
  }
}
