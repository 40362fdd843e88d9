// The Menus unit's classes that the copy lacks (its unit routines are the copy's Units/Menus.cs):
// TMenuItem, TMenu, TMainMenu, TPopupMenu, TPopupList, TMenuItemStack, TMenuActionLink, EMenuError
// and the unit's enums. A menu stands on the old-style WinForms menus (MainMenu, ContextMenu,
// MenuItem), built from its items and kept in step with them; a WinForms click runs the item's
// Click (OnClick or its action), and a key runs the item whose ShortCut it is (TMenu.IsShortCut).
global using TPopupMenu = Elrevia.Vcl.Menus.TPopupMenu;

namespace Elrevia.Vcl
{
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Runtime.CompilerServices;
  using Elrevia.Delphi;
  using WF = System.Windows.Forms;

  /// <summary>
  /// Only mbBreak and mbBarBreak have an effect: UpdateWindowItem turns them into the WinForms
  /// item's Break and BarBreak flags, and mbNone clears both flags.
  /// </summary>
  public enum TMenuBreak : byte { mbNone, mbBreak, mbBarBreak }
  public enum TMenuItemAutoFlag : byte { maAutomatic, maManual, maParent }
  public enum TMenuAutoFlag : byte { maAutomatic, maManual }
  public enum TPopupAlignment : byte { paLeft, paRight, paCenter }
  public enum TFindItemKind : byte { fkCommand, fkHandle, fkShortCut }
  /// <summary>
  /// An item's MenuChanged raises this with the item as Source. Rebuild true asks for WinForms
  /// sub-item lists to be filled again. False asks only for the item's own text and flags to be
  /// refreshed.
  /// </summary>
  public delegate void TMenuChangeEvent(object Sender, TMenuItem Source, bool Rebuild);
  public delegate void TMenuDrawItemEvent(object Sender, TCanvas ACanvas, TRect ARect, bool Selected);
  public delegate void TAdvancedMenuDrawItemEvent(object Sender, TCanvas ACanvas, TRect ARect, TOwnerDrawState State);
  public delegate void TMenuMeasureItemEvent(object Sender, TCanvas ACanvas, ref int Width, ref int Height);
  internal delegate bool TIterator(TMenuItem MenuItem);

  internal struct IterationContext
  {
    internal TIterator Func;
    internal byte IIndex;
  }

  [TUnitName("Elrevia.Vcl.Menus")]
  public class EMenuError : Exception
  {
    public EMenuError(string Msg) : base(Msg) { }
  }

  /// <summary>The link of a menu item to its action: the action's caption, checked state,
  /// shortcut ... show on the item, its OnExecute runs from the item's Click.</summary>
  [TUnitName("Elrevia.Vcl.Menus")]
  public class TMenuActionLink : TActionLink
  {
    /// <summary>
    /// The item this link drives. AssignClient sets it to null when the client is not a TMenuItem.
    /// </summary>
    protected internal TMenuItem FClient;
    public TMenuActionLink(object AClient) : base(AClient) { }
    protected internal override void AssignClient(object AClient) { FClient = AClient as TMenuItem; }
    TCustomAction A => Action as TCustomAction;
    /// <summary>
    /// Each Is...Linked test passes only when the base link allows it and the item still holds the
    /// action's current value. For example, an item Caption of "Quit" against an action Caption of
    /// "Exit" makes IsCaptionLinked false.
    /// </summary>
    protected internal override bool IsAutoCheckLinked() => base.IsAutoCheckLinked() && FClient.AutoCheck == A.AutoCheck;
    protected internal override bool IsCaptionLinked() => base.IsCaptionLinked() && FClient.Caption == A.Caption;
    protected internal override bool IsCheckedLinked() => base.IsCheckedLinked() && FClient.Checked == A.Checked;
    protected internal override bool IsEnabledLinked() => base.IsEnabledLinked() && FClient.Enabled == A.Enabled;
    protected internal override bool IsGroupIndexLinked() => base.IsGroupIndexLinked() && FClient.GroupIndex == A.GroupIndex;
    protected internal override bool IsHintLinked() => base.IsHintLinked() && FClient.Hint == A.Hint;
    protected internal override bool IsImageIndexLinked() => base.IsImageIndexLinked() && FClient.ImageIndex == A.ImageIndex;
    protected internal override bool IsShortCutLinked() => base.IsShortCutLinked() && FClient.ShortCut == A.ShortCut;
    protected internal override bool IsVisibleLinked() => base.IsVisibleLinked() && FClient.Visible == A.Visible;
    /// <summary>
    /// OnExecute counts as linked only when the item's OnClick handler and the action's OnExecute
    /// are equal by DelegatesEqual.
    /// </summary>
    protected internal override bool IsOnExecuteLinked() => base.IsOnExecuteLinked() && Elrevia.Vcl.Classes.Unit.DelegatesEqual(FClient.get_OnClick(), A.get_OnExecute());
    /// <summary>
    /// Each setter writes the item only when its matching Is...Linked test passes. It writes
    /// through the item's property, so values that show on screen go on to MenuChanged and the
    /// WinForms item.
    /// </summary>
    protected internal override void SetAutoCheck(bool Value) { if (IsAutoCheckLinked()) FClient.AutoCheck = Value; }
    protected internal override void SetCaption(string Value) { if (IsCaptionLinked()) FClient.Caption = Value; }
    protected internal override void SetChecked(bool Value) { if (IsCheckedLinked()) FClient.Checked = Value; }
    protected internal override void SetEnabled(bool Value) { if (IsEnabledLinked()) FClient.Enabled = Value; }
    /// <summary>
    /// The byte cast keeps only the low eight bits in the default unchecked context, so a group
    /// index of 258 becomes 2.
    /// </summary>
    protected internal override void SetGroupIndex(int Value) { if (IsGroupIndexLinked()) FClient.GroupIndex = (byte)Value; }
    protected internal override void SetHint(string Value) { if (IsHintLinked()) FClient.Hint = Value; }
    protected internal override void SetImageIndex(int Value) { if (IsImageIndexLinked()) FClient.ImageIndex = Value; }
    protected internal override void SetShortCut(TShortCut Value) { if (IsShortCutLinked()) FClient.ShortCut = Value; }
    protected internal override void SetVisible(bool Value) { if (IsVisibleLinked()) FClient.Visible = Value; }
    /// <summary>
    /// set_OnClick replaces the item's handler outright rather than adding to it.
    /// </summary>
    protected internal override void SetOnExecute(TNotifyEvent Value) { if (IsOnExecuteLinked()) FClient.set_OnClick(Value); }
  }

