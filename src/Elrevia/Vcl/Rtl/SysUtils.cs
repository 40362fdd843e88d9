// The SysUtils types that the copy's unit (001 SysUtils/Elrevia.Vcl.SysUtils.cs) uses but lacks,
// its initialization, and the unit class under its Elrevia.Vcl.Units.SysUtils spelling. The types
// live in Elrevia.Vcl.SysUtils; the aliases make them reachable bare from every file.
global using TReplaceFlags = Elrevia.Vcl.SysUtils.TReplaceFlags;
global using TFormatSettings = Elrevia.Vcl.SysUtils.TFormatSettings;
global using TFloatFormat = Elrevia.Vcl.SysUtils.TFloatFormat;
global using ExceptionHelper = Elrevia.Vcl.SysUtils.ExceptionHelper;
global using TSearchRec = Elrevia.Vcl.SysUtils.TSearchRec;
global using TFileName = Elrevia.Vcl.SysUtils.TFileName;
global using TLocaleOptions = Elrevia.Vcl.SysUtils.TLocaleOptions;

namespace Elrevia.Vcl.SysUtils
{
  using System;
  using System.Globalization;
  using System.Runtime.InteropServices;
  using Elrevia.Delphi;

  /// <summary>The options of StringReplace (Delphi's set of TReplaceFlag).</summary>
  [Flags]
  public enum TReplaceFlags : byte
  {
    rfReplaceAll = 1,
    rfIgnoreCase = 2,
  }

  public enum TFloatFormat : byte
  {
    ffGeneral,
    ffExponent,
    ffFixed,
    ffNumber,
    ffCurrency,
  }

  /// <summary>Whether CompareText/SameText compare by the invariant or the user's locale.</summary>
  public enum TLocaleOptions : byte
  {
    loInvariantLocale,
    loUserLocale,
  }

  public enum TMbcsByteType : byte
  {
    mbSingleByte,
    mbLeadByte,
    mbTrailByte,
  }

  public enum TFilenameCaseMatch : byte
  {
    mkNone,
    mkExactMatch,
    mkSingleMatch,
    mkAmbiguous,
  }

  internal enum TDateOrder : byte
  {
    doMDY,
    doDMY,
    doYMD,
  }

  /// <summary>A moment as whole days since 1 Jan 0001 (day 1) and milliseconds into the day.</summary>
  [StructLayout(LayoutKind.Sequential)]
  public struct TTimeStamp
  {
    public int Time;
    public int Date;
  }

  /// <summary>The locale facts SysUtils reads at start-up.</summary>
  public struct TSysLocale
  {
    public int DefaultLCID;
    public int PriLangID;
    public int SubLangID;
    public bool FarEast;
    public bool MiddleEast;
  }

  /// <summary>The number and date settings that the thread-safe overloads take instead of the
  /// unit's globals. The name arrays are allocated with the settings.</summary>
  public class TFormatSettings
  {
    public byte CurrencyFormat;
    public byte NegCurrFormat;
    public string ThousandSeparator;
    public string DecimalSeparator;
    public byte CurrencyDecimals;
    public string DateSeparator;
    public string TimeSeparator;
    public string ListSeparator;
    public string CurrencyString;
    public string ShortDateFormat;
    public string LongDateFormat;
    public string TimeAMString;
    public string TimePMString;
    public string ShortTimeFormat;
    public string LongTimeFormat;
    public string[] ShortMonthNames = new string[12];
    public string[] LongMonthNames = new string[12];
    public string[] ShortDayNames = new string[7];
    public string[] LongDayNames = new string[7];
    public ushort TwoDigitYearCenturyWindow = 50;
  }

  /// <summary>The languages (cultures) the system knows, by index.</summary>
  public class TLanguages
  {
    private readonly CultureInfo[] FCultures = CultureInfo.GetCultures(CultureTypes.SpecificCultures);
    public int Count => FCultures.Length;
    public string Name(int Index) => FCultures[Index].DisplayName;
    public string Ext(int Index) => FCultures[Index].ThreeLetterWindowsLanguageName;
  }

