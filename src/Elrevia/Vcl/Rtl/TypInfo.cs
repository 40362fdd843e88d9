// The TypInfo types that the copy's unit (001 TypInfo/Unit.cs) uses but lacks.
namespace Elrevia.Vcl
{
  using System;
  using Elrevia.Delphi;

  /// <summary>The set constants tkAny, tkMethods and tkProperties of TypInfo, each typed as its own
  /// set of TTypeKind (bit n = kind n, as in TTypeKinds).</summary>
  [Flags, TSetElementType(typeof(TTypeKind))]
  public enum TAnyTypeKinds : uint
  {
    /// <summary>
    /// Supplies the TypInfo pieces built on .NET reflection: set constants of type kinds, TTypeData
    /// with an ordinal range and a set's element type, and helpers that classify a type or member
    /// as a TTypeKind. It also holds the property exception classes with their class references,
    /// and string and char readers of property values. A property, field or event goes through
    /// TPropInfoHelper.TypeInfo to its Type, then TTypeInfoHelper picks the kind and TTypeData the
    /// range. Each exception class has a nested MetaClass whose single Instance records the class
    /// and links to its parent's reference through FClassParent.
    /// </summary>
    tkUnknown = 1u, tkInteger = 2u, tkChar = 4u, tkEnumeration = 8u, tkFloat = 0x10u, tkString = 0x20u, tkSet = 0x40u,
    /// <summary>
    /// Bit n stands for the TTypeKind of ordinal n: tkUnknown is bit 0 (1), tkMethod is bit 8
    /// (0x100) and tkDynArray is bit 17 (0x20000).
    /// </summary>
    tkClass = 0x80u, tkMethod = 0x100u, tkWChar = 0x200u, tkLString = 0x400u, tkWString = 0x800u, tkVariant = 0x1000u,
    tkArray = 0x2000u, tkRecord = 0x4000u, tkInterface = 0x8000u, tkInt64 = 0x10000u, tkDynArray = 0x20000u,
  }

  /// <summary>
  /// Holds only the method kind, bit 8.
  /// </summary>
  [Flags, TSetElementType(typeof(TTypeKind))]
  public enum TMethodTypeKinds : uint
  {
    tkMethod = 0x100u,
  }

  [Flags, TSetElementType(typeof(TTypeKind))]
  public enum TPropertyTypeKinds : uint
  {
    /// <summary>
    /// Every kind except tkUnknown and tkMethod, that is TAnyTypeKinds without bits 0 and 8.
    /// </summary>
    tkInteger = 2u, tkChar = 4u, tkEnumeration = 8u, tkFloat = 0x10u, tkString = 0x20u, tkSet = 0x40u,
    tkClass = 0x80u, tkWChar = 0x200u, tkLString = 0x400u, tkWString = 0x800u, tkVariant = 0x1000u,
    tkArray = 0x2000u, tkRecord = 0x4000u, tkInterface = 0x8000u, tkInt64 = 0x10000u, tkDynArray = 0x20000u,
  }
}

namespace Elrevia.Vcl
{
  using System;
  using System.Reflection;
  using System.Runtime.InteropServices;
  using Elrevia.Delphi;

  /// <summary>What TypInfo knows of a type: the range of an ordinal type (its subrange
  /// attribute, an enumeration's values, or the bounds of the integer type) and a set's element
  /// type.</summary>
  public class TTypeData
  {
    /// <summary>
    /// The described type, kept for CompType; it may be null.
    /// </summary>
    private readonly Type FType;
    /// <summary>
    /// Computed once in the constructor. The range stays 0..0 for null and for types that are
    /// neither ordinal nor marked with a subrange.
    /// </summary>
    private readonly long FMinValue, FMaxValue;

