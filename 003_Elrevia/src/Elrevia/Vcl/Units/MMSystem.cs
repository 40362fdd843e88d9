/*
 * Provides the sound-playing entry points, each of which forwards to PlaySoundStandIn, and
 * initializes the units it depends on.
 */
namespace Elrevia.Vcl.Units {
  using System;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;
  using System.Security;
  using Elrevia.Delphi;
  using Elrevia.Delphi.Units;
  using Elrevia.Vcl.Units;

  internal class MMSystem : Elrevia.Vcl.MMSystem.Unit {
    /// <summary>
    /// winmm's PlaySound and sndPlaySound, through their stand-in (stubs/Win32).
    /// </summary>
    internal static new LongBool PlaySound(string pszSound, [HMODULE] int hmod, uint fdwSound) => PlaySoundStandIn(pszSound, fdwSound);
    /// <summary>
    /// Passes the name and flags through unchanged.
    /// </summary>
    internal static LongBool sndPlaySound(string lpszSoundName, uint uFlags) => PlaySoundStandIn(lpszSoundName, uFlags);
    /// <summary>
    /// A zero pointer becomes a null name; otherwise the string is read from native memory using
    /// the platform's default character set.
    /// </summary>
    internal static LongBool sndPlaySound(IntPtr lpszSoundName, uint uFlags) => PlaySoundStandIn(lpszSoundName == IntPtr.Zero ? null : Marshal.PtrToStringAuto(lpszSoundName), uFlags);
    static MMSystem() {
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
      InitUnit();
    }

    internal static void InitUnit() {
    }
  }
}
