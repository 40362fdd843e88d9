using System;
using System.ComponentModel;
using Elrevia.Delphi;

// ActnMan's drag objects, which the copy's customize dialog (003 TCustomizeFrm.cs) starts when the
// user drags actions, a category or a separator onto an action bar; the bar adds them as items.
namespace Elrevia.Vcl
{
  /// <summary>Drags actions of a manager; a bar dropped on adds a client item per action.</summary>
  public class TActionDragObject : TDragObject
  {
    internal TList FActions = new TList();
    public TCustomActionManager ActionManager { get; set; }
    public void AddAction(TContainedAction Action) { if (Action != null) FActions.Add(Action); }
    public int ActionCount => FActions.Count;
    public TContainedAction get_Actions(int Index) => (TContainedAction)FActions[Index];

    /// <summary>Adds the dragged actions to Items at Index (-1: at the end).</summary>
    protected internal virtual void AddTo(TActionClients Items, int Index)
    {
      for (int I = 0; I < FActions.Count; I++)
      {
        TActionClientItem C = Items.Add();
        C.Action = get_Actions(I);
        if (Index >= 0) C.Index = Index++;
      }
    }
  }

  /// <summary>Drags every action of a category: the bar gets a menu of that name holding them.</summary>
  public class TCategoryDragObject : TActionDragObject
  {
    public string Category { get; }
    public TCategoryDragObject(string ACategory) { Category = ACategory; }

    protected internal override void AddTo(TActionClients Items, int Index)
    {
      TActionClientItem Menu = Items.Add();
      Menu.Caption = Category;
      if (Index >= 0) Menu.Index = Index;
      base.AddTo(Menu.Items, -1);
    }
  }

  /// <summary>Drags a separator item.</summary>
  public class TActionSeparatorDragObject : TActionDragObject
  {
    public object Source { get; }
    public TActionClient ActionClient { get; }
    public TActionSeparatorDragObject(object ASource, TActionClient AClient) { Source = ASource; ActionClient = AClient; }

    protected internal override void AddTo(TActionClients Items, int Index)
    {
      TActionClientItem S = Items.Add();
      S.Caption = "|";
      if (Index >= 0) S.Index = Index;
    }
  }

  public partial class TCustomActionBar
  {
    /// <summary>Takes action drags while the bar is customized (DesignMode) or its items may change.</summary>
    protected internal override void DragOver(object Source, int X, int Y, TDragState State, ref bool Accept)
    {
      base.DragOver(Source, X, Y, State, ref Accept);
      if (Source is TActionDragObject && FActionClient != null) Accept = true;
    }

    /// <summary>Adds the dropped actions as items at the end of the bar.</summary>
    public override void DragDrop(object Source, int X, int Y)
    {
      if (Source is TActionDragObject D && FActionClient != null) D.AddTo(FActionClient.Items, -1);
      else base.DragDrop(Source, X, Y);
    }
  }
}
