/*
 * Provides a non-visual component container with create and destroy events. The main constructor
 * first registers with the owner through the two-argument constructor, then, for descendant
 * classes outside design mode, loads the inherited layout and finally raises OnCreate. Dispose
 * raises OnDestroy before the component teardown, and GetChildren reports only the owned
 * components that have no parent.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Classes;

namespace Elrevia.Vcl
{
  /// <summary>
  /// Delphi's TDataModule: a non-visual container of components; a descendant class reads its
  /// layout (ClassName.dfm) when created, then OnCreate runs.
  /// </summary>
  [TUnitName("Elrevia.Vcl.Classes")]
  public class TDataModule : Component, IDisposable
  {
    internal TNotifyEvent FOnCreate;
    internal TNotifyEvent FOnDestroy;
    protected internal bool Disposed_;

    public TDataModule(Component AOwner) : this(AOwner, 0)
    {
      // The plain TDataModule and design-time instances skip loading, so only descendants read a
      // layout.
      if (GetType() != typeof(TDataModule) && (TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0)
      {
        // If the layout cannot be loaded, construction fails with EResNotFound naming the runtime
        // class.
        if (!Elrevia.Vcl.Classes.Unit.InitInheritedComponent(this, typeof(TDataModule)))
          throw new EResNotFound(string.Format("Resource {0} not found", GetType().Name));
      }
      // OnCreate runs last, after any layout components are in place.
      DoCreate();
    }

    /// <summary>
    /// Registers with the owner only, without loading a layout or raising OnCreate; the main
    /// constructor chains here first.
    /// </summary>
    public TDataModule(Component AOwner, int Dummy) { TComponentHelper.Create(this, AOwner); }

    protected internal virtual void DoCreate()
    {
      if (FOnCreate != null)
        FOnCreate(this);
    }

    protected internal virtual void DoDestroy()
    {
      if (FOnDestroy != null)
        FOnDestroy(this);
    }

    /// <summary>The owned components without a parent, as a form layout lists them.</summary>
    protected internal virtual void GetChildren(TGetChildProc Proc, Component Root)
    {
      for (int I = 0; I < TComponentHelper.get_ComponentCount(this); I++)
      {
        Component C = TComponentHelper.get_Components(this, I);
        object HasParent;
        // A component without a callable HasParent, or whose HasParent returns false, is reported
        // as parentless.
        if (!Virtuals.Call(C, "HasParent", new object[0], out HasParent) || !(bool)HasParent)
          Proc(C);
      }
    }

    public new virtual void Dispose()
    {
      if (Disposed_)
        return;
      // OnDestroy runs before Destroying marks the component, and a repeated Dispose returns early
      // without raising it again.
      DoDestroy();
      TComponentHelper.Destroying(this);
      Disposed_ = true;
      base.Dispose();
    }


    public event TNotifyEvent OnCreate
    {
      add { FOnCreate = value; }
      remove { if (ReferenceEquals(FOnCreate, value)) FOnCreate = null; }
    }

    public event TNotifyEvent OnDestroy
    {
      add { FOnDestroy = value; }
      remove { if (ReferenceEquals(FOnDestroy, value)) FOnDestroy = null; }
    }
  }
}
