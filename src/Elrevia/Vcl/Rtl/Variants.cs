// The Variants unit: a Variant is a plain object (003 Variant.cs, flat Elrevia.Vcl). Its unit
// class and VariantHelper, the conversions of a Variant that TypInfo calls.
namespace Elrevia.Vcl.Variants
{
  using System;
  using System.Globalization;

  public class Unit
  {
    /// <summary>The COM VARTYPE of V: 0 unassigned, 1 null, 2 smallint, 3 integer, 4 single,
    /// 5 double, 6 currency, 7 date, 8 string, 11 boolean, 16-20 shortint/byte/word/longword/int64,
    /// 21 uint64, 13 (unknown) for any other object.</summary>
    public static int VarType(object V)
    {
      if (V == null) return 0;
      switch (Type.GetTypeCode(V.GetType()))
      {
        case TypeCode.DBNull: return 1;
        case TypeCode.Int16: return 2;
        case TypeCode.Int32: return 3;
        case TypeCode.Single: return 4;
        case TypeCode.Double: return 5;
        case TypeCode.Decimal: return 6;
        case TypeCode.DateTime: return 7;
        case TypeCode.String: case TypeCode.Char: return 8;
        case TypeCode.Boolean: return 11;
        case TypeCode.SByte: return 16;
        case TypeCode.Byte: return 17;
        case TypeCode.UInt16: return 18;
        case TypeCode.UInt32: return 19;
        case TypeCode.Int64: return 20;
        case TypeCode.UInt64: return 21;
        default: return V is Elrevia.Delphi.System.TDateTime ? 7 : V is Elrevia.Delphi.System.Currency ? 6 : 13;
      }
    }

    /// <summary>The text of V; '' for an unassigned or null Variant. Booleans read "True"/"False".</summary>
    public static string VarToStr(object V) => V == null || V is DBNull ? "" : Convert.ToString(V, CultureInfo.CurrentCulture);
    public static string VarToWideStr(object V) => VarToStr(V);
    public static object Unassigned() => null;
  }

  /// <summary>A Variant's value on its way to a typed target: (string), (int), (long), (uint) and
  /// double take it by the usual Variant conversion rules.</summary>
  public struct TVariantValue
  {
    public readonly object Value;
    public TVariantValue(object AValue) { Value = AValue; }
    public static explicit operator string(TVariantValue V) => Unit.VarToStr(V.Value);
    public static explicit operator int(TVariantValue V) => Convert.ToInt32(V.Value, CultureInfo.CurrentCulture);
    public static explicit operator long(TVariantValue V) => Convert.ToInt64(V.Value, CultureInfo.CurrentCulture);
    public static explicit operator uint(TVariantValue V) => unchecked((uint)Convert.ToInt64(V.Value, CultureInfo.CurrentCulture));
    public static implicit operator double(TVariantValue V) => V.Value is Elrevia.Delphi.System.TDateTime ? (double)(Elrevia.Delphi.System.TDateTime)V.Value : Convert.ToDouble(V.Value, CultureInfo.CurrentCulture);
  }

  /// <summary>Delphi's class helper of Variant: its conversion operators.</summary>
  public static class VariantHelper
  {
    public static TVariantValue op_Implicit(object V) => new TVariantValue(V);

    /// <summary>Trunc of a numeric Variant: the whole part, as an Int64 (booleans give 0 or -1).</summary>
    public static object op_Trunc(object V) => V is bool ? ((bool)V ? -1L : 0L) : (object)(long)Math.Truncate(Convert.ToDouble(V, CultureInfo.CurrentCulture));
  }
}

namespace Elrevia.Vcl.Units
{
  /// <summary>The Variants unit class under its Units.Variants spelling.</summary>
  public class Variants : Elrevia.Vcl.Variants.Unit
  {
  }
}
