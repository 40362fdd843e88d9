/*
 * Wraps a double day count so Delphi-style date code can run on .NET. Calendar work (months,
 * weekdays, parsing, formatting) converts to System.DateTime through the OLE-date methods and
 * back. Splitting and joining the day and the time of day is done directly on the double. Negative
 * values keep their time of day as a fraction counting away from zero. TryEncodeDate and
 * TryEncodeTime check ranges, and EncodeDate and EncodeTime throw on the same failures.
 */
using System.Globalization;

namespace Elrevia.Delphi.System
{
  /// <summary>Delphi's TDateTime: a double counting days since 30 Dec 1899 (the fraction is the
  /// time of day; before that date the fraction counts backwards, as in OLE dates).</summary>
  [global::System.Serializable]
  public struct TDateTime : global::System.IComparable, global::System.IFormattable
  {
    /// <summary>
    /// For example, 1.25 is 31 Dec 1899 at 06:00.
    /// </summary>
    private double FValue;
    /// <summary>
    /// 24 × 60 × 60 × 1000 milliseconds.
    /// </summary>
    private const double MSecsPerDay = 86400000.0;

    public TDateTime(double Value) { FValue = Value; }

    public static implicit operator double(TDateTime D) { return D.FValue; }
    public static implicit operator TDateTime(double Value) { return new TDateTime(Value); }

    public static TDateTime FromDateTime(global::System.DateTime D) { return new TDateTime(D.ToOADate()); }
    public global::System.DateTime ToDateTime() { return global::System.DateTime.FromOADate(FValue); }

    public static TDateTime MinValue() { return new TDateTime(-693593.0); }
    public static TDateTime MaxValue() { return new TDateTime(2958465.99999999); }
    public static TDateTime Now() { return FromDateTime(global::System.DateTime.Now); }
    public static TDateTime TheDate() { return FromDateTime(global::System.DateTime.Today); }
    public static TDateTime TheTime() { return Now().Time(); }
    public static ushort TheYear() { return (ushort)global::System.DateTime.Today.Year; }

    /// <summary>
    /// Truncates toward zero, so -1.5 gives -1, not -2.
    /// </summary>
    public static long op_Trunc(TDateTime D) { return (long)global::System.Math.Truncate(D.FValue); }

    /// <summary>The date part (the time of day removed).</summary>
    public TDateTime Date() { return new TDateTime(global::System.Math.Truncate(FValue)); }
    /// <summary>The time of day alone.</summary>
    public TDateTime Time() { return new TDateTime(global::System.Math.Abs(FValue - global::System.Math.Truncate(FValue))); }
    /// <summary>The day of the week, 1 (Sunday) to 7 (Saturday).</summary>
    public int DayOfWeek() { return (int)ToDateTime().DayOfWeek + 1; }

    /// <summary>The same day and time NumberOfMonths months later (the day cut to the month's last).</summary>
    public TDateTime AddMonth(int NumberOfMonths)
    {
      // DateTime.AddMonths clamps the day, so 31 Jan plus one month gives the last day of
      // February.
      return FromDateTime(ToDateTime().AddMonths(NumberOfMonths));
    }

    /// <summary>This value's time of day on NewDate's day.</summary>
    public TDateTime ReplaceDate(TDateTime NewDate)
    {
      double T = global::System.Math.Abs(FValue - global::System.Math.Truncate(FValue));
      double D = global::System.Math.Truncate(NewDate.FValue);
      // On a negative day the time is subtracted so the fraction still counts away from zero: a
      // day of -2 with time 0.25 gives -2.25.
      return new TDateTime(D >= 0 ? D + T : D - T);
    }

    /// <summary>This value's day at NewTime's time of day.</summary>
    public TDateTime ReplaceTime(TDateTime NewTime)
    {
      double D = global::System.Math.Truncate(FValue);
      double T = global::System.Math.Abs(NewTime.FValue - global::System.Math.Truncate(NewTime.FValue));
      // Same sign rule as ReplaceDate: a day of -3 with NewTime 0.5 gives -3.5.
      return new TDateTime(D >= 0 ? D + T : D - T);
    }

    public static bool IsLeapYear(ushort Year) { return global::System.DateTime.IsLeapYear(Year); }

    public static bool TryEncodeDate(ushort Year, ushort Month, ushort Day, out TDateTime Date)
    {
      Date = default(TDateTime);
      // The ranges are checked first, so neither DaysInMonth nor the DateTime constructor below
      // can throw; short-circuiting keeps DaysInMonth from being called with an invalid month.
      if (Year < 1 || Year > 9999 || Month < 1 || Month > 12 || Day < 1 || Day > global::System.DateTime.DaysInMonth(Year, Month))
        return false;
      // The DateTime has a midnight time, so ToOADate gives a whole day count.
      Date = FromDateTime(new global::System.DateTime(Year, Month, Day));
      return true;
    }

