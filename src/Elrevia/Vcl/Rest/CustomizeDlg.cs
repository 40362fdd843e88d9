/*
 * Wraps a customize form around an action manager. Show creates the form once and keeps it in a
 * static field of the unit class, so every dialog shares it, and later calls show the same form
 * again. The dialog asks for free notification on both the manager and the form. Notification then
 * clears ActionManager when the manager is freed, and raises OnClose when the form is freed.
 * OnShow fires after every Show.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;

// The CustomizeDlg component, which the main window (001 mui/TUI.cs) holds but the copy does not
// declare: Show opens the copy's customize form (003 TCustomizeFrm.cs, layout
// TCustomizeFrm.dfm) on the dialog's action manager.
namespace Elrevia.Vcl
{
  public partial class TActionClients
  {
    /// <summary>Which items of a tool bar show their caption.</summary>
    public TCaptionOptions CaptionOptions { get; set; } = TCaptionOptions.coSelective;
  }

  [TUnitName("Elrevia.Vcl.CustomizeDlg")]
  public class TCustomizeDlg : Component, IDisposable
  {
    internal TCustomActionManager FActionManager;
    internal TNotifyEvent FOnClose, FOnShow;
    public bool Disposed_;

    public TCustomizeDlg(Component AOwner) { TComponentHelper.Create(this, AOwner); }

    /// <summary>
    /// Disposed_ makes a second call return at once, so Destroying and the base disposal run only
    /// once.
    /// </summary>
    public new virtual void Dispose()
    {
      if (Disposed_) return;
      TComponentHelper.Destroying(this);
      Disposed_ = true;
      base.Dispose();
    }

    public TCustomActionManager ActionManager
    {
      get => FActionManager;
      // Free notification lets Notification clear this field when the manager is freed, so no dead
      // reference is kept.
      set { FActionManager = value; if (value != null) TComponentHelper.FreeNotification(value, this); }
    }
    public bool StayOnTop { get; set; }
    public TNotifyEvent get_OnClose() => FOnClose;
    public void set_OnClose(TNotifyEvent Value) => FOnClose = Value;
    /// <summary>
    /// Holds a single handler: adding replaces the previous one, and removing clears it only when
    /// the same delegate is passed.
    /// </summary>
    public event TNotifyEvent OnClose { add => FOnClose = value; remove { if (FOnClose == value) FOnClose = null; } }
    public TNotifyEvent get_OnShow() => FOnShow;
    public void set_OnShow(TNotifyEvent Value) => FOnShow = Value;
    public event TNotifyEvent OnShow { add => FOnShow = value; remove { if (FOnShow == value) FOnShow = null; } }

    protected internal virtual void Notification(Component AComponent, TOperation Operation)
    {
      TComponentHelper.Notification(this, AComponent, Operation);
      if (Operation != TOperation.opRemove) return;
      if (AComponent == FActionManager) FActionManager = null;
      else if (AComponent is TCustomizeFrm && FOnClose != null) FOnClose(this);   // the form frees itself on close
    }

    /// <summary>Opens the customize form on ActionManager (brings it up again when it is open).</summary>
    public void Show()
    {
      // A non-null value means the shared form already exists and is reused as it is, without the
      // setup below.
      TCustomizeFrm F = Elrevia.Vcl.Units.CustomizeDlg.CustomizeFrm;
      if (F == null)
      {
        F = new TCustomizeFrm(TComponentHelper.get_Owner(this));
        Elrevia.Vcl.Units.CustomizeDlg.CustomizeFrm = F;
        // StayOnTop, ActionManager and UpdateDialog apply only when the form is created; changing
        // them later leaves an open form unchanged.
        if (StayOnTop) F.FormStyle = TFormStyle.fsStayOnTop;
        F.ActionManager = FActionManager;
        F.UpdateDialog();
        // This registration is what lets Notification see the form's removal and call OnClose.
        TComponentHelper.FreeNotification(F, this);
      }
      F.Show();
      if (FOnShow != null) FOnShow(this);
    }

    [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
    public class CustomizeDlgClass : TComponentClass
    {
      public static new CustomizeDlgClass Instance = new CustomizeDlgClass();
      public CustomizeDlgClass() { FInstanceTypeHandle = typeof(TCustomizeDlg).TypeHandle; FClassParent = TComponentClass.Instance; }
      public override object __n44d8890f883820620ec58307(Component AOwner) => new TCustomizeDlg(AOwner);
    }

    /// <summary>
    /// Runs the unit class's static constructor before this type is first used, so the shared form
    /// field is initialized.
    /// </summary>
    static TCustomizeDlg() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.CustomizeDlg).TypeHandle); }
  }
}
