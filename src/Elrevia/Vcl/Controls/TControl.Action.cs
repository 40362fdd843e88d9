// Actions on controls: TControl.Action / ActionLink (the action's Caption, Enabled, Hint, Visible,
// HelpContext and OnExecute flow into the control; Click executes the action), and the links
// TControlActionLink / TWinControlActionLink.
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Classes;

namespace Elrevia.Vcl
{
  [TUnitName("Elrevia.Vcl.Controls")]
  public class TControlActionLink : TActionLink
  {
    /// <summary>
    /// Null when the client is not a TControl; the checks and setters below dereference it, so the
    /// link expects a TControl client.
    /// </summary>
    protected internal TControl FClient;

    public TControlActionLink(object AClient) : base(AClient) { FClient = AClient as TControl; }

    /// <summary>
    /// Two nulls or the same delegate instance match by reference; otherwise both must be non-null
    /// and Equals must hold.
    /// </summary>
    bool Same(TNotifyEvent A, TNotifyEvent B) { return A == B || A != null && B != null && A.Equals(B); }
    /// <summary>
    /// Null when the action is not a TCustomAction; the property checks below read from it.
    /// </summary>
    TCustomAction CA { get { return Action as TCustomAction; } }

    /// <summary>
    /// A property counts as linked only while the base check passes and the control's current value
    /// equals the action's, so a value the control got from other code stops following the action.
    /// </summary>
    protected internal override bool IsCaptionLinked() { return base.IsCaptionLinked() && FClient.Caption == CA.Caption; }
    protected internal override bool IsEnabledLinked() { return base.IsEnabledLinked() && FClient.Enabled == CA.Enabled; }
    protected internal override bool IsHintLinked() { return base.IsHintLinked() && FClient.Hint == CA.Hint; }
    protected internal override bool IsVisibleLinked() { return base.IsVisibleLinked() && FClient.Visible == CA.Visible; }
    protected internal override bool IsOnExecuteLinked() { return base.IsOnExecuteLinked() && Same(FClient.FOnClick, Action.get_OnExecute()); }
    /// <summary>
    /// Each setter writes through only when its matching check holds; otherwise the control keeps
    /// its own value.
    /// </summary>
    protected internal override void SetCaption(string Value) { if (IsCaptionLinked()) FClient.Caption = Value; }
    protected internal override void SetEnabled(bool Value) { if (IsEnabledLinked()) FClient.Enabled = Value; }
    protected internal override void SetHint(string Value) { if (IsHintLinked()) FClient.Hint = Value; }
    protected internal override void SetVisible(bool Value) { if (IsVisibleLinked()) FClient.Visible = Value; }
    protected internal override void SetOnExecute(TNotifyEvent Value) { if (IsOnExecuteLinked()) FClient.FOnClick = Value; }

    [ComVisible(false), CLSCompliant(false)]
    public class ControlActionLinkType : TActionLink.qx
    {
      public static new ControlActionLinkType Instance = new ControlActionLinkType();
      public ControlActionLinkType() { FInstanceTypeHandle = typeof(TControlActionLink).TypeHandle; FClassParent = TActionLink.un.buq; }
      /// <summary>
      /// Builds the link that the Action setter obtains through GetActionLinkClass.
      /// </summary>
      public override object __n44d8890f883820620ec58307(object AClient) { return new TControlActionLink(AClient); }
    }
  }

  [TUnitName("Elrevia.Vcl.Controls")]
  public class TWinControlActionLink : TControlActionLink
  {
    public TWinControlActionLink(object AClient) : base(AClient) { }


    [ComVisible(false), CLSCompliant(false)]
    public class rm : TControlActionLink.ControlActionLinkType
    {
      public static new rm Instance = new rm();
      public rm() { FInstanceTypeHandle = typeof(TWinControlActionLink).TypeHandle; FClassParent = TControlActionLink.ControlActionLinkType.Instance; }
      /// <summary>
      /// TWinControl's GetActionLinkClass returns rm.Instance, so windowed controls get a
      /// TWinControlActionLink from this override.
      /// </summary>
      public override object __n44d8890f883820620ec58307(object AClient) { return new TWinControlActionLink(AClient); }
    }
  }

  public partial class TControl
  {
    internal TControlActionLink FActionLink;

    /// <summary>
    /// Assigns the field directly: unlike Action's setter it neither disposes the old link,
    /// subscribes to OnChange nor touches csActionClient.
    /// </summary>
    [Browsable(false)] public TControlActionLink ActionLink { get { return FActionLink; } set { FActionLink = value; } }

    /// <summary>The action the control shows and executes (null: none).</summary>
    public TBasicAction Action
    {
      get { return FActionLink != null ? FActionLink.Action : null; }
      set
      {
        if (value == null)
        {
          // Clearing the action frees the link and drops csActionClient; with no link there is
          // nothing to free, but the flag is still cleared.
          if (FActionLink != null) { FActionLink.Dispose(); FActionLink = null; }
          FControlStyle &= ~TControlStyle.csActionClient;
          return;
        }
        FControlStyle |= TControlStyle.csActionClient;
        // A link is made only when none exists; a later assignment reuses it and just points it at
        // the new action.
        if (FActionLink == null) FActionLink = (TControlActionLink)GetActionLinkClass().__n44d8890f883820620ec58307(this);
        FActionLink.Action = value;
        FActionLink.OnChange += new TNotifyEvent(DoActionChange);
        // While loading, CheckDefaults is true, so only properties still at their defaults take
        // the action's values and streamed values survive.
        ActionChange(value, IsLoading);
        value.FreeNotification(this);
      }
    }

    /// <summary>The class of the link made for an action (TControlActionLink).</summary>
    protected internal virtual TControlActionLink.ControlActionLinkType GetActionLinkClass() { return TControlActionLink.ControlActionLinkType.Instance; }

    internal void DoActionChange(object Sender)
    {
      // Changes from anything other than the current action are ignored, and an accepted change
      // applies every property without the default checks.
      if (FActionLink != null && Sender == FActionLink.Action) ActionChange(Sender, false);
    }

    /// <summary>Takes the action's properties (with CheckDefaults, only where the control still
    /// has its defaults).</summary>
    protected internal virtual void ActionChange(object Sender, bool CheckDefaults)
    {
      TCustomAction A = Sender as TCustomAction;
      if (A == null) return;
      // Example with CheckDefaults true: a Caption equal to Name, say Button1, is replaced, a
      // disabled control stays disabled because Enabled is copied only while true, and a non-empty
      // Hint is kept.
      if (!CheckDefaults || Caption == "" || Caption == Name) Caption = A.Caption;
      if (!CheckDefaults || Enabled) Enabled = A.Enabled;
      if (!CheckDefaults || Hint == "") Hint = A.Hint;
      if (!CheckDefaults || Visible) Visible = A.Visible;
      if (!CheckDefaults || FOnClick == null) FOnClick = A.get_OnExecute();
    }

    /// <summary>Lets the action update itself (its OnUpdate).</summary>
    public virtual void InitiateAction()
    {
      // Does nothing when no action is linked.
      if (FActionLink != null) FActionLink.Update();
    }
  }

  public abstract partial class TWinControl
  {
    protected internal override TControlActionLink.ControlActionLinkType GetActionLinkClass() { return TWinControlActionLink.rm.Instance; }
  }
}
