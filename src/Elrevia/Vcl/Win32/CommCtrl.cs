// The declarations of the Delphi unit CommCtrl: common-control classes, styles, messages and
// notifications with their real values, the records, and the macros of CommCtrl.pas (DateTime_*,
// Header_*, ListView_*, MonthCal_*, TabCtrl_*, which send their message to the control). The
// comctl32 functions themselves are under stubs/Win32. Records are reached bare through the aliases.
global using tagTCITEM = Elrevia.Vcl.CommCtrl.tagTCITEM;
global using tagTCHITTESTINFO = Elrevia.Vcl.CommCtrl.tagTCHITTESTINFO;
global using tagREBARBANDINFO = Elrevia.Vcl.CommCtrl.tagREBARBANDINFO;
global using tagREBARINFO = Elrevia.Vcl.CommCtrl.tagREBARINFO;
global using _RB_HITTESTINFO = Elrevia.Vcl.CommCtrl._RB_HITTESTINFO;
global using _HD_ITEM = Elrevia.Vcl.CommCtrl._HD_ITEM;
global using _HD_HITTESTINFO = Elrevia.Vcl.CommCtrl._HD_HITTESTINFO;
global using tagLVITEM = Elrevia.Vcl.CommCtrl.tagLVITEM;
global using tagLVFINDINFO = Elrevia.Vcl.CommCtrl.tagLVFINDINFO;
global using tagINITCOMMONCONTROLSEX = Elrevia.Vcl.CommCtrl.tagINITCOMMONCONTROLSEX;
global using tagNMHEADER = Elrevia.Vcl.CommCtrl.tagNMHEADER;
global using tagNMCUSTOMDRAWINFO = Elrevia.Vcl.CommCtrl.tagNMCUSTOMDRAWINFO;
global using tagNMDATETIMECHANGE = Elrevia.Vcl.CommCtrl.tagNMDATETIMECHANGE;
global using tagNMDATETIMESTRING = Elrevia.Vcl.CommCtrl.tagNMDATETIMESTRING;
global using NMPGSCROLL = Elrevia.Vcl.CommCtrl.NMPGSCROLL;
global using NMPGCALCSIZE = Elrevia.Vcl.CommCtrl.NMPGCALCSIZE;
global using TagNMCHAR = Elrevia.Vcl.CommCtrl.TagNMCHAR;
global using TTCMAdjustRect = Elrevia.Vcl.CommCtrl.TTCMAdjustRect;

namespace Elrevia.Vcl.CommCtrl
{
  using System;
  using System.Runtime.InteropServices;
  using Elrevia.Delphi;
  using Elrevia.Vcl.Windows;
  using Msgs = Elrevia.Vcl.Messages.Unit;

