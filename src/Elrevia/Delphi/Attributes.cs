// Bare names of the System attributes that live in Elrevia.Delphi.System (most references spell them so).
global using TResourceKeyStringAttribute = Elrevia.Delphi.System.TResourceKeyStringAttribute;
global using ExtendedAttribute = Elrevia.Delphi.System.ExtendedAttribute;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Delphi
{
  /// <summary>Marks an enum that stands for a Delphi subrange type.</summary>
  [TUnitName("Elrevia.Delphi.System")]
  [AttributeUsage(AttributeTargets.Enum | AttributeTargets.Struct | AttributeTargets.Parameter | AttributeTargets.Field | AttributeTargets.ReturnValue | AttributeTargets.Property)]
  public class TSubrangeAttribute : Attribute
  {
    [ComVisible(false), CLSCompliant(false)]
    public class MetaClass : ClassReference
    {
      public static new MetaClass Instance;
      public MetaClass() { FInstanceTypeHandle = typeof(TSubrangeAttribute).TypeHandle; }
      static MetaClass() { Instance = new jo(); }
    }

    [ComVisible(false), CLSCompliant(false)]
    public class jo : MetaClass
    {
      public static jo bkm { get { return (jo)MetaClass.Instance; } }
    }
  }

  /// <summary>The bounds of a subrange over a signed 32-bit base.</summary>
  [TUnitName("Elrevia.Delphi.System")]
  [AttributeUsage(AttributeTargets.Enum | AttributeTargets.Struct | AttributeTargets.Parameter | AttributeTargets.Field | AttributeTargets.ReturnValue | AttributeTargets.Property)]
  public class TInt32SubrangeAttribute : TSubrangeAttribute
  {
    private int FMinValue, FMaxValue;
    private Type FBaseType;
    public int MinValue { get { return FMinValue; } }
    public int MaxValue { get { return FMaxValue; } }
    public Type BaseType { get { return FBaseType; } }

    public TInt32SubrangeAttribute(int AMinValue, int AMaxValue, Type ABaseType)
    {
      FMinValue = AMinValue;
      FMaxValue = AMaxValue;
      FBaseType = ABaseType;
    }
  }

  /// <summary>The bounds of a subrange over an unsigned 32-bit base.</summary>
  [TUnitName("Elrevia.Delphi.System")]
  [AttributeUsage(AttributeTargets.Enum | AttributeTargets.Struct | AttributeTargets.Parameter | AttributeTargets.Field | AttributeTargets.ReturnValue | AttributeTargets.Property)]
  public class TUInt32SubrangeAttribute : TSubrangeAttribute
  {
    private uint FMinValue, FMaxValue;
    private Type FBaseType;
    public uint MinValue { get { return FMinValue; } }
    public uint MaxValue { get { return FMaxValue; } }
    public Type BaseType { get { return FBaseType; } }

    public TUInt32SubrangeAttribute(uint AMinValue, uint AMaxValue, Type ABaseType)
    {
      FMinValue = AMinValue;
      FMaxValue = AMaxValue;
      FBaseType = ABaseType;
    }
  }

  /// <summary>A subrange whose base is a signed ordinal.</summary>
  [TUnitName("Elrevia.Delphi.System")]
  public class TSignedSubrangeAttribute : TInt32SubrangeAttribute
  {
    public TSignedSubrangeAttribute(int AMinValue, int AMaxValue, Type ABaseType) : base(AMinValue, AMaxValue, ABaseType) { }
  }

  /// <summary>A subrange whose base is an unsigned ordinal.</summary>
  [TUnitName("Elrevia.Delphi.System")]
  public class TUnsignedSubrangeAttribute : TUInt32SubrangeAttribute
  {
    public TUnsignedSubrangeAttribute(uint AMinValue, uint AMaxValue, Type ABaseType) : base(AMinValue, AMaxValue, ABaseType) { }
  }

  /// <summary>Marks a [Flags] enum as Delphi's "set of ElementType": bit n is ordinal n.</summary>
  [TUnitName("Elrevia.Delphi.System")]
  [AttributeUsage(AttributeTargets.Enum | AttributeTargets.Parameter | AttributeTargets.Field | AttributeTargets.ReturnValue | AttributeTargets.Property)]
  public class TSetElementTypeAttribute : Attribute
  {
    private Type FElementType;
    public Type ElementType { get { return FElementType; } }

    public TSetElementTypeAttribute(Type AElementType)
    {
      FElementType = AElementType;
    }

    [ComVisible(false), CLSCompliant(false)]
    public class MetaClass : ClassReference
    {
      public static new MetaClass Instance = new MetaClass();
      public MetaClass() { FInstanceTypeHandle = typeof(TSetElementTypeAttribute).TypeHandle; }
    }
  }

  /// <summary>The Delphi identifier behind a renamed member (e.g. CreateNew).</summary>
  [TUnitName("Elrevia.Delphi.System")]
  [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
  public class TIdentifierAttribute : Attribute
  {
    private string FName;
    public string Name { get { return FName; } }
    public TIdentifierAttribute(string AName) { FName = AName; }
  }

  /// <summary>Marks a type, parameter or value as a Delphi alias of another type.</summary>
  [TUnitName("Elrevia.Delphi.System")]
  [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
  public class TAliasAttribute : Attribute
  {
    private Type FType;
    public Type OriginalType { get { return FType; } }
    public TAliasAttribute() { }
    public TAliasAttribute(Type AType) { FType = AType; }
  }

  /// <summary>The class a class-reference type is "class of".</summary>
  [TUnitName("Elrevia.Delphi.System")]
  [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
  public class TClassRefAttribute : Attribute
  {
    private Type FClass;
    public Type ClassType { get { return FClass; } }
    public TClassRefAttribute(Type AClass) { FClass = AClass; }
  }

  /// <summary>A struct parameter passed the way the system calling convention passes it.</summary>
  [TUnitName("Elrevia.Delphi.System")]
  [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.Struct)]
  public class SystemStructCallConvAttribute : Attribute
  {
  }

}

namespace Elrevia.Delphi.System
{
  /// <summary>Marks a const string as the key of a resource string ("Unit:Name").</summary>
  [TUnitName("Elrevia.Delphi.System")]
  [global::System.AttributeUsage(global::System.AttributeTargets.Field)]
  public class TResourceKeyStringAttribute : global::System.Attribute
  {
  }

  /// <summary>Delphi's Extended: a double that stands for the 80-bit floating type.</summary>
  [TUnitName("Elrevia.Delphi.System")]
  [global::System.AttributeUsage(global::System.AttributeTargets.All)]
  public class ExtendedAttribute : global::System.Attribute
  {
  }
}
