/*
 * Internal class with the same TObject-style members as the other types here, each one forwarding
 * to TObjectHelper. Instance members pass this. Class-level queries are static and receive the
 * nested FinalObjectFactory, a ClassReference bound to TFinalObject's type handle, as Self.
 * ClassType and ClassParent tag their results with TAliasType(typeof(ClassReference)). The
 * factory's static constructor creates the shared Instance and then forces TFinalObject's static
 * initialisation, which forces the unit class's.
 */
using System;
using Elrevia.Delphi.Units;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;


namespace Elrevia.Delphi
{
  [TUnitName("Elrevia.Delphi.System")]
  internal class TFinalObject
  {
    public TFinalObject()
    {
    }

    public void Free()
    {
      // Has no effect here, because TFinalObject does not implement IDisposable and
      // TObjectHelper.Free only acts on disposable objects.
      TObjectHelper.Free(this);
    }

    [return: TAliasType(typeof(ClassReference))]
    public ClassReference ClassType()
    {
      return TObjectHelper.ClassType(this);
    }

    [TMethod(4u)]
    public static string ClassName(FinalObjectFactory Self)
    {
      return TObjectHelper.ClassName(Self);
    }

    [TMethod(4u)]
    public static bool ClassNameIs(
      FinalObjectFactory Self,
      [In]string Name
    )
    {
      return TObjectHelper.ClassNameIs(Self, Name);
    }

    [TMethod(4u)]
    [return: TAliasType(typeof(ClassReference))]
    public static ClassReference ClassParent(FinalObjectFactory Self)
    {
      return TObjectHelper.ClassParent(Self);
    }

    [TMethod(4u)]
    public static Type ClassInfo(FinalObjectFactory Self)
    {
      return TObjectHelper.ClassInfo(Self);
    }

    [TMethod(4u)]
    public static bool InheritsFrom(
      FinalObjectFactory Self,
      ClassReference AClass
    )
    {
      return TObjectHelper.InheritsFrom(Self, AClass);
    }

    [TMethod(4u)]
    public static MemberInfo MethodAddress(
      FinalObjectFactory Self,
      [In]string AName
    )
    {
      return TObjectHelper.MethodAddress(Self, AName);
    }

    [TMethod(4u)]
    public static string MethodName(
      FinalObjectFactory Self,
      MemberInfo ACode
    )
    {
      return TObjectHelper.MethodName(Self, ACode);
    }

    /// <summary>
    /// Yields the FieldInfo for a public field named AName, not the field's value, or null when the
    /// name is null or empty.
    /// </summary>
    public object FieldAddress([In]string AName)
    {
      return TObjectHelper.FieldAddress(this, AName);
    }

    public void Dispatch(ref object Message)
    {
      TObjectHelper.Dispatch(this, ref Message);
    }

    static TFinalObject()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
    }

    [CLSCompliant(false)]
    [ComVisible(false)]
    protected internal class FinalObjectFactory : ClassReference
    {
      public static FinalObjectFactory Instance;

      public FinalObjectFactory()
      {
        FInstanceTypeHandle = typeof(TFinalObject).TypeHandle;
      }

      static FinalObjectFactory()
      {
        Instance = new FinalObjectFactory();
        RuntimeHelpers.RunClassConstructor(typeof(TFinalObject).TypeHandle);
      }

      public virtual object Create()
      {
        object Result = new TFinalObject();
        return Result;
      }
    }
  }  // TFinalObject
}  // Elrevia.Delphi
