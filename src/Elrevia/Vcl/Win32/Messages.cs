// The declarations of the Delphi unit Messages: the message numbers, the Send*Message helpers of
// Delphi.NET (they marshal a string or record through unmanaged memory and call SendMessage), and
// the message records: TMessage and the TWM* classes over it (Delphi.NET style: a TWM* object
// wraps the original TMessage, so a handler's Result reaches the sender). The records live in
// Elrevia.Vcl.Messages and are reached bare everywhere through the global aliases below.
global using TMessage = Elrevia.Vcl.Messages.TMessage;
global using TWMNoParams = Elrevia.Vcl.Messages.TWMNoParams;
global using TWMKey = Elrevia.Vcl.Messages.TWMKey;
global using TWMPosition = Elrevia.Vcl.Messages.TWMPosition;
global using TWMMouse = Elrevia.Vcl.Messages.TWMMouse;
global using TWMSize = Elrevia.Vcl.Messages.TWMSize;
global using TWMEraseBkgnd = Elrevia.Vcl.Messages.TWMEraseBkgnd;
global using TWMPaint = Elrevia.Vcl.Messages.TWMPaint;
global using TWMNCPaint = Elrevia.Vcl.Messages.TWMNCPaint;
global using TWMScroll = Elrevia.Vcl.Messages.TWMScroll;
global using TWMDrawItem = Elrevia.Vcl.Messages.TWMDrawItem;
global using TWMMeasureItem = Elrevia.Vcl.Messages.TWMMeasureItem;
global using TWMCommand = Elrevia.Vcl.Messages.TWMCommand;
global using TWMSetCursor = Elrevia.Vcl.Messages.TWMSetCursor;
global using TWMNotifyFormat = Elrevia.Vcl.Messages.TWMNotifyFormat;
global using TWMWinIniChange = Elrevia.Vcl.Messages.TWMWinIniChange;
global using TWMNCCalcSize = Elrevia.Vcl.Messages.TWMNCCalcSize;
global using TWMWindowPosMsg = Elrevia.Vcl.Messages.TWMWindowPosMsg;
global using TWMPrint = Elrevia.Vcl.Messages.TWMPrint;
global using TWMSetFont = Elrevia.Vcl.Messages.TWMSetFont;

namespace Elrevia.Vcl.Messages
{
  using System;
  using System.Runtime.InteropServices;
  using System.Text;
  using Elrevia.Delphi;

