// ComCtrls' list view (TCustomListView, TListView, TListItem, TListColumn(s)), which the copy lacks.
// The rows are the copy's TListItems (003 TListItems.cs), which drives the SysListView32 window by
// LVM_ messages (answered by stubs/WinForms/CommonControls.cs on a WinForms ListView); the item's
// own texts, images and state are set on that ListView directly.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using WF = System.Windows.Forms;
using Elrevia.Vcl.ComCtrls;
using Elrevia.Vcl.Types;
using CU = Elrevia.Vcl.Controls.Unit;
using Win = Elrevia.Vcl.Messages.Unit;

namespace Elrevia.Vcl
{
  /// <summary>The record of one item in the list view's stored "ItemData" (Delphi's TItemInfo).</summary>
  [StructLayout(LayoutKind.Sequential, Pack = 1)]
  public struct TItemInfo
  {
    /// <summary>
    /// The record has sequential layout with Pack = 1, so the four ints and FData follow each other
    /// with no padding.
    /// </summary>
    public int ImageIndex, StateIndex, OverlayIndex, SubItemCount;
    internal int FData;
    /// <summary>Data travels as an integer (a pointer in Delphi); other objects are not stored.</summary>
    public object Data { get { return FData; } set { FData = value is int ? (int)value : 0; } }
  }

  public class TListItemsEnumerator
  {
    TListItems FListItems;
    /// <summary>
    /// The index starts at -1, so the first MoveNext moves to item 0; Current is meant to be read
    /// only after MoveNext has returned true.
    /// </summary>
    int FIndex = -1;
    public TListItemsEnumerator(TListItems AListItems) { FListItems = AListItems; }
    public TListItem Current { get { return FListItems[FIndex]; } }
    public bool MoveNext() { return ++FIndex < FListItems.Count; }
  }

  [Elrevia.Delphi.TUnitName("Elrevia.Vcl.ComCtrls")]
  public class TListItem : MarshalByRefObject, IDisposable
  {
    internal TListItems FOwner;
    internal string FCaption = "";
    internal TStrings FSubItems;
    internal object FData;
    /// <summary>
    /// The three image indexes start at -1 and Indent at 0.
    /// </summary>
    internal int FImageIndex = -1, FStateIndex = -1, FOverlayIndex = -1, FIndent;
    internal bool FChecked, FDeleting;

    public TListItem(TListItems AOwner)
    {
      FOwner = AOwner;
      TStringList S = new TStringList();
      // Any change to the sub-item list refreshes the row's texts through UpdateRow.
      S.set_OnChange(Sender => UpdateRow());
      FSubItems = S;
      // The row carries the item's hash code (LVIF_PARAM), which TListItems maps back to the item.
      AOwner.FItemHashTable[GetHashCode()] = this;
    }

    public class MetaTListItem : Elrevia.Delphi.ClassReference
    {
      public static MetaTListItem Instance = new MetaTListItem();
      public MetaTListItem() { FInstanceTypeHandle = typeof(TListItem).TypeHandle; }
      public virtual object Create(TListItems AOwner) { return new TListItem(AOwner); }
    }

    internal WF.ListViewItem Row
    {
      get
      {
        // FOwner.FOwner is the list view that owns the item collection.
        WF.ListView W = FOwner.FOwner.FWindow as WF.ListView;
        if (W == null) return null;
        int H = GetHashCode();
        // The row is found by a linear search for a row whose Tag equals the item's hash code. The
        // result is null when there is no window or the row has not yet been added.
        foreach (WF.ListViewItem I in W.Items) if (I.Tag is int && (int)I.Tag == H) return I;
        return null;
      }
    }

    /// <summary>Shows the caption, sub-items, image and check of the item on its row.</summary>
    internal void UpdateRow()
    {
      // Without a row, the values stay in the fields only; CreateWnd calls UpdateRow again after
      // it re-adds the rows.
      WF.ListViewItem R = Row;
      if (R == null) return;
      R.Text = FCaption;
      // A WinForms row's SubItems[0] is its caption; the VCL's sub-items follow it.
      for (int N = R.SubItems.Count; N > FSubItems.Count + 1; N--) R.SubItems.RemoveAt(N - 1);
      for (int I = 0; I < FSubItems.Count; I++)
        if (I + 1 < R.SubItems.Count) R.SubItems[I + 1].Text = FSubItems[I]; else R.SubItems.Add(FSubItems[I]);
      R.ImageIndex = FImageIndex;
      R.IndentCount = FIndent;
      // Checked is written only when it differs, so an unchanged state does not raise the
      // ListView's ItemCheck again.
      if (R.Checked != FChecked) R.Checked = FChecked;
    }

