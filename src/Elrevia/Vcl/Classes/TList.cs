/*
 * Implements an ordered list over a backing object array whose first FCount slots hold the items;
 * the array grows in steps through Grow and Capacity. Every insertion, deletion, extraction and
 * replacement of a non-null item calls the virtual Notify hook. Index faults raise EListError,
 * formatted from "%d" messages, and Sort runs a recursive quicksort with a caller-supplied
 * comparison. Assign combines this list with one or two source lists using set-like operations.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Classes;

namespace Elrevia.Vcl
{
  /// <summary>
  /// Delphi's TList: an ordered list of untyped items with Delphi's index checks (EListError) and a
  /// virtual Notify hook that TObjectList and TComponentList use.
  /// </summary>
  [TUnitName("Elrevia.Vcl.Classes")]
  public class TList : IDisposable
  {
    internal object[] FList = new object[0];
    internal int FCount;

    public TList() { }

    /// <summary>
    /// The Delphi "%d" placeholder becomes "{0}", so "List index out of bounds (%d)" with 5 gives
    /// "List index out of bounds (5)".
    /// </summary>
    public static void Error(fw Self, string Msg, int Data)
    {
      throw new EListError(string.Format(Msg.Replace("%d", "{0}"), Data));
    }

    protected internal static void Error(string Msg, int Data)
    {
      Error(fw.Instance, Msg, Data);
    }

    /// <summary>
    /// Max is inclusive: reads pass FCount-1, so every index fails on an empty list, while Insert
    /// passes FCount to allow appending at the end.
    /// </summary>
    protected internal void CheckIndex(int Index, int Max)
    {
      if (Index < 0 || Index > Max)
        Error("List index out of bounds (%d)", Index);
    }

    public int Add(object Item)
    {
      int Result = FCount;
      Insert(Result, Item);
      return Result;
    }

    public virtual void Clear()
    {
      // Items are deleted one at a time from the end, so Notify fires for each non-null item
      // before the array is replaced with an empty one.
      while (FCount > 0)
        Delete(FCount - 1);
      FList = new object[0];
    }

    public void Delete(int Index)
    {
      CheckIndex(Index, FCount - 1);
      object Temp = FList[Index];
      FCount--;
      // Later items shift down one slot, and the freed last slot is nulled so the array no longer
      // references the item.
      if (Index < FCount)
        Array.Copy(FList, Index + 1, FList, Index, FCount - Index);
      FList[FCount] = null;
      if (Temp != null)
        Notify(Temp, TListNotification.lnDeleted);
    }

    public void Exchange(int Index1, int Index2)
    {
      CheckIndex(Index1, FCount - 1);
      CheckIndex(Index2, FCount - 1);
      object Item = FList[Index1];
      FList[Index1] = FList[Index2];
      FList[Index2] = Item;
    }

    public TList Expand()
    {
      if (FCount == FList.Length)
        Grow();
      return this;
    }

    /// <summary>
    /// Small lists grow by 4, lists above 8 slots by 16, and lists above 64 slots by a quarter: 0,
    /// 4, 8, 12, 28, 44, 60, 76, 95.
    /// </summary>
    protected internal virtual void Grow()
    {
      int Cap = FList.Length;
      Capacity = Cap + (Cap > 64 ? Cap / 4 : (Cap > 8 ? 16 : 4));
    }

    /// <summary>
    /// Works like Remove but reports lnExtracted instead of lnDeleted, and returns the item, or
    /// null if it is absent.
    /// </summary>
    public object Extract(object Item)
    {
      object Result = null;
      int I = IndexOf(Item);
      if (I >= 0)
      {
        Result = Item;
        FCount--;
        Array.Copy(FList, I + 1, FList, I, FCount - I);
        FList[FCount] = null;
        Notify(Result, TListNotification.lnExtracted);
      }
      return Result;
    }

    public object First() { return get_Items(0); }

    public object Last() { return get_Items(FCount - 1); }

    public int IndexOf(object Item)
    {
      // The static Equals is used, so types that override Equals match by value; the first match
      // wins.
      for (int I = 0; I < FCount; I++)
        if (Equals(FList[I], Item))
          return I;
      return -1;
    }

    public void Insert(int Index, object Item)
    {
      CheckIndex(Index, FCount);
      // The list grows only when every slot is used, so Add runs in amortised constant time.
      if (FCount == FList.Length)
        Grow();
      if (Index < FCount)
        Array.Copy(FList, Index, FList, Index + 1, FCount - Index);
      FList[Index] = Item;
      FCount++;
      if (Item != null)
        Notify(Item, TListNotification.lnAdded);
    }

    public void Move(int CurIndex, int NewIndex)
    {
      // Moving to the same index does nothing; NewIndex is checked before anything changes.
      if (CurIndex != NewIndex)
      {
        CheckIndex(NewIndex, FCount - 1);
        object Item = get_Items(CurIndex);
        // Nulling the slot before Delete, and inserting null before storing the item, suppresses
        // the lnDeleted and lnAdded notifications, so a move is silent.
        FList[CurIndex] = null;
        Delete(CurIndex);
        Insert(NewIndex, null);
        FList[NewIndex] = Item;
      }
    }

    public int Remove(object Item)
    {
      int Result = IndexOf(Item);
      if (Result >= 0)
        Delete(Result);
      return Result;
    }

    public void Pack()
    {
      // Walking backward keeps the indexes of items not yet visited valid as nulls are deleted.
      for (int I = FCount - 1; I >= 0; I--)
        if (FList[I] == null)
          Delete(I);
    }

    public void Sort(TListSortCompare Compare)
    {
      if (FCount > 1)
        QuickSort(FList, 0, FCount - 1, Compare);
    }

    internal static void QuickSort(object[] SortList, int L, int R, TListSortCompare SCompare)
    {
      int I, J;
      do
      {
        I = L;
        J = R;
        // The pivot is the middle element's value, taken before swapping. The left part is sorted
        // by recursion and the right part by the outer loop, which limits recursion depth on the
        // larger tail.
        object P = SortList[(L + R) >> 1];
        do
        {
          while (SCompare(SortList[I], P) < 0) I++;
          while (SCompare(SortList[J], P) > 0) J--;
          if (I <= J)
          {
            object T = SortList[I];
            SortList[I] = SortList[J];
            SortList[J] = T;
            I++;
            J--;
          }
        } while (I <= J);
        if (L < J)
          QuickSort(SortList, L, J, SCompare);
        L = I;
      } while (I < R);
    }

    /// <summary>Copies, intersects or merges ListA (and ListB) into this list, as Delphi's TList.Assign.</summary>
    public void Assign(TList ListA, TListAssignOp AOperator = TListAssignOp.laCopy, TList ListB = null)
    {
      TList LSource = ListA;
      // With two lists, this list first becomes a copy of ListA, and the operation then runs with
      // ListB as the source.
      if (ListB != null)
      {
        LSource = ListB;
        Assign(ListA);
      }
      switch (AOperator)
      {
        case TListAssignOp.laCopy:
          Clear();
          Capacity = LSource.Capacity;
          for (int I = 0; I < LSource.Count; I++)
            Add(LSource[I]);
          break;
        case TListAssignOp.laAnd:
          // laAnd keeps only the items also in the source; walking backward keeps the indexes
          // valid while deleting.
          for (int I = Count - 1; I >= 0; I--)
            if (LSource.IndexOf(this[I]) == -1)
              Delete(I);
          break;
        case TListAssignOp.laOr:
          for (int I = 0; I < LSource.Count; I++)
            if (IndexOf(LSource[I]) == -1)
              Add(LSource[I]);
          break;
        case TListAssignOp.laXor:
          {
            // Items missing here are collected before the shared ones are deleted, so the result
            // holds items found in exactly one of the two lists.
            TList LTemp = new TList();
            for (int I = 0; I < LSource.Count; I++)
              if (IndexOf(LSource[I]) == -1)
                LTemp.Add(LSource[I]);
            for (int I = Count - 1; I >= 0; I--)
              if (LSource.IndexOf(this[I]) != -1)
                Delete(I);
            for (int I = 0; I < LTemp.Count; I++)
              Add(LTemp[I]);
          }
          break;
        case TListAssignOp.laSrcUnique:
          // laSrcUnique deletes every item the source also holds, leaving only the items unique to
          // this list.
          for (int I = Count - 1; I >= 0; I--)
            if (LSource.IndexOf(this[I]) != -1)
              Delete(I);
          break;
        case TListAssignOp.laDestUnique:
          {
            TList LTemp = new TList();
            // The scan runs from the end of the source, so with this list [a,b] and source [b,c,d]
            // the result is [d,c].
            for (int I = LSource.Count - 1; I >= 0; I--)
              if (IndexOf(LSource[I]) == -1)
                LTemp.Add(LSource[I]);
            Assign(LTemp);
          }
          break;
      }
    }

    protected internal virtual void Notify(object Ptr, TListNotification Action) { }

    public object get_Items(int Index)
    {
      CheckIndex(Index, FCount - 1);
      return FList[Index];
    }

    public void set_Items(int Index, object Item)
    {
      CheckIndex(Index, FCount - 1);
      // Storing the same reference fires nothing; otherwise the old item is reported deleted
      // before the new one is reported added.
      if (!ReferenceEquals(Item, FList[Index]))
      {
        object Temp = FList[Index];
        FList[Index] = Item;
        if (Temp != null)
          Notify(Temp, TListNotification.lnDeleted);
        if (Item != null)
          Notify(Item, TListNotification.lnAdded);
      }
    }

    [IndexerName("ItemAt")]
    [Browsable(false)]
    public object this[int Index]
    {
      get { return get_Items(Index); }
      set { set_Items(Index, value); }
    }

    /// <summary>Items[i] as an indexable view.</summary>
    [Browsable(false)]
    public TStringsView<int, object> Items { get { return new TStringsView<int, object>(get_Items, set_Items); } }

    [Browsable(false)]
    public int Capacity
    {
      get { return FList.Length; }
      set
      {
        // Shrinking below the item count raises EListError; Array.Resize keeps the existing items.
        if (value < FCount)
          Error("List capacity out of bounds (%d)", value);
        if (value != FList.Length)
          Array.Resize(ref FList, value);
      }
    }

    [Browsable(false)]
    public int Count
    {
      get { return FCount; }
      set
      {
        if (value < 0)
          Error("List count out of bounds (%d)", value);
        if (value > FList.Length)
          Capacity = value;
        // Raising the count fills the new slots with null without notifying; lowering it deletes
        // the trailing items, with notifications.
        if (value > FCount)
          Array.Clear(FList, FCount, value - FCount);
        else
          for (int I = FCount - 1; I >= value; I--)
            Delete(I);
        FCount = value;
      }
    }

    /// <summary>The backing array (its first Count slots are the items).</summary>
    [Browsable(false)]
    public object[] List { get { return FList; } }

    public virtual void Dispose()
    {
      Clear();
    }

    [ComVisible(false), CLSCompliant(false)]
    public class fw : ClassReference
    {
      public static new fw Instance;

      public fw()
      {
        FInstanceTypeHandle = typeof(TList).TypeHandle;
      }

      /// <summary>
      /// Instance is created before TList's class constructor is forced to run, so Error(string,
      /// int) can use it from then on.
      /// </summary>
      static fw()
      {
        Instance = new fw();
        RuntimeHelpers.RunClassConstructor(typeof(TList).TypeHandle);
      }

      public override object __n44d8890f883820620ec58307()
      {
        return new TList();
      }
    }
  }

  /// <summary>EListError: an index, capacity or duplicate fault in a list.</summary>
  [TUnitName("Elrevia.Vcl.Classes")]
  public class EListError : Exception
  {
    public EListError() { }
    public EListError(string message) : base(message) { }
    public EListError(string message, Exception innerException) : base(message, innerException) { }

    public static Exception CreateFmt(ClassReference Self, [In] string Msg, [In] params object[] Args)
    {
      return ExceptionHelper.CreateFmt(Self, Msg, Args);
    }

    [ComVisible(false), CLSCompliant(false)]
    public class ga : ClassReference
    {
      public static ga axx = new ga();

      public ga()
      {
        FInstanceTypeHandle = typeof(EListError).TypeHandle;
      }

      /// <summary>
      /// Each overload builds an EListError with the matching constructor's arguments.
      /// </summary>
      public override object __n44d8890f883820620ec58307() { return new EListError(); }
      public virtual object __n44d8890f883820620ec58307(string message) { return new EListError(message); }
      public virtual object __n44d8890f883820620ec58307(string message, Exception innerException) { return new EListError(message, innerException); }
    }
  }
}
