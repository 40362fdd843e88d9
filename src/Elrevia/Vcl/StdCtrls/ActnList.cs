// The ActnList unit's classes that the copy lacks: TContainedAction, TCustomAction, TAction,
// TCustomActionList (the copy's TActionList derives from it), TActionLink, TShortCutList; and the
// ActnList unit class. An action runs from its clients (menu items, buttons) through their action
// links, and from its shortcut through TCustomActionList.IsShortCut.
global using TActionList = Elrevia.Vcl.ActnList.TActionList;
global using TActionEvent = Elrevia.Vcl.ActnList.TActionEvent;
global using THintEvent = Elrevia.Vcl.ActnList.THintEvent;
global using TActionListState = Elrevia.Vcl.ActnList.TActionListState;

namespace Elrevia.Vcl
{
  using System;
  using System.ComponentModel;
  using System.Runtime.CompilerServices;
  using Elrevia.Delphi;

  [TClassRef(typeof(TBasicAction))]
  [TAlias(typeof(TBasicAction.km))]
  public class TBasicActionClass : TAliasTypeBase
  {
    public Type GetOriginalType() => typeof(TBasicAction.km);
  }

  /// <summary>The link from an action to one client; a client's link overrides the setters of
  /// the properties it shows (menu item: TMenuActionLink, control: TControlActionLink).</summary>
  [TUnitName("Elrevia.Vcl.ActnList")]
  public class TActionLink : TBasicActionLink
  {
    public TActionLink(object AClient) : base(AClient) { }

    /// <summary>
    /// A link counts as linked only while its action is a TCustomAction. Every Is...Linked answer
    /// defaults to that, so a client link can override a single one to stop following just that
    /// property.
    /// </summary>
    protected internal virtual bool IsLinked() => Action is TCustomAction;
    protected internal virtual bool IsAutoCheckLinked() => IsLinked();
    protected internal virtual bool IsCaptionLinked() => IsLinked();
    protected internal virtual bool IsCheckedLinked() => IsLinked();
    protected internal virtual bool IsEnabledLinked() => IsLinked();
    protected internal virtual bool IsGroupIndexLinked() => IsLinked();
    protected internal virtual bool IsHelpContextLinked() => IsLinked();
    protected internal virtual bool IsHintLinked() => IsLinked();
    protected internal virtual bool IsImageIndexLinked() => IsLinked();
    protected internal virtual bool IsShortCutLinked() => IsLinked();
    protected internal virtual bool IsVisibleLinked() => IsLinked();
    /// <summary>
    /// These setters do nothing here. TCustomAction's property setters call them on every
    /// TActionLink client, so a client's link takes over a value only by overriding the setter for
    /// a property it shows.
    /// </summary>
    protected internal virtual void SetAutoCheck(bool Value) { }
    protected internal virtual void SetCaption(string Value) { }
    protected internal virtual void SetChecked(bool Value) { }
    protected internal virtual void SetEnabled(bool Value) { }
    protected internal virtual void SetGroupIndex(int Value) { }
    protected internal virtual void SetHelpContext(THelpContext Value) { }
    protected internal virtual void SetHelpType(THelpType Value) { }
    protected internal virtual void SetHelpKeyword(string Value) { }
    protected internal virtual void SetHint(string Value) { }
    protected internal virtual void SetImageIndex(int Value) { }
    protected internal virtual void SetShortCut(TShortCut Value) { }
    protected internal virtual void SetVisible(bool Value) { }