    public TListItems Owner { get { return FOwner; } }
    public TCustomListView ListView { get { return FOwner.FOwner; } }
    public string Caption
    {
      get { return FCaption; }
      set
      {
        // Null is stored as "". An unchanged caption, or a change refused by OnChanging, returns
        // without touching the row and without raising OnChange.
        if (FCaption == (value ?? "") || !ListView.CanChange(this, TItemChange.ctText)) return;
        FCaption = value ?? ""; UpdateRow(); ListView.ItemChanged(this, TItemChange.ctText);
      }
    }
    public TStrings SubItems { get { return FSubItems; } set { FSubItems.Assign(value); } }
    public object Data { get { return FData; } set { FData = value; } }
    public int ImageIndex { get { return FImageIndex; } set { FImageIndex = value; UpdateRow(); } }
    /// <summary>
    /// StateIndex and OverlayIndex are stored only; UpdateRow does not show them.
    /// </summary>
    public int StateIndex { get { return FStateIndex; } set { FStateIndex = value; } }
    public int OverlayIndex { get { return FOverlayIndex; } set { FOverlayIndex = value; } }
    public int Indent { get { return FIndent; } set { FIndent = value; UpdateRow(); } }
    public int Index { get { return FOwner.IndexOf(this); } }
    public bool Deleting { get { return FDeleting; } }

    public bool Checked
    {
      // With a row, the row's check state is read; the ItemCheck handler in CreateWnd keeps
      // FChecked in step with it.
      get { WF.ListViewItem R = Row; return R != null ? R.Checked : FChecked; }
      set { FChecked = value; UpdateRow(); }
    }

    public bool Selected
    {
      // Without a row, Selected reads false and setting it does nothing; Focused behaves the same
      // way.
      get { WF.ListViewItem R = Row; return R != null && R.Selected; }
      set { WF.ListViewItem R = Row; if (R != null) R.Selected = value; }
    }

    public bool Focused
    {
      get { WF.ListViewItem R = Row; return R != null && R.Focused; }
      set { WF.ListViewItem R = Row; if (R != null) R.Focused = value; }
    }

    internal List<int> FSubItemImages = new List<int>();
    /// <summary>The image of each sub-item (Delphi's SubItemImages, the default indexed property).</summary>
    public int this[int Index]
    {
      // Indexes past the list read -1. The setter pads with -1: setting [3] on an empty list gives
      // -1, -1, -1, value.
      get { return Index < FSubItemImages.Count ? FSubItemImages[Index] : -1; }
      set { while (FSubItemImages.Count <= Index) FSubItemImages.Add(-1); FSubItemImages[Index] = value; }
    }

    /// <summary>Whether Item holds the same caption, data, images and sub-items (stored-data compare).</summary>
    public bool IsEqual(TListItem Item)
    {
      // Sub-items are compared through their joined Text. Indent, Checked and the sub-item images
      // are not compared.
      return Item != null && FCaption == Item.FCaption && Equals(FData, Item.FData) && FImageIndex == Item.FImageIndex &&
        FStateIndex == Item.FStateIndex && FOverlayIndex == Item.FOverlayIndex && FSubItems.Text == Item.FSubItems.Text;
    }

    /// <summary>
    /// Cut and DropTarget are plain stored values; nothing shown here displays them.
    /// </summary>
    public bool Cut { get; set; }
    public bool DropTarget { get; set; }

    public void MakeVisible(bool PartialOK) { WF.ListViewItem R = Row; if (R != null) R.EnsureVisible(); }

    public bool EditCaption()
    {
      WF.ListViewItem R = Row;
      if (R == null || ListView.ReadOnly) return false;
      // LabelEdit is switched on for the whole ListView before BeginEdit. The BeforeLabelEdit
      // handler still refuses the edit when OnEditing disallows it.
      R.ListView.LabelEdit = true;
      R.BeginEdit();
      return true;
    }

    public void CancelEdit() { }

    public TRect DisplayRect(TDisplayCode Code)
    {
      WF.ListViewItem R = Row;
      if (R == null) return new TRect();
      System.Drawing.Rectangle B = R.Bounds;
      return new TRect(B.Left, B.Top, B.Right, B.Bottom);
    }

    public TPoint Position
    {
      get { WF.ListViewItem R = Row; return R == null ? new TPoint() : new TPoint(R.Position.X, R.Position.Y); }
      set { WF.ListViewItem R = Row; if (R != null) R.Position = new System.Drawing.Point(value.X, value.Y); }
    }

