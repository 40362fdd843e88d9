using System;
using WF = System.Windows.Forms;

// Controls/Forms members of Delphi 2006 that the copy's CheckLst, FileCtrl and ActnMenus use and
// the Controls core does not have yet (written here by agreement on the board).
namespace Elrevia.Vcl
{
  public enum TMouseActivate : byte { maDefault, maActivate, maActivateAndEat, maNoActivate, maNoActivateAndEat }

  public delegate void TMouseActivateEvent(object Sender, TMouseButton Button, TShiftState Shift, int X, int Y, int HitTest, ref TMouseActivate MouseActivate);

  public partial class TControl
  {
    internal TMouseActivateEvent FOnMouseActivate;
    /// <summary>Raised on WM_MOUSEACTIVATE (a click on an inactive window); the WinForms windows
    /// activate by themselves, so the handler is kept for the copy's published property.</summary>
    public TMouseActivateEvent get_OnMouseActivate() => FOnMouseActivate;
    public void set_OnMouseActivate(TMouseActivateEvent Value) => FOnMouseActivate = Value;
    public event TMouseActivateEvent OnMouseActivate { add => FOnMouseActivate = value; remove { if (FOnMouseActivate == value) FOnMouseActivate = null; } }
  }

  public abstract partial class TCustomForm
  {
    /// <summary>The number of MDI children (0 unless the form is an MDI frame).</summary>
    public int MDIChildCount => FWindow is WF.Form F && F.IsMdiContainer ? F.MdiChildren.Length : 0;

    /// <summary>The MDI client window of an MDI frame (0 for other forms).</summary>
    public uint ClientHandle
    {
      get
      {
        if (FWindow is WF.Form F && F.IsMdiContainer)
          foreach (WF.Control C in F.Controls) if (C is WF.MdiClient) return (uint)C.Handle.ToInt32();
        return 0;
      }
    }
  }
}

/// <summary>TControlActionLink's Delphi 2006 setters for TCustomControlAction's menus (003
/// WinHelpViewer.cs calls them on every link of the action). The class is not partial, so they are
/// written here as extensions until the Controls core declares them as virtuals: a plain control
/// takes the popup menu when it is linked (it still shows the action's one); drop-down menus belong
/// to tool buttons, which keep their own.</summary>
public static class TControlActionLinkMenus
{
  public static void SetPopupMenu(this Elrevia.Vcl.TControlActionLink Link, Elrevia.Vcl.Menus.TPopupMenu Value)
  {
    if (Link.FClient != null && Link.Action is Elrevia.Vcl.TCustomControlAction A && Link.FClient.PopupMenu == A.PopupMenu)
      Link.FClient.PopupMenu = Value;
  }
  public static void SetDropdownMenu(this Elrevia.Vcl.TControlActionLink Link, Elrevia.Vcl.Menus.TPopupMenu Value) { }
  public static void SetEnableDropdown(this Elrevia.Vcl.TControlActionLink Link, bool Value) { }
}
