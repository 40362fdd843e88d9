using System.Text;

namespace Elrevia.Delphi.Units
{
  /// <summary>The System unit's string routines. Pascal strings are 1-based; a null string is
  /// the empty string.</summary>
  public partial class System
  {
    /// <summary>The ANSI code page of the system (UTF-8 without a byte order mark where the system
    /// code page is UTF-8).</summary>
    public static readonly Encoding AnsiEncoding = Encoding.Default.CodePage == 65001 ? new UTF8Encoding(false) : Encoding.Default;

    public const string SInvalidFormatString = "Format string invalid or incompatible with argument";

    /// <summary>Ordinal (case-sensitive) comparison: negative, zero or positive.</summary>
    public static int WStrCmp(string S1, string S2) { return string.CompareOrdinal(S1 ?? "", S2 ?? ""); }
    public static int StrCompare(string S1, string S2) { return WStrCmp(S1, S2); }
    public static int CompareStr(string S1, string S2) { return WStrCmp(S1, S2); }

    /// <summary>Case-insensitive comparison of ASCII letters (other characters compare as is).</summary>
    public static int CompareText(string S1, string S2)
    {
      S1 = S1 ?? "";
      S2 = S2 ?? "";
      for (int I = 0; I < S1.Length && I < S2.Length; I++)
      {
        int D = UpCase(S1[I]) - UpCase(S2[I]);
        if (D != 0)
          return D;
      }
      return S1.Length - S2.Length;
    }

    /// <summary>Upper-cases a-z only.</summary>
    public static char UpCase(char C)
    {
      return C >= 'a' && C <= 'z' ? (char)(C - 32) : C;
    }

    /// <summary>The position (1-based) of the first Substr in S, 0 when absent or Substr is empty.</summary>
    public static int Pos(string Substr, string S)
    {
      if (string.IsNullOrEmpty(Substr) || S == null)
        return 0;
      return S.IndexOf(Substr, global::System.StringComparison.Ordinal) + 1;
    }

    /// <summary>Count characters of S from position Index (1-based); clipped to S.</summary>
    public static string Copy(string S, int Index, int Count)
    {
      int Len = S == null ? 0 : S.Length;
      if (Index < 1)
        Index = 1;
      if (Index > Len || Count <= 0)
        return "";
      if (Count > Len - Index + 1)
        Count = Len - Index + 1;
      return S.Substring(Index - 1, Count);
    }

    /// <summary>Removes Count characters from S at position Index (1-based); nothing when Index
    /// is outside S.</summary>
    public static void Delete(ref string S, int Index, int Count)
    {
      int Len = S == null ? 0 : S.Length;
      if (Index < 1 || Index > Len || Count <= 0)
        return;
      if (Count > Len - Index + 1)
        Count = Len - Index + 1;
      S = S.Remove(Index - 1, Count);
    }
    public static void DeleteChars(ref string S, int Index, int Count) { Delete(ref S, Index, Count); }

    /// <summary>Inserts Source into S before position Index (1-based, clipped to 1..Length+1).</summary>
    public static void Insert(string Source, ref string S, int Index)
    {
      S = S ?? "";
      if (Index < 1)
        Index = 1;
      if (Index > S.Length + 1)
        Index = S.Length + 1;
      S = S.Insert(Index - 1, Source ?? "");
    }

    /// <summary>SetLength of a string: cut to NewLength, or padded with Pad.</summary>
    public static void SetLength(ref string S, int NewLength, char Pad)
    {
      S = S ?? "";
      if (NewLength < 0)
        NewLength = 0;
      S = NewLength <= S.Length ? S.Substring(0, NewLength) : S.PadRight(NewLength, Pad);
    }

    public static string StringOfChar(char C, int Count)
    {
      return Count <= 0 ? "" : new string(C, Count);
    }

    public static string CharToString(char C) { return C.ToString(); }
    public static string CChar(char C) { return C.ToString(); }

    public static byte[] PlatformBytesOf(string S) { return AnsiEncoding.GetBytes(S ?? ""); }
    public static string StringOf(byte[] B) { return B == null ? "" : AnsiEncoding.GetString(B); }
    public static byte[] WideBytesOf(string S) { return Encoding.Unicode.GetBytes(S ?? ""); }
    public static string WideStringOf(byte[] B) { return B == null ? "" : Encoding.Unicode.GetString(B); }

    /// <summary>The text of a ShortString's data: a length byte, then the characters.</summary>
    public static string GetString(byte[] ShortData)
    {
      if (ShortData == null || ShortData.Length == 0)
        return "";
      return AnsiEncoding.GetString(ShortData, 1, global::System.Math.Min(ShortData[0], ShortData.Length - 1));
    }

    /// <summary>Stores S into a ShortString's data, cut to MaxLen characters.</summary>
    public static void setShortString(ref byte[] ShortData, int MaxLen, string S)
    {
      byte[] B = AnsiEncoding.GetBytes(S ?? "");
      int Len = global::System.Math.Min(B.Length, global::System.Math.Min(MaxLen, 255));
      if (ShortData == null || ShortData.Length < Len + 1)
        ShortData = new byte[Len + 1];
      ShortData[0] = (byte)Len;
      global::System.Array.Copy(B, 0, ShortData, 1, Len);
    }

    public static string getAnsiString2(byte[] Data) { return StringOf(Data); }
    public static byte[] setAnsiString2(string S) { return PlatformBytesOf(S); }

    /// <summary>Val for the integer types: the value of S, with ErrorCode 0, or the 1-based
    /// position of the first bad character. Accepts blanks, a sign and $ or 0x hex.</summary>
    public static long PrivStrToInt64(string S, ref int ErrorCode)
    {
      ulong U = ValUnsigned(S, ref ErrorCode, true, out bool Neg);
      return Neg ? -(long)U : (long)U;
    }
    public static int PrivStrToInt(string S, ref int ErrorCode) { return unchecked((int)PrivStrToInt64(S, ref ErrorCode)); }
    public static ulong PrivStrToUInt64(string S, ref int ErrorCode) { return ValUnsigned(S, ref ErrorCode, false, out bool Neg); }
    public static uint PrivStrToLongWord(string S, ref int ErrorCode) { return unchecked((uint)PrivStrToUInt64(S, ref ErrorCode)); }

    private static ulong ValUnsigned(string S, ref int ErrorCode, bool Signed, out bool Neg)
    {
      S = S ?? "";
      int I = 0;
      ulong Result = 0;
      Neg = false;
      while (I < S.Length && S[I] == ' ')
        I++;
      if (I < S.Length && (S[I] == '-' || S[I] == '+'))
      {
        Neg = S[I] == '-';
        I++;
      }
      int Base = 10;
      if (I < S.Length && S[I] == '$')
      {
        Base = 16;
        I++;
      }
      else if (I + 1 < S.Length && S[I] == '0' && (S[I + 1] == 'x' || S[I + 1] == 'X'))
      {
        Base = 16;
        I += 2;
      }
      int Start = I;
      for (; I < S.Length; I++)
      {
        int D = global::System.Uri.IsHexDigit(S[I]) ? global::System.Uri.FromHex(S[I]) : 99;
        if (D >= Base)
          break;
        Result = unchecked(Result * (ulong)Base + (ulong)D);
      }
      ErrorCode = I == Start || I < S.Length || (Neg && !Signed) ? I + 1 : 0;
      return ErrorCode == 0 ? Result : 0;
    }

    public static double Frac(double X) { return X - global::System.Math.Truncate(X); }
    public static double Int(double X) { return global::System.Math.Truncate(X); }
  }
}
