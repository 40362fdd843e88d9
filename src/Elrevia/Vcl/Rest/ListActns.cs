using System;
using Elrevia.Delphi;

// ListActns' item collection, which the copy's ListActns unit (003 Units/ListActns.cs
// ListItemsCompare) sorts but does not declare.
namespace Elrevia.Vcl
{
  /// <summary>An item of a list action: caption, image and data.</summary>
  public class TListControlItem : TCollectionItem
  {
    internal string FCaption = "";
    internal int FImageIndex = -1;
    internal object FData;
    public TListControlItem(TCollection Collection) : base(Collection) { }
    public string Caption { get => FCaption; set { if (FCaption != value) { FCaption = value; Changed(false); } } }
    public int ImageIndex { get => FImageIndex; set { if (FImageIndex != value) { FImageIndex = value; Changed(false); } } }
    public object Data { get => FData; set => FData = value; }
    protected internal override string GetDisplayName() => FCaption != "" ? FCaption : base.GetDisplayName();
    public override void Assign(MarshalByRefObject Source)
    {
      if (Source is TListControlItem S) { FCaption = S.FCaption; FImageIndex = S.FImageIndex; FData = S.FData; Changed(false); }
      else base.Assign(Source);
    }

    [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
    public class MetaTListControlItem : TCollectionItem.hd
    {
      public static new MetaTListControlItem Instance = new MetaTListControlItem();
      public MetaTListControlItem() { FInstanceTypeHandle = typeof(TListControlItem).TypeHandle; FClassParent = TCollectionItem.hd.Instance; }
      public override object __n44d8890f883820620ec58307(TCollection Collection) => new TListControlItem(Collection);
    }
  }

  /// <summary>The items of a list action, sortable by caption.</summary>
  public class TListControlItems : TOwnedCollection
  {
    public TListControlItems(MarshalByRefObject AOwner) : base(AOwner, TListControlItem.MetaTListControlItem.Instance) { }
    public bool CaseSensitive { get; set; }
    public new TListControlItem Add() => (TListControlItem)base.Add();
    public TListControlItem this[int Index] => (TListControlItem)get_Items(Index);

    /// <summary>Compares two items by caption (case-sensitively when CaseSensitive).</summary>
    public virtual int CompareItems(TListControlItem I1, TListControlItem I2) =>
      CaseSensitive ? string.CompareOrdinal(I1.Caption, I2.Caption) : string.Compare(I1.Caption, I2.Caption, StringComparison.CurrentCultureIgnoreCase);

    /// <summary>Sorts the items by CompareItems (a stable insertion sort over the indexes).</summary>
    public void Sort()
    {
      BeginUpdate();
      try
      {
        for (int I = 1; I < Count; I++)
        {
          int J = I;
          while (J > 0 && Elrevia.Vcl.Units.ListActns.ListItemsCompare(this, J - 1, J) > 0) { this[J].Index = J - 1; J--; }
        }
      }
      finally { EndUpdate(); }
    }
  }
}