    [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
    public class un : TBasicActionLink.ko
    {
      public static un buq = new un();
      /// <summary>
      /// Describes TActionLink at run time: it records TActionLink's type handle, names
      /// TBasicActionLink.ko.bri as its parent, and its factory override builds a new TActionLink
      /// for the given client.
      /// </summary>
      public un() { FInstanceTypeHandle = typeof(TActionLink).TypeHandle; FClassParent = TBasicActionLink.ko.bri; }
      public override object __n44d8890f883820620ec58307(object AClient) => new TActionLink(AClient);
    }

    [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
    public class qx : un
    {
      /// <summary>
      /// Adds only a static instance; its constructor is un's, so it describes TActionLink as well.
      /// </summary>
      public static qx Instance = new qx();
    }
  }

  [TUnitName("Elrevia.Vcl.ActnList")]
  public class TContainedAction : TBasicAction
  {
    internal string FCategory = "";
    /// <summary>
    /// Only TCustomActionList.AddAction sets this field and only RemoveAction clears it; the
    /// ActionList setter goes through those two methods rather than writing the field itself.
    /// </summary>
    internal TCustomActionList FActionList;

    public TContainedAction(Component AOwner) : base(AOwner) { }

    // TBasicAction's OnUpdate as the accessor pair the copy's actions re-publish through base.
    public TNotifyEvent get_OnUpdate() => FOnUpdate;
    public void set_OnUpdate(TNotifyEvent Value) => FOnUpdate = Value;

    /// <summary>
    /// Leaves the list before the base disposal, so the list's FActions never holds a disposed
    /// action. The Disposed_ check turns a second call into a no-op.
    /// </summary>
    public override void Dispose()
    {
      if (Disposed_) return;
      if (FActionList != null) FActionList.RemoveAction(this);
      base.Dispose();
    }

    /// <summary>
    /// When the action is streamed in as a child of an action list, it joins that list through the
    /// ActionList setter, which calls AddAction.
    /// </summary>
    protected internal override void ReadState(TReader Reader)
    {
      base.ReadState(Reader);
      if (Reader.Parent is TCustomActionList L) ActionList = L;
    }

    /// <summary>
    /// While the action is in a list, the list is its streaming parent, so the action is written
    /// out as a child of that list.
    /// </summary>
    public override Component GetParentComponent() => FActionList != null ? FActionList : base.GetParentComponent();
    public override bool HasParent() => FActionList != null || base.HasParent();
    protected internal override void SetParentComponent(Component AParent)
    {
      // Ignored while loading, because ReadState attaches loaded actions. Outside loading, a
      // parent that is not an action list gives null, which detaches the action from its current
      // list.
      if ((ComponentState & TComponentState.csLoading) == 0) ActionList = AParent as TCustomActionList;
    }

    /// <summary>The action list's OnExecute first; when it does not handle the action, the
    /// action's own OnExecute.</summary>
    public override bool Execute() => (FActionList != null && FActionList.ExecuteAction(this)) || base.Execute();

    /// <summary>
    /// Uses the same order as Execute. The list's OnUpdate runs first, and the action's own update
    /// runs only when the list did not handle the action or there is no list.
    /// </summary>
    public override bool Update() => (FActionList != null && FActionList.UpdateAction(this)) || base.Update();

    /// <summary>
    /// A change of category tells the whole list through Change, which also calls Change on each of
    /// its actions. Assigning the current value does nothing.
    /// </summary>
    public string Category { get => FCategory; set { if (FCategory != value) { FCategory = value; if (FActionList != null) FActionList.Change(); } } }
    public TCustomActionList ActionList
    {
      get => FActionList;
      set
      {
        // Assigning the current list does nothing. Otherwise the action leaves the old list and
        // then joins the new one, and null simply detaches it.
        if (value != FActionList)
        {
          if (FActionList != null) FActionList.RemoveAction(this);
          if (value != null) value.AddAction(this);
        }
      }
    }
    [Browsable(false)]
    public int Index
    {
      // Gives the position in the owning list's FActions, which is also the streaming order; gives
      // -1 when the action is in no list.
      get => FActionList != null ? FActionList.FActions.IndexOf(this) : -1;
      set
      {
        int Cur = Index;
        // The new position is clamped to the list. For example, with three actions, Index = 10
        // moves the action to 2 and Index = -5 moves it to 0. Nothing happens outside a list.
        if (Cur >= 0 && value != Cur) { FActionList.FActions.Move(Cur, Math.Max(0, Math.Min(value, FActionList.FActions.Count - 1))); FActionList.Change(); }
      }
    }

    [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
    public class lh : TBasicAction.km
    {
      public static lh Instance = new lh();
      /// <summary>
      /// Describes TContainedAction at run time with TBasicAction.km.bqz as its parent; the factory
      /// override creates a TContainedAction for the given owner.
      /// </summary>
      public lh() { FInstanceTypeHandle = typeof(TContainedAction).TypeHandle; FClassParent = TBasicAction.km.bqz; }
      public override object __n44d8890f883820620ec58307(Component AOwner) => new TContainedAction(AOwner);
    }
  }

  /// <summary>The secondary shortcuts of an action: texts, each with its TShortCut as object.</summary>
  [TUnitName("Elrevia.Vcl.ActnList")]
  public class TShortCutList : TStringList
  {
    /// <summary>
    /// Stores each text together with the shortcut that TextToShortCut parses from it, so lookups
    /// compare shortcut values, not texts.
    /// </summary>
    public override int Add(string S) => AddObject(S, Elrevia.Vcl.Units.Menus.TextToShortCut(S));
    /// <summary>
    /// An entry whose object is not a TShortCut reads as 0.
    /// </summary>
    public TShortCut get_ShortCuts(int Index) => Objects[Index] is TShortCut C ? C : 0;
    public int IndexOfShortCut(TShortCut ShortCut)
    {
      // Linear search that returns the first matching entry, or -1 when none matches.
      for (int I = 0; I < Count; I++) if (get_ShortCuts(I) == ShortCut) return I;
      return -1;
    }
  }

  [TUnitName("Elrevia.Vcl.ActnList")]
  public class TCustomAction : TContainedAction
  {
    /// <summary>
    /// Enabled, Visible and DisableIfNoHandler start true. FChecking guards the Checked setter
    /// against re-entry. FSavedEnabledState holds Enabled while the list is in asSuspendedEnabled.
    /// </summary>
    internal bool FAutoCheck, FChecked, FChecking, FDisableIfNoHandler = true, FEnabled = true, FVisible = true, FSavedEnabledState;
    internal string FCaption = "", FHint = "", FHelpKeyword = "";
    internal int FGroupIndex, FImageIndex = -1;
    internal THelpContext FHelpContext;
    internal THelpType FHelpType = THelpType.htKeyword;
    internal TShortCut FShortCut;
    /// <summary>
    /// Created on first read of SecondaryShortCuts; null means the action has no secondary
    /// shortcuts, which IsShortCut and stored_SecondaryShortCuts both test.
    /// </summary>
    internal TShortCutList FSecondaryShortCuts;
    internal THintEvent FOnHint;

    public TCustomAction(Component AOwner) : base(AOwner) { }

    public override void Dispose()
    {
      if (Disposed_) return;
      FSecondaryShortCuts?.Free();
      base.Dispose();
    }

    internal void ForEachLink(Action<TActionLink> Set)
    {
      // FClients may hold links that are not TActionLink; only TActionLink clients are called.
      // Most setters call this before storing the value, so a link still sees the old value on the
      // action.
      for (int I = 0; I < FClients.Count; I++) if (FClients[I] is TActionLink L) Set(L);
    }

    /// <summary>Updates, checks an AutoCheck action, then runs it when enabled.</summary>
    public override bool Execute()
    {
      // An action in a list runs only while the list is asNormal; in any other state Execute
      // returns false without calling handlers.
      if (FActionList != null && FActionList.State != TActionListState.asNormal) return false;
      // The update runs first so OnUpdate handlers can set Enabled or Checked before the checks
      // below read them.
      Update();
      // An unchecked AutoCheck action becomes checked. A checked one unchecks only when GroupIndex
      // is 0, so running the checked member of group 2 leaves it checked.
      if (FEnabled && FAutoCheck && (!FChecked || FGroupIndex == 0)) Checked = !FChecked;
      // A disabled action returns false without calling any execute handler, although an AutoCheck
      // toggle above has already happened for an enabled one.
      return FEnabled && base.Execute();
    }

    public override bool Update()
    {
      if (FActionList != null && FActionList.State == TActionListState.asSuspended) return false;
      // In asSuspended, update handlers are skipped. In asSuspendedEnabled they are skipped too,
      // and the action is forced to Enabled.
      if (FActionList != null && FActionList.State == TActionListState.asSuspendedEnabled) { Enabled = true; return false; }
      return base.Update();
    }

    public virtual bool DoHint(ref string HintStr)
    {
      // With no OnHint handler the hint is shown as is (true); a handler may rewrite HintStr or
      // set the result to false.
      bool Result = true;
      if (FOnHint != null) FOnHint(ref HintStr, ref Result);
      return Result;
    }

    /// <summary>
    /// Every property setter follows the same pattern: an equal value is ignored, then each
    /// TActionLink client is told, then the field is stored, then Change is called.
    /// </summary>
    public bool AutoCheck { get => FAutoCheck; set { if (value != FAutoCheck) { ForEachLink(L => L.SetAutoCheck(value)); FAutoCheck = value; Change(); } } }
    public string Caption { get => FCaption; set { if (value != FCaption) { ForEachLink(L => L.SetCaption(value)); FCaption = value; Change(); } } }
    public bool Checked
    {
      get => FChecked;
      set
      {
        // Returns at once while this action is already inside its own Checked setter, so a nested
        // assignment to the same action during the group update is dropped.
        if (FChecking || value == FChecked) return;
        FChecking = true;
        try
        {
          ForEachLink(L => L.SetChecked(value));
          FChecked = value;
          // Checking an action of a group unchecks the others of that group in its list.
          if (FGroupIndex > 0 && value && FActionList != null)
            for (int I = 0; I < FActionList.ActionCount; I++)
              if (FActionList[I] is TCustomAction A && A != this && A.FGroupIndex == FGroupIndex) A.Checked = false;
          // Change runs after the other members of the group have been unchecked.
          Change();
        }
        finally { FChecking = false; }
      }
    }
    /// <summary>
    /// A plain field: changing it tells no link and calls no Change.
    /// </summary>
    public bool DisableIfNoHandler { get => FDisableIfNoHandler; set => FDisableIfNoHandler = value; }
    public bool Enabled { get => FEnabled; set { if (value != FEnabled) { ForEachLink(L => L.SetEnabled(value)); FEnabled = value; Change(); } } }
    public int GroupIndex
    {
      get => FGroupIndex;
      set
      {
        if (value != FGroupIndex)
        {
          // Unlike the other setters, this one stores the field before the links are told.
          FGroupIndex = value;
          ForEachLink(L => L.SetGroupIndex(value));
          Change();
        }
      }
    }
    public THelpContext HelpContext { get => FHelpContext; set { if (value != FHelpContext) { ForEachLink(L => L.SetHelpContext(value)); FHelpContext = value; Change(); } } }
    public THelpType HelpType { get => FHelpType; set { if (value != FHelpType) { ForEachLink(L => L.SetHelpType(value)); FHelpType = value; Change(); } } }
    /// <summary>
    /// The list is streamed only when it exists and holds entries. The test reads the field, so it
    /// never creates the list.
    /// </summary>
    public virtual bool stored_SecondaryShortCuts() => FSecondaryShortCuts != null && FSecondaryShortCuts.Count > 0;
    public string HelpKeyword { get => FHelpKeyword; set { if (value != FHelpKeyword) { ForEachLink(L => L.SetHelpKeyword(value)); FHelpKeyword = value; Change(); } } }
    public string Hint { get => FHint; set { if (value != FHint) { ForEachLink(L => L.SetHint(value)); FHint = value; Change(); } } }
    public int ImageIndex { get => FImageIndex; set { if (value != FImageIndex) { ForEachLink(L => L.SetImageIndex(value)); FImageIndex = value; Change(); } } }
    public TShortCut ShortCut { get => FShortCut; set { if (value != FShortCut) { ForEachLink(L => L.SetShortCut(value)); FShortCut = value; Change(); } } }
    public TShortCutList SecondaryShortCuts
    {
      get => FSecondaryShortCuts ??= new TShortCutList();
      // Copies the entries of the given list with Assign; the passed list itself is never kept.
      set { if (FSecondaryShortCuts == null) FSecondaryShortCuts = new TShortCutList(); FSecondaryShortCuts.Assign(value); }
    }
    public bool Visible { get => FVisible; set { if (value != FVisible) { ForEachLink(L => L.SetVisible(value)); FVisible = value; Change(); } } }
    public THintEvent get_OnHint() => FOnHint;
    public void set_OnHint(THintEvent Value) => FOnHint = Value;
    /// <summary>
    /// Holds one handler: add replaces any previous handler, and remove clears the field only when
    /// given the same delegate.
    /// </summary>
    public event THintEvent OnHint { add => FOnHint = value; remove { if (FOnHint == value) FOnHint = null; } }
    /// <summary>
    /// Written and read only by TCustomActionList.State, around the asSuspendedEnabled state.
    /// </summary>
    internal bool SavedEnabledState { get => FSavedEnabledState; set => FSavedEnabledState = value; }

    /// <summary>
    /// Runs the ActnList Unit's static constructor before TCustomAction is used; that constructor
    /// in turn runs the Classes Unit's static constructor.
    /// </summary>
    static TCustomAction() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ActnList.Unit).TypeHandle); }

