/*
 * Stores a fixed-point amount as a long count of ten-thousandths, so 1.5 is kept as 15000.
 * Negation, addition, subtraction and comparisons work directly on that raw count. Multiplication,
 * division and text output go through decimal, and conversions from double or decimal round half
 * to even at four decimals.
 */
using System.Globalization;

namespace Elrevia.Delphi.System
{
  /// <summary>Delphi's Currency: a fixed-point number, an Int64 counting ten-thousandths.</summary>
  [global::System.Serializable]
  public struct Currency : global::System.IComparable, global::System.IFormattable
  {
    /// <summary>
    /// Raw units per whole unit; every conversion multiplies or divides by it.
    /// </summary>
    private const long Scale = 10000;
    private long FValue;

    /// <summary>The raw value: the amount times 10,000.</summary>
    public long Value { get { return FValue; } }

    public static Currency FromRaw(long Raw) { Currency C; C.FValue = Raw; return C; }
    public static Currency MinValue() { return FromRaw(long.MinValue); }
    public static Currency MaxValue() { return FromRaw(long.MaxValue); }

    /// <summary>
    /// checked makes a long too large to scale throw OverflowException instead of wrapping; an int
    /// times Scale always fits in a long, so the int conversion on the next line needs no check.
    /// </summary>
    public static implicit operator Currency(long Value) { return FromRaw(checked(Value * Scale)); }
    public static implicit operator Currency(int Value) { return FromRaw(Value * Scale); }
    /// <summary>
    /// Rounds after scaling: 1.23456 becomes 12345.6 raw and is stored as 12346, while 0.00005
    /// becomes 0.5 raw and is stored as 0.
    /// </summary>
    public static explicit operator Currency(double Value) { return FromRaw(checked((long)global::System.Math.Round(Value * Scale, global::System.MidpointRounding.ToEven))); }
    public static explicit operator Currency(decimal Value) { return FromRaw(decimal.ToInt64(decimal.Round(Value * Scale, global::System.MidpointRounding.ToEven))); }
    public static explicit operator double(Currency C) { return (double)C.FValue / Scale; }
    public static explicit operator decimal(Currency C) { return (decimal)C.FValue / Scale; }
    /// <summary>Rounds to the nearest integer (banker's rounding), as Delphi's Round does.</summary>
    public static explicit operator long(Currency C) { return decimal.ToInt64(decimal.Round((decimal)C, global::System.MidpointRounding.ToEven)); }

    public static Currency operator -(Currency C) { return FromRaw(checked(-C.FValue)); }
    public static Currency operator +(Currency A, Currency B) { return FromRaw(checked(A.FValue + B.FValue)); }
    public static Currency operator -(Currency A, Currency B) { return FromRaw(checked(A.FValue - B.FValue)); }
    /// <summary>
    /// Goes through decimal so the raw values are not multiplied together with the scale counted
    /// twice: 1.5 times 2.25 gives 3.375, stored as 33750. Both results round to four decimals, so
    /// 1 divided by 3 is stored as 3333.
    /// </summary>
    public static Currency operator *(Currency A, Currency B) { return (Currency)((decimal)A * (decimal)B); }
    public static Currency operator /(Currency A, Currency B) { return (Currency)((decimal)A / (decimal)B); }
    public static bool operator ==(Currency A, Currency B) { return A.FValue == B.FValue; }
    public static bool operator !=(Currency A, Currency B) { return A.FValue != B.FValue; }
    public static bool operator <(Currency A, Currency B) { return A.FValue < B.FValue; }
    public static bool operator >(Currency A, Currency B) { return A.FValue > B.FValue; }
    public static bool operator <=(Currency A, Currency B) { return A.FValue <= B.FValue; }
    public static bool operator >=(Currency A, Currency B) { return A.FValue >= B.FValue; }

    public override bool Equals(object obj) { return obj is Currency && ((Currency)obj).FValue == FValue; }
    public override int GetHashCode() { return FValue.GetHashCode(); }
    public int CompareTo(object obj) { return FValue.CompareTo(((Currency)obj).FValue); }

    /// <summary>The .NET format that writes the value as Delphi's general format does: up to four
    /// decimals, without trailing zeros.</summary>
    public string GeneralFormatString() { return "0.####"; }

    /// <summary>
    /// With a null provider the current culture chooses the decimal separator; 2.5 prints as 2.5
    /// and 3 prints as 3.
    /// </summary>
    public override string ToString() { return ToString(GeneralFormatString(), null); }
    public string ToString(string Format, global::System.IFormatProvider Provider) { return ((decimal)this).ToString(Format, Provider); }

    public static bool TryParse(string S, NumberStyles Style, global::System.IFormatProvider Provider, out Currency Value)
    {
      decimal D;
      Value = default(Currency);
      // Rejects text whose number lies outside the range a long of ten-thousandths can hold; Value
      // stays default whenever false is returned.
      if (!decimal.TryParse(S, Style, Provider, out D) || D < (decimal)MinValue() || D > (decimal)MaxValue())
        return false;
      Value = (Currency)D;
      return true;
    }
  }
}
