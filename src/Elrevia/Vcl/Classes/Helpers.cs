/*
 * Gives System.ComponentModel.Component and MarshalByRefObject the behaviour of Delphi's
 * TComponent and TPersistent: owner trees, names bound to the owner's fields, Tag, state and style
 * flags, free notifications and the destruction order. Each component's data lives in a weak side
 * table that is created on first access, and that access also hooks Disposed, so disposal runs
 * Destroy. Overridable steps go through Virtuals, which finds a method by name and parameter count
 * on the runtime type by reflection, caches it and invokes it. When the runtime type declares no
 * such method, the helper's static default runs. Inserting into an owner follows a fixed order:
 * validate the container and the name, link, set the owner's field, pass on the design flag, then
 * notify.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Classes;

namespace Elrevia.Vcl.Classes
{
  /// <summary>The TPersistent methods a class implements when it reaches them through an interface.</summary>
  public interface IPersistent
  {
    /// <summary>
    /// GetOwnerOf and DefinePropertiesOf in Virtuals call GetOwner and DefineProperties through
    /// this interface before trying any by-name lookup, so an implementation here takes precedence.
    /// </summary>
    void AssignTo(MarshalByRefObject Dest);
    void DefineProperties(TFiler Filer);
    MarshalByRefObject GetOwner();
  }
}

namespace Elrevia.Vcl
{
  /// <summary>A component that may have a parent component (a control, a menu item).</summary>
  public interface IParentedComponent
  {
    /// <summary>
    /// The instance form in TComponentHelper answers true only when the component's class declares
    /// a HasParent that returns true.
    /// </summary>
    bool HasParent();
  }

  /// <summary>TComponent's class reference ("class of TComponent"): its virtual Create takes the owner.</summary>
  [ComVisible(false), CLSCompliant(false)]
  public class TComponentClass : ClassReference
  {
    /// <summary>
    /// The new modifier hides the base class's Instance, so TComponentClass.Instance is typed as
    /// this class.
    /// </summary>
    public static new TComponentClass Instance = new TComponentClass();

    public TComponentClass()
    {
      // Component stands for TComponent, so this reference describes that type.
      FInstanceTypeHandle = typeof(Component).TypeHandle;
    }

    /// <summary>
    /// Passes the owner to the inherited CreateInstance and returns its result; because it is
    /// virtual, a derived class reference can replace it.
    /// </summary>
    public virtual object __n44d8890f883820620ec58307(Component AOwner)
    {
      return CreateInstance(AOwner);
    }
  }

  /// <summary>TPersistent's class reference ("class of TPersistent").</summary>
  [ComVisible(false), CLSCompliant(false)]
  public class TPersistentClass : ClassReference
  {
    public static new TPersistentClass Instance = new TPersistentClass();

    public TPersistentClass()
    {
      // MarshalByRefObject stands for TPersistent here.
      FInstanceTypeHandle = typeof(MarshalByRefObject).TypeHandle;
    }
  }

  /// <summary>
  /// TPersistent's behaviour for MarshalByRefObject (= TPersistent). Static members take the object
  /// as Self; as a class helper instance (FInstance) the instance members act on FInstance.
  /// Virtual methods that descendants declare (AssignTo, GetOwner …) are reached by name.
  /// </summary>
  [TClassHelper(typeof(MarshalByRefObject))]
  [ComVisible(false), CLSCompliant(false)]
  public class TPersistentHelper : TClassHelperBase
  {
    /// <summary>
    /// TPersistent has nothing to initialise.
    /// </summary>
    public static void Create(MarshalByRefObject Self) { }

    public static void Assign(MarshalByRefObject Self, MarshalByRefObject Source)
    {
      // Source copies itself into Self through an AssignTo found by name on Source's class. A null
      // Source, or a class declaring no AssignTo, makes the copy fail with EConvertError.
      if (Source == null || !Virtuals.Call(Source, "AssignTo", new object[] { Self }))
        AssignError(Self, Source);
    }

    public static void AssignTo(MarshalByRefObject Self, MarshalByRefObject Dest)
    {
      // The arguments are swapped, so the message names Self as the source and Dest as the target.
      AssignError(Dest, Self);
    }

    public static void AssignError(object Self, object Source)
    {
      // Null arguments print as nil so the message can still be built; this method always throws.
      string SourceName = Source != null ? Source.GetType().Name : "nil";
      throw new Elrevia.Delphi.System.EConvertError(string.Format("Cannot assign a {0} to a {1}", SourceName, Self == null ? "nil" : Self.GetType().Name));
    }

    public static void DefineProperties(MarshalByRefObject Self, TFiler Filer) { }

    public static MarshalByRefObject GetOwner(MarshalByRefObject Self)
    {
      // Only components have an owner by default; any other persistent object reports none.
      Component C = Self as Component;
      return C != null ? TComponentHelper.get_Owner(C) : null;
    }

    /// <summary>The owner's path and the class name joined by a dot; a component's path is its name.</summary>
    public static string GetNamePath(MarshalByRefObject Self)
    {
      Component C = Self as Component;
      // A component's path is its own name alone, empty when it is unnamed, and is never prefixed
      // by its owner.
      if (C != null)
        return TComponentHelper.get_Name(C);
      string Result = Self.GetType().Name;
      // The owner comes through the virtual lookup, so a descendant's GetOwner counts. For
      // example, an object of class TItem owned by a component named Form1 yields "Form1.TItem".
      MarshalByRefObject Owner = Virtuals.GetOwnerOf(Self);
      if (Owner != null)
      {
        string S = Virtuals.GetNamePathOf(Owner);
        // An owner with an empty path adds no leading dot.
        if (S != "")
          Result = S + "." + Result;
      }
      return Result;
    }

    public static IDesignerNotify GetRootDesigner(MarshalByRefObject Self)
    {
      // Recurses up the owner chain through the virtual GetOwner; the topmost object returns null,
      // so this default yields null.
      MarshalByRefObject Owner = Virtuals.GetOwnerOf(Self);
      return Owner != null ? GetRootDesigner(Owner) : null;
    }

    // instance forms (class helper bound to FInstance)
    public void Assign(MarshalByRefObject Source) { Assign((MarshalByRefObject)FInstance, Source); }
    /// <summary>
    /// These instance forms route through Virtuals, so an override declared by FInstance's class
    /// runs in place of the helper's default.
    /// </summary>
    public void DefineProperties(TFiler Filer) { Virtuals.DefinePropertiesOf(FInstance, Filer); }
    public MarshalByRefObject GetOwner() { return Virtuals.GetOwnerOf(FInstance); }
    public string GetNamePath() { return Virtuals.GetNamePathOf(FInstance); }
  }

  /// <summary>
  /// TComponent's behaviour for System.ComponentModel.Component (= TComponent): owner and owned
  /// components, name (with the owner's field of that name set, as Delphi's published fields),
  /// Tag, ComponentState/Style, free notifications and Delphi's destruction order. The data live in
  /// a side table keyed by the component; Component.Disposed runs the Delphi destructor part.
  /// </summary>
  [TClassHelper(typeof(Component))]
  [ComVisible(false), CLSCompliant(false)]
  public class TComponentHelper : TPersistentHelper, IParentedComponent
  {
    /// <summary>
    /// Components and FreeNotifies stay null until first used and are set back to null when
    /// emptied, so readers check for null before Count.
    /// </summary>
    internal class TComponentData
    {
      public Component Owner;
      public List<Component> Components;
      public List<Component> FreeNotifies;
      public string Name = "";
      public int Tag;
      public TComponentState State;
      public TComponentStyle Style = TComponentStyle.csInheritable;
      /// <summary>
      /// Set at the start of Destroy, so a second call (from Disposed after a Free, for instance)
      /// returns at once.
      /// </summary>
      public bool Destroyed;
    }

    /// <summary>
    /// The keys are weak, so an entry lives only as long as its component and the table keeps no
    /// component alive.
    /// </summary>
    static readonly ConditionalWeakTable<Component, TComponentData> Table = new ConditionalWeakTable<Component, TComponentData>();

    internal static TComponentData Data(Component Self)
    {
      TComponentData D;
      // Only the first access creates the entry and subscribes OnDisposed, so each component gets
      // the Disposed hook once.
      if (!Table.TryGetValue(Self, out D))
      {
        D = Table.GetValue(Self, Key => new TComponentData());
        Self.Disposed += OnDisposed;
      }
      return D;
    }

    static void OnDisposed(object Sender, EventArgs E)
    {
      Destroy((Component)Sender);
    }

    /// <summary>TComponent.Create(AOwner): joins the owner's components.</summary>
    public static void Create(Component Self, Component AOwner)
    {
      // Touching the data creates the entry and the Disposed hook, even for a component with no
      // owner.
      Data(Self);
      if (AOwner != null)
        InsertComponent(AOwner, Self);
    }

    /// <summary>The part of TComponent.Destroy: free notifications sent, owned components freed, owner left.</summary>
    public static void Destroy(Component Self)
    {
      TComponentData D = Data(Self);
      if (D.Destroyed)
        return;
      D.Destroyed = true;
      // The whole owned tree is marked csDestroying first, so owned components already carry the
      // flag during the notifications below.
      Destroying(Self);
      if (D.FreeNotifies != null)
      {
        // Runs backwards and rechecks null and the bound on each step, because each opRemove leads
        // the target to call RemoveFreeNotification, which shrinks this list and nulls it when
        // empty. Example: with 3 entries, notifying index 2 leaves 2 entries, then index 1 leaves
        // 1, then index 0 leaves the list nulled.
        for (int I = D.FreeNotifies.Count - 1; I >= 0; I--)
        {
          if (D.FreeNotifies == null)
            break;
          if (I < D.FreeNotifies.Count)
            Virtuals.Notification(D.FreeNotifies[I], Self, TOperation.opRemove);
        }
        D.FreeNotifies = null;
      }
      // Owned components are freed before Self leaves its owner, so the owner is notified last.
      DestroyComponents(Self);
      if (D.Owner != null)
        RemoveComponent(D.Owner, Self);
    }

    public static void Destroying(Component Self)
    {
      TComponentData D = Data(Self);
      // The flag check stops a component already marked from being visited again; iteration runs
      // over a copy of the list.
      if ((D.State & TComponentState.csDestroying) == 0)
      {
        D.State |= TComponentState.csDestroying;
        if (D.Components != null)
          foreach (Component C in D.Components.ToArray())
            Destroying(C);
      }
    }

    public static void DestroyComponents(Component Self)
    {
      TComponentData D = Data(Self);
      // Always takes the last owned component and unlinks it before freeing, so each pass shortens
      // the list and the loop ends when the list is nulled. Components holding free notifications
      // leave through RemoveComponent, which notifies the owner and clears its field; all others
      // are only unlinked.
      while (D.Components != null && D.Components.Count > 0)
      {
        Component Instance = D.Components[D.Components.Count - 1];
        if ((Data(Instance).State & TComponentState.csFreeNotification) != 0)
          RemoveComponent(Self, Instance);
        else
          Remove(Self, Instance);
        TObjectHelper.Free(Instance);
      }
    }

    // ---- ownership ----
    public static Component get_Owner(Component Self) { return Data(Self).Owner; }

    public static int get_ComponentCount(Component Self)
    {
      List<Component> L = Data(Self).Components;
      // A component that owns nothing has a null list, which counts as 0.
      return L == null ? 0 : L.Count;
    }

    public static Component get_Components(Component Self, int Index)
    {
      List<Component> L = Data(Self).Components;
      // Any index raises EListError, carrying that index, when nothing is owned.
      if (L == null || Index < 0 || Index >= L.Count)
        throw new EListError(string.Format("List index out of bounds ({0})", Index));
      return L[Index];
    }

    public static int get_ComponentIndex(Component Self)
    {
      Component Owner = Data(Self).Owner;
      // -1 when the component has no owner.
      return Owner == null ? -1 : Data(Owner).Components.IndexOf(Self);
    }

    public static void set_ComponentIndex(Component Self, int Value)
    {
      Component Owner = Data(Self).Owner;
      if (Owner == null)
        return;
      List<Component> L = Data(Owner).Components;
      int I = L.IndexOf(Self);
      if (I >= 0)
      {
        // The index is clamped into range: with 4 owned components, 9 becomes 3 and -2 becomes 0.
        // A component missing from its owner's list is left alone.
        if (Value < 0) Value = 0;
        if (Value >= L.Count) Value = L.Count - 1;
        if (Value != I)
        {
          L.RemoveAt(I);
          L.Insert(Value, Self);
        }
      }
    }

    public static void InsertComponent(Component Self, Component AComponent)
    {
      // Both checks run before anything changes, so a rejected container or name leaves both
      // components untouched. SetReference comes after Insert because it needs the Owner link, and
      // the owner hears opInsert last.
      Virtuals.ValidateContainer(AComponent, Self);
      Virtuals.ValidateRename(Self, AComponent, "", Data(AComponent).Name);
      Insert(Self, AComponent);
      SetReference(AComponent, true);
      if ((Data(Self).State & TComponentState.csDesigning) != 0)
        SetDesigning(AComponent, true, true);
      Virtuals.Notification(Self, AComponent, TOperation.opInsert);
    }

    public static void RemoveComponent(Component Self, Component AComponent)
    {
      // Runs in reverse: the name is checked against an empty new name, the owner is notified
      // while still linked, and the field is cleared while Owner is still set; only then is the
      // component unlinked.
      Virtuals.ValidateRename(Self, AComponent, Data(AComponent).Name, "");
      Virtuals.Notification(Self, AComponent, TOperation.opRemove);
      SetReference(AComponent, false);
      Remove(Self, AComponent);
    }

    static void Insert(Component Self, Component AComponent)
    {
      // Appends without checking for duplicates and without detaching AComponent from any earlier
      // owner.
      TComponentData D = Data(Self);
      if (D.Components == null)
        D.Components = new List<Component>();
      D.Components.Add(AComponent);
      Data(AComponent).Owner = Self;
    }

    static void Remove(Component Self, Component AComponent)
    {
      TComponentData D = Data(Self);
      // Owner is cleared first; an owner left with no components goes back to a null list.
      Data(AComponent).Owner = null;
      if (D.Components != null)
      {
        D.Components.Remove(AComponent);
        if (D.Components.Count == 0)
          D.Components = null;
      }
    }

    /// <summary>Sets (or clears) the owner's field that bears the component's name, as Delphi does for published fields.</summary>
    static void SetReference(Component Self, bool Enable)
    {
      TComponentData D = Data(Self);
      // With no owner or no name there is no field to bind.
      if (D.Owner == null || D.Name == "")
        return;
      // Searches the owner's class and its bases, stopping before Component; the first field
      // matching the name, ignoring case, ends the search. A field whose type cannot hold the
      // component ends it without assigning. Example: Button1 owned by a form that declares a
      // compatible field button1 gets that field set.
      for (Type T = D.Owner.GetType(); T != null && T != typeof(Component); T = T.BaseType)
      {
        FieldInfo F = T.GetField(D.Name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.IgnoreCase | BindingFlags.DeclaredOnly);
        if (F != null)
        {
          if (F.FieldType.IsInstanceOfType(Self))
            F.SetValue(D.Owner, Enable ? Self : null);
          return;
        }
      }
    }

    /// <summary>The owned component with that name (case-insensitive), or null.</summary>
    public static Component FindComponent(Component Self, [In] string AName)
    {
      // Returns the first match from a linear scan; a null owner or an empty name finds nothing.
      if (Self == null || string.IsNullOrEmpty(AName))
        return null;
      List<Component> L = Data(Self).Components;
      if (L != null)
        foreach (Component C in L)
          if (string.Equals(Data(C).Name, AName, StringComparison.OrdinalIgnoreCase))
            return C;
      return null;
    }

    // ---- name and tag ----
    public static string get_Name(Component Self) { return Self == null ? "" : Data(Self).Name; }

    /// <summary>
    /// Goes through Virtuals, so a SetName that a descendant declares runs instead of the default.
    /// </summary>
    public static void set_Name(Component Self, string Value) { Virtuals.SetName(Self, Value); }

    /// <summary>TComponent.SetName: checks the identifier and the owner's other names, then renames.</summary>
    public static void SetName(Component Self, [In] string NewName)
    {
      TComponentData D = Data(Self);
      // Null is treated as the empty name, and an empty name is allowed for an unnamed component.
      NewName = NewName ?? "";
      if (D.Name != NewName)
      {
        if (NewName != "" && !IsValidIdent(NewName))
          throw new EComponentError(string.Format("''{0}'' is not a valid component name", NewName));
        // The owner validates against its other components through the virtual call. With no
        // owner, the default check gets a null component and always passes.
        if (D.Owner != null)
          Virtuals.ValidateRename(D.Owner, Self, D.Name, NewName);
        else
          ValidateRename(Self, null, D.Name, NewName);
        // The field is cleared under the old name and set under the new one; SetReference looks
        // fields up by the current name, so these three steps must stay in this order.
        SetReference(Self, false);
        ChangeName(Self, NewName);
        SetReference(Self, true);
      }
    }

    public static void ChangeName(Component Self, [In] string NewName) { Data(Self).Name = NewName ?? ""; }

    public static void ValidateRename(Component Self, Component AComponent, [In] string CurName, [In] string NewName)
    {
      // The duplicate check runs only when the name changes other than in case and AComponent
      // really belongs to Self. Renaming Edit1 to EDIT1 passes, which matters because the
      // case-blind FindComponent would otherwise find the component itself.
      if (AComponent != null && !string.Equals(CurName, NewName, StringComparison.OrdinalIgnoreCase)
          && Data(AComponent).Owner == Self && FindComponent(Self, NewName) != null)
        throw new EComponentError(string.Format("A component named {0} already exists", NewName));
    }

    /// <summary>
    /// By default any container is accepted.
    /// </summary>
    public static void ValidateContainer(Component Self, Component AComponent) { }

    internal static bool IsValidIdent(string Ident)
    {
      // The first character must be a letter or an underscore, and the rest letters, digits or
      // underscores; char.IsLetter also accepts non-ASCII letters. "_x9" passes, while "1abc" and
      // "a-b" fail.
      if (Ident.Length == 0 || !(char.IsLetter(Ident[0]) || Ident[0] == '_'))
        return false;
      foreach (char Ch in Ident)
        if (!(char.IsLetterOrDigit(Ch) || Ch == '_'))
          return false;
      return true;
    }

    public static int get_Tag(Component Self) { return Data(Self).Tag; }

    public static void set_Tag(Component Self, int Value) { Data(Self).Tag = Value; }

    // ---- state and style ----
    public static TComponentState get_ComponentState(Component Self) { return Data(Self).State; }

    /// <summary>
    /// Replaces the whole flag set rather than adding to it.
    /// </summary>
    public static void set_FComponentState(Component Self, TComponentState Value) { Data(Self).State = Value; }

    public static TComponentStyle get_ComponentStyle(Component Self) { return Data(Self).Style; }

    public static void set_FComponentStyle(Component Self, TComponentStyle Value) { Data(Self).Style = Value; }

    internal static void Include(Component Self, TComponentState S) { Data(Self).State |= S; }

    internal static void Exclude(Component Self, TComponentState S) { Data(Self).State &= ~S; }

    public static void Loaded(Component Self) { Exclude(Self, TComponentState.csLoading); }

    public static void Updating(Component Self) { Include(Self, TComponentState.csUpdating); }

    public static void Updated(Component Self) { Exclude(Self, TComponentState.csUpdating); }

    /// <summary>
    /// Sets or clears csAncestor on the component and on every owned component, recursively, over
    /// copies of the lists.
    /// </summary>
    public static void SetAncestor(Component Self, bool Value)
    {
      if (Value) Include(Self, TComponentState.csAncestor); else Exclude(Self, TComponentState.csAncestor);
      List<Component> L = Data(Self).Components;
      if (L != null)
        foreach (Component C in L.ToArray())
          SetAncestor(C, Value);
    }

    /// <summary>
    /// With SetChildren false, only Self changes; otherwise the whole owned tree does.
    /// </summary>
    public static void SetDesigning(Component Self, bool Value, bool SetChildren = true)
    {
      if (Value) Include(Self, TComponentState.csDesigning); else Exclude(Self, TComponentState.csDesigning);
      List<Component> L = Data(Self).Components;
      if (SetChildren && L != null)
        foreach (Component C in L.ToArray())
          SetDesigning(C, Value, true);
    }

    public static void SetSubComponent(Component Self, bool Value)
    {
      TComponentData D = Data(Self);
      if (Value) D.Style |= TComponentStyle.csSubComponent; else D.Style &= ~TComponentStyle.csSubComponent;
    }

    // ---- notification ----
    /// <summary>TComponent.Notification: drops a free notification on opRemove and passes the news to the owned components.</summary>
    public static void Notification(Component Self, Component AComponent, TOperation Operation)
    {
      if (Operation == TOperation.opRemove && AComponent != null)
        RemoveFreeNotification(Self, AComponent);
      List<Component> L = Data(Self).Components;
      if (L != null)
      {
        int I = L.Count - 1;
        while (I >= 0)
        {
          Virtuals.Notification(L[I], AComponent, Operation);
          I--;
          L = Data(Self).Components;
          if (L == null)
            break;
          if (I >= L.Count)
            I = L.Count - 1;
        }
      }
    }

    /// <summary>AComponent will be told (Notification opRemove) when Self is freed, and the reverse.</summary>
    public static void FreeNotification(Component Self, Component AComponent)
    {
      // Links are mutual: the recursive call makes AComponent record Self, and the Contains check
      // ends the recursion after one round. Components sharing the same non-null owner keep no
      // list, since the owner's Notification already forwards removals to them, but
      // csFreeNotification is still set.
      if (AComponent == null)
        return;
      TComponentData D = Data(Self);
      if (D.Owner == null || Data(AComponent).Owner != D.Owner)
      {
        if (D.FreeNotifies == null)
          D.FreeNotifies = new List<Component>();
        if (!D.FreeNotifies.Contains(AComponent))
        {
          D.FreeNotifies.Add(AComponent);
          FreeNotification(AComponent, Self);
        }
      }
      D.State |= TComponentState.csFreeNotification;
    }

    /// <summary>
    /// Clears the link in both directions.
    /// </summary>
    public static void RemoveFreeNotification(Component Self, Component AComponent)
    {
      RemoveNotification(Self, AComponent);
      RemoveNotification(AComponent, Self);
    }

    static void RemoveNotification(Component Self, Component AComponent)
    {
      // An emptied list goes back to null and csFreeNotification is cleared, so DestroyComponents
      // later takes the silent Remove path for this component.
      TComponentData D = Data(Self);
      if (D.FreeNotifies != null)
      {
        D.FreeNotifies.Remove(AComponent);
        if (D.FreeNotifies.Count == 0)
        {
          D.FreeNotifies = null;
          D.State &= ~TComponentState.csFreeNotification;
        }
      }
    }

    // ---- streaming hooks (TComponent's defaults) ----
    public static void ReadState(Component Self, TReader Reader) { Reader.ReadData(Self); }

    /// <summary>
    /// The defaults below: no children, a component is its own child parent, and there is no parent
    /// component.
    /// </summary>
    public static void GetChildren(Component Self, TGetChildProc Proc, Component Root) { }

    public static Component GetChildOwner(Component Self) { return null; }

    public static Component GetChildParent(Component Self) { return Self; }

    public static void SetChildOrder(Component Self, Component Child, int Order) { }

    public static void SetParentComponent(Component Self, Component Value) { }

    public static Component GetParentComponent(Component Self) { return null; }

    public static bool HasParent(Component Self) { return false; }

    /// <summary>
    /// For a component the name path is just its name.
    /// </summary>
    public static string GetNamePath(Component Self) { return get_Name(Self); }

    // instance forms (class helper bound to FInstance)
    Component Instance { get { return (Component)FInstance; } }
    /// <summary>
    /// Each instance form below calls the method by name on the runtime type. With no override,
    /// GetChildOwner gives null, GetChildParent gives the instance itself, and Updating and Updated
    /// fall back to the helper's flag change.
    /// </summary>
    public void GetChildren(TGetChildProc Proc, Component Root) { Virtuals.Call(Instance, "GetChildren", new object[] { Proc, Root }); }
    public Component GetChildOwner() { object R; return Virtuals.Call(Instance, "GetChildOwner", new object[0], out R) ? (Component)R : null; }
    public Component GetChildParent() { object R; return Virtuals.Call(Instance, "GetChildParent", new object[0], out R) ? (Component)R : Instance; }
    public void SetChildOrder(Component Child, int Order) { Virtuals.Call(Instance, "SetChildOrder", new object[] { Child, Order }); }
    public void Updating() { if (!Virtuals.Call(Instance, "Updating", new object[0])) Updating(Instance); }
    public void Updated() { if (!Virtuals.Call(Instance, "Updated", new object[0])) Updated(Instance); }
    /// <summary>
    /// True only when an override exists and returns a boolean true.
    /// </summary>
    public bool HasParent() { object R; return Virtuals.Call(Instance, "HasParent", new object[0], out R) && R is bool && (bool)R; }
  }

  /// <summary>
  /// Calls the Delphi virtual methods that TComponent/TPersistent descendants declare (the first
  /// descendant declares each one and forwards its base to the helper), by name, on the most
  /// derived override; where a class declares none, the helper's default runs.
  /// </summary>
  internal static class Virtuals
  {
    /// <summary>
    /// Keyed by full type name, method name and parameter count, and shared across threads, hence
    /// the lock. Misses are cached as null, so a type without the method is searched only once.
    /// </summary>
    static readonly Dictionary<string, MethodInfo> Cache = new Dictionary<string, MethodInfo>();

    internal static MethodInfo Find(Type T, string Name, int ParamCount)
    {
      string Key = T.FullName + "|" + Name + "|" + ParamCount;
      MethodInfo Result;
      lock (Cache)
      {
        if (Cache.TryGetValue(Key, out Result))
          return Result;
        // Walks from the runtime type up through its bases and takes the first non-abstract
        // instance method declared with that name and count, so the most derived override wins.
        // Parameter types are not compared.
        for (Type C = T; C != null && Result == null; C = C.BaseType)
          foreach (MethodInfo M in C.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            if (M.Name == Name && M.GetParameters().Length == ParamCount && !M.IsAbstract)
            {
              Result = M;
              break;
            }
        Cache[Key] = Result;
      }
      return Result;
    }

    internal static object Convert(object Value, Type T)
    {
      // An enum argument of a different enum type is converted by its numeric value to the
      // parameter's enum type; every other value passes unchanged.
      if (Value != null && T.IsEnum && Value.GetType() != T && Value.GetType().IsEnum)
        return Enum.ToObject(T, System.Convert.ToInt64(Value));
      return Value;
    }

    internal static bool Call(object Self, string Name, object[] Args, out object Result)
    {
      Result = null;
      // False tells callers that no such method exists, so they can run their default.
      MethodInfo M = Find(Self.GetType(), Name, Args.Length);
      if (M == null)
        return false;
      ParameterInfo[] P = M.GetParameters();
      object[] A = new object[Args.Length];
      for (int I = 0; I < A.Length; I++)
        A[I] = Convert(Args[I], P[I].ParameterType);
      try
      {
        Result = M.Invoke(Self, A);
      }
      catch (TargetInvocationException E)
      {
        // Rethrows the invoked method's own exception with its original stack trace instead of the
        // reflection wrapper.
        System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(E.InnerException).Throw();
      }
      return true;
    }

    internal static bool Call(object Self, string Name, object[] Args)
    {
      object R;
      return Call(Self, Name, Args, out R);
    }

    internal static void Notification(Component Self, Component AComponent, TOperation Operation)
    {
      if (!Call(Self, "Notification", new object[] { AComponent, Operation }))
        TComponentHelper.Notification(Self, AComponent, Operation);
    }

    internal static void ValidateRename(Component Self, Component AComponent, string CurName, string NewName)
    {
      if (!Call(Self, "ValidateRename", new object[] { AComponent, CurName, NewName }))
        TComponentHelper.ValidateRename(Self, AComponent, CurName, NewName);
    }

    internal static void ValidateContainer(Component Self, Component AComponent)
    {
      // No fallback is needed, because the helper's default accepts everything.
      Call(Self, "ValidateContainer", new object[] { AComponent });
    }

    internal static void SetName(Component Self, string NewName)
    {
      if (!Call(Self, "SetName", new object[] { NewName }))
        TComponentHelper.SetName(Self, NewName);
    }

    internal static void Loaded(Component Self)
    {
      if (!Call(Self, "Loaded", new object[0]))
        TComponentHelper.Loaded(Self);
    }

    internal static void ReadState(Component Self, TReader Reader)
    {
      if (!Call(Self, "ReadState", new object[] { Reader }))
        TComponentHelper.ReadState(Self, Reader);
    }

    internal static MarshalByRefObject GetOwnerOf(object Self)
    {
      object R;
      // Looks in three places in turn: the IPersistent implementation, a GetOwner found by name,
      // then the owner from the side table.
      IPersistent P = Self as IPersistent;
      if (P != null)
        return P.GetOwner();
      if (Call(Self, "GetOwner", new object[0], out R))
        return (MarshalByRefObject)R;
      Component C = Self as Component;
      return C != null ? TComponentHelper.get_Owner(C) : null;
    }

    internal static string GetNamePathOf(object Self)
    {
      object R;
      if (Call(Self, "GetNamePath", new object[0], out R))
        return (string)R;
      // With no GetNamePath declared, the TPersistent default builds the path.
      return TPersistentHelper.GetNamePath((MarshalByRefObject)Self);
    }

    internal static void DefinePropertiesOf(object Self, TFiler Filer)
    {
      // The interface takes precedence; otherwise a DefineProperties found by name runs, and with
      // none nothing happens.
      IPersistent P = Self as IPersistent;
      if (P != null)
        P.DefineProperties(Filer);
      else
        Call(Self, "DefineProperties", new object[] { Filer });
    }
  }

  /// <summary>
  /// Thrown by SetName for an invalid identifier and by ValidateRename for a duplicate name under
  /// the same owner.
  /// </summary>
  [TUnitName("Elrevia.Vcl.Classes")]
  public class EComponentError : Exception
  {
    public EComponentError() { }
    public EComponentError(string message) : base(message) { }
    public EComponentError(string message, Exception innerException) : base(message, innerException) { }
  }
}
