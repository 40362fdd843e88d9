/*
 * Maintains an ordered list of items that all belong to one item class, each keeping a
 * back-reference to its collection and a unique increasing ID. Items join the collection from
 * their own constructor through SetCollection and InsertItem, and leave through Dispose and
 * RemoveItem; Add and Clear only create or free items. Every change calls Changed, which calls the
 * virtual Update only when no BeginUpdate/EndUpdate pair is open, so batched edits produce a
 * single Update(null). Notify feeds the Added and Deleting hooks, and GetNamePath builds paths
 * such as the owner's path plus the property name, then "[index]" for an item.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Classes;

namespace Elrevia.Vcl
{
  /// <summary>
  /// Delphi's TCollection: items of one item class, made through the item class reference's
  /// virtual Create(Collection); Update(Item) runs after changes unless an update is pending.
  /// </summary>
  [TUnitName("Elrevia.Vcl.Classes")]
  public class TCollection : MarshalByRefObject, IDisposable
  {
    /// <summary>
    /// The item class used to create new items; Add treats it as a TCollectionItem.hz when
    /// possible.
    /// </summary>
    internal ClassReference FItemClass;
    internal TList FItems = new TList();
    /// <summary>
    /// The nesting depth of BeginUpdate calls; Update fires only while this is 0.
    /// </summary>
    internal int FUpdateCount;
    /// <summary>
    /// The next ID to hand out. It only increases, so IDs are never reused: after items 0 and 1,
    /// deleting item 0 still gives the next item ID 2.
    /// </summary>
    internal int FNextID;
    internal string FPropName;

    public TCollection([TAliasType(typeof(TCollectionItem.hz))] ClassReference ItemClass)
    {
      FItemClass = ItemClass;
    }

    public TCollectionItem Add()
    {
      // The item constructor inserts the item into this collection, so the item is already counted
      // when Added receives it.
      TCollectionItem.hz Meta = FItemClass as TCollectionItem.hz;
      TCollectionItem Result = Meta != null
        ? (TCollectionItem)Meta.__n44d8890f883820620ec58307(this)
        : (TCollectionItem)FItemClass.CreateInstance(this);
      // Added takes the item by reference, so an override can substitute the instance that Add
      // returns.
      Added(ref Result);
      return Result;
    }

    public TCollectionItem Insert(int Index)
    {
      // The item is appended first, then moved to Index through the Index setter; an out-of-range
      // Index raises EListError from TList.Move, and the appended item stays at the end.
      TCollectionItem Result = Add();
      Result.Index = Index;
      return Result;
    }

    public virtual void Assign(MarshalByRefObject Source)
    {
      TCollection Other = Source as TCollection;
      if (Other != null)
      {
        // Bracketing the copy in an update pair means clearing and re-adding raise one
        // Update(null) at EndUpdate instead of one per item.
        BeginUpdate();
        try
        {
          Clear();
          for (int I = 0; I < Other.Count; I++)
            Add().Assign(Other.get_Items(I));
        }
        finally
        {
          EndUpdate();
        }
        return;
      }
      TPersistentHelper.Assign(this, Source);
    }

    protected internal virtual void AssignTo(MarshalByRefObject Dest) { TPersistentHelper.AssignTo(this, Dest); }

    protected internal virtual void DefineProperties(TFiler Filer) { }

    public virtual void BeginUpdate() { FUpdateCount++; }

    /// <summary>
    /// Nested pairs fire only at the outermost end: Begin, Begin, End leaves the count at 1 and
    /// fires nothing, and the final End reaches 0 and calls Update(null).
    /// </summary>
    public virtual void EndUpdate()
    {
      FUpdateCount--;
      Changed();
    }

    public void Clear()
    {
      if (FItems.Count > 0)
      {
        BeginUpdate();
        try
        {
          // The loop relies on freeing an item to remove it from FItems, which
          // TCollectionItem.Dispose does through SetCollection(null).
          while (FItems.Count > 0)
            TObjectHelper.Free(FItems.Last());
        }
        finally
        {
          EndUpdate();
        }
      }
    }

    public void Delete(int Index)
    {
      // The notification runs while the item is still in the collection, so a Deleting override
      // can read its index and neighbours.
      Notify((TCollectionItem)FItems[Index], TCollectionNotification.cnDeleting);
      TObjectHelper.Free(FItems[Index]);
    }

    public TCollectionItem FindItemID(int ID)
    {
      for (int I = 0; I < FItems.Count; I++)
        if (((TCollectionItem)FItems[I]).FID == ID)
          return (TCollectionItem)FItems[I];
      return null;
    }

    protected internal virtual void Added(ref TCollectionItem Item) { }

    protected internal virtual void Deleting(TCollectionItem Item) { }

    /// <summary>
    /// Only cnDeleting reaches a hook here; cnAdded and cnExtracting are ignored unless an override
    /// handles them.
    /// </summary>
    protected internal virtual void Notify(TCollectionItem Item, TCollectionNotification Action)
    {
      if (Action == TCollectionNotification.cnDeleting)
        Deleting(Item);
    }

    /// <summary>
    /// A null item in the Update call means the whole collection changed.
    /// </summary>
    protected internal void Changed()
    {
      if (FUpdateCount == 0)
        Update(null);
    }

    protected internal virtual void Update(TCollectionItem Item) { }

    protected internal virtual void SetItemName(TCollectionItem Item) { }

    protected internal TCollectionItem GetItem(int Index) { return (TCollectionItem)FItems[Index]; }

    /// <summary>
    /// Copies Value's state into the existing item instead of replacing the list entry.
    /// </summary>
    protected internal void SetItem(int Index, TCollectionItem Value) { ((TCollectionItem)FItems[Index]).Assign(Value); }

    public TCollectionItem get_Items(int Index) { return GetItem(Index); }

    public void set_Items(int Index, TCollectionItem Value) { SetItem(Index, Value); }

    /// <summary>
    /// This runs from the item's constructor, so the item's own constructor body has not yet run
    /// when Notify and Changed fire.
    /// </summary>
    internal void InsertItem(TCollectionItem Item)
    {
      FItems.Add(Item);
      Item.FCollection = this;
      Item.FID = FNextID++;
      SetItemName(Item);
      Notify(Item, TCollectionNotification.cnAdded);
      Changed();
    }

    internal void RemoveItem(TCollectionItem Item)
    {
      // Observers are told before the item leaves, while its index is still valid.
      Notify(Item, TCollectionNotification.cnExtracting);
      FItems.Remove(Item);
      Item.FCollection = null;
      Changed();
    }

    protected internal virtual MarshalByRefObject GetOwner() { return null; }

    public virtual string GetNamePath()
    {
      string Result = GetType().Name;
      MarshalByRefObject Owner = GetOwner();
      if (Owner == null)
        return Result;
      string S = Virtuals.GetNamePathOf(Owner);
      // The property path is used only when the owner has a path and a property name is set;
      // otherwise only the class name is returned. For example, owner path "A" and property "B"
      // give "A.B".
      if (S == "" || string.IsNullOrEmpty(FPropName))
        return Result;
      return S + "." + FPropName;
    }

    [Browsable(false)]
    public int Count { get { return FItems.Count; } }

    [Browsable(false)]
    public ClassReference ItemClass { get { return FItemClass; } }

    [Browsable(false)]
    protected internal int UpdateCount { get { return FUpdateCount; } }

    public virtual void Dispose()
    {
      // Forcing the update count to 1 keeps Clear and the item removals from calling Update during
      // teardown: Clear's own pair brings the count back to 1, not 0.
      FUpdateCount = 1;
      if (FItems != null)
        Clear();
    }


    [ComVisible(false), CLSCompliant(false)]
    public class hy : ClassReference
    {
      public static hy azr = new hy();

      public hy() { FInstanceTypeHandle = typeof(TCollection).TypeHandle; }

      /// <summary>
      /// Creates a TCollection for the given item class.
      /// </summary>
      public virtual object __n44d8890f883820620ec58307(ClassReference ItemClass) { return new TCollection(ItemClass); }
    }

    [ComVisible(false), CLSCompliant(false)]
    public class li : hy
    {
      public static li bme = new li();
    }

    [ComVisible(false), CLSCompliant(false)]
    public class MetaTCollection : li
    {
      public static new MetaTCollection Instance = new MetaTCollection();
    }
  }

  /// <summary>Delphi's TCollectionItem: joins its collection on creation, leaves it when freed.</summary>
  [TUnitName("Elrevia.Vcl.Classes")]
  public class TCollectionItem : MarshalByRefObject, IDisposable
  {
    internal TCollection FCollection;
    internal int FID;

    /// <summary>
    /// The item joins Collection immediately, receiving its ID and triggering the cnAdded
    /// notification and Changed.
    /// </summary>
    public TCollectionItem(TCollection Collection)
    {
      SetCollection(Collection);
    }

    protected internal void Changed(bool AllItems)
    {
      // Change reports are suppressed while the collection has an update open; passing true
      // reports the whole collection as changed rather than just this item.
      if (FCollection != null && FCollection.FUpdateCount == 0)
        FCollection.Update(AllItems ? null : this);
    }

    protected internal virtual string GetDisplayName() { return GetType().Name; }

    protected internal virtual void SetDisplayName([In] string Value) { Changed(false); }

    /// <summary>
    /// Assigning the current collection does nothing; otherwise the item leaves the old collection
    /// before joining the new one, so it is never in two at once.
    /// </summary>
    protected internal virtual void SetCollection(TCollection Value)
    {
      if (FCollection != Value)
      {
        if (FCollection != null)
          FCollection.RemoveItem(this);
        if (Value != null)
          Value.InsertItem(this);
      }
    }

    protected internal virtual void SetIndex(int Value)
    {
      int CurIndex = Index;
      // A CurIndex of -1 means there is no collection, so nothing moves; TList.Move raises
      // EListError for an invalid target.
      if (CurIndex >= 0 && CurIndex != Value)
      {
        FCollection.FItems.Move(CurIndex, Value);
        // Moving shifts the indexes of other items too, so the whole collection is reported as
        // changed.
        Changed(true);
      }
    }

    public virtual void Assign(MarshalByRefObject Source) { TPersistentHelper.Assign(this, Source); }

    protected internal virtual void AssignTo(MarshalByRefObject Dest) { TPersistentHelper.AssignTo(this, Dest); }

    protected internal virtual void DefineProperties(TFiler Filer) { }

    protected internal virtual MarshalByRefObject GetOwner() { return FCollection; }

    public virtual string GetNamePath()
    {
      // For example, a collection path "A.B" and index 2 give "A.B[2]"; a detached item returns
      // its class name.
      return FCollection != null ? string.Format("{0}[{1}]", FCollection.GetNamePath(), Index) : GetType().Name;
    }

    [Browsable(false)]
    public TCollection Collection { get { return FCollection; } set { SetCollection(value); } }

    [Browsable(false)]
    public int ID { get { return FID; } }

    [Browsable(false)]
    public int Index
    {
      // This is a linear search, and it returns -1 for a detached item.
      get { return FCollection != null ? FCollection.FItems.IndexOf(this) : -1; }
      set { SetIndex(value); }
    }

    [Browsable(false)]
    public string DisplayName { get { return GetDisplayName(); } set { SetDisplayName(value); } }

    public virtual void Dispose() { SetCollection(null); }


    [ComVisible(false), CLSCompliant(false)]
    public class hz : ClassReference
    {
      public static hz azs = new hz();

      public hz() { FInstanceTypeHandle = typeof(TCollectionItem).TypeHandle; }

      /// <summary>
      /// Creates an item of the reference's instance type through CreateInstance, passing the
      /// collection.
      /// </summary>
      public virtual object __n44d8890f883820620ec58307(TCollection Collection) { return CreateInstance(Collection); }
    }

    [ComVisible(false), CLSCompliant(false)]
    public class lj : hz
    {
      public static lj bmf = new lj();
    }

    [ComVisible(false), CLSCompliant(false)]
    public class hd : lj
    {
      public static new hd Instance = new hd();
    }

    [ComVisible(false), CLSCompliant(false)]
    public class __Factory : hd
    {
      public static __Factory __ClassInstance = new __Factory();
    }
  }

  /// <summary>Delphi's TOwnedCollection: a collection whose GetOwner is the persistent that made it.</summary>
  [TUnitName("Elrevia.Vcl.Classes")]
  public class TOwnedCollection : TCollection
  {
    internal MarshalByRefObject FOwner;

    public TOwnedCollection(MarshalByRefObject AOwner, [TAliasType(typeof(TCollectionItem.hz))] ClassReference ItemClass) : base(ItemClass)
    {
      FOwner = AOwner;
    }

    /// <summary>
    /// Returning the stored owner lets TCollection.GetNamePath prefix the owner's path.
    /// </summary>
    protected internal override MarshalByRefObject GetOwner() { return FOwner; }

    [Browsable(false)]
    public MarshalByRefObject Owner { get { return FOwner; } }

    [ComVisible(false), CLSCompliant(false)]
    public class MetaTOwnedCollection : TCollection.MetaTCollection
    {
      public static new MetaTOwnedCollection Instance = new MetaTOwnedCollection();

      public MetaTOwnedCollection() { FInstanceTypeHandle = typeof(TOwnedCollection).TypeHandle; }

      /// <summary>
      /// Creates the owned collection through CreateInstance with both the owner and the item
      /// class.
      /// </summary>
      public virtual object __n44d8890f883820620ec58307(MarshalByRefObject AOwner, ClassReference ItemClass) { return CreateInstance(AOwner, ItemClass); }
    }
  }
}
