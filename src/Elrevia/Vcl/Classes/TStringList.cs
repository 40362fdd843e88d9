/*
 * Stores strings with their objects in a growable TStringItem array, of which only the first
 * FCount slots are in use. Every change runs between Changing and Changed, which fire OnChanging
 * and OnChange only while no BeginUpdate is open. SetUpdateState therefore turns a whole update
 * block into one such pair. When Sorted is set, AddObject places strings through the binary Find
 * and applies the Duplicates policy, while Put and InsertObject refuse to run. Turning Sorted on
 * first sorts the array with QuickSort under CompareStrings.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Classes;

namespace Elrevia.Vcl
{
  /// <summary>
  /// Delphi's TStringList: strings with objects held in an array, kept sorted when Sorted is set
  /// (binary Find, Duplicates policy), with OnChanging/OnChange around every change.
  /// </summary>
  [TUnitName("Elrevia.Vcl.Classes")]
  public class TStringList : TStrings
  {
    internal struct TStringItem
    {
      public string FString;
      public object FObject;
    }

    /// <summary>
    /// FList.Length is the capacity; slots from FCount onward are unused, and Delete resets the
    /// slot it frees to the default value.
    /// </summary>
    internal TStringItem[] FList = new TStringItem[0];
    internal int FCount;
    internal bool FSorted;
    internal TDuplicates FDuplicates = TDuplicates.dupIgnore;
    internal bool FCaseSensitive;
    internal TNotifyEvent FOnChange;
    internal TNotifyEvent FOnChanging;

    public TStringList() { }

    protected internal virtual void Changed()
    {
      if (FUpdateCount == 0 && FOnChange != null)
        FOnChange(this);
    }

    protected internal virtual void Changing()
    {
      if (FUpdateCount == 0 && FOnChanging != null)
        FOnChanging(this);
    }

    protected internal override void SetUpdateState(bool Updating)
    {
      if (Updating)
        Changing();
      else
        Changed();
    }

    /// <summary>
    /// Uses a current-culture comparison that ignores case unless CaseSensitive is set. Find and
    /// Sort both use it, so lookups agree with the sort order.
    /// </summary>
    protected internal override int CompareStrings([In] string S1, [In] string S2)
    {
      return CultureInfo.CurrentCulture.CompareInfo.Compare(S1, S2, FCaseSensitive ? CompareOptions.None : CompareOptions.IgnoreCase);
    }

    /// <summary>
    /// Accepts 0 through Max inclusive. Callers pass FCount - 1 to reach an existing item and
    /// FCount when inserting, so an append at the end passes.
    /// </summary>
    internal void CheckIndex(int Index, int Max)
    {
      if (Index < 0 || Index > Max)
        Error("List index out of bounds (%d)", Index);
    }

    protected internal override string Get(int Index)
    {
      CheckIndex(Index, FCount - 1);
      return FList[Index].FString;
    }

    protected internal override int GetCount() { return FCount; }

    protected internal override int GetCapacity() { return FList.Length; }

    protected internal override void SetCapacity(int NewCapacity)
    {
      // A capacity below FCount is ignored, so stored items are never cut off.
      if (NewCapacity >= FCount)
        Array.Resize(ref FList, NewCapacity);
    }

    protected internal override object GetObject(int Index)
    {
      CheckIndex(Index, FCount - 1);
      return FList[Index].FObject;
    }

    protected internal override void Put(int Index, [In] string S)
    {
      // Replacing a string could break the order Find relies on, so a sorted list raises
      // EStringListError here.
      if (Sorted)
        Error("Operation not allowed on sorted list", 0);
      CheckIndex(Index, FCount - 1);
      Changing();
      FList[Index].FString = S;
      Changed();
    }

    protected internal override void PutObject(int Index, object AObject)
    {
      CheckIndex(Index, FCount - 1);
      Changing();
      FList[Index].FObject = AObject;
      Changed();
    }

    public override int Add([In] string S) { return AddObject(S, null); }

    public override int AddObject([In] string S, object AObject)
    {
      int Result;
      // Unsorted lists append. Sorted lists use Find's position: on a match, dupIgnore returns the
      // existing index without adding, dupError raises, and dupAccept inserts at the first
      // matching position.
      if (!Sorted)
        Result = FCount;
      else if (Find(S, out Result))
      {
        if (Duplicates == TDuplicates.dupIgnore)
          return Result;
        if (Duplicates == TDuplicates.dupError)
          Error("String list does not allow duplicates", 0);
      }
      InsertItem(Result, S, AObject);
      return Result;
    }

    public override void Clear()
    {
      // An empty list fires no events; clearing a non-empty list also drops its capacity to zero.
      if (FCount != 0)
      {
        Changing();
        FCount = 0;
        FList = new TStringItem[0];
        Changed();
      }
    }

    public override void Delete(int Index)
    {
      CheckIndex(Index, FCount - 1);
      Changing();
      FCount--;
      // Shifts the tail left by one: deleting index 0 of three moves items 1 and 2 to slots 0 and
      // 1. The vacated last slot is then reset so it no longer references the string or object.
      if (Index < FCount)
        Array.Copy(FList, Index + 1, FList, Index, FCount - Index);
      FList[FCount] = default(TStringItem);
      Changed();
    }

    public override void Exchange(int Index1, int Index2)
    {
      CheckIndex(Index1, FCount - 1);
      CheckIndex(Index2, FCount - 1);
      Changing();
      ExchangeItems(Index1, Index2);
      Changed();
    }

    internal void ExchangeItems(int Index1, int Index2)
    {
      TStringItem Temp = FList[Index1];
      FList[Index1] = FList[Index2];
      FList[Index2] = Temp;
    }

    /// <summary>Binary search of a sorted list: true when S is present; Index is its position, or where it would go.</summary>
    public virtual bool Find([In] string S, out int Index)
    {
      // Requires the list to be in CompareStrings order. On a match the search keeps going left.
      // With dupAccept it ends on the first of the equal strings; otherwise it stops at the match
      // it found. For example, searching b in [a, b, b, c] gives true and Index 1. With no match,
      // Index is the insertion point: searching bb in [a, b, c] gives false and 2.
      bool Result = false;
      int L = 0, H = FCount - 1;
      while (L <= H)
      {
        int I = (L + H) >> 1;
        int C = CompareStrings(FList[I].FString, S);
        if (C < 0)
          L = I + 1;
        else
        {
          H = I - 1;
          if (C == 0)
          {
            Result = true;
            if (Duplicates != TDuplicates.dupAccept)
              L = I;
          }
        }
      }
      Index = L;
      return Result;
    }

    public override int IndexOf([In] string S)
    {
      if (!Sorted)
        return base.IndexOf(S);
      int Result;
      return Find(S, out Result) ? Result : -1;
    }

    public override void Insert(int Index, [In] string S) { InsertObject(Index, S, null); }

    public override void InsertObject(int Index, [In] string S, object AObject)
    {
      if (Sorted)
        Error("Operation not allowed on sorted list", 0);
      // Index may equal FCount to append; a sorted list refuses positional insertion before this
      // check.
      CheckIndex(Index, FCount);
      InsertItem(Index, S, AObject);
    }

    protected internal virtual void InsertItem(int Index, [In] string S, object AObject)
    {
      Changing();
      // Grows by 4 while the capacity is at most 8, by 16 while it is at most 64, then by a
      // quarter, giving 0, 4, 8, 12, 28, 44, 60, 76, 95.
      if (FCount == FList.Length)
        Array.Resize(ref FList, FList.Length + (FList.Length > 64 ? FList.Length / 4 : (FList.Length > 8 ? 16 : 4)));
      // Opens a gap at Index by shifting the tail right by one slot.
      if (Index < FCount)
        Array.Copy(FList, Index, FList, Index + 1, FCount - Index);
      FList[Index].FString = S;
      FList[Index].FObject = AObject;
      FCount++;
      Changed();
    }

    public virtual void Sort()
    {
      CustomSort(StringListCompareStrings);
    }

    static int StringListCompareStrings(TStringList List, int Index1, int Index2)
    {
      return List.CompareStrings(List.FList[Index1].FString, List.FList[Index2].FString);
    }

    public virtual void CustomSort(TStringListSortCompare Compare)
    {
      // Does nothing on a Sorted list or with fewer than two items; the Sorted setter calls this
      // before it sets FSorted, so the check still passes then.
      if (!Sorted && FCount > 1)
      {
        Changing();
        QuickSort(0, FCount - 1, Compare);
        Changed();
      }
    }

    /// <summary>
    /// A Hoare-style quicksort that recurses into the left part and loops on the right part instead
    /// of recursing. Equal strings may end up in any order.
    /// </summary>
    internal void QuickSort(int L, int R, TStringListSortCompare SCompare)
    {
      int I, J, P;
      do
      {
        I = L;
        J = R;
        P = (L + R) >> 1;
        do
        {
          while (SCompare(this, I, P) < 0) I++;
          while (SCompare(this, J, P) > 0) J--;
          if (I <= J)
          {
            ExchangeItems(I, J);
            // If the pivot item was just swapped, P follows it to its new slot, so later
            // comparisons keep using the same pivot value.
            if (P == I) P = J;
            else if (P == J) P = I;
            I++;
            J--;
          }
        } while (I <= J);
        if (L < J)
          QuickSort(L, J, SCompare);
        L = I;
      } while (I < R);
    }

    [Browsable(false)]
    public TDuplicates Duplicates { get { return FDuplicates; } set { FDuplicates = value; } }

    [Browsable(false)]
    public bool Sorted
    {
      get { return FSorted; }
      set
      {
        // Turning Sorted on sorts first, while FSorted is still false; turning it off leaves the
        // current order as it is.
        if (FSorted != value)
        {
          if (value)
            Sort();
          FSorted = value;
        }
      }
    }

    [Browsable(false)]
    public bool CaseSensitive
    {
      get { return FCaseSensitive; }
      set
      {
        if (value != FCaseSensitive)
        {
          FCaseSensitive = value;
          // A sorted list is resorted under the new comparison: clearing FSorted first makes the
          // Sorted setter see a change and call Sort.
          if (Sorted)
          {
            FSorted = false;
            Sorted = true;
          }
        }
      }
    }

    public TNotifyEvent get_OnChange() { return FOnChange; }

    public void set_OnChange(TNotifyEvent Value) { FOnChange = Value; }

    public TNotifyEvent get_OnChanging() { return FOnChanging; }

    public void set_OnChanging(TNotifyEvent Value) { FOnChanging = Value; }

    /// <summary>One handler at a time, as in Delphi: adding replaces it, removing the same one clears it.</summary>
    public event TNotifyEvent OnChange
    {
      add { FOnChange = value; }
      remove { if (ReferenceEquals(FOnChange, value)) FOnChange = null; }
    }

    public event TNotifyEvent OnChanging
    {
      add { FOnChanging = value; }
      remove { if (ReferenceEquals(FOnChanging, value)) FOnChanging = null; }
    }

    /// <summary>
    /// Drops the handlers and the items without firing OnChanging or OnChange.
    /// </summary>
    public override void Dispose()
    {
      FOnChange = null;
      FOnChanging = null;
      FCount = 0;
      FList = new TStringItem[0];
    }

    [ComVisible(false), CLSCompliant(false)]
    public class ql : TStrings.TStringsClass
    {
      public static ql bqv = new ql();

      public ql()
      {
        FInstanceTypeHandle = typeof(TStringList).TypeHandle;
        FClassParent = TStrings.TStringsClass.Instance;
      }

      public override object __n44d8890f883820620ec58307() { return new TStringList(); }
    }
  }
}
