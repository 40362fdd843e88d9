/*
 * Gives dialog actions a shared base. The constructor asks the virtual GetDialogClass for a dialog
 * class and, when it gets one, creates that dialog owned by the action as a sub-component named
 * "Dialog". ExecuteTarget runs BeforeExecute, then the dialog, keeps the outcome in ExecuteResult
 * and raises OnAccept or OnCancel. THintAction is a plain action that clears DisableIfNoHandler.
 * Each class carries a class-reference type whose factory method builds an instance for an owner.
 */
global using TCommonDialogAction = Elrevia.Vcl.StdActns.TCommonDialogAction;

using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;

// StdActns' base of the dialog actions, which the copy's TFileOpen-like actions (001 StdActns/*,
// ExtDlgs.cs TSavePicture, ExtActns TOpenPicture) derive from but do not declare: it owns a
// dialog of the class GetDialogClass names, runs it on execute, and raises OnAccept / OnCancel.
namespace Elrevia.Vcl.StdActns
{
  [TUnitName("Elrevia.Vcl.StdActns")]
  public class TCommonDialogAction : TCustomAction
  {
    protected internal TCommonDialog FDialog;
    internal bool FExecuteResult;
    internal TNotifyEvent FBeforeExecute, FOnAccept, FOnCancel;

    public TCommonDialogAction(Component AOwner) : base(AOwner)
    {
      // GetDialogClass is called from the base constructor, so an override runs before the
      // descendant's own constructor body and must not rely on fields that body sets. A null
      // result leaves FDialog null, and ExecuteTarget then does nothing.
      TCommonDialog.pz DialogClass = GetDialogClass();
      if (DialogClass != null)
      {
        FDialog = (TCommonDialog)DialogClass.__n44d8890f883820620ec58307(this);
        TComponentHelper.set_Name(FDialog, "Dialog");
        TComponentHelper.SetSubComponent(FDialog, true);
      }
      DisableIfNoHandler = false;
      Enabled = true;
    }

    /// <summary>The dialog class the action runs (none here: descendants name theirs).</summary>
    protected internal virtual TCommonDialog.pz GetDialogClass() => null;

    protected internal void DoAccept() { if (FOnAccept != null) FOnAccept(this); }
    protected internal void DoCancel() { if (FOnCancel != null) FOnCancel(this); }

    /// <summary>
    /// Any target is accepted, so ExecuteTarget runs wherever the action is invoked.
    /// </summary>
    public override bool HandlesTarget(object Target) => true;

    /// <summary>Runs BeforeExecute, then the dialog; OnAccept when it returns true, else OnCancel.</summary>
    public override void ExecuteTarget(object Target)
    {
      // Cleared first so ExecuteResult reads false when there is no dialog or when Execute throws.
      FExecuteResult = false;
      if (FDialog == null) return;
      // BeforeExecute runs before the dialog opens, so a handler can still change the dialog's
      // properties.
      if (FBeforeExecute != null) FBeforeExecute(this);
      FExecuteResult = FDialog.Execute();
      // Exactly one of OnAccept and OnCancel is raised per run that reaches the dialog.
      if (FExecuteResult) DoAccept(); else DoCancel();
    }

    public bool ExecuteResult => FExecuteResult;
    public TNotifyEvent get_BeforeExecute() => FBeforeExecute;
    public void set_BeforeExecute(TNotifyEvent Value) => FBeforeExecute = Value;
    /// <summary>
    /// Each event holds one handler: add replaces any earlier one, and remove clears it only for
    /// the same delegate.
    /// </summary>
    public event TNotifyEvent BeforeExecute { add => FBeforeExecute = value; remove { if (FBeforeExecute == value) FBeforeExecute = null; } }
    public TNotifyEvent get_OnAccept() => FOnAccept;
    public void set_OnAccept(TNotifyEvent Value) => FOnAccept = Value;
    public event TNotifyEvent OnAccept { add => FOnAccept = value; remove { if (FOnAccept == value) FOnAccept = null; } }
    public TNotifyEvent get_OnCancel() => FOnCancel;
    public void set_OnCancel(TNotifyEvent Value) => FOnCancel = Value;
    public event TNotifyEvent OnCancel { add => FOnCancel = value; remove { if (FOnCancel == value) FOnCancel = null; } }

    [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
    public class adf : TCustomAction.ku
    {
      public static adf btv = new adf();
      public adf() { FInstanceTypeHandle = typeof(TCommonDialogAction).TypeHandle; FClassParent = TCustomAction.ku.asc; }
      public override object __n44d8890f883820620ec58307(Component AOwner) => new TCommonDialogAction(AOwner);
    }

    [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
    public class adv : adf
    {
      public static adv cdy = new adv();
    }

    /// <summary>
    /// Inherits adf's factory method unchanged, so it also builds a plain TCommonDialogAction.
    /// </summary>
    [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
    public class CommonDialogActionFactory : adv
    {
      public static new CommonDialogActionFactory Instance = new CommonDialogActionFactory();
    }
  }

  /// <summary>The action Application raises with the current hint (a status bar with
  /// AutoHint shows it).</summary>
  [TUnitName("Elrevia.Vcl.StdActns")]
  public class THintAction : TCustomAction
  {
    /// <summary>
    /// Sets DisableIfNoHandler as TCommonDialogAction does, but leaves Enabled at its inherited
    /// value.
    /// </summary>
    public THintAction(Component AOwner) : base(AOwner) { DisableIfNoHandler = false; }

    [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
    public class MetaTHintAction : TCustomAction.ku
    {
      public static new MetaTHintAction Instance = new MetaTHintAction();
      public MetaTHintAction() { FInstanceTypeHandle = typeof(THintAction).TypeHandle; FClassParent = TCustomAction.ku.asc; }
      public override object __n44d8890f883820620ec58307(Component AOwner) => new THintAction(AOwner);
    }
  }
}
