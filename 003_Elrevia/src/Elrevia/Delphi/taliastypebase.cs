/*
 * Base for alias types that gives them TObject-style members by forwarding each call to
 * TObjectHelper. Instance members pass this. The class-level queries are static and take the
 * nested AliasTypeBaseFactory as Self, a ClassReference bound to TAliasTypeBase's type handle.
 * Loading either type forces the unit class's static constructor, and the factory creates its
 * shared Instance in its own static constructor.
 */
using System;
using Elrevia.Delphi.Units;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Delphi
{
  [TUnitName("Elrevia.Delphi.System")]
  public class TAliasTypeBase
  {
    public void Free()
    {
      // TObjectHelper.Free only disposes objects that implement IDisposable, and TAliasTypeBase
      // does not, so this does nothing unless a subclass adds it.
      TObjectHelper.Free(this);
    }

    public ClassReference ClassType()
    {
      return TObjectHelper.ClassType(this);
    }

    [TMethod(4u)]
    public static string ClassName(AliasTypeBaseFactory Self)
    {
      return TObjectHelper.ClassName(Self);
    }

    [TMethod(4u)]
    public static bool ClassNameIs(AliasTypeBaseFactory Self, [In]string Name)
    {
      return TObjectHelper.ClassNameIs(Self, Name);
    }

    [TMethod(4u)]
    public static ClassReference ClassParent(AliasTypeBaseFactory Self)
    {
      return TObjectHelper.ClassParent(Self);
    }

    [TMethod(4u)]
    public static Type ClassInfo(AliasTypeBaseFactory Self)
    {
      return TObjectHelper.ClassInfo(Self);
    }

    [TMethod(4u)]
    public static bool InheritsFrom(AliasTypeBaseFactory Self, ClassReference AClass)
    {
      return TObjectHelper.InheritsFrom(Self, AClass);
    }

    [TMethod(4u)]
    public static MemberInfo MethodAddress(AliasTypeBaseFactory Self, [In]string AName)
    {
      return TObjectHelper.MethodAddress(Self, AName);
    }

    [TMethod(4u)]
    public static string MethodName(AliasTypeBaseFactory Self, MemberInfo ACode)
    {
      return TObjectHelper.MethodName(Self, ACode);
    }

    public object FieldAddress([In]string AName)
    {
      return TObjectHelper.FieldAddress(this, AName);
    }

    /// <summary>
    /// Sends Message to the handler whose MessageMethod ID matches, searching this type and then
    /// its bases, as TObjectHelper.Dispatch does.
    /// </summary>
    public void Dispatch(ref object Message)
    {
      TObjectHelper.Dispatch(this, ref Message);
    }

    static TAliasTypeBase()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
    }

    [CLSCompliant(false)]
    [ComVisible(false)]
    public class AliasTypeBaseFactory : ClassReference
    {
      public static AliasTypeBaseFactory Instance;

      public AliasTypeBaseFactory()
      {
        FInstanceTypeHandle = typeof(TAliasTypeBase).TypeHandle;
      }

      static AliasTypeBaseFactory()
      {
        Instance = new AliasTypeBaseFactory();
        RuntimeHelpers.RunClassConstructor(typeof(TAliasTypeBase).TypeHandle);
      }

      /// <summary>
      /// Returns a new TAliasTypeBase typed as object, so callers must cast the result.
      /// </summary>
      public virtual object Create()
      {
        object Result = new TAliasTypeBase();
        return Result;
      }
    }
  } // TAliasTypeBase
} // Elrevia.Delphi