    /// <summary>Removes the item's row (LVM_DELETEITEM); the list view forgets the item on LVN_DELETEITEM.</summary>
    public void Delete()
    {
      // FDeleting makes a second call return at once, for example Dispose after Delete, or Delete
      // called from inside OnDeletion.
      if (FDeleting) return;
      FDeleting = true;
      int I = Index;
      // When the window exists, the hash-table entry is removed later, in CNNotify on
      // LVN_DELETEITEM, where OnDeletion is raised. Without a window, or for an item not in the
      // list, the entry is dropped here and OnDeletion is not raised.
      if (I >= 0 && ListView.HandleAllocated()) Win.SendMessage(ListView.Handle, (uint)Elrevia.Vcl.CommCtrl.Unit.LVM_DELETEITEM, I, 0);
      else FOwner.FItemHashTable.Remove(GetHashCode());
    }

    public void Dispose() { Delete(); }

    public virtual void Assign(MarshalByRefObject Source)
    {
      TListItem S = Source as TListItem;
      // A source that is not a TListItem is handed to TPersistentHelper.Assign.
      if (S == null) { TPersistentHelper.Assign(this, Source); return; }
      // All stored fields are copied; the selection, the focus and the sub-item images are not.
      FCaption = S.FCaption; FData = S.FData; FImageIndex = S.FImageIndex; FStateIndex = S.FStateIndex;
      FOverlayIndex = S.FOverlayIndex; FIndent = S.FIndent; FChecked = S.FChecked;
      FSubItems.Assign(S.FSubItems);
      UpdateRow();
    }

    public override string ToString() { return FCaption; }
  }

  public class TListItemClass : Elrevia.Delphi.TAliasTypeBase
  {
    public System.Type GetOriginalType() { return typeof(TListItem.MetaTListItem); }
  }

  [Elrevia.Delphi.TUnitName("Elrevia.Vcl.ComCtrls")]
  public class TListColumn : TCollectionItem
  {
    internal string FCaption = "";
    /// <summary>
    /// Width starts at 50. FPrivateWidth starts at 0; only a negative value in it takes over
    /// WidthType.
    /// </summary>
    internal TWidth FWidth = (TWidth)50, FPrivateWidth;
    internal TAlignment FAlignment;
    internal bool FAutoSize;
    internal int FImageIndex = -1, FMinWidth, FMaxWidth, FTag;

    public TListColumn(TCollection Collection) : base(Collection) { }

    public TCustomListView ListView { get { return ((TListColumns)Collection).FOwner; } }

    internal WF.ColumnHeader Header
    {
      get
      {
        WF.ListView W = ListView == null ? null : ListView.FWindow as WF.ListView;
        // The header is matched by the column's Index. It is null when there is no window, or
        // before UpdateColumns has created enough headers.
        return W != null && Index >= 0 && Index < W.Columns.Count ? W.Columns[Index] : null;
      }
    }

    /// <summary>Shows the column's caption, width and alignment on the list view.</summary>
    protected internal void DoChange()
    {
      WF.ColumnHeader H = Header;
      if (H == null) return;
      H.Text = FCaption;
      // A negative WidthType is passed to WinForms as it is; a WinForms ColumnHeader treats -1 as
      // fit-to-contents and -2 as fit-to-header.
      H.Width = WidthType < (TWidth)0 ? (int)WidthType : (int)FWidth;
      H.TextAlign = FAlignment == TAlignment.taRightJustify ? WF.HorizontalAlignment.Right : FAlignment == TAlignment.taCenter ? WF.HorizontalAlignment.Center : WF.HorizontalAlignment.Left;
      H.ImageIndex = FImageIndex;
    }

    public string Caption { get { return FCaption; } set { FCaption = value ?? ""; DoChange(); } }
    public TWidth WidthType { get { return FPrivateWidth < (TWidth)0 ? FPrivateWidth : FWidth; } }
    public TWidth Width
    {
      // When the header exists and both widths are non-negative, the live header width is read, so
      // a column resized by the user reports its new width.
      get { WF.ColumnHeader H = Header; return H != null && FPrivateWidth >= (TWidth)0 && (int)FWidth >= 0 ? (TWidth)H.Width : FWidth; }
      set { FWidth = value; DoChange(); }
    }
    public TAlignment Alignment { get { return FAlignment; } set { FAlignment = value; DoChange(); } }
    public bool AutoSize { get { return FAutoSize; } set { FAutoSize = value; } }
    public int ImageIndex { get { return FImageIndex; } set { FImageIndex = value; DoChange(); } }
    public int MinWidth { get { return FMinWidth; } set { FMinWidth = value; } }
    public int MaxWidth { get { return FMaxWidth; } set { FMaxWidth = value; } }
    public int Tag { get { return FTag; } set { FTag = value; } }