  [TUnitName("Elrevia.Vcl.CommCtrl")]
  public partial class Unit
  {
    /// <summary>
    /// Window class names of the common controls. They are passed as class-name strings, while the
    /// values below are integers used as message numbers, style bits or flags.
    /// </summary>
    public const string ANIMATE_CLASS = "SysAnimate32", DATETIMEPICK_CLASS = "SysDateTimePick32",
      REBARCLASSNAME = "ReBarWindow32", TRACKBAR_CLASS = "msctls_trackbar32";
    /// <summary>
    /// ICC_* are bit flags for tagINITCOMMONCONTROLSEX.dwICC and are or-ed together. For example,
    /// ICC_BAR_CLASSES | ICC_DATE_CLASSES gives 0x104, which asks for both groups in one call.
    /// </summary>
    public const int ICC_LISTVIEW_CLASSES = 1, ICC_BAR_CLASSES = 4, ICC_ANIMATE_CLASS = 0x80, ICC_DATE_CLASSES = 0x100,
      ICC_COOL_CLASSES = 0x400;
    /// <summary>
    /// CCS_* style bits are shared by several common controls and combine by or. For example,
    /// CCS_NORESIZE | CCS_NODIVIDER gives 0x44.
    /// </summary>
    public const int CCS_NOMOVEY = 2, CCS_NORESIZE = 4, CCS_NOPARENTALIGN = 8, CCS_NODIVIDER = 0x40;
    /// <summary>
    /// CCM_* messages start at CCM_FIRST and are understood by every common control. SB_SETBKCOLOR
    /// below takes its value from CCM_SETBKCOLOR rather than having a number of its own.
    /// </summary>
    public const int CCM_FIRST = 0x2000, CCM_SETBKCOLOR = 0x2001, CCM_SETUNICODEFORMAT = 0x2005,
      CCM_GETUNICODEFORMAT = 0x2006;
    // Notifications.
    public const int NM_CUSTOMDRAW = -12, NM_RELEASEDCAPTURE = -16;
    /// <summary>
    /// The draw stage arrives in tagNMCUSTOMDRAWINFO.dwDrawStage. A handler answers CDDS_PREPAINT
    /// with CDRF_NOTIFYITEMDRAW to get one CDDS_ITEMPREPAINT per item, or with CDRF_DODEFAULT (0)
    /// to let the control draw everything itself.
    /// </summary>
    public const int CDDS_PREPAINT = 1, CDDS_ITEMPREPAINT = 0x10001;
    public const int CDRF_DODEFAULT = 0, CDRF_NOTIFYITEMDRAW = 0x20;
    // Animation.
    public const int ACM_OPEN = 0x464, ACM_PLAY = 0x465, ACM_STOP = 0x466;
    // Image lists.
    public const int ILD_NORMAL = 0, ILD_TRANSPARENT = 1, ILD_FOCUS = 2, ILD_SELECTED = 4;
    public const int ILC_COLOR16 = 0x10;
    // Date and time picker, month calendar.
    public const int DTM_GETSYSTEMTIME = 0x1001, DTM_SETSYSTEMTIME = 0x1002, DTM_GETRANGE = 0x1003, DTM_SETRANGE = 0x1004,
      DTM_SETFORMATA = 0x1005, DTM_SETFORMATW = 0x1032, DTM_SETFORMAT = 0x1032, DTM_SETMCCOLOR = 0x1006,
      DTM_GETMCCOLOR = 0x1007, DTM_GETMONTHCAL = 0x1008, DTM_SETMCFONT = 0x1009;
    /// <summary>
    /// DTS_TIMEFORMAT is 9, which contains the DTS_UPDOWN bit (9 &amp; 1 = 1). So a test of the
    /// style against DTS_UPDOWN is also true for a time picker.
    /// </summary>
    public const int DTS_UPDOWN = 1, DTS_SHOWNONE = 2, DTS_TIMEFORMAT = 9, DTS_APPCANPARSE = 0x10, DTS_RIGHTALIGN = 0x20;
    /// <summary>
    /// Notification codes are negative and are compared with the code field of the tagNMHDR at the
    /// head of a WM_NOTIFY record. DTN_DATETIMECHANGE carries a tagNMDATETIMECHANGE, and
    /// DTN_USERSTRINGW carries a tagNMDATETIMESTRING.
    /// </summary>
    public const int DTN_DATETIMECHANGE = -759, DTN_USERSTRINGW = -745, DTN_DROPDOWN = -754, DTN_CLOSEUP = -753;
    /// <summary>
    /// GDTR_* go in the WParam of DTM_SETRANGE or MCM_SETRANGE and say which entries of the
    /// two-record array hold a bound. GDTR_MIN | GDTR_MAX = 3 uses both; GDTR_MIN alone leaves the
    /// upper end open.
    /// </summary>
    public const int GDTR_MIN = 1, GDTR_MAX = 2;
    /// <summary>The range flags of DateTime_SetRange/MonthCal_SetRange under the copy's names (GDTR_MIN, GDTR_MAX).</summary>
    public const int MCMV_MINVALID = 1, MCMV_MAXVALID = 2;
    public const int MCS_DAYSTATE = 1, MCS_WEEKNUMBERS = 4, MCS_NOTODAYCIRCLE = 8, MCS_NOTODAY = 0x10;
    /// <summary>
    /// MCM_* numbers overlap the DTM_* ones (both start at 0x1001), so a bare value does not tell
    /// which control it is for. Only the window that receives it gives it meaning.
    /// </summary>
    public const int MCM_GETCURSEL = 0x1001, MCM_SETCURSEL = 0x1002, MCM_GETMAXSELCOUNT = 0x1003,
      MCM_SETMAXSELCOUNT = 0x1004, MCM_GETSELRANGE = 0x1005, MCM_SETSELRANGE = 0x1006, MCM_GETMONTHRANGE = 0x1007,
      MCM_SETDAYSTATE = 0x1008, MCM_GETMINREQRECT = 0x1009, MCM_SETCOLOR = 0x100A, MCM_GETCOLOR = 0x100B,
      MCM_SETTODAY = 0x100C, MCM_GETTODAY = 0x100D, MCM_HITTEST = 0x100E, MCM_SETFIRSTDAYOFWEEK = 0x100F,
      MCM_GETFIRSTDAYOFWEEK = 0x1010, MCM_GETRANGE = 0x1011, MCM_SETRANGE = 0x1012, MCM_GETMONTHDELTA = 0x1013,
      MCM_SETMONTHDELTA = 0x1014;
    // Rebar.
    public const int RB_INSERTBANDA = 0x401, RB_DELETEBAND = 0x402, RB_GETBARINFO = 0x403, RB_SETBARINFO = 0x404,
      RB_SETBANDINFOA = 0x406, RB_SETPARENT = 0x407, RB_HITTEST = 0x408, RB_GETRECT = 0x409, RB_INSERTBANDW = 0x40A,
      RB_SETBANDINFOW = 0x40B, RB_GETBANDCOUNT = 0x40C, RB_GETROWCOUNT = 0x40D, RB_GETROWHEIGHT = 0x40E,
      RB_IDTOINDEX = 0x410, RB_SETBKCOLOR = 0x413, RB_GETBKCOLOR = 0x414, RB_SETTEXTCOLOR = 0x415, RB_SIZETORECT = 0x417,
      RB_BEGINDRAG = 0x418, RB_ENDDRAG = 0x419, RB_DRAGMOVE = 0x41A, RB_GETBARHEIGHT = 0x41B, RB_GETBANDINFOW = 0x41C,
      RB_GETBANDINFOA = 0x41D, RB_MINIMIZEBAND = 0x41E, RB_MAXIMIZEBAND = 0x41F, RB_GETBANDBORDERS = 0x422,
      RB_SHOWBAND = 0x423, RB_MOVEBAND = 0x427;
    /// <summary>
    /// RBBIM_* bits go in tagREBARBANDINFO.fMask and select which fields the rebar reads or fills;
    /// fields outside the mask are ignored. For example, RBBIM_TEXT | RBBIM_SIZE = 0x44 touches
    /// only lpText and cx.
    /// </summary>
    public const int RBBIM_STYLE = 1, RBBIM_COLORS = 2, RBBIM_TEXT = 4, RBBIM_IMAGE = 8, RBBIM_CHILD = 0x10,
      RBBIM_CHILDSIZE = 0x20, RBBIM_SIZE = 0x40, RBBIM_BACKGROUND = 0x80, RBBIM_ID = 0x100;
    /// <summary>
    /// RBBS_BREAK in fStyle starts the band on a new row.
    /// </summary>
    public const int RBBS_BREAK = 1;
    public const int RBHT_CAPTION = 2;
    public const int RBIM_IMAGELIST = 1;
    public const int RBN_HEIGHTCHANGE = -831;
    public const int RBS_DBLCLKTOGGLE = 0x8000;
    // Status bar.
    public const int SB_SETTEXTA = 0x401, SB_GETTEXTA = 0x402, SB_GETTEXTLENGTHA = 0x403, SB_SETPARTS = 0x404,
      SB_GETPARTS = 0x406, SB_GETBORDERS = 0x407, SB_SETMINHEIGHT = 0x408, SB_SIMPLE = 0x409, SB_GETRECT = 0x40A,
      SB_SETTEXTW = 0x40B, SB_GETTEXTLENGTHW = 0x40C, SB_GETTEXTW = 0x40D, SB_ISSIMPLE = 0x40E,
      SB_SETBKCOLOR = CCM_SETBKCOLOR;
    /// <summary>
    /// SBT_* are or-ed into the WParam of SB_SETTEXT together with the part index in the low byte.
    /// For example, part 2 with SBT_POPOUT gives 0x202.
    /// </summary>
    public const int SBT_OWNERDRAW = 0x1000, SBT_NOBORDERS = 0x100, SBT_POPOUT = 0x200, SBT_RTLREADING = 0x400;
    // Tab control.
    public const int TCM_FIRST = 0x1300, TCM_GETIMAGELIST = 0x1302, TCM_SETIMAGELIST = 0x1303, TCM_GETITEMCOUNT = 0x1304,
      TCM_GETITEMA = 0x1305, TCM_SETITEMA = 0x1306, TCM_INSERTITEMA = 0x1307, TCM_DELETEITEM = 0x1308,
      TCM_DELETEALLITEMS = 0x1309, TCM_GETITEMRECT = 0x130A, TCM_GETCURSEL = 0x130B, TCM_SETCURSEL = 0x130C,
      TCM_HITTEST = 0x130D, TCM_SETITEMEXTRA = 0x130E, TCM_ADJUSTRECT = 0x1328, TCM_SETITEMSIZE = 0x1329,
      TCM_REMOVEIMAGE = 0x132A, TCM_SETPADDING = 0x132B, TCM_GETROWCOUNT = 0x132C, TCM_GETCURFOCUS = 0x132F,
      TCM_SETCURFOCUS = 0x1330, TCM_SETMINTABWIDTH = 0x1331, TCM_DESELECTALL = 0x1332, TCM_HIGHLIGHTITEM = 0x1333,
      TCM_GETITEMW = 0x133C, TCM_SETITEMW = 0x133D, TCM_INSERTITEMW = 0x133E;
    /// <summary>
    /// TCIF_* bits in tagTCITEM.mask select which fields are read or written. Leaving TCIF_TEXT out
    /// means pszText is not touched.
    /// </summary>
    public const int TCIF_TEXT = 1, TCIF_IMAGE = 2, TCIF_PARAM = 8;
    /// <summary>
    /// TCHT_* values come back in tagTCHITTESTINFO.flags.
    /// </summary>
    public const int TCHT_NOWHERE = 1, TCHT_ONITEMICON = 2, TCHT_ONITEMLABEL = 4;
    public const int TCN_SELCHANGE = -551, TCN_SELCHANGING = -552;
    public const int TCS_SCROLLOPPOSITE = 1, TCS_MULTISELECT = 4, TCS_HOTTRACK = 0x40, TCS_MULTILINE = 0x200,
      TCS_FIXEDWIDTH = 0x400, TCS_OWNERDRAWFIXED = 0x2000;
    // Header.
    public const int HDM_GETITEMCOUNT = 0x1200, HDM_INSERTITEMA = 0x1201, HDM_DELETEITEM = 0x1202, HDM_GETITEMA = 0x1203,
      HDM_SETITEMA = 0x1204, HDM_LAYOUT = 0x1205, HDM_HITTEST = 0x1206, HDM_GETITEMRECT = 0x1207, HDM_SETIMAGELIST = 0x1208,
      HDM_GETIMAGELIST = 0x1209, HDM_INSERTITEMW = 0x120A, HDM_GETITEMW = 0x120B, HDM_SETITEMW = 0x120C,
      HDM_ORDERTOINDEX = 0x120F, HDM_GETORDERARRAY = 0x1211, HDM_SETORDERARRAY = 0x1212, HDM_SETHOTDIVIDER = 0x1213;
    /// <summary>
    /// HDI_* bits go in _HD_ITEM.Mask. HDI_ORDER makes iOrder take part, and HDI_TEXT makes pszText
    /// and cchTextMax take part.
    /// </summary>
    public const int HDI_WIDTH = 1, HDI_TEXT = 2, HDI_FORMAT = 4, HDI_IMAGE = 0x20, HDI_ORDER = 0x80;
    /// <summary>
    /// The low two bits of _HD_ITEM.fmt hold the alignment (HDF_LEFT 0, HDF_RIGHT 1, HDF_CENTER 2).
    /// Because HDF_LEFT is zero, the alignment must be read by masking those bits rather than by
    /// testing single bits.
    /// </summary>
    public const int HDF_LEFT = 0, HDF_RIGHT = 1, HDF_CENTER = 2, HDF_RTLREADING = 4, HDF_IMAGE = 0x800,
      HDF_STRING = 0x4000, HDF_OWNERDRAW = 0x8000;
    public const int HHT_NOWHERE = 1, HHT_ONHEADER = 2, HHT_TORIGHT = 0x400, HHT_TOLEFT = 0x800;
    public const int HDS_HOTTRACK = 4, HDS_DRAGDROP = 0x40, HDS_FULLDRAG = 0x80;
    /// <summary>
    /// HDN_* come in A and W pairs 20 apart, for example -301 and -321. A handler that must see
    /// both forms has to test both numbers.
    /// </summary>
    public const int HDN_ITEMCHANGEDA = -301, HDN_ITEMCLICKA = -302, HDN_BEGINTRACKA = -306, HDN_ENDTRACKA = -307,
      HDN_TRACKA = -308, HDN_ENDDRAG = -311, HDN_ITEMCHANGEDW = -321, HDN_ITEMCLICKW = -322, HDN_BEGINTRACKW = -326,
      HDN_ENDTRACKW = -327, HDN_TRACKW = -328;
    // List view.
    public const int LVM_GETITEMCOUNT = 0x1004, LVM_GETITEMA = 0x1005, LVM_SETITEMA = 0x1006, LVM_INSERTITEMA = 0x1007,
      LVM_DELETEITEM = 0x1008, LVM_DELETEALLITEMS = 0x1009, LVM_FINDITEMA = 0x100D, LVM_SETITEMCOUNT = 0x102F,
      LVM_GETITEMW = 0x104B, LVM_SETITEMW = 0x104C, LVM_INSERTITEMW = 0x104D, LVM_FINDITEMW = 0x1053;
    public const int LVIF_IMAGE = 2, LVIF_PARAM = 4;
    /// <summary>
    /// With LVFI_PARAM in tagLVFINDINFO.flags, LVM_FINDITEM compares items by their lParam.
    /// </summary>
    public const int LVFI_PARAM = 1;
    /// <summary>
    /// Passed as the dwFlags of ListView_SetItemCountEx.
    /// </summary>
    public const int LVSICF_NOINVALIDATEALL = 1;

