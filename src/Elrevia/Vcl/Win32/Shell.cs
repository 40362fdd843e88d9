// The declarations of the Delphi units ShellAPI, ShlObj and ActiveX (the parts the code uses):
// constants with their real values, records, callbacks, the COM interfaces IMalloc, IShellFolder,
// IEnumString, and the unit classes. The shell32/ole32 functions are under stubs/Win32.
global using _SHFILEINFO = Elrevia.Vcl.ShellAPI._SHFILEINFO;
global using _browseinfo = Elrevia.Vcl.ShlObj._browseinfo;
global using BFFCALLBACK = Elrevia.Vcl.ShlObj.BFFCALLBACK;
global using IMalloc = Elrevia.Vcl.ActiveX.IMalloc;
global using IShellFolder = Elrevia.Vcl.ShlObj.IShellFolder;
global using IEnumString = Elrevia.Vcl.ActiveX.IEnumString;
global using tagFORMATETC = Elrevia.Vcl.ActiveX.tagFORMATETC;
global using tagSTGMEDIUM = Elrevia.Vcl.ActiveX.tagSTGMEDIUM;

namespace Elrevia.Vcl.ShellAPI
{
  using System;
  using System.Runtime.InteropServices;
  using Elrevia.Delphi;

  [TUnitName("Elrevia.Vcl.ShellAPI")]
  public partial class Unit
  {
    /// <summary>
    /// Flag bits ORed into the flags of SHGetFileInfo; SHGFI_LARGEICON is 0, so a large icon is
    /// what is asked for whenever SHGFI_SMALLICON is left out, and SHGFI_SYSICONINDEX makes iIcon
    /// an index into the system image list.
    /// </summary>
    public const int SHGFI_LARGEICON = 0, SHGFI_SMALLICON = 1, SHGFI_OPENICON = 2, SHGFI_PIDL = 8,
      SHGFI_USEFILEATTRIBUTES = 0x10, SHGFI_ICON = 0x100, SHGFI_SYSICONINDEX = 0x4000;
    /// <summary>
    /// Error codes that ShellExecute can return; any result of 32 or less from it is a failure.
    /// </summary>
    public const int SE_ERR_FNF = 2, SE_ERR_ACCESSDENIED = 5, SE_ERR_NOASSOC = 31;
  }

  /// <summary>What SHGetFileInfo tells about a file; blittable (inline character buffers).</summary>
  [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
  public unsafe struct _SHFILEINFO
  {
    /// <summary>
    /// Icon handle, filled only when SHGFI_ICON is asked for; the caller then owns it and must
    /// release it with DestroyIcon.
    /// </summary>
    public uint hIcon;
    public int iIcon;
    public uint dwAttributes;
    /// <summary>
    /// Fixed inline buffer of 260 UTF-16 characters (MAX_PATH), so the record holds no reference
    /// and can be passed by pointer; it is read in an unsafe context up to its first null
    /// character, as is szTypeName below.
    /// </summary>
    public fixed char szDisplayName[260];
    public fixed char szTypeName[80];
  }
}

namespace Elrevia.Vcl.ShlObj
{
  using System;
  using System.Runtime.InteropServices;
  using Elrevia.Delphi;

  [TUnitName("Elrevia.Vcl.ShlObj")]
  public partial class Unit
  {
    public const int BIF_RETURNONLYFSDIRS = 1, BIF_EDITBOX = 0x10, BIF_VALIDATE = 0x20, BIF_NEWDIALOGSTYLE = 0x40,
      BIF_NONEWFOLDERBUTTON = 0x200, BIF_BROWSEINCLUDEFILES = 0x4000, BIF_SHAREABLE = 0x8000;
    /// <summary>
    /// Special-folder ids for the shell's folder lookups; each is a whole value, so only one is
    /// passed at a time.
    /// </summary>
    public const int CSIDL_DESKTOP = 0, CSIDL_PROGRAMS = 2, CSIDL_PERSONAL = 5, CSIDL_FAVORITES = 6, CSIDL_STARTUP = 7,
      CSIDL_RECENT = 8, CSIDL_SENDTO = 9, CSIDL_STARTMENU = 11, CSIDL_DESKTOPDIRECTORY = 16, CSIDL_DRIVES = 17,
      CSIDL_NETWORK = 18, CSIDL_NETHOOD = 19, CSIDL_FONTS = 20, CSIDL_TEMPLATES = 21, CSIDL_APPDATA = 26,
      CSIDL_LOCAL_APPDATA = 28, CSIDL_COMMON_APPDATA = 35, CSIDL_PROGRAM_FILES = 38;
  }

