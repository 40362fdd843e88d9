// The StdCtrls list controls that the copy lacks: TCustomListBox/TListBox (LISTBOX; its Items are
// the copy's TListBoxStrings, which send LB_* messages), TCustomCombo with the combo's strings
// (TCustomComboBoxStrings, TComboBoxStrings: CB_* messages) and TComboBox over the copy's
// TCustomComboBox; and the StdCtrls unit class that the copy's TCustomComboBox reads its style
// tables from. Owner drawing arrives as CN_DRAWITEM/CN_MEASUREITEM with a DRAWITEMSTRUCT whose
// hDC is the WinForms paint (stubs/WinForms/StdWindows.cs).
namespace Elrevia.Vcl
{
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Runtime.CompilerServices;
  using Elrevia.Delphi;
  using Elrevia.Vcl.StdCtrls;
  using Win = Elrevia.Vcl.Messages.Unit;

  /// <summary>The objects of list and combo items: the window keeps an int per item (item data);
  /// an object is kept here under that int until its item goes.</summary>
  internal static class TItemObjects
  {
    /// <summary>
    /// Maps each registered item-data key to its object. Keys are always positive, so 0 can stand
    /// for "no object" and LB_ERR/CB_ERR (-1) never finds anything.
    /// </summary>
    static readonly Dictionary<int, object> Objects = new Dictionary<int, object>();
    /// <summary>
    /// Last key handed out. It is only read or written under the lock on Objects.
    /// </summary>
    static int Next;
    /// <summary>
    /// Returns the key to store as a window's item data. A null object is never registered and maps
    /// to 0, which Get turns back into null.
    /// </summary>
    internal static int Add(object AObject)
    {
      if (AObject == null) return 0;
      // Picks the next free key after Next. Past int.MaxValue it wraps to 1, skipping 0 and any
      // key still in use. Example: with Next at int.MaxValue and key 1 taken, the loop tries 1
      // (taken) and then returns 2.
      lock (Objects) { do Next = Next == int.MaxValue ? 1 : Next + 1; while (Objects.ContainsKey(Next)); Objects[Next] = AObject; return Next; }
    }
    /// <summary>
    /// Key 0, and any key that is not registered (such as an error code read back from a window),
    /// yields null.
    /// </summary>
    internal static object Get(int Data) { lock (Objects) return Data != 0 && Objects.TryGetValue(Data, out object O) ? O : null; }
    internal static void Remove(int Data) { lock (Objects) Objects.Remove(Data); }
  }

  /// <summary>Fills a DRAWITEMSTRUCT's state into TOwnerDrawState and paints an item through
  /// the control's canvas on the message's DC.</summary>
  internal static class TOwnerDraw
  {
    /// <summary>
    /// Only the low 16 bits of the DRAWITEMSTRUCT itemState are kept, reinterpreted bit for bit as
    /// TOwnerDrawState flags.
    /// </summary>
    internal static TOwnerDrawState State(uint ItemState) => (TOwnerDrawState)(ushort)ItemState;
  }

  // ---- TCustomListBox -------------------------------------------------------------------------

  [TUnitName("Elrevia.Vcl.StdCtrls")]
  public class TCustomListBox : TWinControl
  {
    /// <summary>
    /// FMoving, while true, makes DeleteString keep an item's object registered so that the item
    /// can be reinserted elsewhere with the same object.
    /// </summary>
    internal bool FAutoComplete = true, FExtendedSelect = true, FIntegralHeight, FMultiSelect, FSorted, FMoving;
    /// <summary>
    /// FCount is the item count of a virtual list, which has no strings of its own. FSaveItemIndex
    /// and FSaveTopIndex carry the selection and scroll position across a window recreation.
    /// FItemHeight defaults to 16.
    /// </summary>
    internal int FColumns, FColumnWidth, FItemHeight = 16, FTabWidth, FScrollWidth, FSaveItemIndex = -1, FSaveTopIndex, FCount;
    internal TBorderStyle FBorderStyle = TBorderStyle.bsSingle;
    internal TCanvas FCanvas;
    internal TStrings FItems;
    /// <summary>
    /// Non-null only between DestroyWnd and the next CreateWnd, and only if the list held items
    /// when its window went away.
    /// </summary>
    internal TStringList FSaveItems;
    internal TListBoxStyle FStyle;
    internal TDrawItemEvent FOnDrawItem;
    internal TMeasureItemEvent FOnMeasureItem;
    internal TLBGetDataEvent FOnData;
    internal TLBGetDataObjectEvent FOnDataObject;
    internal TLBFindDataEvent FOnDataFind;

    /// <summary>
    /// Items is a TListBoxStrings bound back to this control, so every Items call becomes an LB_*
    /// message to this window. The canvas is tied to the control, but owner drawing swaps its DC
    /// for the one in each draw message.
    /// </summary>
    public TCustomListBox(Component AOwner) : base(AOwner)
    {
      ControlStyle = TControlStyle.csSetCaption | TControlStyle.csDoubleClicks | TControlStyle.csOpaque;
      Width = 121;
      Height = 97;
      TabStop = true;
      ParentColor = false;
      Color = TColor.clWindow;
      var L = new TListBoxStrings();
      L.ListBox = this;
      FItems = L;
      FCanvas = new TControlCanvas();
      ((TControlCanvas)FCanvas).Control = this;
    }

    /// <summary>
    /// Disposed_ guards against a second dispose freeing the canvas, items and saved items twice.
    /// </summary>
    public override void Dispose()
    {
      if (!Disposed_)
      {
        base.Dispose();
        FCanvas.Free();
        FItems.Free();
        FSaveItems?.Free();
      }
    }

    /// <summary>
    /// Virtual styles keep no strings in the window: the count comes from FCount, and text comes
    /// from the OnData events.
    /// </summary>
    internal bool IsVirtual => FStyle == TListBoxStyle.lbVirtual || FStyle == TListBoxStyle.lbVirtualOwnerDraw;

    protected internal override void CreateParams(ref TCreateParams Params)
    {
      base.CreateParams(ref Params);
      CreateSubClass(ref Params, "LISTBOX");
      // Each ListBoxStyleMasks table is indexed by a flag (0 or 1) or by the style's ordinal. The
      // extended-select bits are added only when MultiSelect is on, so ExtendedSelect has no
      // effect on a single-select list.
      Params.Style |= StdMsg.WS_HSCROLL | StdMsg.WS_VSCROLL | (uint)Win.LBS_NOTIFY | ListBoxStyleMasks.Data[IsVirtual ? 1 : 0]
        | ListBoxStyleMasks.LBStyles[(int)FStyle] | ListBoxStyleMasks.Sorteds[FSorted ? 1 : 0]
        | ListBoxStyleMasks.MultiSelects[FMultiSelect ? 1 : 0] | (FMultiSelect ? ListBoxStyleMasks.ExtendSelects[FExtendedSelect ? 1 : 0] : 0u)
        | ListBoxStyleMasks.IntegralHeights[FIntegralHeight ? 1 : 0] | ListBoxStyleMasks.MultiColumns[FColumns != 0 ? 1 : 0]
        | ListBoxStyleMasks.TabStops[FTabWidth != 0 ? 1 : 0] | (FBorderStyle == TBorderStyle.bsSingle ? StdMsg.WS_BORDER : 0u);
    }