  /// <summary>The unit class of Messages. It derives from the Windows unit class, so that
  /// Messages.Unit.SendMessage is the one SendMessage.</summary>
  [TUnitName("Elrevia.Vcl.Messages")]
  public class Unit : Elrevia.Vcl.Windows.Unit
  {
    /// <summary>
    /// Two pairs share a number: WM_WININICHANGE and WM_SETTINGCHANGE are both 0x1A, and
    /// WM_MOUSEFIRST equals WM_MOUSEMOVE. A check of Msg between WM_MOUSEFIRST and WM_MOUSELAST
    /// (0x200 to 0x20A) therefore covers every mouse message listed.
    /// </summary>
    public const int WM_NULL = 0, WM_CREATE = 1, WM_DESTROY = 2, WM_MOVE = 3, WM_SIZE = 5, WM_ACTIVATE = 6, WM_SETFOCUS = 7,
      WM_KILLFOCUS = 8, WM_ENABLE = 0x0A, WM_SETTEXT = 0x0C, WM_GETTEXT = 0x0D, WM_GETTEXTLENGTH = 0x0E, WM_PAINT = 0x0F,
      WM_CLOSE = 0x10, WM_QUERYENDSESSION = 0x11, WM_QUIT = 0x12, WM_ERASEBKGND = 0x14, WM_SYSCOLORCHANGE = 0x15,
      WM_SHOWWINDOW = 0x18, WM_WININICHANGE = 0x1A, WM_SETTINGCHANGE = 0x1A, WM_ACTIVATEAPP = 0x1C, WM_FONTCHANGE = 0x1D,
      WM_CANCELMODE = 0x1F, WM_SETCURSOR = 0x20, WM_MOUSEACTIVATE = 0x21, WM_GETMINMAXINFO = 0x24, WM_DRAWITEM = 0x2B,
      WM_MEASUREITEM = 0x2C, WM_DELETEITEM = 0x2D, WM_SETFONT = 0x30, WM_GETFONT = 0x31, WM_WINDOWPOSCHANGING = 0x46,
      WM_WINDOWPOSCHANGED = 0x47, WM_NOTIFY = 0x4E, WM_HELP = 0x53, WM_NOTIFYFORMAT = 0x55, WM_CONTEXTMENU = 0x7B,
      WM_STYLECHANGED = 0x7D, WM_GETICON = 0x7F, WM_SETICON = 0x80, WM_NCCREATE = 0x81, WM_NCDESTROY = 0x82,
      WM_NCCALCSIZE = 0x83, WM_NCHITTEST = 0x84, WM_NCPAINT = 0x85, WM_NCACTIVATE = 0x86, WM_GETDLGCODE = 0x87,
      WM_NCMOUSEMOVE = 0xA0, WM_NCLBUTTONDOWN = 0xA1, WM_NCLBUTTONUP = 0xA2, WM_NCLBUTTONDBLCLK = 0xA3, WM_KEYDOWN = 0x100,
      WM_KEYUP = 0x101, WM_CHAR = 0x102, WM_SYSKEYDOWN = 0x104, WM_SYSKEYUP = 0x105, WM_SYSCHAR = 0x106,
      WM_INITDIALOG = 0x110, WM_COMMAND = 0x111, WM_SYSCOMMAND = 0x112, WM_TIMER = 0x113, WM_HSCROLL = 0x114,
      WM_VSCROLL = 0x115, WM_INITMENU = 0x116, WM_INITMENUPOPUP = 0x117, WM_MENUSELECT = 0x11F, WM_MENUCHAR = 0x120,
      WM_ENTERIDLE = 0x121, WM_CTLCOLORMSGBOX = 0x132, WM_CTLCOLOREDIT = 0x133, WM_CTLCOLORLISTBOX = 0x134,
      WM_CTLCOLORBTN = 0x135, WM_CTLCOLORDLG = 0x136, WM_CTLCOLORSCROLLBAR = 0x137, WM_CTLCOLORSTATIC = 0x138,
      WM_MOUSEFIRST = 0x200, WM_MOUSEMOVE = 0x200, WM_LBUTTONDOWN = 0x201, WM_LBUTTONUP = 0x202, WM_LBUTTONDBLCLK = 0x203,
      WM_RBUTTONDOWN = 0x204, WM_RBUTTONUP = 0x205, WM_RBUTTONDBLCLK = 0x206, WM_MBUTTONDOWN = 0x207, WM_MBUTTONUP = 0x208,
      WM_MBUTTONDBLCLK = 0x209, WM_MOUSEWHEEL = 0x20A, WM_MOUSELAST = 0x20A, WM_PARENTNOTIFY = 0x210,
      WM_ENTERMENULOOP = 0x211, WM_EXITMENULOOP = 0x212, WM_CAPTURECHANGED = 0x215, WM_MDIDESTROY = 0x221,
      WM_MDIACTIVATE = 0x222, WM_ENTERSIZEMOVE = 0x231, WM_EXITSIZEMOVE = 0x232, WM_DROPFILES = 0x233,
      WM_MOUSEHOVER = 0x2A1, WM_MOUSELEAVE = 0x2A3, WM_CUT = 0x300, WM_COPY = 0x301, WM_PASTE = 0x302, WM_CLEAR = 0x303,
      WM_UNDO = 0x304, WM_PRINT = 0x317, WM_PRINTCLIENT = 0x318, WM_THEMECHANGED = 0x31A, WM_USER = 0x400, WM_APP = 0x8000;
    /// <summary>
    /// BM_* messages are understood by button controls.
    /// </summary>
    public const int BM_GETCHECK = 0xF0, BM_SETCHECK = 0xF1, BM_GETSTATE = 0xF2, BM_SETSTATE = 0xF3, BM_SETSTYLE = 0xF4,
      BM_CLICK = 0xF5;
    /// <summary>
    /// EM_LIMITTEXT and EM_SETLIMITTEXT share 0xC5, so either name sends the same message.
    /// </summary>
    public const int EM_GETSEL = 0xB0, EM_SETSEL = 0xB1, EM_GETRECT = 0xB2, EM_SCROLL = 0xB5, EM_LINESCROLL = 0xB6,
      EM_SCROLLCARET = 0xB7, EM_GETMODIFY = 0xB8, EM_SETMODIFY = 0xB9, EM_GETLINECOUNT = 0xBA, EM_LINEINDEX = 0xBB,
      EM_LINELENGTH = 0xC1, EM_REPLACESEL = 0xC2, EM_GETLINE = 0xC4, EM_LIMITTEXT = 0xC5, EM_SETLIMITTEXT = 0xC5,
      EM_CANUNDO = 0xC6, EM_UNDO = 0xC7, EM_LINEFROMCHAR = 0xC9, EM_EMPTYUNDOBUFFER = 0xCD, EM_SETPASSWORDCHAR = 0xCC,
      EM_GETFIRSTVISIBLELINE = 0xCE, EM_SETREADONLY = 0xCF, EM_SETMARGINS = 0xD3, EM_GETLIMITTEXT = 0xD5,
      EM_POSFROMCHAR = 0xD6, EM_CHARFROMPOS = 0xD7;
    // The rich edit messages (RichEdit.pas), reached through Messages in the copy as well.
    public const int EM_EXGETSEL = 0x434, EM_EXLIMITTEXT = 0x435, EM_EXLINEFROMCHAR = 0x436, EM_EXSETSEL = 0x437,
      EM_FINDTEXT = 0x438, EM_FORMATRANGE = 0x439, EM_GETCHARFORMAT = 0x43A, EM_GETEVENTMASK = 0x43B,
      EM_GETPARAFORMAT = 0x43D, EM_GETSELTEXT = 0x43E, EM_HIDESELECTION = 0x43F, EM_SETBKGNDCOLOR = 0x443,
      EM_SETCHARFORMAT = 0x444, EM_SETEVENTMASK = 0x445, EM_SETPARAFORMAT = 0x447, EM_SETTARGETDEVICE = 0x448,
      EM_STREAMIN = 0x449, EM_STREAMOUT = 0x44A, EM_GETTEXTRANGE = 0x44B, EM_FINDTEXTEX = 0x44F, EM_GETTEXTLENGTHEX = 0x45F;
    /// <summary>
    /// SCF_* go in the WParam of EM_SETCHARFORMAT: SCF_DEFAULT targets the default format, and
    /// SCF_SELECTION targets the selection.
    /// </summary>
    public const int SCF_DEFAULT = 0, SCF_SELECTION = 1;
    /// <summary>
    /// LB_ERR is the answer list boxes give on failure; for example, LB_GETCURSEL returns it when
    /// nothing is selected.
    /// </summary>
    public const int LB_ADDSTRING = 0x180, LB_INSERTSTRING = 0x181, LB_DELETESTRING = 0x182, LB_SELITEMRANGEEX = 0x183,
      LB_RESETCONTENT = 0x184, LB_SETSEL = 0x185, LB_SETCURSEL = 0x186, LB_GETSEL = 0x187, LB_GETCURSEL = 0x188,
      LB_GETTEXT = 0x189, LB_GETTEXTLEN = 0x18A, LB_GETCOUNT = 0x18B, LB_SELECTSTRING = 0x18C, LB_DIR = 0x18D,
      LB_GETTOPINDEX = 0x18E, LB_FINDSTRING = 0x18F, LB_GETSELCOUNT = 0x190, LB_GETSELITEMS = 0x191, LB_SETTABSTOPS = 0x192,
      LB_GETHORIZONTALEXTENT = 0x193, LB_SETHORIZONTALEXTENT = 0x194, LB_SETCOLUMNWIDTH = 0x195, LB_SETTOPINDEX = 0x197,
      LB_GETITEMRECT = 0x198, LB_GETITEMDATA = 0x199, LB_SETITEMDATA = 0x19A, LB_SELITEMRANGE = 0x19B,
      LB_SETCARETINDEX = 0x19E, LB_GETCARETINDEX = 0x19F, LB_SETITEMHEIGHT = 0x1A0, LB_GETITEMHEIGHT = 0x1A1,
      LB_FINDSTRINGEXACT = 0x1A2, LB_SETCOUNT = 0x1A7, LB_ITEMFROMPOINT = 0x1A9, LB_ERR = -1;
    /// <summary>
    /// CB_ERR is the combo-box counterpart of LB_ERR.
    /// </summary>
    public const int CB_GETEDITSEL = 0x140, CB_LIMITTEXT = 0x141, CB_SETEDITSEL = 0x142, CB_ADDSTRING = 0x143,
      CB_DELETESTRING = 0x144, CB_GETCOUNT = 0x146, CB_GETCURSEL = 0x147, CB_GETLBTEXT = 0x148, CB_GETLBTEXTLEN = 0x149,
      CB_INSERTSTRING = 0x14A, CB_RESETCONTENT = 0x14B, CB_FINDSTRING = 0x14C, CB_SELECTSTRING = 0x14D,
      CB_SETCURSEL = 0x14E, CB_SHOWDROPDOWN = 0x14F, CB_GETITEMDATA = 0x150, CB_SETITEMDATA = 0x151,
      CB_GETDROPPEDCONTROLRECT = 0x152, CB_SETITEMHEIGHT = 0x153, CB_GETITEMHEIGHT = 0x154, CB_GETDROPPEDSTATE = 0x157,
      CB_FINDSTRINGEXACT = 0x158, CB_SETDROPPEDWIDTH = 0x160, CB_ERR = -1;
    /// <summary>
    /// SBM_* messages are sent to scroll-bar controls.
    /// </summary>
    public const int SBM_SETPOS = 0xE0, SBM_GETPOS = 0xE1, SBM_SETRANGE = 0xE2, SBM_GETRANGE = 0xE3,
      SBM_SETSCROLLINFO = 0xE9, SBM_GETSCROLLINFO = 0xEA;