    public TTypeData(Type AType)
    {
      FType = AType;
      // A TInt32Subrange attribute takes precedence over every other rule, so a marked enumeration
      // or integer uses the declared bounds.
      TInt32SubrangeAttribute Sub = AType == null ? null : (TInt32SubrangeAttribute)Attribute.GetCustomAttribute(AType, typeof(TInt32SubrangeAttribute));
      if (Sub != null) { FMinValue = Sub.MinValue; FMaxValue = Sub.MaxValue; }
      else if (AType == null) { }
      else if (AType == typeof(bool)) { FMaxValue = 1; }
      else if (AType.IsEnum)
      {
        Array Values = Enum.GetValues(AType);
        // Starts from opposite extremes so that the first value sets both ends; an enum with
        // values 2, 5 and 9 ends with 2..9.
        FMinValue = long.MaxValue; FMaxValue = long.MinValue;
        foreach (object V in Values)
        {
          long L = Convert.ToInt64(V);
          FMinValue = Math.Min(FMinValue, L); FMaxValue = Math.Max(FMaxValue, L);
        }
        // An enum without values would keep the inverted start values, so it is reset to 0..0.
        if (Values.Length == 0) FMinValue = FMaxValue = 0;
      }
      else
        switch (Type.GetTypeCode(AType))
        {
          case TypeCode.SByte: FMinValue = sbyte.MinValue; FMaxValue = sbyte.MaxValue; break;
          // Unsigned types keep the minimum of 0 from the field default.
          case TypeCode.Byte: FMaxValue = byte.MaxValue; break;
          case TypeCode.Int16: FMinValue = short.MinValue; FMaxValue = short.MaxValue; break;
          // Char is treated as a 16-bit unsigned ordinal, 0..65535.
          case TypeCode.UInt16: case TypeCode.Char: FMaxValue = ushort.MaxValue; break;
          case TypeCode.Int32: FMinValue = int.MinValue; FMaxValue = int.MaxValue; break;
          case TypeCode.UInt32: FMaxValue = uint.MaxValue; break;
          // UInt64 gets the Int64 bounds because the range is stored in longs.
          case TypeCode.Int64: case TypeCode.UInt64: FMinValue = long.MinValue; FMaxValue = long.MaxValue; break;
        }
    }

    public long MinValue() => FMinValue;
    public long MaxValue() => FMaxValue;
    /// <summary>
    /// The Int64 accessors return the same fields as MinValue and MaxValue.
    /// </summary>
    public long MinInt64Value() => FMinValue;
    public long MaxInt64Value() => FMaxValue;

    /// <summary>The element type of a set type (its TSetElementType attribute), else null.</summary>
    public Type CompType()
    {
      // Only the attribute counts. A Flags enum without TSetElementType gives null, while
      // TAnyTypeKinds gives TTypeKind.
      TSetElementTypeAttribute A = FType == null ? null : (TSetElementTypeAttribute)Attribute.GetCustomAttribute(FType, typeof(TSetElementTypeAttribute));
      return A == null ? null : A.ElementType;
    }
  }

