// ComCtrls' TToolButtonActionLink, which the copy names (001 ComCtrls/TToolButtonActionLinkClass.cs)
// but lacks: it links a tool button's Down and ImageIndex to its action's Checked and ImageIndex.
namespace Elrevia.Vcl.ComCtrls
{
  /// <summary>
  /// Carries an action's Checked and ImageIndex into a tool button through its Down and ImageIndex
  /// properties.
  /// </summary>
  [Elrevia.Delphi.TUnitName("Elrevia.Vcl.ComCtrls")]
  public class TToolButtonActionLink : TControlActionLink
  {
    public TToolButtonActionLink(object AClient) : base(AClient) { }

    /// <summary>
    /// Null when the client is not a TToolButton, and then both setters do nothing.
    /// </summary>
    TToolButton Button { get { return FClient as TToolButton; } }

    /// <summary>
    /// Going through Down also releases the button's group when it is pressed.
    /// </summary>
    protected internal override void SetChecked(bool Value) { if (Button != null) Button.Down = Value; }
    protected internal override void SetImageIndex(int Value) { if (Button != null) Button.ImageIndex = Value; }

    [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
    public class TToolButtonActionLinkFactory : TControlActionLink.ControlActionLinkType
    {
      public static new TToolButtonActionLinkFactory Instance = new TToolButtonActionLinkFactory();
      public TToolButtonActionLinkFactory() { FInstanceTypeHandle = typeof(TToolButtonActionLink).TypeHandle; FClassParent = TControlActionLink.ControlActionLinkType.Instance; }
      public override object __n44d8890f883820620ec58307(object AClient) { return new TToolButtonActionLink(AClient); }
    }
  }
}
