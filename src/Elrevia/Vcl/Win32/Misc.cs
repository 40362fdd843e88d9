// The declarations of the smaller Win32 units the code uses: MMSystem (sound flags, the multimedia
// I/O record), UxTheme (its records), Dlgs, WinSpool, Mapi and TlHelp32 (unit classes and records).
global using _MMIOINFO = Elrevia.Vcl.MMSystem._MMIOINFO;
global using MapiMessage = Elrevia.Vcl.Mapi.MapiMessage;

namespace Elrevia.Vcl.MMSystem
{
  using System;
  using System.Runtime.InteropServices;

  public partial class Unit
  {
    public const int SND_ASYNC = 1, SND_NODEFAULT = 2, SND_LOOP = 8, SND_PURGE = 0x40, SND_ALIAS = 0x10000, SND_FILENAME = 0x20000;
    public const int MCIERR_UNRECOGNIZED_COMMAND = 261, MCIERR_FILE_NOT_FOUND = 275, MCIERR_DEVICE_NOT_READY = 276;
  }

  [StructLayout(LayoutKind.Sequential)]
  public struct _MMIOINFO
  {
    public uint dwFlags, fccIOProc;
    public IntPtr pIOProc;
    public uint wErrorRet, htask;
    public int cchBuffer;
    public IntPtr pchBuffer, pchNext, pchEndRead, pchEndWrite;
    public int lBufOffset, lDiskOffset;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)] public uint[] adwInfo;
    public uint dwReserved1, dwReserved2, hmmio;
  }
}

namespace Elrevia.Vcl.UxTheme
{
  using System.Runtime.InteropServices;

  public enum THEMESIZE { TS_MIN = 0, TS_TRUE = 1, TS_DRAW = 2 }

  public enum PROPERTYORIGIN { PO_STATE = 0, PO_PART = 1, PO_CLASS = 2, PO_GLOBAL = 3, PO_NOTFOUND = 4 }

  [StructLayout(LayoutKind.Sequential)]
  public struct _MARGINS { public int cxLeftWidth, cxRightWidth, cyTopHeight, cyBottomHeight; }

  [StructLayout(LayoutKind.Sequential)]
  public struct _INTLIST
  {
    public int iValueCount;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)] public int[] iValues;
  }
}

namespace Elrevia.Vcl.Dlgs
{
  using Elrevia.Delphi;

  /// <summary>The unit class of Dlgs (the control ids of the common dialog templates; the code
  /// names none of them).</summary>
  [TUnitName("Elrevia.Vcl.Dlgs")]
  public class Unit { }
}

namespace Elrevia.Vcl.WinSpool
{
  using System;
  using System.Runtime.InteropServices;

  /// <summary>The unit class of WinSpool (the program calls none of its functions).</summary>
  [Elrevia.Delphi.TUnitName("Elrevia.Vcl.WinSpool")]
  public class Unit { }

  /// <summary>The data of a printer notification: a buffer (cbBuf, pBuf), or two DWORDs in their place.</summary>
  [StructLayout(LayoutKind.Sequential)]
  public struct di { public uint cbBuf; public IntPtr pBuf; }
}

namespace Elrevia.Vcl.Mapi
{
  using System;
  using System.Runtime.InteropServices;

  [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
  public struct MapiMessage
  {
    public uint ulReserved;
    [MarshalAs(UnmanagedType.LPStr)] public string lpszSubject;
    [MarshalAs(UnmanagedType.LPStr)] public string lpszNoteText;
    [MarshalAs(UnmanagedType.LPStr)] public string lpszMessageType;
    [MarshalAs(UnmanagedType.LPStr)] public string lpszDateReceived;
    [MarshalAs(UnmanagedType.LPStr)] public string lpszConversationID;
    public uint flFlags;
    public IntPtr lpOriginator;
    public uint nRecipCount;
    public IntPtr lpRecips;
    public uint nFileCount;
    public IntPtr lpFiles;
  }
}

namespace Elrevia.Vcl.TlHelp32
{
  /// <summary>The unit class of TlHelp32 (the program names the unit; it calls none of its functions).</summary>
  [Elrevia.Delphi.TUnitName("Elrevia.Vcl.TlHelp32")]
  public class Unit { }
}

namespace Elrevia.Vcl.Units
{
  /// <summary>The unit class of UxTheme (the copy's, 001 UxTheme/Unit.cs) under its Delphi 8 spelling.</summary>
  public class UxTheme : Elrevia.Vcl.UxTheme.Unit { }
}
