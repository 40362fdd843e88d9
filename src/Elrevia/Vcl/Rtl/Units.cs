// The small RTL units the code calls: StrUtils and Math (this file), with their Units.X
// spellings. No namespace Elrevia.Vcl.Math is declared: it would capture `Math.Min` (System.Math)
// in every file inside namespace Elrevia.Vcl; the Math unit is Elrevia.Vcl.Units.Math.
namespace Elrevia.Vcl
{
  /// <summary>The options of StrUtils.SearchBuf (Delphi's set of TStringSearchOption).</summary>
  [System.Flags]
  public enum TStringSearchOptions : byte
  {
    soDown = 1,
    soMatchCase = 2,
    soWholeWord = 4,
  }
}

namespace Elrevia.Vcl.StrUtils
{
  using System;

  public class Unit
  {
    /// <summary>The 1-based position of SubStr in S at or after Offset; 0 when it is not there.</summary>
    public static int PosEx(string SubStr, string S, int Offset = 1)
    {
      if (string.IsNullOrEmpty(SubStr) || S == null || Offset < 1 || Offset > S.Length)
        return 0;
      return S.IndexOf(SubStr, Offset - 1, StringComparison.Ordinal) + 1;
    }

    public static char[] CharArrayOf(string S) => S == null ? new char[0] : S.ToCharArray();
    public static bool StartsStr(string ASubText, string AText) => (AText ?? "").StartsWith(ASubText ?? "", StringComparison.Ordinal);
    public static bool EndsStr(string ASubText, string AText) => (AText ?? "").EndsWith(ASubText ?? "", StringComparison.Ordinal);
    public static bool StartsText(string ASubText, string AText) => (AText ?? "").StartsWith(ASubText ?? "", StringComparison.CurrentCultureIgnoreCase);

    /// <summary>Finds SearchString in Buf after the selection (soDown) or before it; returns its
    /// 1-based position, or -1 when there is none. soWholeWord wants non-word characters (or the
    /// ends of Buf) on both sides.</summary>
    public static int SearchBuf(string Buf, int SelStart, int SelLength, string SearchString, TStringSearchOptions Options)
    {
      if (string.IsNullOrEmpty(Buf) || string.IsNullOrEmpty(SearchString))
        return -1;
      StringComparison Cmp = (Options & TStringSearchOptions.soMatchCase) != 0 ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
      bool Down = (Options & TStringSearchOptions.soDown) != 0, Whole = (Options & TStringSearchOptions.soWholeWord) != 0;
      int Len = SearchString.Length;
      int P = Down ? Math.Max(SelStart + SelLength, 0) : Math.Min(SelStart - Len, Buf.Length - Len);
      for (; Down ? P <= Buf.Length - Len : P >= 0; P += Down ? 1 : -1)
        if (string.Compare(Buf, P, SearchString, 0, Len, Cmp) == 0 &&
            (!Whole || ((P == 0 || !char.IsLetterOrDigit(Buf[P - 1])) && (P + Len == Buf.Length || !char.IsLetterOrDigit(Buf[P + Len])))))
          return P + 1;
      return -1;
    }
  }
}

namespace Elrevia.Vcl.Units
{
  /// <summary>The StrUtils unit class under its Units.StrUtils spelling.</summary>
  public class StrUtils : Elrevia.Vcl.StrUtils.Unit
  {
  }

  /// <summary>The Math unit: the routines the code calls.</summary>
  public class Math
  {
    public static int Min(int A, int B) => A < B ? A : B;
    public static long Min(long A, long B) => A < B ? A : B;
    public static double Min(double A, double B) => A < B ? A : B;
    public static int Max(int A, int B) => A > B ? A : B;
    public static long Max(long A, long B) => A > B ? A : B;
    public static double Max(double A, double B) => A > B ? A : B;
  }
}