    /// <summary>Sends a message whose LParam is a string, passed as a pointer to text in the
    /// platform's character set (the receiver reads it with Marshal.PtrToStringAuto). The memory
    /// of these helpers lies below 2 GB (LowAlloc), as LParam is 32 bits wide.</summary>
    public static int SendTextMessage([HWND] uint Handle, uint Msg, int WParam, string LParam)
    {
      // A null string is sent as empty text. The zero is appended before encoding, so the receiver
      // always finds a terminator.
      byte[] B = TextBytes(LParam ?? "");
      // The allocation is exactly the encoded size. For example, "ab" with 2-byte characters takes
      // 6 bytes.
      IntPtr P = LowAlloc(B.Length);
      // The block is freed once the send returns, so the receiver must be done with the text
      // during the call.
      try { Marshal.Copy(B, 0, P, B.Length); return SendMessage(Handle, Msg, WParam, (int)P); }
      finally { LowFree(P); }
    }
    /// <summary>
    /// Encodes as UTF-16 when the platform character is 2 bytes wide, otherwise in the system ANSI
    /// code page. This matches how Marshal.PtrToStringAuto reads text back.
    /// </summary>
    private static byte[] TextBytes(string S)
    {
      return Marshal.SystemDefaultCharSize == 2 ? Encoding.Unicode.GetBytes(S + "\0") : Encoding.Default.GetBytes(S + "\0");
    }