  /// <summary>TypInfo's class helper of System.Type: the Delphi type kind and type data.</summary>
  public static class TTypeInfoHelper
  {
    /// <summary>
    /// Tests run in a fixed order and the first match wins, so later tests rely on the earlier ones
    /// having failed.
    /// </summary>
    public static TTypeKind TypeKind(Type T)
    {
      // A null type, as from a member that is not a property, field or event, is tkUnknown.
      if (T == null) return TTypeKind.tkUnknown;
      // A by-ref type, as of a ref or out parameter, is classified by the type it refers to.
      if (T.IsByRef) T = T.GetElementType();
      // The Delphi char, string, currency and date wrapper types are matched first, so the general
      // rules below do not classify them by their .NET shape.
      if (T == typeof(Elrevia.Delphi.System.AnsiChar)) return TTypeKind.tkChar;
      if (T == typeof(Elrevia.Delphi.System.ShortString)) return TTypeKind.tkString;
      if (T == typeof(Elrevia.Delphi.System.AnsiString)) return TTypeKind.tkLString;
      if (T == typeof(Elrevia.Delphi.System.Currency) || T == typeof(Elrevia.Delphi.System.TDateTime)) return TTypeKind.tkFloat;
      // Checked before the TypeCode switch because an enum's TypeCode is that of its underlying
      // integer. A Flags or TSetElementType enum, such as TAnyTypeKinds, is a set; any other enum
      // is an enumeration.
      if (T.IsEnum) return T.IsDefined(typeof(FlagsAttribute), false) || T.IsDefined(typeof(TSetElementTypeAttribute), false) ? TTypeKind.tkSet : TTypeKind.tkEnumeration;
      if (typeof(Delegate).IsAssignableFrom(T)) return TTypeKind.tkMethod;
      if (T.IsArray) return TTypeKind.tkDynArray;
      if (T.IsInterface) return TTypeKind.tkInterface;
      switch (Type.GetTypeCode(T))
      {
        // Boolean counts as an enumeration, which fits TTypeData's 0..1 range for it.
        case TypeCode.Boolean: return TTypeKind.tkEnumeration;
        case TypeCode.Char: return TTypeKind.tkWChar;
        // Integers of up to 32 bits are tkInteger; the 64-bit ones are tkInt64.
        case TypeCode.SByte: case TypeCode.Byte: case TypeCode.Int16: case TypeCode.UInt16: case TypeCode.Int32: case TypeCode.UInt32: return TTypeKind.tkInteger;
        case TypeCode.Int64: case TypeCode.UInt64: return TTypeKind.tkInt64;
        case TypeCode.Single: case TypeCode.Double: case TypeCode.Decimal: case TypeCode.DateTime: return TTypeKind.tkFloat;
        // System.String is the wide string kind; AnsiString was handled above.
        case TypeCode.String: return TTypeKind.tkWString;
      }
      // object itself can hold any value, so it stands for a variant.
      if (T == typeof(object)) return TTypeKind.tkVariant;
      // Anything left over is a record if it is a value type, otherwise a class.
      return T.IsValueType ? TTypeKind.tkRecord : TTypeKind.tkClass;
    }

    /// <summary>
    /// Unwraps by-ref types as TypeKind does, so both look at the same type.
    /// </summary>
    public static TTypeData TypeData(Type T) => new TTypeData(T != null && T.IsByRef ? T.GetElementType() : T);
  }

  /// <summary>TypInfo's class helper of MemberInfo (a property, field or event): its type.</summary>
  public static class TPropInfoHelper
  {
    /// <summary>
    /// An event yields its delegate type, which TypeKind reports as tkMethod. Any other kind of
    /// member gives null.
    /// </summary>
    public static Type TypeInfo(MemberInfo P) =>
      P is PropertyInfo ? ((PropertyInfo)P).PropertyType : P is FieldInfo ? ((FieldInfo)P).FieldType : P is EventInfo ? ((EventInfo)P).EventHandlerType : null;

    public static TTypeKind TypeKind(MemberInfo P) => TTypeInfoHelper.TypeKind(TypeInfo(P));
    public static TTypeData TypeData(MemberInfo P) => TTypeInfoHelper.TypeData(TypeInfo(P));
  }

  /// <summary>Lets another layer read and write method (event) properties for TypInfo.</summary>
  public interface IProxyTypInfoSupport
  {
    bool GetMethodProp(object AInstance, MemberInfo APropInfo, out Elrevia.Delphi.System.TMethod AMethod);
    bool SetMethodProp(object AInstance, MemberInfo APropInfo, Elrevia.Delphi.System.TMethod AMethod);
  }

  /// <summary>Raised by TypInfo for a property it cannot find, read or write.</summary>
  [TUnitName("Elrevia.Vcl.TypInfo")]
  public class EPropertyError : Exception
  {
    public EPropertyError() { }
    public EPropertyError(string message) : base(message) { }
    public EPropertyError(string message, Exception innerException) : base(message, innerException) { }

