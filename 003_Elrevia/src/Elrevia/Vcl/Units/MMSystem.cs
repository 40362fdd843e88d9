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
    /// CharSet.Auto picks the ANSI or wide entry point at run time. SetLastError lets callers read
    /// the error code after a failure.
    /// </summary>
    [DllImport("winmm.dll", EntryPoint="PlaySound", CharSet=CharSet.Auto, SetLastError=true), SuppressUnmanagedCodeSecurity] internal static extern LongBool PlaySound(string pszSound, [HMODULE] int hmod, uint fdwSound);
    [DllImport("winmm.dll", EntryPoint="sndPlaySound", CharSet=CharSet.Auto, SetLastError=true), SuppressUnmanagedCodeSecurity] internal static extern LongBool sndPlaySound(string lpszSoundName, uint uFlags);
    /// <summary>
    /// IntPtr overload of sndPlaySound, for passing a pointer such as a null or unmanaged buffer
    /// instead of a string.
    /// </summary>
    [DllImport("winmm.dll", EntryPoint="sndPlaySound", CharSet=CharSet.Auto, SetLastError=true), SuppressUnmanagedCodeSecurity] internal static extern LongBool sndPlaySound(IntPtr lpszSoundName, uint uFlags);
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
