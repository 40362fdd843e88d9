/*
 * Declares the winmm.dll entry points for playing sounds, with sndPlaySound overloaded for a
 * marshalled string or a raw pointer.
 */
using System;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Runtime.InteropServices;
using System.Security;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl.Units
{
    internal class MMSystem
    {
        #region MMSystem_DLL_Externals

        /// <summary>
        /// CharSet.Auto binds the platform's preferred string variant. SetLastError keeps the Win32
        /// error for Marshal.GetLastWin32Error, and the security attribute skips the per-call
        /// permission stack walk.
        /// </summary>
        [DllImport("winmm.dll", CharSet = CharSet.Auto, SetLastError = true)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern LongBool PlaySound(
            string pszSound,
            [HMODULE] int hmod,
            /*DWORD*/ uint fdwSound
            );

        [DllImport("winmm.dll", CharSet = CharSet.Auto, SetLastError = true)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern LongBool sndPlaySound(
           string lpszSoundName,
           uint uFlags
        );

        /// <summary>
        /// Lets a caller pass zero or an unmanaged buffer instead of a name.
        /// </summary>
        [DllImport("winmm.dll", CharSet = CharSet.Auto, SetLastError = true)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern LongBool sndPlaySound(
           IntPtr lpszSoundName,
           uint uFlags
        );

        #endregion
    }
}