  /// <summary>
  /// A node of a menu tree. The root node belongs to a TMenu, and the other nodes hang from a
  /// parent item in FItems. Every visible change travels up through MenuChanged to the TMenu and
  /// out to the WinForms MenuItem, which WindowItem creates on first use.
  /// </summary>
  [TUnitName("Elrevia.Vcl.Menus")]
  public class TMenuItem : Component, IDisposable
  {
    /// <summary>
    /// Caption and Hint start as empty strings, and the Caption setter stores null as "", so
    /// Caption is never null.
    /// </summary>
    internal string FCaption = "", FHint = "";
    internal bool FChecked, FEnabled = true, FDefault, FAutoCheck, FRadioItem, FVisible = true;
    internal byte FGroupIndex;
    /// <summary>
    /// ImageIndex -1 means no image. ActionChange treats -1 as the default it may overwrite while
    /// loading.
    /// </summary>
    internal int FImageIndex = -1, FHelpContext;
    internal TMenuBreak FBreak;
    internal TShortCut FShortCut;
    /// <summary>
    /// FMerged and FMergedWith are set on two root items by TMainMenu.Merge.
    /// </summary>
    internal TMenuItem FParent, FMerged, FMergedWith;
    /// <summary>
    /// FItems stays null until the first Insert. Count, IndexOf and Find treat null as an empty
    /// list.
    /// </summary>
    internal List<TMenuItem> FItems;
    /// <summary>
    /// The TConstructor sets FMenu on the root item. Insert copies it to each direct child, and
    /// Delete clears it.
    /// </summary>
    internal TMenu FMenu;
    internal TMenuActionLink FActionLink;
    internal TCustomImageList FSubMenuImages;
    internal TMenuItemAutoFlag FAutoHotkeys = TMenuItemAutoFlag.maParent, FAutoLineReduction = TMenuItemAutoFlag.maParent;
    internal TNotifyEvent FOnClick;
    internal TMenuChangeEvent FOnChange;
    internal TMenuDrawItemEvent FOnDrawItem;
    internal TAdvancedMenuDrawItemEvent FOnAdvancedDrawItem;
    internal TMenuMeasureItemEvent FOnMeasureItem;
    /// <summary>
    /// FWindowItem stays null until WindowItem is first read. While it is null, UpdateWindowItem
    /// does nothing, and creation picks up the current state.
    /// </summary>
    internal WF.MenuItem FWindowItem;
    /// <summary>
    /// FCommand is taken from UniqueCommand in the constructor and marked free in CommandPool again
    /// in Dispose. FindItem with fkCommand matches on it.
    /// </summary>
    internal ushort FCommand;
    /// <summary>
    /// Disposed_ makes a second Dispose call return at once.
    /// </summary>
    public bool Disposed_;

    public TMenuItem(Component AOwner)
    {
      TComponentHelper.Create(this, AOwner);
      // The command number is taken after component setup. The static constructor below has
      // already run the unit's class constructor before this point.
      FCommand = Elrevia.Vcl.Units.Menus.UniqueCommand();
    }

    public new virtual void Dispose()
    {
      if (Disposed_) return;
      TComponentHelper.Destroying(this);
      // The item first leaves its parent, which raises the parent's MenuChanged(true). The loop
      // then frees the sub-items from the last one back. Each child's Dispose takes the child out
      // of FItems through Remove, so Count falls on every pass.
      if (FParent != null) { FParent.Remove(this); FParent = null; }
      while (Count > 0) FItems[Count - 1].Free();
      if (FActionLink != null) { FActionLink.Free(); FActionLink = null; }
      // By this point Delete has already taken every child's WinForms item out of this item's
      // MenuItems.
      if (FWindowItem != null) { FWindowItem.Dispose(); FWindowItem = null; }
      // Marks the number from UniqueCommand as free in CommandPool again.
      Elrevia.Vcl.Units.Menus.CommandPool[FCommand] = false;
      Disposed_ = true;
      base.Dispose();
    }

    // ---- the item tree ----

    public int Count => FItems?.Count ?? 0;
    /// <summary>
    /// Bad indexes, including any index on an item with no sub-items, throw EMenuError rather than
    /// a list exception.
    /// </summary>
    public TMenuItem this[int Index] => get_Items(Index);
    public TMenuItem get_Items(int Index)
    {
      if (FItems == null || Index < 0 || Index >= FItems.Count) throw new EMenuError("Menu index out of range");
      return FItems[Index];
    }
    public TMenuItem Parent => FParent;
    public int MenuIndex
    {
      // The getter returns -1 for a root item or any item without a parent.
      get => FParent != null ? FParent.IndexOf(this) : -1;
      set
      {
        if (FParent == null) return;
        TMenuItem P = FParent;
        int Cur = P.IndexOf(this);
        // The new index is clamped to the sibling range: with 3 siblings, 7 becomes 2 and -4
        // becomes 0. A real move runs Remove and then Insert, so the parent signals MenuChanged
        // twice.
        value = Math.Max(0, Math.Min(value, P.Count - 1));
        if (value != Cur) { P.Remove(this); P.Insert(value, this); }
      }
    }

    public void Add(TMenuItem Item) => Insert(Count, Item);
    /// <summary>
    /// Items are added in array order. If one of them throws EMenuError, the ones added before it
    /// stay.
    /// </summary>
    public void Add(TMenuItem[] AItems) { foreach (TMenuItem I in AItems) Add(I); }

    public void Insert(int Index, TMenuItem Item)
    {
      // An item can have only one parent at a time, so callers must Remove it from its old parent
      // first.
      if (Item.FParent != null) throw new EMenuError("Menu inserted twice");
      FItems ??= new List<TMenuItem>();
      // An Index equal to Count appends, which is how Add works. The check comes after the list is
      // created, so index 0 is valid on an empty item.
      if (Index < 0 || Index > FItems.Count) throw new EMenuError("Menu index out of range");
      FItems.Insert(Index, Item);
      Item.FParent = this;
      // Only the inserted item gets FMenu, not its own sub-items. This is why GetParentMenu climbs
      // to the root instead of reading FMenu here.
      Item.FMenu = FMenu;
      // The container reports with Rebuild true, so its own WinForms sub-items are filled again.
      // When the container is a root item, its TMenu also rebuilds its top level.
      MenuChanged(true);
    }