    /// <summary>
    /// Sends everything the window does not get from its style bits, then puts back the items saved
    /// by DestroyWnd. The top index and item index are restored only after the items exist, because
    /// both refer to item positions.
    /// </summary>
    protected internal override void CreateWnd()
    {
      // Width and Height are read before the window exists, so the size the control asked for can
      // be put back if the created window reports another.
      int W = Width, H = Height;
      base.CreateWnd();
      // SetBounds runs only when the size actually differs from W and H.
      SetWindowPos_Size(W, H);
      // The standard style takes its item height from the window itself, so only owner-drawn and
      // virtual styles are told FItemHeight.
      if (FStyle != TListBoxStyle.lbStandard) Win.SendMessage(Handle, (uint)Win.LB_SETITEMHEIGHT, 0, FItemHeight);
      if (FColumns != 0) Win.SendMessage(Handle, (uint)Win.LB_SETCOLUMNWIDTH, FColumnWidth, 0);
      // A virtual list gets its item count here, because it has no saved strings to reload.
      if (IsVirtual) Win.SendMessage(Handle, (uint)Win.LB_SETCOUNT, FCount, 0);
      // After loading, the saved list is freed and cleared, so a later CreateWnd with no
      // DestroyWnd in between reloads nothing.
      if (FSaveItems != null)
      {
        LoadRecreateItems(FSaveItems);
        FSaveItems.Free();
        FSaveItems = null;
        // Top index first, then item index, so that selecting an item can still scroll it into
        // view.
        SetTopIndex(FSaveTopIndex);
        SetItemIndex(FSaveItemIndex);
      }
    }

    /// <summary>Keeps the items while the window is recreated (Delphi 2006); TCheckListBox keeps its check states too.</summary>
    protected internal virtual void SaveRecreateItems(TStrings RecreateItems) => RecreateItems.Assign(Items);
    /// <summary>
    /// Assign replaces all current items with the saved ones. SaveRecreateItems and
    /// LoadRecreateItems must stay a matching pair for subclasses that keep extra state.
    /// </summary>
    protected internal virtual void LoadRecreateItems(TStrings RecreateItems) => Items.Assign(RecreateItems);

    /// <summary>
    /// Moves nothing: Left and Top are passed back unchanged, and the call is skipped when the size
    /// already matches.
    /// </summary>
    internal void SetWindowPos_Size(int W, int H) { if (Width != W || Height != H) SetBounds(Left, Top, W, H); }

    /// <summary>
    /// Runs before base.DestroyWnd because the items, top index and item index are all read from
    /// the window, which is still alive at this point. Virtual lists and empty lists save nothing.
    /// </summary>
    protected internal override void DestroyWnd()
    {
      if (!IsVirtual && FItems.Count > 0)
      {
        FSaveItems = new TStringList();
        SaveRecreateItems(FSaveItems);
        FSaveTopIndex = GetTopIndex();
        FSaveItemIndex = GetItemIndex();
      }
      base.DestroyWnd();
    }

    /// <summary>
    /// Reflected WM_COMMAND notifications from the list window. Codes not handled here are ignored.
    /// </summary>
    [MessageMethod(StdMsg.CN_COMMAND)]
    public virtual void CNCommand(ref TWMCommand Message)
    {
      switch (Message.NotifyCode)
      {
        // Changed runs before Click, so anything Changed updates is already current when OnClick
        // handlers run.
        case StdMsg.LBN_SELCHANGE: Changed(); Click(); break;
        case StdMsg.LBN_DBLCLK: DblClick(); break;
      }
    }

    /// <summary>
    /// Paints one item on the DC carried by the message, through FCanvas. The canvas is locked for
    /// the whole paint and is always unlocked, even if DrawItem throws.
    /// </summary>
    [MessageMethod(StdMsg.CN_DRAWITEM)]
    public virtual void CNDrawItem(ref TWMDrawItem Message)
    {
      tagDRAWITEMSTRUCT S = Message.DrawItemStruct;
      // TOwnerDraw.State keeps only the low 16 bits of itemState.
      TOwnerDrawState State = TOwnerDraw.State(S.itemState);
      FCanvas.Lock();
      try
      {
        // The canvas draws on the message's DC only for this call; before that, font and brush are
        // reset to the control's own values.
        FCanvas.Handle = S.hDC;
        FCanvas.Font = Font;
        FCanvas.Brush.Color = Color;
        FCanvas.Brush.Style = TBrushStyle.bsSolid;
        // itemID is unsigned; cast to int, the "no item" value 0xFFFFFFFF becomes -1. Highlight
        // colours are used only for a real, selected item.
        if ((int)S.itemID >= 0 && (State & TOwnerDrawState.odSelected) != 0)
        {
          FCanvas.Brush.Color = TColor.clHighlight;
          FCanvas.Font.Color = TColor.clHighlightText;
        }
        // With no item (for example an empty list that has focus), the rectangle is only filled
        // with the background brush.
        if ((int)S.itemID >= 0) DrawItem((int)S.itemID, S.rcItem, State);
        else FCanvas.FillRect(S.rcItem);
        // The focus rectangle is drawn after the item, so it stays visible over whatever DrawItem
        // painted.
        if ((State & TOwnerDrawState.odFocused) != 0) Elrevia.Vcl.Windows.Unit.DrawFocusRect(S.hDC, ref S.rcItem);
        // Detaches the DC, so the canvas keeps no reference to it after the message is handled. On
        // an exception this step is skipped, but Unlock still runs.
        FCanvas.Handle = 0;
      }
      finally { FCanvas.Unlock(); }
    }

    /// <summary>
    /// Answers the window's question about an item's height, starting from FItemHeight.
    /// </summary>
    [MessageMethod(StdMsg.CN_MEASUREITEM)]
    public virtual void CNMeasureItem(ref TWMMeasureItem Message)
    {
      tagMEASUREITEMSTRUCT S = Message.MeasureItemStruct;
      int H = FItemHeight;
      // Only the variable-height owner-draw style asks MeasureItem per item; every other style
      // gets the fixed FItemHeight.
      if (FStyle == TListBoxStyle.lbOwnerDrawVariable) MeasureItem((int)S.itemID, ref H);
      S.itemHeight = (uint)H;
      // The changed struct is assigned back into the message; otherwise the new height would not
      // reach the window.
      Message.MeasureItemStruct = S;
    }