    // ---- Macros of CommCtrl.pas ----
    public static uint DateTime_GetMonthCal([HWND] uint hdp) { return (uint)Msgs.SendMessage(hdp, DTM_GETMONTHCAL, 0, 0); }
    /// <summary>
    /// The format text lives in unmanaged memory only for the duration of the send. DTM_SETFORMAT
    /// has the same value as DTM_SETFORMATW.
    /// </summary>
    public static int DateTime_SetFormat([HWND] uint hdp, string sz) { return Msgs.SendTextMessage(hdp, DTM_SETFORMAT, 0, sz); }
    /// <summary>
    /// iColor selects which calendar colour to set and clr is the colour itself. Both are cast to
    /// int bit for bit, so values above 0x7FFFFFFF reach the control unchanged.
    /// </summary>
    public static uint DateTime_SetMonthCalColor([HWND] uint hdp, uint iColor, uint clr) { return (uint)Msgs.SendMessage(hdp, DTM_SETMCCOLOR, (int)iColor, (int)clr); }
    /// <summary>
    /// gd travels in WParam, and pst is sent as a copy of the record through LParam.
    /// </summary>
    public static int DateTime_SetSystemTime([HWND] uint hdp, int gd, _SYSTEMTIME pst) { return Msgs.SendStructMessage(hdp, DTM_SETSYSTEMTIME, gd, pst); }
    /// <summary>
    /// Reinterprets gd as int and forwards it, so callers with either type reach one
    /// implementation.
    /// </summary>
    public static int DateTime_SetSystemTime([HWND] uint hdp, uint gd, _SYSTEMTIME pst) { return DateTime_SetSystemTime(hdp, (int)gd, pst); }
    /// <summary>
    /// rgst holds the minimum record first and the maximum second. All of its entries are laid out
    /// in one block by SendArrayMessage.
    /// </summary>
    public static int DateTime_SetRange([HWND] uint hdp, uint gdtr, _SYSTEMTIME[] rgst) { return SendArrayMessage(hdp, DTM_SETRANGE, (int)gdtr, rgst); }
    /// <summary>
    /// The day index goes in LParam, while WParam stays 0.
    /// </summary>
    public static int MonthCal_SetFirstDayOfWeek([HWND] uint hmc, int iDay) { return Msgs.SendMessage(hmc, MCM_SETFIRSTDAYOFWEEK, 0, iDay); }
    /// <summary>
    /// The largest number of days that can be selected goes in WParam.
    /// </summary>
    public static int MonthCal_SetMaxSelCount([HWND] uint hmc, uint n) { return Msgs.SendMessage(hmc, MCM_SETMAXSELCOUNT, (int)n, 0); }
    public static int MonthCal_SetMonthDelta([HWND] uint hmc, int n) { return Msgs.SendMessage(hmc, MCM_SETMONTHDELTA, n, 0); }
    /// <summary>
    /// Two records are expected: the first day and the last day of the selection.
    /// </summary>
    public static int MonthCal_SetSelRange([HWND] uint hmc, _SYSTEMTIME[] rgst) { return SendArrayMessage(hmc, MCM_SETSELRANGE, 0, rgst); }
    public static int MonthCal_SetRange([HWND] uint hmc, uint gdtr, _SYSTEMTIME[] rgst) { return SendArrayMessage(hmc, MCM_SETRANGE, (int)gdtr, rgst); }
    /// <summary>
    /// hdi.Mask must be set before the call, and pszText/cchTextMax too when HDI_TEXT is asked. The
    /// filled record is copied back into hdi, and a nonzero answer becomes true.
    /// </summary>
    public static BOOL Header_GetItem([HWND] uint hwndHD, int index, ref _HD_ITEM hdi) { return Msgs.SendGetStructMessage(hwndHD, HDM_GETITEMW, index, ref hdi) != 0; }
    /// <summary>
    /// The control's answer is returned as a uint handle. The int overload below reinterprets its
    /// argument's bits and forwards it.
    /// </summary>
    public static uint Header_SetImageList([HWND] uint hwnd, uint himl) { return (uint)Msgs.SendMessage(hwnd, HDM_SETIMAGELIST, 0, (int)himl); }
    public static uint Header_SetImageList([HWND] uint hwnd, int himl) { return Header_SetImageList(hwnd, (uint)himl); }
    /// <summary>
    /// iCount is sent in WParam exactly as given, while the block holds lpi.Length integers.
    /// </summary>
    public static BOOL Header_SetOrderArray([HWND] uint hwnd, int iCount, int[] lpi) { return SendArrayMessage(hwnd, HDM_SETORDERARRAY, iCount, lpi) != 0; }
    public static BOOL ListView_DeleteAllItems([HWND] uint hwnd) { return Msgs.SendMessage(hwnd, LVM_DELETEALLITEMS, 0, 0) != 0; }
    public static int ListView_FindItem([HWND] uint hwnd, int iStart, tagLVFINDINFO plvfi) { return Msgs.SendStructMessage(hwnd, LVM_FINDITEMW, iStart, plvfi); }
    /// <summary>
    /// pitem.mask, iItem and iSubItem choose what is read. The record the control fills replaces
    /// pitem.
    /// </summary>
    public static BOOL ListView_GetItem([HWND] uint hwnd, ref tagLVITEM pitem) { return Msgs.SendGetStructMessage(hwnd, LVM_GETITEMW, 0, ref pitem) != 0; }
    public static int ListView_GetItemCount([HWND] uint hwnd) { return Msgs.SendMessage(hwnd, LVM_GETITEMCOUNT, 0, 0); }
    /// <summary>
    /// The control answers with the new item's index.
    /// </summary>
    public static int ListView_InsertItem([HWND] uint hwnd, tagLVITEM pitem) { return Msgs.SendStructMessage(hwnd, LVM_INSERTITEMW, 0, pitem); }
    /// <summary>
    /// The control's answer is discarded.
    /// </summary>
    public static void ListView_SetItemCountEx([HWND] uint hwnd, int cItems, int dwFlags) { Msgs.SendMessage(hwnd, LVM_SETITEMCOUNT, cItems, dwFlags); }
    /// <summary>
    /// The tab index goes in WParam, and the rectangle the control writes is copied back into prc.
    /// </summary>
    public static BOOL TabCtrl_GetItemRect([HWND] uint hwnd, int i, ref TRect prc) { return Msgs.SendGetStructMessage(hwnd, TCM_GETITEMRECT, i, ref prc) != 0; }
    public static int TabCtrl_GetRowCount([HWND] uint hwnd) { return Msgs.SendMessage(hwnd, TCM_GETROWCOUNT, 0, 0); }
    /// <summary>
    /// pinfo is sent as a copy, so only the returned index reaches the caller; pinfo.flags stays as
    /// passed.
    /// </summary>
    public static int TabCtrl_HitTest([HWND] uint hwndTC, tagTCHITTESTINFO pinfo) { return Msgs.SendStructMessage(hwndTC, TCM_HITTEST, 0, pinfo); }

