// The declarations of the Delphi unit Windows (Win32 constants with their real values, records,
// callbacks, the unit class and the Delphi helpers of Windows.pas). The API functions themselves are
// the other part of the partial unit class, under stubs/Win32. The records are reached bare in every
// file through the global aliases below.
global using _FILETIME = Elrevia.Vcl.Windows._FILETIME;
global using _SYSTEMTIME = Elrevia.Vcl.Windows._SYSTEMTIME;
global using _WIN32_FIND_DATA = Elrevia.Vcl.Windows._WIN32_FIND_DATA;
global using _OSVERSIONINFO = Elrevia.Vcl.Windows._OSVERSIONINFO;
global using _cpinfo = Elrevia.Vcl.Windows._cpinfo;
global using _devicemode = Elrevia.Vcl.Windows._devicemode;
global using _UNIVERSAL_NAME_INFO = Elrevia.Vcl.Windows._UNIVERSAL_NAME_INFO;
global using _TRIVERTEX = Elrevia.Vcl.Windows._TRIVERTEX;
global using _GRADIENT_RECT = Elrevia.Vcl.Windows._GRADIENT_RECT;
global using tagMSG = Elrevia.Vcl.Windows.tagMSG;
global using tagNMHDR = Elrevia.Vcl.Windows.tagNMHDR;
global using tagLOGFONT = Elrevia.Vcl.Windows.tagLOGFONT;
global using tagLOGFONTA = Elrevia.Vcl.Windows.tagLOGFONTA;
global using tagLOGFONTW = Elrevia.Vcl.Windows.tagLOGFONTW;
global using tagLOGBRUSH = Elrevia.Vcl.Windows.tagLOGBRUSH;
global using tagLOGPEN = Elrevia.Vcl.Windows.tagLOGPEN;
global using tagTEXTMETRIC = Elrevia.Vcl.Windows.tagTEXTMETRIC;
global using tagTEXTMETRICA = Elrevia.Vcl.Windows.tagTEXTMETRICA;
global using tagTEXTMETRICW = Elrevia.Vcl.Windows.tagTEXTMETRICW;
global using tagNEWTEXTMETRIC = Elrevia.Vcl.Windows.tagNEWTEXTMETRIC;
global using tagNEWTEXTMETRICA = Elrevia.Vcl.Windows.tagNEWTEXTMETRICA;
global using tagNEWTEXTMETRICW = Elrevia.Vcl.Windows.tagNEWTEXTMETRICW;
global using tagENUMLOGFONTEX = Elrevia.Vcl.Windows.tagENUMLOGFONTEX;
global using tagENUMLOGFONTEXA = Elrevia.Vcl.Windows.tagENUMLOGFONTEXA;
global using tagENUMLOGFONTEXW = Elrevia.Vcl.Windows.tagENUMLOGFONTEXW;
global using tagENUMLOGFONTEXDV = Elrevia.Vcl.Windows.tagENUMLOGFONTEXDV;
global using tagENUMLOGFONTEXDVA = Elrevia.Vcl.Windows.tagENUMLOGFONTEXDVA;
global using tagENUMLOGFONTEXDVW = Elrevia.Vcl.Windows.tagENUMLOGFONTEXDVW;
global using tagHANDLETABLE = Elrevia.Vcl.Windows.tagHANDLETABLE;
global using tagMETARECORD = Elrevia.Vcl.Windows.tagMETARECORD;
global using tagENHMETARECORD = Elrevia.Vcl.Windows.tagENHMETARECORD;
global using tagDRAWITEMSTRUCT = Elrevia.Vcl.Windows.tagDRAWITEMSTRUCT;
global using tagMEASUREITEMSTRUCT = Elrevia.Vcl.Windows.tagMEASUREITEMSTRUCT;
global using tagSCROLLINFO = Elrevia.Vcl.Windows.tagSCROLLINFO;
global using tagNONCLIENTMETRICS = Elrevia.Vcl.Windows.tagNONCLIENTMETRICS;
global using tagWINDOWPLACEMENT = Elrevia.Vcl.Windows.tagWINDOWPLACEMENT;
global using tagWINDOWPOS = Elrevia.Vcl.Windows.tagWINDOWPOS;
global using tagCWPSTRUCT = Elrevia.Vcl.Windows.tagCWPSTRUCT;
global using tagNCCALCSIZE_PARAMS = Elrevia.Vcl.Windows.tagNCCALCSIZE_PARAMS;
global using tagVS_FIXEDFILEINFO = Elrevia.Vcl.Windows.tagVS_FIXEDFILEINFO;
global using tagMONITORINFO = Elrevia.Vcl.Windows.tagMONITORINFO;
global using tagMONITORINFOA = Elrevia.Vcl.Windows.tagMONITORINFOA;
global using tagMONITORINFOW = Elrevia.Vcl.Windows.tagMONITORINFOW;
global using tagMONITORINFOEX = Elrevia.Vcl.Windows.tagMONITORINFOEX;
global using TWndClassInfo = Elrevia.Vcl.Windows.TWndClassInfo;
global using TOwnerDrawState = Elrevia.Vcl.Windows.TOwnerDrawState;
global using TFNWndProc = Elrevia.Vcl.Windows.TFNWndProc;
global using TFNWndEnumProc = Elrevia.Vcl.Windows.TFNWndEnumProc;
global using TMonitorEnumProc = Elrevia.Vcl.Windows.TMonitorEnumProc;

namespace Elrevia.Vcl.Windows
{
  using System;
  using System.Runtime.InteropServices;
  using Elrevia.Delphi;

  /// <summary>The unit class of Windows: constants and the Delphi helpers here, the API functions
  /// in the stand-in part (stubs/Win32).</summary>
  [TUnitName("Elrevia.Vcl.Windows")]
  public partial class Unit
  {
    /// <summary>
    /// Path length in characters, terminating null included; the same 260 sizes the inline name
    /// buffer of _SHFILEINFO.
    /// </summary>
    public const int MAX_PATH = 260;
    public const int NO_ERROR = 0;
    /// <summary>
    /// Error codes as GetLastError reports them; the registry functions return such codes directly,
    /// ERROR_MORE_DATA meaning the buffer was too small.
    /// </summary>
    public const int ERROR_SUCCESS = 0, ERROR_FILE_NOT_FOUND = 2, ERROR_PATH_NOT_FOUND = 3, ERROR_ACCESS_DENIED = 5,
      ERROR_NO_MORE_FILES = 18, ERROR_ALREADY_EXISTS = 183, ERROR_MORE_DATA = 234, ERROR_NOT_CONNECTED = 2250;
    /// <summary>
    /// HRESULT of CoInitializeEx when the thread already uses another apartment model; unchecked
    /// because the value is above int.MaxValue, so it is kept as a negative int.
    /// </summary>
    public const int RPC_E_CHANGED_MODE = unchecked((int)0x80010106);
    /// <summary>
    /// Both are success codes: an HRESULT fails only when negative, so S_FALSE must not be taken as
    /// an error.
    /// </summary>
    public const int S_OK = 0, S_FALSE = 1;