    /// <summary>
    /// Without an OnDrawItem handler, fills the rectangle and writes the item's text 2 pixels in
    /// from the left edge.
    /// </summary>
    protected internal virtual void DrawItem(int Index, TRect Rect, TOwnerDrawState State)
    {
      if (FOnDrawItem != null) FOnDrawItem(this, Index, Rect, State);
      else
      {
        FCanvas.FillRect(Rect);
        // The Index < Count guard skips the text for indexes outside the list's count.
        if (Index < Count) FCanvas.TextOut(Rect.Left + 2, Rect.Top, FItems[Index]);
      }
    }

    protected internal virtual void MeasureItem(int Index, ref int Height)
    {
      if (FOnMeasureItem != null) FOnMeasureItem(this, Index, ref Height);
    }

    // Item data: the window keeps an int per item; objects live in TItemObjects under it.
    protected internal virtual object GetItemData(int Index) => TItemObjects.Get(Win.SendMessage(Handle, (uint)Win.LB_GETITEMDATA, Index, 0));
    /// <summary>
    /// Replaces an item's object. The old key is unregistered first, so the object it held cannot
    /// be reached through TItemObjects any more. A null AData stores 0.
    /// </summary>
    protected internal virtual void SetItemData(int Index, object AData)
    {
      int Old = Win.SendMessage(Handle, (uint)Win.LB_GETITEMDATA, Index, 0);
      // LB_ERR (an invalid index) has no key to release. The LB_SETITEMDATA that follows is still
      // sent with a newly registered key.
      if (Old != Win.LB_ERR) TItemObjects.Remove(Old);
      Win.SendMessage(Handle, (uint)Win.LB_SETITEMDATA, Index, TItemObjects.Add(AData));
    }
    protected internal virtual object InternalGetItemData(int Index) => GetItemData(Index);
    protected internal virtual void InternalSetItemData(int Index, object AData)
    {
      // Detaching (null) leaves the object registered: the caller puts it back on another item.
      if (AData == null) Win.SendMessage(Handle, (uint)Win.LB_SETITEMDATA, Index, 0);
      else SetItemData(Index, AData);
    }

    /// <summary>
    /// Reads the item's key before deleting the string, because the key cannot be read once the
    /// item is gone.
    /// </summary>
    protected internal virtual void DeleteString(int Index)
    {
      int Data = Win.SendMessage(Handle, (uint)Win.LB_GETITEMDATA, Index, 0);
      // While FMoving is set, the object stays registered so the moved item can carry the same
      // key.
      if (Data != Win.LB_ERR && !FMoving) TItemObjects.Remove(Data);
      Win.SendMessage(Handle, (uint)Win.LB_DELETESTRING, Index, 0);
    }

    /// <summary>
    /// Releases every item's object, then empties the window. A virtual list returns at once,
    /// because it never stores item data here.
    /// </summary>
    protected internal virtual void ResetContent()
    {
      if (IsVirtual) return;
      // Counts down from the last item. Every key is released before LB_RESETCONTENT drops them
      // all.
      for (int I = Win.SendMessage(Handle, (uint)Win.LB_GETCOUNT, 0, 0) - 1; I >= 0; I--)
        TItemObjects.Remove(Win.SendMessage(Handle, (uint)Win.LB_GETITEMDATA, I, 0));
      Win.SendMessage(Handle, (uint)Win.LB_RESETCONTENT, 0, 0);
    }

    protected internal virtual string DoGetData(int Index) => FOnData != null ? FOnData(this, Index) : "";
    protected internal virtual object DoGetDataObject(int Index) => FOnDataObject?.Invoke(this, Index);
    protected internal virtual int DoFindData(string Data) => FOnDataFind != null ? FOnDataFind(this, Data) : -1;

    /// <summary>
    /// In multi-select mode, the item index is the caret (focused) item rather than a selection,
    /// because LB_GETCURSEL is not used for such lists.
    /// </summary>
    protected internal virtual int GetItemIndex() =>
      Win.SendMessage(Handle, (uint)(FMultiSelect ? Win.LB_GETCARETINDEX : Win.LB_GETCURSEL), 0, 0);
    protected internal virtual void SetItemIndex(int Value)
    {
      // No message is sent when the value is already current. For multi-select lists, setting it
      // moves the caret without changing which items are selected.
      if (GetItemIndex() != Value)
      {
        if (FMultiSelect) Win.SendMessage(Handle, (uint)Win.LB_SETCARETINDEX, Value, 0);
        else Win.SendMessage(Handle, (uint)Win.LB_SETCURSEL, Value, 0);
      }
    }
    protected internal int GetTopIndex() => Win.SendMessage(Handle, (uint)Win.LB_GETTOPINDEX, 0, 0);
    protected internal void SetTopIndex(int Value) { if (GetTopIndex() != Value) Win.SendMessage(Handle, (uint)Win.LB_SETTOPINDEX, Value, 0); }

    public virtual void Clear() => FItems.Clear();
    public void ClearSelection()
    {
      if (FMultiSelect) for (int I = 0; I < Count; I++) set_Selected(I, false);
      else ItemIndex = -1;
    }
    public void DeleteSelected()
    {
      if (FMultiSelect) { for (int I = Count - 1; I >= 0; I--) if (get_Selected(I)) FItems.Delete(I); }
      else if (ItemIndex != -1) FItems.Delete(ItemIndex);
    }
    /// <summary>
    /// LB_SETSEL with index -1 applies to every item, so this selects all of them. In single-select
    /// mode it does nothing.
    /// </summary>
    public void SelectAll() { if (FMultiSelect) Win.SendMessage(Handle, (uint)Win.LB_SETSEL, 1, -1); }
    public void AddItem(string Item, object AObject) => FItems.AddObject(Item, AObject);
    /// <summary>
    /// Each copied item keeps the same object reference; only its key in the destination window is
    /// new.
    /// </summary>
    public void CopySelection(TCustomListBox Destination)
    {
      if (FMultiSelect) { for (int I = 0; I < Count; I++) if (get_Selected(I)) Destination.AddItem(FItems[I], FItems.Objects[I]); }
      else if (ItemIndex != -1) Destination.AddItem(FItems[ItemIndex], FItems.Objects[ItemIndex]);
    }
    /// <summary>
    /// Copies first, then deletes from this list. The selection must still be intact when
    /// CopySelection reads it.
    /// </summary>
    public void MoveSelection(TCustomListBox Destination) { CopySelection(Destination); DeleteSelected(); }