    public class MetaTListColumn : TCollectionItem.hz
    {
      public static MetaTListColumn Instance = new MetaTListColumn();
      public MetaTListColumn() { FInstanceTypeHandle = typeof(TListColumn).TypeHandle; FClassParent = TCollectionItem.hz.azs; }
      public override object __n44d8890f883820620ec58307(TCollection Collection) { return new TListColumn(Collection); }
    }
  }

  [Elrevia.Delphi.TUnitName("Elrevia.Vcl.ComCtrls")]
  public class TListColumns : TCollection
  {
    internal TCustomListView FOwner;
    public TListColumns(TCustomListView AOwner) : base(TListColumn.MetaTListColumn.Instance) { FOwner = AOwner; }
    public new TListColumn Add() { return (TListColumn)base.Add(); }
    public TListColumn this[int Index] { get { return (TListColumn)GetItem(Index); } set { SetItem(Index, value); } }
    public TCustomListView Owner { get { return FOwner; } }
    /// <summary>
    /// Any column change resizes and re-applies all headers through UpdateColumns.
    /// </summary>
    protected internal override void Update(TCollectionItem Item) { FOwner.UpdateColumns(); }
  }

  [Elrevia.Delphi.TUnitName("Elrevia.Vcl.ComCtrls")]
  public class TCustomListView : TWinControl
  {
    internal TListItems FListItems;
    internal TListColumns FListColumns;
    internal TViewStyle FViewStyle = TViewStyle.vsIcon;
    internal TSortType FSortType, FSavedSort;
    internal TCustomImageList FSmallImages, FLargeImages, FStateImages;
    internal bool FReadOnly, FMultiSelect, FRowSelect, FHideSelection = true, FCheckboxes, FGridLines, FShowColumnHeaders = true, FOwnerData, FColumnClick = true, FHotTrack;
    internal uint FHeaderHandle;
    internal TBorderStyle FBorderStyle = TBorderStyle.bsSingle;
    /// <summary>
    /// FSavedItems is non-null only between a DestroyWnd that recreates the window and the
    /// following CreateWnd.
    /// </summary>
    internal List<TListItem> FSavedItems;
    internal TLVSelectItemEvent FOnSelectItem;
    internal TLVChangeEvent FOnChange;
    internal TLVChangingEvent FOnChanging;
    internal TLVColumnClickEvent FOnColumnClick;
    internal TLVCompareEvent FOnCompare;
    internal TLVDeletedEvent FOnDeletion, FOnInsert;
    internal TLVEditedEvent FOnEdited;
    internal TLVEditingEvent FOnEditing;
    internal TLVOwnerDataEvent FOnData;

    public TCustomListView(Component AOwner) : base(AOwner)
    {
      // No csCaptureMouse, as in Delphi: the list view tracks its own mouse (a capture taken from it kept
      // the last clicked row, which the next press below the rows selected again).
      ControlStyle = TControlStyle.csClickEvents | TControlStyle.csDoubleClicks;
      Width = 250;
      Height = 150;
      TabStop = true;
      ParentColor = false;
      Color = TColor.clWindow;
      // CreateListItems is virtual and is called from the constructor, so an override runs before
      // the body of a derived class's constructor.
      FListItems = CreateListItems();
      FListColumns = new TListColumns(this);
    }

    /// <summary>
    /// The static constructor registers CommonControls once, before the first list view is created.
    /// </summary>
    static TCustomListView() { CommonControls.Register(); }

    protected internal virtual TListItems CreateListItems() { return new TListItems(this); }
    protected internal virtual TListItem CreateListItem() { return new TListItem(FListItems); }

    /// <summary>The item of an owner-data list (OnData fills it in).</summary>
    protected internal virtual TListItem GetItem(tagLVITEM Value)
    {
      // Every call makes a new item; its constructor enters it in the hash table, and then OnData
      // fills it in.
      TListItem I = new TListItem(FListItems);
      if (FOnData != null) FOnData(this, I);
      return I;
    }

    protected internal override void CreateParams(ref TCreateParams Params)
    {
      base.CreateParams(ref Params);
      // The SysListView32 class name is what makes the LVM_ messages that TListItems sends reach
      // the CommonControls handling.
      CreateSubClass(ref Params, "SysListView32");
    }

