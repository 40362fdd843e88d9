// Bare names of System types that live in Elrevia.Delphi.System (most references spell them so).
global using LongBool = Elrevia.Delphi.System.LongBool;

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