    /// <summary>Sends a message whose LParam points to a copy of an array of records or integers.</summary>
    public static int SendArrayMessage<T>([HWND] uint Handle, uint Msg, int WParam, T[] LParam)
    {
      // A null array counts as empty. For example, int[] {2, 0, 1} gives Size 4 and Count 3: a
      // 12-byte block with the elements at P, P + 4 and P + 8.
      int Size = Marshal.SizeOf(typeof(T)), Count = LParam == null ? 0 : LParam.Length;
      // Math.Max keeps the allocation nonzero, so a null or empty array still sends a usable
      // pointer.
      IntPtr P = Msgs.LowAlloc(Math.Max(1, Size * Count));
      try
      {
        // fDeleteOld is false because the block is fresh and holds nothing to release.
        for (int I = 0; I < Count; I++) Marshal.StructureToPtr(LParam[I], P + I * Size, false);
        // The block is freed in finally, even when SendMessage throws, so the control must be done
        // with it when the send returns.
        return Msgs.SendMessage(Handle, Msg, WParam, (int)P);
      }
      finally { Msgs.LowFree(P); }
    }
    /// <summary>
    /// Accepts the int message constants of this unit directly and forwards them as uint.
    /// </summary>
    public static int SendArrayMessage<T>([HWND] uint Handle, int Msg, int WParam, T[] LParam) { return SendArrayMessage(Handle, (uint)Msg, WParam, LParam); }

