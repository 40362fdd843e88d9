/*
 * Moves a tab control to the next or previous tab as an action. UpdateTarget enables it from the
 * control's own state, and OnValidateTab may veto that. SelectNextTab changes the tab between
 * BeforeTabChange and AfterTabChange. Page controls step through their own SelectNextPage; other
 * tab controls have TabIndex stepped by one, then clamped or wrapped. The tab control is tracked
 * by free notification and dropped when freed.
 */
global using TTabControlClass = Elrevia.Vcl.ComCtrls.TCustomTabControl;

using System;
using System.ComponentModel;
using Elrevia.Delphi;

// ExtActns' tab-switching action, the base of the copy's TNextTab/TPreviousTab (001
// Elrevia.Vcl.ExtActns.pas.cs), which it does not declare. TTabControlClass is Delphi's access
// class for the protected TabIndex/Tabs of a tab control: here the alias above.
namespace Elrevia.Vcl
{
  [TUnitName("Elrevia.Vcl.ExtActns")]
  public class TTabAction : TCustomAction
  {
    internal TCustomTabControl FTabControl;
    internal bool FSkipHiddenTabs = true, FWrap;
    internal TNotifyEvent FBeforeTabChange, FAfterTabChange;
    internal TValidateTabEvent FOnValidateTab;
    protected internal bool FEnabled;

    public TTabAction(Component AOwner) : base(AOwner)
    {
      DisableIfNoHandler = false;
      // Enabled starts true only at design time; at run time it stays false until UpdateTarget
      // sets it.
      Enabled = (TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0;
    }

    public TCustomTabControl TabControl
    {
      get => FTabControl;
      set { FTabControl = value; if (value != null) TComponentHelper.FreeNotification(value, this); }
    }
    public bool SkipHiddenTabs { get => FSkipHiddenTabs; set => FSkipHiddenTabs = value; }
    public bool Wrap { get => FWrap; set => FWrap = value; }
    public TNotifyEvent get_BeforeTabChange() => FBeforeTabChange;
    public void set_BeforeTabChange(TNotifyEvent Value) => FBeforeTabChange = Value;
    public event TNotifyEvent BeforeTabChange { add => FBeforeTabChange = value; remove { if (FBeforeTabChange == value) FBeforeTabChange = null; } }
    public TNotifyEvent get_AfterTabChange() => FAfterTabChange;
    public void set_AfterTabChange(TNotifyEvent Value) => FAfterTabChange = Value;
    public event TNotifyEvent AfterTabChange { add => FAfterTabChange = value; remove { if (FAfterTabChange == value) FAfterTabChange = null; } }
    public TValidateTabEvent get_OnValidateTab() => FOnValidateTab;
    public void set_OnValidateTab(TValidateTabEvent Value) => FOnValidateTab = Value;
    public event TValidateTabEvent OnValidateTab { add => FOnValidateTab = value; remove { if (FOnValidateTab == value) FOnValidateTab = null; } }

    protected internal override void Notification(Component AComponent, TOperation Operation)
    {
      base.Notification(AComponent, Operation);
      // Pairs with the FreeNotification in the TabControl setter, so a freed control leaves no
      // dangling reference.
      if (Operation == TOperation.opRemove && AComponent == FTabControl) FTabControl = null;
    }

    /// <summary>
    /// True only while a tab control is set, whatever Target is.
    /// </summary>
    public override bool HandlesTarget(object Target) => FTabControl != null;

    /// <summary>Enabled when there is a tab control, unless OnValidateTab says otherwise.</summary>
    public override void UpdateTarget(object Target)
    {
      FEnabled = FTabControl != null && FTabControl.Enabled;
      // FEnabled is a field so it can be passed by reference; the handler sees the computed value
      // and may change it.
      if (FOnValidateTab != null) FOnValidateTab(this, FTabControl, ref FEnabled);
      Enabled = FEnabled;
    }

    /// <summary>Moves to the next (or previous) tab, wrapping when Wrap is set.</summary>
    protected internal virtual void SelectNextTab(bool GoForward = true)
    {
      if (FTabControl == null) return;
      if (FBeforeTabChange != null) FBeforeTabChange(this);
      // SkipHiddenTabs is passed only in this page-control branch; the plain tab-control branch
      // below does not consult it.
      if (FTabControl is TPageControl P) P.SelectNextPage(GoForward, FSkipHiddenTabs);
      else
      {
        TTabControlClass T = FTabControl;
        int Count = T.Tabs.Count, I = T.TabIndex + (GoForward ? 1 : -1);
        if (I >= Count) I = FWrap ? 0 : Count - 1;
        if (I < 0) I = FWrap ? Count - 1 : 0;
        T.TabIndex = I;
      }
      // Fires after both branches, but never when there is no tab control, since the method has
      // already returned before BeforeTabChange.
      if (FAfterTabChange != null) FAfterTabChange(this);
    }

    [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
    public class TabActionFactory : TCustomAction.ku
    {
      public static new TabActionFactory Instance = new TabActionFactory();
      public TabActionFactory() { FInstanceTypeHandle = typeof(TTabAction).TypeHandle; FClassParent = TCustomAction.ku.asc; }
      public override object __n44d8890f883820620ec58307(Component AOwner) => new TTabAction(AOwner);
    }
  }
}
