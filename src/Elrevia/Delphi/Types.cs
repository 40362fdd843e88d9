// Bare names of System types that live in Elrevia.Delphi.System (most references spell them so).
global using LongBool = Elrevia.Delphi.System.LongBool;
global using Currency = Elrevia.Delphi.System.Currency;
global using TDateTime = Elrevia.Delphi.System.TDateTime;
global using AnsiString = Elrevia.Delphi.System.AnsiString;
global using ShortString = Elrevia.Delphi.System.ShortString;
global using AnsiChar = Elrevia.Delphi.System.AnsiChar;

namespace Elrevia.Delphi
{
  /// <summary>The flags of a package (TPackageAttribute); bit n is TPackageFlag ordinal n.</summary>
  [global::System.Flags]
  public enum TPackageFlags : byte
  {
    pf_NeverBuild = 1,
    pf_DesignOnly = 2,
    pf_RunOnly = 4,
    pfDuplicateEnable = 8,
  }
}

namespace Elrevia.Delphi.System
{
  /// <summary>The 32-bit Win32 BOOL: 0 is false, any other value (all bits: -1) is true.</summary>
  [TSubrange, TInt32Subrange(-2147483648, 2147483647, typeof(LongBool))]
  public enum LongBool : int
  {
    MinValue = 0,
    MaxValue = -1,
    False = 0,
    True = -1,
  }
}

namespace Elrevia.Delphi.System
{
  /// <summary>A byte (ANSI) string: Data holds its characters in the ANSI code page.</summary>
  public struct AnsiString
  {
    public byte[] Data;

    public static implicit operator AnsiString(string S) { AnsiString A; A.Data = Elrevia.Delphi.Units.System.PlatformBytesOf(S); return A; }
    public static implicit operator string(AnsiString A) { return Elrevia.Delphi.Units.System.StringOf(A.Data); }
    public override string ToString() { return this; }
  }

  /// <summary>A short string: Data[0] is the length, then up to 255 ANSI characters.</summary>
  public struct ShortString
  {
    public byte[] Data;

    public override string ToString() { return Elrevia.Delphi.Units.System.GetString(Data); }
  }

  /// <summary>An ANSI (one-byte) character.</summary>
  [TSubrange, TUnsignedSubrange(0, 255, typeof(AnsiChar))]
  public enum AnsiChar : byte
  {
    MinValue = 0,
    MaxValue = 255,
  }

  /// <summary>A method pointer (the value of an event): the method and the object it is bound to.</summary>
  public struct TMethod
  {
    public global::System.Reflection.MethodInfo Code;
    public object Data;

    public bool IsEmpty() { return Code == null; }

    public static explicit operator TMethod(global::System.Delegate D)
    {
      TMethod M = default(TMethod);
      if (D != null)
      {
        M.Code = D.Method;
        M.Data = D.Target;
      }
      return M;
    }
  }
}