    /// <summary>
    /// The item is detached but not freed. Afterwards the caller owns it and may add it elsewhere.
    /// </summary>
    public void Delete(int Index)
    {
      TMenuItem Item = get_Items(Index);
      FItems.RemoveAt(Index);
      Item.FParent = null;
      Item.FMenu = null;
      // The item's WinForms item leaves its WinForms parent straight away. The detached TMenuItem
      // keeps that WinForms item for reuse.
      if (Item.FWindowItem != null && Item.FWindowItem.Parent != null) Item.FWindowItem.Parent.MenuItems.Remove(Item.FWindowItem);
      MenuChanged(true);
    }

    public void Remove(TMenuItem Item)
    {
      int I = IndexOf(Item);
      // Only direct sub-items are searched, so an item deeper in the tree throws here.
      if (I == -1) throw new EMenuError("Sub-menu is not in menu");
      Delete(I);
    }

    /// <summary>
    /// Frees from the last index down, so the remaining indexes stay valid while each disposal
    /// takes its own item out of FItems.
    /// </summary>
    public void Clear() { for (int I = Count - 1; I >= 0; I--) FItems[I].Free(); }
    public int IndexOf(TMenuItem Item) => FItems == null ? -1 : FItems.IndexOf(Item);
    /// <summary>
    /// Looks only at direct sub-items and compares through SameCaption. It returns the first match,
    /// or null when nothing matches or there are no sub-items.
    /// </summary>
    public TMenuItem Find(string ACaption)
    {
      for (int I = 0; I < Count; I++)
        if (Elrevia.Vcl.Units.Menus.SameCaption(FItems[I].FCaption, ACaption)) return FItems[I];
      return null;
    }
    /// <summary>
    /// An item is a separator only when its caption is exactly "-". Drawing and the shortcut text
    /// both rely on this test.
    /// </summary>
    public bool IsLine() => FCaption == "-";

    public TMenu GetParentMenu()
    {
      // Climbs to the root item and returns its FMenu, which is null for a tree that hangs under
      // no TMenu.
      TMenuItem I = this;
      while (I.FParent != null) I = I.FParent;
      return I.FMenu;
    }

    /// <summary>
    /// For an item directly under a menu's root item, the parent component is the TMenu. For deeper
    /// items it is the parent item, and for a root item it is null.
    /// </summary>
    public virtual Component GetParentComponent() => FParent != null && FParent.FMenu != null ? (Component)FParent.FMenu : FParent;
    public virtual bool HasParent() => true;
    protected internal virtual void SetParentComponent(Component Value)
    {
      // Moves the item under a TMenu's root or under another item. Any other kind of Value leaves
      // it detached.
      if (FParent != null) FParent.Remove(this);
      if (Value is TMenu M) M.Items.Add(this);
      else if (Value is TMenuItem P) P.Add(this);
    }
    /// <summary>
    /// Reports only direct sub-items; each of them reports its own sub-items in turn.
    /// </summary>
    protected internal virtual void GetChildren(TGetChildProc Proc, Component Root) { for (int I = 0; I < Count; I++) Proc(FItems[I]); }

    // ---- running ----

    /// <summary>Checks an AutoCheck item, then runs OnClick, or the action when OnClick is the
    /// action's OnExecute or missing.</summary>
    public virtual void Click()
    {
      // A disabled item ignores the click completely, so its AutoCheck does not toggle either.
      if (!FEnabled) return;
      // The toggle goes through the Checked setter, so radio siblings and the WinForms item
      // follow. The toggle is skipped when the link reports AutoCheck as linked.
      if (FAutoCheck && !(FActionLink != null && FActionLink.IsAutoCheckLinked())) Checked = !FChecked;
      TBasicAction Act = Action;
      // A distinct OnClick wins over the action. Example: action A has OnExecute H. If OnClick is
      // also H, the call goes to FActionLink.Execute. If OnClick is K, then K runs and A is not
      // executed.
      if (FOnClick != null && (Act == null || !Elrevia.Vcl.Classes.Unit.DelegatesEqual(FOnClick, Act.get_OnExecute()))) FOnClick(this);
      else if (FActionLink != null) FActionLink.Execute(this);
      else if (FOnClick != null) FOnClick(this);
    }

    /// <summary>
    /// Items without an action do nothing here. FindShortCut, the WinForms Popup handler and
    /// TPopupMenu.Popup call this before items are matched or shown.
    /// </summary>
    public virtual void InitiateAction() { if (FActionLink != null) FActionLink.Update(); }

    /// <summary>The item of this menu tree whose shortcut is ShortCut (actions updated first).</summary>
    internal TMenuItem FindShortCut(TShortCut ShortCut)
    {
      // Depth-first and pre-order: each item is tested before its own sub-items, and earlier
      // siblings before later ones. The first match is returned, even when a later item has the
      // same shortcut.
      for (int I = 0; I < Count; I++)
      {
        TMenuItem Item = FItems[I];
        // Every visited item gets InitiateAction before its shortcut is compared.
        Item.InitiateAction();
        // A zero shortcut never matches, even on items that have no shortcut set.
        if (Item.FShortCut == ShortCut && ShortCut != 0) return Item;
        TMenuItem Sub = Item.FindShortCut(ShortCut);
        if (Sub != null) return Sub;
      }
      return null;
    }

    // ---- action ----

    public TBasicAction Action
    {
      get => FActionLink?.Action;
      set
      {
        // Assigning null frees the link. The item's properties keep the values they last took from
        // the action.
        if (value == null) { if (FActionLink != null) { FActionLink.Free(); FActionLink = null; } return; }
        if (FActionLink == null) FActionLink = new TMenuActionLink(this);
        FActionLink.Action = value;
        // Changes the action reports come back through DoActionChange, which copies them with
        // CheckDefaults false.
        FActionLink.OnChange += DoActionChange;
        // While the item is loading, CheckDefaults is true, so values read from the stream are not
        // overwritten.
        ActionChange(value, (ComponentState & TComponentState.csLoading) != 0);
        // When the action is freed, Notification is called and clears Action.
        TComponentHelper.FreeNotification(value, this);
      }
    }
    public TMenuActionLink ActionLink => FActionLink;

    /// <summary>
    /// Ignores notices from any action other than the current one.
    /// </summary>
    internal void DoActionChange(object Sender) { if (Sender == Action) ActionChange(Sender, false); }