    [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
    public class pf : TContainedAction.lh
    {
      public static pf bps = new pf();
      /// <summary>
      /// Describes TCustomAction with TContainedAction.lh.Instance as its parent; the factory
      /// override creates a TCustomAction for the owner.
      /// </summary>
      public pf() { FInstanceTypeHandle = typeof(TCustomAction).TypeHandle; FClassParent = TContainedAction.lh.Instance; }
      public override object __n44d8890f883820620ec58307(Component AOwner) => new TCustomAction(AOwner);
    }

    [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
    public class lg : pf
    {
      /// <summary>
      /// Adds only a static instance to pf.
      /// </summary>
      public static lg bct = new lg();
    }

    [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
    public class ku : lg
    {
      /// <summary>
      /// Adds only a static instance to lg.
      /// </summary>
      public static ku asc = new ku();
    }
  }

  [TUnitName("Elrevia.Vcl.ActnList")]
  public class TAction : TCustomAction
  {
    public TAction(Component AOwner) : base(AOwner) { FDisableIfNoHandler = true; }

    [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
    public class MetaTAction : TCustomAction.ku
    {
      public static MetaTAction Instance = new MetaTAction();
      /// <summary>
      /// Describes TAction and names TCustomAction.pf.bps as its parent; the factory override
      /// creates a TAction.
      /// </summary>
      public MetaTAction() { FInstanceTypeHandle = typeof(TAction).TypeHandle; FClassParent = TCustomAction.pf.bps; }
      public override object __n44d8890f883820620ec58307(Component AOwner) => new TAction(AOwner);
    }
  }

  /// <summary>A list of actions owned by a form or data module: it runs and updates its actions
  /// (OnExecute/OnUpdate first), holds their images, and answers their shortcuts.</summary>
  [TUnitName("Elrevia.Vcl.ActnList")]
  public class TCustomActionList : Component, IDisposable
  {
    /// <summary>
    /// Holds TContainedAction objects; their order is the Index order, the streaming order and the
    /// order in which IsShortCut searches.
    /// </summary>
    internal TList FActions = new TList();
    internal TCustomImageList FImages;
    /// <summary>
    /// Registered with the current image list, so that list's changes reach ImageListChange.
    /// </summary>
    internal TChangeLink FImageChangeLink;
    internal TActionListState FState;
    internal TNotifyEvent FOnChange, FOnStateChange;
    internal Elrevia.Vcl.ActnList.TActionEvent FOnExecute, FOnUpdate;
    public bool Disposed_;

    public TCustomActionList(Component AOwner)
    {
      // Registers the list with its owner, then wires the change link before any image list can be
      // assigned.
      TComponentHelper.Create(this, AOwner);
      FImageChangeLink = new TChangeLink();
      FImageChangeLink.set_OnChange(ImageListChange);
    }

    public new virtual void Dispose()
    {
      if (Disposed_) return;
      TComponentHelper.Destroying(this);
      while (FActions.Count > 0) ((TContainedAction)FActions.Last()).Free();
      FImageChangeLink.Free();
      Disposed_ = true;
      base.Dispose();
    }

    /// <summary>
    /// Changes from any image list other than the current one are ignored.
    /// </summary>
    internal void ImageListChange(object Sender) { if (Sender == FImages) Change(); }

    protected internal virtual void Change()
    {
      // The list's own OnChange runs first, then each action's Change in list order.
      if (FOnChange != null) FOnChange(this);
      for (int I = 0; I < FActions.Count; I++) ((TContainedAction)FActions[I]).Change();
    }

    public void AddAction(TContainedAction Action)
    {
      // The back pointer lets the action reach the list. FreeNotification makes Notification
      // remove the action when it is destroyed elsewhere.
      FActions.Add(Action);
      Action.FActionList = this;
      TComponentHelper.FreeNotification(Action, this);
    }

    public void RemoveAction(TContainedAction Action)
    {
      // Clears the back pointer only when the action was actually in this list.
      if (FActions.Remove(Action) >= 0) Action.FActionList = null;
    }

    public virtual bool ExecuteAction(TBasicAction Action)
    {
      bool Result = false;
      // A handler sets Result to true to mark the action handled; TContainedAction.Execute then
      // skips the action's own OnExecute. With no handler the result is false.
      if (FOnExecute != null) FOnExecute(Action, ref Result);
      return Result;
    }

    public virtual bool UpdateAction(TBasicAction Action)
    {
      bool Result = false;
      // Same rule for updates: true keeps the action's own update from running.
      if (FOnUpdate != null) FOnUpdate(Action, ref Result);
      return Result;
    }

    /// <summary>Runs the action whose ShortCut or one of whose SecondaryShortCuts is the key of
    /// the message; true when one was found.</summary>
    public virtual bool IsShortCut(ref TWMKey Message)
    {
      TShortCut ShortCut = Elrevia.Vcl.Units.Menus.ShortCutFromMessage(Message);
      // A message that yields no shortcut (0) never matches, so entries that read as 0 are never
      // found.
      if (ShortCut == 0) return false;
      // The first action in list order whose primary or secondary shortcut matches wins.
      for (int I = 0; I < FActions.Count; I++)
        if (FActions[I] is TCustomAction A && (A.ShortCut == ShortCut || (A.FSecondaryShortCuts != null && A.FSecondaryShortCuts.IndexOfShortCut(ShortCut) != -1)))
        {
          A.Update();
          if (A.Enabled) { A.Execute(); return true; }
          // A matching but disabled action ends the search with false, so a later action with the
          // same shortcut is not tried. An enabled one answers true even when Execute returned
          // false, for example because the list is not asNormal.
          return false;
        }
      return false;
    }

    protected internal virtual void Notification(Component AComponent, TOperation Operation)
    {
      TComponentHelper.Notification(this, AComponent, Operation);
      if (Operation == TOperation.opRemove)
      {
        // Setting Images to null unregisters the change link from the list being removed.
        if (AComponent == FImages) Images = null;
        else if (AComponent is TContainedAction A) RemoveAction(A);
      }
    }

    protected internal virtual void GetChildren(TGetChildProc Proc, Component Root)
    {
      for (int I = 0; I < FActions.Count; I++)
      {
        var A = (TContainedAction)FActions[I];
        // Yields only the actions that Root owns, in list order.
        if (A.Owner == Root) Proc(A);
      }
    }

    protected internal virtual void SetChildOrder(Component Component, int Order)
    {
      // Goes through the Index setter, so an out-of-range order is clamped.
      if (FActions.IndexOf(Component) >= 0) ((TContainedAction)Component).Index = Order;
    }

    protected internal virtual void Loaded() => TComponentHelper.Loaded(this);
    protected internal virtual void ReadState(TReader Reader) => TComponentHelper.ReadState(this, Reader);
    protected internal virtual void SetName(string NewName) => TComponentHelper.SetName(this, NewName);

    public TContainedAction this[int Index] => (TContainedAction)FActions[Index];
    public TContainedAction get_Actions(int Index) => (TContainedAction)FActions[Index];
    public int ActionCount => FActions.Count;
    public TCustomImageList Images
    {
      get => FImages;
      set
      {
        // Unregisters from the old list before switching, so only the current list feeds
        // ImageListChange. Assigning the same list unregisters and then registers it again.
        if (FImages != null) FImages.UnRegisterChanges(FImageChangeLink);
        FImages = value;
        if (FImages != null) { FImages.RegisterChanges(FImageChangeLink); TComponentHelper.FreeNotification(FImages, this); }
      }
    }
    public TActionListState State
    {
      get => FState;
      set
      {
        if (FState == value) return;
        TActionListState Old = FState;
        FState = value;
        if (FState == TActionListState.asSuspendedEnabled)
          for (int I = 0; I < FActions.Count; I++) if (FActions[I] is TCustomAction A) { A.SavedEnabledState = A.Enabled; A.Enabled = true; }
        if (Old == TActionListState.asSuspendedEnabled)
          for (int I = 0; I < FActions.Count; I++) if (FActions[I] is TCustomAction A) A.Enabled = A.SavedEnabledState;
        // OnStateChange runs after every action has been adjusted.
        if (FOnStateChange != null) FOnStateChange(this);
      }
    }
    public Component Owner => TComponentHelper.get_Owner(this);
    public string Name { get => TComponentHelper.get_Name(this); set => TComponentHelper.set_Name(this, value); }
    public TComponentState ComponentState => TComponentHelper.get_ComponentState(this);

    public TNotifyEvent get_OnChange() => FOnChange;
    public void set_OnChange(TNotifyEvent Value) => FOnChange = Value;
    public event TNotifyEvent OnChange { add => FOnChange = value; remove { if (FOnChange == value) FOnChange = null; } }
    public Elrevia.Vcl.ActnList.TActionEvent get_OnExecute() => FOnExecute;
    public void set_OnExecute(Elrevia.Vcl.ActnList.TActionEvent Value) => FOnExecute = Value;
    public event Elrevia.Vcl.ActnList.TActionEvent OnExecute { add => FOnExecute = value; remove { if (FOnExecute == value) FOnExecute = null; } }
    public Elrevia.Vcl.ActnList.TActionEvent get_OnUpdate() => FOnUpdate;
    public void set_OnUpdate(Elrevia.Vcl.ActnList.TActionEvent Value) => FOnUpdate = Value;
    public event Elrevia.Vcl.ActnList.TActionEvent OnUpdate { add => FOnUpdate = value; remove { if (FOnUpdate == value) FOnUpdate = null; } }
    public TNotifyEvent get_OnStateChange() => FOnStateChange;
    public void set_OnStateChange(TNotifyEvent Value) => FOnStateChange = Value;
    public event TNotifyEvent OnStateChange { add => FOnStateChange = value; remove { if (FOnStateChange == value) FOnStateChange = null; } }

    /// <summary>
    /// Runs the ActnList Unit's static constructor before TCustomActionList is used.
    /// </summary>
    static TCustomActionList() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ActnList.Unit).TypeHandle); }

    [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
    public class li : TComponentClass
    {
      public static li bcv = new li();
      /// <summary>
      /// Describes TCustomActionList with TComponentClass.Instance as its parent; the factory
      /// override creates a TCustomActionList.
      /// </summary>
      public li() { FInstanceTypeHandle = typeof(TCustomActionList).TypeHandle; FClassParent = TComponentClass.Instance; }
      public override object __n44d8890f883820620ec58307(Component AOwner) => new TCustomActionList(AOwner);
    }
  }
}

namespace Elrevia.Vcl.ActnList
{
  using Elrevia.Delphi;

  /// <summary>The unit class of ActnList.</summary>
  [TUnitName("Elrevia.Vcl.ActnList")]
  public class Unit
  {
    static Unit()
    {
      // Runs the Classes Unit's static constructor, so that unit is initialised first.
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
    }
  }
}

namespace Elrevia.Vcl.Units
{
  /// <summary>The unit class of ActnList under its Delphi 8 spelling.</summary>
  public class ActnList : Elrevia.Vcl.ActnList.Unit { }
}