    /// <summary>Sends a message that fills a text buffer of BufferSize characters; the text up to its
    /// terminating zero comes back in LParam. With ResultIsLen the result gives the text's length.</summary>
    public static int SendGetTextMessage([HWND] uint Handle, uint Msg, int WParam, ref string LParam, int BufferSize, bool ResultIsLen)
    {
      // Two characters of room beyond BufferSize; with BufferSize 80 and 2-byte characters this
      // allocates 164 bytes.
      IntPtr P = LowAlloc((BufferSize + 2) * Marshal.SystemDefaultCharSize);
      try
      {
        // Some messages (EM_GETLINE) read the buffer size from the buffer's first word.
        Marshal.WriteInt16(P, (short)BufferSize);
        // Clearing the second word keeps the buffer a terminated string before the receiver writes
        // into it.
        Marshal.WriteInt16(P, 2, 0);
        int Result = SendMessage(Handle, Msg, WParam, (int)P);
        // The text is read up to the first zero, and a null result becomes "".
        string S = Marshal.PtrToStringAuto(P) ?? "";
        // With ResultIsLen, the answer cuts the text, because some receivers copy text without a
        // terminator. For example, a Result of 3 turns "abcXY" into "abc". A negative Result, or
        // one not below S.Length, leaves S as read.
        LParam = ResultIsLen && Result >= 0 && Result < S.Length ? S.Substring(0, Result) : S;
        return Result;
      }
      finally { LowFree(P); }
    }

    /// <summary>Sends a message whose LParam points to a copy of the record (the caller's copy is
    /// not changed).</summary>
    public static int SendStructMessage([HWND] uint Handle, uint Msg, int WParam, object LParam)
    {
      // The size comes from the runtime type of the boxed record, so LParam must be a value or
      // object with a marshalable layout.
      IntPtr P = LowAlloc(Marshal.SizeOf(LParam));
      try
      {
        Marshal.StructureToPtr(LParam, P, false);
        return SendMessage(Handle, Msg, WParam, (int)P);
      }
      finally { LowFree(P); }
    }

    /// <summary>Sends a message whose LParam points to a record that the receiver fills; the
    /// filled record comes back in LParam.</summary>
    public static int SendGetStructMessage<T>([HWND] uint Handle, uint Msg, int WParam, ref T LParam, bool Unused)
    {
      // Boxed once, so that StructureToPtr and PtrToStructure both use the same runtime type, even
      // when T itself is object.
      object Boxed = LParam;
      IntPtr P = LowAlloc(Marshal.SizeOf(Boxed));
      try
      {
        Marshal.StructureToPtr(Boxed, P, false);
        int Result = SendMessage(Handle, Msg, WParam, (int)P);
        // The record is rebuilt from memory after the send, so every field the receiver wrote
        // reaches the caller's variable.
        LParam = (T)Marshal.PtrToStructure(P, Boxed.GetType());
        return Result;
      }
      finally { LowFree(P); }
    }

    /// <summary>
    /// The short form that most callers use.
    /// </summary>
    public static int SendGetStructMessage<T>([HWND] uint Handle, uint Msg, int WParam, ref T LParam)
    {
      return SendGetStructMessage(Handle, Msg, WParam, ref LParam, false);
    }