    // Border edges (DrawEdge).
    public const int BDR_RAISEDOUTER = 1, BDR_SUNKENOUTER = 2, BDR_RAISEDINNER = 4, BDR_SUNKENINNER = 8;
    /// <summary>
    /// Side flags for DrawEdge, ORed with the BDR_ values; the composites are sums of sides,
    /// BF_TOPLEFT = 1 | 2 = 3 and BF_RECT = 1 | 2 | 4 | 8 = 15.
    /// </summary>
    public const int BF_LEFT = 1, BF_TOP = 2, BF_RIGHT = 4, BF_BOTTOM = 8, BF_TOPLEFT = 3, BF_BOTTOMRIGHT = 12,
      BF_RECT = 15, BF_MIDDLE = 0x800, BF_SOFT = 0x1000, BF_ADJUST = 0x2000, BF_FLAT = 0x4000, BF_MONO = 0x8000;
    // Brush styles and button styles.
    public const int BS_SOLID = 0, BS_NULL = 1, BS_HATCHED = 2, BS_PATTERN = 3;
    /// <summary>
    /// The values up to BS_OWNERDRAW form a button type code in the low bits, not flags:
    /// BS_AUTOCHECKBOX = 3 does not mean BS_DEFPUSHBUTTON plus BS_CHECKBOX, so a type is compared
    /// as a whole, while BS_MULTILINE is a real flag.
    /// </summary>
    public const int BS_PUSHBUTTON = 0, BS_DEFPUSHBUTTON = 1, BS_CHECKBOX = 2, BS_AUTOCHECKBOX = 3, BS_RADIOBUTTON = 4,
      BS_3STATE = 5, BS_AUTO3STATE = 6, BS_GROUPBOX = 7, BS_AUTORADIOBUTTON = 9, BS_OWNERDRAW = 11, BS_MULTILINE = 0x2000;
    // Window class styles, window styles.
    public const uint CS_VREDRAW = 1, CS_HREDRAW = 2, CS_DBLCLKS = 8;
    /// <summary>
    /// Window style bits ORed into one style value; these are int, while WS_POPUP below is uint
    /// because 0x80000000 does not fit in an int, so mixing them takes a cast.
    /// </summary>
    public const int WS_TABSTOP = 0x10000, WS_HSCROLL = 0x100000, WS_VSCROLL = 0x200000, WS_BORDER = 0x800000,
      WS_CLIPCHILDREN = 0x2000000, WS_CLIPSIBLINGS = 0x4000000, WS_DISABLED = 0x8000000, WS_VISIBLE = 0x10000000,
      WS_CHILD = 0x40000000;
    public const uint WS_POPUP = 0x80000000;
    /// <summary>
    /// Extended style, kept in a value separate from the WS_ bits.
    /// </summary>
    public const int WS_EX_CLIENTEDGE = 0x200;
    /// <summary>
    /// Edit styles; left alignment is the value 0, so it applies whenever neither ES_CENTER nor
    /// ES_RIGHT is set.
    /// </summary>
    public const int ES_CENTER = 1, ES_RIGHT = 2, ES_MULTILINE = 4, ES_AUTOHSCROLL = 0x80, ES_READONLY = 0x800;
    public const int LBS_NOTIFY = 1, LBS_SORT = 2, LBS_OWNERDRAWFIXED = 0x10, LBS_OWNERDRAWVARIABLE = 0x20,
      LBS_MULTIPLESEL = 8, LBS_EXTENDEDSEL = 0x800, LBS_NOINTEGRALHEIGHT = 0x100;
    /// <summary>
    /// CBS_SIMPLE to CBS_DROPDOWNLIST are a kind code, not flags: 3 means drop-down list, not
    /// simple plus drop-down; the remaining values are flags.
    /// </summary>
    public const int CBS_SIMPLE = 1, CBS_DROPDOWN = 2, CBS_DROPDOWNLIST = 3, CBS_OWNERDRAWFIXED = 0x10,
      CBS_OWNERDRAWVARIABLE = 0x20, CBS_SORT = 0x100;
    public const int SBS_VERT = 1;
    // Device contexts.
    public const int DCX_WINDOW = 1, DCX_CACHE = 2, DCX_CLIPSIBLINGS = 0x10;
    /// <summary>
    /// Indexes for GetDeviceCaps. LOGPIXELSY gives pixels per logical inch and is used with MulDiv
    /// for point sizes: 9 points at 96 pixels per inch is MulDiv(9, 96, 72) = 864 / 72 = 12 pixels.
    /// </summary>
    public const int LOGPIXELSX = 88, LOGPIXELSY = 90, BITSPIXEL = 12, PLANES = 14, NUMCOLORS = 24, HORZRES = 8,
      VERTRES = 10;
    /// <summary>
    /// Mapping mode in which one logical unit is one device pixel.
    /// </summary>
    public const int MM_TEXT = 1;
    public const int OPAQUE = 2;
    public const int SIMPLEREGION = 2, COMPLEXREGION = 3;
    /// <summary>
    /// Raster operation codes for PatBlt and BitBlt; each is passed as one whole value, never
    /// combined.
    /// </summary>
    public const int PATCOPY = 0xF00021, PATINVERT = 0x5A0049, DSTINVERT = 0x550009, BLACKNESS = 0x42, WHITENESS = 0xFF0062;
    /// <summary>
    /// Mode for GradientFill over _GRADIENT_RECT items: colours run from the upper vertex to the
    /// lower one.
    /// </summary>
    public const int GRADIENT_FILL_RECT_V = 1;
    // Fonts, pens, stock objects.
    public const int DEFAULT_PITCH = 0, FIXED_PITCH = 1, VARIABLE_PITCH = 2;
    /// <summary>
    /// Weights for lfWeight, on the 0 to 1000 scale.
    /// </summary>
    public const int FW_NORMAL = 400, FW_BOLD = 700;
    public const int DEFAULT_CHARSET = 1;
    /// <summary>
    /// Pen styles for tagLOGPEN.lopnStyle; the solid style is 0.
    /// </summary>
    public const int PS_DASH = 1, PS_DOT = 2, PS_DASHDOT = 3, PS_DASHDOTDOT = 4, PS_NULL = 5, PS_INSIDEFRAME = 6;
    /// <summary>
    /// Indexes for GetStockObject; stock objects belong to the system and need no DeleteObject.
    /// </summary>
    public const int WHITE_BRUSH = 0, LTGRAY_BRUSH = 1, GRAY_BRUSH = 2, DKGRAY_BRUSH = 3, BLACK_BRUSH = 4, NULL_BRUSH = 5,
      WHITE_PEN = 6, BLACK_PEN = 7, NULL_PEN = 8, OEM_FIXED_FONT = 10, ANSI_FIXED_FONT = 11, ANSI_VAR_FONT = 12,
      SYSTEM_FONT = 13, DEFAULT_GUI_FONT = 17;
    // DrawFrameControl, DrawIconEx, DrawText.
    public const int DFC_BUTTON = 4;
    /// <summary>
    /// DrawFrameControl state for DFC_BUTTON: a type value (check 0, radio 4, three-state 8, push
    /// 0x10) is ORed with the state bits, so leaving the type out means a check box.
    /// </summary>
    public const int DFCS_BUTTONCHECK = 0, DFCS_BUTTONRADIO = 4, DFCS_BUTTON3STATE = 8, DFCS_BUTTONPUSH = 0x10,
      DFCS_INACTIVE = 0x100, DFCS_PUSHED = 0x200, DFCS_CHECKED = 0x400, DFCS_FLAT = 0x4000;
    /// <summary>
    /// DrawIconEx flag drawing both the image and its mask.
    /// </summary>
    public const int DI_NORMAL = 3;
    /// <summary>
    /// DrawText format bits, ORed; DT_LEFT is 0 and so the default, DT_VCENTER and DT_BOTTOM act
    /// only with DT_SINGLELINE, and DT_CALCRECT sizes the rectangle without drawing.
    /// </summary>
    public const int DT_LEFT = 0, DT_CENTER = 1, DT_RIGHT = 2, DT_VCENTER = 4, DT_BOTTOM = 8, DT_WORDBREAK = 0x10,
      DT_SINGLELINE = 0x20, DT_EXPANDTABS = 0x40, DT_NOCLIP = 0x100, DT_EXTERNALLEADING = 0x200, DT_CALCRECT = 0x400,
      DT_NOPREFIX = 0x800, DT_PATH_ELLIPSIS = 0x4000, DT_END_ELLIPSIS = 0x8000, DT_RTLREADING = 0x20000,
      DT_WORD_ELLIPSIS = 0x40000;
    /// <summary>
    /// Resource id of the system check box bitmap, loaded by LoadBitmap with a null instance.
    /// </summary>
    public const int OBM_CHECKBOXES = 32759;
    /// <summary>
    /// itemState bits of tagDRAWITEMSTRUCT. Where TOwnerDrawState has a member for the same state
    /// the values agree (1, 4, 8, 0x10, 0x20, 0x1000), so the low 16 bits of itemState can be cast
    /// to that enum directly.
    /// </summary>
    public const int ODS_SELECTED = 1, ODS_DISABLED = 4, ODS_CHECKED = 8, ODS_FOCUS = 0x10, ODS_DEFAULT = 0x20,
      ODS_COMBOBOXEDIT = 0x1000;
    /// <summary>
    /// CtlType values of tagDRAWITEMSTRUCT, telling which kind of control sends the item.
    /// </summary>
    public const int ODT_LISTBOX = 2, ODT_COMBOBOX = 3, ODT_BUTTON = 4;
    public const int ODA_DRAWENTIRE = 1;
    // Menus.
    public const int MF_GRAYED = 1, MF_DISABLED = 2, MF_CHECKED = 8, MF_MENUBARBREAK = 0x20, MF_MENUBREAK = 0x40,
      MF_SEPARATOR = 0x800;
    // Files and drives.
    public const int FILE_ATTRIBUTE_READONLY = 1, FILE_ATTRIBUTE_HIDDEN = 2, FILE_ATTRIBUTE_SYSTEM = 4,
      FILE_ATTRIBUTE_DIRECTORY = 0x10, FILE_ATTRIBUTE_ARCHIVE = 0x20, FILE_ATTRIBUTE_NORMAL = 0x80,
      FILE_ATTRIBUTE_TEMPORARY = 0x100;
    /// <summary>
    /// GetFileAttributes failure value; it is uint, so the result is compared as uint, not against
    /// the int attribute bits.
    /// </summary>
    public const uint INVALID_FILE_ATTRIBUTES = 0xFFFFFFFF;
    /// <summary>
    /// Failure handle of CreateFile and FindFirstFile; most other handle calls fail with 0 instead,
    /// so the two tests are not interchangeable.
    /// </summary>
    public const int INVALID_HANDLE_VALUE = -1;
    /// <summary>
    /// MoveFileEx flags; with MOVEFILE_DELAY_UNTIL_REBOOT the move is only recorded and done at the
    /// next start.
    /// </summary>
    public const int MOVEFILE_REPLACE_EXISTING = 1, MOVEFILE_DELAY_UNTIL_REBOOT = 4;
    /// <summary>
    /// GetDriveType results, one value each, not flags.
    /// </summary>
    public const int DRIVE_UNKNOWN = 0, DRIVE_NO_ROOT_DIR = 1, DRIVE_REMOVABLE = 2, DRIVE_FIXED = 3, DRIVE_REMOTE = 4,
      DRIVE_CDROM = 5, DRIVE_RAMDISK = 6;
    /// <summary>
    /// SetErrorMode flag that turns the critical-error dialog into a plain error result, for
    /// example on a drive with no medium.
    /// </summary>
    public const int SEM_FAILCRITICALERRORS = 1;
    /// <summary>
    /// Info level for WNetGetUniversalName, which fills a _UNIVERSAL_NAME_INFO; it can fail with
    /// ERROR_NOT_CONNECTED or ERROR_MORE_DATA.
    /// </summary>
    public const int UNIVERSAL_NAME_INFO_LEVEL = 1;
    /// <summary>
    /// FormatMessage flags; FORMAT_MESSAGE_IGNORE_INSERTS leaves inserts such as %1 as text instead
    /// of reading arguments for them.
    /// </summary>
    public const int FORMAT_MESSAGE_IGNORE_INSERTS = 0x200, FORMAT_MESSAGE_FROM_SYSTEM = 0x1000,
      FORMAT_MESSAGE_ARGUMENT_ARRAY = 0x2000;
    /// <summary>
    /// GlobalAlloc flags; a moveable block must be locked to reach its memory.
    /// </summary>
    public const int GMEM_MOVEABLE = 2, GMEM_ZEROINIT = 0x40;
    // Windows, placement, painting.
    public const int GWL_WNDPROC = -4, GWL_HWNDPARENT = -8, GWL_ID = -12, GWL_STYLE = -16;
    /// <summary>
    /// GetWindow relations; GW_HWNDNEXT and GW_HWNDPREV walk the z order among siblings.
    /// </summary>
    public const int GW_HWNDFIRST = 0, GW_HWNDLAST = 1, GW_HWNDNEXT = 2, GW_HWNDPREV = 3, GW_OWNER = 4, GW_CHILD = 5;
    /// <summary>
    /// ShowWindow commands: single values, never ORed.
    /// </summary>
    public const int SW_HIDE = 0, SW_SHOWNORMAL = 1, SW_SHOWMINIMIZED = 2, SW_SHOWMAXIMIZED = 3, SW_SHOW = 5,
      SW_MINIMIZE = 6, SW_SHOWMINNOACTIVE = 7, SW_RESTORE = 9;
    /// <summary>
    /// SetWindowPos flags; with SWP_NOMOVE and SWP_NOSIZE the position and size arguments are
    /// ignored.
    /// </summary>
    public const int SWP_NOSIZE = 1, SWP_NOMOVE = 2, SWP_NOZORDER = 4, SWP_NOACTIVATE = 0x10, SWP_SHOWWINDOW = 0x40,
      SWP_HIDEWINDOW = 0x80;
    /// <summary>
    /// hWndInsertAfter values for SetWindowPos; cast to the uint handle fields such as
    /// tagWINDOWPOS.hwndInsertAfter, -1 and -2 become 0xFFFFFFFF and 0xFFFFFFFE.
    /// </summary>
    public const int HWND_TOP = 0, HWND_BOTTOM = 1;
    public const int HWND_TOPMOST = -1, HWND_NOTOPMOST = -2;
    /// <summary>
    /// RedrawWindow flags; RDW_UPDATENOW paints before the call returns.
    /// </summary>
    public const int RDW_INVALIDATE = 1, RDW_ERASE = 4, RDW_ALLCHILDREN = 0x80, RDW_UPDATENOW = 0x100, RDW_FRAME = 0x400;
    /// <summary>
    /// WM_NCHITTEST results; HTTRANSPARENT passes the mouse message on to the window below in the
    /// same thread.
    /// </summary>
    public const int HTTRANSPARENT = -1, HTCLIENT = 1, HTCAPTION = 2;
    public const int SB_HORZ = 0, SB_VERT = 1, SB_CTL = 2, SB_BOTH = 3;
    /// <summary>
    /// Scroll codes from the low word of wParam in WM_HSCROLL and WM_VSCROLL; the UP/LEFT and
    /// DOWN/RIGHT names share values because one set of codes serves both bars.
    /// </summary>
    public const int SB_LINEUP = 0, SB_LINELEFT = 0, SB_LINEDOWN = 1, SB_LINERIGHT = 1, SB_PAGEUP = 2, SB_PAGELEFT = 2,
      SB_PAGEDOWN = 3, SB_PAGERIGHT = 3, SB_THUMBPOSITION = 4, SB_THUMBTRACK = 5, SB_TOP = 6, SB_LEFT = 6, SB_BOTTOM = 7,
      SB_RIGHT = 7, SB_ENDSCROLL = 8;
    /// <summary>
    /// Bits of tagSCROLLINFO.fMask choosing which fields are read or written.
    /// </summary>
    public const int SIF_RANGE = 1, SIF_PAGE = 2, SIF_POS = 4;
    // Message boxes, dialogs, help.
    public const int MB_OK = 0, MB_OKCANCEL = 1, MB_ABORTRETRYIGNORE = 2, MB_YESNOCANCEL = 3, MB_YESNO = 4,
      MB_RETRYCANCEL = 5, MB_ICONHAND = 0x10, MB_ICONSTOP = 0x10, MB_ICONERROR = 0x10, MB_ICONQUESTION = 0x20,
      MB_ICONEXCLAMATION = 0x30, MB_ICONWARNING = 0x30, MB_ICONASTERISK = 0x40, MB_ICONINFORMATION = 0x40,
      MB_DEFBUTTON2 = 0x100, MB_DEFBUTTON3 = 0x200, MB_TASKMODAL = 0x2000;
    /// <summary>
    /// MessageBox results, telling which button closed the box.
    /// </summary>
    public const int IDOK = 1, IDCANCEL = 2, IDABORT = 3, IDRETRY = 4, IDIGNORE = 5, IDYES = 6, IDNO = 7;
    /// <summary>
    /// WinHelp commands; HELP_QUIT closes help for the calling window.
    /// </summary>
    public const int HELP_CONTEXT = 1, HELP_QUIT = 2, HELP_CONTENTS = 3, HELP_FORCEFILE = 9, HELP_COMMAND = 0x102;
    // Cursors and icons (MakeIntResource ids).
    public const int IDC_ARROW = 32512, IDC_IBEAM = 32513, IDC_WAIT = 32514, IDC_CROSS = 32515, IDC_UPARROW = 32516,
      IDC_SIZE = 32640, IDC_SIZENWSE = 32642, IDC_SIZENESW = 32643, IDC_SIZEWE = 32644, IDC_SIZENS = 32645,
      IDC_SIZEALL = 32646, IDC_NO = 32648, IDC_HAND = 32649, IDC_APPSTARTING = 32650, IDC_HELP = 32651;
    /// <summary>
    /// Icon ids for LoadIcon with a null instance; IDI_APPLICATION shares 32512 with IDC_ARROW,
    /// which does not clash because icons and cursors are separate resource types.
    /// </summary>
    public const int IDI_APPLICATION = 32512, IDI_HAND = 32513, IDI_QUESTION = 32514, IDI_EXCLAMATION = 32515,
      IDI_ASTERISK = 32516, IDI_WINLOGO = 32517;
    // Keys.
    public const int VK_LBUTTON = 1, VK_RBUTTON = 2, VK_MBUTTON = 4, VK_RETURN = 13, VK_SHIFT = 0x10, VK_CONTROL = 0x11,
      VK_MENU = 0x12, VK_CAPITAL = 0x14, VK_ESCAPE = 0x1B, VK_DELETE = 0x2E, VK_NUMLOCK = 0x90, VK_LSHIFT = 0xA0,
      VK_RSHIFT = 0xA1;
    // System metrics and parameters.
    public const int SM_CXSCREEN = 0, SM_CYSCREEN = 1, SM_CXVSCROLL = 2, SM_CYHSCROLL = 3, SM_CYCAPTION = 4,
      SM_CXBORDER = 5, SM_CYBORDER = 6, SM_CXDLGFRAME = 7, SM_CYDLGFRAME = 8, SM_CYVTHUMB = 9, SM_CXHTHUMB = 10,
      SM_CXICON = 11, SM_CYICON = 12, SM_CXCURSOR = 13, SM_CYCURSOR = 14, SM_CYMENU = 15, SM_CXFULLSCREEN = 16,
      SM_CYFULLSCREEN = 17, SM_MOUSEPRESENT = 19, SM_CYVSCROLL = 20, SM_CXHSCROLL = 21, SM_SWAPBUTTON = 23, SM_CXMIN = 28,
      SM_CYMIN = 29, SM_CXFRAME = 32, SM_CYFRAME = 33, SM_CXMINTRACK = 34, SM_CYMINTRACK = 35, SM_CXDOUBLECLK = 36,
      SM_CYDOUBLECLK = 37, SM_CXICONSPACING = 38, SM_CYICONSPACING = 39, SM_DBCSENABLED = 42, SM_CMOUSEBUTTONS = 43,
      SM_CXEDGE = 45, SM_CYEDGE = 46, SM_CXSMICON = 49, SM_CYSMICON = 50, SM_CXMENUCHECK = 71, SM_CYMENUCHECK = 72,
      SM_CXDRAG = 68, SM_CYDRAG = 69, SM_MIDEASTENABLED = 74, SM_MOUSEWHEELPRESENT = 75, SM_XVIRTUALSCREEN = 76,
      SM_YVIRTUALSCREEN = 77, SM_CXVIRTUALSCREEN = 78, SM_CYVIRTUALSCREEN = 79, SM_CMONITORS = 80;
    /// <summary>
    /// SystemParametersInfo actions; those that fill a record, such as SPI_GETNONCLIENTMETRICS,
    /// need a buffer of the matching type with its size field set.
    /// </summary>
    public const int SPI_GETBORDER = 5, SPI_GETICONTITLELOGFONT = 31, SPI_GETDRAGFULLWINDOWS = 38,
      SPI_GETNONCLIENTMETRICS = 41, SPI_GETWORKAREA = 48, SPI_GETHIGHCONTRAST = 66, SPI_GETKEYBOARDCUES = 0x100A,
      SPI_GETMENUANIMATION = 0x1002, SPI_GETMENUFADE = 0x1012, SPI_GETFLATMENU = 0x1022, SPI_GETWHEELSCROLLLINES = 104;
    // Registry.
    public const uint HKEY_CLASSES_ROOT = 0x80000000, HKEY_CURRENT_USER = 0x80000001, HKEY_LOCAL_MACHINE = 0x80000002,
      HKEY_USERS = 0x80000003, HKEY_CURRENT_CONFIG = 0x80000005;
    /// <summary>
    /// Registry access masks: KEY_READ is 0x20000 | 1 | 8 | 0x10 = 0x20019 and KEY_WRITE is 0x20000
    /// | 2 | 4 = 0x20006, both including the standard read-control right 0x20000.
    /// </summary>
    public const int KEY_QUERY_VALUE = 1, KEY_SET_VALUE = 2, KEY_CREATE_SUB_KEY = 4, KEY_ENUMERATE_SUB_KEYS = 8,
      KEY_NOTIFY = 0x10, KEY_READ = 0x20019, KEY_WRITE = 0x20006, KEY_ALL_ACCESS = 0xF003F;
    /// <summary>
    /// Registry value types; REG_EXPAND_SZ holds %name% references that ExpandEnvironmentStrings
    /// resolves.
    /// </summary>
    public const int REG_NONE = 0, REG_SZ = 1, REG_EXPAND_SZ = 2, REG_BINARY = 3, REG_DWORD = 4;
    // Locale, code pages, versions.
    public const int LOCALE_USER_DEFAULT = 0x400, LOCALE_SYSTEM_DEFAULT = 0x800;
    /// <summary>
    /// LCTYPE values for GetLocaleInfo; the numeric ones such as LOCALE_IDEFAULTANSICODEPAGE still
    /// come back as text.
    /// </summary>
    public const int LOCALE_SLANGUAGE = 2, LOCALE_SENGLANGUAGE = 0x1001, LOCALE_SABBREVLANGNAME = 3,
      LOCALE_IDEFAULTANSICODEPAGE = 0x1004, LOCALE_IDEFAULTCODEPAGE = 0xB, LOCALE_IFIRSTDAYOFWEEK = 0x100C,
      LOCALE_SDECIMAL = 0xE, LOCALE_STHOUSAND = 0xF, LOCALE_SSHORTDATE = 0x1F, LOCALE_SLONGDATE = 0x20,
      LOCALE_STIMEFORMAT = 0x1003;
    /// <summary>
    /// EnumSystemLocales flag listing only installed locales.
    /// </summary>
    public const int LCID_INSTALLED = 1;
    /// <summary>
    /// Code page id meaning the system ANSI code page, for MultiByteToWideChar and
    /// WideCharToMultiByte.
    /// </summary>
    public const int CP_ACP = 0;
    /// <summary>
    /// Values of _OSVERSIONINFO.dwPlatformId telling the 9x line from the NT line.
    /// </summary>
    public const int VER_PLATFORM_WIN32_WINDOWS = 1, VER_PLATFORM_WIN32_NT = 2;
    /// <summary>
    /// wParam 0 of this message stops a window from repainting and 1 lets it repaint again; a
    /// redraw must then be asked for explicitly.
    /// </summary>
    public const int WM_SETREDRAW = 0x000B;