    protected internal virtual void ActionChange(object Sender, bool CheckDefaults)
    {
      if (Sender is TCustomAction A)
      {
        // When CheckDefaults is set, each value is copied only while the item still holds its
        // default. The defaults are AutoCheck false, Caption "", Checked false, Enabled true, Hint
        // "", GroupIndex 0, ImageIndex -1, ShortCut 0, Visible true and OnClick null. Example: a
        // loaded Caption "Open" stays "Open" even though the action says "Open File".
        if (!CheckDefaults || AutoCheck == false) AutoCheck = A.AutoCheck;
        if (!CheckDefaults || FCaption == "") Caption = A.Caption;
        if (!CheckDefaults || !FChecked) Checked = A.Checked;
        if (!CheckDefaults || FEnabled) Enabled = A.Enabled;
        if (!CheckDefaults || FHint == "") Hint = A.Hint;
        if (!CheckDefaults || FGroupIndex == 0) GroupIndex = (byte)A.GroupIndex;
        if (!CheckDefaults || FImageIndex == -1) ImageIndex = A.ImageIndex;
        if (!CheckDefaults || FShortCut == 0) ShortCut = A.ShortCut;
        if (!CheckDefaults || FVisible) Visible = A.Visible;
        // The handler is written to the field, so no MenuChanged follows. IsOnExecuteLinked later
        // compares against this same delegate.
        if (!CheckDefaults || FOnClick == null) FOnClick = A.get_OnExecute();
      }
    }

    protected internal virtual void Notification(Component AComponent, TOperation Operation)
    {
      TComponentHelper.Notification(this, AComponent, Operation);
      if (Operation == TOperation.opRemove)
      {
        // Setting Action to null frees the link. A freed image list is dropped from SubMenuImages
        // without raising MenuChanged.
        if (Action != null && AComponent == Action) Action = null;
        else if (AComponent == FSubMenuImages) FSubMenuImages = null;
      }
    }

    /// <summary>
    /// Once streaming ends, the action is applied again with CheckDefaults true, so streamed values
    /// are kept.
    /// </summary>
    protected internal virtual void Loaded() { TComponentHelper.Loaded(this); if (Action != null) ActionChange(Action, true); }
    protected internal virtual void ReadState(TReader Reader) => TComponentHelper.ReadState(this, Reader);
    protected internal virtual void SetName(string NewName) => TComponentHelper.SetName(this, NewName);

    // ---- changes reach the WinForms menu ----

    protected internal virtual void MenuChanged(bool Rebuild)
    {
      // The change first goes up the tree: to the parent's SubItemChanged or, for a root item, to
      // its TMenu. After that OnChange fires, and last the item's own WinForms item is refreshed.
      TMenuItem Source = this;
      if (FParent != null) FParent.SubItemChanged(this, this, Rebuild);
      else if (FMenu != null) FMenu.MenuChanged(this, this, Rebuild);
      if (FOnChange != null) FOnChange(this, Source, Rebuild);
      UpdateWindowItem(Rebuild);
    }

    internal void SubItemChanged(object Sender, TMenuItem Source, bool Rebuild)
    {
      // The TMenu receives Rebuild unchanged only when the changed item is the root itself or a
      // direct child of it. From deeper levels, the intermediate items forward false.
      if (FParent != null) FParent.SubItemChanged(this, Source, false);
      else if (FMenu != null) FMenu.MenuChanged(this, Source, Rebuild);
    }

    /// <summary>The WinForms item of this menu item, made on first use with its sub-items.</summary>
    internal WF.MenuItem WindowItem
    {
      get
      {
        // Created on first use only. Both the parent's RebuildWindowItems and TMainMenu or
        // TPopupMenu reach it through this getter.
        if (FWindowItem == null)
        {
          FWindowItem = new WF.MenuItem();
          // Only items without sub-items run Click when picked in WinForms. An item with sub-items
          // opens its sub-menu instead.
          FWindowItem.Click += (s, e) => { if (Count == 0) Click(); };
          // When the sub-menu opens, the parent item's Click runs first. Each sub-item's action is
          // then updated before the sub-items show.
          FWindowItem.Popup += (s, e) => { Click(); for (int I = 0; I < Count; I++) FItems[I].InitiateAction(); };
          // Fills the text, the flags and the sub-item list. Filling the list reads each child's
          // WindowItem, so the whole subtree below is created here.
          UpdateWindowItem(true);
        }
        return FWindowItem;
      }
    }

    internal void UpdateWindowItem(bool Rebuild)
    {
      WF.MenuItem W = FWindowItem;
      if (W == null) return;
      string Text = FCaption;
      // A separator never shows shortcut text. For any other item the text is the caption, a tab,
      // then ShortCutToText of the shortcut.
      if (FShortCut != 0 && Text != "-") Text += "\t" + Elrevia.Vcl.Units.Menus.ShortCutToText(FShortCut);
      W.Text = Text;
      W.Checked = FChecked;
      W.RadioCheck = FRadioItem;
      W.Enabled = FEnabled;
      W.Visible = FVisible;
      W.DefaultItem = FDefault;
      W.Break = FBreak == TMenuBreak.mbBreak;
      W.BarBreak = FBreak == TMenuBreak.mbBarBreak;
      // Without Rebuild, the WinForms sub-item list is left as it is.
      if (Rebuild) RebuildWindowItems(W.MenuItems);
    }

    internal void RebuildWindowItems(WF.Menu.MenuItemCollection Target)
    {
      // The list is emptied and refilled in FItems order. Hidden items are added too, and their
      // own Visible flag keeps them out of sight.
      Target.Clear();
      for (int I = 0; I < Count; I++) Target.Add(FItems[I].WindowItem);
    }

