/*
 * Maps property names to .NET reflection members and reads or writes their values by kind.
 * GetPropInfo looks a name up as a public property, then as an event, drops members that
 * UsableProp rejects and can filter by a TTypeKinds bit mask. FindPropInfo wraps that lookup and
 * raises EPropertyError when nothing is found, so every name-based Get/Set overload fails before
 * it touches a value. The typed getters and setters choose a path from the property's TypeCode or
 * type kind, and most of them end in GetObjectProp or SetObjectProp, which invoke the property's
 * accessor methods. Enum and set values pass between names and integers through System.Enum. The
 * static constructor runs the class constructors of the units this code calls and then InitUnit,
 * which fills BooleanIdents and TypeNames.
 */
using Elrevia.Delphi.System;
using SysUtils = Elrevia.Vcl.SysUtils;
using Variants = Elrevia.Vcl.Variants;
using Types = Elrevia.Vcl.Types;
using RTLConsts = Elrevia.Vcl.RTLConsts;
using SysConst = Elrevia.Vcl.SysConst;
using StrUtils = Elrevia.Vcl.StrUtils;

using System;

namespace Elrevia.Vcl.TypInfo
{
public partial class Unit {
/// <summary>
/// Bit set of every kind listed, tkUnknown included. The GetPropInfo overloads take 0, not this
/// set, as their default, and there a mask of 0 turns the kind filter off entirely.
/// </summary>
public const TAnyTypeKinds tkAny = (TAnyTypeKinds) (TAnyTypeKinds.tkUnknown | TAnyTypeKinds.tkInteger | TAnyTypeKinds.tkChar | TAnyTypeKinds.tkEnumeration | TAnyTypeKinds.tkFloat |TAnyTypeKinds.tkString | TAnyTypeKinds.tkSet | TAnyTypeKinds.tkClass | TAnyTypeKinds.tkMethod | TAnyTypeKinds.tkWChar | TAnyTypeKinds.tkLString | TAnyTypeKinds.tkWString | TAnyTypeKinds.tkVariant | TAnyTypeKinds.tkArray | TAnyTypeKinds.tkRecord | TAnyTypeKinds.tkInterface | TAnyTypeKinds.tkInt64 | TAnyTypeKinds.tkDynArray); // tkAny
/// <summary>
/// Set holding only tkMethod.
/// </summary>
public const TMethodTypeKinds tkMethods = (TMethodTypeKinds) (TMethodTypeKinds.tkMethod); // tkMethods
/// <summary>
/// Same kinds as tkAny but without tkUnknown and tkMethod.
/// </summary>
public const TPropertyTypeKinds tkProperties = (TPropertyTypeKinds) (TPropertyTypeKinds.tkInteger | TPropertyTypeKinds.tkChar | TPropertyTypeKinds.tkEnumeration | TPropertyTypeKinds.tkFloat | TPropertyTypeKinds.tkString | TPropertyTypeKinds.tkSet | TPropertyTypeKinds.tkClass | TPropertyTypeKinds.tkWChar | TPropertyTypeKinds.tkLString | TPropertyTypeKinds.tkWString | TPropertyTypeKinds.tkVariant | TPropertyTypeKinds.tkArray | TPropertyTypeKinds.tkRecord | TPropertyTypeKinds.tkInterface | TPropertyTypeKinds.tkInt64 | TPropertyTypeKinds.tkDynArray); // tkProperties
public static string DotSep = ".";
/// <summary>
/// Index 0 is the false name and index 1 the true name, so a bool's 0/1 value indexes it directly.
/// Both entries stay empty until InitUnit sets them to Boolean.FalseString and Boolean.TrueString.
/// </summary>
public static string[] BooleanIdents = new string[] {"", ""};
/// <summary>
/// Optional hook. When set, GetMethodProp and SetMethodProp ask it first, and a true answer skips
/// their own reflection path. It starts as null.
/// </summary>
public static IProxyTypInfoSupport ProxyTypInfoSupport = default(IProxyTypInfoSupport);
/// <summary>
/// Maps false/true (index 0/1) to the ordinal GetOrdProp returns, so a true Boolean property reads
/// as -1, not 1.
/// </summary>
internal static readonly int[] CTruthTable = new int[] {0, -1};
/// <summary>
/// The other units' class constructors are forced to run first, so any of their statics that this
/// unit reaches are set up before InitUnit runs. InitUnit must stay last.
/// </summary>
static Unit() {
  System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.System.Unit).TypeHandle);
  System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.SysUtils.Unit).TypeHandle);
  System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Types.Unit).TypeHandle);
  System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Variants.Unit).TypeHandle);
  System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.SysConst.Unit).TypeHandle);
  System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.RTLConsts.Unit).TypeHandle);
  System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.StrUtils.Unit).TypeHandle);
  InitUnit();
}
  /// <summary>
  /// TypeDataCache and TypeKindCache are replaced with new empty tables by ClearTypeInfoCache,
  /// which InitUnit calls.
  /// </summary>
  internal static System.Collections.Hashtable TypeDataCache; //var
  internal static System.Collections.Hashtable TypeKindCache; //var
  /// <summary>
  /// Maps a System.Type to its display name. InitUnit fills it and TypeToName reads it.
  /// </summary>
  internal static System.Collections.Hashtable TypeNames; //var
  /// <summary>
  /// Returns "" for null. A by-ref type is first replaced by its element type. The name comes from
  /// TypeNames when the type is listed, and from the class name otherwise. For example, typeof(int)
  /// gives "Integer" from the table.
  /// </summary>
  internal static string TypeToName(System.Type ATypeInfo)
  {
    
    object Value;
    string Result;
    if (ATypeInfo == null)
    {
      Result = "";
    }
    else
    {
      if (ATypeInfo.IsByRef)
        ATypeInfo = ATypeInfo.GetElementType();
      // A Hashtable indexer returns null for a missing key, so an unlisted type falls back to
      // ClassName rather than throwing.
      Value = TypeNames[(object) ATypeInfo];
      if (Value != null)
        Result = Value as string;
      else 
        Result = Elrevia.Delphi.TObjectHelper.ClassName(Elrevia.Delphi.System.Unit.ClassTypeInternal(ATypeInfo.TypeHandle));
      // Copy is 1-based, so Copy(s, 1, Length - 1) keeps every character except the last one.
      if (ATypeInfo.IsByRef && StrUtils.Unit.EndsStr("&", Result))
        Result = Elrevia.Delphi.System.Unit.Copy(Result, 1, (Result?.Length ?? 0) - 1);
      // An array name such as "Foo[]" (length 5) becomes Copy("Foo[]", 1, 3) = "Foo". Only a
      // literal trailing "[]" is removed.
      if (ATypeInfo.IsArray || ATypeInfo.IsByRef && ATypeInfo.HasElementType && ATypeInfo.GetElementType().IsArray)
        if (StrUtils.Unit.EndsStr("[]", Result))
          Result = Elrevia.Delphi.System.Unit.Copy(Result, 1, (Result?.Length ?? 0) - 2);
    }
    return Result;
  }
  /// <summary>
  /// Only the two caches are replaced. TypeNames is left as it is.
  /// </summary>
  public static void ClearTypeInfoCache()
  {
    
    TypeDataCache = new System.Collections.Hashtable();
    TypeKindCache = new System.Collections.Hashtable();
  }
  /// <summary>
  /// Raises ERangeError with the SRangeError resource text. RangedOrdValue and RangedCharValue call
  /// it when a value falls outside their inclusive bounds.
  /// </summary>
  internal static void RangeError()
  {
    
    throw new Elrevia.Delphi.System.ERangeError(Elrevia.Delphi.System.Unit.LoadResString(typeof(Elrevia.Vcl.SysConst.Unit), "Elrevia.Vcl.SysConst:SRangeError"));
  }
  /// <summary>
  /// Always throws. Callers use it in place of a return value, so nothing after the call runs.
  /// </summary>
  internal static void PropertyNotFound(/* [TAsType(typeOf(string))] */ /* const */ string AName_)
  {
    
    throw EPropertyError.CreateFmt(EPropertyError.MetaClass.Instance, Elrevia.Delphi.System.Unit.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SUnknownProperty"), new  object[] {AName_});
  }
  /// <summary>
  /// Always throws, through EPropertyError.CreateFmt with the EPropertyConvertError metaclass and
  /// the property name as the format argument. SetPropValue and the typed getters and setters use
  /// it for kinds or TypeCodes they cannot handle.
  /// </summary>
  internal static void PropertyNotRightType(/* [TAsType(typeOf(string))] */ /* const */ string AName_)
  {
    
    throw EPropertyError.CreateFmt(EPropertyConvertError.MetaClass.Instance, Elrevia.Delphi.System.Unit.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SInvalidPropertyType"), new  object[] {AName_});
  }
  /// <summary>
  /// Always throws. An empty name is reported as "(None)" so that the message never shows a blank.
  /// </summary>
  internal static void EnumerationNotFound(/* [TAsType(typeOf(string))] */ /* const */ string AElement_)
  {
    
    if (Elrevia.Delphi.System.Unit.StrCompare(AElement_, "") != 0)
      throw EPropertyError.CreateFmt(EEnumerationError.MetaClass.Instance, Elrevia.Delphi.System.Unit.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SUnknownEnumName"), new  object[] {AElement_});
    else 
      throw EPropertyError.CreateFmt(EEnumerationError.MetaClass.Instance, Elrevia.Delphi.System.Unit.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SUnknownEnumName"), new  object[] {"(None)"});
  }
  /// <summary>
  /// Integer form for ordinals that do not map to an enum value. It uses the SUnknownEnumValue text
  /// instead of SUnknownEnumName.
  /// </summary>
  internal static void EnumerationNotFound(/* const */ int AElement_)
  {
    
    throw EPropertyError.CreateFmt(EEnumerationError.MetaClass.Instance, Elrevia.Delphi.System.Unit.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SUnknownEnumValue"), new  object[] {AElement_});
  }
  /// <summary>
  /// Looks the name up with a kind mask of 0, so properties and events of any kind match. It never
  /// returns null: a miss raises EPropertyError through PropertyNotFound.
  /// </summary>
  public static System.Reflection.MemberInfo FindPropInfo(object AInstance, /* [TAsType(typeOf(string))] */ /* const */ string APropName_)
  {
    
    System.Reflection.MemberInfo Result;
    Result = GetPropInfo(AInstance, APropName_, (TTypeKinds) 0);
    if (Result == null)
      PropertyNotFound(APropName_);
    return Result;
  }
  /// <summary>
  /// Same as the instance form, but the lookup starts from the class's type, taken through
  /// ClassInfo, rather than an object's run-time type.
  /// </summary>
  public static System.Reflection.MemberInfo FindPropInfo(/* [TAsType(typeOf(TClass))] */ /* const */ TMetaClass AClass_, /* [TAsType(typeOf(string))] */ /* const */ string APropName_)
  {
    
    System.Reflection.MemberInfo Result;
    Result = GetPropInfo(AClass_, APropName_, (TTypeKinds) 0);
    if (Result == null)
      PropertyNotFound(APropName_);
    return Result;
  }
  /// <summary>
  /// Because FindPropInfo is used, an unknown name throws instead of yielding tkUnknown.
  /// </summary>
  public static TTypeKind PropType(object AInstance, /* [TAsType(typeOf(string))] */ /* const */ string APropName_)
  {
    
    TTypeKind Result;
    Result = KindOf(FindPropInfo(AInstance, APropName_));
    return Result;
  }
  public static TTypeKind PropType(/* [TAsType(typeOf(TClass))] */ /* const */ TMetaClass AClass_, /* [TAsType(typeOf(string))] */ /* const */ string APropName_)
  {
    
    TTypeKind Result;
    Result = KindOf(FindPropInfo(AClass_, APropName_));
    return Result;
  }
  /// <summary>
  /// Compares the kind of the named property with TypeKind_. An unknown name throws rather than
  /// returning false.
  /// </summary>
  public static bool PropIsType(object AInstance, /* [TAsType(typeOf(string))] */ /* const */ string APropName_, TTypeKind TypeKind_)
  {
    
    bool Result;
    Result = PropType(AInstance, APropName_) == TypeKind_;
    return Result;
  }
  public static bool PropIsType(/* [TAsType(typeOf(TClass))] */ /* const */ TMetaClass AClass_, /* [TAsType(typeOf(string))] */ /* const */ string APropName_, TTypeKind TypeKind_)
  {
    
    bool Result;
    Result = PropType(AClass_, APropName_) == TypeKind_;
    return Result;
  }
  /// <summary>
  /// Resolves the name first, so a missing property throws. The stored rules are those of the
  /// MemberInfo overload.
  /// </summary>
  public static bool IsStoredProp(object AInstance, /* [TAsType(typeOf(string))] */ /* const */ string APropName_)
  {
    
    bool Result;
    Result = IsStoredProp(AInstance, FindPropInfo(AInstance, APropName_));
    return Result;
  }
  /// <summary>
  /// Unlike FindPropInfo, a miss gives false here instead of throwing. Members hidden by UsableProp
  /// count as missing.
  /// </summary>
  public static bool IsPublishedProp(object AInstance, /* [TAsType(typeOf(string))] */ /* const */ string APropName_)
  {
    
    bool Result;
    Result = GetPropInfo(AInstance, APropName_, (TTypeKinds) 0) != null;
    return Result;
  }
  public static bool IsPublishedProp(/* [TAsType(typeOf(TClass))] */ /* const */ TMetaClass AClass_, /* [TAsType(typeOf(string))] */ /* const */ string APropName_)
  {
    
    bool Result;
    Result = GetPropInfo(AClass_, APropName_, (TTypeKinds) 0) != null;
    return Result;
  }
  /// <summary>
  /// This and each name-based overload that follows resolve the name with FindPropInfo and pass the
  /// member to the MemberInfo overload of the same name. A missing or unusable member therefore
  /// raises EPropertyError before any value is read or written.
  /// </summary>
  public static int GetOrdProp(object AInstance, /* [TAsType(typeOf(string))] */ /* const */ string APropName_)
  {
    
    int Result;
    Result = GetOrdProp(AInstance, FindPropInfo(AInstance, APropName_));
    return Result;
  }
  public static void SetOrdProp(object AInstance, /* [TAsType(typeOf(string))] */ /* const */ string APropName_, int Value_)
  {
    
    SetOrdProp(AInstance, FindPropInfo(AInstance, APropName_), Value_);
  }
  /// <summary>
  /// Returns the Value of the member's DefaultValueAttribute, or null when the member has none. A
  /// DefaultValueAttribute whose own value is null also gives null.
  /// </summary>
  public static object GetPropDefault(System.Reflection.MemberInfo APropInfo_)
  {
    
    System.Attribute Attribute;
    
    if (FindAttribute(APropInfo_, Elrevia.Delphi.System.Unit.ClassTypeInternal(typeof(System.ComponentModel.DefaultValueAttribute).TypeHandle), out Attribute))
      return ((object) Attribute as System.ComponentModel.DefaultValueAttribute).Value;
    else 
      return 
        null;
  }
  /// <summary>
  /// int.MinValue serves as the result when no default exists. Any other default goes through
  /// Convert.ToInt32, so a default of true gives 1 and an enum default gives its underlying number.
  /// </summary>
  public static int GetOrdPropDefault(System.Reflection.MemberInfo APropInfo_)
  {
    
    object V;
    int Result;
    V = GetPropDefault(APropInfo_);
    if (V != null)
      Result = System.Convert.ToInt32(V);
    else 
      Result = int.MinValue;
    return Result;
  }
  public static string GetEnumProp(object AInstance, /* [TAsType(typeOf(string))] */ /* const */ string APropName_)
  {
    
    string Result;
    Result = GetEnumProp(AInstance, FindPropInfo(AInstance, APropName_));
    return Result;
  }
  public static void SetEnumProp(object AInstance, /* [TAsType(typeOf(string))] */ /* const */ string APropName_, /* [TAsType(typeOf(string))] */ /* const */ string Value_)
  {
    
    SetEnumProp(AInstance, FindPropInfo(AInstance, APropName_), Value_);
  }
  public static string GetSetProp(object AInstance, /* [TAsType(typeOf(string))] */ /* const */ string APropName_, /* [Default(false)] */ /* const */ bool Brackets_ = false)
  {
    
    string Result;
    Result = GetSetProp(AInstance, FindPropInfo(AInstance, APropName_), Brackets_);
    return Result;
  }
  public static void SetSetProp(object AInstance, /* [TAsType(typeOf(string))] */ /* const */ string APropName_, /* [TAsType(typeOf(string))] */ /* const */ string Value_)
  {
    
    SetSetProp(AInstance, FindPropInfo(AInstance, APropName_), Value_);
  }
  /// <summary>
  /// With MinClass_ null the value is returned unchecked. Otherwise a value of another class comes
  /// back as null.
  /// </summary>
  public static object GetObjectProp(object AInstance, /* [TAsType(typeOf(string))] */ /* const */ string APropName_, /* [TAsType(typeOf(TClass))] [Default(0)] */ /* const */ TMetaClass MinClass_ = null)
  {
    
    object Result;
    Result = GetObjectProp(AInstance, FindPropInfo(AInstance, APropName_), MinClass_);
    return Result;
  }
  /// <summary>
  /// The name form passes ValidateClass_ as true, so a non-null value that is not an instance of
  /// the property's type is not written and the result is false.
  /// </summary>
  public static bool SetObjectProp(object AInstance, /* [TAsType(typeOf(string))] */ /* const */ string APropName_, /* const */ object Value_)
  {
    
    bool Result;
    Result = SetObjectProp(AInstance, FindPropInfo(AInstance, APropName_), Value_, true);
    return Result;
  }
  /// <summary>
  /// The class is taken from the property's declared type, not from its current value.
  /// </summary>
  public static TMetaClass GetObjectPropClass(object AInstance, /* [TAsType(typeOf(string))] */ /* const */ string APropName_)
  {
    
    TMetaClass Result;
    Result = GetObjectPropClass(FindPropInfo(AInstance, APropName_));
    return Result;
  }
  public static string GetStrProp(object AInstance, /* [TAsType(typeOf(string))] */ /* const */ string APropName_)
  {
    
    string Result;
    Result = GetStrProp(AInstance, FindPropInfo(AInstance, APropName_));
    return Result;
  }
  public static void SetStrProp(object AInstance, /* [TAsType(typeOf(string))] */ /* const */ string APropName_, /* [TAsType(typeOf(string))] */ /* const */ string Value_)
  {
    
    SetStrProp(AInstance, FindPropInfo(AInstance, APropName_), Value_);
  }
  public static string GetWideStrProp(object AInstance, /* [TAsType(typeOf(string))] */ /* const */ string APropName_)
  {
    
    string Result;
    Result = GetWideStrProp(AInstance, FindPropInfo(AInstance, APropName_));
    return Result;
  }
  public static void SetWideStrProp(object AInstance, /* [TAsType(typeOf(string))] */ /* const */ string APropName_, /* [TAsType(typeOf(WideString))] */ /* const */ string Value_)
  {
    
    SetWideStrProp(AInstance, FindPropInfo(AInstance, APropName_), Value_);
  }
  public static Elrevia.Delphi.System.AnsiString GetAnsiStrProp(object AInstance, /* [TAsType(typeOf(string))] */ /* const */ string APropName_)
  {
    
    Elrevia.Delphi.System.AnsiString Result;
    Result = GetAnsiStrProp(AInstance, FindPropInfo(AInstance, APropName_));
    return Result;
  }
  public static void SetAnsiStrProp(object AInstance, /* [TAsType(typeOf(string))] */ /* const */ string APropName_, /* [TAsType(typeOf(AnsiString))] */ /* const */ Elrevia.Delphi.System.AnsiString Value_)
  {
    
    SetAnsiStrProp(AInstance, FindPropInfo(AInstance, APropName_), Value_);
  }
  [return: Elrevia.Delphi.System.Extended()]
  public static double GetFloatProp(object AInstance, /* [TAsType(typeOf(string))] */ /* const */ string APropName_)
  {
    
    double Result;
    Result = GetFloatProp(AInstance, FindPropInfo(AInstance, APropName_));
    return Result;
  }
  public static void SetFloatProp(object AInstance, /* [TAsType(typeOf(string))] */ /* const */ string APropName_, /* [Extended] */ /* const */ double Value_)
  {
    
    SetFloatProp(AInstance, FindPropInfo(AInstance, APropName_), Value_);
  }
  [return: Elrevia.Vcl.Variant()]
  public static object GetVariantProp(object AInstance, /* [TAsType(typeOf(string))] */ /* const */ string APropName_)
  {
    
    object Result;
    Result = GetVariantProp(AInstance, FindPropInfo(AInstance, APropName_));
    return Result;
  }
  public static void SetVariantProp(object AInstance, /* [TAsType(typeOf(string))] */ /* const */ string APropName_, /* [Variant] */ /* const */ object Value_)
  {
    
    SetVariantProp(AInstance, FindPropInfo(AInstance, APropName_), Value_);
  }
  public static Elrevia.Delphi.System.TMethod GetMethodProp(object AInstance, /* [TAsType(typeOf(string))] */ /* const */ string APropName_)
  {
    
    Elrevia.Delphi.System.TMethod Result;
    Result = GetMethodProp(AInstance, FindPropInfo(AInstance, APropName_));
    return Result;
  }
  public static void SetMethodProp(object AInstance, /* [TAsType(typeOf(string))] */ /* const */ string APropName_, /* const */ Elrevia.Delphi.System.TMethod Value_)
  {
    
    SetMethodProp(AInstance, FindPropInfo(AInstance, APropName_), Value_);
  }
  /// <summary>
  /// Finds the method by name on the instance's class through MethodAddress and pairs it with the
  /// instance as Data. A missing method raises EMethodNotFoundError. If the member found is not a
  /// MethodInfo, Code ends up null.
  /// </summary>
  public static Elrevia.Delphi.System.TMethod GetMethodReference(object AInstance, /* [TAsType(typeOf(string))] */ /* const */ string AMethodName_)
  {
    
    System.Reflection.MemberInfo Method;
    Elrevia.Delphi.System.TMethod Result;
    Method = Elrevia.Delphi.TObjectHelper.MethodAddress(Elrevia.Delphi.System.Unit.ClassOf(AInstance), AMethodName_);
    if (Method == null)
      throw EPropertyError.CreateFmt(EMethodNotFoundError.MetaClass.Instance, Elrevia.Delphi.System.Unit.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SMethodNotFoundError"), new  object[] {AMethodName_});
    Result = new Elrevia.Delphi.System.TMethod(); Result.Data = AInstance; Result.Code = Method as System.Reflection.MethodInfo;
    return Result;
  }
  public static long GetInt64Prop(object AInstance, /* [TAsType(typeOf(string))] */ /* const */ string APropName_)
  {
    
    long Result;
    Result = GetInt64Prop(AInstance, FindPropInfo(AInstance, APropName_));
    return Result;
  }
  public static void SetInt64Prop(object AInstance, /* [TAsType(typeOf(string))] */ /* const */ string APropName_, /* [TAsType(typeOf(Int64))] */ /* const */ long Value_)
  {
    
    SetInt64Prop(AInstance, FindPropInfo(AInstance, APropName_), Value_);
  }
  public static object GetInterfaceProp(object AInstance, /* [TAsType(typeOf(string))] */ /* const */ string APropName_)
  {
    
    object Result;
    Result = GetInterfaceProp(AInstance, FindPropInfo(AInstance, APropName_));
    return Result;
  }
  public static void SetInterfaceProp(object AInstance, /* [TAsType(typeOf(string))] */ /* const */ string APropName_, /* [TAsType(typeOf(IInterface))] */ /* const */ object Value_)
  {
    
    SetInterfaceProp(AInstance, FindPropInfo(AInstance, APropName_), Value_);
  }
  [return: Elrevia.Vcl.Variant()]
  public static object GetPropValue(object AInstance, /* [TAsType(typeOf(string))] */ /* const */ string APropName_)
  {
    
    object Result;
    Result = GetPropValue(AInstance, FindPropInfo(AInstance, APropName_));
    return Result;
  }
  public static void SetPropValue(object AInstance, /* [TAsType(typeOf(string))] */ /* const */ string APropName_, /* [Variant] */ /* const */ object Value_)
  {
    
    SetPropValue(AInstance, FindPropInfo(AInstance, APropName_), Value_);
  }
  /// <summary>
  /// The variant is passed through op_Trunc, converted to long, then checked against the inclusive
  /// range AMin_..AMax_. For example, 12 with bounds 0..10 raises ERangeError, while 10 passes.
  /// </summary>
  internal static long RangedOrdValue(/* [Variant] */ /* const */ object Value_, /* const */ long AMin_, /* const */ long AMax_)
  {
    object Arg = Value_;
    object Arg1 = Variants.VariantHelper.op_Trunc(Arg);
    long Result = (long) Variants.VariantHelper.op_Implicit(Arg1);
    if (Result < AMin_ || Result > AMax_)
      RangeError();
    return Result;
  }
  /// <summary>
  /// Turns a variant into a character code and range-checks it. When VarType is 8, the value is
  /// read as a string and only a one-character string counts. "A" gives 65, while "" or "AB" give
  /// AMin_ - 1, which always fails the range check and raises ERangeError.
  /// </summary>
  internal static long RangedCharValue(/* [Variant] */ /* const */ object Value_, /* const */ long AMin_, /* const */ long AMax_)
  {
    
    long Result;
    string V2;
    switch (Variants.Unit.VarType(Value_))
    {
      /* case 8 */ case 8:
      {
      V2 = (string) Variants.VariantHelper.op_Implicit(Value_);
      {
        int tempValue182;
        if ((object) (V2) == null)
          tempValue182 = 0;
        else 
          tempValue182 = V2.Length;
        // A null string is counted as length 0 here, so it takes the AMin_ - 1 path as well.
        if (tempValue182 == 1)
          Result = (long)(ulong)(uint) V2[0];
        else 
          Result = AMin_ - 1;
      }
      break;
      }
      /* case 22 */ case 22:
      {
      object Arg2 = Value_;
      object Arg3 = Arg2;
      // When VarType is 22, the value is converted straight to uint and widened without truncation
      // or string handling.
      Result = (long)(ulong)(uint) Variants.VariantHelper.op_Implicit(Arg3);
      break;
      }
      /* default */ default:
      {
      // Any other variant type is truncated and converted the same way as in RangedOrdValue.
      object Arg = Value_;
      object Arg1 = Variants.VariantHelper.op_Trunc(Arg);
      Result = (long) Variants.VariantHelper.op_Implicit(Arg1);
      break;
      }
    }
    // This shared check covers all three branches, including the deliberate out-of-range AMin_ - 1
    // result.
    if (Result < AMin_ || Result > AMax_)
      RangeError();
    return Result;
  }
  /// <summary>
  /// Chooses a conversion from the type kind of the property's type and hands the converted value
  /// to the matching typed setter. Class, method, array, record, interface, unknown and any
  /// unlisted kinds always raise PropertyNotRightType, so objects, events and interfaces cannot be
  /// set through a variant here.
  /// </summary>
  public static void SetPropValue(object AInstance_, /* [TAsType(typeOf(System.Reflection.MemberInfo))] */ /* const */ System.Reflection.MemberInfo APropInfo_, /* [Variant] */ /* const */ object Value_)
  {
    
    TTypeData TypeData;
    TTypeKind TypeKind;
    TypeData = TPropInfoHelper.TypeData(APropInfo_);
    TypeKind = TPropInfoHelper.TypeKind(APropInfo_);
    switch ((int)(TypeKind))
    {
      case (int) TTypeKind.tkUnknown:
      {
      PropertyNotRightType(APropInfo_.Name);
      break;
      }
      case (int) TTypeKind.tkInteger:
      {
      // When MinValue < MaxValue the bounds are used as signed values. Otherwise both are read as
      // unsigned 32-bit numbers. For example, min 0 and max -1 become the range 0..4294967295, and
      // equal bounds 5 and 5 stay 5..5.
      if (TypeData.MinValue() < TypeData.MaxValue())
        SetOrdProp(AInstance_, APropInfo_, (int) RangedOrdValue(Value_, TypeData.MinValue(), TypeData.MaxValue()));
      else 
        SetOrdProp(AInstance_, APropInfo_, (int) RangedOrdValue(Value_, (long)(ulong)(uint) TypeData.MinValue(), (long)(ulong)(uint) TypeData.MaxValue()));
      break;
      }
      case (int) TTypeKind.tkChar:
      case (int) TTypeKind.tkWChar:
      {
      // Both character kinds share RangedCharValue, so a variant may hold a one-character string
      // or a number, bounded by the type's MinValue and MaxValue.
      SetOrdProp(AInstance_, APropInfo_, (int) RangedCharValue(Value_, TypeData.MinValue(), TypeData.MaxValue()));
      break;
      }
      case (int) TTypeKind.tkEnumeration:
      {
      // Enum values are accepted three ways: as a name when VarType is 8, as a truncated absolute
      // value when VarType is 11, and otherwise as a range-checked ordinal.
      switch (Variants.Unit.VarType(Value_))
      {
        /* case 8 */ case 8:
        {
        // The name goes through GetEnumObject, which parses without regard to case.
        SetEnumProp(AInstance_, APropInfo_, Variants.Unit.VarToStr(Value_));
        break;
        }
        /* case 11 */ case 11:
        {
        object Arg1 = Value_;
        object Arg = Variants.VariantHelper.op_Trunc(Arg1);
        // The absolute value is taken, so -1 is stored as ordinal 1.
        SetOrdProp(AInstance_, APropInfo_, System.Math.Abs((int) Variants.VariantHelper.op_Implicit(Arg)));
        break;
        }
        /* default */ default:
        {
        SetOrdProp(AInstance_, APropInfo_, (int) RangedOrdValue(Value_, TypeData.MinValue(), TypeData.MaxValue()));
        break;
        }
      }
      break;
      }
      case (int) TTypeKind.tkFloat:
      {
      // The variant is converted to double, and SetFloatProp then narrows it to the property's
      // float type.
      SetFloatProp(AInstance_, APropInfo_, Variants.VariantHelper.op_Implicit(Value_));
      break;
      }
      case (int) TTypeKind.tkString:
      case (int) TTypeKind.tkLString:
      {
      // Both kinds go through SetStrProp, which chooses short, ansi or wide storage from the
      // property's own kind.
      SetStrProp(AInstance_, APropInfo_, Variants.Unit.VarToStr(Value_));
      break;
      }
      case (int) TTypeKind.tkSet:
      {
      // When VarType is 3, the variant is treated as the set's bit mask and stored as an ordinal.
      // Any other value is read as text and parsed as a list of element names by SetSetProp.
      if (Variants.Unit.VarType(Value_) == 3)
        SetOrdProp(AInstance_, APropInfo_, (int) Variants.VariantHelper.op_Implicit(Value_));
      else 
        SetSetProp(AInstance_, APropInfo_, Variants.Unit.VarToStr(Value_));
      break;
      }
      case (int) TTypeKind.tkClass:
      {
      PropertyNotRightType(APropInfo_.Name);
      break;
      }
      case (int) TTypeKind.tkMethod:
      {
      PropertyNotRightType(APropInfo_.Name);
      break;
      }
      case (int) TTypeKind.tkWString:
      {
      // VarToWideStr is used here in place of VarToStr.
      SetWideStrProp(AInstance_, APropInfo_, Variants.Unit.VarToWideStr(Value_));
      break;
      }
      case (int) TTypeKind.tkVariant:
      {
      // The variant is stored exactly as given, with no conversion or class check.
      SetVariantProp(AInstance_, APropInfo_, Value_);
      break;
      }
      case (int) TTypeKind.tkArray:
      {
      PropertyNotRightType(APropInfo_.Name);
      break;
      }
      case (int) TTypeKind.tkRecord:
      {
      PropertyNotRightType(APropInfo_.Name);
      break;
      }
      case (int) TTypeKind.tkInterface:
      {
      PropertyNotRightType(APropInfo_.Name);
      break;
      }
      case (int) TTypeKind.tkInt64:
      {
      // The bounds come from MinInt64Value and MaxInt64Value, so the whole 64-bit range can be
      // checked.
      SetInt64Prop(AInstance_, APropInfo_, (long) RangedOrdValue(Value_, TypeData.MinInt64Value(), TypeData.MaxInt64Value()));
      break;
      }
      default:
      {
      PropertyNotRightType(APropInfo_.Name);
      break;
      }
    }
  }
  /// <summary>
  /// Turns an ordinal into a boxed enum value. Bool is handled separately: any nonzero value gives
  /// true. Enum.ToObject does not check that the value is defined, so 99 on an enum without 99
  /// still yields a value whose name prints as "99".
  /// </summary>
  public static object GetEnumObject(/* [TAsType(typeOf(TTypeInfo))] */ /* const */ System.Type ATypeInfo_, /* const */ int Value_)
  {
    
    object Result;
    try { 
      if (ATypeInfo_.Equals(typeof(bool)))
        Result = (object)(Value_ != 0);
      else 
        Result = System.Enum.ToObject(ATypeInfo_, Value_);
    } catch (System.Exception LObject) { 
      // Any failure, such as a type that is not an enum, is swallowed. The exception is exposed
      // through ExceptionObject only while the handler runs, and the null result then leads to
      // EnumerationNotFound.
      object LObject2 = LObject is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)LObject).WrappedException : LObject;
      Elrevia.Delphi.System.Unit.ExceptionObject = LObject2;
      Result = null;
      Elrevia.Delphi.System.Unit.ExceptionObject = null;
    }
    if (object.Equals(Result, null))
      EnumerationNotFound(Value_);
    return Result;
  }
  /// <summary>
  /// Bool names go through StrToBool. Other types use Enum.Parse with ignoreCase true, so "red"
  /// matches a member named Red, and a comma list such as "A, B" is combined into one value.
  /// </summary>
  public static object GetEnumObject(/* [TAsType(typeOf(TTypeInfo))] */ /* const */ System.Type ATypeInfo_, /* [TAsType(typeOf(string))] */ /* const */ string AName_)
  {
    
    object Result;
    if (ATypeInfo_.Equals(typeof(bool)))
      Result = (object)SysUtils.Unit.StrToBool(AName_, false);
    else 
      Result = System.Enum.Parse(ATypeInfo_, AName_, true);
    if (object.Equals(Result, null))
      EnumerationNotFound(AName_);
    return Result;
  }
  public static TTypeData GetTypeData(/* [TAsType(typeOf(TTypeInfo))] */ /* const */ System.Type ATypeInfo_)
  {
    
    TTypeData Result;
    Result = TTypeInfoHelper.TypeData(ATypeInfo_);
    return Result;
  }
  /// <summary>
  /// Relies on the enum's ToString. A [Flags] value can print as "A, B", an undefined value prints
  /// as its digits, and a bool prints as "True" or "False".
  /// </summary>
  public static string GetEnumName(/* [TAsType(typeOf(TTypeInfo))] */ /* const */ System.Type ATypeInfo_, /* const */ int Value_)
  {
    
    string Result;
    Result = GetEnumObject(ATypeInfo_, Value_).ToString();
    return Result;
  }
  /// <summary>
  /// Convert.ToInt32 gives the underlying number of the parsed value, or 1/0 for a bool.
  /// </summary>
  public static int GetEnumValue(/* [TAsType(typeOf(TTypeInfo))] */ /* const */ System.Type ATypeInfo_, /* [TAsType(typeOf(string))] */ /* const */ string AName_)
  {
    
    int Result;
    Result = System.Convert.ToInt32(GetEnumObject(ATypeInfo_, AName_));
    return Result;
  }
  /// <summary>
  /// Scans the bits from low to high. For each set bit at position ix it appends the enum name of
  /// the value 1 &lt;&lt; ix, so the set's enum is expected to hold single-bit members. For
  /// example, 5 (binary 101) gives the names of 1 and 4 joined by a comma, and Brackets_ wraps the
  /// result as "[...]". A value of 0 gives "" or "[]".
  /// </summary>
  public static string GetSetNames(/* [TAsType(typeOf(TTypeInfo))] */ /* const */ System.Type ATypeInfo_, /* const */ int Value_, /* const */ bool Brackets_)
  {
    
    int ix;
    string Result;
    Result = "";
    ix = 0;
    if (Value_ != 0) do
    {
      if ((Value_ & (ushort) 1) != 0)
      {
        if (Elrevia.Delphi.System.Unit.StrCompare(Result, "") != 0)
          Result = Result + ",";
        Result = Result + GetEnumName(ATypeInfo_, 1 << ix);
      }
      // An unsigned shift is used so that a negative mask still reaches 0, after at most 32
      // passes, instead of sign-extending forever.
      Value_ = (int) ((uint) Value_ >> 1);
      ix = ix + 1;
    } while ((Value_ != 0));
    if (Brackets_)
      Result = "[" + Result + "]";
    return Result;
  }
  /// <summary>
  /// Parses a name list into a boxed set value. The characters comma, tab, space, '[' and ']' only
  /// separate names, and each run of other characters is one name. For example, "[Bold, Italic]"
  /// yields the two names Bold and Italic, each parsed without regard to case and ORed into Value.
  /// An empty string or "[]" gives 0.
  /// </summary>
  internal static object GetSetObject(/* [TAsType(typeOf(TTypeInfo))] */ /* const */ System.Type ATypeInfo_, /* [TAsType(typeOf(string))] */ /* const */ string ANames_)
  {
    
    int Ix;
    int Island;
    int ANames__Len;
    object Result;
    string Name;
    object Item;
    int Value;
    Value = 0;
    ANames__Len = (ANames_?.Length ?? 0);
    Ix = 1;
    while (Ix <= ANames__Len)
    {
      // Ix is 1-based, matching Copy, so the character at Ix sits at index Ix - 1 of the string.
      switch (ANames_[Ix - 1])
      {
        /* case ,'\t',' ','[',']' */ case ',': case '\t': case ' ': case '[': case ']':
        {
        Ix = Ix + 1;
        break;
        }
        /* default */ default:
        {
        Island = 0;
        // Island counts the characters of one name, stopping at the next separator or at the end
        // of the string.
        while (Ix + Island <= ANames__Len && ",[]\t ".IndexOf(ANames_[Ix + Island - 1]) < 0)
          Island = Island + 1;
        if (Island != 0)
        {
          Name = Elrevia.Delphi.System.Unit.Copy(ANames_, Ix, Island);
          Item = System.Enum.Parse(ATypeInfo_, Name, true);
          if (Item != null)
            Value = Value | System.Convert.ToInt32(Item);
          else 
            EnumerationNotFound(Name);
        }
        // Moves past the name just read. The separator after it is consumed by the case above on
        // the next pass.
        Ix = Ix + Island;
        break;
        }
      }
    }
    // The ORed bits are boxed as the set's enum type, so a caller can write the result straight
    // into a property of that type.
    Result = System.Enum.ToObject(ATypeInfo_, Value);
    if (Result == null)
      EnumerationNotFound(ANames_);
    return Result;
  }
  /// <summary>
  /// Returns the parsed set as a plain integer mask.
  /// </summary>
  public static int GetSetValue(/* [TAsType(typeOf(TTypeInfo))] */ /* const */ System.Type ATypeInfo_, /* [TAsType(typeOf(string))] */ /* const */ string Names_)
  {
    
    int Result;
    Result = System.Convert.ToInt32(GetSetObject(ATypeInfo_, Names_));
    return Result;
  }
  /// <summary>
  /// The kind is derived from the member's type through TPropInfoHelper and TTypeInfoHelper, the
  /// same path UsableProp and SetPropValue use.
  /// </summary>
  public static TTypeKind KindOf(/* [TAsType(typeOf(System.Reflection.MemberInfo))] */ /* const */ System.Reflection.MemberInfo APropInfo_)
  {
    
    TTypeKind Result;
    Result = TTypeInfoHelper.TypeKind(TPropInfoHelper.TypeInfo(APropInfo_));
    return Result;
  }
  /// <summary>
  /// True only when the type carries a FlagsAttribute.
  /// </summary>
  internal static bool TypeInfoIndicatesFlags(/* [TAsType(typeOf(System.Type))] */ /* const */ System.Type ATypeInfo_)
  {
    
    System.Attribute Attr;
    bool Result;
    Result = FindAttribute(ATypeInfo_, Elrevia.Delphi.System.Unit.ClassTypeInternal(typeof(System.FlagsAttribute).TypeHandle), out Attr);
    return Result;
  }
  /// <summary>
  /// Requires a TSubrangeAttribute. After that, a public static MaxValue field must be typed as the
  /// type itself. If there is no such field, the answer is true only when the type has no public
  /// static fields at all.
  /// </summary>
  internal static bool TypeInfoIndicatesRangedOrd(/* [TAsType(typeOf(System.Type))] */ /* const */ System.Type ATypeInfo_)
  {
    
    bool Result;
    System.Reflection.FieldInfo MaxValueField;
    System.Attribute TempAttribute;
    Result = FindAttribute(ATypeInfo_, (TMetaClass) Elrevia.Delphi.TSubrangeAttribute.MetaClass.Instance, out TempAttribute);
    if (Result)
    {
      MaxValueField = ATypeInfo_.GetField("MaxValue", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static);
      if (MaxValueField == null)
      {
        System.Reflection.FieldInfo[] LField = ATypeInfo_.GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static);
        Result = (LField != null ? LField.Length : 0) == 0;
      }
      else 
        Result = ATypeInfo_.Equals(MaxValueField.FieldType);
    }
    return Result;
  }
  /// <summary>
  /// Resolves a wrapper type to the type it stands for. A class derived from TUniqueTypeModifier
  /// answers through its public static GetImplType, and one derived from the alias base answers
  /// through GetOriginalType. Any other type, or any failure in those calls, returns the input type
  /// unchanged.
  /// </summary>
  internal static System.Type FindImplType(/* [TAsType(typeOf(System.Type))] */ /* const */ System.Type ATypeInfo_)
  {
    
    System.Type Result;
    if (Elrevia.Delphi.TObjectHelper.InheritsFrom(Elrevia.Delphi.System.Unit.ClassTypeInternal(ATypeInfo_.TypeHandle), Elrevia.Delphi.TUniqueTypeModifier.MetaClass.Instance))
    {
      try { 
        Result = (System.Type) ATypeInfo_.InvokeMember("GetImplType", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.InvokeMethod, null, null, 
                                                       null);
      } catch (System.Exception LObject) { 
        object LObject2 = LObject is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)LObject).WrappedException : LObject;
        Elrevia.Delphi.System.Unit.ExceptionObject = LObject2;
        Result = ATypeInfo_;
        Elrevia.Delphi.System.Unit.ExceptionObject = null;
      }
    }
    else if (Elrevia.Delphi.TObjectHelper.InheritsFrom(Elrevia.Delphi.System.Unit.ClassTypeInternal(ATypeInfo_.TypeHandle), Elrevia.Delphi.TAliasTypeBase.AliasTypeBaseFactory.Instance))
    {
      try { 
        Result = (System.Type) ATypeInfo_.InvokeMember("GetOriginalType", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.InvokeMethod, null, null, 
                                                       null);
      } catch (System.Exception LObject) { 
        object LObject2 = LObject is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)LObject).WrappedException : LObject;
        Elrevia.Delphi.System.Unit.ExceptionObject = LObject2;
        Result = ATypeInfo_;
        Elrevia.Delphi.System.Unit.ExceptionObject = null;
      }
    }
    else 
      Result = ATypeInfo_;
    return Result;
  }
  /// <summary>
  /// Reads only attributes declared directly on the provider (inherit false). The first
  /// TUniqueTypeModifier wins and its own run-time type is returned. Otherwise the first
  /// TAliasTypeAttribute supplies AliasType, and with neither the given type is returned.
  /// </summary>
  internal static System.Type FindUniqueType(/* [TAsType(typeOf(System.Type))] */ /* const */ System.Type ATypeInfo_, /* [TAsType(typeOf(System.Reflection.ICustomAttributeProvider))] */ /* const */ System.Reflection.ICustomAttributeProvider AttributeProvider_)
  {
    
    object[] LValue;
    System.Type Result;
    LValue = AttributeProvider_.GetCustomAttributes(typeof(Elrevia.Delphi.TUniqueTypeModifier), false);
    if ((LValue != null ? LValue.Length : 0) > 0)
      Result = LValue[0].GetType();
    else 
    {
      LValue = AttributeProvider_.GetCustomAttributes(typeof(Elrevia.Delphi.TAliasTypeAttribute), false);
      if ((LValue != null ? LValue.Length : 0) > 0)
        Result = ((Elrevia.Delphi.TAliasTypeAttribute) LValue[0]).AliasType;
      else 
        Result = ATypeInfo_;
    }
    return Result;
  }
  /// <summary>
  /// Uses the object's run-time type, so members of a subclass are found. A null instance throws
  /// NullReferenceException at GetType.
  /// </summary>
  public static System.Reflection.MemberInfo GetPropInfo(object AInstance, /* [TAsType(typeOf(string))] */ /* const */ string APropName_, /* [Default(tkAny)] */ /* const */ TTypeKinds AKinds_ = 0)
  {
    
    System.Reflection.MemberInfo Result;
    Result = GetPropInfo(AInstance.GetType(), APropName_, AKinds_);
    return Result;
  }
  /// <summary>
  /// The class is turned into its System.Type through ClassInfo before the three-argument Type
  /// lookup runs.
  /// </summary>
  public static System.Reflection.MemberInfo GetPropInfo(/* [TAsType(typeOf(TClass))] */ /* const */ TMetaClass AClass_, /* [TAsType(typeOf(string))] */ /* const */ string APropName_, /* [Default(tkAny)] */ /* const */ TTypeKinds AKinds_ = 0)
  {
    
    System.Reflection.MemberInfo Result;
    Result = GetPropInfo(Elrevia.Delphi.TObjectHelper.ClassInfo(AClass_), APropName_, AKinds_);
    return Result;
  }
  /// <summary>
  /// Returns the first attribute on the member that is an instance of the given class, so
  /// subclasses of that attribute class match too. A null member, or no match, leaves AAttribute_
  /// null and returns false.
  /// </summary>
  public static bool FindAttribute(/* [TAsType(typeOf(System.Reflection.MemberInfo))] */ /* const */ System.Reflection.MemberInfo APropInfo_, /* [TAsType(typeOf(TClass))] */ /* const */ TMetaClass AAttributeClass_, /* [TAsType(typeOf(System.Attribute))] */ out System.Attribute AAttribute_)
  {
    
    System.Attribute[] Attributes;
    int i;
    AAttribute_ = null;
    {
      if (APropInfo_ != null)
      {
        Attributes = System.Attribute.GetCustomAttributes(APropInfo_);
        for (i = 0; i <= (Attributes != null ? Attributes.Length : 0) - 1; i++)
        {
          if (AAttributeClass_.InstanceType().IsInstanceOfType(Attributes[i]))
          {
            AAttribute_ = Attributes[i];
            break;
          }
        }
      }
    }
    return AAttribute_ != null;
  }
  /// <summary>
  /// Same search as the MemberInfo overload, run over the attributes of a type.
  /// </summary>
  public static bool FindAttribute(/* [TAsType(typeOf(TTypeInfo))] */ /* const */ System.Type ATypeInfo_, /* [TAsType(typeOf(TClass))] */ /* const */ TMetaClass AAttributeClass_, /* [TAsType(typeOf(System.Attribute))] */ out System.Attribute AAttribute_)
  {
    
    System.Attribute[] Attributes;
    int i;
    AAttribute_ = null;
    {
      if (ATypeInfo_ != null)
      {
        Attributes = System.Attribute.GetCustomAttributes(ATypeInfo_);
        for (i = 0; i <= (Attributes != null ? Attributes.Length : 0) - 1; i++)
        {
          if (AAttributeClass_.InstanceType().IsInstanceOfType(Attributes[i]))
          {
            AAttribute_ = Attributes[i];
            break;
          }
        }
      }
    }
    return AAttribute_ != null;
  }
  /// <summary>
  /// Decides whether a member may be exposed. It is rejected when it is null, when it is marked
  /// Browsable(false), or when its DesignerSerializationVisibility is Hidden. A set-kind member is
  /// also rejected when its type data has no CompType. All other members pass.
  /// </summary>
  internal static bool UsableProp(/* [TAsType(typeOf(System.Reflection.MemberInfo))] */ /* const */ System.Reflection.MemberInfo APropInfo_)
  {
    
    System.Attribute Attribute;
    bool Result;
    Result = false;
    if (APropInfo_ != null)
    {
      if (!FindAttribute(APropInfo_, Elrevia.Delphi.System.Unit.ClassTypeInternal(typeof(System.ComponentModel.BrowsableAttribute).TypeHandle), out Attribute) || ((object) Attribute as System.ComponentModel.BrowsableAttribute).Browsable)
        if (!FindAttribute(APropInfo_, Elrevia.Delphi.System.Unit.ClassTypeInternal(typeof(System.ComponentModel.DesignerSerializationVisibilityAttribute).TypeHandle), out Attribute) || ((object) Attribute as System.ComponentModel.DesignerSerializationVisibilityAttribute).Visibility != System.ComponentModel.DesignerSerializationVisibility.Hidden)
          if (TTypeInfoHelper.TypeKind(TPropInfoHelper.TypeInfo(APropInfo_)) != TTypeKind.tkSet || TTypeInfoHelper.TypeData(TPropInfoHelper.TypeInfo(APropInfo_)).CompType() != null)
            Result = true;
    }
    return Result;
  }
  /// <summary>
  /// A public property with that exact name is tried first and an event second, with no kind
  /// filter. An ambiguous property name is not caught here.
  /// </summary>
  public static System.Reflection.MemberInfo GetPropInfo(/* [TAsType(typeOf(TTypeInfo))] */ /* const */ System.Type ATypeInfo_, /* [TAsType(typeOf(string))] */ /* const */ string APropName_)
  {
    
    System.Reflection.MemberInfo Result;
    Result = ATypeInfo_.GetProperty(APropName_);
    if (Result == null)
      Result = ATypeInfo_.GetEvent(APropName_);
    if (!UsableProp(Result))
      Result = null;
    return Result;
  }
  /// <summary>
  /// Main lookup. It tries a public property first. When the name is ambiguous, as happens when a
  /// derived class redeclares a property with new, it walks from the type toward its bases with a
  /// case-insensitive public instance search until one level matches uniquely.
  /// </summary>
  public static System.Reflection.MemberInfo GetPropInfo(/* [TAsType(typeOf(TTypeInfo))] */ /* const */ System.Type ATypeInfo_, /* [TAsType(typeOf(string))] */ /* const */ string APropName_, /* [TAsType(typeOf(TTypeKinds))] */ /* const */ TTypeKinds AKinds_)
  {
    
    System.Reflection.MemberInfo Result;
    bool Excluded;
    Result = null;
    try { 
      Result = ATypeInfo_.GetProperty(APropName_);
    } catch (System.Reflection.AmbiguousMatchException E) { 
      Elrevia.Delphi.System.Unit.ExceptionObject = E;
      while (Result == null && ATypeInfo_ != null)
      {
        try { 
          Result = ATypeInfo_.GetProperty(APropName_, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.IgnoreCase);
          // The type already moves to the base after a hit, but the loop then stops because Result
          // is set. If no level matches, the walk ends with ATypeInfo_ null, and the event lookup
          // below is skipped.
          ATypeInfo_ = ATypeInfo_.BaseType;
        } catch (System.Reflection.AmbiguousMatchException E2) {
          Elrevia.Delphi.System.Unit.ExceptionObject = E2;
          ATypeInfo_ = ATypeInfo_.BaseType;
          Elrevia.Delphi.System.Unit.ExceptionObject = null;
        } catch (System.Exception LObject) { 
          object LObject2 = LObject is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)LObject).WrappedException : LObject;
          Elrevia.Delphi.System.Unit.ExceptionObject = LObject2;
          throw;
        }
      }
      Elrevia.Delphi.System.Unit.ExceptionObject = null;
    } catch (System.Exception LObject) { 
      object LObject3 = LObject is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)LObject).WrappedException : LObject;
      Elrevia.Delphi.System.Unit.ExceptionObject = LObject3;
      throw;
    }
    Excluded = false;
    // A member passes the filter when bit (1 << kind) is set in AKinds_. For example, a kind of
    // value 4 needs bit 16. Kinds of 32 or more cannot appear in an int mask and are always
    // filtered out. Excluded records that a property was found but filtered out, which stops the
    // event lookup from replacing it.
    if (Result != null && AKinds_ != 0)
    {
      TTypeKind LKind = KindOf(Result);
      if ((int) LKind >= 32 || ((int)(AKinds_) & 1 << (int) LKind) == 0)
      {
        Result = null;
        Excluded = true;
      }
    }
    if (!Excluded && Result == null)
    {
      // Events are tried only when no property was found and the mask is 0 or includes tkMethod.
      if (AKinds_ == (TTypeKinds) 0 || (AKinds_ & TTypeKinds.tkMethod) != 0)
      {
        if (ATypeInfo_ != null)
          Result = ATypeInfo_.GetEvent(APropName_);
      }
    }
    // Every result, property or event, must pass UsableProp, so a hidden member is reported as
    // missing, not as found.
    if (!UsableProp(Result))
      Result = null;
    return Result;
  }
  /// <summary>
  /// Collects public instance properties first, then public instance events, each kept only if
  /// UsableProp accepts it. Reflection does not guarantee the order in which members are returned.
  /// </summary>
  internal static System.Collections.ArrayList GetArrayListOfBrowsableProps(/* [TAsType(typeOf(TTypeInfo))] */ /* const */ System.Type ATypeInfo_)
  {
    
    int i;
    System.Collections.ArrayList Result;
    System.Reflection.BindingFlags nvBindingFlags = System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance;
    System.Reflection.PropertyInfo[] AProps = ATypeInfo_.GetProperties(nvBindingFlags);
    System.Reflection.EventInfo[] AMethods = ATypeInfo_.GetEvents(nvBindingFlags);
    Result = new System.Collections.ArrayList();
    for (i = 0; i <= (AProps != null ? AProps.Length : 0) - 1; i++)
      if (UsableProp(AProps[i]))
        Result.Add(AProps[i]);
    for (i = 0; i <= (AMethods != null ? AMethods.Length : 0) - 1; i++)
      if (UsableProp(AMethods[i]))
        Result.Add(AMethods[i]);
    return Result;
  }
  /// <summary>
  /// Copies the list into a new MemberInfo array of the same length. An empty list gives an empty
  /// array.
  /// </summary>
  internal static System.Reflection.MemberInfo[] GetPropListFromArrayList(/* [TAsType(typeOf(Elrevia.Delphi.System.ArrayList))] */ /* const */ System.Collections.ArrayList AArray_)
  {
    
    System.Reflection.MemberInfo[] Result;
    Result = new System.Reflection.MemberInfo[AArray_.Count];
    AArray_.CopyTo(Result);
    return Result;
  }
  /// <summary>
  /// Returns every usable property and event, unsorted and with no kind filter.
  /// </summary>
  public static System.Reflection.MemberInfo[] GetPropInfos(/* [TAsType(typeOf(TTypeInfo))] */ /* const */ System.Type ATypeInfo_)
  {
    
    System.Collections.ArrayList AArray;
    System.Reflection.MemberInfo[] Result;
    AArray = GetArrayListOfBrowsableProps(ATypeInfo_);
    Result = GetPropListFromArrayList(AArray);
    return Result;
  }
  /// <summary>
  /// Removes entries whose kind bit is not set in TypeKinds_, using the same 1 &lt;&lt; kind test
  /// as GetPropInfo, then sorts with TComparePropInfos unless SortList_ is false.
  /// </summary>
  public static System.Reflection.MemberInfo[] GetPropList(/* [TAsType(typeOf(TTypeInfo))] */ /* const */ System.Type ATypeInfo_, TTypeKinds TypeKinds_, /* [Default(true)] */ /* const */ bool SortList_ = true)
  {
    
    int I;
    System.Collections.ArrayList AArray;
    System.Reflection.MemberInfo[] Result;
    TTypeKind Kind;
    bool Keep;
    AArray = GetArrayListOfBrowsableProps(ATypeInfo_);
    /* ForDownFromStepTo */  for (I = AArray.Count - 1;I >= 0; I--)
    {
      Keep = false;
      if (AArray[I] is System.Reflection.MemberInfo)
      {
        Kind = KindOf(AArray[I] as System.Reflection.MemberInfo);
        Keep = (int) Kind < 32 && ((int)(TypeKinds_) & 1 << (int) Kind) != 0;
      }
      if (!Keep)
        AArray.RemoveAt(I);
    }
    if (SortList_)
      AArray.Sort(new TComparePropInfos());
    Result = GetPropListFromArrayList(AArray);
    return Result;
  }
  /// <summary>
  /// Unlike the overload that takes kinds, this one neither filters nor sorts.
  /// </summary>
  public static System.Reflection.MemberInfo[] GetPropList(/* [TAsType(typeOf(TTypeInfo))] */ /* const */ System.Type ATypeInfo_)
  {
    
    System.Reflection.MemberInfo[] Result;
    Result = GetPropInfos(ATypeInfo_);
    return Result;
  }
  /// <summary>
  /// Uses the object's run-time type. A null object throws at GetType.
  /// </summary>
  public static System.Reflection.MemberInfo[] GetPropList(/* [TAsType(typeOf(TObject))] */ /* const */ object AObject_)
  {
    
    System.Reflection.MemberInfo[] Result;
    Result = GetPropInfos(AObject_.GetType());
    return Result;
  }
  /// <summary>
  /// Sorts the whole array, with its length taken as the count.
  /// </summary>
  public static void SortPropList(/* [TAsType(typeOf(System.Collections.Hashtable))] */ /* const */ System.Reflection.MemberInfo[] PropList_)
  {
    
    SortPropList(PropList_, (PropList_?.Length ?? 0));
  }
  /// <summary>
  /// Sorts only the first PropCount_ entries in place. Entries after them are left where they are.
  /// </summary>
  public static void SortPropList(/* [TAsType(typeOf(System.Collections.Hashtable))] */ /* const */ System.Reflection.MemberInfo[] PropList_, /* const */ int PropCount_)
  {
    
    System.Array.Sort(PropList_, 0, PropCount_, new TComparePropInfos());
  }
  /// <summary>
  /// Precedence: NonSerialized means not stored. Otherwise a DesignerSerializationVisibility
  /// attribute decides, with only Visible counting as stored. Otherwise the instance's public
  /// parameterless method "stored_" plus the property name, if it returns bool, is called on the
  /// instance. With none of these, the property is stored.
  /// </summary>
  public static bool IsStoredProp(object AInstance, /* [TAsType(typeOf(System.Reflection.MemberInfo))] */ /* const */ System.Reflection.MemberInfo APropInfo_)
  {
    
    bool Result;
    System.Attribute Attribute;
    int J;
    Result = true;
    if (FindAttribute(APropInfo_, Elrevia.Delphi.System.Unit.ClassTypeInternal(typeof(System.NonSerializedAttribute).TypeHandle), out Attribute))
      Result = false;
    else if (FindAttribute(APropInfo_, Elrevia.Delphi.System.Unit.ClassTypeInternal(typeof(System.ComponentModel.DesignerSerializationVisibilityAttribute).TypeHandle), out Attribute))
      Result = ((object) Attribute as System.ComponentModel.DesignerSerializationVisibilityAttribute).Visibility == System.ComponentModel.DesignerSerializationVisibility.Visible;
    else if (APropInfo_ is System.Reflection.PropertyInfo)
    {
      // Only PropertyInfo members reach this search, so an event with neither attribute always
      // counts as stored. The search is case-sensitive, and the first parameterless bool method
      // named exactly "stored_" plus the property name is invoked.
      System.Reflection.MethodInfo[] LMethodInfo = AInstance.GetType().GetMethods();
      {
        for (J = 0; J <= (LMethodInfo != null ? LMethodInfo.Length : 0) - 1; J += 1)
        {
          if (LMethodInfo[J].ReturnType.Equals(typeof(bool)) && LMethodInfo[J].Name == "stored_" + APropInfo_.Name && LMethodInfo[J].GetParameters().Length == 0)
          {
            Result = System.Convert.ToBoolean(LMethodInfo[J].Invoke(AInstance, null));
            break;
          }
        }
      }
    }
    return Result;
  }
  /// <summary>
  /// Each typed getter below reads through GetObjectProp with no class check and unboxes to one
  /// exact CLR type. Unboxing a value of another type throws InvalidCastException, which is why
  /// GetOrdProp and GetFloatProp choose the helper from the property's TypeCode first.
  /// </summary>
  internal static bool GetBooleanProp(object AInstance, /* [TAsType(typeOf(System.Reflection.MemberInfo))] */ /* const */ System.Reflection.MemberInfo APropInfo_)
  {
    
    bool Result;
    Result = (bool) GetObjectProp(AInstance, APropInfo_, null);
    return Result;
  }
  /// <summary>
  /// Each typed setter below passes ValidateClass_ as false, so the boxed value reaches the
  /// property's setter with no check against its class. A type mismatch surfaces from the
  /// reflection call instead.
  /// </summary>
  internal static void SetBooleanProp(object AInstance, /* [TAsType(typeOf(System.Reflection.MemberInfo))] */ /* const */ System.Reflection.MemberInfo APropInfo_, bool Value_)
  {
    
    SetObjectProp(AInstance, APropInfo_, Value_, false);
  }
  internal static short GetSmallIntProp(object AInstance, /* [TAsType(typeOf(System.Reflection.MemberInfo))] */ /* const */ System.Reflection.MemberInfo APropInfo_)
  {
    
    short Result;
    Result = (short) GetObjectProp(AInstance, APropInfo_, null);
    return Result;
  }
  internal static void SetSmallIntProp(object AInstance, /* [TAsType(typeOf(System.Reflection.MemberInfo))] */ /* const */ System.Reflection.MemberInfo APropInfo_, short Value_)
  {
    
    SetObjectProp(AInstance, APropInfo_, Value_, false);
  }
  internal static sbyte GetShortIntProp(object AInstance, /* [TAsType(typeOf(System.Reflection.MemberInfo))] */ /* const */ System.Reflection.MemberInfo APropInfo_)
  {
    
    sbyte Result;
    Result = (sbyte) GetObjectProp(AInstance, APropInfo_, null);
    return Result;
  }
  internal static void SetShortIntProp(object AInstance, /* [TAsType(typeOf(System.Reflection.MemberInfo))] */ /* const */ System.Reflection.MemberInfo APropInfo_, sbyte Value_)
  {
    
    SetObjectProp(AInstance, APropInfo_, Value_, false);
  }
  internal static int GetIntegerProp(object AInstance, /* [TAsType(typeOf(System.Reflection.MemberInfo))] */ /* const */ System.Reflection.MemberInfo APropInfo_)
  {
    
    int Result;
    Result = (int) GetObjectProp(AInstance, APropInfo_, null);
    return Result;
  }
  internal static void SetIntegerProp(object AInstance, /* [TAsType(typeOf(System.Reflection.MemberInfo))] */ /* const */ System.Reflection.MemberInfo APropInfo_, int Value_)
  {
    
    SetObjectProp(AInstance, APropInfo_, Value_, false);
  }
  internal static byte GetByteProp(object AInstance, /* [TAsType(typeOf(System.Reflection.MemberInfo))] */ /* const */ System.Reflection.MemberInfo APropInfo_)
  {
    
    byte Result;
    Result = (byte) GetObjectProp(AInstance, APropInfo_, null);
    return Result;
  }
  internal static void SetByteProp(object AInstance, /* [TAsType(typeOf(System.Reflection.MemberInfo))] */ /* const */ System.Reflection.MemberInfo APropInfo_, byte Value_)
  {
    
    SetObjectProp(AInstance, APropInfo_, Value_, false);
  }
  internal static ushort GetWordProp(object AInstance, /* [TAsType(typeOf(System.Reflection.MemberInfo))] */ /* const */ System.Reflection.MemberInfo APropInfo_)
  {
    
    ushort Result;
    Result = (ushort) GetObjectProp(AInstance, APropInfo_, null);
    return Result;
  }
  internal static void SetWordProp(object AInstance, /* [TAsType(typeOf(System.Reflection.MemberInfo))] */ /* const */ System.Reflection.MemberInfo APropInfo_, ushort Value_)
  {
    
    SetObjectProp(AInstance, APropInfo_, Value_, false);
  }
  internal static uint GetLongWordProp(object AInstance, /* [TAsType(typeOf(System.Reflection.MemberInfo))] */ /* const */ System.Reflection.MemberInfo APropInfo_)
  {
    
    uint Result;
    Result = (uint) GetObjectProp(AInstance, APropInfo_, null);
    return Result;
  }
  internal static void SetLongWordProp(object AInstance, /* [TAsType(typeOf(System.Reflection.MemberInfo))] */ /* const */ System.Reflection.MemberInfo APropInfo_, uint Value_)
  {
    
    SetObjectProp(AInstance, APropInfo_, Value_, false);
  }
  internal static void SetAnsiCharProp(object AInstance, /* [TAsType(typeOf(System.Reflection.MemberInfo))] */ /* const */ System.Reflection.MemberInfo APropInfo_, /* [TAsType(typeOf(AnsiChar))] */ Elrevia.Delphi.System.AnsiChar Value_)
  {
    
    SetObjectProp(AInstance, APropInfo_, Value_, false);
  }
  internal static char GetWideCharProp(object AInstance, /* [TAsType(typeOf(System.Reflection.MemberInfo))] */ /* const */ System.Reflection.MemberInfo APropInfo_)
  {
    
    char Result;
    Result = (char) GetObjectProp(AInstance, APropInfo_, null);
    return Result;
  }
  internal static void SetWideCharProp(object AInstance, /* [TAsType(typeOf(System.Reflection.MemberInfo))] */ /* const */ System.Reflection.MemberInfo APropInfo_, char Value_)
  {
    
    SetObjectProp(AInstance, APropInfo_, Value_, false);
  }
  /// <summary>
  /// Reads any ordinal property as an int, choosing a helper from the TypeCode. For an enum,
  /// GetTypeCode gives the code of its underlying type, so an Int32-based enum is read through
  /// GetIntegerProp. Events and unsupported types raise PropertyNotRightType.
  /// </summary>
  public static int GetOrdProp(object AInstance, /* [TAsType(typeOf(System.Reflection.MemberInfo))] */ /* const */ System.Reflection.MemberInfo APropInfo_)
  {
    
    int Result;
    System.Type PropTypeInfo;
    Result = default;
    if (APropInfo_ is System.Reflection.PropertyInfo)
    {
      PropTypeInfo = (APropInfo_ as System.Reflection.PropertyInfo).PropertyType;
      
      System.TypeCode GetOrdProp__Stringify = System.Type.GetTypeCode(PropTypeInfo);
      if (GetOrdProp__Stringify == System.TypeCode.Boolean)
        Result = CTruthTable[(int)(GetBooleanProp(AInstance, APropInfo_) ? 1 : 0)];
      else if (GetOrdProp__Stringify == System.TypeCode.SByte)
        Result = GetShortIntProp(AInstance, APropInfo_);
      else if (GetOrdProp__Stringify == System.TypeCode.Int16)
        Result = GetSmallIntProp(AInstance, APropInfo_);
      else if (GetOrdProp__Stringify == System.TypeCode.Int32)
        Result = GetIntegerProp(AInstance, APropInfo_);
      else if (GetOrdProp__Stringify == System.TypeCode.Byte)
      {
        // Within the Byte code, a property typed as AnsiChar is kept apart from a plain byte.
        if (TPropInfoHelper.TypeInfo(APropInfo_).Equals(typeof(Elrevia.Delphi.System.AnsiChar)))
          Result = (byte)GetAnsiCharProp(AInstance, APropInfo_);
        else 
          Result = GetByteProp(AInstance, APropInfo_);
      }
      else if (GetOrdProp__Stringify == System.TypeCode.UInt16)
        Result = GetWordProp(AInstance, APropInfo_);
      else if (GetOrdProp__Stringify == System.TypeCode.UInt32)
        Result = (int) GetLongWordProp(AInstance, APropInfo_);
      else if (GetOrdProp__Stringify == System.TypeCode.Char)
        Result = (char) GetWideCharProp(AInstance, APropInfo_);
      else 
      {
        PropertyNotRightType(APropInfo_.Name);
      }
    }
    else 
    {
      PropertyNotRightType(APropInfo_.Name);
    }
    return Result;
  }
  /// <summary>
  /// Writes an int to an ordinal property. For an enum property the value is first boxed as that
  /// enum through GetEnumObject, and an ordinal that cannot be converted raises
  /// EnumerationNotFound.
  /// </summary>
  public static void SetOrdProp(object AInstance, /* [TAsType(typeOf(System.Reflection.MemberInfo))] */ /* const */ System.Reflection.MemberInfo APropInfo_, /* [TAsType(typeOf(Integer))] */ /* const */ int Value_)
  {
    
    System.Type PropTypeInfo;
    if (APropInfo_ is System.Reflection.PropertyInfo)
    {
      if (TPropInfoHelper.TypeInfo(APropInfo_).IsEnum)
        SetObjectProp(AInstance, APropInfo_, GetEnumObject(((System.Reflection.PropertyInfo)APropInfo_).PropertyType, Value_), false);
      else 
      {
        PropTypeInfo = (APropInfo_ as System.Reflection.PropertyInfo).PropertyType;
        
        System.TypeCode SetOrdProp__Stringify = System.Type.GetTypeCode(PropTypeInfo);
        // For non-enum types the int is narrowed with unchecked casts, which wrap. For example,
        // 300 written to a byte property stores 44. For bool, any nonzero value stores true.
        if (SetOrdProp__Stringify == System.TypeCode.Boolean)
          SetBooleanProp(AInstance, APropInfo_, Value_ != 0);
        else if (SetOrdProp__Stringify == System.TypeCode.SByte)
          SetShortIntProp(AInstance, APropInfo_, (sbyte) Value_);
        else if (SetOrdProp__Stringify == System.TypeCode.Int16)
          SetSmallIntProp(AInstance, APropInfo_, (short) Value_);
        else if (SetOrdProp__Stringify == System.TypeCode.Int32)
          SetIntegerProp(AInstance, APropInfo_, Value_);
        else if (SetOrdProp__Stringify == System.TypeCode.Byte)
        {
          if (TPropInfoHelper.TypeInfo(APropInfo_).Equals(typeof(Elrevia.Delphi.System.AnsiChar)))
            SetAnsiCharProp(AInstance, APropInfo_, (Elrevia.Delphi.System.AnsiChar) (byte) Value_);
          else 
            SetByteProp(AInstance, APropInfo_, (byte) Value_);
        }
        else if (SetOrdProp__Stringify == System.TypeCode.UInt16)
          SetWordProp(AInstance, APropInfo_, (ushort) Value_);
        else if (SetOrdProp__Stringify == System.TypeCode.UInt32)
          SetLongWordProp(AInstance, APropInfo_, (uint) Value_);
        else if (SetOrdProp__Stringify == System.TypeCode.Char)
          SetWideCharProp(AInstance, APropInfo_, (char) Value_);
        else 
        {
          PropertyNotRightType(APropInfo_.Name);
        }
      }
    }
    else 
    {
      PropertyNotRightType(APropInfo_.Name);
    }
  }
  /// <summary>
  /// Reads the ordinal, then names it through the property's type. The member must be a
  /// PropertyInfo, because the cast throws InvalidCastException for an event.
  /// </summary>
  public static string GetEnumProp(object AInstance, /* [TAsType(typeOf(System.Reflection.MemberInfo))] */ /* const */ System.Reflection.MemberInfo APropInfo_)
  {
    
    string Result;
    Result = GetEnumName(((System.Reflection.PropertyInfo)APropInfo_).PropertyType, GetOrdProp(AInstance, APropInfo_));
    return Result;
  }
  /// <summary>
  /// The name is parsed without regard to case into the property's enum type and written with no
  /// class check.
  /// </summary>
  public static void SetEnumProp(object AInstance, /* [TAsType(typeOf(System.Reflection.MemberInfo))] */ /* const */ System.Reflection.MemberInfo APropInfo_, /* [TAsType(typeOf(string))] */ /* const */ string Value_)
  {
    
    SetObjectProp(AInstance, APropInfo_, GetEnumObject(((System.Reflection.PropertyInfo)APropInfo_).PropertyType, Value_), false);
  }
  /// <summary>
  /// Reads the set as an int mask and formats it with GetSetNames. For example, a mask of 3 gives
  /// the first two flag names, "A,B", or "[A,B]" with Brackets_.
  /// </summary>
  public static string GetSetProp(object AInstance, /* [TAsType(typeOf(System.Reflection.MemberInfo))] */ /* const */ System.Reflection.MemberInfo APropInfo_, /* [Default(false)] */ /* const */ bool Brackets_ = false)
  {
    
    string Result;
    Result = GetSetNames(((System.Reflection.PropertyInfo)APropInfo_).PropertyType, GetOrdProp(AInstance, APropInfo_), Brackets_);
    return Result;
  }
  /// <summary>
  /// The text is parsed by GetSetObject into the property's own enum type before it is written, so
  /// an unknown name fails before the property changes.
  /// </summary>
  public static void SetSetProp(object AInstance, /* [TAsType(typeOf(System.Reflection.MemberInfo))] */ /* const */ System.Reflection.MemberInfo APropInfo_, /* [TAsType(typeOf(string))] */ /* const */ string Value_)
  {
    
    SetObjectProp(AInstance, APropInfo_, GetSetObject(((System.     Reflection.PropertyInfo)APropInfo_).PropertyType, Value_), false);
  }
  /// <summary>
  /// Returns the ElementType given by the type's TSetElementTypeAttribute, or null when the type
  /// has none.
  /// </summary>
  public static System.Type GetSetEnumType(/* [TAsType(typeOf(TTypeInfo))] */ /* const */ System.Type ATypeInfo_)
  {
    
    System.Attribute TempAttribute;
    System.Type Result;
    if (FindAttribute(ATypeInfo_, (TMetaClass) Elrevia.Delphi.TSetElementTypeAttribute.MetaClass.Instance, out TempAttribute))
      Result = ((object) TempAttribute as Elrevia.Delphi.TSetElementTypeAttribute).ElementType;
    else 
      Result = null;
    return Result;
  }
  /// <summary>
  /// Invokes the property's public getter on the instance. When MinClass_ is given and a non-null
  /// value is not an instance of it, null is returned instead of raising an error. A null value is
  /// always returned unchanged.
  /// </summary>
  public static object GetObjectProp(object AInstance, /* [TAsType(typeOf(System.Reflection.MemberInfo))] */ /* const */ System.Reflection.MemberInfo APropInfo_, /* [TAsType(typeOf(TClass))] [Default(0)] */ /* const */ TMetaClass MinClass_ = null)
  {
    
    object LObject;
    LObject = ((System.Reflection.PropertyInfo)APropInfo_).GetGetMethod().Invoke(AInstance, null);
    if (LObject != null && MinClass_?.InstanceType().IsInstanceOfType(LObject) == false)
      LObject = 
               null;
    return LObject;
  }
  /// <summary>
  /// With ValidateClass_ true, a non-null value that is not an instance of the property's declared
  /// class is refused: the result is false and nothing is written. A null value is always written.
  /// Otherwise the public setter is invoked and the result is true.
  /// </summary>
  public static bool SetObjectProp(object AInstance, /* [TAsType(typeOf(System.Reflection.MemberInfo))] */ /* const */ System.Reflection.MemberInfo APropInfo_, /* const */ object Value_, /* [Default(true)] */ /* const */ bool ValidateClass_ = true)
  {
    
    bool Result;
    object[] LValues = new object[1];
    System.Reflection.TargetInvocationException LTargetException;
    
    if (Value_ != null && ValidateClass_ != false && !GetObjectPropClass(APropInfo_).InstanceType().IsInstanceOfType(Value_))
      Result = false;
    else 
      Result = true;
    if (Result)
    {
      LValues[0] = Value_;
      try { 
        ((System.Reflection.PropertyInfo)APropInfo_).GetSetMethod().Invoke(AInstance, LValues);
      } catch (System.Reflection.TargetInvocationException E) {
        Elrevia.Delphi.System.Unit.ExceptionObject = E;
        LTargetException = E;
        // The exception thrown inside the setter is unwrapped from TargetInvocationException, so
        // callers see the setter's own exception type instead of the reflection wrapper.
        throw LTargetException.InnerException;
      }
    }
    return Result;
  }
  /// <summary>
  /// The instance is not used. The class depends only on the member.
  /// </summary>
  public static TMetaClass GetObjectPropClass(object AInstance, /* [TAsType(typeOf(System.Reflection.MemberInfo))] */ /* const */ System.Reflection.MemberInfo APropInfo_)
  {
    return GetObjectPropClass(APropInfo_);
  }
  /// <summary>
  /// Returns null only when the member yields no type. Otherwise it returns the class for the
  /// property's declared type.
  /// </summary>
  public static TMetaClass GetObjectPropClass(/* [TAsType(typeOf(System.Reflection.MemberInfo))] */ /* const */ System.Reflection.MemberInfo APropInfo_)
  {
    
    TMetaClass Result;
    Result = null;
    if (TPropInfoHelper.TypeInfo(APropInfo_) != null)
      Result = Elrevia.Delphi.System.Unit.ClassTypeInternal(TPropInfoHelper.TypeInfo(APropInfo_).TypeHandle);
    return Result;
  }
  /// <summary>
  /// Short and long string kinds are read through their own storage types and decoded to a string.
  /// Every other kind is read as a plain string by GetWideStrProp.
  /// </summary>
  public static string GetStrProp(object AInstance, /* [TAsType(typeOf(System.Reflection.MemberInfo))] */ /* const */ System.Reflection.MemberInfo APropInfo_)
  {
    
    string Result;
    switch (TTypeInfoHelper.TypeKind(TPropInfoHelper.TypeInfo(APropInfo_)))
    {
      case TTypeKind.tkString:
      {
      Result = Elrevia.Delphi.System.Unit.GetString(GetShortStrProp(AInstance, APropInfo_).Data);
      break;
      }
      case TTypeKind.tkLString:
      {
      Result = Elrevia.Delphi.System.Unit.getAnsiString2(GetAnsiStrProp(AInstance, APropInfo_).Data);
      break;
      }
      default:
      {
      Result = GetWideStrProp(AInstance, APropInfo_);
      break;
      }
    }
    return Result;
  }
  public static void SetStrProp(object AInstance, /* [TAsType(typeOf(System.Reflection.MemberInfo))] */ /* const */ System.Reflection.MemberInfo APropInfo_, /* [TAsType(typeOf(string))] */ /* const */ string Value_)
  {
    
    switch (TTypeInfoHelper.TypeKind(TPropInfoHelper.TypeInfo(APropInfo_)))
    {
      case TTypeKind.tkString:
      {
      // Short-string kinds are built from a 256-byte buffer filled by setShortString with a limit
      // of 255.
      Elrevia.Delphi.System.ShortString LShortValue = default(Elrevia.Delphi.System.ShortString);
      byte[] LData = new byte[256];
      Elrevia.Delphi.System.Unit.setShortString(ref LData, 255, Value_);
      LShortValue.Data = LData;
      SetShortStrProp(AInstance, APropInfo_, LShortValue);
      break;
      }
      case TTypeKind.tkLString:
      {
      Elrevia.Delphi.System.AnsiString LAnsiValue = default(Elrevia.Delphi.System.AnsiString);
      LAnsiValue.Data = Elrevia.Delphi.System.Unit.setAnsiString2(Value_);
      SetAnsiStrProp(AInstance, APropInfo_, LAnsiValue);
      break;
      }
      // Any other kind, wide strings included, stores the string as it is.
      default:
      SetWideStrProp(AInstance, APropInfo_, Value_);
      break;
    }
  }
  /// <summary>
  /// A null value reads as "". A non-null value that is not a string also ends up null because of
  /// the as cast.
  /// </summary>
  public static string GetWideStrProp(object AInstance, /* [TAsType(typeOf(System.Reflection.MemberInfo))] */ /* const */ System.Reflection.MemberInfo APropInfo_)
  {
    
    object LObject;
    string Result;
    LObject = GetObjectProp(AInstance, APropInfo_);
    if (LObject != null)
      Result = LObject as string;
    else 
      Result = "";
    return Result;
  }
  public static void SetWideStrProp(object AInstance, /* [TAsType(typeOf(System.Reflection.MemberInfo))] */ /* const */ System.Reflection.MemberInfo APropInfo_, /* [TAsType(typeOf(string))] */ /* const */ string Value_)
  {
    
    SetObjectProp(AInstance, APropInfo_, 
                                         Value_ as object, false);
  }
  public static void SetAnsiStrProp(object AInstance, /* [TAsType(typeOf(System.Reflection.MemberInfo))] */ /* const */ System.Reflection.MemberInfo APropInfo_, /* [TAsType(typeOf(AnsiString))] */ /* const */ Elrevia.Delphi.System.AnsiString Value_)
  {
    
    SetObjectProp(AInstance, APropInfo_, Value_, false);
  }
  /// <summary>
  /// When the property's type is not ShortString, that type's public static op_Implicit is invoked
  /// with the raw bytes to build a value of its own type. Otherwise the ShortString value is boxed
  /// and stored as it is.
  /// </summary>
  public static void SetShortStrProp(object AInstance, /* [TAsType(typeOf(System.Reflection.MemberInfo))] */ /* const */ System.Reflection.MemberInfo APropInfo_, /* [TAsType(typeOf(ShortString))] */ /* const */ Elrevia.Delphi.System.ShortString Value_)
  {
    
    object Res;
    byte[] LValue;
    if (APropInfo_ != null && !TPropInfoHelper.TypeInfo(APropInfo_).Equals(typeof(Elrevia.Delphi.System.ShortString)))
    {
      LValue = Value_.Data;
      Res = TPropInfoHelper.TypeInfo(APropInfo_).InvokeMember("op_Implicit", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.InvokeMethod, null, AInstance, 
                                                              new  object[] {LValue});
    }
    else 
      Res = 
           Value_ as object;
    SetObjectProp(AInstance, APropInfo_, Res, false);
  }
  internal static float GetSingleProp(object AInstance, /* [TAsType(typeOf(System.Reflection.MemberInfo))] */ /* const */ System.Reflection.MemberInfo APropInfo_)
  {
    
    float Result;
    Result = (float) GetObjectProp(AInstance, APropInfo_, null);
    return Result;
  }
  internal static void SetSingleProp(object AInstance, /* [TAsType(typeOf(System.Reflection.MemberInfo))] */ /* const */ System.Reflection.MemberInfo APropInfo_, /* [Single] */ float Value_)
  {
    
    SetObjectProp(AInstance, APropInfo_, Value_, false);
  }
  internal static double GetDoubleProp(object AInstance, /* [TAsType(typeOf(System.Reflection.MemberInfo))] */ /* const */ System.Reflection.MemberInfo APropInfo_)
  {
    
    double Result;
    Result = (double) GetObjectProp(AInstance, APropInfo_, null);
    return Result;
  }
  internal static void SetDoubleProp(object AInstance, /* [TAsType(typeOf(System.Reflection.MemberInfo))] */ /* const */ System.Reflection.MemberInfo APropInfo_, /* [Double] */ /* const */ double Value_)
  {
    
    SetObjectProp(AInstance, APropInfo_, Value_, false);
  }
  internal static Elrevia.Delphi.System.TDateTime GetTDateTimeProp(object AInstance, /* [TAsType(typeOf(System.Reflection.MemberInfo))] */ /* const */ System.Reflection.MemberInfo APropInfo_)
  {
    
    Elrevia.Delphi.System.TDateTime Result;
    Result = (Elrevia.Delphi.System.TDateTime) GetObjectProp(AInstance, APropInfo_, null);
    return Result;
  }
  internal static void SetTDateTimeProp(object AInstance, /* [TAsType(typeOf(System.Reflection.MemberInfo))] */ /* const */ System.Reflection.MemberInfo APropInfo_, /* [TAsType(typeOf(TDateTime))] */ Elrevia.Delphi.System.TDateTime Value_)
  {
    
    SetObjectProp(AInstance, APropInfo_, Value_, false);
  }
  internal static Elrevia.Delphi.System.Currency GetCurrencyProp(object AInstance, /* [TAsType(typeOf(System.Reflection.MemberInfo))] */ /* const */ System.Reflection.MemberInfo APropInfo_)
  {
    
    Elrevia.Delphi.System.Currency Result;
    Result = (Elrevia.Delphi.System.Currency) GetObjectProp(AInstance, APropInfo_, null);
    return Result;
  }
  internal static void SetCurrencyProp(object AInstance, /* [TAsType(typeOf(System.Reflection.MemberInfo))] */ /* const */ System.Reflection.MemberInfo APropInfo_, /* [TAsType(typeOf(Currency))] */ Elrevia.Delphi.System.Currency Value_)
  {
    
    SetObjectProp(AInstance, APropInfo_, Value_, false);
  }
  /// <summary>
  /// Single and Double are chosen by TypeCode. TDateTime and Currency are matched by exact type and
  /// converted to double explicitly. Any other type, or a member that is not a property, raises
  /// PropertyNotRightType.
  /// </summary>
  public static double GetFloatProp(object AInstance, /* [TAsType(typeOf(System.Reflection.MemberInfo))] */ /* const */ System.Reflection.MemberInfo APropInfo_)
  {
    
    double Result;
    System.Type PropTypeInfo;
    Result = default;
    if (APropInfo_ is System.Reflection.PropertyInfo)
    {
      PropTypeInfo = (APropInfo_ as System.Reflection.PropertyInfo).PropertyType;
      
      System.TypeCode GetFloatProp__Stringify = System.Type.GetTypeCode(PropTypeInfo);
      if (GetFloatProp__Stringify == System.TypeCode.Single)
        Result = GetSingleProp(AInstance, APropInfo_);
      else if (GetFloatProp__Stringify == System.TypeCode.Double)
        Result = GetDoubleProp(AInstance, APropInfo_);
      else 
      {
        if (PropTypeInfo.Equals(typeof(Elrevia.Delphi.System.TDateTime)))
          Result = (double)GetTDateTimeProp(AInstance, APropInfo_);
        else if (PropTypeInfo.Equals(typeof(Elrevia.Delphi.System.Currency)))
          Result = (double)GetCurrencyProp(AInstance, APropInfo_);
        else 
        {
          PropertyNotRightType(APropInfo_.Name);
        }
      }
    }
    else 
    {
      PropertyNotRightType(APropInfo_.Name);
    }
    return Result;
  }
  public static void SetFloatProp(object AInstance, /* [TAsType(typeOf(System.Reflection.MemberInfo))] */ /* const */ System.Reflection.MemberInfo APropInfo_, /* [Extended] */ /* const */ double Value_)
  {
    
    System.Type PropTypeInfo;
    if (APropInfo_ is System.Reflection.PropertyInfo)
    {
      PropTypeInfo = (APropInfo_ as System.Reflection.PropertyInfo).PropertyType;
      
      System.TypeCode SetFloatProp__Stringify = System.Type.GetTypeCode(PropTypeInfo);
      if (SetFloatProp__Stringify == System.TypeCode.Single)
      {
        // The value is narrowed to float first, then checked. A double too large for float, such
        // as 1e39, becomes infinity and raises OverflowException. A NaN input is refused the same
        // way.
        float Value_cr =   (float) Value_;
        if (float.IsInfinity(Value_cr) || float.IsNaN(Value_cr))
          throw new System.OverflowException();
        SetSingleProp(AInstance, APropInfo_, Value_cr);
      }
      else if (SetFloatProp__Stringify == System.TypeCode.Double)
        SetDoubleProp(AInstance, APropInfo_, Value_);
      else 
      {
        // TDateTime and Currency receive the double through their explicit conversions.
        if (PropTypeInfo.Equals(typeof(Elrevia.Delphi.System.TDateTime)))
          SetTDateTimeProp(AInstance, APropInfo_, (Elrevia.Delphi.System.TDateTime) Value_);
        else if (PropTypeInfo.Equals(typeof(Elrevia.Delphi.System.Currency)))
          SetCurrencyProp(AInstance, APropInfo_, (Elrevia.Delphi.System.Currency) Value_);
        else 
        {
          PropertyNotRightType(APropInfo_.Name);
        }
      }
    }
    else 
    {
      PropertyNotRightType(APropInfo_.Name);
    }
  }
  /// <summary>
  /// Returns the raw property value with no conversion and no class check.
  /// </summary>
  [return: Elrevia.Vcl.Variant()]
  public static object GetVariantProp(object AInstance, /* [TAsType(typeOf(System.Reflection.MemberInfo))] */ /* const */ System.Reflection.MemberInfo APropInfo_)
  {
    
    object Result;
    Result = GetObjectProp(AInstance, APropInfo_, null);
    return Result;
  }
  public static void SetVariantProp(object AInstance, /* [TAsType(typeOf(System.Reflection.MemberInfo))] */ /* const */ System.Reflection.MemberInfo APropInfo_, /* [Variant] */ /* const */ object Value_)
  {
    
    SetObjectProp(AInstance, APropInfo_, Value_, false);
  }
  internal static long GetSInt64Prop(object AInstance, /* [TAsType(typeOf(System.Reflection.MemberInfo))] */ /* const */ System.Reflection.MemberInfo APropInfo_)
  {
    
    long Result;
    Result = (long) GetObjectProp(AInstance, APropInfo_, null);
    return Result;
  }
  internal static void SetSInt64Prop(object AInstance, /* [TAsType(typeOf(System.Reflection.MemberInfo))] */ /* const */ System.Reflection.MemberInfo APropInfo_, /* [Int64] */ /* const */ long Value_)
  {
    
    SetObjectProp(AInstance, APropInfo_, Value_, false);
  }
  internal static ulong GetUInt64Prop(object AInstance, /* [TAsType(typeOf(System.Reflection.MemberInfo))] */ /* const */ System.Reflection.MemberInfo APropInfo_)
  {
    
    ulong Result;
    Result = (ulong) GetObjectProp(AInstance, APropInfo_, null);
    return Result;
  }
  internal static void SetUInt64Prop(object AInstance, /* [TAsType(typeOf(System.Reflection.MemberInfo))] */ /* const */ System.Reflection.MemberInfo APropInfo_, /* [Int64] */ /* const */ ulong Value_)
  {
    
    SetObjectProp(AInstance, APropInfo_, Value_, false);
  }
  /// <summary>
  /// Int64 and UInt64 are read directly. A UInt64 above long.MaxValue wraps, so
  /// 18446744073709551615 reads as -1. Any other type goes through GetOrdProp and is widened.
  /// </summary>
  public static long GetInt64Prop(object AInstance, /* [TAsType(typeOf(System.Reflection.MemberInfo))] */ /* const */ System.Reflection.MemberInfo APropInfo_)
  {
    
    long Result;
    System.Type PropTypeInfo;
    Result = default;
    if (APropInfo_ is System.Reflection.PropertyInfo)
    {
      PropTypeInfo = (APropInfo_ as System.Reflection.PropertyInfo).PropertyType;
      
      System.TypeCode GetInt64Prop__Stringify = System.Type.GetTypeCode(PropTypeInfo);
      if (GetInt64Prop__Stringify == System.TypeCode.Int64)
        Result = GetSInt64Prop(AInstance, APropInfo_);
      else if (GetInt64Prop__Stringify == System.TypeCode.UInt64)
        Result = (long) GetUInt64Prop(AInstance, APropInfo_);
      else 
        Result = GetOrdProp(AInstance, APropInfo_);
    }
    else 
    {
      PropertyNotRightType(APropInfo_.Name);
    }
    return Result;
  }
  /// <summary>
  /// Only Int64 and UInt64 keep all 64 bits. Any other type is cut to int before SetOrdProp, so
  /// 4294967296 is written as 0.
  /// </summary>
  public static void SetInt64Prop(object AInstance, /* [TAsType(typeOf(System.Reflection.MemberInfo))] */ /* const */ System.Reflection.MemberInfo APropInfo_, /* [TAsType(typeOf(Int64))] */ /* const */ long Value_)
  {
    
    System.Type PropTypeInfo;
    if (APropInfo_ is System.Reflection.PropertyInfo)
    {
      PropTypeInfo = (APropInfo_ as System.Reflection.PropertyInfo).PropertyType;
      
      System.TypeCode SetInt64Prop__Stringify = System.Type.GetTypeCode(PropTypeInfo);
      if (SetInt64Prop__Stringify == System.TypeCode.Int64)
        SetSInt64Prop(AInstance, APropInfo_, Value_);
      else if (SetInt64Prop__Stringify == System.TypeCode.UInt64)
        SetUInt64Prop(AInstance, APropInfo_, (ulong) Value_);
      else 
        SetOrdProp(AInstance, APropInfo_, (int) Value_);
    }
    else 
    {
      PropertyNotRightType(APropInfo_.Name);
    }
  }
  /// <summary>
  /// Members that are not properties, such as events, are always reported as readable. CanWrite
  /// below does the same for writing.
  /// </summary>
  public static bool CanRead(/* [TAsType(typeOf(TAbstractMember))] */ /* const */ System.Reflection.MemberInfo APropInfo_)
  {
    
    bool Result;
    Result = true;
    if (APropInfo_ is System.Reflection.PropertyInfo)
      Result = (APropInfo_ as System.Reflection.PropertyInfo).CanRead;
    return Result;
  }
  public static bool CanWrite(/* [TAsType(typeOf(TAbstractMember))] */ /* const */ System.Reflection.MemberInfo APropInfo_)
  {
    
    bool Result;
    Result = true;
    if (APropInfo_ is System.Reflection.PropertyInfo)
      Result = (APropInfo_ as System.Reflection.PropertyInfo).CanWrite;
    return Result;
  }
  /// <summary>
  /// Unless the proxy hook handles it, the member must be an EventInfo. A public instance method
  /// named "get_" plus the name is looked up on the instance's run-time class, and the delegate it
  /// returns is converted to TMethod.
  /// </summary>
  public static Elrevia.Delphi.System.TMethod GetMethodProp(object AInstance, /* [TAsType(typeOf(System.Reflection.MemberInfo))] */ /* const */ System.Reflection.MemberInfo APropInfo_)
  {
    
    object[] LParams;
    System.Reflection.MethodInfo LMethodInfo;
    System.Reflection.EventInfo LEventInfo;
    Elrevia.Delphi.System.TMethod Result;
    if (ProxyTypInfoSupport != null && ProxyTypInfoSupport.GetMethodProp(AInstance, APropInfo_, out Result))
    {
    }
    else 
    {
      if (!(APropInfo_ is System.Reflection.EventInfo))
        throw EPropertyError.CreateFmt(EMethodPropertyError.MetaClass.Instance, Elrevia.Delphi.System.Unit.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SInvalidPropertyType"), new  object[] {APropInfo_.Name});
      LParams = new object[0];
      LMethodInfo = Elrevia.Delphi.TObjectHelper.ClassInfo(Elrevia.Delphi.System.Unit.ClassOf(AInstance)).GetMethod("get_" + APropInfo_.Name, System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
      // Standard CLR events expose only add_ and remove_ accessors. For such an event no getter is
      // found, and the result is the conversion of a null delegate.
      if (LMethodInfo == null)
      {
        LEventInfo = Elrevia.Delphi.TObjectHelper.ClassInfo(Elrevia.Delphi.System.Unit.ClassOf(AInstance)).GetEvent(APropInfo_.Name, System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
        if (LEventInfo != null)
          Result = (Elrevia.Delphi.System.TMethod) (System.Delegate) null;
        else 
          throw EPropertyError.CreateFmt(EMethodPropertyAccessError.MetaClass.Instance, Elrevia.Delphi.System.Unit.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SInvalidMethodPropertyAccessor"), new  object[] {APropInfo_.Name});
      }
      else 
        Result = (Elrevia.Delphi.System.TMethod) (LMethodInfo.Invoke(AInstance, LParams) as System.Delegate);
    }
    return Result;
  }
  /// <summary>
  /// Unless the proxy hook handles it, the member must be an EventInfo. The TMethod is turned into
  /// a delegate of the event's handler type and then attached.
  /// </summary>
  public static void SetMethodProp(object AInstance, /* [TAsType(typeOf(System.Reflection.MemberInfo))] */ /* const */ System.Reflection.MemberInfo APropInfo_, /* const */ Elrevia.Delphi.System.TMethod Value_)
  {
    
    System.Reflection.EventInfo LPropInfo;
    System.Delegate LMethodPointer;
    if (ProxyTypInfoSupport != null && ProxyTypInfoSupport.SetMethodProp(AInstance, APropInfo_, Value_))
    {
    }
    else 
    {
      if (!(APropInfo_ is System.Reflection.EventInfo))
        throw EPropertyError.CreateFmt(EMethodPropertyError.MetaClass.Instance, Elrevia.Delphi.System.Unit.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SInvalidPropertyType"), new  object[] {APropInfo_.Name});
      // An empty TMethod means clearing the event, so no delegate is built.
      if (Value_.IsEmpty())
        LMethodPointer = null;
      else 
      {
        // The delegate is bound by Code's name against Data's type and the handler's signature.
        // Code itself supplies only that name.
        LMethodPointer = System.Delegate.CreateDelegate((APropInfo_ as System.Reflection.EventInfo).EventHandlerType, Value_.Data, Value_.Code.Name);
        if (LMethodPointer == null)
          throw EPropertyError.CreateFmt(EMethodPropertyDelegateError.MetaClass.Instance, Elrevia.Delphi.System.Unit.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SInvalidMethodPropertyDelegate"), new  object[] {APropInfo_.Name});
      }
      // The event is looked up again on the run-time class of the instance, not on the type the
      // member came from. The handler its getter gives is removed first, so the new one replaces
      // it and an empty value clears it.
      LPropInfo = Elrevia.Delphi.TObjectHelper.ClassInfo(Elrevia.Delphi.System.Unit.ClassOf(AInstance)).GetEvent(APropInfo_.Name, System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
      if (LPropInfo != null)
      {
        System.Reflection.MethodInfo LGetter = Elrevia.Delphi.TObjectHelper.ClassInfo(Elrevia.Delphi.System.Unit.ClassOf(AInstance)).GetMethod("get_" + APropInfo_.Name, System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
        if (LGetter != null)
          LPropInfo.RemoveEventHandler(AInstance, LGetter.Invoke(AInstance, new object[0]) as System.Delegate);
        if (LMethodPointer != null)
          LPropInfo.AddEventHandler(AInstance, LMethodPointer);
      }
      else 
        throw EPropertyError.CreateFmt(EMethodPropertyAccessError.MetaClass.Instance, Elrevia.Delphi.System.Unit.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SInvalidMethodPropertyAccessor"), new  object[] {APropInfo_.Name});
    }
  }
  /// <summary>
  /// Returns the raw property value with no class check.
  /// </summary>
  public static object GetInterfaceProp(object AInstance, /* [TAsType(typeOf(System.Reflection.MemberInfo))] */ /* const */ System.Reflection.MemberInfo APropInfo_)
  {
    
    object Result;
    Result = GetObjectProp(AInstance, APropInfo_) as object;
    return Result;
  }
  /// <summary>
  /// The class is validated here, but the false result is discarded, so a value that is not of the
  /// property's type leaves the property unchanged without an error.
  /// </summary>
  public static void SetInterfaceProp(object AInstance, /* [TAsType(typeOf(System.Reflection.MemberInfo))] */ /* const */ System.Reflection.MemberInfo APropInfo_, /* [TAsType(typeOf(IInterface))] */ /* const */ object Value_)
  {
    
    SetObjectProp(AInstance, APropInfo_, Value_);
  }
  /// <summary>
  /// Properties return their raw value. Any other member, such as an event, raises
  /// PropertyNotRightType, so the Unassigned start value is never returned.
  /// </summary>
  [return: Elrevia.Vcl.Variant()]
  public static object GetPropValue(object AInstance, /* [TAsType(typeOf(System.Reflection.MemberInfo))] */ /* const */ System.Reflection.MemberInfo APropInfo_)
  {
    
    object Result;
    Result = Variants.Unit.Unassigned();
    if (APropInfo_ is System.Reflection.PropertyInfo)
      Result = GetObjectProp(AInstance, APropInfo_);
    else 
    {
      PropertyNotRightType(APropInfo_.Name);
    }
    return Result;
  }
  /// <summary>
  /// Integer elements print as decimal digits, and character elements as "#" plus their code, so 65
  /// gives "#65". Any other kind prints its enum name.
  /// </summary>
  public static string GetSetElementName(/* [TAsType(typeOf(System.Type))] */ /* const */ System.Type ATypeInfo_, /* [TAsType(typeOf(Integer))] */ /* const */ int Value_)
  {
    
    string Result;
    switch (TTypeInfoHelper.TypeKind(ATypeInfo_))
    {
      case TTypeKind.tkInteger:
      {
      Result = SysUtils.Unit.IntToStr(Value_);
      break;
      }
      case TTypeKind.tkChar:
      case TTypeKind.tkWChar:
      {
      Result = "#" + SysUtils.Unit.IntToStr(Value_);
      break;
      }
      default:
      {
      Result = GetEnumName(ATypeInfo_, Value_);
      break;
      }
    }
    return Result;
  }
  /// <summary>
  /// Inverse of GetSetElementName, measured from the type's MinValue. For example, with MinValue 10
  /// the integer name "12" gives 2, and for a character type "#65" drops the "#" and gives 65 minus
  /// MinValue. Enum names return their own value with no offset subtracted.
  /// </summary>
  public static int GetSetElementValue(/* [TAsType(typeOf(System.Type))] */ /* const */ System.Type ATypeInfo_, /* [TAsType(typeOf(string))] */ /* const */ string Name_)
  {
    
    int LOffset;
    int Result;
    LOffset = (int) GetTypeData(ATypeInfo_).MinValue();
    switch (TTypeInfoHelper.TypeKind(ATypeInfo_))
    {
      case TTypeKind.tkInteger:
      {
      Result = SysUtils.Unit.StrToInt(Name_);
      Result = Result - LOffset;
      break;
      }
      case TTypeKind.tkChar:
      case TTypeKind.tkWChar:
      {
      Result = SysUtils.Unit.StrToInt(Elrevia.Delphi.System.Unit.Copy(Name_, 2, (Name_?.Length ?? 0) - 1));
      Result = Result - LOffset;
      break;
      }
      default:
      {
      Result = GetEnumValue(ATypeInfo_, Name_);
      break;
      }
    }
    return Result;
  }
  /// <summary>
  /// The static constructor calls this once, after the other units have started. Calling it again
  /// rebuilds BooleanIdents, both caches and TypeNames, so any entries added to TypeNames since
  /// then are dropped.
  /// </summary>
  public static void InitUnit()
  {
    
    BooleanIdents[0] = System.Boolean.FalseString;
    BooleanIdents[1] = System.Boolean.TrueString;
    ClearTypeInfoCache();
    TypeNames = new System.Collections.Hashtable();
    // Only the types seeded here have fixed names in TypeToName. All others fall back to their
    // class name.
    TypeNames[typeof(string)] = "string";
    TypeNames[typeof(sbyte)] = "ShortInt";
    TypeNames[typeof(short)] = "SmallInt";
    TypeNames[typeof(int)] = "Integer";
    TypeNames[typeof(ushort)] = "Word";
    TypeNames[typeof(uint)] = "LongWord";
  }
}
}