    protected internal override void CreateWnd()
    {
      base.CreateWnd();
      WF.ListView W = FWindow as WF.ListView;
      if (W == null) return;
      ApplyStyle(W);
      W.SelectedIndexChanged += (s, e) => { };
      // OnChange with ctState fires first, then OnSelectItem. Both fire for deselection too, with
      // IsSelected false.
      W.ItemSelectionChanged += (s, e) => Guard(() =>
      {
        TListItem I = ItemOf(e.Item);
        if (I == null) return;
        if (FOnChange != null) FOnChange(this, I, TItemChange.ctState);
        if (FOnSelectItem != null) FOnSelectItem(this, I, e.IsSelected);
      });
      // OnColumnClick is raised only while ColumnClick is true.
      W.ColumnClick += (s, e) => Guard(() => { if (FOnColumnClick != null && FColumnClick) FOnColumnClick(this, FListColumns[e.Column]); });
      // ItemCheck arrives before the row's check changes, so FChecked is stored from NewValue; a
      // later UpdateRow then does not undo the user's click.
      W.ItemCheck += (s, e) => { TListItem I = ItemOf(W.Items[e.Index]); if (I != null) I.FChecked = e.NewValue == WF.CheckState.Checked; };
      W.BeforeLabelEdit += (s, e) =>
      {
        // ReadOnly refuses the edit before OnEditing is asked.
        bool Allow = !FReadOnly;
        TListItem I = ItemOf(W.Items[e.Item]);
        if (Allow && FOnEditing != null) Guard(() => FOnEditing(this, I, ref Allow));
        if (!Allow) e.CancelEdit = true;
      };
      W.AfterLabelEdit += (s, e) =>
      {
        // WinForms passes a null Label when the user cancels the edit, and then nothing changes.
        if (e.Label == null) return;
        TListItem I = ItemOf(W.Items[e.Item]);
        string S = e.Label;
        Guard(() => { if (FOnEdited != null) FOnEdited(this, I, ref S); });
        // The WinForms edit is cancelled and the caption is set through Caption instead. That way
        // the text as changed by OnEdited is used, OnChanging can still refuse it, and OnChange is
        // raised.
        e.CancelEdit = true;
        I.Caption = S;
      };
      // Columns are restored before the items so that rows in report view have their headers.
      UpdateColumns();
      if (FSavedItems != null)
      {
        List<TListItem> L = FSavedItems;
        // The field is cleared first, so only this CreateWnd restores the items. AddItem(I, -1)
        // appends each item's row, and UpdateRow then fills its texts, image and check.
        FSavedItems = null;
        foreach (TListItem I in L) { FListItems.AddItem(I, -1); I.UpdateRow(); }
      }
    }

    /// <summary>Keeps the items while the window is made again.</summary>
    protected internal override void DestroyWnd()
    {
      // Items are saved only when the window is recreated, not when the component itself is being
      // destroyed.
      if (FWindow is WF.ListView && (TComponentHelper.get_ComponentState(this) & TComponentState.csDestroying) == 0)
      {
        FSavedItems = new List<TListItem>();
        // Rows are walked in display order, so the restored list keeps a sort that has been
        // applied.
        foreach (WF.ListViewItem R in ((WF.ListView)FWindow).Items) { TListItem I = ItemOf(R); if (I != null) FSavedItems.Add(I); }
        ((WF.ListView)FWindow).Items.Clear();
      }
      base.DestroyWnd();
    }

    void ApplyStyle(WF.ListView W)
    {
      // Any view style other than report, list or small icon, including the default vsIcon, maps
      // to LargeIcon.
      W.View = FViewStyle == TViewStyle.vsReport ? WF.View.Details : FViewStyle == TViewStyle.vsList ? WF.View.List : FViewStyle == TViewStyle.vsSmallIcon ? WF.View.SmallIcon : WF.View.LargeIcon;
      W.MultiSelect = FMultiSelect;
      W.FullRowSelect = FRowSelect;
      W.HideSelection = FHideSelection;
      W.CheckBoxes = FCheckboxes;
      W.GridLines = FGridLines;
      W.LabelEdit = !FReadOnly;
      W.HotTracking = FHotTrack;
      // Hidden headers win over ColumnClick; otherwise ColumnClick decides whether headers can be
      // clicked.
      W.HeaderStyle = !FShowColumnHeaders ? WF.ColumnHeaderStyle.None : FColumnClick ? WF.ColumnHeaderStyle.Clickable : WF.ColumnHeaderStyle.Nonclickable;
      W.BorderStyle = FBorderStyle == TBorderStyle.bsSingle ? WF.BorderStyle.Fixed3D : WF.BorderStyle.None;
      W.SmallImageList = TCustomTreeView.ToImageList(FSmallImages);
      W.LargeImageList = TCustomTreeView.ToImageList(FLargeImages);
      W.StateImageList = TCustomTreeView.ToImageList(FStateImages);
    }

