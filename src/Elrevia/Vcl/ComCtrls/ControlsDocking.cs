// Controls members the copy's ComCtrls classes override (TPageControl's docking of forms as tab
// sheets, TCustomStatusBar's hint action), written here until the Controls area has them; Delphi
// 2006 semantics.
using Elrevia.Vcl.Types;

namespace Elrevia.Vcl
{
  public abstract partial class TWinControl
  {
    /// <summary>Takes a dropped dock object's control in (CM_DOCKCLIENT): it docks into this site.</summary>
    protected internal virtual int DockClient(TDragDockObject DockSource, TPoint MousePos)
    {
      DockSource.Control.Dock(this, DockSource.DockRect);
      return 0;
    }

    /// <summary>Lets a docked client leave for NewTarget (CM_UNDOCKCLIENT); true allows it.</summary>
    protected internal virtual bool UndockClient(TControl NewTarget, TControl Client) { return true; }

    /// <summary>A client docks: it becomes a child of the site.</summary>
    protected internal virtual void DoAddDockClient(TControl Client, TRect ARect) { Client.Parent = this; }

    /// <summary>A client has left the site.</summary>
    protected internal virtual void DoRemoveDockClient(TControl Client) { }
  }

  public partial class TControl
  {
    /// <summary>TComponent.ExecuteAction: runs Action on this control when the action handles it.</summary>
    public virtual bool ExecuteAction(TBasicAction Action)
    {
      if (Action == null || !Action.HandlesTarget(this)) return false;
      Action.ExecuteTarget(this);
      return true;
    }
  }
}