  /// <summary>The browse-for-folder callback (hwnd, message, lParam, lpData).</summary>
  public delegate int BFFCALLBACK([HWND] uint Wnd, uint uMsg, int lParam, int lpData);

  /// <summary>
  /// Record of the browse-for-folder dialog; CharSet.Auto decides how lpszTitle is marshalled, so
  /// it must agree with the character set of the call it is passed to.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
  public struct _browseinfo
  {
    [HWND] public uint hwndOwner;
    /// <summary>
    /// Item id list of the root to browse from; zero starts at the desktop.
    /// </summary>
    public IntPtr pidlRoot;
    /// <summary>
    /// Raw pointer to a caller-owned buffer of at least MAX_PATH characters that the dialog fills
    /// with the chosen name.
    /// </summary>
    public IntPtr pszDisplayName;
    [MarshalAs(UnmanagedType.LPTStr)] public string lpszTitle;
    public uint ulFlags;
    /// <summary>
    /// Marshalled as a native function pointer; the delegate must stay referenced until the dialog
    /// closes, or the collector can free it while the shell still calls it.
    /// </summary>
    [MarshalAs(UnmanagedType.FunctionPtr)] public BFFCALLBACK lpfn;
    public int lParam;
    public int iImage;
  }

  /// <summary>A folder of the shell name space (only ParseDisplayName is used).</summary>
  [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("000214E6-0000-0000-C000-000000000046")]
  public interface IShellFolder
  {
    /// <summary>
    /// Only the first method after IUnknown is declared, which works because COM calls by vtable
    /// slot; any added method must follow the real slot order. PreserveSig hands back the HRESULT
    /// instead of throwing, and ppidl comes from the shell allocator, to be freed through
    /// IMalloc.Free.
    /// </summary>
    [PreserveSig] [return: HRESULT]
    int ParseDisplayName([HWND] uint hwndOwner, IntPtr pbcReserved, [MarshalAs(UnmanagedType.LPWStr)] string lpszDisplayName,
      out uint pchEaten, out IntPtr ppidl, ref uint pdwAttributes);
  }
}

namespace Elrevia.Vcl.ActiveX
{
  using System;
  using System.Runtime.InteropServices;
  using Elrevia.Delphi;

  [TUnitName("Elrevia.Vcl.ActiveX")]
  public partial class Unit
  {
    public const int COINIT_APARTMENTTHREADED = 2;
  }

  /// <summary>The shell's task allocator (memory of item id lists).</summary>
  [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("00000002-0000-0000-C000-000000000046")]
  public interface IMalloc
  {
    [PreserveSig] IntPtr Alloc(int cb);
    [PreserveSig] IntPtr Realloc(IntPtr pv, int cb);
    [PreserveSig] void Free(IntPtr pv);
    [PreserveSig] int GetSize(IntPtr pv);
    [PreserveSig] int DidAlloc(IntPtr pv);
    [PreserveSig] void HeapMinimize();
  }

  /// <summary>An enumeration of strings (auto-completion sources).</summary>
  [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("00000101-0000-0000-C000-000000000046")]
  public interface IEnumString
  {
    /// <summary>
    /// rgelt needs room for celt strings, as SizeParamIndex ties its length to celt; S_FALSE means
    /// fewer than celt were fetched, and pceltFetched holds how many.
    /// </summary>
    [PreserveSig] [return: HRESULT]
    int Next(int celt, [Out, MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.LPWStr, SizeParamIndex = 0)] string[] rgelt, out int pceltFetched);
    [PreserveSig] [return: HRESULT] int Skip(int celt);
    [PreserveSig] [return: HRESULT] int Reset();
    [PreserveSig] [return: HRESULT] int Clone(out IEnumString ppenum);
  }

  [StructLayout(LayoutKind.Sequential)]
  public struct tagFORMATETC { public ushort cfFormat; public IntPtr ptd; public uint dwAspect; public int lindex; public uint tymed; }

  /// <summary>
  /// unionmember holds the handle or pointer of the medium named by tymed; when pUnkForRelease is
  /// set, ReleaseStgMedium releases it instead of freeing the medium itself.
  /// </summary>
  [StructLayout(LayoutKind.Sequential)]
  public struct tagSTGMEDIUM { public uint tymed; public IntPtr unionmember; public IntPtr pUnkForRelease; }
}

namespace Elrevia.Vcl.Units
{
  /// <summary>The unit classes of ShellAPI, ShlObj and ActiveX under their Delphi 8 spelling.</summary>
  public class ShellAPI : Elrevia.Vcl.ShellAPI.Unit { }
  public class ShlObj : Elrevia.Vcl.ShlObj.Unit { }
  public class ActiveX : Elrevia.Vcl.ActiveX.Unit { }
}