    /// <summary>
    /// Without a window, Restyle does nothing; CreateWnd applies the stored settings when the
    /// window is built.
    /// </summary>
    void Restyle() { if (FWindow is WF.ListView) ApplyStyle((WF.ListView)FWindow); }

    internal void UpdateColumns()
    {
      WF.ListView W = FWindow as WF.ListView;
      if (W == null) return;
      while (W.Columns.Count > FListColumns.Count) W.Columns.RemoveAt(W.Columns.Count - 1);
      while (W.Columns.Count < FListColumns.Count) W.Columns.Add("");
      for (int I = 0; I < FListColumns.Count; I++) FListColumns[I].DoChange();
    }

    internal TListItem ItemOf(WF.ListViewItem R)
    {
      // The row's Tag holds the item's hash code. Rows without an int Tag, or with an unknown
      // code, give null.
      return R != null && R.Tag is int ? FListItems.FItemHashTable[(int)R.Tag] as TListItem : null;
    }

    /// <summary>OnChanging before an item's text, image or state changes (LVN_ITEMCHANGING); false refuses it.</summary>
    protected internal virtual bool CanChange(TListItem Item, TItemChange Change)
    {
      bool Allow = true;
      // OnChanging is asked only once a window handle exists, so changes made before that are
      // always allowed; ItemChanged below follows the same rule.
      if (FOnChanging != null && HandleAllocated()) Guard(() => FOnChanging(this, Item, Change, ref Allow));
      return Allow;
    }

    internal void ItemChanged(TListItem Item, TItemChange Change)
    {
      if (FOnChange != null && HandleAllocated()) Guard(() => FOnChange(this, Item, Change));
    }

    /// <summary>The list view's notifications (reflected as CN_NOTIFY): a deleted row forgets its item.</summary>
    [Elrevia.Delphi.MessageMethod(CU.CN_NOTIFY)]
    protected internal void CNNotify(ref TMessage Message)
    {
      // LParam points at a notification header; any code other than LVN_DELETEITEM is ignored.
      tagNMHDR H = (tagNMHDR)Marshal.PtrToStructure((IntPtr)Message.LParam, typeof(tagNMHDR));
      if (H.code == CommonControls.LVN_DELETEITEM)
      {
        // The deleted row's lParam, read at the NMLISTVIEW_LPARAM offset, is the item's hash code.
        int Param = Marshal.ReadInt32((IntPtr)Message.LParam, CommonControls.NMLISTVIEW_LPARAM);
        TListItem I = FListItems.FItemHashTable[Param] as TListItem;
        if (I == null) return;
        // Marking the item as deleting makes a Delete call from inside OnDeletion return at once.
        // OnDeletion runs before the entry is removed, so ItemOf still finds the item while the
        // handler runs.
        I.FDeleting = true;
        if (FOnDeletion != null) FOnDeletion(this, I);
        FListItems.FItemHashTable.Remove(Param);
      }
    }

    protected internal override void Notification(Component AComponent, TOperation Operation)
    {
      base.Notification(AComponent, Operation);
      if (Operation != TOperation.opRemove) return;
      // Clearing a freed image list goes through its property, so the window drops it as well.
      if (AComponent == FSmallImages) SmallImages = null;
      if (AComponent == FLargeImages) LargeImages = null;
      if (AComponent == FStateImages) StateImages = null;
    }

    protected internal bool ColumnsShowing() { return FViewStyle == TViewStyle.vsReport && FListColumns.Count > 0; }
    protected internal bool ValidHeaderHandle() { return FHeaderHandle != 0; }

