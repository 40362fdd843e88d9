/*
 * Builds the action-manager layer: a manager owns bar entries (TActionBarItem), each holding a
 * tree of client items and linked to one TCustomActionBar control whose strip items are rebuilt
 * from that tree. A change to any client climbs the owner chain to the manager, whose Changed
 * rebuilds every linked bar unless updating is held off. Bars and manager clear their links to
 * each other through free notifications. Each bar refreshes its items' text, state and images from
 * their actions when the application goes idle and when a drop-down opens, and a click runs the
 * client's action, or its OnClick when it has none.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using WF = System.Windows.Forms;

// The ActnMan / ActnMenus / ActnCtrls classes the copy names but does not declare: the action
// manager, its action clients and action bars, and the bars themselves, written on Windows Forms.
// A menu bar is a WinForms MenuStrip, a tool bar a ToolStrip; their items are made from the bar's
// action clients (caption, image index, enabled/checked/visible state of the action) and run the
// client's action when clicked.
namespace Elrevia.Vcl
{
  /// <summary>A collection of action clients owned by an action client or an action manager.</summary>
  public class TActionClientsCollection : TOwnedCollection
  {
    public TActionClientsCollection(MarshalByRefObject AOwner, ClassReference ItemClass) : base(AOwner, ItemClass) { }

    /// <summary>The manager at the root of the owner chain.</summary>
    public TCustomActionManager ActionManager
    {
      get
      {
        // Climbs owner, then that owner's collection, then its owner, while the owner is an action
        // client. Example: a sub-item collection is owned by a menu item, which sits in a bar
        // entry's collection, which sits in the TActionBars the manager owns, so the loop stops at
        // the manager. A chain ending anywhere else gives null.
        object O = FOwner;
        while (O is TActionClient C) O = C.Collection is TOwnedCollection OC ? OC.Owner : null;
        return O as TCustomActionManager;
      }
    }

    /// <summary>
    /// Any item change anywhere in the tree rebuilds all of the manager's bars; without a manager
    /// nothing happens.
    /// </summary>
    protected internal override void Update(TCollectionItem Item) { ActionManager?.Changed(); }
  }

  /// <summary>The child items of an action client.</summary>
  public partial class TActionClients : TActionClientsCollection
  {
    public TActionClients(TActionClient AOwner) : base(AOwner, TActionClientItem.MetaTActionClientItem.Instance) { }
    /// <summary>
    /// Hides the base Add to return the item type this collection creates through its item class.
    /// </summary>
    public new TActionClientItem Add() => (TActionClientItem)base.Add();
    public TActionClientItem this[int Index] { get => (TActionClientItem)get_Items(Index); }
    /// <summary>
    /// The owner given to the constructor, cast back; only a TActionClient can own this collection.
    /// </summary>
    public TActionClient ParentItem => (TActionClient)FOwner;
    /// <summary>Items not used lately are hidden (the "recently used" menus).</summary>
    public bool HideUnused { get; set; }
    public bool SmallIcons { get; set; } = true;
  }

  /// <summary>The action bars of an action manager.</summary>
  public class TActionBars : TActionClientsCollection
  {
    public TActionBars(TCustomActionManager AOwner) : base(AOwner, TActionBarItem.MetaTActionBarItem.Instance) { }
    public new TActionBarItem Add() => (TActionBarItem)base.Add();
    public TActionBarItem this[int Index] { get => (TActionBarItem)get_Items(Index); }
    /// <summary>The bars show their items' hints, with the shortcut when HintShortCuts.</summary>
    public bool ShowHints { get; set; } = true;
    public bool HintShortCuts { get; set; } = true;
  }

  /// <summary>An action list linked to a manager (its actions show in the customize dialog).</summary>
  public class TActionListItem : TCollectionItem
  {
    internal TCustomActionList FActionList;
    internal string FCaption = "";
    public TActionListItem(TCollection Collection) : base(Collection) { }
    public TCustomActionList ActionList { get => FActionList; set { FActionList = value; Changed(false); } }
    /// <summary>
    /// Its own caption when set or when no list is linked; otherwise the list's Name, read each
    /// time, so a renamed list shows its new name.
    /// </summary>
    public string Caption { get => FCaption != "" || FActionList == null ? FCaption : FActionList.Name; set => FCaption = value; }

    [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
    public class MetaTActionListItem : TCollectionItem.hd
    {
      public static new MetaTActionListItem Instance = new MetaTActionListItem();
      public MetaTActionListItem() { FInstanceTypeHandle = typeof(TActionListItem).TypeHandle; FClassParent = TCollectionItem.hd.Instance; }
      public override object __n44d8890f883820620ec58307(TCollection Collection) => new TActionListItem(Collection);
    }
  }

  public class TActionListCollection : TOwnedCollection
  {
    public TActionListCollection(TCustomActionManager AOwner) : base(AOwner, TActionListItem.MetaTActionListItem.Instance) { }
    public new TActionListItem Add() => (TActionListItem)base.Add();
    public TActionListItem this[int Index] => (TActionListItem)get_Items(Index);
  }

  /// <summary>An item that can hold child items (a bar or a menu entry).</summary>
  public class TActionClient : TCollectionItem
  {
    /// <summary>
    /// Made in the constructor and never replaced; the Items setter copies into it through Assign.
    /// </summary>
    internal TActionClients FItems;
    internal bool FVisible = true;
    internal string FCaption = "";
    internal TColor FColor = TColor.clDefault;

    public TActionClient(TCollection Collection) : base(Collection) { FItems = new TActionClients(this); }

    public TActionClients Items { get => FItems; set => FItems.Assign(value); }
    public bool HasItems => FItems != null && FItems.Count > 0;
    public virtual string Caption { get => FCaption; set { if (FCaption != value) { FCaption = value; Changed(false); } } }
    public bool Visible { get => FVisible; set { if (FVisible != value) { FVisible = value; Changed(false); } } }
    public TColor Color { get => FColor; set { FColor = value; Changed(false); } }
    public TCustomActionManager ActionManager => (Collection as TActionClientsCollection)?.ActionManager;
    /// <summary>The bar this client shows on (its own for a bar item, its parent's otherwise).</summary>
    public virtual TCustomActionBar ActionBar { get => (Collection is TActionClients C) ? C.ParentItem.ActionBar : null; set { } }

    public override void Assign(MarshalByRefObject Source)
    {
      // Fields are copied directly, without Changed, and the child tree is copied through the
      // collection's Assign.
      if (Source is TActionClient S) { FCaption = S.FCaption; FVisible = S.FVisible; FColor = S.FColor; FItems.Assign(S.FItems); }
      else base.Assign(Source);
    }

    /// <summary>
    /// The child tree is disposed before the item itself.
    /// </summary>
    public override void Dispose() { FItems.Dispose(); base.Dispose(); }

    [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
    public class wa : TCollectionItem.hd
    {
      public static wa bwx = new wa();
      public wa() { FInstanceTypeHandle = typeof(TActionClient).TypeHandle; FClassParent = TCollectionItem.hd.Instance; }
      public override object __n44d8890f883820620ec58307(TCollection Collection) => new TActionClient(Collection);
    }

    [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
    public class ActionClientClass : wa
    {
      public static new ActionClientClass Instance = new ActionClientClass();
    }
  }

  /// <summary>An entry of a bar or menu, linked to an action.</summary>
  public class TActionClientItem : TActionClient
  {
    internal TContainedAction FAction;
    /// <summary>
    /// -1 means no image of its own, so the action's ImageIndex is used.
    /// </summary>
    internal int FImageIndex = -1;
    /// <summary>
    /// 0 means no shortcut of its own, so the action's ShortCut is used.
    /// </summary>
    internal TShortCut FShortCut;
    internal TNotifyEvent FOnClick;

    public TActionClientItem(TCollection Collection) : base(Collection) { }

    public TContainedAction Action { get => FAction; set { if (FAction != value) { FAction = value; Changed(false); } } }
    /// <summary>Its own caption, else its action's.</summary>
    public override string Caption
    {
      // Example: with no caption of its own and a TCustomAction captioned "&Open", Caption reads
      // "&Open"; once "Save" is set, that wins.
      get => FCaption != "" ? FCaption : FAction is TCustomAction A ? A.Caption : "";
      set => base.Caption = value;
    }
    public int ImageIndex
    {
      // Only -1 defers to the action, and only to a TCustomAction; any other stored value is used
      // as it is.
      get => FImageIndex != -1 || !(FAction is TCustomAction A) ? FImageIndex : A.ImageIndex;
      set { if (FImageIndex != value) { FImageIndex = value; Changed(false); } }
    }
    /// <summary>
    /// Setting it raises no change, so a bar shows a new shortcut only when it next refreshes the
    /// item.
    /// </summary>
    public TShortCut ShortCut { get => FShortCut != 0 || !(FAction is TCustomAction A) ? FShortCut : A.ShortCut; set => FShortCut = value; }
    /// <summary>
    /// "-" always marks a separator; "|" does so only when no action is linked, since &amp;&amp;
    /// binds tighter than ||.
    /// </summary>
    public bool Separator => FAction == null && FCaption == "|" || FCaption == "-";
    public TActionClients ParentItems => Collection as TActionClients;
    public TNotifyEvent get_OnClick() => FOnClick;
    public void set_OnClick(TNotifyEvent Value) => FOnClick = Value;

    /// <summary>Runs the item: its action (updated first, run when enabled), else its OnClick.</summary>
    public virtual void Execute()
    {
      // Update runs first so Enabled reflects the action's current state; a contained action that
      // is not a TCustomAction always executes. OnClick runs only when no action is linked.
      if (FAction != null)
      {
        FAction.Update();
        if (!(FAction is TCustomAction A) || A.Enabled) FAction.Execute();
      }
      else if (FOnClick != null) FOnClick(this);
    }

    public override void Assign(MarshalByRefObject Source)
    {
      base.Assign(Source);
      // The base copies caption, visibility, colour and children; the action, image index and
      // shortcut follow only from another TActionClientItem.
      if (Source is TActionClientItem S) { FAction = S.FAction; FImageIndex = S.FImageIndex; FShortCut = S.FShortCut; }
    }

    [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
    public class MetaTActionClientItem : TActionClient.ActionClientClass
    {
      public static new MetaTActionClientItem Instance = new MetaTActionClientItem();
      public MetaTActionClientItem() { FInstanceTypeHandle = typeof(TActionClientItem).TypeHandle; FClassParent = TActionClient.ActionClientClass.Instance; }
      public override object __n44d8890f883820620ec58307(TCollection Collection) => new TActionClientItem(Collection);
    }
  }

  /// <summary>An action manager's bar entry: the items of one action bar.</summary>
  public class TActionBarItem : TActionClient
  {
    /// <summary>
    /// The bar control this entry feeds; the bar points back through its FActionClient.
    /// </summary>
    internal TCustomActionBar FActionBar;
    public TActionBarItem(TCollection Collection) : base(Collection) { }

    public override TCustomActionBar ActionBar { get => FActionBar; set => SetActionBar(value); }
    /// <summary>
    /// Keeps the two-way link consistent: the old bar is released only if it still points here, the
    /// new bar takes this entry as its client and this entry's manager, and its strip is rebuilt at
    /// once.
    /// </summary>
    public void SetActionBar(TCustomActionBar Value)
    {
      if (FActionBar == Value) return;
      if (FActionBar != null && FActionBar.FActionClient == this) FActionBar.FActionClient = null;
      FActionBar = Value;
      if (Value != null)
      {
        Value.FActionClient = this;
        // An entry not yet under a manager leaves the bar's manager as it was.
        if (ActionManager != null) Value.FActionManager = ActionManager;
        Value.RecreateItems();
      }
    }

    [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
    public class MetaTActionBarItem : TActionClient.ActionClientClass
    {
      public static new MetaTActionBarItem Instance = new MetaTActionBarItem();
      public MetaTActionBarItem() { FInstanceTypeHandle = typeof(TActionBarItem).TypeHandle; FClassParent = TActionClient.ActionClientClass.Instance; }
      public override object __n44d8890f883820620ec58307(TCollection Collection) => new TActionBarItem(Collection);
    }
  }

  /// <summary>An action list that also holds the action bars showing its actions.</summary>
  public class TCustomActionManager : TCustomActionList
  {
    /// <summary>
    /// One entry per bar; ResetActionBar pairs them with DefaultActionBars by index.
    /// </summary>
    internal TActionBars FActionBars;
    /// <summary>
    /// While above zero, Changed skips rebuilding.
    /// </summary>
    internal int FUpdating;

    internal TActionListCollection FLinkedActionLists;
    /// <summary>
    /// Null until set; ResetActionBar does nothing while it is null.
    /// </summary>
    internal TActionBars FDefaultActionBars;

    public TCustomActionManager(Component AOwner) : base(AOwner)
    {
      FActionBars = new TActionBars(this);
      FLinkedActionLists = new TActionListCollection(this);
    }

    public TActionBars ActionBars { get => FActionBars; set => FActionBars.Assign(value); }
    public TActionListCollection LinkedActionLists { get => FLinkedActionLists; set => FLinkedActionLists.Assign(value); }
    /// <summary>The bars as first set up (taken at the first reset), to which ResetActionBar returns.</summary>
    public TActionBars DefaultActionBars => FDefaultActionBars;

    public void FreeNotification(Component AComponent) => TComponentHelper.FreeNotification(this, AComponent);
    public void RemoveFreeNotification(Component AComponent) => TComponentHelper.RemoveFreeNotification(this, AComponent);

    /// <summary>Gives bar Index back its saved items.</summary>
    public void ResetActionBar(int Index)
    {
      // Index must be valid in both collections; otherwise the call returns with no effect.
      if (FDefaultActionBars == null || Index < 0 || Index >= FActionBars.Count || Index >= FDefaultActionBars.Count) return;
      // The live entry's items are replaced by copies of the saved ones, then its linked bar, if
      // any, is rebuilt.
      FActionBars[Index].Items.Assign(FDefaultActionBars[Index].Items);
      FActionBars[Index].ActionBar?.RecreateItems();
    }

    /// <summary>Forgets which items were used lately: every hidden-unused item shows again.</summary>
    public void ResetUsageData()
    {
      // Only each entry's top-level item collection is reset; nested collections keep their
      // setting.
      for (int I = 0; I < FActionBars.Count; I++) FActionBars[I].Items.HideUnused = false;
      Changed();
    }

    /// <summary>Rebuilds the bars after their clients changed.</summary>
    protected internal virtual void Changed()
    {
      if (FUpdating > 0) return;
      // Entries without a bar are skipped; each linked bar clears and rebuilds its whole strip.
      for (int I = 0; I < FActionBars.Count; I++) FActionBars[I].ActionBar?.RecreateItems();
    }

    /// <summary>
    /// An action list change also rebuilds the bars, so added or removed actions show up on them.
    /// </summary>
    protected internal override void Change() { base.Change(); Changed(); }

    protected internal override void Notification(Component AComponent, TOperation Operation)
    {
      base.Notification(AComponent, Operation);
      // The field is cleared directly rather than through SetActionBar, so nothing rebuilds the
      // bar that is going away.
      if (Operation == TOperation.opRemove && AComponent is TCustomActionBar B)
        for (int I = 0; I < FActionBars.Count; I++) if (FActionBars[I].FActionBar == B) FActionBars[I].FActionBar = null;
    }

    public override void Dispose()
    {
      // Disposed_ makes a second call do nothing.
      if (Disposed_) return;
      // Each linked bar forgets the manager before the entries go, so its later refreshes do not
      // read the disposed manager's images.
      for (int I = 0; I < FActionBars.Count; I++) if (FActionBars[I].FActionBar != null) FActionBars[I].FActionBar.FActionManager = null;
      FActionBars.Dispose();
      base.Dispose();
    }

    [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
    public class MetaTCustomActionManager : TCustomActionList.li
    {
      public static MetaTCustomActionManager Instance = new MetaTCustomActionManager();
      public MetaTCustomActionManager() { FInstanceTypeHandle = typeof(TCustomActionManager).TypeHandle; FClassParent = TCustomActionList.li.bcv; }
      public override object __n44d8890f883820620ec58307(Component AOwner) => new TCustomActionManager(AOwner);
    }
  }

  public class TActionManager : TCustomActionManager
  {
    public TActionManager(Component AOwner) : base(AOwner) { }

    [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
    public class MetaTActionManager : TCustomActionManager.MetaTCustomActionManager
    {
      public static new MetaTActionManager Instance = new MetaTActionManager();
      public MetaTActionManager() { FInstanceTypeHandle = typeof(TActionManager).TypeHandle; FClassParent = TCustomActionManager.MetaTCustomActionManager.Instance; }
      public override object __n44d8890f883820620ec58307(Component AOwner) => new TActionManager(AOwner);
    }
  }

  /// <summary>A bar that shows the items of its action client (ActionClient, set through the
  /// manager's ActionBars[i].ActionBar or ActionManager + the bar's own ActionClient).</summary>
  public partial class TCustomActionBar : TCustomControl
  {
    /// <summary>
    /// The client whose items the strip shows; set by TActionBarItem.SetActionBar or by the
    /// ActionClient setter.
    /// </summary>
    internal TActionClient FActionClient;
    internal TCustomActionManager FActionManager;
    /// <summary>
    /// True while RecreateItems runs, so a rebuild started from inside it returns at once.
    /// </summary>
    internal bool FRebuilding;

    /// <summary>The user may hide the bar from the customize dialog.</summary>
    public bool AllowHiding { get; set; } = true;
    /// <summary>The bar is being customized (its items may be dragged).</summary>
    public new bool DesignMode { get; set; }

    /// <summary>
    /// Aligned to the top and 24 pixels high until changed.
    /// </summary>
    public TCustomActionBar(Component AOwner) : base(AOwner)
    {
      Align = TAlign.alTop;
      Height = 24;
    }

    /// <summary>True when the bar may be changed by a designer.</summary>
    public bool Designable => (TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0;
    /// <summary>
    /// A TActionBarItem goes through SetActionBar so both sides of the link are set; any other
    /// client is just stored and the strip rebuilt.
    /// </summary>
    public TActionClient ActionClient { get => FActionClient; set { if (value is TActionBarItem B) B.SetActionBar(this); else { FActionClient = value; RecreateItems(); } } }
    public TCustomActionManager ActionManager
    {
      get => FActionManager;
      // Setting null only drops this bar's reference, and the manager's entry stays. Otherwise the
      // bar asks to be told when the manager is freed and, unless an entry already points at it,
      // adds one and links itself, which also rebuilds its items.
      set
      {
        if (FActionManager == value) return;
        FActionManager = value;
        if (value == null) return;
        TComponentHelper.FreeNotification(value, this);
        for (int I = 0; I < value.ActionBars.Count; I++) if (value.ActionBars[I].ActionBar == this) return;
        value.ActionBars.Add().SetActionBar(this);
      }
    }

    protected internal override void Notification(Component AComponent, TOperation Operation)
    {
      base.Notification(AComponent, Operation);
      // When the manager is freed the bar drops both links and rebuilds to an empty strip.
      if (Operation == TOperation.opRemove && AComponent == FActionManager) { FActionManager = null; FActionClient = null; RecreateItems(); }
    }

    /// <summary>The WinForms strip standing for the bar's window.</summary>
    protected virtual WF.ToolStrip CreateStrip() => new WF.ToolStrip { GripStyle = WF.ToolStripGripStyle.Hidden };

    protected internal override void CreateParams(ref TCreateParams Params)
    {
      base.CreateParams(ref Params);
      // Names the window class registered in the static constructor, so this control's window is
      // the strip from CreateStrip.
      CreateSubClass(ref Params, "TCustomActionBar");
    }

    protected internal override void CreateWnd()
    {
      base.CreateWnd();
      // Items can be built only once the strip exists; before that RecreateItems returns early.
      RecreateItems();
      // FIdleHooked keeps a recreated window from subscribing the handler twice.
      if (!FIdleHooked) { WF.Application.Idle += IdleUpdate; FIdleHooked = true; }
    }

    internal bool FIdleHooked;
    /// <summary>
    /// The image index last given to each strip item, so RefreshItem fetches an image only when it
    /// changes; cleared on each rebuild together with the items.
    /// </summary>
    internal System.Collections.Generic.Dictionary<WF.ToolStripItem, int> FShownImages = new System.Collections.Generic.Dictionary<WF.ToolStripItem, int>();

    /// <summary>As Delphi updates action controls when the application is idle, the bar's own
    /// items (buttons, menu headers) take their actions' state then.</summary>
    internal void IdleUpdate(object Sender, EventArgs E)
    {
      // Nothing is refreshed once disposed, before the strip exists or while it is hidden. Only
      // top-level items are refreshed here; drop-down items refresh when their menu opens.
      if (Disposed_ || !(FWindow is WF.ToolStrip S) || !S.Visible) return;
      Guard(() => { foreach (WF.ToolStripItem It in S.Items) RefreshItem(It); });
    }

    public override void Dispose()
    {
      // Application.Idle is static and holds the handler, so it is removed here or the disposed
      // bar would still be called.
      if (FIdleHooked) { WF.Application.Idle -= IdleUpdate; FIdleHooked = false; }
      base.Dispose();
    }

    static TCustomActionBar()
    {
      // Runs before any bar is made, so every subclass's window is built through its own
      // CreateStrip override.
      TWinControl.RegisterWindowClass("TCustomActionBar", (TWinControl C, ref TCreateParams P) =>
      {
        var S = ((TCustomActionBar)C).CreateStrip();
        // The strip neither docks nor sizes itself; Stretch fills the bar's width, and items that
        // do not fit move into the overflow menu.
        S.Dock = WF.DockStyle.None; S.AutoSize = false; S.Stretch = true; S.CanOverflow = true;
        return S;
      });
    }

    /// <summary>Rebuilds the strip's items from the action client's items.</summary>
    public virtual void RecreateItems()
    {
      var S = FWindow as WF.ToolStrip;
      // No strip yet, or a rebuild already running: return without changes.
      if (S == null || FRebuilding) return;
      FRebuilding = true;
      try
      {
        // Layout is suspended so clearing and refilling the strip lays it out once.
        S.SuspendLayout();
        S.Items.Clear();
        FShownImages.Clear();
        // A bar without a client ends up empty.
        if (FActionClient != null)
          for (int I = 0; I < FActionClient.Items.Count; I++)
          {
            var It = MakeItem(FActionClient.Items[I], true);
            if (It != null) S.Items.Add(It);
          }
        S.ResumeLayout();
      }
      finally { FRebuilding = false; }
    }

    /// <summary>A strip item for a client: a button (tool bar) or a menu item with its sub-items.</summary>
    protected virtual WF.ToolStripItem MakeItem(TActionClientItem Client, bool TopLevel)
    {
      // Hidden clients get no strip item at all; a later change to Visible reaches the bar through
      // the manager's rebuild.
      if (!Client.Visible) return null;
      if (Client.Separator) return new WF.ToolStripSeparator();
      // Top-level items of a bar that is not a menu bar are buttons; menu bars and every nested
      // level use menu items.
      WF.ToolStripItem It = TopLevel && !(this is TCustomActionMenuBar) ? new WF.ToolStripButton() : (WF.ToolStripItem)new WF.ToolStripMenuItem();
      // Tag is how RefreshItem finds the client again.
      It.Tag = Client;
      RefreshItem(It);
      // A menu item with children opens its drop-down rather than running the client, so it gets
      // no Click handler, and its children are refreshed each time it opens. A top-level button
      // with children gets a Click handler and shows no children.
      if (It is WF.ToolStripMenuItem M && Client.HasItems)
      {
        for (int I = 0; I < Client.Items.Count; I++) { var Sub = MakeItem(Client.Items[I], false); if (Sub != null) M.DropDownItems.Add(Sub); }
        M.DropDownOpening += (s, e) => { foreach (WF.ToolStripItem D in M.DropDownItems) RefreshItem(D); };
      }
      else It.Click += (s, e) => ItemClick(Client);
      return It;
    }

    /// <summary>Takes the client's and its action's current caption, state and image.</summary>
    protected virtual void RefreshItem(WF.ToolStripItem It)
    {
      var Client = It.Tag as TActionClientItem;
      // Separators and any item without a client in Tag are left alone.
      if (Client == null) return;
      // The action is updated before it is read so its enabled, checked and visible states are
      // current.
      Client.Action?.Update();
      var A = Client.Action as TCustomAction;
      It.Text = Client.Caption;
      // Only the short part of the action's hint becomes the tooltip; no action means no tooltip.
      It.ToolTipText = A != null ? Elrevia.Vcl.Controls.Unit.GetShortHint(A.Hint) : "";
      It.Enabled = A == null || A.Enabled;
      It.Visible = Client.Visible && (A == null || A.Visible);
      if (It is WF.ToolStripMenuItem M)
      {
        M.Checked = A != null && A.Checked;
        M.ShortcutKeyDisplayString = Client.ShortCut != 0 ? Elrevia.Vcl.Units.Menus.ShortCutToText(Client.ShortCut) : null;
      }
      TCustomImageList Images = FActionManager?.Images;
      // No image list, or an index at or past its count, means no image. Example: with 5 images,
      // ImageIndex 7 shows none and ImageIndex 2 shows image 2.
      int Index = Images != null && Client.ImageIndex < Images.Count ? Client.ImageIndex : -1;
      int Shown;
      // The image is replaced only when the chosen index differs from the one last shown on this
      // item.
      if (!FShownImages.TryGetValue(It, out Shown) || Shown != Index)
      {
        FShownImages[It] = Index;
        It.Image = Index >= 0 ? Images.GetImage(Index) : null;
      }
    }

    /// <summary>Runs a clicked client; an exception goes to Application.HandleException.</summary>
    protected virtual void ItemClick(TActionClientItem Client)
    {
      // The exception is recorded as the current one and handed to the application's handler, so
      // it does not leave the WinForms click event.
      try { Client.Execute(); }
      catch (Exception E)
      {
        Elrevia.Delphi.Units.System.CurrentDelphiException = E;
        Elrevia.Vcl.Forms.Unit.Application.HandleException(this);
      }
    }

    [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
    public class MetaTCustomActionBar : TCustomControl.kk
    {
      public static MetaTCustomActionBar Instance = new MetaTCustomActionBar();
      public MetaTCustomActionBar() { FInstanceTypeHandle = typeof(TCustomActionBar).TypeHandle; FClassParent = TCustomControl.kk.bby; }
      public override object __n44d8890f883820620ec58307(Component AOwner) => new TCustomActionBar(AOwner);
    }
  }

  /// <summary>A bar whose items are menus.</summary>
  public class TCustomActionMenuBar : TCustomActionBar
  {
    public TCustomActionMenuBar(Component AOwner) : base(AOwner) { }
    /// <summary>How menus open; WinForms' drop-downs open at once whatever it says.</summary>
    internal TAnimationStyle AnimationStyle { get; set; }
    protected override WF.ToolStrip CreateStrip() => new WF.MenuStrip();
    /// <summary>Closes an open drop-down.</summary>
    public virtual void CloseMenu() { if (FWindow is WF.MenuStrip M) foreach (WF.ToolStripItem I in M.Items) (I as WF.ToolStripMenuItem)?.HideDropDown(); }

    [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
    public class MetaTCustomActionMenuBar : TCustomActionBar.MetaTCustomActionBar
    {
      public static new MetaTCustomActionMenuBar Instance = new MetaTCustomActionMenuBar();
      public MetaTCustomActionMenuBar() { FInstanceTypeHandle = typeof(TCustomActionMenuBar).TypeHandle; FClassParent = TCustomActionBar.MetaTCustomActionBar.Instance; }
      public override object __n44d8890f883820620ec58307(Component AOwner) => new TCustomActionMenuBar(AOwner);
    }
  }

  /// <summary>The main menu bar of a form.</summary>
  public class TCustomActionMainMenuBar : TCustomActionMenuBar
  {
    public TCustomActionMainMenuBar(Component AOwner) : base(AOwner) { }
    /// <summary>MDI frames only: nothing to merge on a form without MDI children.</summary>
    public virtual void MDIChildRestored() { }
    public virtual void GetActiveMDIChild() { }

    [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
    public class MetaTCustomActionMainMenuBar : TCustomActionMenuBar.MetaTCustomActionMenuBar
    {
      public static new MetaTCustomActionMainMenuBar Instance = new MetaTCustomActionMainMenuBar();
      public MetaTCustomActionMainMenuBar() { FInstanceTypeHandle = typeof(TCustomActionMainMenuBar).TypeHandle; FClassParent = TCustomActionMenuBar.MetaTCustomActionMenuBar.Instance; }
      public override object __n44d8890f883820620ec58307(Component AOwner) => new TCustomActionMainMenuBar(AOwner);
    }
  }

  public class TActionMainMenuBar : TCustomActionMainMenuBar
  {
    public TActionMainMenuBar(Component AOwner) : base(AOwner) { }

    [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
    public class MetaTActionMainMenuBar : TCustomActionMainMenuBar.MetaTCustomActionMainMenuBar
    {
      public static new MetaTActionMainMenuBar Instance = new MetaTActionMainMenuBar();
      public MetaTActionMainMenuBar() { FInstanceTypeHandle = typeof(TActionMainMenuBar).TypeHandle; FClassParent = TCustomActionMainMenuBar.MetaTCustomActionMainMenuBar.Instance; }
      public override object __n44d8890f883820620ec58307(Component AOwner) => new TActionMainMenuBar(AOwner);
    }
  }

  /// <summary>A bar whose top-level items are buttons (those with sub-items drop down).</summary>
  public class TCustomActionToolBar : TCustomActionBar
  {
    public TCustomActionToolBar(Component AOwner) : base(AOwner) { }

    protected override WF.ToolStripItem MakeItem(TActionClientItem Client, bool TopLevel)
    {
      // Top-level visible clients with children become drop-down buttons whose children are built
      // as menu items, since TopLevel is false below; every other client takes the base path.
      if (TopLevel && Client.HasItems && Client.Visible && !Client.Separator)
      {
        var D = new WF.ToolStripDropDownButton { Tag = Client };
        RefreshItem(D);
        for (int I = 0; I < Client.Items.Count; I++) { var Sub = MakeItem(Client.Items[I], false); if (Sub != null) D.DropDownItems.Add(Sub); }
        // Children are refreshed each time the drop-down opens; the button has no Click handler,
        // so clicking it only opens the list.
        D.DropDownOpening += (s, e) => { foreach (WF.ToolStripItem It in D.DropDownItems) RefreshItem(It); };
        return D;
      }
      return base.MakeItem(Client, TopLevel);
    }

    [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
    public class MetaTCustomActionToolBar : TCustomActionBar.MetaTCustomActionBar
    {
      public static new MetaTCustomActionToolBar Instance = new MetaTCustomActionToolBar();
      public MetaTCustomActionToolBar() { FInstanceTypeHandle = typeof(TCustomActionToolBar).TypeHandle; FClassParent = TCustomActionBar.MetaTCustomActionBar.Instance; }
      public override object __n44d8890f883820620ec58307(Component AOwner) => new TCustomActionToolBar(AOwner);
    }
  }

  public class TActionToolBar : TCustomActionToolBar
  {
    public TActionToolBar(Component AOwner) : base(AOwner) { }

    [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
    public class MetaTActionToolBar : TCustomActionToolBar.MetaTCustomActionToolBar
    {
      public static new MetaTActionToolBar Instance = new MetaTActionToolBar();
      public MetaTActionToolBar() { FInstanceTypeHandle = typeof(TActionToolBar).TypeHandle; FClassParent = TCustomActionToolBar.MetaTCustomActionToolBar.Instance; }
      public override object __n44d8890f883820620ec58307(Component AOwner) => new TActionToolBar(AOwner);
    }
  }
}

namespace Elrevia.Vcl
{
  using System;
  using System.ComponentModel;
  using Elrevia.Delphi;

  /// <summary>Told when a bar changes while it is being designed.</summary>
  public interface IActionBarDesigner { void Modified(TCustomActionBar ActionBar); }

  /// <summary>A look of the action bars, registered by name (ActnMenus.RegisterActnBarStyle).</summary>
  public abstract class TActionBarStyleEx
  {
    public abstract string GetStyleName();
  }

  /// <summary>The XP look (XPStyleActnCtrls): the bars here draw with WinForms' own renderer.</summary>
  public class TXPStyleActionBars : TActionBarStyleEx
  {
    public override string GetStyleName() => "XP Style";
  }

  /// <summary>The registered styles: name -> TActionBarStyleEx.</summary>
  public class TActionBarStyleList : TStringList { }

  /// <summary>The open action menus (ActnMenus.MenuList).</summary>
  public class TMenuList : TList
  {
    /// <summary>
    /// The stored entry is cast, so only menu bars may be added.
    /// </summary>
    public new TCustomActionMenuBar this[int Index] => (TCustomActionMenuBar)base[Index];
  }

  /// <summary>A message seen by the action menus' window hook.</summary>
  public struct HookMessage { public tagCWPSTRUCT Msg; }

  /// <summary>A drop-down action menu.</summary>
  public class TCustomActionPopupMenu : TCustomActionMenuBar
  {
    public TCustomActionPopupMenu(Component AOwner) : base(AOwner) { }
  }

  /// <summary>The colours an action bar is drawn with.</summary>
  public class TCustomActionBarColorMap : Component, IDisposable
  {
    public bool Disposed_;
    /// <summary>
    /// The component is registered with its owner before the default colours are set; no handler is
    /// attached yet, so none is called here.
    /// </summary>
    public TCustomActionBarColorMap(Component AOwner) { TComponentHelper.Create(this, AOwner); UpdateColors(); }
    public new virtual void Dispose() { if (Disposed_) return; TComponentHelper.Destroying(this); Disposed_ = true; base.Dispose(); }
    public TColor Color { get; set; }
    public TColor MenuColor { get; set; }
    public TColor FontColor { get; set; }
    public TColor HotColor { get; set; }
    public TColor HotFontColor { get; set; }
    public TColor SelectedColor { get; set; }
    public TColor SelectedFontColor { get; set; }
    public TColor BtnSelectedColor { get; set; }
    public TColor BtnSelectedFont { get; set; }
    public TColor DisabledColor { get; set; }
    public TColor DisabledFontColor { get; set; }
    public TColor DisabledFontShadow { get; set; }
    public TColor FrameTopLeftInner { get; set; }
    public TColor FrameTopLeftOuter { get; set; }
    public TColor FrameBottomRightInner { get; set; }
    public TColor FrameBottomRightOuter { get; set; }
    public TColor HighlightColor { get; set; }
    public TColor ShadowColor { get; set; }
    public TColor UnusedColor { get; set; }
    public TColor BtnFrameColor { get; set; }
    internal TNotifyEvent FOnColorChange;
    public TNotifyEvent get_OnColorChange() => FOnColorChange;
    public void set_OnColorChange(TNotifyEvent Value) => FOnColorChange = Value;
    /// <summary>
    /// Holds one handler only: adding replaces any earlier one, and removing clears it only when
    /// the same delegate is given.
    /// </summary>
    public event TNotifyEvent OnColorChange { add => FOnColorChange = value; remove { if (FOnColorChange == value) FOnColorChange = null; } }

    /// <summary>Sets the classic (system) colours; a map class overrides it with its own set.</summary>
    public virtual void UpdateColors()
    {
      Color = TColor.clBtnFace; MenuColor = TColor.clMenu; FontColor = TColor.clMenuText;
      HotColor = TColor.clHighlight; HotFontColor = TColor.clHighlightText;
      SelectedColor = TColor.clHighlight; SelectedFontColor = TColor.clHighlightText;
      BtnSelectedColor = TColor.clBtnFace; BtnSelectedFont = TColor.clWindowText;
      DisabledColor = TColor.clBtnFace; DisabledFontColor = TColor.clGrayText; DisabledFontShadow = TColor.clBtnHighlight;
      FrameTopLeftInner = TColor.clBtnHighlight; FrameTopLeftOuter = TColor.clBtnFace;
      FrameBottomRightInner = TColor.clBtnShadow; FrameBottomRightOuter = TColor.cl3DDkShadow;
      HighlightColor = TColor.clBtnHighlight; ShadowColor = TColor.clBtnShadow; UnusedColor = TColor.clBtnFace;
      BtnFrameColor = TColor.clBtnShadow;
      // Raised once, after every colour is set.
      if (FOnColorChange != null) FOnColorChange(this);
    }

    [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
    public class xf : TComponentClass
    {
      public static xf bxe = new xf();
      public xf() { FInstanceTypeHandle = typeof(TCustomActionBarColorMap).TypeHandle; FClassParent = TComponentClass.Instance; }
      public override object __n44d8890f883820620ec58307(Component AOwner) => new TCustomActionBarColorMap(AOwner);
    }

    [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
    public class ColorMapClass : xf
    {
      public static new ColorMapClass Instance = new ColorMapClass();
    }
  }
}

namespace Elrevia.Vcl
{
  using System;
  using System.ComponentModel;
  using Elrevia.Delphi;

  /// <summary>A control standing for one action client on a bar: shows the client's caption and
  /// runs the client when clicked.</summary>
  public class TCustomActionControl : TGraphicControl
  {
    internal TActionClientItem FActionClient;
    internal TCustomActionBar FActionBar;

    /// <summary>
    /// Keeps the current position and sets a 60 by 22 size.
    /// </summary>
    public TCustomActionControl(Component AOwner) : base(AOwner) { SetBounds(Left, Top, 60, 22); }

    public TActionClientItem ActionClient
    {
      get => FActionClient;
      // Caption and Action are copied when the client is set; later changes to the client are not
      // followed.
      set { FActionClient = value; if (value != null) { Caption = value.Caption; Action = value.Action; } Invalidate(); }
    }
    public TCustomActionBar ActionBar { get => FActionBar; set => FActionBar = value; }
    public bool Separator => FActionClient != null && FActionClient.Separator;

    protected internal override void Click()
    {
      // A client with no action runs its own Execute, which calls its OnClick; with an action, the
      // base click handling is used.
      if (FActionClient != null && FActionClient.Action == null) FActionClient.Execute();
      else base.Click();
    }

    protected internal override void Paint()
    {
      Canvas.Brush.Color = Color;
      Canvas.FillRect(ClientRect);
      // A separator draws only a horizontal line across the middle, 2 pixels in from each side.
      if (Separator) { Canvas.Pen.Color = TColor.clBtnShadow; Canvas.MoveTo(2, Height / 2); Canvas.LineTo(Width - 2, Height / 2); return; }
      Canvas.Font = Font;
      Canvas.Font.Color = Enabled ? TColor.clBtnText : TColor.clGrayText;
      string S = Caption;
      // The text is centred vertically with ampersands removed. Example: Height 22 and a text
      // height of 14 give y = 4.
      Canvas.TextOut(4, (Height - Canvas.TextHeight(S)) / 2, S.Replace("&", ""));
    }

    [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
    public class ActionControlClass : TGraphicControl.vh
    {
      public static ActionControlClass Instance = new ActionControlClass();
      public ActionControlClass() { FInstanceTypeHandle = typeof(TCustomActionControl).TypeHandle; FClassParent = TGraphicControl.vh.bvk; }
      public override object __n44d8890f883820620ec58307(Component AOwner) => new TCustomActionControl(AOwner);
    }
  }
}

namespace Elrevia.Vcl
{
  using System;
  using System.ComponentModel;

  /// <summary>The tool bar the customize dialog shows a bar's items on while they are edited.</summary>
  public class TCustomizeActionToolBar : TActionToolBar
  {
    public TCustomizeActionToolBar(Component AOwner) : base(AOwner) { }

    [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
    public class yb : TActionToolBar.MetaTActionToolBar
    {
      public static yb cbm = new yb();
      public yb() { FInstanceTypeHandle = typeof(TCustomizeActionToolBar).TypeHandle; FClassParent = TActionToolBar.MetaTActionToolBar.Instance; }
      public override object __n44d8890f883820620ec58307(Component AOwner) => new TCustomizeActionToolBar(AOwner);
    }
  }
}