    /// <summary>Paints the item on ACanvas (owner-drawn menus): its caption and shortcut.</summary>
    protected internal virtual void AdvancedDrawItem(TCanvas ACanvas, TRect ARect, TOwnerDrawState State, bool TopLevel)
    {
      // OnAdvancedDrawItem takes precedence over OnDrawItem. Either handler replaces the default
      // painting below.
      if (FOnAdvancedDrawItem != null) { FOnAdvancedDrawItem(this, ACanvas, ARect, State); return; }
      // The simpler handler receives only whether odSelected is in State.
      if (FOnDrawItem != null) { FOnDrawItem(this, ACanvas, ARect, (State & TOwnerDrawState.odSelected) != 0); return; }
      ACanvas.FillRect(ARect);
      if (IsLine())
      {
        // A separator is a line across the vertical middle, so a rect with Top 10 and Bottom 30
        // draws at Y 20.
        int Y = (ARect.Top + ARect.Bottom) / 2;
        ACanvas.Pen.Color = TColor.clBtnShadow;
        ACanvas.MoveTo(ARect.Left, Y);
        ACanvas.LineTo(ARect.Right, Y);
        return;
      }
      string Text = Elrevia.Vcl.Units.Menus.StripHotkey(FCaption);
      // The text is centred using the height of "Wg". Example: Top 0, Bottom 20 and a text height
      // of 14 give TY = 3.
      int TY = ARect.Top + (ARect.Bottom - ARect.Top - ACanvas.TextHeight("Wg")) / 2;
      // The hotkey marker is stripped before drawing. Top-level items are indented by 6 pixels and
      // sub-items by 20.
      ACanvas.TextOut(ARect.Left + (TopLevel ? 6 : 20), TY, FChecked ? Text : Text);
      if (FShortCut != 0 && !TopLevel)
      {
        string S = Elrevia.Vcl.Units.Menus.ShortCutToText(FShortCut);
        // Sub-items draw their shortcut right-aligned 10 pixels in from the right edge. Example:
        // Right 200 with a text width of 40 starts at X 150.
        ACanvas.TextOut(ARect.Right - 10 - ACanvas.TextWidth(S), TY, S);
      }
    }

    // ---- properties ----

    public string Caption { get => FCaption; set { if (FCaption != value) { FCaption = value ?? ""; MenuChanged(false); } } }
    public bool Checked
    {
      get => FChecked;
      set
      {
        // Assigning the current value returns without raising MenuChanged.
        if (FChecked == value) return;
        FChecked = value;
        // A checked radio item unchecks the other radio items of its group.
        if (value && FRadioItem && FParent != null)
          for (int I = 0; I < FParent.Count; I++)
          {
            // Only siblings under the same parent are affected. Example: with three radio items in
            // group 1, checking the second sets the first and third false through their own
            // setters, and each of them raises its own MenuChanged.
            TMenuItem O = FParent.FItems[I];
            if (O != this && O.FRadioItem && O.FGroupIndex == FGroupIndex) O.Checked = false;
          }
        MenuChanged(false);
      }
    }
    public bool Enabled { get => FEnabled; set { if (FEnabled != value) { FEnabled = value; MenuChanged(false); } } }
    /// <summary>
    /// Visible asks for a rebuild. Enabled and Default refresh only the item's own WinForms flags.
    /// </summary>
    public bool Visible { get => FVisible; set { if (FVisible != value) { FVisible = value; MenuChanged(true); } } }
    public bool Default { get => FDefault; set { if (FDefault != value) { FDefault = value; MenuChanged(false); } } }
    /// <summary>
    /// AutoCheck, Hint, HelpContext and the auto flags are only stored. They raise no MenuChanged.
    /// </summary>
    public bool AutoCheck { get => FAutoCheck; set => FAutoCheck = value; }
    public bool RadioItem { get => FRadioItem; set { if (FRadioItem != value) { FRadioItem = value; MenuChanged(false); } } }
    public byte GroupIndex
    {
      get => FGroupIndex;
      set
      {
        if (FGroupIndex == value) return;
        FGroupIndex = value;
        // When a checked radio item moves into a group, the radio items already in that group have
        // FChecked cleared directly. Example: moving a checked item to group 2 unchecks the
        // group-2 radio siblings.
        if (FChecked && FRadioItem && FParent != null)
          for (int I = 0; I < FParent.Count; I++)
          {
            TMenuItem O = FParent.FItems[I];
            if (O != this && O.FRadioItem && O.FGroupIndex == value) O.FChecked = false;
          }
        MenuChanged(true);
      }
    }
    /// <summary>
    /// A change of Break raises MenuChanged(true).
    /// </summary>
    public TMenuBreak Break { get => FBreak; set { if (FBreak != value) { FBreak = value; MenuChanged(true); } } }
    public TShortCut ShortCut { get => FShortCut; set { if (FShortCut != value) { FShortCut = value; MenuChanged(false); } } }
    public string Hint { get => FHint; set => FHint = value; }
    public int HelpContext { get => FHelpContext; set => FHelpContext = value; }
    public int ImageIndex { get => FImageIndex; set { if (FImageIndex != value) { FImageIndex = value; MenuChanged(false); } } }
    /// <summary>
    /// FreeNotification lets Notification clear the field when the list is freed. Every assignment
    /// raises MenuChanged(true), even when the list is the same.
    /// </summary>
    public TCustomImageList SubMenuImages { get => FSubMenuImages; set { FSubMenuImages = value; if (value != null) TComponentHelper.FreeNotification(value, this); MenuChanged(true); } }
    public TMenuItemAutoFlag AutoHotkeys { get => FAutoHotkeys; set => FAutoHotkeys = value; }
    public TMenuItemAutoFlag AutoLineReduction { get => FAutoLineReduction; set => FAutoLineReduction = value; }
    /// <summary>
    /// The command number is fixed at construction and cannot be set.
    /// </summary>
    public ushort Command => FCommand;
    public TNotifyEvent get_OnClick() => FOnClick;
    public void set_OnClick(TNotifyEvent Value) => FOnClick = Value;
    /// <summary>
    /// Adding a handler replaces the current one. Removing clears it only when the same delegate is
    /// given, so each event holds at most one handler; the other events follow the same rule.
    /// </summary>
    public event TNotifyEvent OnClick { add => FOnClick = value; remove { if (FOnClick == value) FOnClick = null; } }
    public TMenuDrawItemEvent get_OnDrawItem() => FOnDrawItem;
    public void set_OnDrawItem(TMenuDrawItemEvent Value) => FOnDrawItem = Value;
    public event TMenuDrawItemEvent OnDrawItem { add => FOnDrawItem = value; remove { if (FOnDrawItem == value) FOnDrawItem = null; } }
    public TAdvancedMenuDrawItemEvent get_OnAdvancedDrawItem() => FOnAdvancedDrawItem;
    public void set_OnAdvancedDrawItem(TAdvancedMenuDrawItemEvent Value) => FOnAdvancedDrawItem = Value;
    public event TAdvancedMenuDrawItemEvent OnAdvancedDrawItem { add => FOnAdvancedDrawItem = value; remove { if (FOnAdvancedDrawItem == value) FOnAdvancedDrawItem = null; } }
    public TMenuMeasureItemEvent get_OnMeasureItem() => FOnMeasureItem;
    public void set_OnMeasureItem(TMenuMeasureItemEvent Value) => FOnMeasureItem = Value;
    public event TMenuMeasureItemEvent OnMeasureItem { add => FOnMeasureItem = value; remove { if (FOnMeasureItem == value) FOnMeasureItem = null; } }
    internal TMenuChangeEvent get_OnChange() => FOnChange;
    internal void set_OnChange(TMenuChangeEvent Value) => FOnChange = Value;
    internal event TMenuChangeEvent OnChange { add => FOnChange = value; remove { if (FOnChange == value) FOnChange = null; } }
    /// <summary>
    /// Owner, Name, Tag, ComponentState and the free notifications all go through TComponentHelper.
    /// </summary>
    public Component Owner => TComponentHelper.get_Owner(this);
    public string Name { get => TComponentHelper.get_Name(this); set => TComponentHelper.set_Name(this, value); }
    public int Tag { get => TComponentHelper.get_Tag(this); set => TComponentHelper.set_Tag(this, value); }
    public TComponentState ComponentState => TComponentHelper.get_ComponentState(this);
    public void FreeNotification(Component AComponent) => TComponentHelper.FreeNotification(this, AComponent);
    public void RemoveFreeNotification(Component AComponent) => TComponentHelper.RemoveFreeNotification(this, AComponent);

