// The declarations of the Delphi unit CommDlg (common dialogs): flags with their real values and
// the dialog records. The comdlg32 functions themselves are under stubs/Win32.
global using tagOFN = Elrevia.Vcl.CommDlg.tagOFN;
global using _OFNOTIFY = Elrevia.Vcl.CommDlg._OFNOTIFY;
global using _OFNOTIFYEX = Elrevia.Vcl.CommDlg._OFNOTIFYEX;
global using tagPD = Elrevia.Vcl.CommDlg.tagPD;
global using tagDEVNAMES = Elrevia.Vcl.CommDlg.tagDEVNAMES;
global using tagCHOOSEFONT = Elrevia.Vcl.CommDlg.tagCHOOSEFONT;
global using tagCHOOSECOLOR = Elrevia.Vcl.CommDlg.tagCHOOSECOLOR;
global using tagFINDREPLACE = Elrevia.Vcl.CommDlg.tagFINDREPLACE;

namespace Elrevia.Vcl.CommDlg
{
  using System;
  using System.Runtime.InteropServices;
  using Elrevia.Delphi;

  [TUnitName("Elrevia.Vcl.CommDlg")]
  public partial class Unit
  {
    /// <summary>
    /// OFN_* bits go in tagOFN.Flags and are or-ed together. For example, OFN_PATHMUSTEXIST |
    /// OFN_FILEMUSTEXIST gives 0x1800.
    /// </summary>
    public const int OFN_OVERWRITEPROMPT = 2, OFN_NOCHANGEDIR = 8, OFN_ALLOWMULTISELECT = 0x200, OFN_PATHMUSTEXIST = 0x800,
      OFN_FILEMUSTEXIST = 0x1000, OFN_CREATEPROMPT = 0x2000, OFN_NODEREFERENCELINKS = 0x100000;
    /// <summary>
    /// CDN_* are negative notification codes that arrive in _OFNOTIFY.hdr.code while a hook is
    /// installed.
    /// </summary>
    public const int CDN_INITDONE = -601, CDN_SELCHANGE = -602, CDN_FOLDERCHANGE = -603, CDN_FILEOK = -606,
      CDN_TYPECHANGE = -607, CDN_INCLUDEITEM = -608;
    /// <summary>
    /// CC_* bits go in tagCHOOSECOLOR.Flags. CC_RGBINIT makes the dialog start from rgbResult.
    /// </summary>
    public const int CC_RGBINIT = 1, CC_FULLOPEN = 2, CC_PREVENTFULLOPEN = 4, CC_ENABLEHOOK = 0x10,
      CC_ENABLETEMPLATE = 0x20, CC_SOLIDCOLOR = 0x80;
    /// <summary>
    /// CF_* bits go in tagCHOOSEFONT.Flags. CF_LIMITSIZE makes nSizeMin and nSizeMax take effect.
    /// </summary>
    public const int CF_INITTOLOGFONTSTRUCT = 0x40, CF_EFFECTS = 0x100, CF_ANSIONLY = 0x400, CF_LIMITSIZE = 0x2000,
      CF_FIXEDPITCHONLY = 0x4000, CF_FORCEFONTEXIST = 0x10000;
    /// <summary>
    /// FR_* bits go in tagFINDREPLACE.Flags. Some are set by the caller (FR_DOWN, FR_HIDE*), while
    /// the dialog reports others (FR_FINDNEXT, FR_REPLACE, FR_DIALOGTERM) when it notifies its
    /// owner.
    /// </summary>
    public const int FR_DOWN = 1, FR_WHOLEWORD = 2, FR_MATCHCASE = 4, FR_FINDNEXT = 8, FR_REPLACE = 0x10, FR_REPLACEALL = 0x20,
      FR_DIALOGTERM = 0x40, FR_ENABLEHOOK = 0x100, FR_ENABLETEMPLATE = 0x200, FR_NOUPDOWN = 0x400, FR_NOMATCHCASE = 0x800,
      FR_NOWHOLEWORD = 0x1000, FR_HIDEUPDOWN = 0x4000, FR_HIDEMATCHCASE = 0x8000, FR_HIDEWHOLEWORD = 0x10000;
    /// <summary>
    /// The name passed to RegisterWindowMessage to get the message number through which a
    /// find/replace dialog notifies its owner.
    /// </summary>
    public const string FINDMSGSTRING = "commdlg_FindReplace";
  }