    public static Exception CreateFmt(ClassReference Self, string Msg, params object[] Args) => ExceptionHelper.CreateFmt(Self, Msg, Args);

    [ComVisible(false), CLSCompliant(false)]
    public class MetaClass : ClassReference
    {
      /// <summary>
      /// Instance is created as kz rather than as MetaClass, so the cast in kz.blw succeeds. A
      /// plain MetaClass here would make blw throw InvalidCastException.
      /// </summary>
      public static new MetaClass Instance = new kz();
      public MetaClass() { FInstanceTypeHandle = typeof(EPropertyError).TypeHandle; }
      /// <summary>
      /// The three overloads take the same arguments as the three constructors.
      /// </summary>
      public override object __n44d8890f883820620ec58307() => CreateInstance();
      public virtual object __n44d8890f883820620ec58307(string message) => CreateInstance(message);
      public virtual object __n44d8890f883820620ec58307(string message, Exception innerException) => CreateInstance(message, innerException);
    }

    [ComVisible(false), CLSCompliant(false)]
    public class kz : MetaClass
    {
      /// <summary>
      /// Reads the shared Instance through the kz type. The derived exception references use it as
      /// their FClassParent.
      /// </summary>
      public static kz blw => (kz)MetaClass.Instance;
    }
  }

  [TUnitName("Elrevia.Vcl.TypInfo")]
  public class EPropertyConvertError : EPropertyError
  {
    public EPropertyConvertError() { }
    public EPropertyConvertError(string message) : base(message) { }
    public EPropertyConvertError(string message, Exception innerException) : base(message, innerException) { }

    [ComVisible(false), CLSCompliant(false)]
    public new class MetaClass : kz
    {
      /// <summary>
      /// Hides the inherited Instance with this class's own reference.
      /// </summary>
      public static new MetaClass Instance = new MetaClass();
      /// <summary>
      /// The parent link is EPropertyError's reference, so the class references form the same tree
      /// as the exception classes.
      /// </summary>
      public MetaClass() { FInstanceTypeHandle = typeof(EPropertyConvertError).TypeHandle; FClassParent = blw; }
    }
  }

  [TUnitName("Elrevia.Vcl.TypInfo")]
  public class EEnumerationError : EPropertyError
  {
    public EEnumerationError() { }
    public EEnumerationError(string message) : base(message) { }
    public EEnumerationError(string message, Exception innerException) : base(message, innerException) { }

    [ComVisible(false), CLSCompliant(false)]
    public new class MetaClass : kz
    {
      public static new MetaClass Instance = new MetaClass();
      /// <summary>
      /// As for EPropertyConvertError, the parent is EPropertyError's reference.
      /// </summary>
      public MetaClass() { FInstanceTypeHandle = typeof(EEnumerationError).TypeHandle; FClassParent = blw; }
    }
  }

  /// <summary>Raised for a method (event) property that cannot be read or written.</summary>
  [TUnitName("Elrevia.Vcl.TypInfo")]
  public class EMethodPropertyError : EPropertyError
  {
    public EMethodPropertyError() { }
    public EMethodPropertyError(string message) : base(message) { }
    public EMethodPropertyError(string message, Exception innerException) : base(message, innerException) { }

    [ComVisible(false), CLSCompliant(false)]
    public new class MetaClass : kz
    {
      /// <summary>
      /// Created as ll, which derives from ha and MetaClass, so both ha.ayw and ll.bmh can cast it.
      /// </summary>
      public static new MetaClass Instance = new ll();
      public MetaClass() { FInstanceTypeHandle = typeof(EMethodPropertyError).TypeHandle; FClassParent = blw; }
    }

    [ComVisible(false), CLSCompliant(false)]
    public class ha : MetaClass
    {
      public static ha ayw => (ha)MetaClass.Instance;
    }