    /// <summary>
    /// Runs the class constructor of Elrevia.Vcl.Units.Menus before the first TMenuItem exists. The
    /// instance constructor then calls UniqueCommand.
    /// </summary>
    static TMenuItem() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Menus).TypeHandle); }

    [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
    public class MenuItemRegistration : TComponentClass
    {
      public static MenuItemRegistration arz = new MenuItemRegistration();
      /// <summary>
      /// Records TMenuItem as the instance type, with TComponentClass.Instance as the class parent.
      /// </summary>
      public MenuItemRegistration() { FInstanceTypeHandle = typeof(TMenuItem).TypeHandle; FClassParent = TComponentClass.Instance; }
      /// <summary>
      /// Builds a TMenuItem owned by AOwner.
      /// </summary>
      public override object __n44d8890f883820620ec58307(Component AOwner) => new TMenuItem(AOwner);
    }
  }

  /// <summary>The base of main and popup menus: the root item, images, and shortcut lookup.</summary>
  [TUnitName("Elrevia.Vcl.Menus")]
  public class TMenu : Component, IDisposable
  {
    /// <summary>
    /// The root item. Its sub-items form the visible top level, and the root itself is never drawn
    /// or matched by FindItem.
    /// </summary>
    internal TMenuItem FItems;
    internal TCustomImageList FImages;
    internal TChangeLink FImageChangeLink;
    /// <summary>
    /// Only stored; nothing here reads it.
    /// </summary>
    internal uint FWindowHandle;
    internal bool FOwnerDraw;
    internal TMenuAutoFlag FAutoHotkeys, FAutoLineReduction;
    internal TBiDiMode FBiDiMode;
    internal TNotifyEvent FOnChange;
    public bool Disposed_;

    public TMenu(Component AOwner)
    {
      TComponentHelper.Create(this, AOwner);
      // The root item is owned by the menu. Setting FMenu is what lets root-level changes reach
      // MenuChanged.
      FItems = new TMenuItem(this);
      FItems.FMenu = this;
      FImageChangeLink = new TChangeLink();
      // Image list changes come back through ImageListChange.
      FImageChangeLink.set_OnChange(ImageListChange);
    }

    public new virtual void Dispose()
    {
      if (Disposed_) return;
      TComponentHelper.Destroying(this);
      // Freeing the root item frees the whole tree below it.
      FItems.Free();
      FImageChangeLink.Free();
      Disposed_ = true;
      base.Dispose();
    }

    /// <summary>
    /// Only changes from the current list count, and they never ask for a rebuild.
    /// </summary>
    internal void ImageListChange(object Sender) { if (Sender == FImages) MenuChanged(null, null, false); }

    protected internal virtual void MenuChanged(object Sender, TMenuItem Source, bool Rebuild)
    {
      // Sender and Source are not used here. OnChange fires for every change that reaches the
      // menu, whether or not it rebuilds.
      if (Rebuild) RebuildWindowMenu();
      if (FOnChange != null) FOnChange(this);
    }

    /// <summary>Rebuilds the top level of the WinForms menu, when there is one.</summary>
    protected internal virtual void RebuildWindowMenu() { }

    /// <summary>Runs the item whose ShortCut is the message's key, with its parents' and its
    /// actions updated first, when it and its parents are enabled.</summary>
    public virtual bool IsShortCut(ref TWMKey Message)
    {
      TShortCut ShortCut = Elrevia.Vcl.Units.Menus.ShortCutFromMessage(Message);
      // Zero means the message gives no shortcut.
      if (ShortCut == 0) return false;
      // The search also updates the action of every item it visits.
      TMenuItem Item = FItems.FindShortCut(ShortCut);
      if (Item == null) return false;
      // Every ancestor, including the root item, must be enabled. For example, a shortcut under a
      // disabled top-level item returns false, and the key is left for others.
      for (TMenuItem P = Item; P != null; P = P.FParent)
        if (!P.FEnabled) return false;
      // Returning true tells the caller the key was used.
      Item.Click();
      return true;
    }

    public TMenuItem FindItem(int Value, TFindItemKind Kind)
    {
      // Depth-first below the root: an item is tested before its own sub-items. fkShortCut
      // compares the shortcut as an int, and the first match is returned.
      TMenuItem Find(TMenuItem Parent)
      {
        for (int I = 0; I < Parent.Count; I++)
        {
          TMenuItem Item = Parent[I];
          if ((Kind == TFindItemKind.fkCommand && Item.FCommand == Value) || (Kind == TFindItemKind.fkShortCut && (int)Item.FShortCut == Value)) return Item;
          TMenuItem Sub = Find(Item);
          if (Sub != null) return Sub;
        }
        return null;
      }
      return Find(FItems);
    }

    /// <summary>
    /// The menu reports only the root's direct sub-items; each of them reports its own sub-items.
    /// </summary>
    protected internal virtual void GetChildren(TGetChildProc Proc, Component Root) { for (int I = 0; I < FItems.Count; I++) Proc(FItems[I]); }

    protected internal virtual void Notification(Component AComponent, TOperation Operation)
    {
      TComponentHelper.Notification(this, AComponent, Operation);
      // Assigning null through Images also unregisters the change link.
      if (Operation == TOperation.opRemove && AComponent == FImages) Images = null;
    }

    protected internal virtual void Loaded() => TComponentHelper.Loaded(this);
    protected internal virtual void ReadState(TReader Reader) => TComponentHelper.ReadState(this, Reader);
    protected internal virtual void SetName(string NewName) => TComponentHelper.SetName(this, NewName);

    [Browsable(false)] public TMenuItem Items => FItems;
    public TCustomImageList Images
    {
      get => FImages;
      set
      {
        // The old list is unregistered first, so it stops calling ImageListChange. Assigning
        // raises no MenuChanged.
        if (FImages != null) FImages.UnRegisterChanges(FImageChangeLink);
        FImages = value;
        if (value != null) { value.RegisterChanges(FImageChangeLink); TComponentHelper.FreeNotification(value, this); }
      }
    }
    public uint WindowHandle { get => FWindowHandle; set => FWindowHandle = value; }
    public bool OwnerDraw { get => FOwnerDraw; set => FOwnerDraw = value; }
    public TMenuAutoFlag AutoHotkeys { get => FAutoHotkeys; set => FAutoHotkeys = value; }
    public TMenuAutoFlag AutoLineReduction { get => FAutoLineReduction; set => FAutoLineReduction = value; }
    public TBiDiMode BiDiMode { get => FBiDiMode; set => FBiDiMode = value; }
    public TNotifyEvent get_OnChange() => FOnChange;
    public void set_OnChange(TNotifyEvent Value) => FOnChange = Value;
    public event TNotifyEvent OnChange { add => FOnChange = value; remove { if (FOnChange == value) FOnChange = null; } }
    public Component Owner => TComponentHelper.get_Owner(this);
    public string Name { get => TComponentHelper.get_Name(this); set => TComponentHelper.set_Name(this, value); }
    public int Tag { get => TComponentHelper.get_Tag(this); set => TComponentHelper.set_Tag(this, value); }
    public TComponentState ComponentState => TComponentHelper.get_ComponentState(this);
    public void FreeNotification(Component AComponent) => TComponentHelper.FreeNotification(this, AComponent);
    public void RemoveFreeNotification(Component AComponent) => TComponentHelper.RemoveFreeNotification(this, AComponent);

    /// <summary>
    /// Runs the class constructor of Elrevia.Vcl.Units.Menus before the first TMenu is used.
    /// </summary>
    static TMenu() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Menus).TypeHandle); }

    [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
    public class MetaTMenu : TComponentClass
    {
      public static new MetaTMenu Instance = new MetaTMenu();
      /// <summary>
      /// Records TMenu as the instance type, with TComponentClass.Instance as the class parent.
      /// </summary>
      public MetaTMenu() { FInstanceTypeHandle = typeof(TMenu).TypeHandle; FClassParent = TComponentClass.Instance; }
      /// <summary>
      /// Builds a TMenu owned by AOwner.
      /// </summary>
      public override object __n44d8890f883820620ec58307(Component AOwner) => new TMenu(AOwner);
    }
  }

  /// <summary>A form's menu bar, on a WinForms MainMenu that the form shows (TCustomForm.Menu).</summary>
  [TUnitName("Elrevia.Vcl.Menus")]
  public class TMainMenu : TMenu
  {
    /// <summary>
    /// Created on first read of WindowMenu.
    /// </summary>
    internal WF.MainMenu FWindowMenu;
    /// <summary>
    /// Only stored; nothing here reads it.
    /// </summary>
    internal bool FAutoMerge;

    public TMainMenu(Component AOwner) : base(AOwner) { }

    public override void Dispose()
    {
      if (Disposed_) return;
      // The base frees the item tree first, and the bar is disposed after it.
      base.Dispose();
      FWindowMenu?.Dispose();
    }

    /// <summary>The WinForms menu bar of this menu, made on first use.</summary>
    public WF.MainMenu WindowMenu
    {
      get
      {
        // The first read fills the bar from the root's sub-items. Later changes arrive through
        // RebuildWindowMenu.
        if (FWindowMenu == null) { FWindowMenu = new WF.MainMenu(); FItems.RebuildWindowItems(FWindowMenu.MenuItems); }
        return FWindowMenu;
      }
    }

    /// <summary>
    /// Does nothing until WindowMenu has been read once.
    /// </summary>
    protected internal override void RebuildWindowMenu() { if (FWindowMenu != null) FItems.RebuildWindowItems(FWindowMenu.MenuItems); }

    /// <summary>Adds the items of Menu to this menu bar, by group index (MDI/OLE merging).</summary>
    public void Merge(TMainMenu Menu)
    {
      // A null Menu leaves this menu unchanged.
      if (Menu == null) return;
      // The pairing is recorded on both root items before the bar is refreshed.
      FItems.FMerged = Menu.FItems;
      Menu.FItems.FMergedWith = FItems;
      RebuildWindowMenu();
    }

    public bool AutoMerge { get => FAutoMerge; set => FAutoMerge = value; }

    [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
    public class MetaTMainMenu : TMenu.MetaTMenu
    {
      public static new MetaTMainMenu Instance = new MetaTMainMenu();
      /// <summary>
      /// Records TMainMenu as the instance type, with MetaTMenu.Instance as the class parent.
      /// </summary>
      public MetaTMainMenu() { FInstanceTypeHandle = typeof(TMainMenu).TypeHandle; FClassParent = TMenu.MetaTMenu.Instance; }
      public override object __n44d8890f883820620ec58307(Component AOwner) => new TMainMenu(AOwner);
    }
  }

  /// <summary>The popup menus that are alive, so that shortcuts and commands reach them.</summary>
  [TUnitName("Elrevia.Vcl.Menus")]
  public class TPopupList : TList
  {
    /// <summary>
    /// Only stored; the Window property reads it.
    /// </summary>
    internal uint FWindow;
    public uint Window => FWindow;
  }

  /// <summary>The items whose shortcuts are being collected: a stack of TMenuItem (Delphi's
  /// TMenuItemStack over Contnrs' TStack).</summary>
  [TUnitName("Elrevia.Vcl.Menus")]
  public class TMenuItemStack : MarshalByRefObject
  {
    /// <summary>
    /// The top of the stack is the end of the list.
    /// </summary>
    internal readonly List<object> FList = new List<object>();
    public int Count => FList.Count;
    /// <summary>
    /// True when the stack holds at least ACount entries.
    /// </summary>
    public bool AtLeast(int ACount) => FList.Count >= ACount;
    public object Push(object AItem) { FList.Add(AItem); return AItem; }
    /// <summary>
    /// On an empty stack, Pop and Peek return null rather than throwing.
    /// </summary>
    public object Pop() { object R = Peek(); if (FList.Count > 0) FList.RemoveAt(FList.Count - 1); return R; }
    public object Peek() => FList.Count > 0 ? FList[FList.Count - 1] : null;
  }
}