    /// <summary>
    /// Runs the Windows unit's class constructor before this one's members are used, as the
    /// CommCtrl unit does for this one.
    /// </summary>
    static Unit()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
    }
  }

  /// <summary>Makes a message record convertible to any other message record over the same
  /// TMessage, which is how Dispatch hands a TMessage to a handler taking a TWM* record.</summary>
  public abstract class TMessageRecord : IConvertible
  {
    /// <summary>
    /// Each record returns the TMessage it stands for; a TMessage returns itself.
    /// </summary>
    protected abstract TMessage GetOriginal();
    TypeCode IConvertible.GetTypeCode() { return TypeCode.Object; }
    object IConvertible.ToType(Type T, IFormatProvider P)
    {
      // The checks run in order: the object itself when it already fits T, then the wrapped
      // TMessage, then a new view built over that same TMessage.
      if (T.IsInstanceOfType(this)) return this;
      if (T == typeof(TMessage)) return GetOriginal();
      // T needs a public constructor taking one TMessage, as every TWM* class here has; otherwise
      // Activator throws. The new view shares the original TMessage, so a Result set through it
      // reaches the sender.
      return Activator.CreateInstance(T, GetOriginal());
    }
    bool IConvertible.ToBoolean(IFormatProvider P) { throw new InvalidCastException(); }
    byte IConvertible.ToByte(IFormatProvider P) { throw new InvalidCastException(); }
    char IConvertible.ToChar(IFormatProvider P) { throw new InvalidCastException(); }
    DateTime IConvertible.ToDateTime(IFormatProvider P) { throw new InvalidCastException(); }
    decimal IConvertible.ToDecimal(IFormatProvider P) { throw new InvalidCastException(); }
    double IConvertible.ToDouble(IFormatProvider P) { throw new InvalidCastException(); }
    short IConvertible.ToInt16(IFormatProvider P) { throw new InvalidCastException(); }
    /// <summary>
    /// The integer conversions give the message number: converting a record of WM_KEYDOWN with
    /// Convert.ToInt32 gives 0x100. The non-integer conversions throw InvalidCastException.
    /// </summary>
    int IConvertible.ToInt32(IFormatProvider P) { return GetOriginal().Msg; }
    long IConvertible.ToInt64(IFormatProvider P) { return GetOriginal().Msg; }
    sbyte IConvertible.ToSByte(IFormatProvider P) { throw new InvalidCastException(); }
    float IConvertible.ToSingle(IFormatProvider P) { throw new InvalidCastException(); }
    string IConvertible.ToString(IFormatProvider P) { return ToString(); }
    ushort IConvertible.ToUInt16(IFormatProvider P) { throw new InvalidCastException(); }
    uint IConvertible.ToUInt32(IFormatProvider P) { return (uint)GetOriginal().Msg; }
    /// <summary>
    /// Goes through uint, so a negative Msg is not sign-extended: -1 becomes 4294967295.
    /// </summary>
    ulong IConvertible.ToUInt64(IFormatProvider P) { return (uint)GetOriginal().Msg; }
  }

  /// <summary>A window message: its number, the two parameters and the result.</summary>
  [TUnitName("Elrevia.Vcl.Messages")]
  public class TMessage : TMessageRecord
  {
    /// <summary>
    /// All four fields are 32-bit ints; handle and pointer values are kept here as their bit
    /// patterns.
    /// </summary>
    public int Msg;
    public int WParam;
    public int LParam;
    public int Result;

    public TMessage() { }
    public TMessage(int AMsg, int AWParam, int ALParam) { Msg = AMsg; WParam = AWParam; LParam = ALParam; }
    public TMessage(uint AMsg, int AWParam, int ALParam) : this((int)AMsg, AWParam, ALParam) { }
    public static TMessage Create(int AMsg, int AWParam, int ALParam) { return new TMessage(AMsg, AWParam, ALParam); }
    protected override TMessage GetOriginal() { return this; }

    /// <summary>
    /// The setters replace one half and keep the other. For example, WParam 0x12345678 with
    /// WParamLo set to 0xABCD becomes 0x1234ABCD.
    /// </summary>
    public ushort WParamLo { get { return (ushort)WParam; } set { WParam = (int)(WParam & 0xFFFF0000) | value; } }
    /// <summary>
    /// The cast to ushort drops the sign bits of the arithmetic shift, so WParam -1 reads 0xFFFF.
    /// </summary>
    public ushort WParamHi { get { return (ushort)(WParam >> 16); } set { WParam = (WParam & 0xFFFF) | (value << 16); } }
    public ushort LParamLo { get { return (ushort)LParam; } set { LParam = (int)(LParam & 0xFFFF0000) | value; } }
    public ushort LParamHi { get { return (ushort)(LParam >> 16); } set { LParam = (LParam & 0xFFFF) | (value << 16); } }
    /// <summary>
    /// The same split applies to Result, for answers that pack two 16-bit values.
    /// </summary>
    public ushort ResultLo { get { return (ushort)Result; } set { Result = (int)(Result & 0xFFFF0000) | value; } }
    public ushort ResultHi { get { return (ushort)(Result >> 16); } set { Result = (Result & 0xFFFF) | (value << 16); } }
  }

  /// <summary>The base of the TWM* views: a message with no parameters of its own. Every view
  /// reads and writes the TMessage it wraps (OriginalMessage).</summary>
  [TUnitName("Elrevia.Vcl.Messages")]
  public class TWMNoParams : TMessageRecord
  {
    /// <summary>
    /// Every property of a view reads and writes this one shared TMessage.
    /// </summary>
    protected internal TMessage OriginalMessage;

    public TWMNoParams() { OriginalMessage = new TMessage(); }
    /// <summary>
    /// A null message is replaced by a fresh one, so the properties never meet a null.
    /// </summary>
    public TWMNoParams(TMessage Message) { OriginalMessage = Message ?? new TMessage(); }
    protected override TMessage GetOriginal() { return OriginalMessage; }

    public int Msg { get { return OriginalMessage.Msg; } set { OriginalMessage.Msg = value; } }
    public int Result { get { return OriginalMessage.Result; } set { OriginalMessage.Result = value; } }
    public int WParam { get { return OriginalMessage.WParam; } set { OriginalMessage.WParam = value; } }
    public int LParam { get { return OriginalMessage.LParam; } set { OriginalMessage.LParam = value; } }
    /// <summary>
    /// Returns the wrapped object itself, not a copy, so writes made through the view stay visible
    /// in the returned TMessage.
    /// </summary>
    public static implicit operator TMessage(TWMNoParams M) { return M == null ? null : M.OriginalMessage; }

    protected internal int GetWParam() { return OriginalMessage.WParam; }
    protected internal void SetWParam(int Value) { OriginalMessage.WParam = Value; }
    /// <summary>
    /// The HWND accessors reinterpret bits without a range check: WParam -1 reads as 0xFFFFFFFF.
    /// Other handle kinds (HDC, HRGN, HFONT) use them too.
    /// </summary>
    protected internal uint GetWParamHWND() { return (uint)OriginalMessage.WParam; }
    protected internal void SetWParamHWND(uint Value) { OriginalMessage.WParam = (int)Value; }
    protected internal uint GetLParamHWND() { return (uint)OriginalMessage.LParam; }
    protected internal void SetLParamHWND(uint Value) { OriginalMessage.LParam = (int)Value; }
    /// <summary>
    /// The Small accessors sign-extend a 16-bit half: a low word of 0xFFF6 reads as -10. This is
    /// how coordinates left of or above the origin come out negative.
    /// </summary>
    protected internal short GetWParamLoSmall() { return (short)OriginalMessage.WParamLo; }
    protected internal void SetWParamLoSmall(short Value) { OriginalMessage.WParamLo = (ushort)Value; }
    protected internal short GetWParamHiSmall() { return (short)OriginalMessage.WParamHi; }
    protected internal void SetWParamHiSmall(short Value) { OriginalMessage.WParamHi = (ushort)Value; }
    protected internal short GetLParamLoSmall() { return (short)OriginalMessage.LParamLo; }
    protected internal void SetLParamLoSmall(short Value) { OriginalMessage.LParamLo = (ushort)Value; }
    protected internal short GetLParamHiSmall() { return (short)OriginalMessage.LParamHi; }
    protected internal void SetLParamHiSmall(short Value) { OriginalMessage.LParamHi = (ushort)Value; }
    /// <summary>The record LParam points to.</summary>
    protected internal T GetLParamStruct<T>() { return (T)Marshal.PtrToStructure((IntPtr)OriginalMessage.LParam, typeof(T)); }
    /// <summary>
    /// Writes the record into the memory LParam points to, which must be writable and at least the
    /// record's size.
    /// </summary>
    protected internal void SetLParamStruct<T>(T Value) { Marshal.StructureToPtr(Value, (IntPtr)OriginalMessage.LParam, false); }

    /// <summary>
    /// Holds the type handle of TWMNoParams and creates instances of it, with or without a
    /// TMessage. One shared instance is kept in arl.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    [System.CLSCompliant(false)]
    public class kd : ClassReference
    {
      public static kd arl;
      public kd() { FInstanceTypeHandle = typeof(TWMNoParams).TypeHandle; }
      static kd() { arl = new kd(); }
      public virtual object CreateInstance() { return new TWMNoParams(); }
      public virtual object CreateInstance(TMessage Message) { return new TWMNoParams(Message); }
    }
  }

  [TUnitName("Elrevia.Vcl.Messages")]
  public class TWMKey : TWMNoParams
  {
    public TWMKey() { }
    public TWMKey(TMessage Message) : base(Message) { }
    /// <summary>
    /// The getter reads only the low word, but the setter writes the whole WParam, so its high word
    /// becomes 0. Setting 0x41 on WParam 0x00010020 leaves 0x41.
    /// </summary>
    public ushort CharCode { get { return OriginalMessage.WParamLo; } set { OriginalMessage.WParam = value; } }
    public int KeyData { get { return LParam; } set { LParam = value; } }
  }

  /// <summary>A message with a point in LParam.</summary>
  [TUnitName("Elrevia.Vcl.Messages")]
  public class TWMPosition : TWMNoParams
  {
    public TWMPosition() { }
    public TWMPosition(TMessage Message) : base(Message) { }
    /// <summary>
    /// Both coordinates are signed 16-bit halves of LParam.
    /// </summary>
    public short XPos { get { return GetLParamLoSmall(); } set { SetLParamLoSmall(value); } }
    public short YPos { get { return GetLParamHiSmall(); } set { SetLParamHiSmall(value); } }
    /// <summary>
    /// Reads both halves into one TSmallPoint and writes them back one half at a time.
    /// </summary>
    public TSmallPoint Pos { get { return new TSmallPoint(XPos, YPos); } set { XPos = value.x; YPos = value.y; } }

    [System.Runtime.InteropServices.ComVisible(false)]
    [System.CLSCompliant(false)]
    public class kp : TWMNoParams.kd
    {
      public static kp arx;
      /// <summary>
      /// Sets FClassParent to TWMNoParams.kd.arl, matching TWMPosition's own base class.
      /// </summary>
      public kp() { FInstanceTypeHandle = typeof(TWMPosition).TypeHandle; FClassParent = TWMNoParams.kd.arl; }
      static kp() { arx = new kp(); }
      public override object CreateInstance() { return new TWMPosition(); }
      public override object CreateInstance(TMessage Message) { return new TWMPosition(Message); }
    }
  }

  [TUnitName("Elrevia.Vcl.Messages")]
  public class TWMMouse : TWMPosition
  {
    public TWMMouse() { }
    public TWMMouse(TMessage Message) : base(Message) { }
    /// <summary>
    /// Keys is the whole WParam, unchanged.
    /// </summary>
    public int Keys { get { return WParam; } set { WParam = value; } }
  }

  [TUnitName("Elrevia.Vcl.Messages")]
  public class TWMSize : TWMNoParams
  {
    public TWMSize() { }
    public TWMSize(TMessage Message) : base(Message) { }
    public int SizeType { get { return WParam; } set { WParam = value; } }
    /// <summary>
    /// Width and Height are unsigned, so a half of 0xFFFF reads as 65535, not -1.
    /// </summary>
    public ushort Width { get { return OriginalMessage.LParamLo; } set { OriginalMessage.LParamLo = value; } }
    public ushort Height { get { return OriginalMessage.LParamHi; } set { OriginalMessage.LParamHi = value; } }
  }

  [TUnitName("Elrevia.Vcl.Messages")]
  public class TWMEraseBkgnd : TWMNoParams
  {
    public TWMEraseBkgnd() { }
    public TWMEraseBkgnd(TMessage Message) : base(Message) { }
    /// <summary>
    /// The device context handle is the WParam bit pattern.
    /// </summary>
    public uint DC { [return: HDC] get { return GetWParamHWND(); } [param: HDC] set { SetWParamHWND(value); } }
  }

  [TUnitName("Elrevia.Vcl.Messages")]
  public class TWMPaint : TWMNoParams
  {
    public TWMPaint() { }
    public TWMPaint(TMessage Message) : base(Message) { }
    public uint DC { [return: HDC] get { return GetWParamHWND(); } [param: HDC] set { SetWParamHWND(value); } }
  }

  [TUnitName("Elrevia.Vcl.Messages")]
  public class TWMNCPaint : TWMNoParams
  {
    public TWMNCPaint() { }
    public TWMNCPaint(TMessage Message) : base(Message) { }
    public uint RGN { [return: HRGN] get { return GetWParamHWND(); } [param: HRGN] set { SetWParamHWND(value); } }
  }

  [TUnitName("Elrevia.Vcl.Messages")]
  public class TWMScroll : TWMNoParams
  {
    public TWMScroll() { }
    public TWMScroll(TMessage Message) : base(Message) { }
    /// <summary>
    /// ScrollCode is the low word and Pos the signed high word, so a position of 40000 reads as
    /// -25536.
    /// </summary>
    public short ScrollCode { get { return GetWParamLoSmall(); } set { SetWParamLoSmall(value); } }
    public short Pos { get { return GetWParamHiSmall(); } set { SetWParamHiSmall(value); } }
    public uint ScrollBar { [return: HWND] get { return GetLParamHWND(); } [param: HWND] set { SetLParamHWND(value); } }
  }

  [TUnitName("Elrevia.Vcl.Messages")]
  public class TWMDrawItem : TWMNoParams
  {
    public TWMDrawItem() { }
    public TWMDrawItem(TMessage Message) : base(Message) { }
    public int Ctl { get { return WParam; } set { WParam = value; } }
    /// <summary>
    /// Returns a copy read from LParam's address; changes take effect only when assigned back.
    /// </summary>
    public tagDRAWITEMSTRUCT DrawItemStruct { get { return GetLParamStruct<tagDRAWITEMSTRUCT>(); } set { SetLParamStruct(value); } }
  }

  [TUnitName("Elrevia.Vcl.Messages")]
  public class TWMMeasureItem : TWMNoParams
  {
    public TWMMeasureItem() { }
    public TWMMeasureItem(TMessage Message) : base(Message) { }
    public int IDCtl { get { return WParam; } set { WParam = value; } }
    public tagMEASUREITEMSTRUCT MeasureItemStruct { get { return GetLParamStruct<tagMEASUREITEMSTRUCT>(); } set { SetLParamStruct(value); } }
  }

  [TUnitName("Elrevia.Vcl.Messages")]
  public class TWMCommand : TWMNoParams
  {
    public TWMCommand() { }
    public TWMCommand(TMessage Message) : base(Message) { }
    /// <summary>
    /// ItemID is the low word of WParam and NotifyCode the high word.
    /// </summary>
    public ushort ItemID { get { return OriginalMessage.WParamLo; } set { OriginalMessage.WParamLo = value; } }
    public ushort NotifyCode { get { return OriginalMessage.WParamHi; } set { OriginalMessage.WParamHi = value; } }
    public uint Ctl { [return: HWND] get { return GetLParamHWND(); } [param: HWND] set { SetLParamHWND(value); } }
  }

  [TUnitName("Elrevia.Vcl.Messages")]
  public class TWMSetCursor : TWMNoParams
  {
    public TWMSetCursor() { }
    public TWMSetCursor(TMessage Message) : base(Message) { }
    public uint CursorWnd { [return: HWND] get { return GetWParamHWND(); } [param: HWND] set { SetWParamHWND(value); } }
    /// <summary>
    /// HitTest is sign-extended, so negative hit-test codes read as negative; MouseMsg is the
    /// unsigned high word.
    /// </summary>
    public short HitTest { get { return GetLParamLoSmall(); } set { SetLParamLoSmall(value); } }
    public ushort MouseMsg { get { return OriginalMessage.LParamHi; } set { OriginalMessage.LParamHi = value; } }
  }

  [TUnitName("Elrevia.Vcl.Messages")]
  public class TWMNotifyFormat : TWMNoParams
  {
    public TWMNotifyFormat() { }
    public TWMNotifyFormat(TMessage Message) : base(Message) { }
    public uint From { [return: HWND] get { return GetWParamHWND(); } [param: HWND] set { SetWParamHWND(value); } }
    /// <summary>
    /// Command is the whole LParam.
    /// </summary>
    public int Command { get { return LParam; } set { LParam = value; } }
  }

  [TUnitName("Elrevia.Vcl.Messages")]
  public class TWMWinIniChange : TWMNoParams
  {
    public TWMWinIniChange() { }
    public TWMWinIniChange(TMessage Message) : base(Message) { }
    /// <summary>
    /// A zero LParam gives ""; otherwise the text is read in the platform's character set.
    /// </summary>
    public string Section { get { return LParam == 0 ? "" : Marshal.PtrToStringAuto((IntPtr)LParam); } }
  }

  [TUnitName("Elrevia.Vcl.Messages")]
  public class TWMNCCalcSize : TWMNoParams
  {
    public TWMNCCalcSize() { }
    public TWMNCCalcSize(TMessage Message) : base(Message) { }
    public bool CalcValidRects { get { return WParam != 0; } set { WParam = value ? 1 : 0; } }
    /// <summary>
    /// Like the other record properties, this works on a copy read from LParam's address.
    /// </summary>
    public tagNCCALCSIZE_PARAMS CalcSize_Params { get { return GetLParamStruct<tagNCCALCSIZE_PARAMS>(); } set { SetLParamStruct(value); } }
  }

  [TUnitName("Elrevia.Vcl.Messages")]
  public class TWMWindowPosMsg : TWMNoParams
  {
    public TWMWindowPosMsg() { }
    public TWMWindowPosMsg(TMessage Message) : base(Message) { }
    /// <summary>
    /// The position record is read and written through the address in LParam.
    /// </summary>
    public tagWINDOWPOS WindowPos { get { return GetLParamStruct<tagWINDOWPOS>(); } set { SetLParamStruct(value); } }
  }

  [TUnitName("Elrevia.Vcl.Messages")]
  public class TWMPrint : TWMNoParams
  {
    public TWMPrint() { }
    public TWMPrint(TMessage Message) : base(Message) { }
    public uint DC { [return: HDC] get { return GetWParamHWND(); } [param: HDC] set { SetWParamHWND(value); } }
    /// <summary>
    /// Flags is the whole LParam, unchanged.
    /// </summary>
    public int Flags { get { return LParam; } set { LParam = value; } }
  }

  [TUnitName("Elrevia.Vcl.Messages")]
  public class TWMSetFont : TWMNoParams
  {
    public TWMSetFont() { }
    public TWMSetFont(TMessage Message) : base(Message) { }
    public uint Font { [return: HFONT] get { return GetWParamHWND(); } [param: HFONT] set { SetWParamHWND(value); } }
    /// <summary>
    /// Only the low word of LParam counts; setting Redraw leaves the high word unchanged.
    /// </summary>
    public bool Redraw { get { return OriginalMessage.LParamLo != 0; } set { OriginalMessage.LParamLo = (ushort)(value ? 1 : 0); } }
  }
}

namespace Elrevia.Vcl.Units
{
  /// <summary>The unit class of Messages under its Delphi 8 spelling.</summary>
  public class Messages : Elrevia.Vcl.Messages.Unit { }
}