  /// <summary>The open/save dialog record. lpstrFilter points to the description/pattern pairs, each
  /// ended by a zero, with a zero after the last; lpstrFile is a buffer of nMaxFile characters that
  /// receives the chosen name (or, with multiple selection, the folder and the names, zero-separated).</summary>
  [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
  public struct tagOFN
  {
    /// <summary>
    /// Must hold the marshalled size of this record before the dialog is called.
    /// </summary>
    public uint lStructSize;
    [HWND] public uint hWndOwner;
    [HINST] public uint hInstance;
    public IntPtr lpstrFilter;
    public IntPtr lpstrCustomFilter;
    public uint nMaxCustFilter, nFilterIndex;
    /// <summary>
    /// An IntPtr rather than a string because the dialog writes the result into this buffer.
    /// nMaxFile counts characters, not bytes.
    /// </summary>
    public IntPtr lpstrFile;
    public uint nMaxFile;
    public IntPtr lpstrFileTitle;
    public uint nMaxFileTitle;
    [MarshalAs(UnmanagedType.LPTStr)] public string lpstrInitialDir;
    [MarshalAs(UnmanagedType.LPTStr)] public string lpstrTitle;
    public uint Flags;
    /// <summary>
    /// Character offsets into the text at lpstrFile. For "C:\dir\a.txt", nFileOffset is 7 (the 'a')
    /// and nFileExtension is 9 (the 't').
    /// </summary>
    public ushort nFileOffset, nFileExtension;
    [MarshalAs(UnmanagedType.LPTStr)] public string lpstrDefExt;
    public int lCustData;
    /// <summary>
    /// The delegate is turned into a function pointer, so it has to stay reachable for as long as
    /// the dialog can call it.
    /// </summary>
    [MarshalAs(UnmanagedType.FunctionPtr)] public TFNCommDlgHook lpfnHook;
    [MarshalAs(UnmanagedType.LPTStr)] public string lpTemplateName;
    public IntPtr pvReserved;
    public uint dwReserved, FlagsEx;
  }

  /// <summary>
  /// lpOFN points to the tagOFN the dialog was opened with, and is read with
  /// Marshal.PtrToStructure.
  /// </summary>
  [StructLayout(LayoutKind.Sequential)]
  public struct _OFNOTIFY { public Elrevia.Vcl.Windows.tagNMHDR hdr; public IntPtr lpOFN; public IntPtr pszFile; }
  [StructLayout(LayoutKind.Sequential)]
  public struct _OFNOTIFYEX { public Elrevia.Vcl.Windows.tagNMHDR hdr; public IntPtr lpOFN; public IntPtr psf; public IntPtr pidl; }

  /// <summary>
  /// Pack = 1 puts hInstance directly after the five ushort page fields, with no padding between
  /// them.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
  public struct tagPD
  {
    public uint lStructSize;
    [HWND] public uint hWndOwner;
    /// <summary>
    /// Global memory handles held as int; hDevNames leads to a block that starts with a
    /// tagDEVNAMES.
    /// </summary>
    public int hDevMode, hDevNames;
    [HDC] public uint hDC;
    public uint Flags;
    public ushort nFromPage, nToPage, nMinPage, nMaxPage, nCopies;
    [HINST] public uint hInstance;
    public int lCustData;
    [MarshalAs(UnmanagedType.FunctionPtr)] public TFNCommDlgHook lpfnPrintHook;
    [MarshalAs(UnmanagedType.FunctionPtr)] public TFNCommDlgHook lpfnSetupHook;
    [MarshalAs(UnmanagedType.LPTStr)] public string lpPrintTemplateName;
    [MarshalAs(UnmanagedType.LPTStr)] public string lpSetupTemplateName;
    public uint hPrintTemplate, hSetupTemplate;
  }

  /// <summary>The header of a DEVNAMES block: offsets (in characters) of the three names that follow.</summary>
  [StructLayout(LayoutKind.Sequential)]
  public struct tagDEVNAMES { public ushort wDriverOffset, wDeviceOffset, wOutputOffset, wDefault; }

  [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
  public struct tagCHOOSEFONT
  {
    public uint lStructSize;
    [HWND] public uint hWndOwner;
    [HDC] public uint hDC;
    /// <summary>
    /// Points to a LOGFONT record that the dialog reads with CF_INITTOLOGFONTSTRUCT and fills on
    /// return.
    /// </summary>
    public IntPtr lpLogFont;
    public int iPointSize;
    public uint Flags;
    public uint rgbColors;
    public int lCustData;
    [MarshalAs(UnmanagedType.FunctionPtr)] public TFNCommDlgHook lpfnHook;
    [MarshalAs(UnmanagedType.LPTStr)] public string lpTemplateName;
    [HINST] public uint hInstance;
    [MarshalAs(UnmanagedType.LPTStr)] public string lpszStyle;
    public ushort nFontType, wReserved;
    public int nSizeMin, nSizeMax;
  }

  [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
  public struct tagCHOOSECOLOR
  {
    public uint lStructSize;
    [HWND] public uint hWndOwner;
    [HINST] public uint hInstance;
    public uint rgbResult;
    /// <summary>
    /// Points to an array of 16 COLORREF values that the dialog reads and updates.
    /// </summary>
    public IntPtr lpCustColors;
    public uint Flags;
    public int lCustData;
    [MarshalAs(UnmanagedType.FunctionPtr)] public TFNCommDlgHook lpfnHook;
    [MarshalAs(UnmanagedType.LPTStr)] public string lpTemplateName;
  }

  [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
  public struct tagFINDREPLACE
  {
    public uint lStructSize;
    [HWND] public uint hWndOwner;
    [HINST] public uint hInstance;
    public uint Flags;
    /// <summary>
    /// Caller-owned buffers whose sizes are given in bytes by wFindWhatLen and wReplaceWithLen.
    /// They must stay valid while the dialog is open.
    /// </summary>
    public IntPtr lpstrFindWhat, lpstrReplaceWith;
    public ushort wFindWhatLen, wReplaceWithLen;
    public int lCustData;
    [MarshalAs(UnmanagedType.FunctionPtr)] public TFNCommDlgHook lpfnHook;
    [MarshalAs(UnmanagedType.LPTStr)] public string lpTemplateName;
  }
}
