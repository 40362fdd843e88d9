using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Delphi
{
  /// <summary>
  /// The root class reference (Delphi's TClass, "class of TObject"). Every class has a nested
  /// metaclass deriving from its parent's; the metaclass records the instance type in
  /// FInstanceTypeHandle and its parent class reference in FClassParent, and its virtual factory
  /// methods are the class's virtual constructors.
  /// </summary>
  [TUnitName("Elrevia.Delphi.System")]
  [ComVisible(false), CLSCompliant(false)]
  public class ClassReference
  {
    protected internal RuntimeTypeHandle FInstanceTypeHandle;
    protected internal ClassReference FClassParent;

    public static ClassReference Instance;

    public ClassReference()
    {
      FInstanceTypeHandle = typeof(object).TypeHandle;
    }

    static ClassReference()
    {
      Instance = new ClassReference();
    }

    /// <summary>The type whose instances this class reference creates.</summary>
    public Type InstanceType()
    {
      return Type.GetTypeFromHandle(FInstanceTypeHandle);
    }

    /// <summary>The parent's class reference; for a metaclass that did not record one, the class
    /// reference of the instance type's base type.</summary>
    public ClassReference ClassParent()
    {
      if (FClassParent == null)
      {
        Type Base = InstanceType().BaseType;
        if (Base != null)
          FClassParent = Elrevia.Delphi.Units.System.ClassTypeInternal(Base.TypeHandle);
      }
      return FClassParent;
    }

    /// <summary>Create: the parameterless virtual constructor.</summary>
    public virtual object __n44d8890f883820620ec58307()
    {
      return Activator.CreateInstance(InstanceType(), true);
    }

    /// <summary>Creates an instance through the constructor whose parameters fit Args.</summary>
    public object CreateInstance(params object[] Args)
    {
      return Activator.CreateInstance(InstanceType(), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.CreateInstance, null, Args, null);
    }

    public string ClassName()
    {
      return TObjectHelper.ClassName(this);
    }

    public bool ClassNameIs(string Name)
    {
      return TObjectHelper.ClassNameIs(this, Name);
    }

    public bool InheritsFrom(ClassReference AClass)
    {
      return TObjectHelper.InheritsFrom(this, AClass);
    }

    public Type ClassInfo()
    {
      return InstanceType();
    }

    public MemberInfo MethodAddress(string AName)
    {
      return TObjectHelper.MethodAddress(this, AName);
    }

    public string MethodName(MemberInfo ACode)
    {
      return TObjectHelper.MethodName(this, ACode);
    }

    public override bool Equals(object obj)
    {
      ClassReference Other = obj as ClassReference;
      return Other != null && Other.FInstanceTypeHandle.Equals(FInstanceTypeHandle);
    }

    public override int GetHashCode()
    {
      return FInstanceTypeHandle.GetHashCode();
    }

    public override string ToString()
    {
      return ClassName();
    }
  }
}