    public TListItems Items { get { return FListItems; } set { FListItems.Assign(value); } }
    public TListColumns Columns { get { return FListColumns; } set { FListColumns.Assign(value); } }
    public TListColumn Column(int Index) { return FListColumns[Index]; }
    public TViewStyle ViewStyle { get { return FViewStyle; } set { FViewStyle = value; Restyle(); } }
    public bool ReadOnly { get { return FReadOnly; } set { FReadOnly = value; Restyle(); } }
    public bool MultiSelect { get { return FMultiSelect; } set { FMultiSelect = value; Restyle(); } }
    public bool RowSelect { get { return FRowSelect; } set { FRowSelect = value; Restyle(); } }
    public bool HideSelection { get { return FHideSelection; } set { FHideSelection = value; Restyle(); } }
    public bool Checkboxes { get { return FCheckboxes; } set { FCheckboxes = value; Restyle(); } }
    public bool GridLines { get { return FGridLines; } set { FGridLines = value; Restyle(); } }
    public bool HotTrack { get { return FHotTrack; } set { FHotTrack = value; Restyle(); } }
    public bool ShowColumnHeaders { get { return FShowColumnHeaders; } set { FShowColumnHeaders = value; Restyle(); } }
    public bool ColumnClick { get { return FColumnClick; } set { FColumnClick = value; Restyle(); } }
    public bool OwnerData { get { return FOwnerData; } set { FOwnerData = value; } }
    public TBorderStyle BorderStyle { get { return FBorderStyle; } set { FBorderStyle = value; Restyle(); } }
    public TCustomImageList SmallImages { get { return FSmallImages; } set { FSmallImages = value; if (value != null) TComponentHelper.FreeNotification(value, this); Restyle(); } }
    public TCustomImageList LargeImages { get { return FLargeImages; } set { FLargeImages = value; if (value != null) TComponentHelper.FreeNotification(value, this); Restyle(); } }
    public TCustomImageList StateImages { get { return FStateImages; } set { FStateImages = value; if (value != null) TComponentHelper.FreeNotification(value, this); Restyle(); } }

    [Browsable(false)]
    public TListItem Selected
    {
      get
      {
        WF.ListView W = FWindow as WF.ListView;
        // The first item in WinForms' selected-item list is returned, or null when nothing is
        // selected or there is no window.
        return W != null && W.SelectedItems.Count > 0 ? ItemOf(W.SelectedItems[0]) : null;
      }
      set
      {
        // The old selection is always cleared first; a null value just leaves nothing selected.
        ClearSelection();
        if (value != null) { value.Selected = true; value.Focused = true; }
      }
    }

    [Browsable(false)]
    public int ItemIndex
    {
      get { TListItem I = Selected; return I == null ? -1 : I.Index; }
      // An out-of-range index clears the selection.
      set { Selected = value >= 0 && value < FListItems.Count ? FListItems[value] : null; }
    }

    [Browsable(false)]
    public TListItem ItemFocused
    {
      get { WF.ListView W = FWindow as WF.ListView; return W == null ? null : ItemOf(W.FocusedItem); }
      set { if (value != null) value.Focused = true; }
    }

    [Browsable(false)] public int SelCount { get { WF.ListView W = FWindow as WF.ListView; return W == null ? 0 : W.SelectedItems.Count; } }

    public void ClearSelection()
    {
      WF.ListView W = FWindow as WF.ListView;
      // Cast copies the selection into an array first, because deselecting rows changes
      // SelectedItems while it is being walked.
      if (W != null) foreach (WF.ListViewItem R in W.SelectedItems.Cast()) R.Selected = false;
    }

    public void SelectAll()
    {
      WF.ListView W = FWindow as WF.ListView;
      // SelectAll does nothing unless MultiSelect is on.
      if (W != null && FMultiSelect) foreach (WF.ListViewItem R in W.Items) R.Selected = true;
    }

    public TListItem GetItemAt(int X, int Y)
    {
      WF.ListView W = FWindow as WF.ListView;
      return W == null ? null : ItemOf(W.GetItemAt(X, Y));
    }

    public TListItem FindData(int StartIndex, object Value, bool Inclusive, bool Wrap)
    {
      // The search is linear and compares Data with Equals, starting at StartIndex, or one past it
      // when Inclusive is false. StartIndex -1 with Inclusive false starts at item 0.
      for (int I = StartIndex + (Inclusive ? 0 : 1); I < FListItems.Count; I++) if (Equals(FListItems[I].Data, Value)) return FListItems[I];
      return null;
    }

    public bool IsEditing() { return false; }
    public void Scroll(int DX, int DY) { }

    /// <summary>Sorts the rows by caption (or OnCompare).</summary>
    public bool AlphaSort() { return CustomSort(null, 0); }

