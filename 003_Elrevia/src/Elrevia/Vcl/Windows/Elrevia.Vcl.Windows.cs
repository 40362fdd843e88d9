/*
 * Managed layout of the Win32 WIN32_FIND_DATA record, with fields laid out in declared order and
 * packed on 1-byte boundaries.
 */
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using Elrevia.Vcl.Windows;

namespace Elrevia.Vcl.Windows
{
  using Elrevia.Delphi;
  [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
  public struct _WIN32_FIND_DATA
  {
    public uint dwFileAttributes;
    public _FILETIME ftCreationTime;
    public _FILETIME ftLastAccessTime;
    public _FILETIME ftLastWriteTime;
    public uint nFileSizeHigh;
    public uint nFileSizeLow;
    public uint dwReserved0;
    public uint dwReserved1;
    /// <summary>
    /// CharSet.Auto marshals both names as Unicode or ANSI to match the platform. Each name is held
    /// inline as a fixed array of 260 or 14 characters.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
    public string cFileName;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 14)]
    public string cAlternateFileName;
    static _WIN32_FIND_DATA ()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Windows.Unit).TypeHandle);
    }
  } // _WIN32_FIND_DATA
} // Elrevia.Vcl.Windows