namespace Elrevia.Vcl.Menus
{
  using System;
  using System.ComponentModel;
  using Elrevia.Delphi;
  using WF = System.Windows.Forms;

  /// <summary>A menu shown at a point (the right click on its control, or Popup(X, Y)), on a
  /// WinForms ContextMenu.</summary>
  [TUnitName("Elrevia.Vcl.Menus")]
  public class TPopupMenu : TMenu
  {
    /// <summary>
    /// The screen point given to the last Popup call.
    /// </summary>
    internal TPoint FPopupPoint;
    internal TPopupAlignment FAlignment;
    /// <summary>
    /// Starts true. This class only stores it.
    /// </summary>
    internal bool FAutoPopup = true;
    internal Component FPopupComponent;
    internal TTrackButton FTrackButton;
    internal TNotifyEvent FOnPopup, FOnClose;
    /// <summary>
    /// Created on the first Popup call and reused after that.
    /// </summary>
    internal WF.ContextMenu FWindowMenu;

    public TPopupMenu(Component AOwner) : base(AOwner)
    {
      // Every popup menu joins PopupList while it is alive.
      Elrevia.Vcl.Units.Menus.PopupList.Add(this);
    }

    public override void Dispose()
    {
      if (Disposed_) return;
      // Leaves PopupList before the base frees the item tree.
      Elrevia.Vcl.Units.Menus.PopupList.Remove(this);
      base.Dispose();
      FWindowMenu?.Dispose();
    }