    public bool CustomSort(TLVCompareProc SortProc, int lParam)
    {
      WF.ListView W = FWindow as WF.ListView;
      if (W == null) return false;
      List<WF.ListViewItem> L = new List<WF.ListViewItem>();
      foreach (WF.ListViewItem R in W.Items) L.Add(R);
      // SortProc wins when given. Otherwise OnCompare decides, and a handler that leaves C at 0
      // counts the two items as equal. Without either, captions are compared case-insensitively in
      // the current culture.
      Comparison<WF.ListViewItem> Cmp = (A, B) =>
      {
        TListItem IA = ItemOf(A), IB = ItemOf(B);
        if (SortProc != null) return SortProc(IA, IB, lParam);
        int C = 0;
        if (FOnCompare != null) FOnCompare(this, IA, IB, lParam, ref C);
        else C = string.Compare(IA.Caption, IB.Caption, StringComparison.CurrentCultureIgnoreCase);
        return C;
      };
      // A stable sort, as the native list keeps equal rows in order.
      List<KeyValuePair<int, WF.ListViewItem>> K = new List<KeyValuePair<int, WF.ListViewItem>>();
      // The original position is the tie-breaker: rows "a" then "A" compare as 0 and keep keys 0
      // and 1 in that order.
      for (int I = 0; I < L.Count; I++) K.Add(new KeyValuePair<int, WF.ListViewItem>(I, L[I]));
      K.Sort((A, B) => { int C = Cmp(A.Value, B.Value); return C != 0 ? C : A.Key.CompareTo(B.Key); });
      W.BeginUpdate();
      try
      {
        // The same ListViewItem objects are re-added, so their Tags still lead back to the items.
        W.Items.Clear();
        foreach (KeyValuePair<int, WF.ListViewItem> P in K) W.Items.Add(P.Value);
      }
      finally { W.EndUpdate(); }
      return true;
    }

    public TSortType SortType
    {
      get { return FSortType; }
      // Any SortType other than stNone sorts at once when a window exists; setting stNone does not
      // undo an earlier sort.
      set { FSortType = value; if (value != TSortType.stNone && HandleAllocated()) AlphaSort(); }
    }

    public TLVSelectItemEvent get_OnSelectItem() { return FOnSelectItem; }
    public void set_OnSelectItem(TLVSelectItemEvent Value) { FOnSelectItem = Value; }
    public event TLVSelectItemEvent OnSelectItem { add { FOnSelectItem += value; } remove { FOnSelectItem -= value; } }
    public TLVChangeEvent get_OnChange() { return FOnChange; }
    public void set_OnChange(TLVChangeEvent Value) { FOnChange = Value; }
    public event TLVChangeEvent OnChange { add { FOnChange += value; } remove { FOnChange -= value; } }
    public TLVChangingEvent get_OnChanging() { return FOnChanging; }
    public void set_OnChanging(TLVChangingEvent Value) { FOnChanging = Value; }
    public event TLVChangingEvent OnChanging { add { FOnChanging += value; } remove { FOnChanging -= value; } }
    public TLVColumnClickEvent get_OnColumnClick() { return FOnColumnClick; }
    public void set_OnColumnClick(TLVColumnClickEvent Value) { FOnColumnClick = Value; }
    public event TLVColumnClickEvent OnColumnClick { add { FOnColumnClick += value; } remove { FOnColumnClick -= value; } }
    public TLVCompareEvent get_OnCompare() { return FOnCompare; }
    public void set_OnCompare(TLVCompareEvent Value) { FOnCompare = Value; }
    public event TLVCompareEvent OnCompare { add { FOnCompare += value; } remove { FOnCompare -= value; } }
    public TLVDeletedEvent get_OnDeletion() { return FOnDeletion; }
    public void set_OnDeletion(TLVDeletedEvent Value) { FOnDeletion = Value; }
    public event TLVDeletedEvent OnDeletion { add { FOnDeletion += value; } remove { FOnDeletion -= value; } }
    public TLVEditedEvent get_OnEdited() { return FOnEdited; }
    public void set_OnEdited(TLVEditedEvent Value) { FOnEdited = Value; }
    public event TLVEditedEvent OnEdited { add { FOnEdited += value; } remove { FOnEdited -= value; } }
    public TLVEditingEvent get_OnEditing() { return FOnEditing; }
    public void set_OnEditing(TLVEditingEvent Value) { FOnEditing = Value; }
    public event TLVEditingEvent OnEditing { add { FOnEditing += value; } remove { FOnEditing -= value; } }
    public TLVOwnerDataEvent get_OnData() { return FOnData; }
    public void set_OnData(TLVOwnerDataEvent Value) { FOnData = Value; }
  }

  [Elrevia.Delphi.TUnitName("Elrevia.Vcl.ComCtrls")]
  public class TListView : TCustomListView
  {
    public TListView(Component AOwner) : base(AOwner) { }
  }

  internal static class ListViewExtensions
  {
    /// <summary>
    /// The selected rows are copied into a new array, which the caller can walk while the selection
    /// changes.
    /// </summary>
    internal static WF.ListViewItem[] Cast(this WF.ListView.SelectedListViewItemCollection C)
    {
      WF.ListViewItem[] R = new WF.ListViewItem[C.Count];
      C.CopyTo(R, 0);
      return R;
    }
  }
}
