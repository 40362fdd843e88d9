/*
 * Holds objects in a TList and can free each one when the list reports it deleted. It also puts
 * stack and queue access over a TList. TOrderedList always reads and removes at the list's end.
 * TStack and TQueue differ only in which end PushItem writes to, which gives last-in-first-out and
 * first-in-first-out order.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Vcl.Classes;

namespace Elrevia.Vcl
{
  /// <summary>Contnrs' TObjectList: a TList that frees the objects it removes when OwnsObjects is set.</summary>
  [TUnitName("Elrevia.Vcl.Contnrs")]
  public class TObjectList : TList
  {
    internal bool FOwnsObjects;

    /// <summary>
    /// Parameterless construction owns its objects, so deleting an item also frees it.
    /// </summary>
    public TObjectList() : this(true) { }

    public TObjectList(bool AOwnsObjects)
    {
      FOwnsObjects = AOwnsObjects;
    }

    protected internal override void Notify(object Ptr, TListNotification Action)
    {
      // Only lnDeleted frees the item; every other action passes straight to the base class.
      if (OwnsObjects && Action == TListNotification.lnDeleted)
        TObjectHelper.Free(Ptr);
      base.Notify(Ptr, Action);
    }

    /// <summary>
    /// Returns the first index that holds AObject itself; when AExact is false, an Equals match
    /// also counts. Returns -1 when nothing matches.
    /// </summary>
    public int IndexOf(object AObject, bool AExact)
    {
      for (int I = 0; I < Count; I++)
        if (ReferenceEquals(this[I], AObject) || !AExact && Equals(this[I], AObject))
          return I;
      return -1;
    }

    public bool OwnsObjects { get { return FOwnsObjects; } set { FOwnsObjects = value; } }
  }
}

namespace Elrevia.Vcl
{
  /// <summary>Contnrs' TOrderedList: Push/Pop/Peek over a TList; TStack and TQueue choose the end.</summary>
  [TUnitName("Elrevia.Vcl.Contnrs")]
  public abstract class TOrderedList : IDisposable
  {
    protected internal TList List = new TList();

    public int Count() { return List.Count; }

    public bool AtLeast(int ACount) { return List.Count >= ACount; }

    public object Push(object AItem)
    {
      PushItem(AItem);
      return AItem;
    }

    public object Pop() { return PopItem(); }

    public object Peek() { return PeekItem(); }

    protected internal abstract void PushItem(object AItem);

    protected internal virtual object PopItem()
    {
      // Peek runs first so the returned item is read before its slot is removed.
      object Result = PeekItem();
      List.Delete(List.Count - 1);
      return Result;
    }

    protected internal virtual object PeekItem() { return List.Last(); }

    /// <summary>
    /// Frees the backing list only; the items it referenced are not freed by this method.
    /// </summary>
    public virtual void Dispose() { List.Free(); }

  }

  [TUnitName("Elrevia.Vcl.Contnrs")]
  public class TStack : TOrderedList
  {
    protected internal override void PushItem(object AItem) { List.Add(AItem); }
  }

  [TUnitName("Elrevia.Vcl.Contnrs")]
  public class TQueue : TOrderedList
  {
    /// <summary>
    /// Newest items go to the front, so the last slot that PopItem and PeekItem use holds the
    /// oldest: push a, then b, and Pop returns a.
    /// </summary>
    protected internal override void PushItem(object AItem) { List.Insert(0, AItem); }
  }
}