    public static TDateTime EncodeDate(ushort Year, ushort Month, ushort Day)
    {
      TDateTime Result;
      if (!TryEncodeDate(Year, Month, Day, out Result))
        throw new global::System.ArgumentOutOfRangeException("Year", "Invalid argument to date encode");
      return Result;
    }

    public static bool TryEncodeTime(ushort Hour, ushort Min, ushort Sec, ushort MSec, out TDateTime Time)
    {
      Time = default(TDateTime);
      if (Hour >= 24 || Min >= 60 || Sec >= 60 || MSec >= 1000)
        return false;
      // For example, 12:30:00.000 gives 45000000 / 86400000 ≈ 0.520833.
      Time = new TDateTime((Hour * 3600000.0 + Min * 60000.0 + Sec * 1000.0 + MSec) / MSecsPerDay);
      return true;
    }

    public static TDateTime EncodeTime(ushort Hour, ushort Min, ushort Sec, ushort MSec)
    {
      TDateTime Result;
      if (!TryEncodeTime(Hour, Min, Sec, MSec, out Result))
        throw new global::System.ArgumentOutOfRangeException("Hour", "Invalid argument to time encode");
      return Result;
    }

    public static void DecodeDate(TDateTime D, out ushort Year, out ushort Month, out ushort Day)
    {
      ushort DOW;
      DecodeDate(D, out Year, out Month, out Day, out DOW);
    }

    /// <summary>Splits the date; DOW is 1 (Sunday) to 7. The result tells a leap year.</summary>
    public static bool DecodeDate(TDateTime D, out ushort Year, out ushort Month, out ushort Day, out ushort DOW)
    {
      // Date() strips the fraction first, so only the day part is converted.
      global::System.DateTime T = D.Date().ToDateTime();
      Year = (ushort)T.Year;
      Month = (ushort)T.Month;
      Day = (ushort)T.Day;
      DOW = (ushort)((int)T.DayOfWeek + 1);
      return global::System.DateTime.IsLeapYear(T.Year);
    }

    public static void DecodeTime(TDateTime D, out ushort Hour, out ushort Min, out ushort Sec, out ushort MSec)
    {
      // Rounding to the millisecond can reach a whole day: a fraction of 0.9999999999 rounds to
      // 86400000, which is clamped to 86399999 (23:59:59.999).
      long MS = (long)global::System.Math.Round(D.Time().FValue * MSecsPerDay);
      if (MS >= (long)MSecsPerDay)
        MS = (long)MSecsPerDay - 1;
      // Worked example: MS = 45000123 gives Hour 12, Min 750 % 60 = 30, Sec 45000 % 60 = 0, MSec
      // 123.
      Hour = (ushort)(MS / 3600000);
      Min = (ushort)(MS / 60000 % 60);
      Sec = (ushort)(MS / 1000 % 60);
      MSec = (ushort)(MS % 1000);
    }

    public static TDateTime Parse(string S, global::System.IFormatProvider Provider)
    {
      return FromDateTime(global::System.DateTime.Parse(S, Provider));
    }

    /// <summary>Parses S; with NoCurrentDateDefault a time alone gives day 0 (30 Dec 1899).</summary>
    public static TDateTime Parse(string S, global::System.IFormatProvider Provider, DateTimeStyles Styles)
    {
      global::System.DateTime D = global::System.DateTime.Parse(S, Provider, Styles);
      // A parse that yields 1 Jan 0001 (for example a time alone under NoCurrentDateDefault) keeps
      // only the time of day, as a fraction on day 0.
      if (D.Year == 1 && D.Month == 1 && D.Day == 1)
        return new TDateTime(D.TimeOfDay.TotalMilliseconds / MSecsPerDay);
      return FromDateTime(D);
    }

    /// <summary>
    /// Equality is exact on the stored double; values that differ only in the last bits of the
    /// fraction are unequal.
    /// </summary>
    public override bool Equals(object obj) { return obj is TDateTime && ((TDateTime)obj).FValue == FValue; }
    public override int GetHashCode() { return FValue.GetHashCode(); }
    /// <summary>
    /// The cast throws when obj is null or is not a TDateTime.
    /// </summary>
    public int CompareTo(object obj) { return FValue.CompareTo(((TDateTime)obj).FValue); }

    /// <summary>The short date, with the long time when the time of day is not midnight.</summary>
    public override string ToString()
    {
      global::System.DateTime D = ToDateTime();
      // A zero Time() means exactly midnight, and then only the date is shown.
      return Time().FValue == 0 ? D.ToShortDateString() : D.ToShortDateString() + " " + D.ToLongTimeString();
    }

    public string ToString(string Format, global::System.IFormatProvider Provider)
    {
      // A null or empty Format falls back to ToString() and ignores Provider.
      return string.IsNullOrEmpty(Format) ? ToString() : ToDateTime().ToString(Format, Provider);
    }
  }
}