    // ---- Delphi helpers of Windows.pas ----
    public static ushort MakeWord(byte A, byte B) { return (ushort)(A | (B << 8)); }
    /// <summary>
    /// Packs the low 16 bits of each: MakeLong(0x1234, 0xABCD) gives 0xABCD1234, which is a
    /// negative int because the high word's top bit lands on the sign bit.
    /// </summary>
    public static int MakeLong(int A, int B) { return (A & 0xFFFF) | ((B & 0xFFFF) << 16); }
    /// <summary>
    /// Same packing as MakeLong, l in the low word and h in the high word, as in mouse-message
    /// lParams.
    /// </summary>
    public static int MakeLParam(int l, int h) { return MakeLong(l, h); }
    /// <summary>
    /// Bits 8 to 15: HiByte(0x1234) is 0x12.
    /// </summary>
    public static byte HiByte(int W) { return (byte)((W >> 8) & 0xFF); }
    /// <summary>
    /// COLORREF order, red in the low byte: RGB(255, 0, 0) is 0xFF and RGB(0, 0, 255) is 0xFF0000.
    /// </summary>
    public static int RGB(byte R, byte G, byte B) { return R | (G << 8) | (B << 16); }
    /// <summary>
    /// Outside a checked context the casts keep only the low 16 bits of each coordinate, so 70000
    /// becomes 4464.
    /// </summary>
    public static TSmallPoint PointToSmallPoint(TPoint P) { return new TSmallPoint((short)P.X, (short)P.Y); }
    public static TPoint SmallPointToPoint(TSmallPoint P) { return new TPoint(P.x, P.y); }
    /// <summary>
    /// Multiplies, then divides with rounding like the Win32 function, as used to scale point sizes
    /// by LOGPIXELSY.
    /// </summary>
    public static int MulDiv(int nNumber, int nNumerator, int nDenominator)
    {
      // A zero divisor gives -1 in place of an exception.
      if (nDenominator == 0) return -1;
      // The product is kept in 64 bits, so values such as 100000 * 100000 do not overflow before
      // the division.
      long R = (long)nNumber * nNumerator;
      // Rounds half away from zero, as the API does.
      long Q = (Math.Abs(R) + Math.Abs((long)nDenominator) / 2) / Math.Abs((long)nDenominator);
      // Sign applied last: MulDiv(-10, 3, 4) has R = -30 and Q = (30 + 2) / 4 = 8, and because R
      // and the divisor differ in sign the result is -8; MulDiv(10, 3, 4) gives 8 for 7.5.
      return (int)(((R < 0) != (nDenominator < 0)) ? -Q : Q);
    }

