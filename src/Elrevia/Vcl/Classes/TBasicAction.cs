/*
 * Implements the action pattern: a TBasicAction holds one OnExecute and one OnUpdate handler and
 * keeps a list of TBasicActionLink clients that point back to it. A link joins or leaves that list
 * through SetAction, and RegisterChanges and UnRegisterChanges keep the link's FAction
 * back-reference in step with FClients. Setting OnExecute on the action pushes the new handler to
 * every link before OnChange fires. During a link's Execute, the action's ActionComponent names
 * the invoking component, and a free notification clears it if that component is destroyed. The
 * file also declares the shortcut subrange, the identifier map entry and three exception classes
 * with their class references.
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
  /// Delphi's TBasicAction: a component whose OnExecute/OnUpdate run for the clients linked to it
  /// through TBasicActionLink. As the first Component descendant of its line it declares
  /// TComponent's virtuals and members, forwarding to TComponentHelper.
  /// </summary>
  [TUnitName("Elrevia.Vcl.Classes")]
  public class TBasicAction : Component, IDisposable
  {
    /// <summary>
    /// The component that invoked the current execution; it is set only for the duration of
    /// TBasicActionLink.Execute, and Notification clears it if that component is freed.
    /// </summary>
    internal Component FActionComponent;
    internal TNotifyEvent FOnChange;
    internal TNotifyEvent FOnExecute;
    internal TNotifyEvent FOnUpdate;
    /// <summary>
    /// Holds TBasicActionLink objects only; Dispose and SetOnExecute cast every entry to that type.
    /// </summary>
    protected internal TList FClients = new TList();
    protected internal bool Disposed_;

    /// <summary>
    /// Registers this action with AOwner through TComponentHelper, so the owner's component list
    /// holds it.
    /// </summary>
    public TBasicAction(Component AOwner)
    {
      TComponentHelper.Create(this, AOwner);
    }

    public new virtual void Dispose()
    {
      // A second Dispose call returns here, so the teardown below runs at most once.
      if (Disposed_)
        return;
      TComponentHelper.Destroying(this);
      if (FActionComponent != null)
        TComponentHelper.RemoveFreeNotification(FActionComponent, this);
      // Each UnRegisterChanges call removes the last link and nulls its FAction, so the count
      // drops by one on every pass and the loop ends; links are detached from the last to the
      // first.
      while (FClients.Count > 0)
        UnRegisterChanges((TBasicActionLink)FClients.Last());
      // The flag is set before base.Dispose, so a re-entrant Dispose from the base class returns
      // at the guard.
      Disposed_ = true;
      base.Dispose();
    }

    protected internal virtual void Change()
    {
      if (FOnChange != null)
        FOnChange(this);
    }

    /// <summary>
    /// Runs only when the handler really changes, so assigning the same delegate again causes no
    /// client updates and no Change call.
    /// </summary>
    protected internal virtual void SetOnExecute(TNotifyEvent Value)
    {
      if (!Elrevia.Vcl.Classes.Unit.DelegatesEqual(Value, FOnExecute))
      {
        // Every linked client receives the new handler before the field is stored and before
        // OnChange observers run.
        for (int I = 0; I < FClients.Count; I++)
          ((TBasicActionLink)FClients[I]).SetOnExecute(Value);
        FOnExecute = Value;
        Change();
      }
    }

    public virtual bool HandlesTarget(object Target) { return false; }

    public virtual void UpdateTarget(object Target) { }

    public virtual void ExecuteTarget(object Target) { }

    /// <summary>
    /// Returns true only if an OnExecute handler exists and was called; with no handler it does
    /// nothing and returns false. Update below follows the same rule for OnUpdate.
    /// </summary>
    public virtual bool Execute()
    {
      if (FOnExecute == null)
        return false;
      FOnExecute(this);
      return true;
    }

    public virtual bool Update()
    {
      if (FOnUpdate == null)
        return false;
      FOnUpdate(this);
      return true;
    }

    /// <summary>
    /// This does not check for duplicates; TBasicActionLink.SetAction calls it only when the link's
    /// action actually changes.
    /// </summary>
    public void RegisterChanges(TBasicActionLink Value)
    {
      Value.FAction = this;
      FClients.Add(Value);
    }

    /// <summary>
    /// Removes only the first matching entry and clears that link's back-reference; a link that is
    /// not registered is ignored.
    /// </summary>
    public void UnRegisterChanges(TBasicActionLink Value)
    {
      for (int I = 0; I < FClients.Count; I++)
        if (FClients[I] == Value)
        {
          Value.FAction = null;
          FClients.Delete(I);
          break;
        }
    }

    [Browsable(false)]
    public Component ActionComponent
    {
      get { return FActionComponent; }
      set
      {
        // When the component changes, the free notification on the old one is dropped and one is
        // requested on the new one, so Notification can clear the field if the component is
        // destroyed.
        if (FActionComponent != value)
        {
          if (FActionComponent != null)
            TComponentHelper.RemoveFreeNotification(FActionComponent, this);
          FActionComponent = value;
          if (FActionComponent != null)
            TComponentHelper.FreeNotification(FActionComponent, this);
        }
      }
    }

    public TNotifyEvent get_OnExecute() { return FOnExecute; }

    /// <summary>
    /// Routes through SetOnExecute, so linked clients stay in step with the action.
    /// </summary>
    public void set_OnExecute(TNotifyEvent Value) { SetOnExecute(Value); }

    /// <summary>
    /// Only one handler is held: adding replaces the current one, and removing clears it only when
    /// the same delegate instance is passed. OnUpdate and OnChange below follow the same rule.
    /// </summary>
    public event TNotifyEvent OnExecute
    {
      add { SetOnExecute(value); }
      remove { if (ReferenceEquals(FOnExecute, value)) SetOnExecute(null); }
    }

    public event TNotifyEvent OnUpdate
    {
      add { FOnUpdate = value; }
      remove { if (ReferenceEquals(FOnUpdate, value)) FOnUpdate = null; }
    }

    protected internal event TNotifyEvent OnChange
    {
      add { FOnChange = value; }
      remove { if (ReferenceEquals(FOnChange, value)) FOnChange = null; }
    }

    // ---- TComponent's virtuals and members ----
    protected internal virtual void Notification(Component AComponent, TOperation Operation)
    {
      TComponentHelper.Notification(this, AComponent, Operation);
      // The base handling runs first; the field is then cleared so it never points at a freed
      // component.
      if (Operation == TOperation.opRemove && AComponent == FActionComponent)
        FActionComponent = null;
    }

    protected internal virtual void Loaded() { TComponentHelper.Loaded(this); }

    protected internal virtual void ReadState(TReader Reader) { TComponentHelper.ReadState(this, Reader); }

    protected internal virtual void SetName([In] string NewName) { TComponentHelper.SetName(this, NewName); }

    protected internal virtual void DefineProperties(TFiler Filer) { }

    protected internal virtual void AssignTo(MarshalByRefObject Dest) { TPersistentHelper.AssignTo(this, Dest); }

    public virtual void Assign(MarshalByRefObject Source) { TPersistentHelper.Assign(this, Source); }

    /// <summary>
    /// The owner serves as the persistent owner for name paths and assignment.
    /// </summary>
    protected internal virtual MarshalByRefObject GetOwner() { return Owner; }

    public virtual string GetNamePath() { return Name; }

    public virtual Component GetParentComponent() { return null; }

    public virtual bool HasParent() { return false; }

    protected internal virtual void SetParentComponent(Component Value) { }

    [Browsable(false)]
    public Component Owner { get { return TComponentHelper.get_Owner(this); } }

    public string Name
    {
      get { return TComponentHelper.get_Name(this); }
      // The getter reads the helper directly, while the setter dispatches through
      // Virtuals.SetName.
      set { Virtuals.SetName(this, value); }
    }

    public int Tag
    {
      get { return TComponentHelper.get_Tag(this); }
      set { TComponentHelper.set_Tag(this, value); }
    }

    [Browsable(false)]
    public TComponentState ComponentState { get { return TComponentHelper.get_ComponentState(this); } }

    [Browsable(false)]
    public int ComponentIndex
    {
      get { return TComponentHelper.get_ComponentIndex(this); }
      set { TComponentHelper.set_ComponentIndex(this, value); }
    }

    [Browsable(false)]
    public int ComponentCount { get { return TComponentHelper.get_ComponentCount(this); } }

    public Component get_Components(int Index) { return TComponentHelper.get_Components(this, Index); }

    public Component FindComponent([In] string AName) { return TComponentHelper.FindComponent(this, AName); }

    public void FreeNotification(Component AComponent) { TComponentHelper.FreeNotification(this, AComponent); }

    public void RemoveFreeNotification(Component AComponent) { TComponentHelper.RemoveFreeNotification(this, AComponent); }

    public void InsertComponent(Component AComponent) { TComponentHelper.InsertComponent(this, AComponent); }

    public void RemoveComponent(Component AComponent) { TComponentHelper.RemoveComponent(this, AComponent); }


    static TBasicAction()
    {
      // Forces the class constructor of Elrevia.Vcl.Classes.Unit to run before any TBasicAction
      // member is used.
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
    }

    /// <summary>
    /// Class reference for TBasicAction: its instance type is TBasicAction, its parent is
    /// TComponentClass.Instance, and its creation method builds a TBasicAction for the given owner.
    /// </summary>
    [ComVisible(false), CLSCompliant(false)]
    public class km : TComponentClass
    {
      public static km bqz = new km();

      public km()
      {
        FInstanceTypeHandle = typeof(TBasicAction).TypeHandle;
        FClassParent = TComponentClass.Instance;
      }

      public override object __n44d8890f883820620ec58307(Component AOwner) { return new TBasicAction(AOwner); }
    }

    [ComVisible(false), CLSCompliant(false)]
    public class dw : km
    {
    }

    [ComVisible(false), CLSCompliant(false)]
    public class MetaTBasicAction : dw
    {
      /// <summary>
      /// Hides the inherited Instance with a MetaTBasicAction singleton.
      /// </summary>
      public static new MetaTBasicAction Instance = new MetaTBasicAction();
    }
  }

  /// <summary>Delphi's TBasicActionLink: connects a client (control, menu item …) to an action.</summary>
  [TUnitName("Elrevia.Vcl.Classes")]
  public class TBasicActionLink : IDisposable
  {
    internal TNotifyEvent FOnChange;
    protected internal TBasicAction FAction;

    /// <summary>
    /// The virtual AssignClient runs before the body of any derived constructor, so an override
    /// sees derived fields still at their defaults.
    /// </summary>
    public TBasicActionLink(object AClient)
    {
      AssignClient(AClient);
    }

    protected internal virtual void AssignClient(object AClient) { }

    /// <summary>
    /// The sender passed to the handler is the linked action, not the link itself.
    /// </summary>
    protected internal virtual void Change()
    {
      if (FOnChange != null)
        FOnChange(FAction);
    }

    protected internal virtual bool IsOnExecuteLinked() { return true; }

    /// <summary>
    /// The link leaves its old action before joining the new one; RegisterChanges also sets
    /// FAction, so both sides agree once this returns.
    /// </summary>
    protected internal virtual void SetAction(TBasicAction Value)
    {
      if (Value != FAction)
      {
        if (FAction != null)
          FAction.UnRegisterChanges(this);
        FAction = Value;
        if (Value != null)
          Value.RegisterChanges(this);
      }
    }

    protected internal virtual void SetOnExecute(TNotifyEvent Value) { }

    /// <summary>
    /// ActionComponent names the invoker only for the duration of this call, and the finally block
    /// resets it even when the handler throws.
    /// </summary>
    public virtual bool Execute(Component AComponent = null)
    {
      FAction.ActionComponent = AComponent;
      try
      {
        return FAction.Execute();
      }
      finally
      {
        // The handler may detach this link (for example, by disposing the action, which nulls
        // FAction through UnRegisterChanges), so the finally block checks the field again before
        // writing to it.
        if (FAction != null)
          FAction.ActionComponent = null;
      }
    }

    public virtual bool Update() { return FAction.Update(); }

    [Browsable(false)]
    public TBasicAction Action { get { return FAction; } set { SetAction(value); } }

    public event TNotifyEvent OnChange
    {
      add { FOnChange = value; }
      remove { if (ReferenceEquals(FOnChange, value)) FOnChange = null; }
    }

    /// <summary>
    /// Leaves the action's client list so the action holds no reference to a disposed link.
    /// </summary>
    public virtual void Dispose()
    {
      if (FAction != null)
        FAction.UnRegisterChanges(this);
    }


    [ComVisible(false), CLSCompliant(false)]
    public class ko : ClassReference
    {
      public static ko bri = new ko();

      public ko() { FInstanceTypeHandle = typeof(TBasicActionLink).TypeHandle; }

      /// <summary>
      /// Creates a plain TBasicActionLink for the given client.
      /// </summary>
      public virtual object __n44d8890f883820620ec58307(object AClient) { return new TBasicActionLink(AClient); }
    }

    [ComVisible(false), CLSCompliant(false)]
    public class _ : ko
    {
      public static new _ Instance = new _();
    }
  }

  /// <summary>A keyboard shortcut: the virtual-key code in the low byte, scShift/scCtrl/scAlt above it.</summary>
  [TSubrange]
  [TUnsignedSubrange(0, (uint)65535, typeof(ushort))]
  public enum TShortCut : ushort
  {
    MinValue = 0,
    MaxValue = 65535
  }

  /// <summary>One identifier and its integer value (colour names, cursor names …).</summary>
  public struct TIdentMapEntry
  {
    public int Value;
    public string Name;
  }

  [TUnitName("Elrevia.Vcl.Classes")]
  public class EThread : Exception
  {
    public EThread() { }
    public EThread(string message) : base(message) { }
    public EThread(string message, Exception innerException) : base(message, innerException) { }

    /// <summary>
    /// Builds the exception through ExceptionHelper.CreateFmt, which receives both the class
    /// reference and the format arguments.
    /// </summary>
    public static Exception CreateFmt(ClassReference Self, [In] string Msg, [In] params object[] Args)
    {
      return ExceptionHelper.CreateFmt(Self, Msg, Args);
    }

    [ComVisible(false), CLSCompliant(false)]
    public class mi : ClassReference
    {
      public static mi akm = new mi();

      public mi() { FInstanceTypeHandle = typeof(EThread).TypeHandle; }
    }
  }

  [TUnitName("Elrevia.Vcl.Classes")]
  public class EInvalidOperation : Exception
  {
    public EInvalidOperation() { }
    public EInvalidOperation(string message) : base(message) { }
    public EInvalidOperation(string message, Exception innerException) : base(message, innerException) { }

    public static Exception CreateFmt(ClassReference Self, [In] string Msg, [In] params object[] Args)
    {
      return ExceptionHelper.CreateFmt(Self, Msg, Args);
    }

    [ComVisible(false), CLSCompliant(false)]
    public class jk : ClassReference
    {
      public static jk baz = new jk();

      public jk() { FInstanceTypeHandle = typeof(EInvalidOperation).TypeHandle; }
    }

    [ComVisible(false), CLSCompliant(false)]
    public class np : jk
    {
      public static np bog = new np();
    }
  }

  /// <summary>
  /// This derives from OutOfMemoryException, so handlers for that type also catch it.
  /// </summary>
  [TUnitName("Elrevia.Vcl.Classes")]
  public class EOutOfResources : OutOfMemoryException
  {
    public EOutOfResources() { }
    public EOutOfResources(string message) : base(message) { }
    public EOutOfResources(string message, Exception innerException) : base(message, innerException) { }
  }
}