  /// <summary>The compiler's string helpers that the unit calls: Delphi string comparison (nil
  /// equals '') and Copy with a 1-based index.</summary>
  internal static class StringOperators
  {
    public static int CompareString(string S1, string S2) => string.CompareOrdinal(S1 ?? "", S2 ?? "");

    public static int CompareString(byte[] S1, byte[] S2)
    {
      int L1 = S1 == null ? 0 : S1.Length, L2 = S2 == null ? 0 : S2.Length;
      for (int I = 0; I < L1 && I < L2; I++)
        if (S1[I] != S2[I])
          return S1[I] - S2[I];
      return L1 - L2;
    }

    public static string CutWideString(string S, int Index, int Count)
    {
      if (S == null || Index > S.Length || Count <= 0) return "";
      if (Index < 1) { Count += Index - 1; Index = 1; }
      if (Count > S.Length - Index + 1) Count = S.Length - Index + 1;
      return Count <= 0 ? "" : S.Substring(Index - 1, Count);
    }
  }

  /// <summary>Delphi's class helper for System.Exception: the class-method constructors that build
  /// an exception of the class a class reference stands for, and HResult.</summary>
  public static class ExceptionHelper
  {
    public static Exception Create(ClassReference Self, string Msg) => (Exception)Self.CreateInstance(Msg);
    public static Exception CreateFmt(ClassReference Self, string Msg, params object[] Args) => Create(Self, Unit.Format(Msg, Args));

    public static Exception CreateHelp(ClassReference Self, string Msg, int AHelpContext)
    {
      Exception E = Create(Self, Msg);
      E.HelpLink = AHelpContext.ToString();
      return E;
    }

    public static Exception CreateFmtHelp(ClassReference Self, string Msg, object[] Args, int AHelpContext) => CreateHelp(Self, Unit.Format(Msg, Args), AHelpContext);
    public static int HResult(Exception E) => E.HResult;
  }

  public partial class Unit
  {
    /// <summary>The characters that end a directory or drive part of a path.</summary>
    internal const string PathDelims = "\\/:";

    public static int CompareText(string S1, string S2, TLocaleOptions LocaleOptions) =>
      LocaleOptions == TLocaleOptions.loUserLocale ? AnsiCompareText(S1, S2) : CompareText(S1, S2);

    public static bool SameText(string S1, string S2, TLocaleOptions LocaleOptions) => CompareText(S1, S2, LocaleOptions) == 0;

    internal static string LoadSysConst(string Key) => Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.SysConst.Unit), Key);

    /// <summary>The unit's initialization: locale settings, path characters and name arrays.</summary>
    static Unit()
    {
      ShortMonthNames = new string[12];
      LongMonthNames = new string[12];
      ShortDayNames = new string[7];
      LongDayNames = new string[7];
      LeadBytes = new byte[32];
      EmptyStr = "";
      EmptyWideStr = "";
      HexDisplayPrefix = "$";
      TwoDigitYearCenturyWindow = 50;
      cSimpleBoolStrs = new string[] { "0", "-1" };
      FMSecsPerDay = 86400000f;
      IMSecsPerDay = 86400000;
      AccessMode = new System.IO.FileAccess[] { System.IO.FileAccess.Read, System.IO.FileAccess.Write, System.IO.FileAccess.ReadWrite };
      ShareMode = new System.IO.FileShare[] { System.IO.FileShare.Read, System.IO.FileShare.None, System.IO.FileShare.Read, System.IO.FileShare.Write, System.IO.FileShare.ReadWrite };
      SeekOrigins = new System.IO.SeekOrigin[] { System.IO.SeekOrigin.Begin, System.IO.SeekOrigin.Current, System.IO.SeekOrigin.End };
      MonthDays = new ushort[][] { new ushort[] { 31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 }, new ushort[] { 31, 29, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 } };
      UnitInitialization();
    }
  }
}

namespace Elrevia.Vcl.Units
{
  /// <summary>The SysUtils unit class under its Units.SysUtils spelling.</summary>
  public class SysUtils : Elrevia.Vcl.SysUtils.Unit
  {
  }
}