    /// <summary>The item under Pos (client coordinates); with Existing, -1 past the last item,
    /// otherwise Count.</summary>
    public int ItemAtPos(TPoint Pos, bool Existing)
    {
      TRect Client = ClientRect;
      if (Pos.X >= Client.Left && Pos.X < Client.Right && Pos.Y >= Client.Top && Pos.Y < Client.Bottom)
      {
        // The point is packed with Y in the high word and X in the low word. Example: (10, 20)
        // becomes 0x0014000A.
        int R = Win.SendMessage(Handle, (uint)Win.LB_ITEMFROMPOINT, 0, (Pos.Y << 16) | (Pos.X & 0xFFFF));
        // LB_ITEMFROMPOINT returns the nearest item in the low word and a non-zero high word when
        // the point is outside the client area. Example: 0x00000003 gives 3, while 0x00010005
        // falls through.
        if ((R >> 16) == 0) return (ushort)R;
      }
      // A point outside the client rectangle, or outside the items, gives -1 when Existing is
      // true, otherwise Count (the slot after the last item).
      return Existing ? -1 : Count;
    }

    /// <summary>
    /// Returns an empty rectangle for an index past Count.
    /// </summary>
    public TRect ItemRect(int Index)
    {
      TRect Result = new TRect();
      int Count = Items.Count;
      // An index within range asks the window directly. Index 0 always does, even for an empty
      // list.
      if (Index == 0 || Index < Count) Win.SendGetStructMessage(Handle, (uint)Win.LB_GETITEMRECT, Index, ref Result);
      else if (Index == Count)
      {
        // Index == Count gives the slot just below the last item: that item's rectangle moved down
        // by its own height. Example: a last item at Top 32, Bottom 48 gives Top 48, Bottom 64.
        Win.SendGetStructMessage(Handle, (uint)Win.LB_GETITEMRECT, Index - 1, ref Result);
        int H = Result.Bottom - Result.Top;
        Result.Top += H; Result.Bottom += H;
      }
      return Result;
    }

    /// <summary>
    /// LB_GETSEL returns a negative value for an invalid index, which is turned into an EListError
    /// naming that index.
    /// </summary>
    public bool get_Selected(int Index)
    {
      int R = Win.SendMessage(Handle, (uint)Win.LB_GETSEL, Index, 0);
      if (R < 0) throw new EListError(string.Format("List index out of bounds ({0})", Index));
      return R != 0;
    }
    /// <summary>
    /// In single-select mode, selecting means making Index the item index. Deselecting clears the
    /// item index only if Index is the current one; otherwise nothing changes.
    /// </summary>
    public void set_Selected(int Index, bool Value)
    {
      // Only in multi-select mode can a failed LB_SETSEL raise an error.
      if (FMultiSelect) { if (Win.SendMessage(Handle, (uint)Win.LB_SETSEL, Value ? 1 : 0, Index) == Win.LB_ERR) throw new EListError(string.Format("List index out of bounds ({0})", Index)); }
      else if (Value) SetItemIndex(Index);
      else if (GetItemIndex() == Index) SetItemIndex(-1);
    }

    public TCanvas Canvas => FCanvas;
    /// <summary>
    /// A virtual list reports FCount; any other list reports its strings' count.
    /// </summary>
    public virtual int Count
    {
      get => IsVirtual ? FCount : FItems.Count;
      // Setting Count is ignored unless the list is virtual. Without a window, the value waits in
      // FCount until CreateWnd sends it.
      set { if (IsVirtual) { FCount = value; if (HandleAllocated()) Win.SendMessage(Handle, (uint)Win.LB_SETCOUNT, value, 0); } }
    }
    public virtual int ItemIndex { get => GetItemIndex(); set => SetItemIndex(value); }
    public TStrings Items { get => FItems; set => FItems.Assign(value); }
    public int SelCount => Win.SendMessage(Handle, (uint)Win.LB_GETSELCOUNT, 0, 0);
    public int TopIndex { get => GetTopIndex(); set => SetTopIndex(value); }
    public bool AutoComplete { get => FAutoComplete; set => FAutoComplete = value; }
    public TBorderStyle BorderStyle { get => FBorderStyle; set { if (FBorderStyle != value) { FBorderStyle = value; RecreateWnd(); } } }
    /// <summary>
    /// A change to or from 0 switches the multi-column style bit, so the window is recreated. A
    /// change between two non-zero counts only recomputes the column width.
    /// </summary>
    public int Columns { get => FColumns; set { if (FColumns != value) { bool Recreate = (FColumns == 0) != (value == 0); FColumns = value; if (Recreate) RecreateWnd(); else SetColumnWidth(); } } }
    internal void SetColumnWidth()
    {
      // Width is shared out across the columns with a 3-pixel allowance. Example: Width 121 and 2
      // columns give (121 + 2 - 3) / 2 = 60.
      if (FColumns > 0) FColumnWidth = (Width + FColumns - 3) / FColumns;
      if (HandleAllocated()) Win.SendMessage(Handle, (uint)Win.LB_SETCOLUMNWIDTH, FColumnWidth, 0);
    }
    public bool ExtendedSelect { get => FExtendedSelect; set { if (FExtendedSelect != value) { FExtendedSelect = value; RecreateWnd(); } } }
    public bool IntegralHeight { get => FIntegralHeight; set { if (FIntegralHeight != value) { FIntegralHeight = value; RecreateWnd(); } } }
    /// <summary>
    /// Changing the height recreates the window, so CreateWnd can send it again.
    /// </summary>
    public virtual int ItemHeight
    {
      // In the standard style the height lives in the window, so it is read from there whenever a
      // window exists.
      get => HandleAllocated() && FStyle == TListBoxStyle.lbStandard ? Win.SendMessage(Handle, (uint)Win.LB_GETITEMHEIGHT, 0, 0) : FItemHeight;
      // Values of 0 or below are ignored. An unchanged value does not recreate the window.
      set { if (FItemHeight != value && value > 0) { FItemHeight = value; RecreateWnd(); } }
    }
    public bool MultiSelect { get => FMultiSelect; set { if (FMultiSelect != value) { FMultiSelect = value; RecreateWnd(); } } }
    public int ScrollWidth
    {
      get => FScrollWidth;
      set { if (FScrollWidth != value) { FScrollWidth = value; if (HandleAllocated()) Win.SendMessage(Handle, (uint)Win.LB_SETHORIZONTALEXTENT, value, 0); } }
    }
    public bool Sorted { get => FSorted; set { if (FSorted != value) { FSorted = value; RecreateWnd(); } } }
    public TListBoxStyle Style { get => FStyle; set { if (FStyle != value) { FStyle = value; RecreateWnd(); } } }
    public int TabWidth { get => FTabWidth; set { FTabWidth = value; RecreateWnd(); } }
    public TDrawItemEvent get_OnDrawItem() => FOnDrawItem;
    public void set_OnDrawItem(TDrawItemEvent Value) => FOnDrawItem = Value;
    /// <summary>
    /// Each event holds a single handler: adding replaces the current one, and removing clears it
    /// only if the same delegate is passed.
    /// </summary>
    public event TDrawItemEvent OnDrawItem { add => FOnDrawItem = value; remove { if (FOnDrawItem == value) FOnDrawItem = null; } }
    public TMeasureItemEvent get_OnMeasureItem() => FOnMeasureItem;
    public void set_OnMeasureItem(TMeasureItemEvent Value) => FOnMeasureItem = Value;
    public event TMeasureItemEvent OnMeasureItem { add => FOnMeasureItem = value; remove { if (FOnMeasureItem == value) FOnMeasureItem = null; } }
    public TLBGetDataEvent get_OnData() => FOnData;
    public void set_OnData(TLBGetDataEvent Value) => FOnData = Value;
    public event TLBGetDataEvent OnData { add => FOnData = value; remove { if (FOnData == value) FOnData = null; } }
    public TLBGetDataObjectEvent get_OnDataObject() => FOnDataObject;
    public void set_OnDataObject(TLBGetDataObjectEvent Value) => FOnDataObject = Value;
    public event TLBGetDataObjectEvent OnDataObject { add => FOnDataObject = value; remove { if (FOnDataObject == value) FOnDataObject = null; } }
    public TLBFindDataEvent get_OnDataFind() => FOnDataFind;
    public void set_OnDataFind(TLBFindDataEvent Value) => FOnDataFind = Value;
    public event TLBFindDataEvent OnDataFind { add => FOnDataFind = value; remove { if (FOnDataFind == value) FOnDataFind = null; } }