    /// <summary>
    /// Forces the class constructor of the Messages unit to run first. That one in turn runs the
    /// Windows unit's constructor, so the order is Windows, Messages, then this unit.
    /// </summary>
    static Unit()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Messages.Unit).TypeHandle);
    }
  }

  // ---- Records ----
  [StructLayout(LayoutKind.Sequential)]
  public struct tagINITCOMMONCONTROLSEX { public uint dwSize; public uint dwICC; }

  /// <summary>
  /// pszText points to caller-owned text. When reading, it must be a buffer of cchTextMax
  /// characters.
  /// </summary>
  [StructLayout(LayoutKind.Sequential)]
  public struct tagTCITEM
  {
    public uint mask, dwState, dwStateMask;
    public IntPtr pszText;
    public int cchTextMax, iImage, lParam;
  }
  /// <summary>
  /// pt is in the tab control's client coordinates; flags receives TCHT_* bits.
  /// </summary>
  [StructLayout(LayoutKind.Sequential)]
  public struct tagTCHITTESTINFO { public TPoint pt; public uint flags; }

  /// <summary>
  /// CharSet.Auto together with LPTStr marshals lpText in the platform's character set. cbSize must
  /// hold the marshalled size of this record, and only the fields named in fMask are used.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
  public struct tagREBARBANDINFO
  {
    public uint cbSize, fMask, fStyle;
    public int clrFore, clrBack;
    [MarshalAs(UnmanagedType.LPTStr)] public string lpText;
    public uint cch;
    public int iImage;
    [HWND] public uint hwndChild;
    public uint cxMinChild, cyMinChild, cx;
    public uint hbmBack;
    public uint wID, cyChild, cyMaxChild, cyIntegral, cxIdeal;
    public int lParam;
    public uint cxHeader;
  }
  [StructLayout(LayoutKind.Sequential)]
  public struct tagREBARINFO { public uint cbSize, fMask; public uint himl; }
  [StructLayout(LayoutKind.Sequential)]
  public struct _RB_HITTESTINFO { public TPoint pt; public uint flags; public int iBand; }

  /// <summary>
  /// cxy is the item's width; iOrder is its display position, used when HDI_ORDER is in Mask.
  /// </summary>
  [StructLayout(LayoutKind.Sequential)]
  public struct _HD_ITEM
  {
    public uint Mask;
    public int cxy;
    public IntPtr pszText;
    public uint hbm;
    public int cchTextMax, fmt, lParam, iImage, iOrder;
  }
  [StructLayout(LayoutKind.Sequential)]
  public struct _HD_HITTESTINFO { public TPoint Point; public uint Flags; public int Item; }
  [StructLayout(LayoutKind.Sequential)]
  public struct tagNMHEADER { public tagNMHDR Hdr; public int Item; public int Button; public IntPtr PItem; }

  /// <summary>
  /// mask takes LVIF_* bits; only the fields it names are read or written.
  /// </summary>
  [StructLayout(LayoutKind.Sequential)]
  public struct tagLVITEM
  {
    public uint mask;
    public int iItem, iSubItem;
    public uint state, stateMask;
    public IntPtr pszText;
    public int cchTextMax, iImage, lParam, iIndent;
  }
  /// <summary>
  /// Which of psz, lParam or pt is compared is set by the LVFI_* bits in flags.
  /// </summary>
  [StructLayout(LayoutKind.Sequential)]
  public struct tagLVFINDINFO
  {
    public uint flags;
    public IntPtr psz;
    public int lParam;
    public TPoint pt;
    public uint vkDirection;
  }

  /// <summary>
  /// Received through the LParam of WM_NOTIFY for NM_CUSTOMDRAW. dwDrawStage holds a CDDS_* value,
  /// and dwItemSpec identifies the item in the item stages.
  /// </summary>
  [StructLayout(LayoutKind.Sequential)]
  public struct tagNMCUSTOMDRAWINFO
  {
    public tagNMHDR hdr;
    public uint dwDrawStage;
    [HDC] public uint hdc;
    public TRect rc;
    public uint dwItemSpec, uItemState;
    public int lItemlParam;
  }
  /// <summary>
  /// st holds the date and time the picker changed to.
  /// </summary>
  [StructLayout(LayoutKind.Sequential)]
  public struct tagNMDATETIMECHANGE { public tagNMHDR nmhdr; public uint dwFlags; public _SYSTEMTIME st; }
  [StructLayout(LayoutKind.Sequential)]
  public struct tagNMDATETIMESTRING { public tagNMHDR nmhdr; public IntPtr pszUserString; public _SYSTEMTIME st; public uint dwFlags; }
  /// <summary>
  /// Pack = 1 puts rcParent directly after the 2-byte fwKeys, without padding it to the next
  /// four-byte boundary.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Pack = 1)]
  public struct NMPGSCROLL { public tagNMHDR hdr; public ushort fwKeys; public TRect rcParent; public int iDir, iXpos, iYpos, iScroll; }
  /// <summary>
  /// dwFlag says whether iWidth or iHeight is being asked for.
  /// </summary>
  [StructLayout(LayoutKind.Sequential)]
  public struct NMPGCALCSIZE { public tagNMHDR hdr; public uint dwFlag; public int iWidth, iHeight; }
  /// <summary>
  /// ch holds the character code, widened to uint.
  /// </summary>
  [StructLayout(LayoutKind.Sequential)]
  public struct TagNMCHAR { public tagNMHDR hdr; public uint ch; public uint dwItemPrev, dwItemNext; }

  // ---- Message records of the common controls ----
  /// <summary>TCM_ADJUSTRECT: WParam says larger, LParam points to the rectangle.</summary>
  [TUnitName("Elrevia.Vcl.CommCtrl")]
  public class TTCMAdjustRect : Elrevia.Vcl.Messages.TWMNoParams
  {
    public TTCMAdjustRect() { }
    public TTCMAdjustRect(Elrevia.Vcl.Messages.TMessage Message) : base(Message) { }
    /// <summary>
    /// Any nonzero WParam reads as true; writing stores exactly 1 or 0.
    /// </summary>
    public bool Larger { get { return WParam != 0; } set { WParam = value ? 1 : 0; } }
    /// <summary>
    /// The getter returns a copy read from the address in LParam, so changes to it take effect only
    /// when assigned back. The setter writes into the sender's memory, so LParam must hold a valid
    /// rectangle address.
    /// </summary>
    public TRect Prc { get { return GetLParamStruct<TRect>(); } set { SetLParamStruct(value); } }
  }

}

namespace Elrevia.Vcl.Units
{
  /// <summary>The unit class of CommCtrl under its Delphi 8 spelling.</summary>
  public class CommCtrl : Elrevia.Vcl.CommCtrl.Unit { }
}