    [ComVisible(false), CLSCompliant(false)]
    public class ll : ha
    {
      public static ll bmh => (ll)MetaClass.Instance;
    }
  }

  [TUnitName("Elrevia.Vcl.TypInfo")]
  public class EMethodPropertyDelegateError : EMethodPropertyError
  {
    public EMethodPropertyDelegateError() { }
    public EMethodPropertyDelegateError(string message) : base(message) { }
    public EMethodPropertyDelegateError(string message, Exception innerException) : base(message, innerException) { }

    [ComVisible(false), CLSCompliant(false)]
    public new class MetaClass : ll
    {
      public static new MetaClass Instance = new MetaClass();
      /// <summary>
      /// The parent is EMethodPropertyError's reference, read through ll.bmh, one level below
      /// EPropertyError.
      /// </summary>
      public MetaClass() { FInstanceTypeHandle = typeof(EMethodPropertyDelegateError).TypeHandle; FClassParent = bmh; }
    }
  }
}

namespace Elrevia.Vcl.TypInfo
{
  using System.Reflection;

  public partial class Unit
  {
    public static Elrevia.Delphi.System.AnsiString GetAnsiStrProp(object AInstance, MemberInfo APropInfo)
    {
      // GetObjectProp fetches the raw value. An AnsiString passes through, anything else is
      // converted by ToString, and null gives an empty string.
      object V = GetObjectProp(AInstance, APropInfo);
      return V is Elrevia.Delphi.System.AnsiString ? (Elrevia.Delphi.System.AnsiString)V : (Elrevia.Delphi.System.AnsiString)(V == null ? "" : V.ToString());
    }

    public static Elrevia.Delphi.System.ShortString GetShortStrProp(object AInstance, MemberInfo APropInfo)
    {
      object V = GetObjectProp(AInstance, APropInfo);
      // An existing ShortString is returned as it is; any other value is written into a new
      // buffer.
      if (V is Elrevia.Delphi.System.ShortString)
        return (Elrevia.Delphi.System.ShortString)V;
      Elrevia.Delphi.System.ShortString Result = default(Elrevia.Delphi.System.ShortString);
      // A 256-byte buffer, with 255 passed to setShortString as the maximum length.
      byte[] Data = new byte[256];
      Elrevia.Delphi.System.Unit.setShortString(ref Data, 255, V == null ? "" : V.ToString());
      Result.Data = Data;
      return Result;
    }

    /// <summary>
    /// No conversion is done: the value must already be an AnsiChar, or the cast fails.
    /// </summary>
    public static Elrevia.Delphi.System.AnsiChar GetAnsiCharProp(object AInstance, MemberInfo APropInfo) => (Elrevia.Delphi.System.AnsiChar)GetObjectProp(AInstance, APropInfo);
  }
}

namespace Elrevia.Vcl
{
  public partial class EMethodNotFoundError
  {
    /// <summary>The class reference under the MetaClass.Instance spelling TypInfo uses.</summary>
    public new static class MetaClass
    {
      /// <summary>
      /// Instance is forwarded to MetaEMethodNotFoundError.Instance on every read, so both
      /// spellings give the same object. A static class cannot be instantiated and only supplies
      /// the name.
      /// </summary>
      public static MetaEMethodNotFoundError Instance => MetaEMethodNotFoundError.Instance;
    }
  }
}

namespace Elrevia.Vcl.TypInfo
{
  public partial class EMethodPropertyAccessError
  {
    /// <summary>The class reference under the MetaClass.Instance spelling TypInfo uses.</summary>
    public new static class MetaClass
    {
      /// <summary>
      /// Evaluated on every read, forwarding to hb.ayx; like the class above, this static class
      /// only supplies the MetaClass.Instance name.
      /// </summary>
      public static hb Instance => hb.ayx;
    }
  }
}