    protected internal override void RebuildWindowMenu() { if (FWindowMenu != null) FItems.RebuildWindowItems(FWindowMenu.MenuItems); }

    /// <summary>
    /// Sender is passed on unchanged to OnPopup.
    /// </summary>
    protected internal virtual void DoPopup(object Sender) { if (FOnPopup != null) FOnPopup(Sender); }
    protected internal virtual void DoClose() { if (FOnClose != null) FOnClose(this); }

    /// <summary>Shows the menu at the screen point (X, Y) over the popup component's window (or
    /// the active form) and returns when it closes; a chosen item has run its Click.</summary>
    public virtual void Popup(int X, int Y)
    {
      // OnPopup runs before the actions are updated and before the items are rebuilt. A handler
      // can therefore change the items and still have them shown.
      FPopupPoint = new TPoint(X, Y);
      DoPopup(this);
      for (int I = 0; I < FItems.Count; I++) FItems[I].InitiateAction();
      if (FWindowMenu == null)
      {
        FWindowMenu = new WF.ContextMenu();
        // OnClose is raised when the ContextMenu collapses.
        FWindowMenu.Collapse += (s, e) => DoClose();
      }
      // The WinForms items are filled again on every Popup call.
      FItems.RebuildWindowItems(FWindowMenu.MenuItems);
      // The window is chosen in this order: the popup component's own window, then its parent's
      // window, then the active form, then the first open form.
      WF.Control Over = (FPopupComponent as TWinControl)?.Window ?? ((FPopupComponent as TControl)?.Parent)?.Window
        ?? WF.Form.ActiveForm ?? (WF.Application.OpenForms.Count > 0 ? WF.Application.OpenForms[0] : null);
      // If no window is found, the method returns without showing the menu. OnPopup has still run,
      // and OnClose is not raised.
      if (Over == null) return;
      // X and Y are screen coordinates and become client coordinates of the chosen window.
      System.Drawing.Point P = Over.PointToClient(new System.Drawing.Point(X, Y));
      // paRight moves the point 100 pixels to the left. paCenter is drawn the same as paLeft.
      if (FAlignment == TPopupAlignment.paRight) P.X -= 100;
      FWindowMenu.Show(Over, P);
    }

    public TPoint PopupPoint => FPopupPoint;
    public TPopupAlignment Alignment { get => FAlignment; set => FAlignment = value; }
    public bool AutoPopup { get => FAutoPopup; set => FAutoPopup = value; }
    /// <summary>
    /// Stored only. Popup uses it to choose the window.
    /// </summary>
    [Browsable(false)] public Component PopupComponent { get => FPopupComponent; set => FPopupComponent = value; }
    public TTrackButton TrackButton { get => FTrackButton; set => FTrackButton = value; }
    public TNotifyEvent get_OnPopup() => FOnPopup;
    public void set_OnPopup(TNotifyEvent Value) => FOnPopup = Value;
    public event TNotifyEvent OnPopup { add => FOnPopup = value; remove { if (FOnPopup == value) FOnPopup = null; } }
    public TNotifyEvent get_OnClose() => FOnClose;
    public void set_OnClose(TNotifyEvent Value) => FOnClose = Value;
    public event TNotifyEvent OnClose { add => FOnClose = value; remove { if (FOnClose == value) FOnClose = null; } }

    [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
    public class MetaTPopupMenu : TMenu.MetaTMenu
    {
      public static new MetaTPopupMenu Instance = new MetaTPopupMenu();
      /// <summary>
      /// Records TPopupMenu as the instance type, with MetaTMenu.Instance as the class parent.
      /// </summary>
      public MetaTPopupMenu() { FInstanceTypeHandle = typeof(TPopupMenu).TypeHandle; FClassParent = TMenu.MetaTMenu.Instance; }
      public override object __n44d8890f883820620ec58307(Component AOwner) => new TPopupMenu(AOwner);
    }
  }

  /// <summary>The unit class of Menus under its Delphi.NET 2005 spelling (members: Units.Menus).</summary>
  [TUnitName("Elrevia.Vcl.Menus")]
  public class Unit : Elrevia.Vcl.Units.Menus { }
}