    /// <summary>
    /// Runs the StdCtrls unit class's static setup and registers the standard windows before the
    /// first list box is created.
    /// </summary>
    static TCustomListBox() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.StdCtrls).TypeHandle); StdWindows.Register(); }

    /// <summary>
    /// Class reference for TCustomListBox: it records the instance type and the parent class
    /// reference, and its creation override builds a new TCustomListBox for the given owner.
    /// </summary>
    [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
    public class rx : TWinControl.kc
    {
      public static rx bix;
      public rx() { FInstanceTypeHandle = typeof(TCustomListBox).TypeHandle; FClassParent = TWinControl.kc.bbr; }
      static rx() { bix = new rx(); RuntimeHelpers.RunClassConstructor(typeof(TCustomListBox).TypeHandle); }
      public override object __n44d8890f883820620ec58307(Component AOwner) => new TCustomListBox(AOwner);
    }

    [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
    public class aas : rx
    {
      public static aas cau;
      static aas() { cau = new aas(); }
    }

    [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
    public class ComponentClassBase : aas
    {
      public static ComponentClassBase SharedFactory;
      static ComponentClassBase() { SharedFactory = new ComponentClassBase(); }
    }
  }

  [TUnitName("Elrevia.Vcl.StdCtrls")]
  public class TListBox : TCustomListBox
  {
    public TListBox(Component AOwner) : base(AOwner) { }

    /// <summary>
    /// Class reference for TListBox, chained to TCustomListBox's class reference through
    /// FClassParent. Its creation override builds a TListBox.
    /// </summary>
    [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
    public class MetaTListBox : TCustomListBox.rx
    {
      public static MetaTListBox Instance;
      public MetaTListBox() { FInstanceTypeHandle = typeof(TListBox).TypeHandle; FClassParent = TCustomListBox.rx.bix; }
      static MetaTListBox() { Instance = new MetaTListBox(); RuntimeHelpers.RunClassConstructor(typeof(TListBox).TypeHandle); }
      public override object __n44d8890f883820620ec58307(Component AOwner) => new TListBox(AOwner);
    }
  }

  // ---- Combo box strings ----------------------------------------------------------------------

  [TClassRef(typeof(TCustomComboBoxStrings))]
  [TAlias(typeof(TCustomComboBoxStrings.Class))]
  public class TCustomComboBoxStringsClass : TAliasTypeBase
  {
    public Type GetOriginalType() => typeof(TCustomComboBoxStrings.Class);
  }

  /// <summary>The items of a combo box, kept by its window (CB_* messages).</summary>
  [TUnitName("Elrevia.Vcl.StdCtrls")]
  public class TCustomComboBoxStrings : TStrings
  {
    /// <summary>
    /// The combo box whose window holds these strings. It must be set, and its handle must exist,
    /// before any member is used, because every member messages that handle.
    /// </summary>
    internal TCustomCombo ComboBox;

    /// <summary>
    /// The count comes straight from the window, so nothing is cached between calls.
    /// </summary>
    protected internal override int GetCount() => Win.SendMessage(ComboBox.Handle, (uint)Win.CB_GETCOUNT, 0, 0);

    /// <summary>
    /// Reads the text length first. An invalid index raises EStringListError, and a length of 0
    /// returns "" without a second message.
    /// </summary>
    protected internal override string Get(int Index)
    {
      int Len = Win.SendMessage(ComboBox.Handle, (uint)Win.CB_GETLBTEXTLEN, Index, 0);
      // Error always throws, so the text is never read for a bad index.
      if (Len == Win.CB_ERR) Error("List index out of bounds (%d)", Index);
      string Result = "";
      if (Len > 0) Win.SendGetTextMessage(ComboBox.Handle, (uint)Win.CB_GETLBTEXT, Index, ref Result, Len, true);
      return Result;
    }

    /// <summary>
    /// An invalid index raises EStringListError. Otherwise the stored key is resolved, giving null
    /// for 0 or an unregistered key.
    /// </summary>
    protected internal override object GetObject(int Index)
    {
      int Data = Win.SendMessage(ComboBox.Handle, (uint)Win.CB_GETITEMDATA, Index, 0);
      if (Data == Win.CB_ERR) Error("List index out of bounds (%d)", Index);
      return TItemObjects.Get(Data);
    }

    /// <summary>
    /// The old key is unregistered before the new object gets a fresh key. A null object stores 0.
    /// </summary>
    protected internal override void PutObject(int Index, object AObject)
    {
      int Old = Win.SendMessage(ComboBox.Handle, (uint)Win.CB_GETITEMDATA, Index, 0);
      if (Old != Win.CB_ERR) TItemObjects.Remove(Old);
      Win.SendMessage(ComboBox.Handle, (uint)Win.CB_SETITEMDATA, Index, TItemObjects.Add(AObject));
    }

    /// <summary>
    /// Redrawing is turned off while an update is in progress. When the update ends, redrawing is
    /// turned back on and the control is refreshed at once, so the batched changes show up.
    /// </summary>
    protected internal override void SetUpdateState(bool Updating)
    {
      Win.SendMessage(ComboBox.Handle, 0x0B /* WM_SETREDRAW */, Updating ? 0 : 1, 0);
      if (!Updating) ComboBox.Refresh();
    }

    /// <summary>
    /// Clearing the items also clears the window's edit text, so the text is saved first and put
    /// back afterwards. Every item's key is released before the reset.
    /// </summary>
    public override void Clear()
    {
      // The text is read before the reset, while it still holds the current value.
      string S = ComboBox.Text;
      for (int I = GetCount() - 1; I >= 0; I--) TItemObjects.Remove(Win.SendMessage(ComboBox.Handle, (uint)Win.CB_GETITEMDATA, I, 0));
      Win.SendMessage(ComboBox.Handle, (uint)Win.CB_RESETCONTENT, 0, 0);
      ComboBox.Text = S;
      ComboBox.Update();
    }

    /// <summary>
    /// The key is read before the string is deleted. An invalid index still sends CB_DELETESTRING,
    /// but releases nothing.
    /// </summary>
    public override void Delete(int Index)
    {
      int Data = Win.SendMessage(ComboBox.Handle, (uint)Win.CB_GETITEMDATA, Index, 0);
      if (Data != Win.CB_ERR) TItemObjects.Remove(Data);
      Win.SendMessage(ComboBox.Handle, (uint)Win.CB_DELETESTRING, Index, 0);
    }

    /// <summary>
    /// Starting index -1 searches the whole list from the beginning. A null S is searched as "".
    /// </summary>
    public override int IndexOf(string S) => Win.SendTextMessage(ComboBox.Handle, (uint)Win.CB_FINDSTRINGEXACT, -1, S ?? "");

    /// <summary>
    /// Returns the window's index for the new string. In a sorted combo this can differ from the
    /// previous count.
    /// </summary>
    public override int Add(string S)
    {
      int Result = Win.SendTextMessage(ComboBox.Handle, (uint)Win.CB_ADDSTRING, 0, S ?? "");
      // Any negative result means the window refused the string; it is reported as
      // EOutOfResources.
      if (Result < 0) throw new EOutOfResources("Unable to insert a line");
      return Result;
    }

    public override void Insert(int Index, string S)
    {
      // Inserts at Index. As in Add, a negative result raises EOutOfResources.
      if (Win.SendTextMessage(ComboBox.Handle, (uint)Win.CB_INSERTSTRING, Index, S ?? "") < 0) throw new EOutOfResources("Unable to insert a line");
    }

    /// <summary>
    /// Substitutes the number for the %d placeholder. Example: ("List index out of bounds (%d)", 5)
    /// gives "List index out of bounds (5)".
    /// </summary>
    internal void Error(string Msg, int Data) => throw new EStringListError(Msg.Replace("%d", Data.ToString()));

    /// <summary>
    /// Class reference for TCustomComboBoxStrings. Creation goes through the virtual
    /// __CreateInstance, so a derived class reference only has to override that method.
    /// </summary>
    [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
    public class Class : TStrings.ClassInfo2
    {
      public static Class TheClass;
      public Class() { FInstanceTypeHandle = typeof(TCustomComboBoxStrings).TypeHandle; FClassParent = TStrings.ClassInfo2.asm; }
      static Class() { TheClass = new Class(); }
      public virtual object __CreateInstance() => new TCustomComboBoxStrings();
      public override object __n44d8890f883820620ec58307() => __CreateInstance();
    }
  }

  [TUnitName("Elrevia.Vcl.StdCtrls")]
  public class TComboBoxStrings : TCustomComboBoxStrings
  {
    /// <summary>
    /// Class reference for TComboBoxStrings, chained to the base strings class reference.
    /// TCustomCombo.GetItemsClass returns this one by default.
    /// </summary>
    [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
    public new class Class : TCustomComboBoxStrings.Class
    {
      public static new Class TheClass;
      public Class() { FInstanceTypeHandle = typeof(TComboBoxStrings).TypeHandle; FClassParent = TCustomComboBoxStrings.Class.TheClass; }
      static Class() { TheClass = new Class(); }
      public override object __CreateInstance() => new TComboBoxStrings();
    }
  }

  // ---- TCustomCombo ---------------------------------------------------------------------------

  /// <summary>The common part of combo boxes (COMBOBOX): items, item index, the edit part's
  /// selection, dropping down, and the CBN_ notifications turned into events.</summary>
  [TUnitName("Elrevia.Vcl.StdCtrls")]
  public class TCustomCombo : TWinControl
  {
    /// <summary>
    /// FItems is not created here; it must be assigned before Items, Clear, AddItem or a
    /// CBN_SELCHANGE notification uses it.
    /// </summary>
    internal TStrings FItems;
    internal TCanvas FCanvas;
    /// <summary>
    /// FDropDownCount caps how many rows the open list shows (default 8). FItemIndex and FSaveIndex
    /// start at -1, meaning no item.
    /// </summary>
    internal int FMaxLength, FDropDownCount = 8, FItemIndex, FItemHeight, FSaveIndex = -1;
    internal uint FEditHandle, FListHandle, FDropHandle;
    internal int FEditInstance, FListInstance, FDefEditProc, FDefListProc;
    /// <summary>
    /// FDroppingDown is true only while AdjustDropDown's message is being sent. FIsFocused follows
    /// CBN_SETFOCUS and CBN_KILLFOCUS, and FFocusChanged records that a focus notification arrived
    /// since the last drop-down.
    /// </summary>
    internal bool FDroppingDown, FFocusChanged, FIsFocused;
    internal TNotifyEvent FOnChange, FOnSelect, FOnDropDown, FOnCloseUp;

    /// <summary>
    /// csFixedHeight is among the control styles, and the default size is 145 by 25.
    /// </summary>
    public TCustomCombo(Component AOwner) : base(AOwner)
    {
      ControlStyle = TControlStyle.csCaptureMouse | TControlStyle.csSetCaption | TControlStyle.csDoubleClicks | TControlStyle.csFixedHeight;
      Width = 145;
      Height = 25;
      TabStop = true;
      ParentColor = false;
      Color = TColor.clWindow;
      FCanvas = new TControlCanvas();
      ((TControlCanvas)FCanvas).Control = this;
      FItemIndex = -1;
    }

    public override void Dispose()
    {
      if (!Disposed_) { base.Dispose(); FCanvas.Free(); }
    }

    /// <summary>
    /// Counts through FItems, so it needs the items object assigned.
    /// </summary>
    protected internal virtual int GetItemCount() => FItems.Count;
    protected internal virtual int GetItemHt() => FItemHeight;
    /// <summary>
    /// The strings class reference for this combo; the default is the TComboBoxStrings one.
    /// </summary>
    [return: TAliasType(typeof(TCustomComboBoxStringsClass))]
    protected internal virtual TCustomComboBoxStrings.Class GetItemsClass() => TComboBoxStrings.Class.TheClass;

    /// <summary>
    /// Reflected WM_COMMAND notifications from the combo window, turned into the control's events.
    /// Codes not handled here are ignored.
    /// </summary>
    [MessageMethod(StdMsg.CN_COMMAND)]
    public virtual void CNCommand(ref TWMCommand Message)
    {
      switch (Message.NotifyCode)
      {
        case StdMsg.CBN_DBLCLK: DblClick(); break;
        case StdMsg.CBN_EDITCHANGE: Change(); break;
        // Clears FFocusChanged, runs OnDropDown, then sizes the list. A handler can therefore fill
        // Items and still have the row count fit them.
        case StdMsg.CBN_DROPDOWN:
          FFocusChanged = false;
          DropDown();
          AdjustDropDown();
          break;
        case StdMsg.CBN_SELCHANGE:
          // Copies the chosen item into Text before Click and Select, so handlers already see the
          // new text. With no selection (index -1), Text becomes "".
          Text = GetItemIndex() >= 0 ? FItems[GetItemIndex()] : "";
          Click();
          Select();
          break;
        case StdMsg.CBN_CLOSEUP: CloseUp(); break;
        // Focus is tracked from the notifications and used by Focused().
        case StdMsg.CBN_SETFOCUS: FIsFocused = true; FFocusChanged = true; break;
        case StdMsg.CBN_KILLFOCUS: FIsFocused = false; FFocusChanged = true; break;
      }
    }

    /// <summary>
    /// Sets how many rows the open list shows: the item count, clamped to the range from 1 to
    /// DropDownCount. Example: 20 items with DropDownCount 8 gives 8, and 0 items gives 1.
    /// </summary>
    protected internal virtual void AdjustDropDown()
    {
      int Count = GetItemCount();
      if (Count > FDropDownCount) Count = FDropDownCount;
      if (Count < 1) Count = 1;
      // FDroppingDown is cleared in finally, so it never stays set after the message, even if the
      // send throws.
      FDroppingDown = true;
      try { Win.SendMessage(Handle, 0x161 /* CB_SETMINVISIBLE */, Count, 0); }
      finally { FDroppingDown = false; }
    }

    /// <summary>
    /// Changed runs first, then OnChange if one is assigned.
    /// </summary>
    protected internal virtual void Change()
    {
      Changed();
      if (FOnChange != null) FOnChange(this);
    }

    /// <summary>The text is the window's (the edit part, or the chosen item).</summary>
    protected internal override string GetText() => HandleAllocated() ? Window.Text ?? "" : base.GetText();

    protected internal virtual void DropDown() { if (FOnDropDown != null) FOnDropDown(this); }
    protected internal virtual void CloseUp() { if (FOnCloseUp != null) FOnCloseUp(this); }
    /// <summary>
    /// With no OnSelect handler, a selection raises OnChange instead, so OnChange alone still sees
    /// list selections.
    /// </summary>
    protected internal new virtual void Select()
    {
      if (FOnSelect != null) FOnSelect(this);
      else Change();
    }

    protected internal virtual int GetItemIndex() => Win.SendMessage(Handle, (uint)Win.CB_GETCURSEL, 0, 0);
    protected internal virtual void SetItemIndex(int Value) { if (GetItemIndex() != Value) Win.SendMessage(Handle, (uint)Win.CB_SETCURSEL, Value, 0); }

    /// <summary>The edit part's selection, from CB_GETEDITSEL (start in the low word, end in the
    /// high word).</summary>
    protected internal void SendGetEditSel(ref int StartPos, ref int EndPos)
    {
      // CB_GETEDITSEL packs the start into the low word and the end into the high word. Example:
      // 0x00070003 gives start 3 and end 7.
      int R = Win.SendMessage(Handle, (uint)Win.CB_GETEDITSEL, 0, 0);
      StartPos = (ushort)R;
      EndPos = (ushort)(R >> 16);
    }
    protected internal int GetSelStart() { int S = 0, E = 0; SendGetEditSel(ref S, ref E); return S; }
    protected internal int GetSelLength() { int S = 0, E = 0; SendGetEditSel(ref S, ref E); return E - S; }
    /// <summary>
    /// Start and end are both set to Value, which leaves a caret with nothing selected. Example: 5
    /// becomes 0x00050005.
    /// </summary>
    protected internal void SetSelStart(int Value) => Win.SendMessage(Handle, (uint)Win.CB_SETEDITSEL, 0, (Value << 16) | (Value & 0xFFFF));
    /// <summary>
    /// Keeps the current start and sets the end to start plus Value. Example: start 2 and length 3
    /// become 0x00050002.
    /// </summary>
    protected internal void SetSelLength(int Value) { int S = GetSelStart(); Win.SendMessage(Handle, (uint)Win.CB_SETEDITSEL, 0, ((S + Value) << 16) | (S & 0xFFFF)); }

    protected internal bool GetDroppedDown() => Win.SendMessage(Handle, (uint)Win.CB_GETDROPPEDSTATE, 0, 0) != 0;
    protected internal void SetDroppedDown(bool Value) => Win.SendMessage(Handle, (uint)Win.CB_SHOWDROPDOWN, Value ? 1 : 0, 0);

    protected internal override void CreateWnd()
    {
      base.CreateWnd();
      // The text limit lives in the window, so FMaxLength is sent again whenever a window is
      // created.
      Win.SendMessage(Handle, (uint)Win.CB_LIMITTEXT, FMaxLength, 0);
    }

    /// <summary>
    /// Text is emptied first, then the items, and FSaveIndex goes back to -1.
    /// </summary>
    public virtual void Clear() { Text = ""; FItems.Clear(); FSaveIndex = -1; }
    public void ClearSelection() => ItemIndex = -1;
    /// <summary>
    /// Start 0 and a high word of 0xFFFF (-1 as a 16-bit value) select from the beginning to the
    /// end of the edit text.
    /// </summary>
    public void SelectAll() => Win.SendMessage(Handle, (uint)Win.CB_SETEDITSEL, 0, unchecked((int)0xFFFF0000));
    public virtual void AddItem(string Item, object AObject) => FItems.AddObject(Item, AObject);
    public virtual void DeleteSelected() { if (ItemIndex != -1) FItems.Delete(ItemIndex); }
    /// <summary>
    /// Without a window this is always false. With one, it is true if CBN_SETFOCUS arrived with no
    /// later CBN_KILLFOCUS, or if the base check is true.
    /// </summary>
    public override bool Focused() => HandleAllocated() ? FIsFocused || base.Focused() : false;

    public TCanvas Canvas => FCanvas;
    public bool DroppedDown { get => GetDroppedDown(); set => SetDroppedDown(value); }
    public int DropDownCount { get => FDropDownCount; set => FDropDownCount = value; }
    public uint EditHandle => FEditHandle;
    public uint ListHandle => FListHandle;
    public virtual int ItemIndex { get => GetItemIndex(); set => SetItemIndex(value); }
    public int ItemCount => GetItemCount();
    public virtual TStrings Items { get => FItems; set => FItems.Assign(value); }
    public int ItemHeight
    {
      get => GetItemHt();
      // Values of 0 or below are ignored. Any positive value recreates the window, even if it
      // matches the current height.
      set { if (value > 0) { FItemHeight = value; RecreateWnd(); } }
    }
    public virtual int MaxLength
    {
      get => FMaxLength;
      // Negative limits are clamped to 0. Without a window, the value is applied by CreateWnd.
      set { if (value < 0) value = 0; if (FMaxLength != value) { FMaxLength = value; if (HandleAllocated()) Win.SendMessage(Handle, (uint)Win.CB_LIMITTEXT, value, 0); } }
    }
    public int SelLength { get => GetSelLength(); set => SetSelLength(value); }
    public int SelStart { get => GetSelStart(); set => SetSelStart(value); }
    public TNotifyEvent get_OnChange() => FOnChange;
    public void set_OnChange(TNotifyEvent Value) => FOnChange = Value;
    public event TNotifyEvent OnChange { add => FOnChange = value; remove { if (FOnChange == value) FOnChange = null; } }
    public TNotifyEvent get_OnSelect() => FOnSelect;
    public void set_OnSelect(TNotifyEvent Value) => FOnSelect = Value;
    public event TNotifyEvent OnSelect { add => FOnSelect = value; remove { if (FOnSelect == value) FOnSelect = null; } }
    public TNotifyEvent get_OnDropDown() => FOnDropDown;
    public void set_OnDropDown(TNotifyEvent Value) => FOnDropDown = Value;
    public event TNotifyEvent OnDropDown { add => FOnDropDown = value; remove { if (FOnDropDown == value) FOnDropDown = null; } }
    public TNotifyEvent get_OnCloseUp() => FOnCloseUp;
    public void set_OnCloseUp(TNotifyEvent Value) => FOnCloseUp = Value;
    public event TNotifyEvent OnCloseUp { add => FOnCloseUp = value; remove { if (FOnCloseUp == value) FOnCloseUp = null; } }

    static TCustomCombo() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.StdCtrls).TypeHandle); StdWindows.Register(); }

    [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
    public class Class : TWinControl.kc
    {
      public static Class TheClass;
      public Class() { FInstanceTypeHandle = typeof(TCustomCombo).TypeHandle; FClassParent = TWinControl.kc.bbr; }
      static Class() { TheClass = new Class(); RuntimeHelpers.RunClassConstructor(typeof(TCustomCombo).TypeHandle); }
      public override object __n44d8890f883820620ec58307(Component AOwner) => __CreateInstance(AOwner);
      public virtual object __CreateInstance(Component AOwner) => new TCustomCombo(AOwner);
    }
  }

  /// <summary>
  /// Makes Style, Sorted, OnDrawItem and OnMeasureItem public by forwarding each one to
  /// TCustomComboBox.
  /// </summary>
  [TUnitName("Elrevia.Vcl.StdCtrls")]
  public class TComboBox : TCustomComboBox
  {
    public TComboBox(Component AOwner) : base(AOwner) { }

    // published by TComboBox (protected in TCustomComboBox)
    public new TComboBoxStyle Style { get => base.Style; set => base.Style = value; }
    public new bool Sorted { get => base.Sorted; set => base.Sorted = value; }
    public new TDrawItemEvent get_OnDrawItem() => base.get_OnDrawItem();
    public new void set_OnDrawItem(TDrawItemEvent Value) => base.set_OnDrawItem(Value);
    /// <summary>
    /// Adding replaces the handler through the base setter. Removing clears it only when the same
    /// delegate is passed.
    /// </summary>
    public new event TDrawItemEvent OnDrawItem { add => set_OnDrawItem(value); remove { if (get_OnDrawItem() == value) set_OnDrawItem(null); } }
    public new TMeasureItemEvent get_OnMeasureItem() => base.get_OnMeasureItem();
    public new void set_OnMeasureItem(TMeasureItemEvent Value) => base.set_OnMeasureItem(Value);
    public new event TMeasureItemEvent OnMeasureItem { add => set_OnMeasureItem(value); remove { if (get_OnMeasureItem() == value) set_OnMeasureItem(null); } }

    /// <summary>
    /// Class reference for TComboBox, chained to TCustomComboBox's class reference. Its
    /// __CreateInstance override builds a TComboBox.
    /// </summary>
    [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
    public new class Class : TCustomComboBox.Class
    {
      public static new Class TheClass;
      public Class() { FInstanceTypeHandle = typeof(TComboBox).TypeHandle; FClassParent = TCustomComboBox.Class.TheClass; }
      static Class() { TheClass = new Class(); RuntimeHelpers.RunClassConstructor(typeof(TComboBox).TypeHandle); }
      public override object __CreateInstance(Component AOwner) => new TComboBox(AOwner);
    }
  }
}

namespace Elrevia.Vcl.StdCtrls
{
  using Elrevia.Delphi;

  /// <summary>The unit class of StdCtrls under its Delphi.NET 2005 spelling: the unit's members
  /// (Units.StdCtrls) and the window-style tables of the controls.</summary>
  [TUnitName("Elrevia.Vcl.StdCtrls")]
  public class Unit : Elrevia.Vcl.Units.StdCtrls
  {
    /// <summary>
    /// Entries are picked by position, so reordering a table changes the style that a given index
    /// produces.
    /// </summary>
    internal static readonly uint[] ComboBoxStyles = { 2u /* CBS_DROPDOWN */, 1u, 3u, 3u | 0x10u, 3u | 0x20u };
    /// <summary>
    /// Two entries, chosen by position: the first adds no style bits.
    /// </summary>
    internal static readonly uint[] Sorts = { 0u, 0x100u };
    internal static readonly uint[] ComboCharCases = { 0u, 0x2000u, 0x4000u };
    internal static readonly int[] InnerStyles = { 0, 8 /* BDR_SUNKENINNER */, 4 /* BDR_RAISEDINNER */, 0 };
    internal static readonly int[] OuterStyles = { 0, 2 /* BDR_SUNKENOUTER */, 1 /* BDR_RAISEDOUTER */, 0 };
    internal static readonly int[] EdgeStyles = { 0, 0, 0x1000 /* BF_SOFT */, 0x4000 /* BF_FLAT */ };
    internal static readonly int[] Ctl3DStyles = { 0x8000 /* BF_MONO */, 0 };
    /// <summary>
    /// Two entries, chosen by position: SBS_HORZ comes first, then SBS_VERT.
    /// </summary>
    internal static readonly uint[] SBKinds = { 0u /* SBS_HORZ */, 1u /* SBS_VERT */ };
  }
}
