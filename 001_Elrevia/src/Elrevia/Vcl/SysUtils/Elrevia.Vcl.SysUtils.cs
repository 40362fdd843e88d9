/*
 * Provides Delphi-style SysUtils routines on .NET as static members of one partial class: string
 * case and comparison helpers, a %-syntax Format, number, currency and date/time conversions, file
 * and path helpers, multibyte ANSI character indexing, OS error reporting and locale setup.
 * GetFormatSettings fills global format fields from the current culture during UnitInitialization.
 * The number, currency and date/time overloads that take neither a TFormatSettings nor an
 * IFormatProvider read those globals. Those overloads, and the TFormatSettings ones, build a
 * cloned NumberFormatInfo or DateTimeFormatInfo and forward to the IFormatProvider overload, which
 * does the work. Date/time formats are translated between Delphi and .NET syntax by
 * ConvertDelphiDateTimeFormat and ConvertClrDateTimeFormat.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using System.Diagnostics;
using System;
using System.Text;
using System.IO;
using Microsoft.Win32;
using System.Globalization;
using System.Reflection;
using System.Threading;
using System.Runtime.InteropServices;
using Object = System.Object;


namespace Elrevia.Vcl.SysUtils
{
  public partial class Unit
  {
    /// <summary>
    /// Open modes use the low two bits and share modes bits 4 to 6, so a caller ORs one of each,
    /// e.g. fmOpenReadWrite | fmShareDenyWrite = 34; FileOpen splits the value back into an
    /// AccessMode index and a ShareMode index.
    /// </summary>
    public const byte fmOpenRead = 0;
    public const byte fmOpenWrite = 1;
    public const byte fmOpenReadWrite = 2;

    public const byte fmShareCompat = 0;
    public const byte fmShareExclusive = 16;
    public const byte fmShareDenyWrite = 32;
    public const byte fmShareDenyRead = 48;
    public const byte fmShareDenyNone = 64;
    /// <summary>
    /// File attribute bits tested by FindFirst and FileIsReadOnly; faAnyFile is the OR of the six
    /// bits 1 through 32.
    /// </summary>
    public const byte faReadOnly = 1;
    public const byte faHidden = 2;
    public const byte faSysFile = 4;
    public const byte faVolumeID = 8;
    public const byte faDirectory = 16;
    public const byte faArchive = 32;
    public const byte faAnyFile = 63;

    /// <summary>
    /// Process-wide format settings, filled from the current culture by GetFormatSettings and read
    /// by the conversion overloads that take neither a TFormatSettings nor an IFormatProvider;
    /// changing one affects later calls on every thread.
    /// </summary>
    public static string CurrencyString;
    /// <summary>
    /// Layout numbers copied into the NumberFormatInfo currency pattern fields and used as the case
    /// number in AddCurrencySymbol (0 to 3) and AddNegCurrencySymbol (0 to 15).
    /// </summary>
    public static byte CurrencyFormat;
    public static byte NegCurrFormat;
    public static string ThousandSeparator;
    public static string DecimalSeparator;
    public static byte CurrencyDecimals;
    public static string DateSeparator;
    public static string ShortDateFormat;
    public static string LongDateFormat;
    public static string TimeSeparator;
    public static string TimeAMString;
    public static string TimePMString;
    public static string ShortTimeFormat;
    public static string LongTimeFormat;
    /// <summary>
    /// Indexes 0 to 11 hold the first to twelfth month names as the culture gives them.
    /// DateTimeToString copies exactly 12, and GetFormatSettings writes into the existing arrays,
    /// so each month array needs at least 12 entries and each day array 7.
    /// </summary>
    public static string[] ShortMonthNames;
    public static string[] LongMonthNames;
    public static string[] ShortDayNames;
    public static string[] LongDayNames;
    /// <summary>
    /// FarEast switches the AnsiString byte/character routines from one byte per character to
    /// lead-byte scanning with LeadBytes.
    /// </summary>
    public static TSysLocale SysLocale;
    /// <summary>
    /// ScanDate uses this to place years written with one or two digits; 0 keeps them in the
    /// current century.
    /// </summary>
    public static ushort TwoDigitYearCenturyWindow;
    public static string ListSeparator;
    /// <summary>
    /// Accepted spellings for TryStrToBool, compared case-insensitively; VerifyBoolStrArray fills
    /// an empty list with the default word and its first letter, and BoolToStr returns entry 0.
    /// </summary>
    public static string[] TrueBoolStrs;
    public static string[] FalseBoolStrs;
    public const string DefaultTrueBoolStr = "True";
    public const string DefaultFalseBoolStr = "False";
    public const byte MaxEraCount = 7;
    public const ushort UnixDateDelta = 25569;
    public static readonly ushort[][] MonthDays;
    public static string HexDisplayPrefix;
    public static char PathDelim;
    public static char DriveDelim;
    public static char PathSep;
    /// <summary>
    /// A 256-bit set of ANSI lead bytes: byte b is in the set when bit (b &amp; 7) of LeadBytes[b
    /// &gt;&gt; 3] is 1, so indexes up to 31 are used. GetLocaleCharsFromSystem sets the bits.
    /// </summary>
    public static byte[] LeadBytes;
    public static string EmptyStr;
    public static string EmptyWideStr;
    /// <summary>
    /// Filled by InitPlatformId from GetVersionEx; InitSysLocale and CheckOSVersion read them, so
    /// InitPlatformId has to run first.
    /// </summary>
    public static int Win32Platform;
    public static int Win32MajorVersion;
    public static int Win32MinorVersion;
    public static int Win32BuildNumber;
    public static string Win32CSDVersion;
    internal static byte[] AlphaNumeric;
    internal static byte[] AlphaNumericDot;
    /// <summary>
    /// BoolToStr without UseBoolStrs indexes this with 0 for false and 1 for true.
    /// </summary>
    internal static readonly string[] cSimpleBoolStrs;
    internal static readonly float FMSecsPerDay;
    internal static readonly int IMSecsPerDay;
    /// <summary>
    /// Indexed by the open-mode bits of a FileOpen mode, 0 to 2.
    /// </summary>
    internal static readonly FileAccess[] AccessMode;
    /// <summary>
    /// Indexed by the share nibble of a FileOpen mode, (Mode &amp; 0xf0) &gt;&gt; 4, which is 0 to
    /// 4 for the fmShare constants.
    /// </summary>
    internal static readonly FileShare[] ShareMode;
    /// <summary>
    /// Indexed directly by the Origin argument of FileSeek.
    /// </summary>
    internal static readonly SeekOrigin[] SeekOrigins;
    /// <summary>
    /// Cache for Languages(), created on its first call.
    /// </summary>
    internal static TLanguages FLanguages;
    /// <summary>
    /// The UI culture chosen by InitLocaleOverride; while it is null the override lookup has not
    /// run.
    /// </summary>
    internal static CultureInfo OverrideUICulture;

    /// <summary>
    /// Looks up the resource text, fills it through Format's %-syntax and throws EConvertError; it
    /// never returns, so a caller's following return line is reached only on success.
    /// </summary>
    internal static void ConvertErrorFmt([In] string ResString, [In] params object[] Args) => throw new EConvertError (Format (LoadSysConst (ResString), Args));
    /// <summary>
    /// Raised with the localized division-by-zero text from the resource table.
    /// </summary>
    public static void ZeroDivideError() => throw new DivideByZeroException (LoadSysConst (Elrevia.Vcl.SysConst.Unit.SDivByZero));

    /// <summary>
    /// A null string becomes the empty string; the case mapping is the current culture's.
    /// </summary>
    public static string UpperCase([In] string S)
    {
      if (S != null)
        return S.ToUpper ();
      else
        return "";
    }

    public static string LowerCase([In] string S)
    {
      if (S != null)
        return S.ToLower ();
      else
        return "";
    }

    /// <summary>
    /// Ordinal comparison of UTF-16 code units, so 'a' (97) sorts after 'Z' (90); only the sign of
    /// the result is meaningful.
    /// </summary>
    public static int CompareStr([In] string S1, [In] string S2) => string.CompareOrdinal (S1, S2);
    public static bool SameStr([In] string S1, [In] string S2) => CompareStr (S1, S2) == 0;

    /// <summary>
    /// Compares case-insensitively with UpCase, character by character, and returns the first
    /// nonzero difference or the length difference; null counts as empty. For "abc" against "AB"
    /// the first two pairs are equal, and at I = 3 the second string is exhausted, so the result is
    /// 1.
    /// </summary>
    public static int CompareText([In] string S1, [In] string S2)
    {
      int L1 = S1 == null ? 0 : S1.Length;
      int L2 = S2 == null ? 0 : S2.Length;
      for (int I = 1; I <= L1; I++)
      {
        if (I > L2)
          return 1;
        int Result = Elrevia.Delphi.System.Unit.UpCase (S1[I - 1]) - Elrevia.Delphi.System.Unit.UpCase (S2[I - 1]);
        if (Result != 0)
          return Result;
      }
      return L1 - L2;
    }

    public static bool SameText([In] string S1, [In] string S2) => CompareText (S1, S2) == 0;

    /// <summary>
    /// Decodes the bytes with the default encoding so the culture-aware WideUpperCase can be used,
    /// then encodes the result back with the same encoding.
    /// </summary>
    public static AnsiString AnsiUpperCase([In] AnsiString S)
    {
      AnsiString _;
      _.Data = System.Text.Encoding.Default.GetBytes (WideUpperCase (System.Text.Encoding.Default.GetString (S.Data)));
      return _;
    }
    public static string AnsiUpperCase([In] string S) => WideUpperCase (S);

    public static AnsiString AnsiLowerCase([In] AnsiString S)
    {
      AnsiString _;
      _.Data = System.Text.Encoding.Default.GetBytes (WideLowerCase (System.Text.Encoding.Default.GetString (S.Data)));
      return _;
    }
    public static string AnsiLowerCase([In] string S) => WideLowerCase (S);
    /// <summary>
    /// The ANSI overloads decode both byte arrays with the default encoding and compare the strings
    /// with the current culture's rules.
    /// </summary>
    public static int AnsiCompareStr([In] AnsiString S1, [In] AnsiString S2) => WideCompareStr (System.Text.Encoding.Default.GetString (S1.Data), System.Text.Encoding.Default.GetString (S2.Data));
    public static int AnsiCompareStr([In] string S1, [In] string S2) => WideCompareStr (S1, S2);
    public static bool AnsiSameStr([In] AnsiString S1, [In] AnsiString S2) => AnsiCompareStr (S1, S2) == 0;
    public static bool AnsiSameStr([In] string S1, [In] string S2) => WideCompareStr (S1, S2) == 0;
    public static int AnsiCompareText([In] AnsiString S1, [In] AnsiString S2) => WideCompareText (System.Text.Encoding.Default.GetString (S1.Data), System.Text.Encoding.Default.GetString (S2.Data));
    public static int AnsiCompareText([In] string S1, [In] string S2) => WideCompareText (S1, S2);
    public static bool AnsiSameText([In] AnsiString S1, [In] AnsiString S2) => AnsiCompareText (S1, S2) == 0;
    public static bool AnsiSameText([In] string S1, [In] string S2) => WideCompareText (S1, S2) == 0;

    public static string WideUpperCase([In] string S)
    {
      if (S != null)
        return S.ToUpper ();
      else
        return "";
    }

    public static string WideLowerCase([In] string S)
    {
      if (S != null)
        return S.ToLower ();
      else
        return "";
    }

    /// <summary>
    /// Culture-sensitive comparison through string.Compare, unlike the ordinal CompareStr; the
    /// ignoreCase flag is the only difference between the Str and Text forms.
    /// </summary>
    public static int WideCompareStr([In] string S1, [In] string S2) => string.Compare (S1, S2, false);
    public static bool WideSameStr([In] string S1, [In] string S2) => WideCompareStr (S1, S2) == 0;
    public static int WideCompareText([In] string S1, [In] string S2) => string.Compare (S1, S2, true);
    public static bool WideSameText([In] string S1, [In] string S2) => WideCompareText (S1, S2) == 0;

    /// <summary>
    /// Removes spaces and control characters (code 32 and below) from both ends, using 1-based
    /// positions like the rest of the class. A blank-only or null string yields "", and a string
    /// with nothing to trim is returned as the same instance.
    /// </summary>
    public static string Trim([In] string S)
    {
      int I;
      int L = (S == null) ? 0 : S.Length, I1 = L;
      I = 1;
      while ((I <= L) && (S[I - 1] <= 32)) I++;
      if (I > L)
        return "";
      while (S[L - 1] <= 32) L--;
      if ((I != 1) || (L != I1)) return StringOperators.CutWideString (S, I, L - I + 1);
      else
          return S;
    }

    /// <summary>
    /// Drops characters of code 32 and below from the start only; a blank-only or null string gives
    /// "".
    /// </summary>
    public static string TrimLeft([In] string S)
    {
      int I;
      int L = (S == null) ? 0 : S.Length;
      I = 1;
      while ((I <= L) && (S[I - 1] <= 32)) I++;
      if (I > L) return "";
      else if (I != 1) return StringOperators.CutWideString (S, I, int.MaxValue);
      else
          return S;
    }

    public static string TrimRight([In] string S)
    {
      int I;
      int L = (S == null) ? 0 : S.Length;
      I = L;
      while ((I > 0) && (S[I - 1] <= 0x20)) I--;
      if (I != L) return StringOperators.CutWideString (S, 1, I);
      else
          return S;
    }

    /// <summary>
    /// Both overloads return the 1-based position of Substr in S, 0 when absent, through Pos.
    /// </summary>
    public static int AnsiPos([In] AnsiString Substr, [In] AnsiString S) => Elrevia.Delphi.System.Unit.Pos (Substr, S);
    public static int AnsiPos([In] string Substr, [In] string S) => Elrevia.Delphi.System.Unit.Pos (Substr, S);
    public static string QuotedStr([In] string S) => QuotedStr (S, '\'');

    /// <summary>
    /// Scans backwards so each inserted quote does not shift the positions still to be visited;
    /// it's becomes 'it''s', the outer quotes being added last.
    /// </summary>
    public static string QuotedStr([In] string S, char QuoteChar)
    {
      int I;
      // A null S gives an empty builder, so the result is just the two quotes.
      StringBuilder Dest = new System.Text.StringBuilder (S);
      I = Dest.Length - 1;
      if (I >= 0)
        do
        {
          if (Dest[I] == QuoteChar) Dest.Insert (I, QuoteChar);
          I--;
        } while (I != -1);
      Dest.Insert (0, QuoteChar);
      Dest.Append (QuoteChar);
      return Dest.ToString ();
    }

    /// <summary>
    /// The quote byte is used as the char with the same numeric value, while the text goes through
    /// the default encoding.
    /// </summary>
    public static AnsiString AnsiQuotedStr([In] AnsiString S, AnsiChar Quote)
    {
      AnsiString _;
      _.Data = System.Text.Encoding.Default.GetBytes (Elrevia.Vcl.SysUtils.Unit.QuotedStr (System.Text.Encoding.Default.GetString (S.Data), (char)(byte)Quote));
      return _;
    }
    public static string AnsiQuotedStr([In] string S, char Quote)
    {
      return Elrevia.Vcl.SysUtils.Unit.QuotedStr (S, Quote);
    }

    public static string DequotedStr([In] string S) => DequotedStr (S, '\'');

    /// <summary>
    /// Starts at position 1 and discards where parsing stopped.
    /// </summary>
    public static string DequotedStr([In] string S, char QuoteChar)
    {
      int P = 1;
      return DequotedStr (S, QuoteChar, ref P);
    }

    /// <summary>
    /// Reads a quoted token starting at the 1-based position p, undoubling doubled quotes, and
    /// leaves p just past the closing quote so a caller can keep scanning. Returns "" when S is
    /// empty or the character at p is not the quote. For 'a''b' the pieces "a'" and "b" are joined
    /// into a'b and p ends at 7.
    /// </summary>
    public static string DequotedStr([In] string S, char QuoteChar, ref int p)
    {
      if (StringOperators.CompareString(S, "") == 0 || S[p - 1] != QuoteChar)
        return "";
      else
      {
        int I, J;
        bool ExitCond;
        StringBuilder Result = new StringBuilder();
        I = S == null ? 0 : S.Length;
        ExitCond = false;
        p = p + 1;
        J = p;
        // The for-increment still runs after ExitCond is set, which is what moves p past the
        // closing quote.
        for (; p <= I && !ExitCond; p = p + 1)
          if (S[p - 1] == QuoteChar)
            if (p == I || S[p + 1 - 1] != QuoteChar)
            {
              Result.Append (StringOperators.CutWideString (S, J, (p - J)));
              ExitCond = true;
            }
            else
            {
              // Steps onto the second quote of a pair so the copied piece ends with exactly one
              // quote, and the next piece starts after the pair.
              p = p + 1;
              Result.Append (StringOperators.CutWideString (S, J, (p - J)));
              J = p + 1;
            }
        return Result.ToString ();
      }
    }

    public static AnsiString AnsiDequotedStr([In] AnsiString S, AnsiChar AQuote)
    {
      AnsiString Result;
      Result.Data = System.Text.Encoding.Default.GetBytes (DequotedStr (System.Text.Encoding.Default.GetString (S.Data),  (char)(byte)AQuote));
      // An empty result from text that does not start with the quote means quoting failed, so the
      // input is returned unchanged.
      if (StringOperators.CompareString(Result.Data, new byte[0]) == 0 && (S.Data == null || S.Data.Length == 0 || S.Data[0] != (byte)AQuote))
        Result = S;
      return Result;
    }

    /// <summary>
    /// An empty result is ambiguous: if S began with the quote it was the empty quoted string ''
    /// and "" is right; otherwise S was not quoted and is returned as it is.
    /// </summary>
    public static string AnsiDequotedStr([In] string S, char AQuote)
    {
      string Result = Elrevia.Vcl.SysUtils.Unit.DequotedStr (S, AQuote);
      if (StringOperators.CompareString(Result, "") == 0 && (string.IsNullOrEmpty(S) || S[0] != AQuote))
        Result = S;
      return Result;
    }

    /// <summary>
    /// Normalizes every line break to the requested style. The LF branch turns CR/LF pairs into LF
    /// before it turns the remaining lone CRs into LF; in the other order a pair would become two
    /// breaks.
    /// </summary>
    public static string AdjustLineBreaks([In] string S, [In] Elrevia.Delphi.TTextLineBreakStyle Style = Elrevia.Delphi.TTextLineBreakStyle.tlbsCRLF)
    {
      if (Style == Elrevia.Delphi.TTextLineBreakStyle.tlbsCRLF)
      {
        int I, Res;
        StringBuilder Dest;
        // Lone CRs and CR/LF pairs are first made LFs, so every LF below becomes a CR/LF pair.
        S = AdjustLineBreaks (S, Elrevia.Delphi.TTextLineBreakStyle.tlbsLF);
        Dest = new StringBuilder (S);
        I = 0;
        Res = Elrevia.Delphi.System.Unit.Pos ("\n", S) - 1;
        if (Res >= 0)
          do
          {
            if (Res == 0 || S[Res - 1] != '\r')
            {
              Dest.Insert (Res + I, '\r');
              I++;
            }
            // PosEx is 1-based, so Res + 2 is the position just after the LF handled above.
            Res = Elrevia.Vcl.StrUtils.Unit.PosEx ("\n", S, Res + 2) - 1;
          } while (Res >= 0);
        return Dest.ToString ();
      }
      else
          return StringReplace (StringReplace (S, "\r\n", "\n", TReplaceFlags.rfReplaceAll), "\r", "\n", TReplaceFlags.rfReplaceAll);
    }

    /// <summary>
    /// Linear search; a null list never matches.
    /// </summary>
    internal static bool IsBreakChar(char C, params char[] BreakChars)
    {
      if (BreakChars != null)
        for (int J = 0; J < BreakChars.Length; J++)
          if (BreakChars[J] == C)
            return true;
      return false;
    }

    /// <summary>
    /// Wraps Line by inserting BreakStr after the last break character that fits in MaxCol columns,
    /// keeping existing BreakStr occurrences as breaks and never breaking inside single- or
    /// double-quoted text. Positions are 1-based: LineStart is where the current output line begins
    /// and LastSpace the last usable break point. The StringBuilder capacity is only an estimate of
    /// one BreakStr per MaxCol characters.
    /// </summary>
    public static string WrapText([In] string Line, [In] string BreakStr, [In] char[] BreakChars, int MaxCol)
    {
      int Pos = 1, LineCol = 1, LineStart = 1, LastSpace = 0;
      char CurChar, QuoteChar = ' ';
      bool ExistingBreak = false;
      int LineLen = Line == null ? 0 : Line.Length;
      int BreakLen = BreakStr == null ? 0 : BreakStr.Length;
      StringBuilder Result = new StringBuilder (LineLen + BreakLen * ((LineLen - 1) / MaxCol));
      while (Pos <= LineLen)
      {
        CurChar = Line[Pos - 1];
        // An occurrence of BreakStr in the text ends the line there, but only outside quotes.
        if (CurChar == BreakStr[0])
        {
          if (QuoteChar == ' ')
          {
            ExistingBreak = string.CompareOrdinal (BreakStr, 0, Line, Pos - 1, BreakLen) == 0;
            if (ExistingBreak)
            {
              // Moves Pos to the last character of the existing break, which then counts as the
              // break point.
              Pos += BreakLen - 1;
              LastSpace = Pos;
            }
          }
        }
        else if (IsBreakChar (CurChar, BreakChars))
        {
          if (QuoteChar == ' ')        // ignore break chars in quotes
            LastSpace = Pos;
        }
        else if (CurChar == '\'' || CurChar == '"')
        {
          // A quote opens quoted text until the same quote character appears again; the other kind
          // of quote inside it is ordinary text.
          if (CurChar == QuoteChar)
            QuoteChar = ' ';
          else if (QuoteChar == ' ')
            QuoteChar = CurChar;
        }
        Pos++;
        LineCol++;
        // The line is cut when an existing break was seen, or when the column passed MaxCol and a
        // break point lies after the line start; open quoted text postpones the cut.
        if (QuoteChar != '\'' && QuoteChar != '"' &&
          (ExistingBreak || (LineCol > MaxCol && LastSpace > LineStart)))
        {
          // The characters already read past the break point count toward the new line's column.
          LineCol = Pos - LastSpace;
          // Copies through the break character itself, so a space at the break stays at the end of
          // the line.
          Result.Append (Line, LineStart - 1, LastSpace - LineStart + 1);
          // Pos is advanced over any following break characters and CR/LF pairs before scanning
          // resumes.
          if (CurChar != '\'' && CurChar != '"')
            while (Pos <= LineLen)
            {
              if (IsBreakChar (Line[Pos - 1], BreakChars))
                Pos++;
              else if (string.CompareOrdinal ("\r\n", 0, Line, Pos - 1, 2) == 0)
                Pos += 2;
              else
                break;
            }
          // No BreakStr is added after an existing break, which is already in the copied text, nor
          // when scanning has reached the last character.
          if (!ExistingBreak && Pos < LineLen)
            Result.Append (BreakStr);
          // The next output line starts right after the break point.
          LastSpace++;
          LineStart = LastSpace;
          ExistingBreak = false;
        }
      }
      if (LineStart <= LineLen) // add the rest of Line
        Result.Append (Line, LineStart - 1, LineLen - LineStart + 1);
      return Result.ToString ();
    }

    /// <summary>
    /// Each break byte becomes the char with the same value; the text and BreakStr go through the
    /// default encoding.
    /// </summary>
    public static string WrapText([In] AnsiString Line, [In] AnsiString BreakStr, [In] AnsiChar[] BreakChars, int MaxCol)
    {
      char[] TmpBreakChars = new char[BreakChars == null ? 0 : BreakChars.Length];
      for (int I = 0; I < TmpBreakChars.Length; I++)
        TmpBreakChars[I] = (char)(byte)BreakChars[I];
      return WrapText (System.Text.Encoding.Default.GetString (Line.Data), System.Text.Encoding.Default.GetString (BreakStr.Data), TmpBreakChars, MaxCol);
    }

    /// <summary>
    /// Defaults: CR/LF as the break, space, hyphen and tab as break characters, 45 columns.
    /// </summary>
    public static string WrapText([In] string Line, int MaxCol = 45) => WrapText (Line, "\r\n", Elrevia.Vcl.StrUtils.Unit.CharArrayOf(" -\t"), MaxCol);
    /// <summary>
    /// Frees the object through TObjectHelper.Free and clears the caller's reference, so later code
    /// holding that variable sees null.
    /// </summary>
    public static void FreeAndNil(ref Object Obj)
    {
      Elrevia.Delphi.TObjectHelper.Free (Obj);
      Obj = null;
    }

    /// <summary>
    /// Accepts an ASCII letter or underscore followed by ASCII letters, digits, underscores and,
    /// when AllowDots is set, dots; null or empty is not valid. "a.b" passes only with AllowDots,
    /// and "1a" never passes.
    /// </summary>
    public static bool IsValidIdent([In] string Ident, bool AllowDots = false)
    {
      bool Result = false;
      int L = Ident == null ? 0 : Ident.Length;
      if (L != 0)
      {
        char C = Ident[0];
        if ((C >= 'A' && C <= 'Z') || C == '_' || (C >= 'a' && C <= 'z'))
        {
          for (int I = 2; I <= L; I++)
          {
            char Ch = Ident[I - 1];
            if (!((AllowDots && Ch == '.') || (Ch >= '0' && Ch <= '9') || (Ch >= 'A' && Ch <= 'Z') || Ch == '_' || (Ch >= 'a' && Ch <= 'z')))
              return false;
          }
          Result = true;
        }
      }
      return Result;
    }

    public static string IntToStr(int Value) => Convert.ToString (Value);
    public static string IntToStr(long Value) => Convert.ToString (Value);
    public static string UIntToStr(uint Value) => Convert.ToString (Value);
    public static string UIntToStr(ulong Value) => Convert.ToString (Value);

    /// <summary>
    /// Goes through FmtStr with "%.*x": the star takes Digits as the precision, so the hex digits
    /// are zero-padded to at least Digits. 255 with 4 gives "00FF", and -1 gives "FFFFFFFF" because
    /// 32-bit values are printed unsigned.
    /// </summary>
    public static string IntToHex(int Value, int Digits)
    {
      string FmtStrTemp = "%.*x";
      string Result = default(string);
      object[] Args = new object[2];
      Args[0] = Digits;
      Args[1] = Value;
      FmtStr (ref Result, FmtStrTemp, Args);
      return Result;
    }

    /// <summary>
    /// The long value takes the 64-bit branch of the 'x' case, so a negative Int64 prints as a
    /// 16-digit two's-complement value.
    /// </summary>
    public static string IntToHex(long Value, int Digits)
    {
      string FmtStrTemp = "%.*x";
      string Result = default(string);
      object[] Args = new object[2];
      Args[0] = Digits;
      Args[1] = Value;
      FmtStr (ref Result, FmtStrTemp, Args);
      return Result;
    }

    /// <summary>
    /// StrToInt throws EConvertError quoting the input, StrToIntDef returns the default and
    /// TryStrToInt returns false; all three rely on PrivStrToInt reporting failure through a
    /// nonzero ErrorCode.
    /// </summary>
    public static int StrToInt([In] string S)
    {
      int ErrorCode = 0;
      int Result = Elrevia.Delphi.System.Unit.PrivStrToInt (S, ref ErrorCode);
      if (ErrorCode != 0)
        ConvertErrorFmt (Elrevia.Vcl.SysConst.Unit.SInvalidInteger, S);
      return Result;
    }

    public static int StrToIntDef([In] string S, int Default)
    {
      int Result;
      if (!Elrevia.Vcl.SysUtils.Unit.TryStrToInt (S, out Result))
        Result = Default;
      return Result;
    }
    /// <summary>
    /// Value holds whatever PrivStrToInt produced even when false is returned, so callers test the
    /// result first.
    /// </summary>
    public static bool TryStrToInt([In] string S, out int Value)
    {
      int ErrorCode = 0;
      Value = Elrevia.Delphi.System.Unit.PrivStrToInt (S, ref ErrorCode);
      return ErrorCode == 0;
    }

    /// <summary>
    /// Same pattern over PrivStrToLongWord, so the unsigned 32-bit range applies.
    /// </summary>
    public static uint StrToLongWord([In] string S)
    {
      int ErrorCode = 0;
      uint Result = Elrevia.Delphi.System.Unit.PrivStrToLongWord (S, ref ErrorCode);
      if (ErrorCode != 0)
        ConvertErrorFmt (Elrevia.Vcl.SysConst.Unit.SInvalidInteger, S);
      return Result;
    }

    public static uint StrToLongWordDef([In] string S, uint Default)
    {
      uint Result;
      if (!Elrevia.Vcl.SysUtils.Unit.TryStrToLongWord (S, out Result))
        Result = Default;
      return Result;
    }

    public static bool TryStrToLongWord([In] string S, out uint Value)
    {
      int ErrorCode = 0;
      Value = Elrevia.Delphi.System.Unit.PrivStrToLongWord (S, ref ErrorCode);
      return ErrorCode == 0;
    }

    /// <summary>
    /// Same pattern over PrivStrToInt64 for the signed 64-bit range.
    /// </summary>
    public static long StrToInt64([In] string S)
    {
      int ErrorCode = 0;
      long Result = Elrevia.Delphi.System.Unit.PrivStrToInt64 (S, ref ErrorCode);
      if (ErrorCode != 0)
        ConvertErrorFmt (Elrevia.Vcl.SysConst.Unit.SInvalidInteger, S);
      return Result;
    }

    public static long StrToInt64Def([In] string S, [In] long Default)
    {
      long Result;
      if (!Elrevia.Vcl.SysUtils.Unit.TryStrToInt64 (S, out Result))
        Result = Default;
      return Result;
    }

    public static bool TryStrToInt64([In] string S, out long Value)
    {
      int ErrorCode = 0;
      Value = Elrevia.Delphi.System.Unit.PrivStrToInt64 (S, ref ErrorCode);
      return ErrorCode == 0;
    }

    /// <summary>
    /// Same pattern over PrivStrToUInt64 for the unsigned 64-bit range.
    /// </summary>
    public static ulong StrToUInt64([In] string S)
    {
      int ErrorCode = 0;
      ulong Result = Elrevia.Delphi.System.Unit.PrivStrToUInt64 (S, ref ErrorCode);
      if (ErrorCode != 0)
        ConvertErrorFmt (Elrevia.Vcl.SysConst.Unit.SInvalidInteger, S);
      return Result;
    }

    public static ulong StrToUInt64Def([In] string S, [In] ulong Default)
    {
      ulong Result;
      if (!Elrevia.Vcl.SysUtils.Unit.TryStrToUInt64 (S, out Result))
        Result = Default;
      return Result;
    }

    public static bool TryStrToUInt64([In] string S, out ulong Value)
    {
      int ErrorCode = 0;
      Value = Elrevia.Delphi.System.Unit.PrivStrToUInt64 (S, ref ErrorCode);
      return ErrorCode == 0;
    }

    /// <summary>
    /// Replaces OldPattern in S with NewPattern, once or, with rfReplaceAll, everywhere. With
    /// rfIgnoreCase the search runs on upper-cased copies (S1, S3) while pieces are copied from the
    /// original S2; both are cut by the match position and pattern length, so they stay aligned and
    /// the text outside the matches keeps its case.
    /// </summary>
    public static string StringReplace([In] string S, [In] string OldPattern, [In] string NewPattern, TReplaceFlags Flags)
    {
      int Pos;
      StringBuilder Result;
      string S1, S2, S3;
      if ((Flags & TReplaceFlags.rfIgnoreCase) != 0)
      {
        S1 = UpperCase (S);
        S3 = UpperCase (OldPattern);
      }
      else
      {
        S1 = S;
        S3 = OldPattern;
      }
      S2 = S;
      Result = new StringBuilder();
      // Each round appends the text before the match and NewPattern, then drops everything through
      // the match from both copies; the loop ends when no match is left or the search copy is
      // empty. Replacing "a" by "b" in "banana" with rfReplaceAll gives bbnbnb.
      while (StringOperators.CompareString(S1, "") != 0)
      {
        Pos = Elrevia.Delphi.System.Unit.Pos (S3, S1);
        if (Pos == 0)
        {
          Result.Append (S2);
          break;
        }
        Result.Append (S2, 0, Pos - 1);
        Result.Append (NewPattern);
        S2 = StringOperators.CutWideString (S2, Pos + (OldPattern == null ? 0 : OldPattern.Length), int.MaxValue);
        if ((Flags & TReplaceFlags.rfReplaceAll) == 0)
        {
          Result.Append (S2);
          break;
        }
        S1 = StringOperators.CutWideString (S1, Pos + (S3 == null ? 0 : S3.Length), int.MaxValue);
      }
      return Result.ToString();
    }

    /// <summary>
    /// Supplies defaults for an empty list: {"True", "T"} or {"False", "F"}.
    /// </summary>
    internal static void VerifyBoolStrArray()
    {
      if ((TrueBoolStrs == null ? 0 : TrueBoolStrs.Length) == 0)
      {
        TrueBoolStrs = new string[2];
        TrueBoolStrs[0] = DefaultTrueBoolStr;
        TrueBoolStrs[1] = Convert.ToString (DefaultTrueBoolStr[0]);
      }
      if ((FalseBoolStrs == null ? 0 : FalseBoolStrs.Length) == 0)
      {
        FalseBoolStrs = new string[2];
        FalseBoolStrs[0] = DefaultFalseBoolStr;
        FalseBoolStrs[1] = Convert.ToString (DefaultFalseBoolStr[0]);
      }
    }

    /// <summary>
    /// StrOnlyTest skips the numeric reading, so only the word lists are accepted.
    /// </summary>
    public static bool StrToBool(string S, bool StrOnlyTest = false)
    {
      bool Result;
      if (!Elrevia.Vcl.SysUtils.Unit.TryStrToBool (S, out Result, StrOnlyTest))
        ConvertErrorFmt (Elrevia.Vcl.SysConst.Unit.SInvalidBoolean, S);
      return Result;
    }

    public static bool StrToBoolDef([In] string S, [In] bool Default, bool StrOnlyTest = false)
    {
      bool Result;
      if (!Elrevia.Vcl.SysUtils.Unit.TryStrToBool (S, out Result, StrOnlyTest))
        Result = Default;
      return Result;
    }

    /// <summary>
    /// Case-insensitive membership test through AnsiSameText; a null list has no members.
    /// </summary>
    internal static bool StrInArray([In] string S, [In] params string[] aArray)
    {
      if (aArray != null)
        for (int J = 0; J < aArray.Length; J++)
          if (AnsiSameText (S, aArray[J]))
            return true;
      return false;
    }

    /// <summary>
    /// Numbers are tried first unless StrOnlyTest is set: any text that parses as a float is true
    /// when nonzero, so "0.0" is false and "-3" true. Otherwise S must match an entry of
    /// TrueBoolStrs or FalseBoolStrs; Value is false on failure.
    /// </summary>
    public static bool TryStrToBool([In] string S, out bool Value, bool StrOnlyTest = false)
    {
      bool Result;
      Value = false;
      if (!StrOnlyTest)
      {
        Result = TryStrToFloat (S, out double R);
        if (Result)
        {
          Value = R != 0.0;
          return Result;
        }
      }
      VerifyBoolStrArray ();
      Result = StrInArray (S, TrueBoolStrs);
      if (Result)
        Value = true;
      else
      {
        Result = StrInArray (S, FalseBoolStrs);
        if (Result)
          Value = false;
      }
      return Result;
    }
    /// <summary>
    /// With UseBoolStrs the first entries of the defaulted lists are returned, otherwise the fixed
    /// cSimpleBoolStrs texts.
    /// </summary>
    public static string BoolToStr(bool B, bool UseBoolStrs = false)
    {
      if (UseBoolStrs)
      {
        VerifyBoolStrArray ();
        if (B)
          return TrueBoolStrs[0];
        else
          return FalseBoolStrs[0];
      }
      else
          return cSimpleBoolStrs[B ? 1 : 0];
    }

    /// <summary>
    /// Uses the %-syntax handled by FormatBuf, not .NET composite {0} placeholders.
    /// </summary>
    public static string Format([In] string Format, [In] params object[] Args)
    {
      string Result = default(string);
      FmtStr (ref Result, Format, Args);
      return Result;
    }

    public static string Format([In] string Format, [In] object[] Args, [In] TFormatSettings FormatSettings)
    {
      string Result = default(string);
      FmtStr (ref Result, Format, Args, FormatSettings);
      return Result;
    }

    public static string Format([In] string Format, [In] object[] Args, IFormatProvider Provider)
    {
      string Result = default(string);
      FmtStr (ref Result, Format, Args, Provider);
      return Result;
    }

    /// <summary>
    /// The buffer starts at twice the format length as a capacity guess and grows as needed.
    /// </summary>
    public static void FmtStr(ref string Result, [In] string Format, [In] params object[] Args)
    {
      StringBuilder Buffer;
      Buffer = new StringBuilder((Format == null ? 0 : Format.Length) << 1);
      FormatBuf (ref Buffer, Format, (uint)(Format == null ? 0 : Format.Length), Args);
      Result = Buffer.ToString ();
    }
    public static void FmtStr(ref string Result, [In] string Format, [In] object[] Args, [In] TFormatSettings FormatSettings)
    {
      StringBuilder Buffer;
      Buffer = new StringBuilder((Format == null ? 0 : Format.Length) << 1);
      FormatBuf (ref Buffer, Format, (uint)(Format == null ? 0 : Format.Length), Args, FormatSettings);
      Result = Buffer.ToString ();
    }
    public static void FmtStr(ref string Result, [In] string Format, [In] object[] Args, IFormatProvider Provider)
    {
      StringBuilder Buffer;
      Buffer = new StringBuilder((Format == null ? 0 : Format.Length) << 1);
      FormatBuf (ref Buffer, Format, (uint)(Format == null ? 0 : Format.Length), Args, Provider);
      Result = Buffer.ToString ();
    }

    /// <summary>
    /// Builds a NumberFormatInfo from the current culture with separators, currency symbol and
    /// currency patterns replaced by the globals. A clone is taken because the culture's own
    /// instance is shared and may be read-only.
    /// </summary>
    public static uint FormatBuf(ref StringBuilder Buffer, [In] string Format, uint FmtLen, [In] params object[] Args)
    {
      NumberFormatInfo NFormat = Thread.CurrentThread.CurrentCulture.NumberFormat.Clone () as NumberFormatInfo;
      NFormat.CurrencyDecimalSeparator = DecimalSeparator;
      NFormat.CurrencyGroupSeparator = ThousandSeparator;
      NFormat.NumberDecimalSeparator = DecimalSeparator;
      NFormat.NumberGroupSeparator = ThousandSeparator;
      // Also, CurrencySymbol is specified as printf should treat it
      NFormat.CurrencySymbol = CurrencyString;
      // Modify negative currency format to mimic Delphi handling
      NFormat.CurrencyPositivePattern = CurrencyFormat;
      NFormat.CurrencyNegativePattern = NegCurrFormat;
      return FormatBuf (ref Buffer, Format, FmtLen, Args, NFormat);
    }

    /// <summary>
    /// Same adaptation as above, with the values taken from FormatSettings instead of the globals.
    /// </summary>
    public static uint FormatBuf(ref StringBuilder Buffer, [In] string Format, uint FmtLen, [In] object[] Args, [In] TFormatSettings FormatSettings)
    {
      NumberFormatInfo NFormat = Thread.CurrentThread.CurrentCulture.NumberFormat.Clone () as System.Globalization.NumberFormatInfo;
      NFormat.CurrencyDecimalSeparator = FormatSettings.DecimalSeparator;
      NFormat.CurrencyGroupSeparator = FormatSettings.ThousandSeparator;
      NFormat.NumberDecimalSeparator = FormatSettings.DecimalSeparator;
      NFormat.NumberGroupSeparator = FormatSettings.ThousandSeparator;
      // Also, CurrencySymbol is specified as printf should treat it
      NFormat.CurrencySymbol = FormatSettings.CurrencyString;
      // Modify negative currency format to mimic Delphi handling
      NFormat.CurrencyPositivePattern = FormatSettings.CurrencyFormat;
      NFormat.CurrencyNegativePattern = FormatSettings.NegCurrFormat;
      return FormatBuf (ref Buffer, Format, FmtLen, Args, NFormat);
    }
    /// <summary>
    /// Raised for a specifier cut off at the end, a missing argument or an unknown conversion
    /// letter.
    /// </summary>
    internal static void InvalidFormatError() => throw new FormatException (Elrevia.Delphi.System.Unit.SInvalidFormatString);

    /// <summary>
    /// Walks the format once, copying plain characters and expanding each specifier with the next
    /// argument or the one an index selects. Only the first FmtLen characters are read. The return
    /// value is the whole buffer length, including any text the buffer held before the call.
    /// </summary>
    public static uint FormatBuf(ref StringBuilder Buffer, [In] string Format, uint FmtLen, [In] object[] Args, IFormatProvider Provider)
    {
      // Delphi format specifiers: "%" [index ":"] ["-"] [width] ["." prec] type, where index,
      // width and prec may be "*" (taken from the next argument); "%%" is a percent sign.
      NumberFormatInfo NF = NumberFormatInfo.GetInstance (Provider);
      int Len = (int)Math.Min (FmtLen, (uint)(Format == null ? 0 : Format.Length));
      int I = 0, ArgNo = 0;
      // Reads a number at I: "*" consumes the next argument as its value, digits are parsed, and
      // anything else returns -1 without moving I.
      int Number()
      {
        if (I < Len && Format[I] == '*')
        {
          I++;
          return Convert.ToInt32 (Args[ArgNo++]);
        }
        int Start = I;
        while (I < Len && char.IsDigit (Format[I]))
          I++;
        return I > Start ? int.Parse (Format.Substring (Start, I - Start)) : -1;
      }
      while (I < Len)
      {
        char C = Format[I++];
        if (C != '%')
        {
          Buffer.Append (C);
          continue;
        }
        if (I < Len && Format[I] == '%')
        {
          Buffer.Append ('%');
          I++;
          continue;
        }
        int Start = I, StartArg = ArgNo;
        int Index = Number ();
        if (I < Len && Format[I] == ':')
        {
          I++;
          // An index sets where argument reading continues for this and the following specifiers:
          // "%1:s %s" with ("a", "b", "c") prints "b c". An empty index ("%:s") means 0.
          ArgNo = Index < 0 ? 0 : Index;
        }
        else
        {
          I = Start;
          ArgNo = StartArg;
        }
        bool Left = I < Len && Format[I] == '-';
        if (Left)
          I++;
        int Width = Number ();
        int Prec = -1;
        if (I < Len && Format[I] == '.')
        {
          I++;
          // A bare "." gives precision 0.
          Prec = Math.Max (Number (), 0);
        }
        // A specifier that ends the string, or has no argument left, raises the format error.
        if (I >= Len || Args == null || ArgNo >= Args.Length)
          InvalidFormatError ();
        object Arg = Args[ArgNo++];
        string S;
        switch (char.ToLowerInvariant (Format[I++]))
        {
          // Integers print without group separators; the precision is a minimum digit count padded
          // with zeros before the sign is put back, so ("%.4d", -12) gives "-0012".
          case 'd': case 'u':
          {
            long V = Convert.ToInt64 (Arg, NF);
            // 'u' reads a negative 32-bit argument as unsigned, so -1 prints as 4294967295; a long
            // argument keeps its sign.
            if (V < 0 && char.ToLowerInvariant (Format[I - 1]) == 'u')
              V = Arg is long ? V : (long)unchecked((uint)V);
            S = Math.Abs (V).ToString (NF).PadLeft (Math.Max (Prec, 0), '0');
            if (V < 0)
              S = "-" + S;
            break;
          }
          case 'x':
            // Hex digits are upper case; values that are not long or ulong are cut to 32 bits, so
            // a negative int prints in its two's-complement form.
            S = (Arg is long || Arg is ulong ? Convert.ToInt64 (Arg).ToString ("X") : unchecked((uint)Convert.ToInt64 (Arg)).ToString ("X")).PadLeft (Math.Max (Prec, 0), '0');
            break;
          case 'p':
            // Pointers print as exactly eight hex digits of the low 32 bits.
            S = unchecked((uint)(Arg is IntPtr ? ((IntPtr)Arg).ToInt64 () : Convert.ToInt64 (Arg))).ToString ("X8");
            break;
          case 'e':
            // Precision counts significant digits, so one fewer goes after the point, and without
            // precision 15 digits are shown (E14). ("%.3e", 1234.5) gives "1.23E+003" in the .NET
            // E format.
            S = ToDouble (Arg, NF).ToString ("E" + (Prec < 0 ? 14 : Math.Max (Prec - 1, 0)), NF);
            break;
          case 'f':
            // 'f' and 'n' default to two decimals; 'n' adds group separators.
            S = ToDouble (Arg, NF).ToString ("F" + (Prec < 0 ? 2 : Prec), NF);
            break;
          case 'n':
            S = ToDouble (Arg, NF).ToString ("N" + (Prec < 0 ? 2 : Prec), NF);
            break;
          case 'm':
            // Money uses the provider's currency pattern and symbol and, by default, its
            // CurrencyDecimalDigits.
            S = ToDouble (Arg, NF).ToString ("C" + (Prec < 0 ? NF.CurrencyDecimalDigits : Prec), NF);
            break;
          case 'g':
            // G defaults to 15 significant digits; the regex then drops the plus sign and leading
            // zeros of the exponent, so 1E-05 becomes 1E-5 and 1.5E+20 becomes 1.5E20.
            S = System.Text.RegularExpressions.Regex.Replace (ToDouble (Arg, NF).ToString ("G" + (Prec <= 0 ? 15 : Prec), NF), "E\\+?(-?)0*(\\d)", "E$1$2");
            break;
          case 's':
            // Null prints as empty; a precision truncates the text to that many characters.
            S = Arg == null ? "" : Arg.ToString ();
            if (Prec >= 0 && Prec < S.Length)
              S = S.Substring (0, Prec);
            break;
          default:
            InvalidFormatError ();
            S = null;
            break;
        }
        // The width pads with spaces, on the right when '-' was given; text longer than the width
        // is never cut.
        Buffer.Append (Left ? S.PadRight (Math.Max (Width, 0)) : S.PadLeft (Math.Max (Width, 0)));
      }
      return (uint)Buffer.Length;
    }

    internal static double ToDouble(object Arg, IFormatProvider Provider) => Arg is IConvertible ? Convert.ToDouble (Arg, Provider) : double.Parse (Arg.ToString (), Provider);

    /// <summary>
    /// The Wide* family forwards to the same implementation; there is no separate wide path.
    /// </summary>
    public static string WideFormat([In] string AFormat, [In] params object[] Args) => Elrevia.Vcl.SysUtils.Unit.Format (AFormat, Args);

    public static string WideFormat([In] string AFormat, [In] object[] Args, [In] TFormatSettings FormatSettings) => Elrevia.Vcl.SysUtils.Unit.Format (AFormat, Args, FormatSettings);

    public static string WideFormat([In] string AFormat, [In] object[] Args, IFormatProvider Provider) => Elrevia.Vcl.SysUtils.Unit.Format (AFormat, Args, Provider);

    public static void WideFmtStr(ref string AResult, [In] string AFormat, [In] params object[] Args) => Elrevia.Vcl.SysUtils.Unit.FmtStr (ref AResult, AFormat, Args);

    public static void WideFmtStr(ref string AResult, [In] string AFormat, [In] object[] Args, [In] TFormatSettings FormatSettings) => Elrevia.Vcl.SysUtils.Unit.FmtStr (ref AResult, AFormat, Args, FormatSettings);

    public static void WideFmtStr(ref string AResult, [In] string AFormat, [In] object[] Args, IFormatProvider Provider) => Elrevia.Vcl.SysUtils.Unit.FmtStr (ref AResult, AFormat, Args, Provider);

    public static uint WideFormatBuf(ref StringBuilder ABuffer, [In] string AFormat, uint AFmtLen, [In] params object[] Args) => Elrevia.Vcl.SysUtils.Unit.FormatBuf (ref ABuffer, AFormat, AFmtLen, Args);

    public static uint WideFormatBuf(ref StringBuilder ABuffer, [In] string AFormat, uint AFmtLen, [In] object[] Args, [In] TFormatSettings FormatSettings) => Elrevia.Vcl.SysUtils.Unit.FormatBuf (ref ABuffer, AFormat, AFmtLen, Args, FormatSettings);

    public static uint WideFormatBuf(ref StringBuilder ABuffer, [In] string AFormat, uint AFmtLen, [In] object[] Args, IFormatProvider Provider) => Elrevia.Vcl.SysUtils.Unit.FormatBuf (ref ABuffer, AFormat, AFmtLen, Args, Provider);

    /// <summary>
    /// StrToFloat, StrToFloatDef and TryStrToFloat share one rule: NumberStyles.Float under the
    /// chosen separators, which allows surrounding white space, a leading sign, a decimal point and
    /// an exponent but no group separators.
    /// </summary>
    [return: Elrevia.Delphi.System.Extended()]
    public static double StrToFloat([In] string S)
    {
      if (!Elrevia.Vcl.SysUtils.Unit.TryStrToFloat (S, out double Result))
        ConvertErrorFmt (Elrevia.Vcl.SysConst.Unit.SInvalidFloat, S);
      return Result;
    }

    [return: Elrevia.Delphi.System.Extended()]
    public static double StrToFloat([In] string S, [In] TFormatSettings FormatSettings)
    {
      if (!Elrevia.Vcl.SysUtils.Unit.TryStrToFloat (S, out double Result, FormatSettings))
        ConvertErrorFmt (Elrevia.Vcl.SysConst.Unit.SInvalidFloat, S);
      return Result;
    }

    [return: Elrevia.Delphi.System.Extended()]
    public static double StrToFloat([In] string S, IFormatProvider Provider)
    {
      if (!Elrevia.Vcl.SysUtils.Unit.TryStrToFloat (S, out double Result, Provider))
        ConvertErrorFmt (Elrevia.Vcl.SysConst.Unit.SInvalidFloat, S);
      return Result;
    }

    [return: Elrevia.Delphi.System.Extended()]
    public static double StrToFloatDef([In] string S, [In] [Elrevia.Delphi.System.Extended()] double Default)
    {
      if (Elrevia.Vcl.SysUtils.Unit.TryStrToFloat (S, out double Result))
        return Result;
      else
          return Default;
    }

    [return: Elrevia.Delphi.System.Extended()]
    public static double StrToFloatDef([In] string S, [In] [Elrevia.Delphi.System.Extended()] double Default, [In] TFormatSettings FormatSettings)
    {
      if (Elrevia.Vcl.SysUtils.Unit.TryStrToFloat (S, out double Result, FormatSettings))
        return Result;
      else
          return Default;
    }

    [return: Elrevia.Delphi.System.Extended()]
    public static double StrToFloatDef([In] string S, [In] [Elrevia.Delphi.System.Extended()] double Default, IFormatProvider Provider)
    {
      if (Elrevia.Vcl.SysUtils.Unit.TryStrToFloat (S, out double Result, Provider))
        return Result;
      else
          return Default;
    }

    /// <summary>
    /// Only the separators are replaced; sign and other symbols stay those of the current culture.
    /// </summary>
    public static bool TryStrToFloat([In] string S, out double Value)
    {
      NumberFormatInfo NFormat = Thread.CurrentThread.CurrentCulture.NumberFormat.Clone () as System.Globalization.NumberFormatInfo;
      NFormat.CurrencyDecimalSeparator = DecimalSeparator;
      NFormat.CurrencyGroupSeparator = ThousandSeparator;
      NFormat.NumberDecimalSeparator = DecimalSeparator;
      NFormat.NumberGroupSeparator = ThousandSeparator;
      return Elrevia.Vcl.SysUtils.Unit.TryStrToFloat (S, out Value, NFormat);
    }

    public static bool TryStrToFloat([In] string S, out double Value, [In] TFormatSettings FormatSettings)
    {
      NumberFormatInfo NFormat = Thread.CurrentThread.CurrentCulture.NumberFormat.Clone () as System.Globalization.NumberFormatInfo;
      NFormat.CurrencyDecimalSeparator = FormatSettings.DecimalSeparator;
      NFormat.CurrencyGroupSeparator = FormatSettings.ThousandSeparator;
      NFormat.NumberDecimalSeparator = FormatSettings.DecimalSeparator;
      NFormat.NumberGroupSeparator = FormatSettings.ThousandSeparator;
      return Elrevia.Vcl.SysUtils.Unit.TryStrToFloat (S, out Value, NFormat);
    }

    /// <summary>
    /// The final parser: "1,234.5" fails because group separators are not allowed, while " -1.5e3 "
    /// gives -1500.
    /// </summary>
    public static bool TryStrToFloat([In] string S, out double Value, IFormatProvider Provider) => double.TryParse (S, NumberStyles.Float, Provider, out Value);

    /// <summary>
    /// Narrowing to float can overflow: a double beyond float's range becomes infinity, so "1e300"
    /// throws OverflowException instead of returning false.
    /// </summary>
    public static bool TryStrToFloat([In] string S, out float Value)
    {
      bool Result = Elrevia.Vcl.SysUtils.Unit.TryStrToFloat (S, out double LDouble);
      Value = 0;
      if (Result)
      {
        Value = (float)LDouble;
        if (float.IsInfinity (Value) || float.IsNaN (Value)) throw new OverflowException ();
      }
      return Result;
    }

    public static bool TryStrToFloat([In] string S, out float Value, [In] TFormatSettings FormatSettings)
    {
      bool Result = Elrevia.Vcl.SysUtils.Unit.TryStrToFloat (S, out double LDouble, FormatSettings);
      Value = 0;
      if (Result)
      {
        Value = (float)LDouble;
        if (float.IsInfinity (Value) || float.IsNaN (Value)) throw new OverflowException ();
      }
      return Result;
    }

    public static bool TryStrToFloat([In] string S, out float Value, IFormatProvider Provider)
    {
      bool Result = Elrevia.Vcl.SysUtils.Unit.TryStrToFloat (S, out double LDouble, Provider);
      Value = 0;
      if (Result)
      {
        Value = (float)LDouble;
        if (float.IsInfinity (Value) || float.IsNaN (Value)) throw new OverflowException ();
      }
      return Result;
    }

    /// <summary>
    /// Currency parsing passes NumberStyles.Float to Currency.TryParse; StrToCurr reports failures
    /// with the float error text.
    /// </summary>
    public static Elrevia.Delphi.System.Currency StrToCurr([In] string S)
    {
      if (!Elrevia.Vcl.SysUtils.Unit.TryStrToCurr (S, out Elrevia.Delphi.System.Currency Result))
        ConvertErrorFmt (Elrevia.Vcl.SysConst.Unit.SInvalidFloat, S);
      return Result;
    }

    public static Elrevia.Delphi.System.Currency StrToCurr([In] string S, [In] TFormatSettings FormatSettings)
    {
      if (!Elrevia.Vcl.SysUtils.Unit.TryStrToCurr (S, out Elrevia.Delphi.System.Currency Result, FormatSettings))
        ConvertErrorFmt (Elrevia.Vcl.SysConst.Unit.SInvalidFloat, S);
      return Result;
    }

    public static Elrevia.Delphi.System.Currency StrToCurr([In] string S, IFormatProvider Provider)
    {
      if (!Elrevia.Vcl.SysUtils.Unit.TryStrToCurr (S, out Elrevia.Delphi.System.Currency Result, Provider))
        ConvertErrorFmt (Elrevia.Vcl.SysConst.Unit.SInvalidFloat, S);
      return Result;
    }

    public static Elrevia.Delphi.System.Currency StrToCurrDef([In] string S, [In] Elrevia.Delphi.System.Currency Default)
    {
      if (!Elrevia.Vcl.SysUtils.Unit.TryStrToCurr (S, out Elrevia.Delphi.System.Currency Result))
        Result = Default;
      return Result;
    }

    public static Elrevia.Delphi.System.Currency StrToCurrDef([In] string S, [In] Elrevia.Delphi.System.Currency Default, [In] TFormatSettings FormatSettings)
    {
      if (!Elrevia.Vcl.SysUtils.Unit.TryStrToCurr (S, out Elrevia.Delphi.System.Currency Result, FormatSettings))
        Result = Default;
      return Result;
    }

    public static Elrevia.Delphi.System.Currency StrToCurrDef([In] string S, [In] Elrevia.Delphi.System.Currency Default, IFormatProvider Provider)
    {
      if (!Elrevia.Vcl.SysUtils.Unit.TryStrToCurr (S, out Elrevia.Delphi.System.Currency Result, Provider))
        Result = Default;
      return Result;
    }

    public static bool TryStrToCurr([In] string S, out Elrevia.Delphi.System.Currency Value)
    {
      NumberFormatInfo NFormat = Thread.CurrentThread.CurrentCulture.NumberFormat.Clone () as System.Globalization.NumberFormatInfo;
      NFormat.CurrencyDecimalSeparator = DecimalSeparator;
      NFormat.CurrencyGroupSeparator = ThousandSeparator;
      NFormat.NumberDecimalSeparator = DecimalSeparator;
      NFormat.NumberGroupSeparator = ThousandSeparator;
      return Elrevia.Vcl.SysUtils.Unit.TryStrToCurr (S, out Value, NFormat);
    }

    public static bool TryStrToCurr([In] string S, out Elrevia.Delphi.System.Currency Value, [In] TFormatSettings FormatSettings)
    {
      NumberFormatInfo NFormat = Thread.CurrentThread.CurrentCulture.NumberFormat.Clone () as System.Globalization.NumberFormatInfo;
      NFormat.CurrencyDecimalSeparator = FormatSettings.DecimalSeparator;
      NFormat.CurrencyGroupSeparator = FormatSettings.ThousandSeparator;
      NFormat.NumberDecimalSeparator = FormatSettings.DecimalSeparator;
      NFormat.NumberGroupSeparator = FormatSettings.ThousandSeparator;
      return Elrevia.Vcl.SysUtils.Unit.TryStrToCurr (S, out Value, NFormat);
    }

    public static bool TryStrToCurr([In] string S, out Elrevia.Delphi.System.Currency Value, IFormatProvider Provider) => Elrevia.Delphi.System.Currency.TryParse (S, NumberStyles.Float, Provider, out Value);

    /// <summary>
    /// Places the symbol before or after the text, with or without a space, by the .NET positive
    /// pattern numbers 0 to 3; any other number returns null.
    /// </summary>
    public static string AddCurrencySymbol([In] string Value, [In] string CurrSymbol, byte CurrFormat)
    {
      string Result = default(string);
      switch (CurrFormat)
      {
        case 0: Result = Format ("%s%s", CurrSymbol, Value); break;
        case 1: Result = Format ("%s%s", Value, CurrSymbol); break;
        case 2: Result = Format ("%s %s", CurrSymbol, Value); break;
        case 3: Result = Format ("%s %s", Value, CurrSymbol); break;
      }
      return Result;
    }

    /// <summary>
    /// Symbol and pattern come from the provider's NumberFormatInfo when it has one, otherwise from
    /// the globals.
    /// </summary>
    public static string AddCurrencySymbol([In] string Value, IFormatProvider Provider)
    {
      NumberFormatInfo NFormat;
      if (Provider != null)
        NFormat = Provider.GetFormat (typeof(NumberFormatInfo)) as NumberFormatInfo;
      else
        NFormat = null;
      if (NFormat != null)
        return Elrevia.Vcl.SysUtils.Unit.AddCurrencySymbol (Value,
          NFormat.CurrencySymbol, (byte)NFormat.CurrencyPositivePattern);
      else
          return Elrevia.Vcl.SysUtils.Unit.AddCurrencySymbol (Value, CurrencyString, CurrencyFormat);
    }

    /// <summary>
    /// The 16 layouts follow the .NET CurrencyNegativePattern numbers 0 to 15; Value must already
    /// be unsigned because the minus sign or parentheses are added here. Pattern 8 with "1.5" and
    /// "$" gives "-1.5 $".
    /// </summary>
    public static string AddNegCurrencySymbol([In] string Value, [In] string CurrSymbol, byte CurrFormat)
    {
      string Result = default(string);
      switch (CurrFormat)
      {
        case 0: Result = Format ("(%s%s)", CurrSymbol, Value); break;
        case 1: Result = Format ("-%s%s", CurrSymbol, Value); break;
        case 2: Result = Format ("%s-%s", CurrSymbol, Value); break;
        case 3: Result = Format ("%s%s-", CurrSymbol, Value); break;
        case 4: Result = Format ("(%s%s)", Value, CurrSymbol); break;
        case 5: Result = Format ("-%s%s", Value, CurrSymbol); break;
        case 6: Result = Format ("%s-%s", Value, CurrSymbol); break;
        case 7: Result = Format ("%s%s-", Value, CurrSymbol); break;
        case 8: Result = Format ("-%s %s", Value, CurrSymbol); break;
        case 9: Result = Format ("-%s %s", CurrSymbol, Value); break;
        case 10: Result = Format ("%s %s-", Value, CurrSymbol); break;
        case 11: Result = Format ("%s %s-", CurrSymbol, Value); break;
        case 12: Result = Format ("%s -%s", CurrSymbol, Value); break;
        case 13: Result = Format ("%s- %s", Value, CurrSymbol); break;
        case 14: Result = Format ("(%s %s)", CurrSymbol, Value); break;
        case 15: Result = Format ("(%s %s)", Value, CurrSymbol); break;
      }
      return Result;
    }

    public static string AddNegCurrencySymbol([In] string Value, IFormatProvider Provider)
    {
      NumberFormatInfo NFormat;
      if (Provider != null)
        NFormat = Provider.GetFormat (typeof(NumberFormatInfo)) as NumberFormatInfo;
      else
        NFormat = null;
      if (NFormat != null)
        return Elrevia.Vcl.SysUtils.Unit.AddNegCurrencySymbol (Value,
          NFormat.CurrencySymbol, (byte)NFormat.CurrencyNegativePattern);
      else
          return Elrevia.Vcl.SysUtils.Unit.AddNegCurrencySymbol (Value, CurrencyString, NegCurrFormat);
    }

    /// <summary>
    /// FloatToStr is FloatToStrF with ffGeneral and 15 significant digits.
    /// </summary>
    public static string FloatToStr([Elrevia.Delphi.System.Extended()] double Value) => Elrevia.Vcl.SysUtils.Unit.FloatToStrF (Value, TFloatFormat.ffGeneral, 15, 0);

    public static string FloatToStr([Elrevia.Delphi.System.Extended()] double Value, [In] TFormatSettings FormatSettings) => Elrevia.Vcl.SysUtils.Unit.FloatToStrF (Value, TFloatFormat.ffGeneral, 15, 0, FormatSettings);

    public static string FloatToStr([Elrevia.Delphi.System.Extended()] double Value, IFormatProvider Provider) => Elrevia.Vcl.SysUtils.Unit.FloatToStrF (Value, TFloatFormat.ffGeneral, 15, 0, Provider);

    /// <summary>
    /// Builds the provider from the globals and delegates.
    /// </summary>
    public static string FloatToStrF([Elrevia.Delphi.System.Extended()] double Value, TFloatFormat Format, int Precision, int Digits)
    {
      NumberFormatInfo NFormat = Thread.CurrentThread.CurrentCulture.NumberFormat.Clone () as System.Globalization.NumberFormatInfo;
      NFormat.CurrencyDecimalSeparator = DecimalSeparator;
      NFormat.CurrencyGroupSeparator = ThousandSeparator;
      NFormat.NumberDecimalSeparator = DecimalSeparator;
      NFormat.NumberGroupSeparator = ThousandSeparator;
      // Also, CurrencySymbol is specified as printf should treat it
      NFormat.CurrencySymbol = CurrencyString;
      // Modify negative currency format to mimic Delphi handling
      NFormat.CurrencyPositivePattern = CurrencyFormat;
      NFormat.CurrencyNegativePattern = NegCurrFormat;
      return Elrevia.Vcl.SysUtils.Unit.FloatToStrF (Value, Format, Precision, Digits, NFormat);
    }

    public static string FloatToStrF([Elrevia.Delphi.System.Extended()] double Value, TFloatFormat Format, int Precision, int Digits, [In] TFormatSettings FormatSettings)
    {
      NumberFormatInfo NFormat = Thread.CurrentThread.CurrentCulture.NumberFormat.Clone () as System.Globalization.NumberFormatInfo;
      NFormat.CurrencyDecimalSeparator = FormatSettings.DecimalSeparator;
      NFormat.CurrencyGroupSeparator = FormatSettings.ThousandSeparator;
      NFormat.NumberDecimalSeparator = FormatSettings.DecimalSeparator;
      NFormat.NumberGroupSeparator = FormatSettings.ThousandSeparator;
      // Also, CurrencySymbol is specified as printf should treat it
      NFormat.CurrencySymbol = FormatSettings.CurrencyString;
      // Modify negative currency format to mimic Delphi handling
      NFormat.CurrencyPositivePattern = FormatSettings.CurrencyFormat;
      NFormat.CurrencyNegativePattern = FormatSettings.NegCurrFormat;
      return Elrevia.Vcl.SysUtils.Unit.FloatToStrF (Value, Format, Precision, Digits, NFormat);
    }
    /// <summary>
    /// Renders the float formats with .NET custom formats. ffExponent uses Precision significant
    /// digits and at least Digits exponent digits. The other formats use fixed notation while the
    /// integer digits fit in Precision and scientific notation otherwise. NoExp stays true on the
    /// scientific paths, and only the fixed path pads decimals and adds currency symbols.
    /// </summary>
    public static string FloatToStrF([Elrevia.Delphi.System.Extended()] double Value, TFloatFormat Format, int Precision, int Digits, IFormatProvider Provider)
    {
      int UsedDigits = Digits;
      double Exponent;
      string FormatStr = "";
      string Result;
      bool NoExp = true;
      if (Format == TFloatFormat.ffExponent)
      {
        if (Digits <= 0)
          Digits = 1;
        // Precision 4 and Digits 2 give "0.000E+00", so 12340 prints as 1.234E+04.
        FormatStr = "0." + Elrevia.Delphi.System.Unit.StringOfChar ('0', Precision - 1) + "E+" + Elrevia.Delphi.System.Unit.StringOfChar ('0', Digits);
      }
      else
      {
        if (Value == 0.0)
          Exponent = 0.0;
        else
        {
          if (double.IsNaN (Value) || double.IsInfinity (Value))
            throw new OverflowException ();
          // Exponent is the absolute decimal logarithm: about 4.09 for 12345.6 and about 3.91 for
          // 0.000123. NaN and infinity have no format on this path and throw.
          Exponent = Math.Abs (Math.Log10 (Math.Abs (Value)));
        }
        // A number needing Precision or more digits before the point, or lying that many places
        // below 1, gets scientific notation with up to Precision significant digits; 1e20 at
        // Precision 15 becomes 1E20.
        if (Exponent >= Precision)
          FormatStr = "0." + Elrevia.Delphi.System.Unit.StringOfChar ('#', Precision - 1) + "E-0";
        else
        {
          NoExp = false;
          // Digits after the point are what Precision leaves after the integer digits; with
          // Precision 15 and 12345.6 that is 10. Below 1 the leading zeros are added instead:
          // 0.000123 gives 18.
          UsedDigits = (int)(Precision - (Math.Abs (Value) < 1.0 ? -Math.Ceiling (Exponent) : Math.Truncate (Exponent)) - 1);
          // ffGeneral uses '#' so trailing zeros vanish; the fixed formats use '0' and at most
          // Digits places.
          if (Format == TFloatFormat.ffGeneral)
          {
            FormatStr = Elrevia.Delphi.System.Unit.StringOfChar ('#', UsedDigits);
            Digits = UsedDigits;
          }
          else
          {
            if (Digits < UsedDigits)
              UsedDigits = Digits;
            FormatStr = Elrevia.Delphi.System.Unit.StringOfChar ('0', UsedDigits);
          }
          // ffNumber and ffCurrency add group separators.
          if (Format == TFloatFormat.ffNumber || Format == TFloatFormat.ffCurrency)
            FormatStr = "#,0." + FormatStr;
          else
            FormatStr = "0." + FormatStr;
        }
      }
      // Negative currency in fixed notation is formatted from its absolute value, because
      // AddNegCurrencySymbol supplies the sign.
      if (NoExp || Value >= 0.0 || Format != TFloatFormat.ffCurrency)
        Result = Value.ToString (FormatStr, Provider);
      else
      {
        double NegValue = -Value;
        Result = NegValue.ToString (FormatStr, Provider);
      }
      if (!NoExp)
      {
        // The '0' placeholders stop at UsedDigits, so further Digits are appended as zeros; with
        // no placeholders the format prints no decimal point, and the global DecimalSeparator is
        // appended first. For ffFixed with Digits 20, 12345.6 gets ten formatted decimals and ten
        // more zeros.
        if (Digits > UsedDigits)
        {
          if (UsedDigits == 0)
            Result = Result + DecimalSeparator + Elrevia.Delphi.System.Unit.StringOfChar ('0', Digits - UsedDigits);
          else
            Result = Result + Elrevia.Delphi.System.Unit.StringOfChar ('0', Digits - UsedDigits);
        }
        // The symbol goes on last so its position follows the provider's pattern numbers.
        if (Format == TFloatFormat.ffCurrency)
        {
          if (Value >= 0.0)
            Result = Elrevia.Vcl.SysUtils.Unit.AddCurrencySymbol (Result, Provider);
          else
            Result = Elrevia.Vcl.SysUtils.Unit.AddNegCurrencySymbol (Result, Provider);
        }
      }
      return Result;
    }

    /// <summary>
    /// CurrToStr uses ffGeneral, which ignores Digits.
    /// </summary>
    public static string CurrToStr(Elrevia.Delphi.System.Currency Value) => Elrevia.Vcl.SysUtils.Unit.CurrToStrF (Value, TFloatFormat.ffGeneral, 0);

    public static string CurrToStr(Elrevia.Delphi.System.Currency Value, [In] TFormatSettings FormatSettings) => Elrevia.Vcl.SysUtils.Unit.CurrToStrF (Value, TFloatFormat.ffGeneral, 0, FormatSettings);

    public static string CurrToStr(Elrevia.Delphi.System.Currency Value, IFormatProvider Provider) => Elrevia.Vcl.SysUtils.Unit.CurrToStrF (Value, TFloatFormat.ffGeneral, 0, Provider);

    public static string CurrToStrF(Elrevia.Delphi.System.Currency Value, TFloatFormat Format, int Digits)
    {
      NumberFormatInfo NFormat = Thread.CurrentThread.CurrentCulture.NumberFormat.Clone () as System.Globalization.NumberFormatInfo;
      NFormat.CurrencyDecimalSeparator = DecimalSeparator;
      NFormat.CurrencyGroupSeparator = ThousandSeparator;
      NFormat.NumberDecimalSeparator = DecimalSeparator;
      NFormat.NumberGroupSeparator = ThousandSeparator;
      // Also, CurrencySymbol is specified as printf should treat it
      NFormat.CurrencySymbol = CurrencyString;
      // Modify negative currency format to mimic Delphi handling
      NFormat.CurrencyPositivePattern = CurrencyFormat;
      NFormat.CurrencyNegativePattern = NegCurrFormat;
      return Elrevia.Vcl.SysUtils.Unit.CurrToStrF (Value, Format, Digits, NFormat);
    }

    public static string CurrToStrF(Elrevia.Delphi.System.Currency Value, TFloatFormat Format, int Digits, [In] TFormatSettings FormatSettings)
    {
      NumberFormatInfo NFormat = Thread.CurrentThread.CurrentCulture.NumberFormat.Clone () as System.Globalization.NumberFormatInfo;
      NFormat.CurrencyDecimalSeparator = FormatSettings.DecimalSeparator;
      NFormat.CurrencyGroupSeparator = FormatSettings.ThousandSeparator;
      NFormat.NumberDecimalSeparator = FormatSettings.DecimalSeparator;
      NFormat.NumberGroupSeparator = FormatSettings.ThousandSeparator;
      // Also, CurrencySymbol is specified as printf should treat it
      NFormat.CurrencySymbol = FormatSettings.CurrencyString;
      // Modify negative currency format to mimic Delphi handling
      NFormat.CurrencyPositivePattern = FormatSettings.CurrencyFormat;
      NFormat.CurrencyNegativePattern = FormatSettings.NegCurrFormat;
      return Elrevia.Vcl.SysUtils.Unit.CurrToStrF (Value, Format, Digits, NFormat);
    }

    /// <summary>
    /// Fixed .NET custom formats per kind: ffExponent always shows 18 mantissa decimals, ffGeneral
    /// uses the Currency type's own general format string, ffFixed exactly Digits decimals, and
    /// ffNumber and ffCurrency add group separators.
    /// </summary>
    public static string CurrToStrF(Elrevia.Delphi.System.Currency Value, TFloatFormat Format, int Digits, IFormatProvider Provider)
    {
      string Result = default(string);
      switch (Format)
      {
        case TFloatFormat.ffExponent:
          if (Digits <= 0)
            Digits = 1;
          Result = Value.ToString (
            "0." + Elrevia.Delphi.System.Unit.StringOfChar ('0', 18) + "E+" + Elrevia.Delphi.System.Unit.StringOfChar ('0', Digits),
            Provider);
          break;
        case TFloatFormat.ffGeneral:
          Result = Value.ToString (Value.GeneralFormatString (), Provider);
          break;
        case TFloatFormat.ffFixed:
          Result = Value.ToString (
            "0." + Elrevia.Delphi.System.Unit.StringOfChar ('0', Digits),
            Provider);
          break;
        case TFloatFormat.ffNumber: case TFloatFormat.ffCurrency:
        {
          Elrevia.Delphi.System.Currency AValue = Value;
          // Negative currency is formatted unsigned so AddNegCurrencySymbol can place the sign by
          // the negative pattern.
          if (Format == TFloatFormat.ffCurrency && Value < (Elrevia.Delphi.System.Currency)0)
            AValue = -Value;
          Result = AValue.ToString (
            "#,0." + Elrevia.Delphi.System.Unit.StringOfChar ('0', Digits),
            Provider);
          if (Format == TFloatFormat.ffCurrency)
            if (Value >= (Elrevia.Delphi.System.Currency)0)
              Result = Elrevia.Vcl.SysUtils.Unit.AddCurrencySymbol (Result, Provider);
            else
              Result = Elrevia.Vcl.SysUtils.Unit.AddNegCurrencySymbol (Result, Provider);
          break;
        }
      }
      return Result;
    }

    public static Elrevia.Delphi.System.Currency MinCurrency() => Elrevia.Delphi.System.Currency.MinValue ();

    public static Elrevia.Delphi.System.Currency MaxCurrency() => Elrevia.Delphi.System.Currency.MaxValue ();

    /// <summary>
    /// Both bounds are checked before the cast; NaN fails the first comparison and is rejected.
    /// </summary>
    public static bool TryFloatToCurr([In] [Elrevia.Delphi.System.Extended()] double Value, out Elrevia.Delphi.System.Currency AResult)
    {
      bool Result;
      AResult = default(Elrevia.Delphi.System.Currency);
      // The range is checked before converting to Currency.
      Result = Value >= (double)Elrevia.Delphi.System.Currency.MinValue ();
      if (Result) Result = Value <= (double)Elrevia.Delphi.System.Currency.MaxValue ();
      if (Result) AResult = (Elrevia.Delphi.System.Currency)Value;
      return Result;
    }

    /// <summary>
    /// The error text shows the value as FloatToStr prints it.
    /// </summary>
    public static Elrevia.Delphi.System.Currency FloatToCurr([In] [Elrevia.Delphi.System.Extended()] double Value)
    {
      if (!Elrevia.Vcl.SysUtils.Unit.TryFloatToCurr (Value, out Elrevia.Delphi.System.Currency Result))
        ConvertErrorFmt (Elrevia.Vcl.SysConst.Unit.SInvalidCurrency, FloatToStr (Value));
      return Result;
    }

    /// <summary>
    /// Splits a TDateTime into a day count shifted by the fixed offset 693594 and milliseconds
    /// since midnight; 1.5 gives Date 693595 and Time 43200000. A negative time part is made
    /// positive, since the sign already lives in Date.
    /// </summary>
    public static TTimeStamp DateTimeToTimeStamp(TDateTime ADateTime)
    {
      TTimeStamp Result;
      Result.Date = (int)(TDateTime.op_Trunc (ADateTime) + 693594);
      Result.Time = Convert.ToInt32 ((double)ADateTime.Time () * 86400000.0);
      if (Result.Time < 0)
        Result.Time = -Result.Time;
      return Result;
    }

    /// <summary>
    /// Time must be non-negative and Date positive; anything else raises EConvertError quoting both
    /// numbers.
    /// </summary>
    internal static void ValidateTimeStamp([In] TTimeStamp ATimeStamp)
    {
      if (ATimeStamp.Time < 0 || ATimeStamp.Date <= 0)
        ConvertErrorFmt (Elrevia.Vcl.SysConst.Unit.SInvalidTimeStamp, ATimeStamp.Date, ATimeStamp.Time);
    }

    /// <summary>
    /// Inverse of DateTimeToTimeStamp: for dates before day 0 the fraction is subtracted, so it
    /// moves away from zero like the date part.
    /// </summary>
    public static TDateTime TimeStampToDateTime([In] TTimeStamp ATimeStamp)
    {
      Elrevia.Vcl.SysUtils.Unit.ValidateTimeStamp (ATimeStamp);
      TDateTime Result = (TDateTime)(ATimeStamp.Date - 693594);
      if (Result < (TDateTime)0)
        Result = Result - ATimeStamp.Time / 86400000.0;
      else
        Result = Result + ATimeStamp.Time / 86400000.0;
      return Result;
    }

    /// <summary>
    /// No validation: 90000000 ms gives Date 1 and Time 3600000, and negative input gives negative
    /// fields, which ValidateTimeStamp later rejects.
    /// </summary>
    public static TTimeStamp MSecsToTimeStamp(long MSecs)
    {
      TTimeStamp Result;
      Result.Date = (int)(MSecs / 86400000);
      Result.Time = (int)(MSecs % 86400000);
      return Result;
    }

    /// <summary>
    /// Validates first, then multiplies as a long so large day counts do not overflow int.
    /// </summary>
    public static long TimeStampToMSecs([In] TTimeStamp ATimeStamp)
    {
      Elrevia.Vcl.SysUtils.Unit.ValidateTimeStamp (ATimeStamp);
      return ATimeStamp.Date * 86400000L + ATimeStamp.Time;
    }

    /// <summary>
    /// Encoding and decoding of dates and times are delegated to TDateTime.
    /// </summary>
    public static bool TryEncodeTime(ushort Hour, ushort Min, ushort Sec, ushort MSec, out TDateTime Time) => TDateTime.TryEncodeTime (Hour, Min, Sec, MSec, out Time);

    public static TDateTime EncodeTime(ushort Hour, ushort Min, ushort Sec, ushort MSec) => TDateTime.EncodeTime (Hour, Min, Sec, MSec);

    public static void DecodeTime([In] TDateTime ADateTime, ref ushort Hour, ref ushort Min, ref ushort Sec, ref ushort MSec) => TDateTime.DecodeTime (ADateTime, out Hour, out Min, out Sec, out MSec);

    public static bool IsLeapYear(ushort Year) => TDateTime.IsLeapYear (Year);

    public static bool TryEncodeDate(ushort Year, ushort Month, ushort Day, out TDateTime Date) => TDateTime.TryEncodeDate (Year, Month, Day, out Date);

    public static TDateTime EncodeDate(ushort Year, ushort Month, ushort Day) => TDateTime.EncodeDate (Year, Month, Day);

    /// <summary>
    /// Returns the result of TDateTime.DecodeDate and also fills the day of week.
    /// </summary>
    public static bool DecodeDateFully([In] TDateTime ADateTime, ref ushort Year, ref ushort Month, ref ushort Day, ref ushort DOW) => TDateTime.DecodeDate (ADateTime, out Year, out Month, out Day, out DOW);

    public static void DecodeDate([In] TDateTime ADateTime, ref ushort Year, ref ushort Month, ref ushort Day) => TDateTime.DecodeDate (ADateTime, out Year, out Month, out Day);

    /// <summary>
    /// Fills a SYSTEMTIME; the day of week is lowered by one to fit the SYSTEMTIME numbering.
    /// </summary>
    public static void DateTimeToSystemTime([In] TDateTime ADateTime, ref Elrevia.Vcl.Windows._SYSTEMTIME SystemTime)
    {
      Elrevia.Vcl.SysUtils.Unit.DecodeDateFully (ADateTime, ref SystemTime.wYear, ref SystemTime.wMonth, ref SystemTime.wDay, ref SystemTime.wDayOfWeek);
      SystemTime.wDayOfWeek = (ushort)(SystemTime.wDayOfWeek - 1);
      Elrevia.Vcl.SysUtils.Unit.DecodeTime (ADateTime, ref SystemTime.wHour, ref SystemTime.wMinute, ref SystemTime.wSecond,
        ref SystemTime.wMilliseconds);
    }

    /// <summary>
    /// The time is added for dates on or after day 0 and subtracted before it, so the fraction
    /// keeps pointing away from zero.
    /// </summary>
    public static TDateTime SystemTimeToDateTime([In] Elrevia.Vcl.Windows._SYSTEMTIME SystemTime)
    {
      TDateTime Result;
      Result = Elrevia.Vcl.SysUtils.Unit.EncodeDate (SystemTime.wYear, SystemTime.wMonth, SystemTime.wDay);
      if (Result >= (TDateTime)0)
        Result = (TDateTime)(Result + Elrevia.Vcl.SysUtils.Unit.EncodeTime(SystemTime.wHour,
          SystemTime.wMinute, SystemTime.wSecond, SystemTime.wMilliseconds));
      else
        Result = (TDateTime)(Result - Elrevia.Vcl.SysUtils.Unit.EncodeTime(SystemTime.wHour,
          SystemTime.wMinute, SystemTime.wSecond, SystemTime.wMilliseconds));
      return Result;
    }

    public static ushort DayOfWeek([In] TDateTime ADateTime) => (ushort)ADateTime.DayOfWeek ();

    /// <summary>
    /// Current date, time and date-time come from TDateTime.
    /// </summary>
    public static TDateTime Date() => TDateTime.TheDate ();

    public static TDateTime Time() => TDateTime.TheTime ();

    /// <summary>
    /// Same as Time().
    /// </summary>
    public static TDateTime GetTime() => Elrevia.Vcl.SysUtils.Unit.Time ();

    public static TDateTime Now() => TDateTime.Now ();

    /// <summary>
    /// Month arithmetic, including how day overflow is handled, is TDateTime.AddMonth's.
    /// </summary>
    public static TDateTime IncMonth([In] TDateTime ADateTime, int NumberOfMonths = 1) => ADateTime.AddMonth (NumberOfMonths);

    /// <summary>
    /// Round-trips the fields through EncodeDate, AddMonth and DecodeDate.
    /// </summary>
    public static void IncAMonth(ref ushort Year, ref ushort Month, ref ushort Day, int NumberOfMonths = 1) => Elrevia.Vcl.SysUtils.Unit.DecodeDate (Elrevia.Vcl.SysUtils.Unit.EncodeDate(Year, Month, Day).AddMonth(NumberOfMonths), ref Year, ref Month, ref Day);

    public static void ReplaceTime(ref Elrevia.Delphi.System.TDateTime ADateTime, [In] Elrevia.Delphi.System.TDateTime NewTime)
    {
      ADateTime = ADateTime.ReplaceTime (NewTime);
    }

    public static void ReplaceDate(ref Elrevia.Delphi.System.TDateTime ADateTime, [In] Elrevia.Delphi.System.TDateTime NewDate)
    {
      ADateTime = ADateTime.ReplaceDate (NewDate);
    }

    public static ushort CurrentYear() => TDateTime.TheYear ();

    /// <summary>
    /// DateToStr uses the short date format, TimeToStr the long time format.
    /// </summary>
    public static string DateToStr([In] TDateTime ADateTime)
    {
      string Result = default(string);
      Elrevia.Vcl.SysUtils.Unit.DateTimeToString (ref Result, ShortDateFormat, ADateTime);
      return Result;
    }

    public static string DateToStr([In] TDateTime ADateTime, [In] TFormatSettings FormatSettings)
    {
      string Result = default(string);
      Elrevia.Vcl.SysUtils.Unit.DateTimeToString (ref Result, FormatSettings.ShortDateFormat, ADateTime, FormatSettings);
      return Result;
    }

    /// <summary>
    /// With a provider that has a DateTimeFormatInfo, its .NET pattern is translated into Delphi
    /// syntax and back again by DateTimeToString; otherwise the global format is used.
    /// </summary>
    public static string DateToStr([In] TDateTime ADateTime, IFormatProvider Provider)
    {
      DateTimeFormatInfo DTFormat = default;
      if (Provider != null) DTFormat = Provider.GetFormat (typeof(System.Globalization.DateTimeFormatInfo)) as System.Globalization.DateTimeFormatInfo;
      string Result = default(string), Format;
      if (DTFormat != null)
        Format = Elrevia.Vcl.SysUtils.Unit.ConvertClrDateTimeFormat (DTFormat.ShortDatePattern);
      else
          Format = ShortDateFormat;
      Elrevia.Vcl.SysUtils.Unit.DateTimeToString (ref Result, Format, ADateTime, Provider);
      return Result;
    }

    public static string TimeToStr([In] TDateTime ADateTime)
    {
      string Result = default(string);
      Elrevia.Vcl.SysUtils.Unit.DateTimeToString (ref Result, LongTimeFormat, ADateTime);
      return Result;
    }

    public static string TimeToStr([In] TDateTime ADateTime, [In] TFormatSettings FormatSettings)
    {
      string Result = default(string);
      Elrevia.Vcl.SysUtils.Unit.DateTimeToString (ref Result, FormatSettings.LongTimeFormat, ADateTime, FormatSettings);
      return Result;
    }

    public static string TimeToStr([In] TDateTime ADateTime, IFormatProvider Provider)
    {
      System.Globalization.DateTimeFormatInfo DTFormat = default;
      if (Provider != null) DTFormat = Provider.GetFormat (typeof(System.Globalization.DateTimeFormatInfo)) as System.Globalization.DateTimeFormatInfo;
      string Result = default(string), Format;
      if (DTFormat != null)
        Format = Elrevia.Vcl.SysUtils.Unit.ConvertClrDateTimeFormat (DTFormat.LongTimePattern);
      else
          Format = LongTimeFormat;
      Elrevia.Vcl.SysUtils.Unit.DateTimeToString (ref Result, Format, ADateTime, Provider);
      return Result;
    }

    /// <summary>
    /// A value with no time part prints as a date only; otherwise the empty format is passed on.
    /// </summary>
    public static string DateTimeToStr([In] TDateTime ADateTime)
    {
      string Result = default(string);
      if (ADateTime.Time() == (TDateTime)0)
        Elrevia.Vcl.SysUtils.Unit.DateTimeToString (ref Result, ShortDateFormat, ADateTime);
      else
        Elrevia.Vcl.SysUtils.Unit.DateTimeToString (ref Result, "", ADateTime);
      return Result;
    }

    public static string DateTimeToStr([In] TDateTime ADateTime, [In] TFormatSettings FormatSettings)
    {
      string Result = default(string);
      if (ADateTime.Time() == (TDateTime)0)
        Elrevia.Vcl.SysUtils.Unit.DateTimeToString (ref Result, FormatSettings.ShortDateFormat, ADateTime, FormatSettings);
      else
        Elrevia.Vcl.SysUtils.Unit.DateTimeToString (ref Result, "", ADateTime, FormatSettings);
      return Result;
    }

    public static string DateTimeToStr([In] TDateTime ADateTime, IFormatProvider Provider)
    {
      DateTimeFormatInfo DTFormat = null;
      string Result = default(string);
      if (ADateTime.Time() == (TDateTime)0)
      {
        if (Provider != null) DTFormat = Provider.GetFormat (typeof(DateTimeFormatInfo)) as DateTimeFormatInfo;
        if (DTFormat != null)
          Elrevia.Vcl.SysUtils.Unit.DateTimeToString (ref Result,
            Elrevia.Vcl.SysUtils.Unit.ConvertClrDateTimeFormat (DTFormat.ShortDatePattern), ADateTime, Provider);
        else
          Elrevia.Vcl.SysUtils.Unit.DateTimeToString (ref Result, ShortDateFormat, ADateTime, Provider);
      }
      else
        Elrevia.Vcl.SysUtils.Unit.DateTimeToString (ref Result, "", ADateTime, Provider);
      return Result;
    }

    /// <summary>
    /// FormatDateTime takes a Delphi-syntax format; the overloads differ only in where the settings
    /// come from.
    /// </summary>
    public static string FormatDateTime([In] string Format, TDateTime ADateTime)
    {
      string Result = default(string);
      Elrevia.Vcl.SysUtils.Unit.DateTimeToString (ref Result, Format, ADateTime);
      return Result;
    }

    public static string FormatDateTime([In] string Format, TDateTime ADateTime, [In] TFormatSettings FormatSettings)
    {
      string Result = default(string);
      Elrevia.Vcl.SysUtils.Unit.DateTimeToString (ref Result, Format, ADateTime, FormatSettings);
      return Result;
    }

    public static string FormatDateTime([In] string Format, TDateTime ADateTime, IFormatProvider Provider)
    {
      string Result = default(string);
      Elrevia.Vcl.SysUtils.Unit.DateTimeToString (ref Result, Format, ADateTime, Provider);
      return Result;
    }

    /// <summary>
    /// Skips spaces only, not tabs, from the 1-based Pos.
    /// </summary>
    internal static void ScanBlanks([In] string S, ref int Pos)
    {
      int I;
      I = Pos;
      while ((I <= (S == null ? 0 : S.Length)) && (S[I - 1] == ' ')) I++;
      Pos = I;
    }

    /// <summary>
    /// Reads decimal digits after optional spaces until N reaches 1000 or more, so N never exceeds
    /// 9999: "12345" yields 1234 with CharCount 4, leaving Pos on the 5. CharCount tells ScanDate
    /// whether a year had two digits. With no digit, false is returned and Pos stays past the
    /// blanks.
    /// </summary>
    internal static bool ScanNumber([In] string S, ref int Pos, ref ushort Number, ref byte CharCount)
    {
      int I;
      ushort N;
      bool Result = false;
      CharCount = 0;
      Elrevia.Vcl.SysUtils.Unit.ScanBlanks (S, ref Pos);
      I = Pos;
      N = 0;
      while ((I <= (S == null ? 0 : S.Length)) && (System.Char.IsDigit(S[I - 1]) && (N < 1000)))
      {
        N = (ushort)(N * 10 + (S[I - 1] - '0'));
        I++;
      }
      if (I > Pos)
      {
        CharCount = (byte)(I - Pos);
        Pos = I;
        Number = N;
        Result = true;
      }
      return Result;
    }

    /// <summary>
    /// Matches Symbol case-insensitively after optional spaces and advances past it. An empty
    /// Symbol never matches, so an empty TimeAMString falls through to the literal "AM" check;
    /// blanks are consumed even on a miss.
    /// </summary>
    internal static bool ScanString([In] string S, ref int Pos, [In] string Symbol)
    {
      bool Result = false;
      if (StringOperators.CompareString(Symbol, "") != 0)
      {
        Elrevia.Vcl.SysUtils.Unit.ScanBlanks (S, ref Pos);
        if (Elrevia.Vcl.SysUtils.Unit.AnsiCompareText (Symbol, StringOperators.CutWideString (S, Pos,
        Symbol == null ? 0 : Symbol.Length)) == 0)
        {
          Pos = Pos + (Symbol == null ? 0 : Symbol.Length);
          Result = true;
        }
      }
      return Result;
    }

    /// <summary>
    /// Returns the order of the first date letter in the format, upper-casing ASCII letters by
    /// clearing bit 5 (&amp; 0xDF); 'E' counts as a year letter. "dd/mm/yyyy" is DMY, "yyyy-mm-dd"
    /// YMD, and a format with none of these letters MDY.
    /// </summary>
    internal static TDateOrder GetDateOrder([In] string DateFormat)
    {
      int I = 1;
      while (I <= (DateFormat == null ? 0 : DateFormat.Length))
      {
        switch ((char)(DateFormat[I - 1] & 0xDF))
        {
          case 'E':
          case 'Y':
            return TDateOrder.doYMD;
          case 'M':
            return TDateOrder.doMDY;
          case 'D':
            return TDateOrder.doDMY;
        }
        I++;
      }
      return TDateOrder.doMDY;
    }

    /// <summary>
    /// Parses two or three numbers separated by DateSeparator, in the order ShortDateFormat gives,
    /// advancing Pos. Three numbers give a full date, two give month and day in the current year;
    /// TryEncodeDate decides whether the fields form a real date.
    /// </summary>
    internal static bool ScanDate([In] string S, ref int Pos, ref TDateTime Date)
    {
      ushort N1 = 0, N2 = 0, N3 = 0, Y = 0, M = 0, D = 0;
      byte L1 = 0, L2 = 0, L3 = 0;
      TDateOrder DateOrder;
      bool Result = false;
      byte YearLen = 0;
      // The order comes from the global ShortDateFormat, not from the text.
      DateOrder = GetDateOrder (ShortDateFormat);
      if (ScanNumber (S, ref Pos, ref N1, ref L1) && ScanString (S, ref Pos, DateSeparator) && ScanNumber (S, ref Pos, ref N2, ref L2))
      {
        if (ScanString (S, ref Pos, DateSeparator))
        {
          if (!ScanNumber (S, ref Pos, ref N3, ref L3))
            return false;
          switch (DateOrder)
          {
            case TDateOrder.doMDY:
              Y = N3; YearLen = L3; M = N1; D = N2;
              break;
            case TDateOrder.doDMY:
              Y = N3; YearLen = L3; M = N2; D = N1;
              break;
            case TDateOrder.doYMD:
              Y = N1; YearLen = L1; M = N2; D = N3;
              break;
          }
          // A one- or two-digit year is placed in the window: CenturyBase is the current year
          // minus TwoDigitYearCenturyWindow, its century is added, and 100 more when the result is
          // still below CenturyBase. With CenturyBase 1975, 30 becomes 2030 and 80 stays 1980.
          if (YearLen <= 2)
          {
            int CenturyBase = CurrentYear () - TwoDigitYearCenturyWindow;
            Y = (ushort)(Y + (ushort)(CenturyBase / 100 * 100));
            if (TwoDigitYearCenturyWindow > 0 && Y < CenturyBase)
              Y = (ushort)(Y + 100);
          }
        }
        else
        {
          // With only two numbers the year is the current one, and YMD formats read the month
          // first.
          Y = CurrentYear ();
          if (DateOrder == TDateOrder.doDMY)
          {
            D = N1;
            M = N2;
          }
          else
          {
            M = N1;
            D = N2;
          }
        }
        // A trailing date separator is allowed, and trailing spaces are consumed so TryStrToDate's
        // end-of-string check can pass.
        ScanString (S, ref Pos, DateSeparator);
        ScanBlanks (S, ref Pos);
        Result = TryEncodeDate (Y, M, D, out Date);
      }
      return Result;
    }

    /// <summary>
    /// Same as ScanDate above, with separators, format and window from FormatSettings.
    /// </summary>
    internal static bool ScanDate([In] string S, ref int Pos, ref TDateTime Date, [In] TFormatSettings FormatSettings)
    {
      ushort N1 = 0, N2 = 0, N3 = 0, Y = 0, M = 0, D = 0;
      byte L1 = 0, L2 = 0, L3 = 0;
      TDateOrder DateOrder;
      bool Result = false;
      byte YearLen = 0;
      DateOrder = GetDateOrder (FormatSettings.ShortDateFormat);
      if (ScanNumber (S, ref Pos, ref N1, ref L1) && ScanString (S, ref Pos, FormatSettings.DateSeparator) && ScanNumber (S, ref Pos, ref N2, ref L2))
      {
        if (ScanString (S, ref Pos, FormatSettings.DateSeparator))
        {
          if (!ScanNumber (S, ref Pos, ref N3, ref L3))
            return false;
          switch (DateOrder)
          {
            case TDateOrder.doMDY:
              Y = N3; YearLen = L3; M = N1; D = N2;
              break;
            case TDateOrder.doDMY:
              Y = N3; YearLen = L3; M = N2; D = N1;
              break;
            case TDateOrder.doYMD:
              Y = N1; YearLen = L1; M = N2; D = N3;
              break;
          }
          if (YearLen <= 2)
          {
            int CenturyBase = CurrentYear () - FormatSettings.TwoDigitYearCenturyWindow;
            Y = (ushort)(Y + (ushort)(CenturyBase / 100 * 100));
            if (FormatSettings.TwoDigitYearCenturyWindow > 0 && Y < CenturyBase)
              Y = (ushort)(Y + 100);
          }
        }
        else
        {
          Y = CurrentYear ();
          if (DateOrder == TDateOrder.doDMY)
          {
            D = N1;
            M = N2;
          }
          else
          {
            M = N1;
            D = N2;
          }
        }
        ScanString (S, ref Pos, FormatSettings.DateSeparator);
        ScanBlanks (S, ref Pos);
        Result = TryEncodeDate (Y, M, D, out Date);
      }
      return Result;
    }

    /// <summary>
    /// Parses hour[:min[:sec[.msec]]] with an optional AM/PM marker before or after, using
    /// TimeSeparator and DecimalSeparator. Each separator is optional, but once present it must be
    /// followed by a number: "10:" fails and "10" alone is 10:00.
    /// </summary>
    internal static bool ScanTime([In] string S, ref int Pos, ref TDateTime Time)
    {
      ushort Hour = 0, Min = 0, Sec = 0, MSec = 0;
      byte DummyCharCount = 0;
      bool Result = false;
      int H = -1;
      // A leading marker, as in "PM 3:15", is read before the number; the literal "AM" and "PM"
      // are accepted besides the localized strings.
      if (ScanString (S, ref Pos, TimeAMString) || ScanString (S, ref Pos, "AM"))
        H = 0;
      else if (ScanString (S, ref Pos, TimePMString) || ScanString (S, ref Pos, "PM"))
        H = 12;
      if (H >= 0)
        ScanBlanks (S, ref Pos);
      if (ScanNumber (S, ref Pos, ref Hour, ref DummyCharCount))
      {
        if (!ScanString (S, ref Pos, TimeSeparator) || ScanNumber (S, ref Pos, ref Min, ref DummyCharCount) &&
          (!ScanString (S, ref Pos, TimeSeparator) || ScanNumber (S, ref Pos, ref Sec, ref DummyCharCount) &&
          (!ScanString (S, ref Pos, DecimalSeparator) || ScanNumber (S, ref Pos, ref MSec, ref DummyCharCount))))
        {
          if (H < 0)
          {
            if (ScanString (S, ref Pos, TimeAMString) || ScanString (S, ref Pos, "AM"))
              H = 0;
            else if (ScanString (S, ref Pos, TimePMString) || ScanString (S, ref Pos, "PM"))
              H = 12;
          }
          // With a marker the hour must be 1 to 12; 12 maps to 0 before 0 or 12 is added, so 12 AM
          // is hour 0, 12 PM hour 12 and 1 PM hour 13.
          if (H >= 0)
          {
            if (Hour == 0 || Hour > 12)
              return false;
            if (Hour == 12)
              Hour = 0;
            Hour = (ushort)(Hour + H);
          }
          ScanBlanks (S, ref Pos);
          Result = TryEncodeTime (Hour, Min, Sec, MSec, out Time);
        }
      }
      return Result;
    }

    /// <summary>
    /// FormatSettings version of ScanTime.
    /// </summary>
    internal static bool ScanTime([In] string S, ref int Pos, ref TDateTime Time, [In] TFormatSettings FormatSettings)
    {
      ushort Hour = 0, Min = 0, Sec = 0, MSec = 0;
      byte DummyCharCount = 0;
      bool Result = false;
      int H = -1;
      if (ScanString (S, ref Pos, FormatSettings.TimeAMString) || ScanString (S, ref Pos, "AM"))
        H = 0;
      else if (ScanString (S, ref Pos, FormatSettings.TimePMString) || ScanString (S, ref Pos, "PM"))
        H = 12;
      if (H >= 0)
        ScanBlanks (S, ref Pos);
      if (ScanNumber (S, ref Pos, ref Hour, ref DummyCharCount))
      {
        if (!ScanString (S, ref Pos, FormatSettings.TimeSeparator) || ScanNumber (S, ref Pos, ref Min, ref DummyCharCount) &&
          (!ScanString (S, ref Pos, FormatSettings.TimeSeparator) || ScanNumber (S, ref Pos, ref Sec, ref DummyCharCount) &&
          (!ScanString (S, ref Pos, FormatSettings.DecimalSeparator) || ScanNumber (S, ref Pos, ref MSec, ref DummyCharCount))))
        {
          if (H < 0)
          {
            if (ScanString (S, ref Pos, FormatSettings.TimeAMString) || ScanString (S, ref Pos, "AM"))
              H = 0;
            else if (ScanString (S, ref Pos, FormatSettings.TimePMString) || ScanString (S, ref Pos, "PM"))
              H = 12;
          }
          if (H >= 0)
          {
            if (Hour == 0 || Hour > 12)
              return false;
            if (Hour == 12)
              Hour = 0;
            Hour = (ushort)(Hour + H);
          }
          ScanBlanks (S, ref Pos);
          Result = TryEncodeTime (Hour, Min, Sec, MSec, out Time);
        }
      }
      return Result;
    }

    /// <summary>
    /// StrToDate, StrToDateDef and TryStrToDate differ only in failure handling: an exception
    /// quoting the input, the default, or false.
    /// </summary>
    public static TDateTime StrToDate([In] string S)
    {
      if (!Elrevia.Vcl.SysUtils.Unit.TryStrToDate (S, out TDateTime Result))
        ConvertErrorFmt (Elrevia.Vcl.SysConst.Unit.SInvalidDate, S);
      return Result;
    }

    public static TDateTime StrToDate([In] string S, [In] TFormatSettings FormatSettings)
    {
      if (!Elrevia.Vcl.SysUtils.Unit.TryStrToDate (S, out TDateTime Result, FormatSettings))
        ConvertErrorFmt (Elrevia.Vcl.SysConst.Unit.SInvalidDate, S);
      return Result;
    }

    public static TDateTime StrToDate([In] string S, IFormatProvider Provider)
    {
      if (!Elrevia.Vcl.SysUtils.Unit.TryStrToDate (S, out TDateTime Result, Provider))
        ConvertErrorFmt (Elrevia.Vcl.SysConst.Unit.SInvalidDate, S);
      return Result;
    }

    public static TDateTime StrToDateDef([In] string S, [In] TDateTime Default)
    {
      if (!Elrevia.Vcl.SysUtils.Unit.TryStrToDate (S, out TDateTime Result))
        Result = Default;
      return Result;
    }

    public static TDateTime StrToDateDef([In] string S, [In] TDateTime Default, [In] TFormatSettings FormatSettings)
    {
      if (!Elrevia.Vcl.SysUtils.Unit.TryStrToDate (S, out TDateTime Result, FormatSettings))
        Result = Default;
      return Result;
    }
    public static TDateTime StrToDateDef([In] string S, [In] TDateTime Default, IFormatProvider Provider)
    {
      if (!Elrevia.Vcl.SysUtils.Unit.TryStrToDate (S, out TDateTime Result, Provider))
        Result = Default;
      return Result;
    }

    /// <summary>
    /// The whole string must be used: i past the length after ScanDate means only trailing spaces
    /// followed the date.
    /// </summary>
    public static bool TryStrToDate([In] string S, out TDateTime Value)
    {
      int i = 1;
      Value = default(TDateTime);
      return ScanDate (S, ref i, ref Value) && i > ((S == null) ? 0 : S.Length);
    }

    public static bool TryStrToDate([In] string S, out TDateTime Value, [In] TFormatSettings FormatSettings)
    {
      int i = 1;
      Value = default(TDateTime);
      return ScanDate (S, ref i, ref Value, FormatSettings) && i > ((S == null) ? 0 : S.Length);
    }

    /// <summary>
    /// Provider overloads use TDateTime.Parse instead of the scanner and turn any exception into
    /// false.
    /// </summary>
    public static bool TryStrToDate([In] string S, out TDateTime Value, IFormatProvider Provider)
    {
      bool Result = false;
      Value = default(TDateTime);
      try
      {
        Value = TDateTime.Parse (S, Provider);
        Result = true;
      }
      catch (Exception)
      {
      }
      return Result;
    }
    public static TDateTime StrToTime([In] string S)
    {
      if (!Elrevia.Vcl.SysUtils.Unit.TryStrToTime (S, out TDateTime Result))
        ConvertErrorFmt (Elrevia.Vcl.SysConst.Unit.SInvalidTime, S);
      return Result;
    }

    public static TDateTime StrToTime([In] string S, [In] TFormatSettings FormatSettings)
    {
      if (!Elrevia.Vcl.SysUtils.Unit.TryStrToTime (S, out TDateTime Result, FormatSettings))
        ConvertErrorFmt (Elrevia.Vcl.SysConst.Unit.SInvalidTime, S);
      return Result;
    }

    public static TDateTime StrToTime([In] string S, IFormatProvider Provider)
    {
      if (!Elrevia.Vcl.SysUtils.Unit.TryStrToTime (S, out TDateTime Result, Provider))
        ConvertErrorFmt (Elrevia.Vcl.SysConst.Unit.SInvalidTime, S);
      return Result;
    }

    public static TDateTime StrToTimeDef([In] string S, [In] TDateTime Default)
    {
      if (!Elrevia.Vcl.SysUtils.Unit.TryStrToTime (S, out TDateTime Result))
        Result = Default;
      return Result;
    }

    public static TDateTime StrToTimeDef([In] string S, [In] TDateTime Default, [In] TFormatSettings FormatSettings)
    {
      if (!Elrevia.Vcl.SysUtils.Unit.TryStrToTime (S, out TDateTime Result, FormatSettings))
        Result = Default;
      return Result;
    }

    public static TDateTime StrToTimeDef([In] string S, [In] TDateTime Default, IFormatProvider Provider)
    {
      if (!Elrevia.Vcl.SysUtils.Unit.TryStrToTime (S, out TDateTime Result, Provider))
        Result = Default;
      return Result;
    }

    public static bool TryStrToTime([In] string S, out TDateTime Value)
    {
      int i = 1;
      Value = default(TDateTime);
      return ScanTime (S, ref i, ref Value) && i > ((S == null) ? 0 : S.Length);
    }

    public static bool TryStrToTime([In] string S, out TDateTime Value, [In] TFormatSettings FormatSettings)
    {
      int i = 1;
      Value = default(TDateTime);
      return ScanTime (S, ref i, ref Value, FormatSettings) && i > ((S == null) ? 0 : S.Length);
    }

    /// <summary>
    /// Passes the .NET style NoCurrentDateDefault, which keeps a time-only string from being given
    /// the current date.
    /// </summary>
    public static bool TryStrToTime([In] string S, out TDateTime Value, IFormatProvider Provider)
    {
      bool Result = false;
      Value = default(TDateTime);
      try
      {
        Value = TDateTime.Parse (S, Provider, DateTimeStyles.NoCurrentDateDefault);
        Result = true;
      }
      catch (Exception)
      {
      }
      return Result;
    }

    public static TDateTime StrToDateTime([In] string S)
    {
      if (!Elrevia.Vcl.SysUtils.Unit.TryStrToDateTime (S, out TDateTime Result))
        ConvertErrorFmt (Elrevia.Vcl.SysConst.Unit.SInvalidDateTime, S);
      return Result;
    }

    public static TDateTime StrToDateTime([In] string S, [In] TFormatSettings FormatSettings)
    {
      if (!Elrevia.Vcl.SysUtils.Unit.TryStrToDateTime (S, out TDateTime Result, FormatSettings))
        ConvertErrorFmt (Elrevia.Vcl.SysConst.Unit.SInvalidDateTime, S);
      return Result;
    }

    public static TDateTime StrToDateTime([In] string S, IFormatProvider Provider)
    {
      if (!Elrevia.Vcl.SysUtils.Unit.TryStrToDateTime (S, out TDateTime Result, Provider))
        ConvertErrorFmt (Elrevia.Vcl.SysConst.Unit.SInvalidDateTime, S);
      return Result;
    }

    public static TDateTime StrToDateTimeDef([In] string S, [In] TDateTime Default)
    {
      if (!Elrevia.Vcl.SysUtils.Unit.TryStrToDateTime (S, out TDateTime Result))
        Result = Default;
      return Result;
    }

    public static TDateTime StrToDateTimeDef([In] string S, [In] TDateTime Default, [In] TFormatSettings FormatSettings)
    {
      if (!Elrevia.Vcl.SysUtils.Unit.TryStrToDateTime (S, out TDateTime Result, FormatSettings))
        Result = Default;
      return Result;
    }

    public static TDateTime StrToDateTimeDef([In] string S, [In] TDateTime Default, IFormatProvider Provider)
    {
      if (!Elrevia.Vcl.SysUtils.Unit.TryStrToDateTime (S, out TDateTime Result, Provider))
        Result = Default;
      return Result;
    }

    /// <summary>
    /// Tries a date first, then a time after it; if the date fails, or the rest cannot be read as a
    /// time, the whole string is read again as a time only. "10:00" fails ScanDate at the colon and
    /// becomes a pure time. Before day 0 the time is subtracted, as in SystemTimeToDateTime.
    /// </summary>
    public static bool TryStrToDateTime([In] string S, out TDateTime Value)
    {
      bool Result = true;
      int I = 1;
      TDateTime D = default(TDateTime);
      TDateTime T = (TDateTime)0;
      if (!ScanDate (S, ref I, ref D) || (I <= ((S == null) ? 0 : S.Length)) && !ScanTime (S, ref I, ref T))
        Result = TryStrToTime (S, out Value);
      else if (D >= (TDateTime)0)
        Value = (TDateTime)(D + T);
      else
        Value = (TDateTime)(D - T);
      return Result;
    }

    public static bool TryStrToDateTime([In] string S, out TDateTime Value, [In] TFormatSettings FormatSettings)
    {
      bool Result = true;
      int I = 1;
      TDateTime D = default(TDateTime);
      TDateTime T = (TDateTime)0;
      if (!ScanDate (S, ref I, ref D, FormatSettings) || (I <= ((S == null) ? 0 : S.Length)) && !ScanTime (S, ref I, ref T, FormatSettings))
        Result = TryStrToTime (S, out Value, FormatSettings);
      else if (D >= (TDateTime)0)
        Value = (TDateTime)(D + T);
      else
        Value = (TDateTime)(D - T);
      return Result;
    }

    public static bool TryStrToDateTime([In] string S, out TDateTime Value, IFormatProvider Provider)
    {
      bool Result = false;
      Value = default(TDateTime);
      try
      {
        Value = TDateTime.Parse (S, Provider, DateTimeStyles.NoCurrentDateDefault);
        Result = true;
      }
      catch (Exception)
      {
      }
      return Result;
    }

    /// <summary>
    /// Appends S and advances the 1-based index by one, for cases that consume exactly one source
    /// character.
    /// </summary>
    internal static int AddStringToFormat([In] StringBuilder SB, int I, [In] string S)
    {
      SB.Append (S);
      return I + 1;
    }

    /// <summary>
    /// Translates a Delphi date/time format into a .NET custom format, reading letters
    /// case-insensitively. "ddddd" and "dddddd" become the culture's short and long date patterns,
    /// "t" and "tt" its short and long time patterns, and "c" short date plus long time. "n" and an
    /// "m" right after an hour become minutes, other "m" months, and "z" runs "fff". Quoted text
    /// and other characters are copied.
    /// </summary>
    public static string ConvertDelphiDateTimeFormat([In] string Format)
    {
      int I, J, FormatLen;
      char C;
      int ZeroHourSection, AMPMSection;
      DateTimeFormatInfo FormatInfo;
      StringBuilder Dest;
      FormatLen = Format == null ? 0 : Format.Length;
      if (FormatLen == 0)
        return "";
      // A lone "c" becomes the standard format "G" directly.
      if (FormatLen == 1)
        if (Format[0] == 'c' || Format[0] == 'C')
          return "G";
      // The culture patterns spliced in for ddddd, dddddd, t, tt and c are already in .NET syntax.
      FormatInfo = System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat;
      Dest = new StringBuilder (FormatLen);
      I = 1;
      ZeroHourSection = -1;
      AMPMSection = -1;
      while (I <= FormatLen)
      {
        C = Format[I - 1];
        switch (C)
        {
          case 'd' : case 'D':
            J = 0;
            while ((I + J <= FormatLen) && (Format[I + J - 1] == 'd' || Format[I + J - 1] == 'D'))
              J++;
            // J is the run length; runs of one to four d's map to the same .NET specifiers.
            switch (J)
            {
              case 5:
                Dest.Append (FormatInfo.ShortDatePattern);
                break;
              case 6:
                Dest.Append (FormatInfo.LongDatePattern);
                break;
              default:
                Dest.Append (Elrevia.Delphi.System.Unit.StringOfChar('d', J));
                break;
            }
            I = I + J;
            break;
          case 't' : case 'T':
            // Two t's give the long time pattern, one the short one.
            if (I < FormatLen)
              if (Format[I + 1 - 1] == 't' || Format[I + 1 - 1] == 'T')
              {
                Dest.Append (FormatInfo.LongTimePattern);
                I = I + 2;
                break;
              }
            Dest.Append (FormatInfo.ShortTimePattern);
            I++;
            break;
          case 'c' : case 'C':
            Dest.Append (FormatInfo.ShortDatePattern);
            I = AddStringToFormat(Dest, I, " ");
            Dest.Append (FormatInfo.LongTimePattern);
            break;
          case 'h' : case 'H':
            // Hours start as 24-hour 'H'; their output positions are remembered so a later am/pm
            // marker can switch them to 12-hour 'h'. "hh:nn ampm" becomes "hh:mm tt".
            ZeroHourSection = Dest.Length;
            I = AddStringToFormat(Dest, I, "H");
            if (I <= FormatLen)
              if (Format[I - 1] == 'h' || Format[I - 1] == 'H')
              {
                AMPMSection = Dest.Length;
                I = AddStringToFormat(Dest, I, "H");
              }
            break;
          case 'a' : case 'A':
            // Markers are matched longest first: am/pm and ampm become the designator "tt", a/p
            // its first letter "t", and a lone 'a' is copied.
            if (string.Compare(Format, I - 1, "am/pm", 0, 5, true) == 0)
            {
              Dest.Append ("tt");
              I = I + 5;
            }
            else if (string.Compare(Format, I - 1, "ampm", 0, 4, true) == 0)
            {
              Dest.Append ("tt");
              I = I + 4;
            }
            else if (string.Compare(Format, I - 1, "a/p", 0, 3, true) == 0)
            {
              AddStringToFormat(Dest, I, "t");
              I = I + 3;
            }
            else
              I = AddStringToFormat(Dest, I, Convert.ToString(C));
            // Hour letters pending since the last 'h' are switched to 12-hour form once an a/A has
            // been handled, then forgotten.
            if (ZeroHourSection != -1)
            {
              Dest[ZeroHourSection] = 'h';
              if (AMPMSection != -1)
                Dest[AMPMSection] = 'h';
              ZeroHourSection = -1;
              AMPMSection = -1;
            }
            break;
          case '\\':
            // A backslash becomes an escaped literal backslash in the .NET format.
            I = AddStringToFormat(Dest, I,  "\\\\");
            break;
          // Each era letter, or a pair of the same letter, becomes "gg".
          case 'e' : case 'E': case 'g' : case 'G':    // era
            I = AddStringToFormat(Dest, I, "gg");
            if (I <= FormatLen && Elrevia.Delphi.System.Unit.UpCase(C) == Elrevia.Delphi.System.Unit.UpCase(Format[I - 1]))
              I++;
            break;
          // Quoted text is copied with its quotes; an unterminated quote runs to the end and gets
          // no closing quote.
          case '\'' : case '"':
            I = AddStringToFormat(Dest, I, Convert.ToString(C));
            J = 0;
            while ((I + J <= FormatLen) && (Format[I + J - 1] != C))
              J++;
            Dest.Append (Format, I - 1, J);
            I = I + J;
            if (I <= FormatLen)
              I = AddStringToFormat(Dest, I, Convert.ToString(C));
            break;
          case 'z' : case 'Z':
            Dest.Append ("fff");
            while (I <= FormatLen && (Format[I - 1] == 'z' || Format[I - 1] == 'Z'))
              I++;
            break;
          case 'n' : case 'N':
            I = AddStringToFormat(Dest, I, "m");
            break;
          // An 'm' run right after an hour, with only separators between, means minutes.
          case 'm' : case 'M':
            // J walks back over non-letters already written, so "hh:mm" and "h mm" both find the
            // hour.
            J = Dest.Length;
            while (J > 0 && !char.IsLetter(Dest[J - 1]))
              J--;
            // Months are emitted one letter per pass; the following letters then see 'M' as the
            // last letter and stay months, so "mmm" becomes "MMM".
            if (J > 0 && (Dest[J - 1] == 'H' || Dest[J - 1] == 'h'))
              while (I <= FormatLen && (Format[I - 1] == 'm' || Format[I - 1] == 'M'))
                I = AddStringToFormat(Dest, I, "m");
            else
              I = AddStringToFormat(Dest, I, "M");
            break;
          // Year and second letters are written lower-case, the case .NET requires for them.
          case 'y' : case 'Y':
            I = AddStringToFormat(Dest, I, "y");
            break;
          case 's': case 'S':
            I = AddStringToFormat(Dest, I, "s");
            break;
          default:
            I = AddStringToFormat(Dest, I, Convert.ToString(C));
            break;
        }
      }
      // A lone letter would be read by .NET as a standard format, so it is marked as custom.
      if (Dest.Length == 1)
        Dest.Insert (0, '%');
      return Dest.ToString ();
    }

    /// <summary>
    /// Translates a .NET date/time format into Delphi syntax, the reverse of
    /// ConvertDelphiDateTimeFormat. A one-letter standard format maps to a stored global format or
    /// to a translated culture pattern, and an unknown letter gives "". Longer formats go character
    /// by character: 'm' becomes 'n', 'f' runs "zzz", tt/t "ampm"/"a/p", a lone 'y' "yy", '%' and
    /// 'z' are dropped, an escaped character is quoted, and the rest is copied.
    /// </summary>
    public static string ConvertClrDateTimeFormat([In] string Format)
    {
      int FormatLen, I;
      StringBuilder Dest;
      char C;
      FormatLen = Format == null ? 0 : Format.Length;
      if (FormatLen == 0)
        return "";
      if (FormatLen == 1)
      {
        DateTimeFormatInfo FormatInfo =
          Thread.CurrentThread.CurrentCulture.DateTimeFormat;
        // The letters d, D, f, F, U, g, t and T return the global formats, so those must already
        // be set; G maps to "c".
        switch (Format[0])
        {
          case 'd':
            return ShortDateFormat;
          case 'D':
            return LongDateFormat;
          case 'f':
            return LongDateFormat + " " + ShortTimeFormat;
          case 'F' : case 'U':
            return LongDateFormat + " " + LongTimeFormat;
          case 'g':
            return ShortDateFormat + " " + ShortTimeFormat;
          case 'G':
            return "c";
          case 'M' : case 'm':
            return ConvertClrDateTimeFormat(FormatInfo.MonthDayPattern);
          case 'R' : case 'r':
            return ConvertClrDateTimeFormat(FormatInfo.RFC1123Pattern);
          case 's':
            return ConvertClrDateTimeFormat(FormatInfo.SortableDateTimePattern);
          case 't':
            return ShortTimeFormat;
          case 'T':
            return LongTimeFormat;
          case 'u':
            return ConvertClrDateTimeFormat(FormatInfo.UniversalSortableDateTimePattern);
          case 'Y' : case 'y':
            return ConvertClrDateTimeFormat(FormatInfo.YearMonthPattern);
          default:
            return "";
        }
      }
      Dest = new StringBuilder (FormatLen);
      I = 1;
      while (I <= FormatLen)
      {
        C = Format[I - 1];
        switch (C)
        {
          case 'm' :
            I = AddStringToFormat(Dest, I, "n");
            break;
          case '%' :
          case 'z' :
            I++;
            break;
          case 'f':
            Dest.Append ("zzz");
            while (I <= FormatLen && Format[I - 1] == 'f')
              I++;
            break;
          case 't':
            if (I < FormatLen && Format[I + 1 - 1] == 't')
            {
              Dest.Append ("ampm");
              I = I + 2;
            }
            else
              I = AddStringToFormat(Dest, I, "a/p");
            break;
          case 'y':
            // A single 'y' becomes "yy" only when another character follows; a run, or a 'y' at
            // the very end, is copied letter by letter.
            if (I < FormatLen && Format[I + 1 - 1] != 'y')
              I = AddStringToFormat(Dest, I, "yy");
            else
              while (I <= FormatLen && Format[I - 1] == 'y')
                I = AddStringToFormat(Dest, I, "y");
            break;
          case '\\' :
            if (I < FormatLen)
            {
              // The escaped character becomes a quoted literal, e.g. \h becomes 'h'.
              Dest.Append (QuotedStr(Convert.ToString(Format[I + 1 - 1])));
              I = I + 2;
            }
            else
              I = AddStringToFormat(Dest, I, "\\");
            break;
          case '\'' :
            I = AddStringToFormat(Dest, I, "'");
            while (I <= FormatLen && Format[I - 1] != '\'')
              I = AddStringToFormat(Dest, I, Convert.ToString(Format[I - 1]));
            if (I <= FormatLen)
              I = AddStringToFormat(Dest, I, "'");
            break;
          default:
            I = AddStringToFormat(Dest, I, Convert.ToString(Format[I - 1]));
            break;
        }
      }
      return Dest.ToString ();
    }

    /// <summary>
    /// Formats with the global settings: the current culture's DateTimeFormatInfo is cloned and its
    /// separators, designators, patterns and names are replaced by the globals, with the patterns
    /// converted to .NET syntax. Format itself is converted by the IFormatProvider overload, where
    /// '/' and ':' then pick up DateSeparator and TimeSeparator.
    /// </summary>
    public static void DateTimeToString(ref string Result, [In] string Format, TDateTime ADateTime)
    {
      DateTimeFormatInfo DTInfo;
      // Month arrays have 13 slots because .NET requires a 13th month name, which is left empty.
      string[] ShortMonthNames = new string[13];
      string[] LongMonthNames = new string[13];
      DTInfo = System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat.Clone () as DateTimeFormatInfo;
      DTInfo.DateSeparator = Elrevia.Vcl.SysUtils.Unit.DateSeparator;
      DTInfo.ShortDatePattern = Elrevia.Vcl.SysUtils.Unit.ConvertDelphiDateTimeFormat (Elrevia.Vcl.SysUtils.Unit.ShortDateFormat);
      DTInfo.LongDatePattern = Elrevia.Vcl.SysUtils.Unit.ConvertDelphiDateTimeFormat (Elrevia.Vcl.SysUtils.Unit.LongDateFormat);
      DTInfo.TimeSeparator = Elrevia.Vcl.SysUtils.Unit.TimeSeparator;
      DTInfo.AMDesignator = Elrevia.Vcl.SysUtils.Unit.TimeAMString;
      DTInfo.PMDesignator = Elrevia.Vcl.SysUtils.Unit.TimePMString;
      DTInfo.ShortTimePattern = Elrevia.Vcl.SysUtils.Unit.ConvertDelphiDateTimeFormat (Elrevia.Vcl.SysUtils.Unit.ShortTimeFormat);
      DTInfo.LongTimePattern = Elrevia.Vcl.SysUtils.Unit.ConvertDelphiDateTimeFormat (Elrevia.Vcl.SysUtils.Unit.LongTimeFormat);
      // Only 12 names are copied; the 13th slot is empty, as a null one fails month-name formats.
      Array.Copy (Elrevia.Vcl.SysUtils.Unit.ShortMonthNames, ShortMonthNames, 12);
      Array.Copy (Elrevia.Vcl.SysUtils.Unit.LongMonthNames, LongMonthNames, 12);
      ShortMonthNames[12] = LongMonthNames[12] = "";
      DTInfo.AbbreviatedMonthNames = ShortMonthNames;
      DTInfo.MonthNames = LongMonthNames;
      // Day names are handed over as they are, so each array must have exactly the seven entries
      // .NET accepts.
      DTInfo.AbbreviatedDayNames = Elrevia.Vcl.SysUtils.Unit.ShortDayNames;
      DTInfo.DayNames = Elrevia.Vcl.SysUtils.Unit.LongDayNames;
      Elrevia.Vcl.SysUtils.Unit.DateTimeToString (ref Result, Format, ADateTime, DTInfo);
    }

    /// <summary>
    /// TFormatSettings version of the routine above.
    /// </summary>
    public static void DateTimeToString(ref string Result, [In] string Format, TDateTime ADateTime, [In] TFormatSettings FormatSettings)
    {
      DateTimeFormatInfo DTInfo;
      string[] ShortMonthNames = new string[13];
      string[] LongMonthNames = new string[13];
      DTInfo = System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat.Clone () as DateTimeFormatInfo;
      DTInfo.DateSeparator = FormatSettings.DateSeparator;
      DTInfo.ShortDatePattern = Elrevia.Vcl.SysUtils.Unit.ConvertDelphiDateTimeFormat (FormatSettings.ShortDateFormat);
      DTInfo.LongDatePattern = Elrevia.Vcl.SysUtils.Unit.ConvertDelphiDateTimeFormat (FormatSettings.LongDateFormat);
      DTInfo.TimeSeparator = FormatSettings.TimeSeparator;
      DTInfo.AMDesignator = FormatSettings.TimeAMString;
      DTInfo.PMDesignator = FormatSettings.TimePMString;
      DTInfo.ShortTimePattern = Elrevia.Vcl.SysUtils.Unit.ConvertDelphiDateTimeFormat (FormatSettings.ShortTimeFormat);
      DTInfo.LongTimePattern = Elrevia.Vcl.SysUtils.Unit.ConvertDelphiDateTimeFormat (FormatSettings.LongTimeFormat);
      Array.Copy (FormatSettings.ShortMonthNames,
        ShortMonthNames, 12);
      Array.Copy (FormatSettings.LongMonthNames,
        LongMonthNames, 12);
      ShortMonthNames[12] = LongMonthNames[12] = "";
      DTInfo.AbbreviatedMonthNames = ShortMonthNames;
      DTInfo.MonthNames = LongMonthNames;
      DTInfo.AbbreviatedDayNames = FormatSettings.ShortDayNames;
      DTInfo.DayNames = FormatSettings.LongDayNames;
      Elrevia.Vcl.SysUtils.Unit.DateTimeToString (ref Result, Format, ADateTime, DTInfo);
    }

    /// <summary>
    /// Does the formatting: Format is converted to .NET syntax and passed with the provider to
    /// TDateTime.ToString.
    /// </summary>
    public static void DateTimeToString(ref string Result, [In] string Format, TDateTime ADateTime, IFormatProvider Provider)
    {
      Result = ADateTime.ToString (Elrevia.Vcl.SysUtils.Unit.ConvertDelphiDateTimeFormat(Format), Provider);
    }

    public static TDateTime MinDateTime() => TDateTime.MinValue ();

    public static TDateTime MaxDateTime() => TDateTime.MaxValue ();

    /// <summary>
    /// Accepts -657434 &lt;= Value &lt; 2958466, the upper bound being Int(2958465.99999) + 1; NaN
    /// fails.
    /// </summary>
    public static bool TryFloatToDateTime([In] [Elrevia.Delphi.System.Extended()] double Value, out TDateTime AResult)
    {
      bool Result;
      AResult = default(TDateTime);
      Result = (Value >= -657434.0) && (Value < Elrevia.Delphi.System.Unit.Int(2958465.99999) + 1);
      if (Result)
        AResult = (TDateTime)Value;
      return Result;
    }

    public static TDateTime FloatToDateTime([In] [Elrevia.Delphi.System.Extended()] double Value)
    {
      if (!Elrevia.Vcl.SysUtils.Unit.TryFloatToDateTime (Value, out TDateTime Result))
        ConvertErrorFmt (Elrevia.Vcl.SysConst.Unit.SInvalidDateTimeFloat, Value);
      return Result;
    }

    public static void Sleep(uint milliseconds) => System.Threading.Thread.Sleep ((int)milliseconds);

    /// <summary>
    /// Asks FormatMessage for the system text of ErrorCode in a 256-character buffer, ignoring
    /// inserts, then trims trailing control characters, spaces and periods: "Access is denied.\r\n"
    /// becomes "Access is denied". An unknown code gives "".
    /// </summary>
    public static string SysErrorMessage(int ErrorCode)
    {
      int L;
      StringBuilder Buffer = new StringBuilder(256);
      L = (int)Elrevia.Vcl.Windows.Unit.FormatMessage(
        Elrevia.Vcl.Windows.Unit.FORMAT_MESSAGE_FROM_SYSTEM | Elrevia.Vcl.Windows.Unit.FORMAT_MESSAGE_IGNORE_INSERTS |
        Elrevia.Vcl.Windows.Unit.FORMAT_MESSAGE_ARGUMENT_ARRAY, IntPtr.Zero,
        (uint)ErrorCode, 0, Buffer, 256, IntPtr.Zero);
      while (L > 0 && (Buffer[L - 1] <= ' ' || Buffer[L - 1] == '.'))
        L--;
      Buffer.Length = L;
      return Buffer.ToString ();
    }

    /// <summary>
    /// Reads GetLastError as the first step and throws EOSError with the code and its message; 0
    /// gives the unknown-error text. ErrorCode is set in both cases.
    /// </summary>
    public static void RaiseLastOSError()
    {
      int LastError;
      EOSError Error;
      LastError = (int)Elrevia.Vcl.Windows.Unit.GetLastError();
      if (LastError != 0)
        Error = new EOSError (Format (LoadSysConst (Elrevia.Vcl.SysConst.Unit.SOSError), LastError, SysErrorMessage (LastError)));
      else
        Error = new EOSError(LoadSysConst (Elrevia.Vcl.SysConst.Unit.SUnkOSError));
      Error.ErrorCode = (uint)LastError;
      throw Error;
    }

    public static void RaiseLastWin32Error() => Elrevia.Vcl.SysUtils.Unit.RaiseLastOSError ();

    /// <summary>
    /// Zero means the API call failed, so the last OS error is raised; a nonzero value is returned
    /// unchanged for chaining.
    /// </summary>
    public static LongBool Win32Check(LongBool RetVal)
    {
      if ((int)RetVal == 0)
        Elrevia.Vcl.SysUtils.Unit.RaiseLastWin32Error ();
      return RetVal;
    }

    /// <summary>
    /// For .NET exceptions the text is the outer message plus, on a new line, the message of
    /// GetBaseException, with a trailing period of the outer text turned into a colon; it is then
    /// formatted with that base exception's stack trace. The loop stops once GetBaseException
    /// returns the exception itself. Other objects are shown through ToString.
    /// </summary>
    public static string ExceptionErrorMessage(Object AExceptObject)
    {
      if (AExceptObject is Exception)
      {
        Exception ExceptObject = AExceptObject as Exception;
        Exception Ex;
        string Message = ExceptObject.Message;
        while (true)
        {
          Ex = ExceptObject.GetBaseException ();
          if (object.Equals (Ex, ExceptObject))
            break;
          if (StringOperators.CompareString(Message, "") != 0)
            if (Message[Message.Length - 1] == '.')
              Message = Message.Substring (0, Message.Length - 1) + ":";
          Message = Format ("%s\r\n%s", Message, Ex.Message);
          ExceptObject = Ex;
        }
        return Format (LoadSysConst (Elrevia.Vcl.SysConst.Unit.SException), Message, ExceptObject.StackTrace);
      }
      else
        return Format (LoadSysConst (Elrevia.Vcl.SysConst.Unit.SNonstandardException), AExceptObject.ToString ());
    }

    /// <summary>
    /// Console programs print the text and wait for a line of input; others show a task-modal
    /// message box with a stop icon.
    /// </summary>
    public static void ShowException(Object AExceptObject, IntPtr ExceptAddr)
    {
      String M = Elrevia.Vcl.SysUtils.Unit.ExceptionErrorMessage(AExceptObject);
      if (Elrevia.Delphi.System.Unit.IsConsole)
      {
        Elrevia.Delphi.TextOutput.Output.WriteWideString (M, 0).WriteLn ();
        Elrevia.Delphi.System.Unit.InputLn ();
      }
      else
        Elrevia.Vcl.Windows.Unit.MessageBox (0,
          M, LoadSysConst (Elrevia.Vcl.SysConst.Unit.SExceptTitle),
          Elrevia.Vcl.Windows.Unit.MB_TASKMODAL|Elrevia.Vcl.Windows.Unit.MB_ICONSTOP);
    }

    internal static TMbcsByteType ByteTypeTest([In] AnsiString S, int Index)
    {
      int I;
      TMbcsByteType Result = TMbcsByteType.mbSingleByte;
      if (StringOperators.CompareString(System.Text.Encoding.Default.GetString (S.Data), "") != 0)
        if (Index == 1)
        {
          if ((LeadBytes[S.Data[0] >> 3] & (1 << (S.Data[0] & 7))) != 0) Result = TMbcsByteType.mbLeadByte;
        }
        else
        {
          I = Index - 1;
          while (I >= 1 && (LeadBytes[S.Data[I - 1] >> 3] & (1 << (S.Data[I - 1] & 7))) != 0) I--;
          if ((Index - I) % 2 == 0)
            Result = TMbcsByteType.mbTrailByte;
          else if ((LeadBytes[S.Data[Index - 1] >> 3] & (1 << (S.Data[Index - 1] & 7))) != 0) Result = TMbcsByteType.mbLeadByte;
        }
      return Result;
    }

    /// <summary>
    /// Without far-east support every byte is a single-byte character.
    /// </summary>
    public static TMbcsByteType ByteType([In] AnsiString S, int Index)
    {
      TMbcsByteType Result = TMbcsByteType.mbSingleByte;
      if (SysLocale.FarEast)
        Result = Elrevia.Vcl.SysUtils.Unit.ByteTypeTest(S, Index);
      return Result;
    }

    /// <summary>
    /// UTF-16 strings are treated as single units.
    /// </summary>
    public static TMbcsByteType ByteType([In] string S, int Index) => TMbcsByteType.mbSingleByte;

    /// <summary>
    /// Character count of the first MaxLen bytes, with MaxLen clamped to the byte length.
    /// </summary>
    public static int ByteToCharLen([In] AnsiString S, int MaxLen)
    {
      byte[] tmp_S_To_ByteArray = S.Data;
      if ((tmp_S_To_ByteArray != null ? tmp_S_To_ByteArray.Length : 0) < MaxLen) {
        byte[] tmp_S_To_ByteArray_1 = S.Data;
        MaxLen = tmp_S_To_ByteArray_1 != null ? tmp_S_To_ByteArray_1.Length : 0;
      }
      return ByteToCharIndex(S, MaxLen);
    }

    /// <summary>
    /// For UTF-16 text the result is the length capped at MaxLen.
    /// </summary>
    public static int ByteToCharLen([In] string S, int MaxLen)
    {
      int Result = S == null ? 0 : S.Length;
      if (Result > MaxLen)
        Result = MaxLen;
      return Result;
    }

    internal static void CountChars([In] AnsiString S, int MaxChars, ref int CharCount, ref int ByteCount)
    {
      int I, L;
      byte[] tmp_S_To_ByteArray = S.Data;
      L = tmp_S_To_ByteArray != null ? tmp_S_To_ByteArray.Length : 0;
      I = 1;
      CharCount = 1;
      while (I < L && CharCount < MaxChars)
      {
        CharCount++;
        if ((LeadBytes[S.Data[I - 1] >> 3] & (1 << (S.Data[I - 1] & 7))) != 0)
          I = Elrevia.Vcl.SysUtils.Unit.NextCharIndex(S, I);
        else
          I++;
      }
      if (CharCount == MaxChars)
        if (I < L)
          if ((LeadBytes[S.Data[I - 1] >> 3] & (1 << (S.Data[I - 1] & 7))) != 0)
            I = Elrevia.Vcl.SysUtils.Unit.NextCharIndex(S, I) - 1;
      ByteCount = I;
    }

    /// <summary>
    /// Bytes taken by the first MaxLen characters, MaxLen first clamped to the byte length; without
    /// far-east support one byte per character, and 0 for MaxLen of 0 or less.
    /// </summary>
    public static int CharToByteLen([In] AnsiString S, int MaxLen)
    {
      int Result = 0;
      int CharCount = default;
      byte[] tmp_S_To_ByteArray;
      if (MaxLen > 0)
      {
        int tmp_Result_0 = MaxLen;
        tmp_S_To_ByteArray = S.Data;
        if (tmp_Result_0 > (tmp_S_To_ByteArray != null ? tmp_S_To_ByteArray.Length : 0))
        {
          byte[] tmp_S_To_ByteArray_1 = S.Data;
          MaxLen = tmp_S_To_ByteArray_1 != null ? tmp_S_To_ByteArray_1.Length : 0;
        }
        if (SysLocale.FarEast)
        {
          Elrevia.Vcl.SysUtils.Unit.CountChars(S, MaxLen, ref CharCount, ref Result);
          int tmp_Result_2 = Result;
          byte[] tmp_S_To_ByteArray_2 = S.Data;
          if (tmp_Result_2 > (tmp_S_To_ByteArray_2 != null ? tmp_S_To_ByteArray_2.Length : 0))
          {
            byte[] tmp_S_To_ByteArray_3 = S.Data;
            Result = tmp_S_To_ByteArray_3 != null ? tmp_S_To_ByteArray_3.Length : 0;
          }
        }
        else
          Result = MaxLen;
      }
      return Result;
    }

    /// <summary>
    /// Two bytes per UTF-16 character, capped at MaxLen characters.
    /// </summary>
    public static int CharToByteLen([In] string S, int MaxLen) => ((S != null ? S.Length : 0) > MaxLen ? MaxLen << 1 : (S != null ? S.Length : 0) << 1);

    /// <summary>
    /// Number of the character that contains byte Index, 0 when Index is out of range; for [A, L,
    /// T, B] byte 3 lies in character 2.
    /// </summary>
    public static int ByteToCharIndex([In] AnsiString S, int Index)
    {
      int I;
      int Result = 0;
      byte[] tmp_S_To_ByteArray;
      if (Index > 0)
      {
        int tmp_Result_0 = Index;
        tmp_S_To_ByteArray = S.Data;
        if (tmp_Result_0 <= (tmp_S_To_ByteArray != null ? tmp_S_To_ByteArray.Length : 0))
        {
          Result = Index;
          if (SysLocale.FarEast)
          {
            I = 1;
            Result = 0;
            while (I <= Index)
            {
              if ((LeadBytes[S.Data[I - 1] >> 3] & (1 << (S.Data[I - 1] & 7))) != 0)
                I = Elrevia.Vcl.SysUtils.Unit.NextCharIndex(S, I);
              else
                I++;
              Result++;
            }
          }
        }
      }
      return Result;
    }

    public static int ByteToCharIndex([In] string S, int Index) => Index;

    /// <summary>
    /// The 1-based byte where character Index starts: the bytes of the first Index - 1 characters
    /// plus one. For [A, L, T, B] character 3 starts at byte 4; the result is 0 when S has fewer
    /// characters or Index is out of range.
    /// </summary>
    public static int CharToByteIndex([In] AnsiString S, int Index)
    {
      int CharCount = 0;
      int Result = 0;
      int ByteLen = S.Data != null ? S.Data.Length : 0;
      if (Index > 0 && Index <= ByteLen)
      {
        if (Index > 1 && SysLocale.FarEast)
        {
          Elrevia.Vcl.SysUtils.Unit.CountChars(S, Index - 1, ref CharCount, ref Result);
          if (CharCount >= Index - 1 && Result < ByteLen)
            Result++;
          else
            Result = 0;
        }
        else
          Result = Index;
      }
      return Result;
    }

    public static int CharToByteIndex([In] string S, int Index) => Index;

    /// <summary>
    /// Copies the text to unmanaged ANSI memory so CharNextA can measure the character at Index;
    /// the copy is freed even when the call throws.
    /// </summary>
    internal static int StrCharLength([In] AnsiString Str, int Index)
    {
      IntPtr P  = Marshal.StringToHGlobalAnsi(System.Text.Encoding.Default.GetString(Str.Data)) ;
      try
      {
        // Index is the 0-based offset of the character, as the callers lower it; the length is how
        // far CharNextA advances.
        IntPtr tempP = new IntPtr(P.ToInt64() + Index);
        return (int)((long)Elrevia.Vcl.Windows.Unit.CharNextA(tempP) - (long)tempP);
      }
      finally
      {
        Marshal.FreeHGlobal(P);
      }
    }

    /// <summary>
    /// Bytes in the character at the 1-based Index: 1 for a single byte, otherwise as CharNextA
    /// measures; an out-of-range Index triggers _Assert.
    /// </summary>
    public static int CharLength([In] AnsiString S, int Index)
    {
      int Result = 1;
      if (Index <= 0 || Index > (S.Data != null ? S.Data.Length : 0))
        Elrevia.Delphi.System.Unit._Assert ("Assertion failure",
          "C:\\Builds\\TP\\clr\\rtl\\Elrevia.Vcl.SysUtils.pas", 5159);
      if (SysLocale.FarEast && (LeadBytes[S.Data[Index - 1] >> 3] & (1 << (S.Data[Index - 1] & 7))) != 0)
        Result = Elrevia.Vcl.SysUtils.Unit.StrCharLength(S, Index - 1);
      return Result;
    }

    /// <summary>
    /// Two bytes per UTF-16 character, as in CharToByteLen.
    /// </summary>
    public static int CharLength([In] string S, int Index) => 2;

    /// <summary>
    /// Start of the next character: Index plus the length of a lead-byte character, else Index + 1.
    /// </summary>
    public static int NextCharIndex([In] AnsiString S, int Index)
    {
      int Result = Index + 1;
      if (Index <= 0 || Index > (S.Data != null ? S.Data.Length : 0))
        Elrevia.Delphi.System.Unit._Assert ("Assertion failure",
          "C:\\Builds\\TP\\clr\\rtl\\Elrevia.Vcl.SysUtils.pas", 5172);
      if (SysLocale.FarEast && (LeadBytes[S.Data[Index - 1] >> 3] & (1 << (S.Data[Index - 1] & 7))) != 0)
        Result = Index + Elrevia.Vcl.SysUtils.Unit.StrCharLength(S, Index - 1);
      return Result;
    }

    public static int NextCharIndex([In] string S, int Index) => Index + 1;

    /// <summary>
    /// Reads the locale's default ANSI code page as text through GetLocaleInfo and parses it; if
    /// that fails, the system ANSI code page from GetACP is used.
    /// </summary>
    internal static int LCIDToCodePage(uint ALcid)
    {
      StringBuilder Buffer = new StringBuilder(7);
      Elrevia.Vcl.Windows.Unit.GetLocaleInfo(ALcid, Elrevia.Vcl.Windows.Unit.LOCALE_IDEFAULTANSICODEPAGE,
        Buffer, Buffer.Capacity);
      return Elrevia.Vcl.SysUtils.Unit.StrToIntDef (Buffer.ToString(), (int)Elrevia.Vcl.Windows.Unit.GetACP ());
    }

    /// <summary>
    /// Marks every byte of the lead-byte ranges of the default locale's code page in LeadBytes.
    /// CPINFO lists up to six [low, high] pairs ended by a zero pair; a pair (0x81, 0x84) sets the
    /// bits of 0x81 through 0x84.
    /// </summary>
    internal static void GetLocaleCharsFromSystem()
    {
      Elrevia.Vcl.Windows._cpinfo AnsiCPInfo;
      Elrevia.Vcl.Windows.Unit.GetCPInfo((uint)Elrevia.Vcl.SysUtils.Unit.LCIDToCodePage(
        (uint)SysLocale.DefaultLCID), out AnsiCPInfo);
      for (int I = 0; I < 12 && (AnsiCPInfo.LeadByte[I] | AnsiCPInfo.LeadByte[I + 1]) != 0; I += 2)
        for (int J = AnsiCPInfo.LeadByte[I]; J <= AnsiCPInfo.LeadByte[I + 1]; J++)
          LeadBytes[J >> 3] |= (byte)(1 << (J & 7));
    }

    /// <summary>
    /// Takes DefaultLCID and the language IDs from the current culture, keeping fixed defaults when
    /// its LCID is 0. The language ID is the low 16 bits of the LCID: primary language in its low
    /// 10 bits, sublanguage above, so 0x0809 gives 9 and 2. NT with major version above 4 turns
    /// both multibyte flags on; older systems ask GetSystemMetrics.
    /// </summary>
    internal static void InitSysLocale()
    {
      SysLocale.DefaultLCID = 1033;
      SysLocale.PriLangID = 9;
      SysLocale.SubLangID = 1;
      uint UserLCID = (uint)Thread.CurrentThread.CurrentCulture.LCID;
      if (UserLCID != 0) SysLocale.DefaultLCID = (int)UserLCID;
      ushort SLangID = (ushort)UserLCID;
      if (SLangID != 0)
      {
        SysLocale.PriLangID = SLangID & 1023;
        SysLocale.SubLangID = SLangID >> 10;
      }
      if (Win32Platform == Elrevia.Vcl.Windows.Unit.VER_PLATFORM_WIN32_NT && Win32MajorVersion > 4)
      {
        SysLocale.MiddleEast = true;
        SysLocale.FarEast = true;
        GetLocaleCharsFromSystem();
      }
      else
      {
        SysLocale.MiddleEast = Elrevia.Vcl.Windows.Unit.GetSystemMetrics(Elrevia.Vcl.Windows.Unit.SM_MIDEASTENABLED) != 0;
        SysLocale.FarEast = (Elrevia.Vcl.Windows.Unit.GetSystemMetrics(Elrevia.Vcl.Windows.Unit.SM_DBCSENABLED) != 0);
        if (SysLocale.FarEast)
          GetLocaleCharsFromSystem();
      }
    }

    /// <summary>
    /// Fills the global format fields from the current thread's culture, translating the .NET
    /// patterns into Delphi syntax; the decimal and thousand separators are the currency ones. The
    /// globals reflect the culture only as it was at this call.
    /// </summary>
    public static void GetFormatSettings()
    {
      int I;
      NumberFormatInfo NFormat;
      DateTimeFormatInfo DTFormat;
      Elrevia.Vcl.SysUtils.Unit.InitSysLocale ();
      NFormat = Thread.CurrentThread.CurrentCulture.NumberFormat;
      CurrencyString = NFormat.CurrencySymbol;
      CurrencyFormat = (byte)NFormat.CurrencyPositivePattern;
      NegCurrFormat = (byte)NFormat.CurrencyNegativePattern;
      ThousandSeparator = NFormat.CurrencyGroupSeparator;
      DecimalSeparator = NFormat.CurrencyDecimalSeparator;
      CurrencyDecimals = (byte)NFormat.CurrencyDecimalDigits;
      DTFormat = Thread.CurrentThread.CurrentCulture.DateTimeFormat;
      DateSeparator = DTFormat.DateSeparator;
      ShortDateFormat = Elrevia.Vcl.SysUtils.Unit.ConvertClrDateTimeFormat(DTFormat.ShortDatePattern);
      LongDateFormat = Elrevia.Vcl.SysUtils.Unit.ConvertClrDateTimeFormat(DTFormat.LongDatePattern);
      TimeSeparator = DTFormat.TimeSeparator;
      TimeAMString = DTFormat.AMDesignator;
      TimePMString = DTFormat.PMDesignator;
      ShortTimeFormat = Elrevia.Vcl.SysUtils.Unit.ConvertClrDateTimeFormat(DTFormat.ShortTimePattern);
      LongTimeFormat = Elrevia.Vcl.SysUtils.Unit.ConvertClrDateTimeFormat(DTFormat.LongTimePattern);
      I = 0;
      // Writes into the existing arrays in place; 12 month and 7 day names are copied, and the
      // 13th .NET month name is ignored.
      do
      {
        Elrevia.Vcl.SysUtils.Unit.ShortMonthNames[I+1 - 1] = DTFormat.AbbreviatedMonthNames[I];
        Elrevia.Vcl.SysUtils.Unit.LongMonthNames[I+1 - 1] = DTFormat.MonthNames[I];
        I++;
      } while (I != 12);
      I = 0;
      do
      {
        Elrevia.Vcl.SysUtils.Unit.ShortDayNames[I+1 - 1] = DTFormat.AbbreviatedDayNames[I];
        Elrevia.Vcl.SysUtils.Unit.LongDayNames[I+1 - 1] = DTFormat.DayNames[I];
        I++;
      } while (I != 7);
      Elrevia.Vcl.SysUtils.Unit.ListSeparator = Thread.CurrentThread.CurrentCulture.TextInfo.ListSeparator;
    }

    /// <summary>
    /// Fills the same fields as GetFormatSettings into FormatSettings, from the culture of LCID
    /// when it is a valid installed locale and from the current culture otherwise; the record's
    /// name arrays must already exist.
    /// </summary>
    public static void GetLocaleFormatSettings(int LCID, ref TFormatSettings FormatSettings)
    {
      int I, X; CultureInfo Info;
      if ((int)Elrevia.Vcl.Windows.Unit.IsValidLocale((uint)LCID, Elrevia.Vcl.Windows.Unit.LCID_INSTALLED) != 0)
        X = LCID;
      else
        X = Thread.CurrentThread.CurrentCulture.LCID;
      Info = new CultureInfo (X);
      FormatSettings.CurrencyString = Info.NumberFormat.CurrencySymbol;
      FormatSettings.CurrencyFormat = (byte)Info.NumberFormat.CurrencyPositivePattern;
      FormatSettings.NegCurrFormat = (byte)Info.NumberFormat.CurrencyNegativePattern;
      FormatSettings.ThousandSeparator = Info.NumberFormat.CurrencyGroupSeparator;
      FormatSettings.DecimalSeparator = Info.NumberFormat.CurrencyDecimalSeparator;
      FormatSettings.CurrencyDecimals = (byte)Info.NumberFormat.CurrencyDecimalDigits;
      FormatSettings.DateSeparator = Info.DateTimeFormat.DateSeparator;
      FormatSettings.ShortDateFormat = Elrevia.Vcl.SysUtils.Unit.ConvertClrDateTimeFormat(Info.DateTimeFormat.ShortDatePattern);
      FormatSettings.LongDateFormat = Elrevia.Vcl.SysUtils.Unit.ConvertClrDateTimeFormat(Info.DateTimeFormat.LongDatePattern);
      FormatSettings.TimeSeparator = Info.DateTimeFormat.TimeSeparator;
      FormatSettings.TimeAMString = Info.DateTimeFormat.AMDesignator;
      FormatSettings.TimePMString = Info.DateTimeFormat.PMDesignator;
      FormatSettings.ShortTimeFormat = Elrevia.Vcl.SysUtils.Unit.ConvertClrDateTimeFormat(Info.DateTimeFormat.ShortTimePattern);
      FormatSettings.LongTimeFormat = Elrevia.Vcl.SysUtils.Unit.ConvertClrDateTimeFormat(Info.DateTimeFormat.LongTimePattern);
      I = 0;
      do
      {
        FormatSettings.ShortMonthNames[I+1 - 1] = Info.DateTimeFormat.AbbreviatedMonthNames[I];
        FormatSettings.LongMonthNames[I+1 - 1] = Info.DateTimeFormat.MonthNames[I];
        I++;
      } while (I != 12);
      I = 0;
      do
      {
        FormatSettings.ShortDayNames[I+1 - 1] = Info.DateTimeFormat.AbbreviatedDayNames[I];
        FormatSettings.LongDayNames[I+1 - 1] = Info.DateTimeFormat.DayNames[I];
        I++;
      } while (I != 7);
      FormatSettings.ListSeparator = Info.TextInfo.ListSeparator;
    }

    /// <summary>
    /// Mode splits into access bits 0 and 1 and the share nibble in bits 4 to 7; an access value of
    /// 3 returns null instead of a stream. fmOpenRead | fmShareDenyNone = 64 opens read access with
    /// share index 4. FileMode.Open makes File.Open throw for a missing file.
    /// </summary>
    public static FileStream FileOpen([In] string FileName, uint Mode)
    {
      FileStream Result = null;
      if ((Mode & 3) <= 2 && (Mode & 0xf0) >> 4 <= 64)
        Result = File.Open (Elrevia.Vcl.Windows.Unit.Native(FileName), FileMode.Open,
          AccessMode[Mode & 3], ShareMode[(Mode & 0xf0) >> 4]);
      return Result;
    }

    /// <summary>
    /// FileMode.Create makes a new file or truncates an existing one.
    /// </summary>
    public static FileStream FileCreate([In] string FileName) => File.Open (Elrevia.Vcl.Windows.Unit.Native(FileName), FileMode.Create);

    public static FileStream FileCreate([In] string FileName, int Rights) => Elrevia.Vcl.SysUtils.Unit.FileCreate (FileName);

    /// <summary>
    /// Reads up to Count bytes into the start of Buffer, Count clamped to the buffer size; returns
    /// the bytes read (0 at end of stream) or -1 for a null handle or nothing to read.
    /// </summary>
    public static int FileRead(FileStream Handle, ref byte[] Buffer, uint Count)
    {
      if (Count > (uint)(Buffer != null ? Buffer.Length : 0))
        Count = (uint)(Buffer != null ? Buffer.Length : 0);
      if (Handle != null && Count > 0)
        return Handle.Read (Buffer, 0, (int)Count);
      else
        return -1;
    }
    /// <summary>
    /// The typed overloads accept only a Count equal to the type's size in bytes, returning -1
    /// otherwise, and decode in the machine's byte order through BitConverter.
    /// </summary>
    public static int FileRead(FileStream Handle, ref bool Buffer, uint Count)
    {
      int Result;
      if (Count != 1)
        Result = -1;
      else
      {
        byte[] BoolBuf = new byte[Count];
        Result = Elrevia.Vcl.SysUtils.Unit.FileRead(Handle, ref BoolBuf, Count);
        Buffer = System.BitConverter.ToBoolean(BoolBuf, 0);
      }
      return Result;
    }
    public static int FileRead(FileStream Handle, ref char Buffer, uint Count)
    {
      int Result;
      if (Count != 2)
        Result = -1;
      else
      {
        byte[] CharBuf = new byte[Count];
        Result = Elrevia.Vcl.SysUtils.Unit.FileRead(Handle, ref CharBuf, Count);
        Buffer = System.BitConverter.ToChar(CharBuf, 0);
      }
      return Result;
    }
    public static int FileRead(FileStream Handle, ref double Buffer, uint Count)
    {
      int Result;
      if (Count != 8)
        Result = -1;
      else
      {
        byte[] DoubleBuf = new byte[Count];
        Result = Elrevia.Vcl.SysUtils.Unit.FileRead(Handle, ref DoubleBuf, Count);
        Buffer = System.BitConverter.ToDouble(DoubleBuf, 0);
      }
      return Result;
    }
    public static int FileRead(FileStream Handle, ref float Buffer, uint Count)
    {
      int Result;
      if (Count != 4)
        Result = -1;
      else
      {
        byte[] SingleBuf = new byte[Count];
        Result = Elrevia.Vcl.SysUtils.Unit.FileRead(Handle, ref SingleBuf, Count);
        Buffer = System.BitConverter.ToSingle(SingleBuf, 0);
      }
      return Result;
    }
    public static int FileRead(FileStream Handle, ref int Buffer, uint Count)
    {
      int Result;
      if (Count != 4)
        Result = -1;
      else
      {
        byte[] Int32Buf = new byte[Count];
        Result = Elrevia.Vcl.SysUtils.Unit.FileRead(Handle, ref Int32Buf, Count);
        Buffer = System.BitConverter.ToInt32(Int32Buf, 0);
      }
      return Result;
    }
    public static int FileRead(FileStream Handle, ref uint Buffer, uint Count)
    {
      int Result;
      if (Count != 4)
        Result = -1;
      else
      {
        byte[] UInt32Buf = new byte[Count];
        Result = Elrevia.Vcl.SysUtils.Unit.FileRead(Handle, ref UInt32Buf, Count);
        Buffer = System.BitConverter.ToUInt32(UInt32Buf, 0);
      }
      return Result;
    }
    public static int FileRead(FileStream Handle, ref short Buffer, uint Count)
    {
      int Result;
      if (Count != 2)
        Result = -1;
      else
      {
        byte[] Int16Buf = new byte[Count];
        Result = Elrevia.Vcl.SysUtils.Unit.FileRead(Handle, ref Int16Buf, Count);
        Buffer = System.BitConverter.ToInt16(Int16Buf, 0);
      }
      return Result;
    }
    public static int FileRead(FileStream Handle, ref ushort Buffer, uint Count)
    {
      int Result;
      if (Count != 2)
        Result = -1;
      else
      {
        byte[] UInt16Buf = new byte[Count];
        Result = Elrevia.Vcl.SysUtils.Unit.FileRead(Handle, ref UInt16Buf, Count);
        Buffer = System.BitConverter.ToUInt16(UInt16Buf, 0);
      }
      return Result;
    }
    public static int FileRead(FileStream Handle, ref long Buffer, uint Count)
    {
      int Result;
      if (Count != 8)
        Result = -1;
      else
      {
        byte[] Int64Buf = new byte[Count];
        Result = Elrevia.Vcl.SysUtils.Unit.FileRead(Handle, ref Int64Buf, Count);
        Buffer = System.BitConverter.ToInt64(Int64Buf, 0);
      }
      return Result;
    }
    /// <summary>
    /// Count is in bytes, decoded as UTF-16 when IsWide and with the default ANSI encoding
    /// otherwise; a Count that is negative as an int gives an empty buffer.
    /// </summary>
    public static int FileRead(FileStream Handle, ref string Buffer, uint Count, bool IsWide = false)
    {
      int Result;
      byte[] StringBuf = new byte[(int)Count < 0 ? 0 : (int)Count];
      Result = Elrevia.Vcl.SysUtils.Unit.FileRead(Handle, ref StringBuf, Count);
      if (IsWide)
        Buffer = System.Text.Encoding.Unicode.GetString(StringBuf);
      else
        Buffer = System.Text.Encoding.Default.GetString(StringBuf);
      return Result;
    }

    /// <summary>
    /// Returns how far the stream position moved, i.e. the bytes written, or -1 for a null handle
    /// or nothing to write.
    /// </summary>
    public static int FileWrite(FileStream Handle, [In] byte[] Buffer, uint Count)
    {
      if (Count > (uint)(Buffer != null ? Buffer.Length : 0))
      Count = (uint)(Buffer != null ? Buffer.Length : 0);
      if (Handle != null && Count > 0)
      {
        long X = Handle.Position;
        Handle.Write (Buffer, 0, (int)Count);
        return (int)(Handle.Position - X);
      }
      else
          return -1;
    }

    /// <summary>
    /// Typed writes mirror the typed reads: Count must equal the type's size.
    /// </summary>
    public static int FileWrite(FileStream Handle, [In] bool Buffer, uint Count)
    {
      if (Count != 1)
        return -1;
      else
          return Elrevia.Vcl.SysUtils.Unit.FileWrite(Handle, BitConverter.GetBytes (Buffer), Count);
    }
    public static int FileWrite(FileStream Handle, [In] char Buffer, uint Count)
    {
      if (Count != 2)
        return -1;
      else
          return Elrevia.Vcl.SysUtils.Unit.FileWrite(Handle, BitConverter.GetBytes (Buffer), Count);
    }
    public static int FileWrite(FileStream Handle, [In] double Buffer, uint Count)
    {
      if (Count != 8)
        return -1;
      else
          return Elrevia.Vcl.SysUtils.Unit.FileWrite(Handle, BitConverter.GetBytes (Buffer), Count);
    }
    public static int FileWrite(FileStream Handle, [In] float Buffer, uint Count)
    {
      if (Count != 4)
        return -1;
      else
          return Elrevia.Vcl.SysUtils.Unit.FileWrite(Handle, BitConverter.GetBytes (Buffer), Count);
    }
    public static int FileWrite(FileStream Handle, [In] int Buffer, uint Count)
    {
      if (Count != 4)
        return -1;
      else
          return Elrevia.Vcl.SysUtils.Unit.FileWrite(Handle, BitConverter.GetBytes (Buffer), Count);
    }
    public static int FileWrite(FileStream Handle, [In] uint Buffer, uint Count)
    {
      if (Count != 4)
        return -1;
      else
          return Elrevia.Vcl.SysUtils.Unit.FileWrite(Handle, BitConverter.GetBytes (Buffer), Count);
    }
    public static int FileWrite(FileStream Handle, [In] short Buffer, uint Count)
    {
      if (Count != 2)
        return -1;
      else
          return Elrevia.Vcl.SysUtils.Unit.FileWrite(Handle, BitConverter.GetBytes (Buffer), Count);
    }
    public static int FileWrite(FileStream Handle, [In] ushort Buffer, uint Count)
    {
      if (Count != 2)
        return -1;
      else
          return Elrevia.Vcl.SysUtils.Unit.FileWrite(Handle, BitConverter.GetBytes (Buffer), Count);
    }
    public static int FileWrite(FileStream Handle, [In] long Buffer, uint Count)
    {
      if (Count != 8)
        return -1;
      else
          return Elrevia.Vcl.SysUtils.Unit.FileWrite(Handle, BitConverter.GetBytes (Buffer), Count);
    }
    /// <summary>
    /// Count is in bytes of the encoded text, so for UTF-16 "abc" a Count of 4 writes "ab".
    /// </summary>
    public static int FileWrite(FileStream Handle, [In] string Buffer, uint Count, bool IsWide = false)
    {
      if (IsWide)
        return Elrevia.Vcl.SysUtils.Unit.FileWrite(Handle, System.Text.Encoding.Unicode.GetBytes (Buffer), Count);
      else
        return Elrevia.Vcl.SysUtils.Unit.FileWrite(Handle, System.Text.Encoding.Default.GetBytes (Buffer), Count);
    }

    /// <summary>
    /// Origin indexes SeekOrigins; this overload truncates the new position to int.
    /// </summary>
    public static int FileSeek(FileStream Handle, int Offset, int Origin) => (int)FileSeek(Handle, (long)Offset, Origin);

    public static long FileSeek(FileStream Handle, [In] long Offset, int Origin) => Handle.Seek(Offset, SeekOrigins[Origin]);

    public static void FileClose(FileStream Handle) => Handle.Close ();

    /// <summary>
    /// The date comes from the file's name through FileAge, i.e. the packed last-write time; -1 for
    /// no handle.
    /// </summary>
    public static int FileGetDate(FileStream Handle)
    {
      if (Handle == null)
        return -1;
      else
        return Elrevia.Vcl.SysUtils.Unit.FileAge(Handle.Name);
    }

    /// <summary>
    /// Sets the last write time from the TDateTime read as an OLE date; returns 0, or the HRESULT
    /// of the exception that occurred.
    /// </summary>
    public static int FileSetDate([In] string FileName, TDateTime ATimeStamp)
    {
      int Result = 0;
      try
      {
        File.SetLastWriteTime (Elrevia.Vcl.Windows.Unit.Native(FileName), DateTime.FromOADate (ATimeStamp));
      }
      catch (Exception E)
      {
        Result = ExceptionHelper.HResult (E);
      }
      return Result;
    }

    public static int FileSetDate([In] string FileName, int Age) => Elrevia.Vcl.SysUtils.Unit.FileSetDate (FileName, Elrevia.Vcl.SysUtils.Unit.FileDateToDateTime(Age));

    public static int FileSetDate(FileStream Handle, int Age)
    {
      if (Handle == null)
        return -1;
      else
        return Elrevia.Vcl.SysUtils.Unit.FileSetDate (Handle.Name, Age);
    }

    /// <summary>
    /// Skips entries carrying any excluded attribute, then fills F with the local last-write time
    /// packed as DOS date (high word) and time (low word), the low 32 bits of the size, the
    /// attributes and the name. Returns 0, or the last OS error when the search runs out.
    /// </summary>
    internal static int FindMatchingFile(ref TSearchRec F)
    {
      Elrevia.Vcl.Windows._FILETIME LocalFileTime;
      ushort LDate, LTime;
      while (((int)F.FindData.dwFileAttributes & F.ExcludeAttr) != 0)
        if ((int)Elrevia.Vcl.Windows.Unit.FindNextFile(F.FindHandle, out F.FindData) == 0)
          return (int)Elrevia.Vcl.Windows.Unit.GetLastError ();
      Elrevia.Vcl.Windows.Unit.FileTimeToLocalFileTime (ref F.FindData.ftLastWriteTime, out LocalFileTime);
      Elrevia.Vcl.Windows.Unit.FileTimeToDosDateTime (ref LocalFileTime, out LDate, out LTime);
      F.Time = Elrevia.Vcl.Windows.Unit.MakeLong (LTime, LDate);
      F.Size = (int)F.FindData.nFileSizeLow;
      F.Attr = (int)F.FindData.dwFileAttributes;
      F.Name = F.FindData.cFileName;
      return 0;
    }

    /// <summary>
    /// Attributes 2 to 16 not asked for are excluded: ExcludeAttr = ~Attr &amp; 30, so Attr 0 hides
    /// hidden, system, volume-ID and directory entries and faAnyFile shows them all. On a failed
    /// first match the handle is closed here; after success the caller ends the search with
    /// FindClose.
    /// </summary>
    public static int FindFirst([In] string Path, int Attr, ref TSearchRec F)
    {
      int Result;
      F.ExcludeAttr = (~Attr) & 30;
      F.FindHandle = (int)Elrevia.Vcl.Windows.Unit.FindFirstFile(Path, out F.FindData);
      if (F.FindHandle != -1)
      {
        Result = Elrevia.Vcl.SysUtils.Unit.FindMatchingFile(ref F);
        if (Result != 0)
          Elrevia.Vcl.SysUtils.Unit.FindClose(ref F);
      }
      else
          Result = (int)Elrevia.Vcl.Windows.Unit.GetLastError();
      return Result;
    }

    public static int FindNext(ref TSearchRec F)
    {
      int Result;
      if ((int)Elrevia.Vcl.Windows.Unit.FindNextFile(F.FindHandle, out F.FindData) != 0)
        Result = Elrevia.Vcl.SysUtils.Unit.FindMatchingFile(ref F);
      else
          Result = (int)Elrevia.Vcl.Windows.Unit.GetLastError();
      return Result;
    }

    /// <summary>
    /// Can be called twice: the handle is reset to -1 after closing.
    /// </summary>
    public static void FindClose(ref TSearchRec F)
    {
      if (F.FindHandle != -1)
      {
        Elrevia.Vcl.Windows.Unit.FindClose(F.FindHandle);
        F.FindHandle = -1;
      }
    }

    public static bool FileExists([In] string FileName) => File.Exists (Elrevia.Vcl.Windows.Unit.Native(FileName));

    /// <summary>
    /// Unpacks a DOS date/time: the high word holds year - 1980 (bits 9-15), month (5-8) and day
    /// (0-4); the low word hour (11-15), minute (5-10) and seconds / 2 (0-4). A low word of 0x63C5
    /// is 12:30:10.
    /// </summary>
    public static TDateTime FileDateToDateTime(int FileDate)
    {
      ushort Words = (ushort)FileDate;
      ushort LongRec = (ushort)((uint)FileDate >> 16);
      return (TDateTime)(Elrevia.Vcl.SysUtils.Unit.EncodeDate((ushort)((LongRec >> 9) + 1980),
        (ushort)((LongRec >> 5) & 15), (ushort)(LongRec & 31)) + Elrevia.Vcl.SysUtils.Unit.EncodeTime((ushort)(Words >> 11),
        (ushort)((Words >> 5) & 63), (ushort)((Words & 31) << 1), 0));
    }

    /// <summary>
    /// Packs a TDateTime the same way; years outside 1980 to 2107, which the 7-bit year field
    /// cannot hold, give 0, and halving drops an odd second.
    /// </summary>
    public static int DateTimeToFileDate(TDateTime ADateTime)
    {
      ushort H1, H2;
      ushort Y = 0, M = 0, D = 0;
      ushort H = 0, Min = 0, Sec = 0, Milli = 0;
      Elrevia.Vcl.SysUtils.Unit.DecodeDate(ADateTime, ref Y, ref M, ref D);
      if (Y < 1980 || Y > 2107)
        return 0;
      Elrevia.Vcl.SysUtils.Unit.DecodeTime(ADateTime, ref H, ref Min, ref Sec, ref Milli);
      H1 = (ushort)((Sec >> 1) | (Min << 5) | (H << 11));
      H2 = (ushort)(D | (M << 5) | ((Y - 1980) << 9));
      return H1 + (H2 << 16);
    }

    /// <summary>
    /// -1 for a missing file, else the local last write time packed by DateTimeToFileDate.
    /// </summary>
    public static int FileAge([In] string FileName)
    {
      if (!Elrevia.Vcl.SysUtils.Unit.FileExists(FileName))
        return -1;
      else
        return Elrevia.Vcl.SysUtils.Unit.DateTimeToFileDate((TDateTime)System.IO.File.GetLastWriteTime(Elrevia.Vcl.Windows.Unit.Native(FileName)).ToOADate());
    }

    /// <summary>
    /// The .NET FileAttributes value as int; its read-only, hidden, system, directory and archive
    /// bits line up with the fa constants.
    /// </summary>
    public static int FileGetAttr([In] string FileName) => (int)File.GetAttributes (Elrevia.Vcl.Windows.Unit.Native(FileName));

    /// <summary>
    /// 0 on success, else the HRESULT of the exception.
    /// </summary>
    public static int FileSetAttr([In] string FileName, int Attr)
    {
      int Result;
      try
      {
        File.SetAttributes (Elrevia.Vcl.Windows.Unit.Native(FileName), (FileAttributes)Attr);
        Result = 0;
      }
      catch (Exception E)
      {
        Result = ExceptionHelper.HResult (E);
      }
      return Result;
    }

    public static bool FileIsReadOnly([In] string FileName) => (Elrevia.Vcl.SysUtils.Unit.FileGetAttr(FileName) & Elrevia.Vcl.SysUtils.Unit.faReadOnly) != 0;

    public static bool FileSetReadOnly([In] string FileName, bool ReadOnly)
    {
      int Attr;
      Attr = Elrevia.Vcl.SysUtils.Unit.FileGetAttr(FileName);
      // The flag is set or cleared as ReadOnly asks; a file that already has it that way returns
      // true.
      if (((Attr & Elrevia.Vcl.SysUtils.Unit.faReadOnly) == 0) == ReadOnly)
        return Elrevia.Vcl.SysUtils.Unit.FileSetAttr(FileName, ReadOnly ? Attr | Elrevia.Vcl.SysUtils.Unit.faReadOnly : Attr & ~Elrevia.Vcl.SysUtils.Unit.faReadOnly) == 0 &&
          Elrevia.Vcl.SysUtils.Unit.FileIsReadOnly(FileName) == ReadOnly;
      else
          return true;
    }

    /// <summary>
    /// false when Delete throws; after a quiet Delete the file must also be gone. A file that was
    /// never there counts as deleted, since File.Delete does not throw for it.
    /// </summary>
    public static bool DeleteFile([In] string FileName)
    {
      bool Result = true;
      try
      {
        File.Delete (Elrevia.Vcl.Windows.Unit.Native(FileName));
      }
      catch (Exception)
      {
        Result = false;
      }
      if (Result)
        Result = !Elrevia.Vcl.SysUtils.Unit.FileExists(FileName);
      return Result;
    }

    /// <summary>
    /// false when OldName does not exist; exceptions from File.Move, such as for an existing
    /// NewName, reach the caller.
    /// </summary>
    public static bool RenameFile([In] string OldName, [In] string NewName)
    {
      bool Result = Elrevia.Vcl.SysUtils.Unit.FileExists(OldName);
      if (Result)
      {
        File.Move (Elrevia.Vcl.Windows.Unit.Native(OldName), Elrevia.Vcl.Windows.Unit.Native(NewName));
        Result = Elrevia.Vcl.SysUtils.Unit.FileExists(NewName);
      }
      return Result;
    }

    /// <summary>
    /// The last '.' counts only if no path delimiter follows it; otherwise Extension is appended to
    /// the whole name. "a.txt" with ".bak" gives "a.bak", and "dir.x\file" gives "dir.x\file.bak".
    /// </summary>
    public static string ChangeFileExt([In] string FileName, [In] string Extension)
    {
      int I = Elrevia.Vcl.SysUtils.Unit.LastDelimiter("." + PathDelims, FileName);
      if (I == 0 || FileName[I - 1] != '.')
        I = int.MaxValue;
      return StringOperators.CutWideString (FileName, 1, I - 1) + Extension;
    }

    /// <summary>
    /// Everything through the last delimiter, which is kept: "C:\a\b.txt" gives "C:\a\".
    /// </summary>
    public static string ExtractFilePath([In] string FileName)
    {
      int I = Elrevia.Vcl.SysUtils.Unit.LastDelimiter(PathDelims, FileName);
      return StringOperators.CutWideString (FileName, 1, I);
    }

    /// <summary>
    /// Like ExtractFilePath without the trailing delimiter, unless that delimiter follows the drive
    /// delimiter or another delimiter, where removing it would lose the root.
    /// </summary>
    public static string ExtractFileDir([In] string FileName)
    {
      int I = Elrevia.Vcl.SysUtils.Unit.LastDelimiter(PathDelims, FileName);
      if (I > 1 && FileName[I - 1] != DriveDelim && !Elrevia.Vcl.SysUtils.Unit.IsDelimiter(PathDelims, FileName, I - 1))
        I--;
      return StringOperators.CutWideString (FileName, 1, I);
    }

    /// <summary>
    /// "C:" for a drive path; for a UNC path the prefix stops before the delimiter after the share,
    /// so "\\srv\shr\dir" gives "\\srv\shr".
    /// </summary>
    public static string ExtractFileDrive([In] string FileName)
    {
      int Len = FileName == null ? 0 : FileName.Length;
      // "C:" for a drive path, "\\server\share" for a UNC path, else nothing.
      if (Len >= 2 && FileName[1] == DriveDelim)
        return FileName.Substring(0, 2);
      if (Len >= 2 && IsPathDelimiter(FileName, 1) && IsPathDelimiter(FileName, 2))
      {
        int J = 0, I = 3;
        // J counts delimiters after the leading pair; the loop stops on the second one or at the
        // last character.
        while (I < Len && J < 2)
        {
          if (IsPathDelimiter(FileName, I)) J++;
          if (J < 2) I++;
        }
        if (IsPathDelimiter(FileName, I)) I--;
        return FileName.Substring(0, I);
      }
      return "";
    }

    /// <summary>
    /// Everything after the last delimiter, or the whole name when there is none.
    /// </summary>
    public static string ExtractFileName([In] string FileName) => StringOperators.CutWideString (FileName, Elrevia.Vcl.SysUtils.Unit.LastDelimiter(PathDelims, FileName) + 1, int.MaxValue);

    /// <summary>
    /// Includes the dot: "a.tar.gz" gives ".gz", while a dot found only in a directory name gives
    /// "".
    /// </summary>
    public static string ExtractFileExt([In] string FileName)
    {
      int I = Elrevia.Vcl.SysUtils.Unit.LastDelimiter("." + PathDelims, FileName);
      return I > 0 && FileName[I - 1] == '.' ? StringOperators.CutWideString (FileName, I, int.MaxValue) : "";
    }

    public static string ExpandFileName([In] string FileName)
    {
      // As Windows names it (GetFullPathName): off Windows on the drive C:, this machine's root.
      StringBuilder Buffer = new StringBuilder(Elrevia.Vcl.Windows.Unit.MAX_PATH);
      Elrevia.Vcl.Windows.Unit.GetFullPathName(FileName, Elrevia.Vcl.Windows.Unit.MAX_PATH, Buffer, IntPtr.Zero);
      return Buffer.ToString();
    }

    /// <summary>
    /// Finds the on-disk spelling of a path. An existing path is an exact match; otherwise the
    /// parent directory is resolved first, recursively down to the drive root, and then entries
    /// starting with the name's first letter are compared. A case-exact entry returns at once.
    /// Case-insensitive hits are counted over two listings, the second with the first letter's case
    /// flipped, and more than one hit makes the result ambiguous. MatchFound may already hold the
    /// parent's outcome.
    /// </summary>
    public static string ExpandFileNameCase([In] string FileName, out TFilenameCaseMatch MatchFound)
    {
      int Count, FirstMatch;
      string Result;
      string[] Files;
      string Path, Name, UpperCaseMask;
      Result = Elrevia.Vcl.SysUtils.Unit.ExpandFileName(FileName);
      Path = Elrevia.Vcl.SysUtils.Unit.ExtractFilePath(Result);
      Name = Elrevia.Vcl.SysUtils.Unit.ExtractFileName(Result);
      MatchFound = TFilenameCaseMatch.mkNone;
      if (File.Exists(Elrevia.Vcl.Windows.Unit.Native(Result)) || Directory.Exists(Elrevia.Vcl.Windows.Unit.Native(Result))) // Exact match
      {
        MatchFound = TFilenameCaseMatch.mkExactMatch;
        return Result;
      }
      if (!Elrevia.Vcl.SysUtils.Unit.SameFileName(Path, Elrevia.Vcl.SysUtils.Unit.IncludeTrailingPathDelimiter(
        Elrevia.Vcl.SysUtils.Unit.ExtractFileDrive(Path))))
      {
        Path = Elrevia.Vcl.SysUtils.Unit.ExcludeTrailingPathDelimiter(Path);
        Path = Elrevia.Vcl.SysUtils.Unit.ExpandFileNameCase(Path, out MatchFound);
        // An unresolvable parent ends the search with the expanded name and mkNone.
        if (MatchFound == TFilenameCaseMatch.mkNone)
          return Result;
        Path = Elrevia.Vcl.SysUtils.Unit.IncludeTrailingPathDelimiter(Path);
      }
      Count = 0;
      FirstMatch = -1;
      // The listing is narrowed to entries starting with the name's first character; the mask's
      // case is flipped later for the second listing.
      UpperCaseMask = Convert.ToString(Name[0]) + "*";
      Files = Array.ConvertAll(Directory.GetFileSystemEntries(Elrevia.Vcl.Windows.Unit.Native(Path), UpperCaseMask), Elrevia.Vcl.SysUtils.Unit.ExtractFileName);
      for (int P = 0; P < (Files == null ? 0 : Files.Length); P++)
      {
        if (Elrevia.Vcl.SysUtils.Unit.SameStr (Name, Files[P]))
        {
          if (MatchFound != TFilenameCaseMatch.mkSingleMatch && MatchFound != TFilenameCaseMatch.mkAmbiguous)
            MatchFound = TFilenameCaseMatch.mkExactMatch;
          return System.String.Concat (Path, Name);
        }
        if (Elrevia.Vcl.SysUtils.Unit.WideSameText (Name, Files[P]))
        {
          Count++;
          if (FirstMatch < 0)
            FirstMatch = P;
        }
      }
      if (Count > 0)
      {
        Result = System.String.Concat (Path, Files[FirstMatch]);
        if (Count > 1)
        {
          MatchFound = TFilenameCaseMatch.mkAmbiguous;
          return Result;
        }
        MatchFound = TFilenameCaseMatch.mkSingleMatch;
      }
      // A first character with no case, such as a digit, gives no second listing.
      if (char.IsUpper (UpperCaseMask[0]))
        UpperCaseMask = char.ToLower (UpperCaseMask[0]) + UpperCaseMask.Substring (1);
      else if (char.IsLower (UpperCaseMask[0]))
        UpperCaseMask = char.ToUpper (UpperCaseMask[0]) + UpperCaseMask.Substring (1);
      else
        return Result;
      Files = Array.ConvertAll(Directory.GetFileSystemEntries(Elrevia.Vcl.Windows.Unit.Native(Path), UpperCaseMask), Elrevia.Vcl.SysUtils.Unit.ExtractFileName);
      for (int P = 0; P < (Files == null ? 0 : Files.Length); P++)
        if (Elrevia.Vcl.SysUtils.Unit.WideSameText (Name, Files[P]))
        {
          Count++;
          if (FirstMatch < 0)
            FirstMatch = P;
        }
      if (Count > 0)
      {
        // A single hit from the first listing is kept; only when that listing found none does the
        // second one supply the name. Count spans both listings, so one hit in each is ambiguous.
        if (MatchFound != TFilenameCaseMatch.mkSingleMatch)
          Result = System.String.Concat (Path, Files[FirstMatch]);
        if (Count > 1)
          MatchFound = TFilenameCaseMatch.mkAmbiguous;
        else
          MatchFound = TFilenameCaseMatch.mkSingleMatch;
      }
      return Result;
    }

    /// <summary>
    /// Asks WNetGetUniversalName for the UNC form of a mapped-drive path, using a 1024-byte buffer;
    /// on any failure the name is returned unchanged.
    /// </summary>
    internal static string GetUniversalName([In] string FileName)
    {
      string Result = FileName;
      IntPtr Buf;
      uint Size = 1024;
      Buf = Marshal.AllocHGlobal((int)Size);
      try
      {
        if (Elrevia.Vcl.Windows.Unit.WNetGetUniversalName(FileName, Elrevia.Vcl.Windows.Unit.UNIVERSAL_NAME_INFO_LEVEL,
          Buf, ref Size) == 0)
          Result = ((Elrevia.Vcl.Windows._UNIVERSAL_NAME_INFO)Marshal.PtrToStructure(Buf,
            typeof(Elrevia.Vcl.Windows._UNIVERSAL_NAME_INFO))).lpUniversalName;
      }
      finally
      {
        Marshal.FreeHGlobal(Buf);
      }
      return Result;
    }

    /// <summary>
    /// Only absolute drive-letter paths are converted; UNC and other paths stay as expanded.
    /// </summary>
    public static string ExpandUNCFileName([In] string FileName)
    {
      string Result;
      Result = Elrevia.Vcl.SysUtils.Unit.ExpandFileName(FileName);
      if ((Result == null ? 0 : Result.Length) >= 3 && (Result[1] == ':') &&
        Elrevia.Delphi.System.Unit.UpCase(Result[0]) >= 'A' && Elrevia.Delphi.System.Unit.UpCase(Result[0]) <= 'Z')
        Result = Elrevia.Vcl.SysUtils.Unit.GetUniversalName(Result);
      return Result;
    }

    /// <summary>
    /// Directory part without the drive: "C:\a\b\f.txt" gives "\a\b\".
    /// </summary>
    internal static string CutFirst([In] string FileName)
    {
      string Result = Elrevia.Vcl.SysUtils.Unit.ExtractFilePath(FileName) ?? "";
      string Drive = Elrevia.Vcl.SysUtils.Unit.ExtractFileDrive(FileName);
      int DriveLen = Drive == null ? 0 : Drive.Length;
      Result = DriveLen >= Result.Length ? "" : Result.Substring(DriveLen);
      return Result;
    }

    /// <summary>
    /// Relative path from BaseName's directory to DestName. The first loop extends D over the
    /// leading directory segments both paths share, compared case-insensitively; the second adds
    /// "..\" per remaining Base segment; then Dest's remaining directories and file name follow.
    /// "C:\a\b\x.txt" to "C:\a\c\y.txt" gives "..\c\y.txt"; different drives return DestName
    /// unchanged.
    /// </summary>
    public static string ExtractRelativePath([In] string BaseName, [In] string DestName)
    {
      int D, B, BaseLength, DestLength;
      string Result;
      if (Elrevia.Vcl.SysUtils.Unit.SameFileName(Elrevia.Vcl.SysUtils.Unit.ExtractFileDrive(BaseName), Elrevia.Vcl.SysUtils.Unit.ExtractFileDrive(DestName)))
      {
        string BasePath = Elrevia.Vcl.SysUtils.Unit.CutFirst (BaseName);
        string DestPath = Elrevia.Vcl.SysUtils.Unit.CutFirst (DestName);
        BaseLength = BasePath == null ? 0 : BasePath.Length;
        DestLength = DestPath == null ? 0 : DestPath.Length;
        D = 0;
        while (D < BaseLength - 1)
        {
          // B is the 0-based index of the next delimiter; the segment from D to B, delimiters
          // included, must match in DestPath as well.
          B = Elrevia.Vcl.StrUtils.Unit.PosEx(Convert.ToString(PathDelim), BasePath, D + 2) - 1;
          if (B <= D || B >= DestLength || string.Compare(BasePath, D, DestPath, D, B - D + 1, true) != 0)
            break;
          D = B;
        }
        int Delim = D;
        Result = "";
        while (D < BaseLength - 1)
        {
          B = Elrevia.Vcl.StrUtils.Unit.PosEx(Convert.ToString(PathDelim), BasePath, D + 2) - 1;
          if (B <= D)
            break;
          Result = Result + ".." + Convert.ToString(PathDelim);
          D = B;
        }
        if (Delim < DestLength - 1)
          Result = Result + StringOperators.CutWideString(DestPath, Delim + 2, int.MaxValue);
        Result = Result + Elrevia.Vcl.SysUtils.Unit.ExtractFileName(DestName);
      }
      else
        Result = DestName;
      return Result;
    }

    /// <summary>
    /// The Windows 8.3 short form of the path, read into a 260-character buffer.
    /// </summary>
    public static string ExtractShortPathName([In] string FileName)
    {
      StringBuilder Buffer = new StringBuilder(260);
      Elrevia.Vcl.Windows.Unit.GetShortPathName(FileName, Buffer, (uint)Buffer.Capacity);
      return Buffer.ToString();
    }

    /// <summary>
    /// Tries Name as given, then in each ';'-separated directory, skipping empty entries and adding
    /// a delimiter unless the entry ends with one or with the drive delimiter; "" when nothing
    /// exists. DirList "C:\bin;;D:" tries "C:\bin\Name" and then "D:Name".
    /// </summary>
    public static string FileSearch([In] string Name, [In] string DirList)
    {
      int I, J, K;
      char L;
      string Result = Name;
      I = 1;
      J = DirList == null ? 0 : DirList.Length;
      while (!Elrevia.Vcl.SysUtils.Unit.FileExists(Result))
      {
        while (I <= J && DirList[I - 1] == PathSep)
          I++;
        if (I > J)
          return "";
        K = I;
        while (I <= J && DirList[I - 1] != PathSep)
          I++;
        Result = StringOperators.CutWideString(DirList, K, I - K);
        L = Result[(Result == null ? 0 : Result.Length) - 1];
        if (L != DriveDelim && L != PathDelim)
          Result = Result + Convert.ToString(PathDelim);
        Result = Result + Name;
      }
      return Result;
    }

    public static bool DirectoryExists([In] string Directory) => System.IO.Directory.Exists (Elrevia.Vcl.Windows.Unit.Native(Directory));

    /// <summary>
    /// CreateDirectory makes all missing parents; the result reports whether the directory exists
    /// afterwards.
    /// </summary>
    public static bool ForceDirectories(string Dir)
    {
      DirectoryInfo Info = Directory.CreateDirectory(Elrevia.Vcl.Windows.Unit.Native(Dir));
      return Info != null && Info.Exists;
    }

    public static string GetCurrentDir() => Directory.GetCurrentDirectory ();

    /// <summary>
    /// Changes only to an existing directory, returning false otherwise.
    /// </summary>
    public static bool SetCurrentDir([In] string Dir)
    {
      bool Result = Directory.Exists (Elrevia.Vcl.Windows.Unit.Native(Dir));
      if (Result)
        Directory.SetCurrentDirectory (Elrevia.Vcl.Windows.Unit.Native(Dir));
      return Result;
    }

    /// <summary>
    /// Creates only the last level, unlike ForceDirectories: the parent must already exist.
    /// </summary>
    public static bool CreateDir([In] string Dir)
    {
      DirectoryInfo Info = Directory.GetParent(Elrevia.Vcl.Windows.Unit.Native(Dir));
      bool Result = Info != null && Info.Exists;
      if (Result)
      {
        Info = Directory.CreateDirectory(Elrevia.Vcl.Windows.Unit.Native(Dir));
        Result = Info != null && Info.Exists;
      }
      return Result;
    }

    /// <summary>
    /// Exceptions from Directory.Delete, e.g. for a non-empty directory without Recursive, reach
    /// the caller.
    /// </summary>
    public static bool RemoveDir([In] string Dir, bool Recursive = false)
    {
      bool Result = Directory.Exists (Elrevia.Vcl.Windows.Unit.Native(Dir));
      if (Result)
      {
        Directory.Delete (Elrevia.Vcl.Windows.Unit.Native(Dir), Recursive);
        Result = !Directory.Exists(Elrevia.Vcl.Windows.Unit.Native(Dir));
      }
      return Result;
    }

    /// <summary>
    /// 1-based; true for PathDelim or '/', false for out-of-range indexes.
    /// </summary>
    public static bool IsPathDelimiter([In] string S, int Index)
    {
      return !(Index <= 0 || Index > (S == null ? 0 : S.Length) || S[Index - 1] != PathDelim && S[Index - 1] != '/');
    }

    /// <summary>
    /// True when the character at the 1-based Index of S occurs in Delimiters.
    /// </summary>
    public static bool IsDelimiter([In] string Delimiters, [In] string S, int Index)
    {
      bool Result = false;
      if (Index > 0)
        if (Index <= (S == null ? 0 : S.Length))
          Result = Elrevia.Delphi.System.Unit.Pos(Convert.ToString(S[Index - 1]), Delimiters) >= 1;
      return Result;
    }
    public static string IncludeTrailingBackslash([In] string S) => Elrevia.Vcl.SysUtils.Unit.IncludeTrailingPathDelimiter (S);

    /// <summary>
    /// An empty string gets a lone delimiter, since index 0 is never a delimiter.
    /// </summary>
    public static string IncludeTrailingPathDelimiter([In] string S)
    {
      string Result = S;
      if (!Elrevia.Vcl.SysUtils.Unit.IsPathDelimiter(Result, (Result == null ? 0 : Result.Length)))
        Result = Result + Convert.ToString(PathDelim);
      return Result;
    }

    public static string ExcludeTrailingBackslash([In] string S) => Elrevia.Vcl.SysUtils.Unit.ExcludeTrailingPathDelimiter (S);

    public static string ExcludeTrailingPathDelimiter([In] string S)
    {
      string Result = S;
      if (Elrevia.Vcl.SysUtils.Unit.IsPathDelimiter(Result,  (Result == null ? 0 : Result.Length)))
        Result = Result.Substring(0, Result.Length - 1);
      return Result;
    }

    /// <summary>
    /// 1-based position of the last character of S found in Delimiters, or 0.
    /// </summary>
    public static int LastDelimiter([In] string Delimiters, [In] string S)
    {
      if (StringOperators.CompareString(S, null) != 0)
        return S.LastIndexOfAny(Elrevia.Vcl.StrUtils.Unit.CharArrayOf (Delimiters)) + 1;
      else
        return 0;
    }

    /// <summary>
    /// File names compare by lower-casing both and comparing culture-sensitively, so case never
    /// matters.
    /// </summary>
    public static int AnsiCompareFileName([In] AnsiString S1, [In] AnsiString S2) => Elrevia.Vcl.SysUtils.Unit.AnsiCompareStr(Elrevia.Vcl.SysUtils.Unit.AnsiLowerCaseFileName(S1),
        Elrevia.Vcl.SysUtils.Unit.AnsiLowerCaseFileName(S2));
    public static int AnsiCompareFileName([In] string S1, [In] string S2) => Elrevia.Vcl.SysUtils.Unit.WideCompareStr(Elrevia.Vcl.SysUtils.Unit.AnsiLowerCaseFileName(S1),
        Elrevia.Vcl.SysUtils.Unit.AnsiLowerCaseFileName(S2));

    public static bool SameFileName([In] string S1, [In] string S2) => Elrevia.Vcl.SysUtils.Unit.AnsiCompareFileName(S1, S2) == 0;

    public static AnsiString AnsiLowerCaseFileName([In] AnsiString S) => Elrevia.Vcl.SysUtils.Unit.AnsiLowerCase(S);

    public static string AnsiLowerCaseFileName([In] string S) => Elrevia.Vcl.SysUtils.Unit.WideLowerCase(S);

    public static AnsiString AnsiUpperCaseFileName([In] AnsiString S) => Elrevia.Vcl.SysUtils.Unit.AnsiUpperCase(S);

    public static string AnsiUpperCaseFileName([In] string S) => Elrevia.Vcl.SysUtils.Unit.WideUpperCase(S);

    /// <summary>
    /// Reworks a Delphi number format into a .NET one: only the first valid thousands comma inside
    /// each section's integer part is kept, and '%' is escaped.
    /// </summary>
    internal static string AdjustCommaInFormat([In] string Format)
    {
      int I;
      char Ch;
      bool Found, CommaUsed, Exponent;
      bool ThousandsArea = true;
      string result = Format;
      int CommaCount, AfterCommaPos;
      int Len = Format == null ? 0 : Format.Length;
      CommaCount = 0;
      AfterCommaPos = 0;
      Exponent = false;
      CommaUsed = false;
      Found = false;
      I = 1;
      // In "0.0," the comma lies after the point and is removed, leaving "0.0"; since a comma was
      // found but none kept, the step after the loop prefixes "#,", giving "#,0.0" with grouping
      // on. In "#,##0.00" the comma has digit placeholders on both sides and stays.
      while (I <= Len)
      {
        Ch = Format[I - 1];
        switch (Ch)
        {
        case '.' :    // end of thousands area
          ThousandsArea = false;
          break;
        case ';' :    // each section has its own thousands area and commas
          ThousandsArea = true;
          CommaUsed = false;
          break;
        case '"':
        case '\'':
          // Quoted text is skipped, so commas and percent signs inside it stay literal.
          do
            I++;
          while (I <= Len && Format[I - 1] != Ch);     // find ending " or '
          break;
        case 'E' : case 'e':
          Exponent = true;
          break;
        case ',' :     // only processes first set of commas in each section
          AfterCommaPos = I;
          Found = true;
          // A comma survives only in the integer part, once per section, with '0' or '#' on both
          // sides.
          if (!ThousandsArea || CommaUsed || I == 1 || (Format[I - 2] != '0' && Format[I - 2] != '#') ||
              I == Len || (Format[I] != '0' && Format[I] != '#'))
          {
            // CommaCount offsets the index because each removed comma shifts later positions in
            // the result left by one (and each inserted backslash right by one).
            result = result.Remove (I - CommaCount - 1, 1);
            CommaCount++;
          }
          else
            CommaUsed = true;
          break;
        case '%' :
          // The backslash makes .NET print a literal percent sign instead of scaling the value by
          // 100.
          result = result.Insert (Math.Min (Math.Max (I - CommaCount, 1), result.Length + 1) - 1, "\\");
          CommaCount--;
          break;
        }
        I++;
      }
      // Any comma, even a removed one, asks for thousands grouping: when none was kept and there
      // is no exponent, "#," goes at the front, or "#,#" at the last comma's position when the
      // format starts with other text.
      if (Found && !CommaUsed && !Exponent)
        if ((result[0] == '0') || (result[0] == '#'))
          result = "#," + result;
        else
          result = result.Insert (Math.Min (Math.Max (AfterCommaPos, 1), result.Length + 1) - 1, "#,#");
      return result;
    }

    /// <summary>
    /// Separators from the globals, the rest of the number format from the current culture.
    /// </summary>
    public static string FormatFloat([In] string Format, [Elrevia.Delphi.System.Extended()] double Value)
    {
      NumberFormatInfo NFormat = Thread.CurrentThread.CurrentCulture.NumberFormat.Clone () as NumberFormatInfo;
      NFormat.CurrencyDecimalSeparator = DecimalSeparator;
      NFormat.CurrencyGroupSeparator = ThousandSeparator;
      NFormat.NumberDecimalSeparator = DecimalSeparator;
      NFormat.NumberGroupSeparator = ThousandSeparator;
      return Elrevia.Vcl.SysUtils.Unit.FormatFloat (Format, Value, NFormat);
    }

    public static string FormatFloat([In] string Format, [Elrevia.Delphi.System.Extended()] double Value, [In] TFormatSettings FormatSettings)
    {
      NumberFormatInfo NFormat = Thread.CurrentThread.CurrentCulture.NumberFormat.Clone () as NumberFormatInfo;
      NFormat.CurrencyDecimalSeparator = FormatSettings.DecimalSeparator;
      NFormat.CurrencyGroupSeparator = FormatSettings.ThousandSeparator;
      NFormat.NumberDecimalSeparator = FormatSettings.DecimalSeparator;
      NFormat.NumberGroupSeparator = FormatSettings.ThousandSeparator;
      return Elrevia.Vcl.SysUtils.Unit.FormatFloat (Format, Value, NFormat);
    }

    /// <summary>
    /// The adjusted format goes to .NET custom numeric formatting, which also handles ';' sections.
    /// </summary>
    public static string FormatFloat([In] string Format, [Elrevia.Delphi.System.Extended()] double Value, IFormatProvider Provider) => Value.ToString (Elrevia.Vcl.SysUtils.Unit.AdjustCommaInFormat(Format), Provider);
    public static string FormatCurr([In] string Format, Elrevia.Delphi.System.Currency Value)
    {
      NumberFormatInfo NFormat = Thread.CurrentThread.CurrentCulture.NumberFormat.Clone () as NumberFormatInfo;
      NFormat.CurrencyDecimalSeparator = DecimalSeparator;
      NFormat.CurrencyGroupSeparator = ThousandSeparator;
      NFormat.NumberDecimalSeparator = DecimalSeparator;
      NFormat.NumberGroupSeparator = ThousandSeparator;
      return Elrevia.Vcl.SysUtils.Unit.FormatCurr (Format, Value, NFormat);
    }

    public static string FormatCurr([In] string Format, Elrevia.Delphi.System.Currency Value, [In] TFormatSettings FormatSettings)
    {
      NumberFormatInfo NFormat = Thread.CurrentThread.CurrentCulture.NumberFormat.Clone () as NumberFormatInfo;
      NFormat.CurrencyDecimalSeparator = FormatSettings.DecimalSeparator;
      NFormat.CurrencyGroupSeparator = FormatSettings.ThousandSeparator;
      NFormat.NumberDecimalSeparator = FormatSettings.DecimalSeparator;
      NFormat.NumberGroupSeparator = FormatSettings.ThousandSeparator;
      return Elrevia.Vcl.SysUtils.Unit.FormatCurr (Format, Value, NFormat);
    }
    /// <summary>
    /// Currency's own ToString applies the adjusted format.
    /// </summary>
    public static string FormatCurr([In] string Format, Elrevia.Delphi.System.Currency Value, IFormatProvider Provider) => Value.ToString (Elrevia.Vcl.SysUtils.Unit.AdjustCommaInFormat(Format), Provider);

    /// <summary>
    /// Throws EAbort with the localized operation-aborted text.
    /// </summary>
    public static void Abort() => throw new EAbort (LoadSysConst (Elrevia.Vcl.SysConst.Unit.SOperationAborted));

    public static void Beep() => Elrevia.Vcl.Windows.Unit.MessageBeep (Convert.ToUInt32(Elrevia.Vcl.Windows.Unit.MB_OK));

    /// <summary>
    /// Sets the structure size before GetVersionEx, which the API requires; if the call fails the
    /// Win32 fields keep their previous values.
    /// </summary>
    internal static void InitPlatformId()
    {
      Elrevia.Vcl.Windows._OSVERSIONINFO OSVersionInfo;
      OSVersionInfo = new Elrevia.Vcl.Windows._OSVERSIONINFO ();
      OSVersionInfo.dwOSVersionInfoSize = (uint)Marshal.SizeOf(OSVersionInfo.GetType ());
      if ((int)Elrevia.Vcl.Windows.Unit.GetVersionEx(ref OSVersionInfo) != 0)
      {
        Win32Platform = (int)OSVersionInfo.dwPlatformId;
        Win32MajorVersion = (int)OSVersionInfo.dwMajorVersion;
        Win32MinorVersion = (int)OSVersionInfo.dwMinorVersion;
        Win32BuildNumber = (int)OSVersionInfo.dwBuildNumber;
        Win32CSDVersion = OSVersionInfo.szCSDVersion;
      }
    }

    /// <summary>
    /// True when the OS version is at least AMajor.AMinor: asking for 6.1, versions 6.2 and 10.0
    /// pass and 6.0 fails.
    /// </summary>
    public static bool CheckOSVersion(int AMajor, int AMinor = 0)
    {
      return Win32MajorVersion > AMajor || Win32MajorVersion == AMajor && Win32MinorVersion >= AMinor;
    }

    public static bool CheckWin32Version(int AMajor, int AMinor = 0) => Elrevia.Vcl.SysUtils.Unit.CheckOSVersion(AMajor, AMinor);

    /// <summary>
    /// Returns the most significant version word of the file's fixed version info, major in the
    /// high 16 bits and minor in the low 16; uint.MaxValue when no version resource can be read.
    /// </summary>
    public static uint GetFileVersion([In] string AFileName)
    {
      uint Handle;
      uint Result = uint.MaxValue;
      uint FileVersionSize = Elrevia.Vcl.Windows.Unit.GetFileVersionInfoSize(AFileName, out Handle);
      if (FileVersionSize != 0)
      {
        IntPtr InfoPtr;
        uint InfoLen;
        byte[] Buf = new byte[(int)FileVersionSize < 0 ? 0 : (int)FileVersionSize];
        if ((int)Elrevia.Vcl.Windows.Unit.GetFileVersionInfo(AFileName, Handle, FileVersionSize, Buf) != 0 &&
          (int)Elrevia.Vcl.Windows.Unit.VerQueryValue(Buf, "\\", out InfoPtr, out InfoLen) != 0)
        {
          Elrevia.Vcl.Windows.tagVS_FIXEDFILEINFO FileInfo;
          FileInfo = (Elrevia.Vcl.Windows.tagVS_FIXEDFILEINFO)Marshal.PtrToStructure(InfoPtr,
            typeof(Elrevia.Vcl.Windows.tagVS_FIXEDFILEINFO));
          Result = FileInfo.dwFileVersionMS;
        }
      }
      return Result;
    }

    /// <summary>
    /// Throws when the current thread's apartment state differs from Model.
    /// </summary>
    public static void CheckThreadingModel(ApartmentState Model)
    {
      if (Thread.CurrentThread.ApartmentState != Model)
        throw new Exception(Format (LoadSysConst (Elrevia.Vcl.SysConst.Unit.SThreadingModel), (object)Model));
    }

    internal static void InitFileChars()
    {
      // The program's paths are Windows paths (backslashes, drive letters, ';' lists); '/' is
      // accepted as a delimiter too (PathDelims).
      PathDelim = '\\';
      DriveDelim = ':';
      PathSep = ';';
    }

    /// <summary>
    /// Atomic operations on the caller's variable; Increment and Decrement return the new value,
    /// Exchange the old one.
    /// </summary>
    public static int InterlockedIncrement(ref int Addend) => System.Threading.Interlocked.Increment(ref Addend);

    public static int InterlockedDecrement(ref int Addend) => System.Threading.Interlocked.Decrement(ref Addend);

    public static int InterlockedExchange(ref int Target, int Value) => System.Threading.Interlocked.Exchange(ref Target, Value);

    public static string GetEnvironmentVariable([In] string Name) => System.Environment.GetEnvironmentVariable (Name);
    /// <summary>
    /// GetDiskFreeSpaceEx on the drive's root "X:\"; the API's out order is bytes free to the
    /// caller, then total bytes.
    /// </summary>
    internal static LongBool InternalGetDiskSpace(char Drive, ref long TotalSpace, ref long FreeSpaceAvailable)
      => Elrevia.Vcl.Windows.Unit.GetDiskFreeSpaceEx(Convert.ToString(Drive) + ":\\", out FreeSpaceAvailable, out TotalSpace, IntPtr.Zero);

    /// <summary>
    /// A null root path asks about the disk of the current directory.
    /// </summary>
    internal static LongBool InternalGetDiskSpace(out long TotalSpace, out long FreeSpaceAvailable)
      => Elrevia.Vcl.Windows.Unit.GetDiskFreeSpaceEx(IntPtr.Zero, out FreeSpaceAvailable, out TotalSpace, IntPtr.Zero);

    /// <summary>
    /// Only the first character of Drive is used, so "C:\" means drive C.
    /// </summary>
    public static long DiskFree([In] string Drive) => Elrevia.Vcl.SysUtils.Unit.DiskFree (Drive[0]);

    /// <summary>
    /// Bytes free to the caller, or -1 when the query fails.
    /// </summary>
    public static long DiskFree(char Drive)
    {
      long Result = 0, temp = 0;
      if ((int)Elrevia.Vcl.SysUtils.Unit.InternalGetDiskSpace (Drive, ref temp, ref Result) == 0)
        Result = -1;
      return Result;
    }

    /// <summary>
    /// Drive numbers count from 1 for A, Drive + 64 being the letter code, so 3 means C; 0 means
    /// the current drive.
    /// </summary>
    public static long DiskFree(byte Drive)
    {
      long Result = -1;
      if (Drive > 0)
        Result = Elrevia.Vcl.SysUtils.Unit.DiskFree((char)(Drive + 64));
      else
      {
        long TotalSize;
        if (Drive == 0 && (int)Elrevia.Vcl.SysUtils.Unit.InternalGetDiskSpace(out TotalSize, out Result) == 0)
          Result = -1;
      }
      return Result;
    }

    public static long DiskSize([In] string Drive) => Elrevia.Vcl.SysUtils.Unit.DiskSize(Drive[0]);
    /// <summary>
    /// Total bytes of the drive, or -1 when the query fails.
    /// </summary>
    public static long DiskSize(char Drive)
    {
      long Result = 0, temp = 0;
      if ((int)Elrevia.Vcl.SysUtils.Unit.InternalGetDiskSpace(Drive, ref Result, ref temp) == 0)
        Result = -1;
      return Result;
    }

    public static long DiskSize(byte Drive)
    {
      long Result = -1;
      if (Drive > 0)
        Result = Elrevia.Vcl.SysUtils.Unit.DiskSize((char)(Drive + 64));
      else
      {
        long FreeBytes;
        if (Drive == 0 && (int)Elrevia.Vcl.SysUtils.Unit.InternalGetDiskSpace(out Result, out FreeBytes) == 0)
          Result = -1;
      }
      return Result;
    }

    /// <summary>
    /// Reports whether Instance is of the type IID names and, if so, returns the instance itself in
    /// Intf; otherwise Intf is null.
    /// </summary>
    public static bool Supports([In] object Instance, [In] RuntimeTypeHandle IID, out Object Intf)
    {
      bool Result = Type.GetTypeFromHandle(IID).IsInstanceOfType(Instance);
      if (Result)
      {
        Type intfType = Type.GetTypeFromHandle(IID);
        if (!intfType.IsInstanceOfType(Instance))
          throw (Exception)Elrevia.Delphi.System.Unit.IncompatibleTypes(Instance, intfType);
        Intf = Instance as Object;
      }
      else
        Intf = null;
      return Result;
    }

    public static bool Supports([In] object Instance, [In] RuntimeTypeHandle IID) => Type.GetTypeFromHandle(IID).IsInstanceOfType(Instance);

    /// <summary>
    /// Checks assignability from the class's instance type, so no instance is needed.
    /// </summary>
    public static bool Supports([In] _TClass AClass, [In] RuntimeTypeHandle IID) => Type.GetTypeFromHandle(IID).IsAssignableFrom(AClass.InstanceType ());

    /// <summary>
    /// Returns 0 (S_OK) after generating a new GUID.
    /// </summary>
    [return: Elrevia.Vcl.Windows.HRESULT()]
    public static int CreateGUID(out System.Guid Guid)
    {
      Guid = System.Guid.NewGuid ();
      return 0;
    }

    /// <summary>
    /// Accepts the formats the Guid(string) constructor accepts and throws on others; GUIDToString
    /// uses Guid's default form.
    /// </summary>
    public static Guid StringToGUID([In] string S) => new Guid (S);

    public static string GUIDToString([In] Guid GUID) => GUID.ToString ();

    public static bool IsEqualGUID([In] Guid guid1, [In] Guid guid2) => guid1.Equals (guid2);

    /// <summary>
    /// Reads one locale string into a 1024-character buffer.
    /// </summary>
    internal static string GetLocaleData(uint ID, uint Flag)
    {
      StringBuilder Result = new StringBuilder(1024);
      Elrevia.Vcl.Windows.Unit.GetLocaleInfo(ID, Flag, Result, Result.Capacity);
      return Result.ToString();
    }

    /// <summary>
    /// Created on first use and reused afterwards.
    /// </summary>
    public static TLanguages Languages()
    {
      if (FLanguages == null)
        FLanguages = new TLanguages ();
      return FLanguages;
    }

    /// <summary>
    /// Sets the process error mode only around LoadLibrary and restores the previous mode in
    /// finally, even when loading throws.
    /// </summary>
    [return: Elrevia.Vcl.Windows.HMODULE()]
    public static int SafeLoadLibrary([In] string Filename, uint ErrorMode = 0x00008000)
    {
      uint OldMode = Elrevia.Vcl.Windows.Unit.SetErrorMode(ErrorMode);
      try
      {
        return (int)Elrevia.Vcl.Windows.Unit.LoadLibrary(Filename);
      }
      finally
      {
        Elrevia.Vcl.Windows.Unit.SetErrorMode(OldMode);
      }
    }

    /// <summary>
    /// A three-letter name is matched case-insensitively against specific cultures'
    /// ThreeLetterWindowsLanguageName; other names compare only their first two letters with those
    /// of neutral cultures. The first match is returned, null when there is none or Lang is empty.
    /// </summary>
    internal static CultureInfo FindCultureByLangName([In] string Lang)
    {
      CultureInfo[] Infos;
      if (StringOperators.CompareString(Lang, "") != 0)
      {
        if ((Lang == null ? 0 : Lang.Length) == 3)
        {
          Infos = CultureInfo.GetCultures(CultureTypes.SpecificCultures);
          for (int I = 0; I < (Infos == null ? 0 : Infos.Length); I++)
            if (String.Compare(Infos[I].ThreeLetterWindowsLanguageName, Lang, true) == 0)
              return Infos[I];
        }
        else
        {
          Infos = CultureInfo.GetCultures(CultureTypes.NeutralCultures);
          for (int I = 0; I < (Infos == null ? 0 : Infos.Length); I++)
            if (String.Compare(Infos[I].ThreeLetterWindowsLanguageName, 0, Lang, 0, 2, true) == 0)
              return Infos[I];
        }
      }
      return null;
    }

    /// <summary>
    /// Runs once: looks for a language override under the Locales key of the current user, then of
    /// the local machine, first under the executable's path and then under the key's default value.
    /// The text is tried with FindCultureByLangName (only when there is no entry assembly) and then
    /// as a .NET culture name, ignoring failures. A found culture becomes the thread's UI culture;
    /// otherwise the current UI culture is recorded so the lookup is not repeated.
    /// </summary>
    internal static void InitLocaleOverride()
    {
      if (OverrideUICulture == null)
      {
        RegistryKey Key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\Elrevia\\Locales");
        if (Key == null)
          Key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software\\Elrevia\\Locales");
        if (Key != null)
        {
          object Lang;
          // With no entry assembly, the process's main module file name is the lookup key instead
          // of the assembly location.
          bool IsMainAsm = Assembly.GetEntryAssembly() == null;
          string EXEName;
          if (IsMainAsm)
            EXEName = Process.GetCurrentProcess().MainModule.FileName;
          else
            EXEName = Assembly.GetEntryAssembly().Location;
          Lang = Key.GetValue (EXEName);
          if (Lang == null) Lang = Key.GetValue (String.Empty);
          if (Lang is string && StringOperators.CompareString(Lang as string, "") != 0)
          {
            if (IsMainAsm)
              OverrideUICulture = FindCultureByLangName(Lang as string);
            if (OverrideUICulture == null)
            {
              try
              {
                OverrideUICulture = new CultureInfo (Lang as string);
              }
              catch (Exception)
              {
              }
            }
          }
        }
        if (OverrideUICulture == null)
          OverrideUICulture = Thread.CurrentThread.CurrentUICulture;
        else
        {
          if (!Thread.CurrentThread.CurrentUICulture.Equals (OverrideUICulture))
            Thread.CurrentThread.CurrentUICulture = OverrideUICulture;
        }
      }
    }

    /// <summary>
    /// Runs the setup in order: the OS version must be known before GetFormatSettings calls
    /// InitSysLocale, which reads it. InitLocaleOverride is only registered here as a callback for
    /// the runtime, not called.
    /// </summary>
    public static void UnitInitialization()
    {
      Elrevia.Delphi.System.Unit.TraditionalClassNames = true;
      Elrevia.Delphi.System.Unit.VCLInitLocaleOverride = new TVCLInitLocaleOverride (InitLocaleOverride);
      InitPlatformId ();
      InitFileChars ();
      GetFormatSettings ();
    }
  }
}