    /// <summary>
    /// Runs the class constructor of the System unit first, so its initialization is done before
    /// any static member of this unit is used, whichever type is touched first.
    /// </summary>
    static Unit()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.System.Unit).TypeHandle);
    }
  }

  /// <summary>A Win32 BOOL result: usable as bool, as int (TRUE = 1) and compared with 0.</summary>
  public struct BOOL
  {
    /// <summary>
    /// Any nonzero value counts as true; only values made from bool are limited to 0 and 1.
    /// </summary>
    public int Value;
    public BOOL(bool B) { Value = B ? 1 : 0; }
    public static implicit operator bool(BOOL B) { return B.Value != 0; }
    public static implicit operator int(BOOL B) { return B.Value; }
    public static implicit operator BOOL(bool B) { return new BOOL(B); }
    /// <summary>
    /// Converts to the Delphi LongBool form, in which true is -1 (all bits set) rather than 1.
    /// </summary>
    public static implicit operator LongBool(BOOL B) { return B.Value != 0 ? (LongBool)(-1) : LongBool.False; }
    public override string ToString() { return Value != 0 ? "True" : "False"; }
  }

  // ---- Records ----
  [StructLayout(LayoutKind.Sequential)]
  public struct _FILETIME { public uint dwLowDateTime; public uint dwHighDateTime; }

  /// <summary>
  /// Calendar fields in native order; wDayOfWeek counts from 0 for Sunday.
  /// </summary>
  [StructLayout(LayoutKind.Sequential)]
  public struct _SYSTEMTIME
  {
    public ushort wYear, wMonth, wDayOfWeek, wDay, wHour, wMinute, wSecond, wMilliseconds;
  }

  /// <summary>
  /// dwOSVersionInfoSize must be set to the marshalled size before the call; szCSDVersion is 128
  /// characters inline, their width chosen by CharSet.Auto.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
  public struct _OSVERSIONINFO
  {
    public uint dwOSVersionInfoSize, dwMajorVersion, dwMinorVersion, dwBuildNumber, dwPlatformId;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)] public string szCSDVersion;
  }

  /// <summary>
  /// The ByValArray fields must hold exactly 2 and 12 bytes when marshalled in; LeadByte lists
  /// lead-byte ranges as pairs ended by a zero pair.
  /// </summary>
  [StructLayout(LayoutKind.Sequential)]
  public struct _cpinfo
  {
    public uint MaxCharSize;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)] public byte[] DefaultChar;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)] public byte[] LeadByte;
  }

  /// <summary>
  /// dmSize must hold the marshalled size, and dmFields marks which of the later fields carry
  /// values; the others are ignored.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
  public struct _devicemode
  {
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)] public string dmDeviceName;
    public ushort dmSpecVersion, dmDriverVersion, dmSize, dmDriverExtra;
    public uint dmFields;
    public short dmOrientation, dmPaperSize, dmPaperLength, dmPaperWidth, dmScale, dmCopies, dmDefaultSource, dmPrintQuality,
      dmColor, dmDuplex, dmYResolution, dmTTOption, dmCollate;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)] public string dmFormName;
    public ushort dmLogPixels;
    public uint dmBitsPerPel, dmPelsWidth, dmPelsHeight, dmDisplayFlags, dmDisplayFrequency, dmICMMethod, dmICMIntent,
      dmMediaType, dmDitherType, dmICCManufacturer, dmICCModel, dmPanningWidth, dmPanningHeight;
  }

  /// <summary>
  /// WNetGetUniversalName writes the string right after this record in the same buffer, so the
  /// buffer passed must be larger than the record itself.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
  public struct _UNIVERSAL_NAME_INFO { [MarshalAs(UnmanagedType.LPTStr)] public string lpUniversalName; }

  /// <summary>
  /// Colour channels are 16 bits with the byte in the high half: red 255 is written as 0xFF00.
  /// </summary>
  [StructLayout(LayoutKind.Sequential)]
  public struct _TRIVERTEX { public int x; public int y; public ushort Red, Green, Blue, Alpha; }

  /// <summary>
  /// Indexes of two vertices in the _TRIVERTEX array passed to GradientFill, upper left and lower
  /// right.
  /// </summary>
  [StructLayout(LayoutKind.Sequential)]
  public struct _GRADIENT_RECT { public uint UpperLeft; public uint LowerRight; }

  /// <summary>
  /// Message record as GetMessage and PeekMessage fill it; pt is the cursor position in screen
  /// coordinates when the message was posted.
  /// </summary>
  [StructLayout(LayoutKind.Sequential)]
  public struct tagMSG
  {
    [HWND] public uint hwnd;
    public uint message;
    public int wParam;
    public int lParam;
    public uint time;
    public TPoint pt;
  }

  /// <summary>The header of every WM_NOTIFY record.</summary>
  [StructLayout(LayoutKind.Sequential)]
  public struct tagNMHDR { [HWND] public uint hwndFrom; public uint idFrom; public int code; }

  /// <summary>
  /// The face name is 32 inline characters, null included, so longer names are cut at 31; the A and
  /// W forms below fix the character width that Auto leaves to the platform.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
  public struct tagLOGFONT
  {
    public int lfHeight, lfWidth, lfEscapement, lfOrientation, lfWeight;
    public byte lfItalic, lfUnderline, lfStrikeOut, lfCharSet, lfOutPrecision, lfClipPrecision, lfQuality, lfPitchAndFamily;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)] public string lfFaceName;
  }
  [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
  public struct tagLOGFONTA
  {
    public int lfHeight, lfWidth, lfEscapement, lfOrientation, lfWeight;
    public byte lfItalic, lfUnderline, lfStrikeOut, lfCharSet, lfOutPrecision, lfClipPrecision, lfQuality, lfPitchAndFamily;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)] public string lfFaceName;
  }
  [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
  public struct tagLOGFONTW
  {
    public int lfHeight, lfWidth, lfEscapement, lfOrientation, lfWeight;
    public byte lfItalic, lfUnderline, lfStrikeOut, lfCharSet, lfOutPrecision, lfClipPrecision, lfQuality, lfPitchAndFamily;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)] public string lfFaceName;
  }

  /// <summary>
  /// lbColor is a COLORREF as RGB builds it; lbHatch is read only for BS_HATCHED.
  /// </summary>
  [StructLayout(LayoutKind.Sequential)]
  public struct tagLOGBRUSH { public uint lbStyle; public uint lbColor; public uint lbHatch; }
  /// <summary>
  /// Only lopnWidth.X is used as the pen width; Y is ignored.
  /// </summary>
  [StructLayout(LayoutKind.Sequential)]
  public struct tagLOGPEN { public uint lopnStyle; public TPoint lopnWidth; public uint lopnColor; }

  /// <summary>
  /// Under CharSet.Auto the four char fields are marshalled at the platform width, while
  /// tagTEXTMETRICA declares them as bytes.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
  public struct tagTEXTMETRIC
  {
    public int tmHeight, tmAscent, tmDescent, tmInternalLeading, tmExternalLeading, tmAveCharWidth, tmMaxCharWidth, tmWeight,
      tmOverhang, tmDigitizedAspectX, tmDigitizedAspectY;
    public char tmFirstChar, tmLastChar, tmDefaultChar, tmBreakChar;
    public byte tmItalic, tmUnderlined, tmStruckOut, tmPitchAndFamily, tmCharSet;
  }
  [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
  public struct tagTEXTMETRICA
  {
    public int tmHeight, tmAscent, tmDescent, tmInternalLeading, tmExternalLeading, tmAveCharWidth, tmMaxCharWidth, tmWeight,
      tmOverhang, tmDigitizedAspectX, tmDigitizedAspectY;
    public byte tmFirstChar, tmLastChar, tmDefaultChar, tmBreakChar;
    public byte tmItalic, tmUnderlined, tmStruckOut, tmPitchAndFamily, tmCharSet;
  }
  [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
  public struct tagTEXTMETRICW
  {
    public int tmHeight, tmAscent, tmDescent, tmInternalLeading, tmExternalLeading, tmAveCharWidth, tmMaxCharWidth, tmWeight,
      tmOverhang, tmDigitizedAspectX, tmDigitizedAspectY;
    public char tmFirstChar, tmLastChar, tmDefaultChar, tmBreakChar;
    public byte tmItalic, tmUnderlined, tmStruckOut, tmPitchAndFamily, tmCharSet;
  }

  /// <summary>
  /// TEXTMETRIC with four fields added at the end, in the form the font enumeration callbacks
  /// supply.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
  public struct tagNEWTEXTMETRIC
  {
    public int tmHeight, tmAscent, tmDescent, tmInternalLeading, tmExternalLeading, tmAveCharWidth, tmMaxCharWidth, tmWeight,
      tmOverhang, tmDigitizedAspectX, tmDigitizedAspectY;
    public char tmFirstChar, tmLastChar, tmDefaultChar, tmBreakChar;
    public byte tmItalic, tmUnderlined, tmStruckOut, tmPitchAndFamily, tmCharSet;
    public uint ntmFlags, ntmSizeEM, ntmCellHeight, ntmAvgWidth;
  }
  [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
  public struct tagNEWTEXTMETRICA
  {
    public int tmHeight, tmAscent, tmDescent, tmInternalLeading, tmExternalLeading, tmAveCharWidth, tmMaxCharWidth, tmWeight,
      tmOverhang, tmDigitizedAspectX, tmDigitizedAspectY;
    public byte tmFirstChar, tmLastChar, tmDefaultChar, tmBreakChar;
    public byte tmItalic, tmUnderlined, tmStruckOut, tmPitchAndFamily, tmCharSet;
    public uint ntmFlags, ntmSizeEM, ntmCellHeight, ntmAvgWidth;
  }
  [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
  public struct tagNEWTEXTMETRICW
  {
    public int tmHeight, tmAscent, tmDescent, tmInternalLeading, tmExternalLeading, tmAveCharWidth, tmMaxCharWidth, tmWeight,
      tmOverhang, tmDigitizedAspectX, tmDigitizedAspectY;
    public char tmFirstChar, tmLastChar, tmDefaultChar, tmBreakChar;
    public byte tmItalic, tmUnderlined, tmStruckOut, tmPitchAndFamily, tmCharSet;
    public uint ntmFlags, ntmSizeEM, ntmCellHeight, ntmAvgWidth;
  }

  /// <summary>
  /// Font enumeration record: the logical font plus full name (64 characters), style and script (32
  /// each).
  /// </summary>
  [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
  public struct tagENUMLOGFONTEX
  {
    public tagLOGFONT elfLogFont;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)] public string elfFullName;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)] public string elfStyle;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)] public string elfScript;
  }
  [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
  public struct tagENUMLOGFONTEXA
  {
    public tagLOGFONTA elfLogFont;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)] public string elfFullName;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)] public string elfStyle;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)] public string elfScript;
  }
  [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
  public struct tagENUMLOGFONTEXW
  {
    public tagLOGFONTW elfLogFont;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)] public string elfFullName;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)] public string elfStyle;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)] public string elfScript;
  }
  [StructLayout(LayoutKind.Sequential)]
  public struct tagENUMLOGFONTEXDV { public tagENUMLOGFONTEX elfEnumLogfontEx; public uint dvNumAxes; }
  [StructLayout(LayoutKind.Sequential)]
  public struct tagENUMLOGFONTEXDVA { public tagENUMLOGFONTEXA elfEnumLogfontEx; public uint dvNumAxes; }
  [StructLayout(LayoutKind.Sequential)]
  public struct tagENUMLOGFONTEXDVW { public tagENUMLOGFONTEXW elfEnumLogfontEx; public uint dvNumAxes; }

  [StructLayout(LayoutKind.Sequential)]
  public struct tagHANDLETABLE { public uint objectHandle; }
  /// <summary>
  /// rdSize counts 16-bit words of the whole record and rdParm is only the first parameter, so a
  /// record must be read from memory by its size.
  /// </summary>
  [StructLayout(LayoutKind.Sequential)]
  public struct tagMETARECORD { public uint rdSize; public ushort rdFunction; public ushort rdParm; }
  /// <summary>
  /// nSize counts bytes, unlike rdSize, and dParm is the first of a variable run of parameters.
  /// </summary>
  [StructLayout(LayoutKind.Sequential)]
  public struct tagENHMETARECORD { public uint iType; public uint nSize; public uint dParm; }

  /// <summary>
  /// Passed with WM_DRAWITEM: CtlType is an ODT_ value, itemAction holds ODA_ bits, itemState ODS_
  /// bits, and rcItem is the area to paint in hDC.
  /// </summary>
  [StructLayout(LayoutKind.Sequential)]
  public struct tagDRAWITEMSTRUCT
  {
    public uint CtlType, CtlID, itemID, itemAction, itemState;
    [HWND] public uint hwndItem;
    [HDC] public uint hDC;
    public TRect rcItem;
    public int itemData;
  }

  /// <summary>
  /// Passed with WM_MEASUREITEM; the handler writes itemHeight, and itemWidth for menus, back into
  /// the record.
  /// </summary>
  [StructLayout(LayoutKind.Sequential)]
  public struct tagMEASUREITEMSTRUCT { public uint CtlType, CtlID, itemID, itemWidth, itemHeight; public int itemData; }

  /// <summary>
  /// cbSize must be set to the record size and fMask chooses the fields used; nTrackPos is filled
  /// only on reads while the thumb is dragged.
  /// </summary>
  [StructLayout(LayoutKind.Sequential)]
  public struct tagSCROLLINFO { public uint cbSize, fMask; public int nMin, nMax; public uint nPage; public int nPos, nTrackPos; }

  /// <summary>
  /// cbSize must equal the marshalled size, which includes five tagLOGFONT records and so depends
  /// on the character width CharSet.Auto picks.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
  public struct tagNONCLIENTMETRICS
  {
    public uint cbSize;
    public int iBorderWidth, iScrollWidth, iScrollHeight, iCaptionWidth, iCaptionHeight;
    public tagLOGFONT lfCaptionFont;
    public int iSmCaptionWidth, iSmCaptionHeight;
    public tagLOGFONT lfSmCaptionFont;
    public int iMenuWidth, iMenuHeight;
    public tagLOGFONT lfMenuFont, lfStatusFont, lfMessageFont;
  }

  /// <summary>
  /// length must be set to the record size before the get and set calls.
  /// </summary>
  [StructLayout(LayoutKind.Sequential)]
  public struct tagWINDOWPLACEMENT
  {
    public uint length, flags, showCmd;
    public TPoint ptMinPosition, ptMaxPosition;
    public TRect rcNormalPosition;
  }

  /// <summary>
  /// Read from the lParam of WM_WINDOWPOSCHANGING, where changing x, y, cx, cy or flags changes the
  /// move that follows.
  /// </summary>
  [StructLayout(LayoutKind.Sequential)]
  public struct tagWINDOWPOS
  {
    [HWND] public uint hwnd;
    [HWND] public uint hwndInsertAfter;
    public int x, y, cx, cy;
    public uint flags;
  }

  /// <summary>
  /// Field order is the reverse of tagMSG (lParam first), matching the record a WH_CALLWNDPROC hook
  /// receives.
  /// </summary>
  [StructLayout(LayoutKind.Sequential)]
  public struct tagCWPSTRUCT { public int lParam; public int wParam; public uint message; [HWND] public uint hwnd; }

  /// <summary>
  /// With WM_NCCALCSIZE and wParam true, rgrc0 comes in as the new window rectangle and goes back
  /// as the client rectangle; lppos points to a tagWINDOWPOS, read through that pointer.
  /// </summary>
  [StructLayout(LayoutKind.Sequential)]
  public struct tagNCCALCSIZE_PARAMS
  {
    public TRect rgrc0, rgrc1, rgrc2;
    public IntPtr lppos;
  }

  /// <summary>
  /// Each version is split in two: major is dwFileVersionMS &gt;&gt; 16 and minor its low 16 bits,
  /// so 0x00050002 reads 5.2; the LS half gives release and build the same way.
  /// </summary>
  [StructLayout(LayoutKind.Sequential)]
  public struct tagVS_FIXEDFILEINFO
  {
    public uint dwSignature, dwStrucVersion, dwFileVersionMS, dwFileVersionLS, dwProductVersionMS, dwProductVersionLS,
      dwFileFlagsMask, dwFileFlags, dwFileOS, dwFileType, dwFileSubtype, dwFileDateMS, dwFileDateLS;
  }

  /// <summary>
  /// cbSize decides how much GetMonitorInfo fills: the size of this record leaves out szDevice,
  /// while that of tagMONITORINFOEX includes it.
  /// </summary>
  [StructLayout(LayoutKind.Sequential)]
  public struct tagMONITORINFO { public uint cbSize; public TRect rcMonitor; public TRect rcWork; public uint dwFlags; }
  [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
  public struct tagMONITORINFOA
  {
    public uint cbSize; public TRect rcMonitor; public TRect rcWork; public uint dwFlags;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)] public string szDevice;
  }
  [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
  public struct tagMONITORINFOW
  {
    public uint cbSize; public TRect rcMonitor; public TRect rcWork; public uint dwFlags;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)] public string szDevice;
  }
  [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
  public struct tagMONITORINFOEX
  {
    public uint cbSize; public TRect rcMonitor; public TRect rcWork; public uint dwFlags;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)] public string szDevice;
  }

  /// <summary>The window class a VCL control asks for in CreateParams (Delphi.NET TWndClassInfo);
  /// blittable, as the controls change its style through a pointer.</summary>
  [StructLayout(LayoutKind.Sequential)]
  public struct TWndClassInfo
  {
    /// <summary>
    /// Class style made of the CS_ bits; controls change it in place through a pointer, which is
    /// why every field is a plain value.
    /// </summary>
    public uint style;
    /// <summary>
    /// Native pointer to the window procedure rather than a delegate, keeping the record blittable.
    /// </summary>
    public IntPtr lpfnWndProc;
    public int cbClsExtra, cbWndExtra;
    [HINST] public uint hInstance;
    public uint hIcon, hCursor;
    [HBRUSH] public uint hbrBackground;
    /// <summary>
    /// Pointers to native strings rather than strings, for the same reason.
    /// </summary>
    public IntPtr lpszMenuName, lpszClassName;
  }

  /// <summary>The state of an owner-drawn item (Delphi set of odSelected..odComboBoxEdit).</summary>
  [Flags]
  public enum TOwnerDrawState : ushort
  {
    /// <summary>
    /// One bit per member of the Delphi set, in declaration order; where an ODS_ flag exists for
    /// the same state, the bit value is equal.
    /// </summary>
    odSelected = 1, odGrayed = 2, odDisabled = 4, odChecked = 8, odFocused = 16, odDefault = 32, odHotLight = 64,
    odInactive = 128, odNoAccel = 256, odNoFocusRect = 512, odReserved1 = 1024, odReserved2 = 2048, odComboBoxEdit = 4096,
  }

  // ---- Callbacks ----
  public delegate int TFNWndProc([HWND] uint hWnd, uint Msg, int wParam, int lParam);
  /// <summary>
  /// Returning false stops the enumeration early.
  /// </summary>
  public delegate LongBool TFNWndEnumProc([HWND] uint hWnd, int lParam);
  /// <summary>
  /// Called once per monitor with its handle, a DC (zero unless one was passed to the enumeration)
  /// and its rectangle; returning false stops the enumeration.
  /// </summary>
  public delegate bool TMonitorEnumProc([HMONITOR] int hm, [HDC] uint dc, TRect r, int l);
}

namespace Elrevia.Vcl.Units
{
  /// <summary>The unit class of Windows under its Delphi 8 spelling.</summary>
  public class Windows : Elrevia.Vcl.Windows.Unit { }
}
