/*
 * Builds modal VCL-style dialogs and the helpers behind them. CreateMessageDialog measures the
 * form font's average character size and uses it to lay out an optional icon, a word-wrapped
 * message label and a centred row of buttons. MessageDlgPosHelp shows that form modally and frees
 * it, and ShowMessage, MessageDlg and their variants reduce to it. InputQuery and InputBox build a
 * similar form around an edit box, and PromptForFileName runs an open or save dialog. GetPrinter
 * and SetPrinter move the current printer's settings into and out of a pair of global-memory
 * DEVMODE and DEVNAMES blocks. Button caption widths are measured once and cached in ButtonWidths
 * for every later message dialog.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.CommDlg;
using Elrevia.Vcl.Consts;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Dlgs;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Printers;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Variants;
using Elrevia.Vcl.WinUtils;
using Elrevia.Vcl.Windows;
using static Elrevia.Vcl.Windows.Unit;
using static Elrevia.Vcl.Forms.Unit;
using static Elrevia.Vcl.Controls.Unit;

namespace Elrevia.Vcl.Dialogs {

/// <summary>
/// Static holder for the dialog functions and their lookup tables; its static constructor makes
/// sure the units it calls into are initialised first.
/// </summary>
public class Unit
{
  public const byte MaxCustomColors = (byte)(16);
  /// <summary>
  /// Button sets for the Buttons argument. They are plain flag unions, so CreateMessageDialog lays
  /// the buttons out in TMsgDlgBtn order, not in the order written here.
  /// </summary>
  public const TMsgDlgButtons mbYesNo = TMsgDlgButtons.mbYes | TMsgDlgButtons.mbNo;
  public const TMsgDlgButtons mbYesNoCancel = TMsgDlgButtons.mbYes | TMsgDlgButtons.mbNo | TMsgDlgButtons.mbCancel;
  public const TMsgDlgButtons mbYesAllNoAllCancel = TMsgDlgButtons.mbYes | TMsgDlgButtons.mbNo | TMsgDlgButtons.mbCancel | TMsgDlgButtons.mbNoToAll | TMsgDlgButtons.mbYesToAll;
  public const TMsgDlgButtons mbOKCancel = TMsgDlgButtons.mbOK | TMsgDlgButtons.mbCancel;
  public const TMsgDlgButtons mbAbortRetryIgnore = TMsgDlgButtons.mbAbort | TMsgDlgButtons.mbRetry | TMsgDlgButtons.mbIgnore;
  public const TMsgDlgButtons mbAbortIgnore = TMsgDlgButtons.mbAbort | TMsgDlgButtons.mbIgnore;
  
  public static bool ForceCurrentDirectory = false;
  
  /// <summary>
  /// Holds the id that InitGlobals registers for the find/replace message; it stays zero until
  /// InitializeUnit has run.
  /// </summary>
  internal static uint FindMsg;
  
  internal static readonly uint[] OpenOptions = new uint[] { 1, 2, 4, 8, 16, 256, 512, 1024, 2048, 4096, 8192, 16384, 32768, 65536, 131072, 262144, 524288, 1048576, 4194304, 8388608, 33554432, 268435456 };
  internal static readonly uint[] OpenOptionsEx = new uint[] { 1 };
  internal static readonly uint[] DialogOptions = new uint[] { 2, 4, 8, 128, 256 };
  internal static readonly uint[] FontOptions = new uint[] { 1024, 262144, 256, 16384, 65536, 524288, 2048, 4096, 2097152, 1048576, 2048, 4, 163843, 8192, 131072, 512 };
  internal static readonly uint[] Devices = new uint[] { 1, 2, 3 };
  
  
  internal static readonly TPageType[] PageType = new TPageType[] { TPageType.ptEnvelope, TPageType.ptPaper };
  internal static readonly TPrinterOrientation[] Orientation = new TPrinterOrientation[] { TPrinterOrientation.poPortrait, TPrinterOrientation.poLandscape };
  internal static readonly uint[] FindOptions = new uint[] { 1, 8, 32768, 65536, 16384, 4, 2048, 1024, 4096, 16, 32, 2, 128 };
  
  /// <summary>
  /// Indexed by (byte)DlgType, like IconIDs. The resource strings are loaded once, when the class
  /// is initialised. CreateMessageDialog reads this table only for types other than mtCustom, which
  /// take Application.Title instead.
  /// </summary>
  internal static string[] Captions = new string[] { Elrevia.Delphi.Units.System.LoadResString(typeof(Consts.Unit), Consts.Unit.SMsgDlgWarning), Elrevia.Delphi.Units.System.LoadResString(typeof(Consts.Unit), Consts.Unit.SMsgDlgError), Elrevia.Delphi.Units.System.LoadResString(typeof(Consts.Unit), Consts.Unit.SMsgDlgInformation), Elrevia.Delphi.Units.System.LoadResString(typeof(Consts.Unit), Consts.Unit.SMsgDlgConfirm), "" };
  /// <summary>
  /// Read for every DlgType, but passed to LoadIcon only when an image is created, which never
  /// happens for mtCustom.
  /// </summary>
  internal static int[] IconIDs = new int[] { 32515, 32513, 32516, 32514, -1 };
  /// <summary>
  /// ButtonNames, ButtonCaptions, ModalResults and ButtonWidths are parallel tables indexed by
  /// (byte)TMsgDlgBtn, with eleven entries running from mbYes to mbHelp. Their order must match the
  /// enum.
  /// </summary>
  internal static string[] ButtonNames = new string[] { "Yes", "No", "OK", "Cancel", "Abort", "Retry", "Ignore", "All", "NoToAll", "YesToAll", "Help" };
  internal static string[] ButtonCaptions = new string[] { Elrevia.Delphi.Units.System.LoadResString(typeof(Consts.Unit), Consts.Unit.SMsgDlgYes), Elrevia.Delphi.Units.System.LoadResString(typeof(Consts.Unit), Consts.Unit.SMsgDlgNo), Elrevia.Delphi.Units.System.LoadResString(typeof(Consts.Unit), Consts.Unit.SMsgDlgOK), Elrevia.Delphi.Units.System.LoadResString(typeof(Consts.Unit), Consts.Unit.SMsgDlgCancel), Elrevia.Delphi.Units.System.LoadResString(typeof(Consts.Unit), Consts.Unit.SMsgDlgAbort), Elrevia.Delphi.Units.System.LoadResString(typeof(Consts.Unit), Consts.Unit.SMsgDlgRetry), Elrevia.Delphi.Units.System.LoadResString(typeof(Consts.Unit), Consts.Unit.SMsgDlgIgnore), Elrevia.Delphi.Units.System.LoadResString(typeof(Consts.Unit), Consts.Unit.SMsgDlgAll), Elrevia.Delphi.Units.System.LoadResString(typeof(Consts.Unit), Consts.Unit.SMsgDlgNoToAll), Elrevia.Delphi.Units.System.LoadResString(typeof(Consts.Unit), Consts.Unit.SMsgDlgYesToAll), Elrevia.Delphi.Units.System.LoadResString(typeof(Consts.Unit), Consts.Unit.SMsgDlgHelp) };
  /// <summary>
  /// Each value becomes the button's ModalResult and so the value ShowModal returns. The OK and
  /// Cancel slots hold 1 and 2, the same values InputQuery gives its own buttons.
  /// </summary>
  internal static int[] ModalResults = new int[] { 6, 7, 1, 2, 3, 4, 5, 8, 9, 10, 0 };
  /// <summary>
  /// Zero means the width is not measured yet. Each entry is filled the first time a dialog uses
  /// that button, and the value measured on that dialog's canvas is reused by every later dialog.
  /// </summary>
  internal static int[] ButtonWidths = new int[ 11 ];


   /// <summary>
   /// C# runs the field initialisers above, including the resource-string loads, before this body
   /// runs. The body then forces the listed units' static constructors in order, so their globals
   /// exist before InitializeUnit calls into them.
   /// </summary>
   static Unit()
   {
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.System.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.WinUtils.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Messages.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.SysUtils.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.CommDlg.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Printers.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Graphics.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Controls.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Forms.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.StdCtrls.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Variants.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Types.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Dlgs.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Math).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ExtCtrls.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.StrUtils.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Consts.Unit).TypeHandle);
      InitializeUnit();
   }
      
  /// <summary>
  /// Moves the window without resizing it: centred horizontally and placed one third of the way
  /// down. It uses the monitor of the active form, else the main form's monitor, or monitor 0 when
  /// there is no main form. Example: on a monitor at 0,0 of 1920x1080, a 400x300 window goes to X =
  /// (1920-400)/2 = 760 and Y = (1080-300)/3 = 260.
  /// </summary>
  internal static void CenterWindow([HWND] uint Wnd)
  {
    TMonitor M;
    TRect WR;
    GetWindowRect(Wnd, out WR);
    if (Application.MainForm != null)
      if (Screen.ActiveForm != null)
        M = Screen.ActiveForm.Monitor;
      else
        M = Application.MainForm.Monitor;
    else
      M = Screen.get_Monitors(0);
    SetWindowPos(Wnd, 0, M.Left + (M.Width - WR.Right + WR.Left) / 2, M.Top + (M.Height - WR.Bottom + WR.Top) / 3, 0, 0, 21);
  }
  
  /// <summary>
  /// Strings are immutable, so each call copies the string into an array, replaces one character
  /// and builds a new string. Index must lie within 0..Length-1, or the array store throws.
  /// </summary>
  internal static void SetStringChar(ref string S, int Index, char Value)
  {
    char[] Chars = S.ToCharArray();
    Chars[Index] = Value;
    S = new string(Chars);
  }
  
  /// <summary>
  /// Fills DeviceMode and DeviceNames with handles to newly allocated global blocks that describe
  /// the current printer. If the printer reports no DEVMODE pointer, both refs are left unchanged.
  /// The caller must free the blocks, as SetPrinter does.
  /// </summary>
  internal static unsafe void GetPrinter(ref int DeviceMode, ref int DeviceNames)
  {
    int DriverSize;
    string DriverName = null;
    string DeviceName = null;
    string PortName = null;
    IntPtr Mode = IntPtr.Zero;
    IntPtr P;
    _devicemode DeviceModeRcd;
    byte[] Buffer = default;
    ushort Size, Offset;
    int L;
    byte[] B;
    tagDEVNAMES DevNamesRec = default;
    Printers.Unit.Printer().GetPrinter(ref DeviceName, ref DriverName, ref PortName, ref Mode);
    if (Mode != IntPtr.Zero)
    {
      // The block holds one DEVMODE plus room for 64 extra characters. Only the _devicemode
      // structure itself is written into it.
      DeviceMode = GlobalAlloc(2 /*GMEM_MOVEABLE*/ + 64 /*GMEM_DDESHARE*/, (uint)(sizeof(_devicemode) + 64 * Marshal.SystemDefaultCharSize));
      P = GlobalLock(DeviceMode);
      try
      {
        // Marshals the printer's DEVMODE into a managed struct and writes that struct into the
        // locked block. fDeleteOld is false because the new block holds nothing that needs
        // releasing.
        DeviceModeRcd = (_devicemode)Marshal.PtrToStructure(Mode, typeof(_devicemode));
        Marshal.StructureToPtr(DeviceModeRcd, P, false);
      }
      finally
      {
        GlobalUnlock(DeviceMode);
      }

      // Each of the three names gets a terminating null. Length+1 always exceeds Length, so
      // PadRight adds one space, which is then overwritten with '\0'. For example, "abc" becomes
      // "abc " and then "abc\0".
      if (DriverName == null)
        DriverName = string.Empty;
      DriverSize = DriverName.Length + 1;
      if (DriverSize > DriverName.Length)
        DriverName = DriverName.PadRight(DriverSize);
      else
        DriverName = DriverName.Substring(0, DriverSize);
      SetStringChar(ref DriverName, DriverSize - 1, '\0');

      if (DeviceName == null)
        DeviceName = string.Empty;
      DriverSize = DeviceName.Length + 1;
      if (DriverSize > DeviceName.Length)
        DeviceName = DeviceName.PadRight(DriverSize);
      else
        DeviceName = DeviceName.Substring(0, DriverSize);
      SetStringChar(ref DeviceName, DriverSize - 1, '\0');

      if (PortName == null)
        PortName = string.Empty;
      DriverSize = PortName.Length + 1;
      if (DriverSize > PortName.Length)
        PortName = PortName.PadRight(DriverSize);
      else
        PortName = PortName.Substring(0, DriverSize);
      SetStringChar(ref PortName, DriverSize - 1, '\0');

      // Byte count of the three null-terminated names. With 2-byte characters, names of 4, 5 and 5
      // characters give 28 bytes.
      L = (DriverName.Length + DeviceName.Length + PortName.Length) * Marshal.SystemDefaultCharSize;
      Buffer = new byte[L];

      // Offset counts bytes into Buffer, while Size counts characters, because DEVNAMES stores its
      // offsets in characters from the start of the block, header included. With 2-byte characters
      // and driver "abc\0", Offset becomes 8 and the device offset becomes 4 past the header.
      Offset = 0;
      Size = (ushort)(Marshal.SizeOf(typeof(tagDEVNAMES)) / Marshal.SystemDefaultCharSize);
      DevNamesRec.wDriverOffset = Size;
      // The offset arithmetic divides byte counts by SystemDefaultCharSize, so it depends on
      // PlatformBytesOf producing that many bytes per character, the same unit L was computed in.
      B = Elrevia.Delphi.System.Unit.PlatformBytesOf(DriverName);
      DriverSize = B != null ? B.Length : 0;
      System.Array.Copy(B, 0, Buffer, Offset, DriverSize);
      Offset += (ushort)DriverSize;

      Size += (ushort)(DriverSize / Marshal.SystemDefaultCharSize);


      DevNamesRec.wDeviceOffset = Size;
      B = Elrevia.Delphi.System.Unit.PlatformBytesOf(DeviceName);
      DriverSize = B != null ? B.Length : 0;
      System.Array.Copy(B, 0, Buffer, Offset, DriverSize);
      Offset += (ushort)DriverSize;
      
      Size += (ushort)(DriverSize / Marshal.SystemDefaultCharSize);

      // The port name is written last, so Offset is not advanced after it.
      DevNamesRec.wOutputOffset = Size;
      B = Elrevia.Delphi.System.Unit.PlatformBytesOf(PortName);
      System.Array.Copy(B, 0, Buffer, Offset, B != null ? B.Length : 0);
      // Header plus name bytes. The names are placed directly after the header, which is where the
      // character offsets stored in the header point.
      DeviceNames = GlobalAlloc(2 /*GMEM_MOVEABLE*/ + 64 /*GMEM_DDESHARE*/, (uint)(L + Marshal.SizeOf(typeof(tagDEVNAMES))));
      P = GlobalLock(DeviceNames);
      
      try
      {
        Marshal.StructureToPtr(DevNamesRec, P, false);
        unsafe {
          // Moves P past the header so the names land at the offsets recorded in DevNamesRec.
          P = (IntPtr)(P.ToInt32() + Marshal.SizeOf(typeof(tagDEVNAMES)));
        }
        Marshal.Copy(Buffer, 0, P, L);
      }
      finally
      {
        GlobalUnlock(DeviceNames);
      }
    }
  }
  
  /// <summary>
  /// The reverse of GetPrinter: it reads a DEVMODE copy and the three names out of the two blocks
  /// and hands them to Printer.SetPrinter. The outer finally frees both handles whether or not this
  /// succeeds, so the caller must not use them afterwards.
  /// </summary>
  internal static void SetPrinter(int DeviceMode, int DeviceNames)
  {
    try
    {
      int I;
      string DriverName;
      string DeviceName;
      string PortName;
      IntPtr Mode,P;
      // The buffer is sized by GlobalSize, which for a block from GetPrinter means DEVMODE plus 64
      // characters.
      IntPtr DeviceModePtr = Marshal.AllocHGlobal((int)GlobalSize(DeviceMode));
      try
      {
        P = GlobalLock(DeviceMode);
        try
        {
          _devicemode DeviceModeRcd = (_devicemode)Marshal.PtrToStructure(P, typeof(_devicemode));
          Marshal.StructureToPtr(DeviceModeRcd, DeviceModePtr, false);
        }
        finally
        {
          GlobalUnlock(DeviceMode);
        }
      }
      catch(Exception Ex)
      {
        object E=Ex is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)Ex).WrappedException : Ex; Elrevia.Delphi.System.Unit.__Exception=E;
        Marshal.FreeHGlobal(DeviceModePtr);
        DeviceModePtr = IntPtr.Zero;
        Elrevia.Delphi.System.Unit.__Exception=null;
      }
      P = GlobalLock(DeviceNames);
      try
      {
        tagDEVNAMES DevNamesRec = (tagDEVNAMES)Marshal.PtrToStructure(P, typeof(tagDEVNAMES));
        // Offsets count characters from the start of the block, so each is scaled to bytes and
        // added to the block address. For example, wDeviceOffset 12 with 2-byte characters gives
        // P+24. PtrToStringAuto then reads up to the null.
        I = DevNamesRec.wDriverOffset * Marshal.SystemDefaultCharSize + (int)P;
        Mode = new IntPtr(I);
        DriverName = Marshal.PtrToStringAuto(Mode);
        I = DevNamesRec.wDeviceOffset * Marshal.SystemDefaultCharSize + (int)P;
        Mode = new IntPtr(I);
        DeviceName = Marshal.PtrToStringAuto(Mode);
        I = DevNamesRec.wOutputOffset * Marshal.SystemDefaultCharSize + (int)P;
        Mode = new IntPtr(I);
        PortName = Marshal.PtrToStringAuto(Mode);
      }
      finally
      {
        GlobalUnlock(DeviceNames);
      }
      Printers.Unit.Printer().SetPrinter(DeviceName, DriverName, PortName, DeviceModePtr);
    }
    finally
    {
      GlobalFree(DeviceNames);
      GlobalFree(DeviceMode);
    }
  }
  
  /// <summary>
  /// Returns a handle to a new global block the size of Src holding a marshalled copy of its
  /// DEVMODE, or 0 when Src is 0. The caller owns the returned handle.
  /// </summary>
  internal static int CopyDeviceMode(int Src)
  {
    int Result;
    _devicemode R;
    IntPtr P = default;
    if (Src != 0)
    {
      Result = GlobalAlloc(66, GlobalSize(Src));
      if (Result != 0)
        P = GlobalLock(Src);
      try
      {
        IntPtr p = GlobalLock(Result);
        try
        {
          R = (_devicemode)Marshal.PtrToStructure(P, typeof(_devicemode));
          Marshal.StructureToPtr(R, p, false);
        }
        finally
        {
          GlobalUnlock(Result);
        }
      }
      finally
      {
        GlobalUnlock(Src);
      }
    }
    else
      Result = 0;
    return Result;
  }
  
  /// <summary>
  /// Returns nonzero for windows that are not TForm instances. For a TForm window it writes the
  /// handle as a 32-bit value to the address in Mem and returns zero, which is how Win32
  /// window-enumeration callbacks signal that they should stop.
  /// </summary>
  internal static Elrevia.Delphi.System.LongBool GetTopWindow([HWND] uint Wnd, int Mem)
  {
    TWinControl Control;
    Elrevia.Delphi.System.LongBool Result = (Elrevia.Delphi.System.LongBool)(-1);
    Control = FindControl(Wnd);
    if (Control != null && Control is TForm)
    {
      Marshal.WriteInt32((IntPtr)Mem, (int)Wnd);
      Result = (Elrevia.Delphi.System.LongBool)0;
    }
    return Result;
  }
  
  /// <summary>
  /// Adds a terminating null unless the string already ends in one; null or empty input writes just
  /// the terminator. Ptr must have room for the whole encoded string, because no length is checked.
  /// </summary>
  internal static void WriteStringToPtr(IntPtr Ptr, string S)
  {
    byte[] P;
    if (S == null || S.Length == 0 || S[S.Length - 1] != '\0')
      S += "\0";
    P = Elrevia.Delphi.System.Unit.PlatformBytesOf(S);
    Marshal.Copy(P,0,Ptr,P != null ? P.Length : 0);
  }
  
  /// <summary>
  /// Measures the 52 letters A–Z and a–z in one call and divides the width by 52 to get the average
  /// character width, truncating. The full line height is kept. The callers treat X as four
  /// horizontal and Y as eight vertical dialog units. Example: an extent of 416x16 gives X=8, Y=16.
  /// </summary>
  internal static TPoint GetAveCharSize(TCanvas Canvas)
  {
    // A form's canvas draws through its window: make the window before measuring (Delphi's GetDeviceContext does)
    if (Canvas is TControlCanvas CC && CC.Control is TWinControl CW) CW.HandleNeeded();
    int I;
    TPoint Result;
    TSize Size;
    // Buffer starts as 52 spaces, and the two loops overwrite them with ASCII 'A'..'Z' at 0..25
    // and 'a'..'z' at 26..51.
    string Buffer = default;
    if (Buffer == null)
      Buffer = string.Empty;
    if (52 > Buffer.Length)
      Buffer = Buffer.PadRight(52);
    else
      Buffer = Buffer.Substring(0, 52);
    I = 0;
    do
    {
      SetStringChar(ref Buffer, I, (char)(I + 65));
      I++;
    }
    while (I != 26);
    I = 0;
    do
    {
      SetStringChar(ref Buffer, I + 26, (char)(I + 97));
      I++;
    }
    while (I != 26);
    GetTextExtentPoint(Canvas.Handle, Buffer, 52, out Size);
    Result.X = Size.cx / 52;
    Result.Y = Size.cy;
    return Result;
  }
  
  /// <summary>
  /// Builds the message form without showing it; the caller must call ShowModal and Free, as
  /// MessageDlgPosHelp does. The icon sits at the top left, the wrapped text to its right, and the
  /// buttons, all of one width, are centred in a row below.
  /// </summary>
  public static TForm CreateMessageDialog([In] string Msg, TMsgDlgType DlgType, TMsgDlgButtons Buttons)
  {
    TMsgDlgBtn B;
    TForm Result = new TMessageForm((System.ComponentModel.Component)Application, 0, default(apq));
    Result.BiDiMode = Application.BiDiMode;
    Result.BorderStyle = TFormBorderStyle.bsDialog;
    // The canvas must use the form's font before GetAveCharSize, or the measured units and caption
    // widths would come from a different font.
    Result.Canvas.Font = Result.Font;
    Result.KeyPreview = true;
    Result.Position = TPosition.poDesigned;
    Result.set_OnKeyDown((Result as TMessageForm).CustomKeyDown);
    TButton[] DialogButtons = new TButton[(byte)TMsgDlgBtn.mbHelp + 1];
    TLabel DialogMessage;
    TPoint AveCharSize = GetAveCharSize(Result.Canvas);
    // Spacings in dialog units: n*X/4 across and n*Y/8 down. With X=8 and Y=16 this gives HSpacing
    // 16, VSpacing 16, HorzSpacing 20, VertSpacing 20, and a minimum ButtonWidth of 100.
    int HSpacing = MulDiv(8, AveCharSize.X, 4);
    int VSpacing = MulDiv(8, AveCharSize.Y, 8);
    int HorzSpacing = MulDiv(10, AveCharSize.X, 4);
    int VertSpacing = MulDiv(10, AveCharSize.Y, 8);
    int ButtonWidth = MulDiv(50, AveCharSize.X, 4);
    B = TMsgDlgBtn.mbYes;
    TRect TextRect;

    // Finds the widest chosen caption, measuring each one once into the cache, and widens
    // ButtonWidth to fit it. For example, a caption measuring 110 needs 118, so every button
    // becomes 118 wide instead of 100.
    do
    {
      // Tests bit number (byte)B of Buttons, so each TMsgDlgButtons flag must equal 1 << B. The
      // guard keeps the shift within the ushort.
      if (((byte)B < (byte)16 ? (ushort)Buttons & (1 << (byte)B) : 0) != 0)
      {
        if (ButtonWidths[(int)(byte)B] == 0)
        {
          TextRect = Types.Unit.EmptyRect;
          DrawText(Result.Canvas.Handle, ButtonCaptions[(int)(byte)B], -1, ref TextRect, (uint)(DT_CALCRECT | DT_LEFT | DT_SINGLELINE | Result.DrawTextBiDiModeFlagsReadingOnly()));
          ButtonWidths[(int)(byte)B] = TextRect.Right - TextRect.Left + 8;
        }
        if (ButtonWidths[(int)(byte)B] > ButtonWidth)
          ButtonWidth = ButtonWidths[(int)(byte)B];
      }
      B = (TMsgDlgBtn)(byte)((byte)B + 1);
    }
    while (B != TMsgDlgBtn.mbHelp + 1);

    // Example: three buttons 100 wide with ButtonSpacing 8 give a group width of 3*100 + 2*8 =
    // 316.
    int ButtonHeight = MulDiv(14, AveCharSize.Y, 8);
    int ButtonSpacing = MulDiv(4, AveCharSize.X, 4);
    int ButtonCount = 0;
    B = TMsgDlgBtn.mbYes;
    do
    {
      if (((byte)B < (byte)16 ? (ushort)Buttons & (1 << (byte)B) : 0) != 0)
        ButtonCount++;
      B = (TMsgDlgBtn)(byte)((byte)B + 1);
    }
    while (B != TMsgDlgBtn.mbHelp + 1);
    int ButtonGroupWidth = 0;
    if (ButtonCount != 0)
      ButtonGroupWidth = ButtonWidth * ButtonCount + ButtonSpacing * (ButtonCount - 1);
    int IconTextHeight;
    int IconTextWidth;
    int TextRectRight;
    // Text wraps at half the screen width. DT_CALCRECT only measures, and it grows TextRect to the
    // wrapped size.
    SetRect(out TextRect, 0, 0, Screen.Width / 2, 0);
    DrawText(Result.Canvas.Handle, Msg, (Msg != null ? Msg.Length : 0) + 1, ref TextRect, (uint)(DT_EXPANDTABS | DT_CALCRECT | DT_WORDBREAK | Result.DrawTextBiDiModeFlagsReadingOnly()));
    int X;
    int IconID = IconIDs[(int)(byte)DlgType];
    IconTextWidth = TextRect.Right;
    IconTextHeight = TextRect.Bottom;
    // The icon adds 32 pixels plus HorzSpacing to the width and raises the height to at least 32.
    if (DlgType != TMsgDlgType.mtCustom)
    {
      IconTextWidth += 32 + HorzSpacing;
      if (IconTextHeight < 32)
        IconTextHeight = 32;
    }
    // Text 300 wide plus the icon gives 352, which beats buttons at 316, so ClientWidth = 352 + 32
    // = 384. With text 48 high and ButtonHeight 28, ClientHeight = 48 + 28 + 20 + 32 = 128.
    Result.ClientWidth = Math.Max(IconTextWidth, ButtonGroupWidth) + HSpacing * 2;
    Result.ClientHeight = IconTextHeight + ButtonHeight + VertSpacing + VSpacing * 2;
    // poDesigned keeps this screen-centred position unless MessageDlgPosHelp overrides it.
    Result.Left = Screen.Width / 2 - Result.Width / 2;
    Result.Top = Screen.Height / 2 - Result.Height / 2;
    if (DlgType != TMsgDlgType.mtCustom)
      Result.Caption = Captions[(int)(byte)DlgType];
    else
      Result.Caption = Application.Title;

    if (DlgType != TMsgDlgType.mtCustom)
    {
      TImage Image = new TImage(Result);
      Image.Name = "Image";
      Image.Parent = Result;
      Image.Picture.Icon.Handle = LoadIcon(0, IconID);
      Image.SetBounds(HSpacing, VSpacing, 32, 32);
    }

    (Result as TMessageForm).Message = new TLabel(Result);
    DialogMessage = (Result as TMessageForm).Message;
    DialogMessage.Name = "Message";
    DialogMessage.Parent = Result;
    DialogMessage.WordWrap = true;
    DialogMessage.Caption = Msg;
    DialogMessage.BoundsRect = TextRect;
    DialogMessage.BiDiMode = Result.BiDiMode;
    // The label's left edge follows the icon, or sits at HSpacing for mtCustom. In the example it
    // is 352 - 300 + 16 = 68. Right-to-left mirrors it as ClientWidth - 68 - label width.
    TextRectRight = IconTextWidth - TextRect.Right + HSpacing;
    if (DialogMessage.UseRightToLeftAlignment())
      TextRectRight = Result.ClientWidth - TextRectRight - DialogMessage.Width;
    DialogMessage.SetBounds(TextRectRight, VSpacing, TextRect.Right, TextRect.Bottom);
    TMsgDlgBtn DefaultButton;
    // Default is OK, then Yes, then Retry, even when Retry is not among the buttons, in which case
    // no button becomes the default. Cancel is Cancel, then No, then OK, so a lone OK button
    // answers both Enter and Escape.
    if ((Buttons & TMsgDlgButtons.mbOK) != 0)
      DefaultButton = TMsgDlgBtn.mbOK;
    else
      if ((Buttons & TMsgDlgButtons.mbYes) != 0)
      DefaultButton = TMsgDlgBtn.mbYes;
    else
      DefaultButton = TMsgDlgBtn.mbRetry;
    TMsgDlgBtn CancelButton;
    if ((Buttons & TMsgDlgButtons.mbCancel) != 0)
      CancelButton = TMsgDlgBtn.mbCancel;
    else
      if ((Buttons & TMsgDlgButtons.mbNo) != 0)
      CancelButton = TMsgDlgBtn.mbNo;
    else
      CancelButton = TMsgDlgBtn.mbOK;
    // Centres the button row. In the example, (384 - 316) / 2 = 34.
    X = (Result.ClientWidth - ButtonGroupWidth) / 2;
    B = TMsgDlgBtn.mbYes;
    do
    {
      if (((byte)B < (byte)16 ? (ushort)Buttons & (1 << (byte)B) : 0) != 0)
      {
        DialogButtons[(int)(byte)B] = new TButton(Result);
        DialogButtons[(int)(byte)B].Name = ButtonNames[(int)(byte)B];
        DialogButtons[(int)(byte)B].Parent = Result;
        DialogButtons[(int)(byte)B].Caption = ButtonCaptions[(int)(byte)B];
        DialogButtons[(int)(byte)B].ModalResult = (TModalResult)ModalResults[(int)(byte)B];
        if (B == DefaultButton)
          DialogButtons[(int)(byte)B].Default = true;
        if (B == CancelButton)
          DialogButtons[(int)(byte)B].Cancel = true;
        // The buttons start below the taller of the icon and the text, plus VertSpacing.
        DialogButtons[(int)(byte)B].SetBounds(X, IconTextHeight + VSpacing + VertSpacing, ButtonWidth, ButtonHeight);
        X += ButtonWidth + ButtonSpacing;
        if (B == TMsgDlgBtn.mbHelp)
          DialogButtons[(int)(byte)B].set_OnClick((Result as TMessageForm).HelpButtonClick);
      }
      B = (TMsgDlgBtn)(byte)((byte)B + 1);
    }
    while (B != TMsgDlgBtn.mbHelp + 1);

    return Result;
  }
  
  /// <summary>
  /// Passing -1 for X and Y asks MessageDlgPosHelp to centre the dialog on the screen.
  /// </summary>
  public static int MessageDlg([In] string Msg, TMsgDlgType DlgType, TMsgDlgButtons Buttons, int HelpCtx)
  {
    return MessageDlgPosHelp(Msg, DlgType, Buttons, HelpCtx, -1, -1, "");
  }
  
  public static int MessageDlgPos([In] string Msg, TMsgDlgType DlgType, TMsgDlgButtons Buttons, int HelpCtx, int X, int Y)
  {
    return MessageDlgPosHelp(Msg, DlgType, Buttons, HelpCtx, X, Y, "");
  }
  
  /// <summary>
  /// X and Y are applied separately when non-negative. Only when both are negative does the dialog
  /// switch to poScreenCenter; otherwise the axis not given keeps CreateMessageDialog's centred
  /// value. The result is the pressed button's ModalResult, and the form is freed even if ShowModal
  /// throws.
  /// </summary>
  public static int MessageDlgPosHelp([In] string Msg, TMsgDlgType DlgType, TMsgDlgButtons Buttons, int HelpCtx, int X, int Y, [In] string HelpFileName)
  {
    int Result;
    TForm Dialog = CreateMessageDialog(Msg, DlgType, Buttons);
    try
    {
      Dialog.HelpContext = (THelpContext)HelpCtx;
      Dialog.HelpFile = HelpFileName;
      if (X >= 0)
        Dialog.Left = X;
      if (Y >= 0)
        Dialog.Top = Y;
      if (Y < 0 && X < 0)
        Dialog.Position = TPosition.poScreenCenter;
      Result = Dialog.ShowModal();
    }
    finally
    {
      Dialog.Free();
    }
    return Result;
  }
  
  /// <summary>
  /// mtCustom means no icon and Application.Title as the caption, with a single OK button.
  /// </summary>
  public static void ShowMessage([In] string Msg)
  {
    ShowMessagePos(Msg, -1, -1);
  }
  
  /// <summary>
  /// A formatting error is raised before any form is created.
  /// </summary>
  public static void ShowMessageFmt([In] string Msg, params object[] Params)
  {
    ShowMessage(SysUtils.Unit.Format(Msg, Params));
  }
  
  public static void ShowMessagePos([In] string Msg, int X, int Y)
  {
    MessageDlgPos(Msg, TMsgDlgType.mtCustom, TMsgDlgButtons.mbOK, 0, X, Y);
  }

  /// <summary>
  /// Returns true and replaces Value only when the dialog closes with modal result 1, the OK
  /// button. Otherwise Value is left as it was. The layout uses the same dialog units as
  /// CreateMessageDialog, on a form 180 units wide.
  /// </summary>
  public static bool InputQuery([In] string ACaption, [In] string APrompt, ref string Value)
  {
    TForm Form;
    TEdit Edit;
    TLabel Prompt;
    TButton OKButton;
    TButton CancelButton;
    bool Result = false;
    Form = new TForm((System.ComponentModel.Component)Application);
    try
    {
      Form.Canvas.Font = Form.Font;
      TPoint DialogUnits = GetAveCharSize(Form.Canvas);
      Form.BorderStyle = TFormBorderStyle.bsDialog;
      Form.Caption = ACaption;
      Form.ClientWidth = MulDiv(180, DialogUnits.X, 4);
      Form.Position = TPosition.poScreenCenter;
      Prompt = new TLabel(Form);
      Prompt.Parent = Form;
      Prompt.Caption = APrompt;
      Prompt.Left = MulDiv(8, DialogUnits.X, 4);
      Prompt.Top = MulDiv(8, DialogUnits.Y, 8);
      // Edit.Top is computed from Prompt.Height, so the prompt's caption, width limit and wrapping
      // must be set before the edit is placed.
      Prompt.Constraints.MaxWidth = (TConstraintSize)(uint)MulDiv(164, DialogUnits.X, 4);
      Prompt.WordWrap = true;
      Edit = new TEdit(Form);
      Edit.Parent = Form;
      Edit.Left = Prompt.Left;
      Edit.Top = Prompt.Top + Prompt.Height + 5;
      Edit.Width = MulDiv(164, DialogUnits.X, 4);
      Edit.MaxLength = 255;
      Edit.Text = Value;
      // Selecting the preset text lets the first keystroke replace it.
      Edit.SelectAll();
      int ButtonTop = Edit.Top + Edit.Height + 15;
      int ButtonWidth = MulDiv(50, DialogUnits.X, 4);
      int ButtonHeight = MulDiv(10 + 4, DialogUnits.Y, 8);
      
      OKButton = new TButton(Form);
      OKButton.Parent = Form;
      OKButton.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(Consts.Unit), Consts.Unit.SMsgDlgOK);
      OKButton.ModalResult = (TModalResult)1;
      OKButton.Default = true;
      // OK spans units 38–88 and Cancel 92–142, both within the 180-unit client width.
      OKButton.SetBounds(MulDiv(38, DialogUnits.X, 4), ButtonTop, ButtonWidth, ButtonHeight);
      
      CancelButton = new TButton(Form);
      CancelButton.Parent = Form;
      CancelButton.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(Consts.Unit), Consts.Unit.SMsgDlgCancel);
      CancelButton.ModalResult = (TModalResult)2;
      CancelButton.Cancel = true;
      CancelButton.SetBounds(MulDiv(92, DialogUnits.X, 4), Edit.Top + Edit.Height + 15, ButtonWidth, ButtonHeight);
      // The form's height is fitted to leave 13 pixels below the buttons.
      Form.ClientHeight = CancelButton.Top + CancelButton.Height + 13;
      if (Form.ShowModal() == 1)
      {
        Value = Edit.Text;
        Result = true;
      }
    }
    finally
    {
      Form.Free();
    }
    return Result;
  }
  
  /// <summary>
  /// Because InputQuery changes Result only on OK, cancelling returns ADefault.
  /// </summary>
  public static string InputBox([In] string ACaption, [In] string APrompt, [In] string ADefault)
  {
    string Result;
    Result = ADefault;
    InputQuery(ACaption, APrompt, ref Result);
    return Result;
  }
  
  /// <summary>
  /// Returns what Execute returns and updates AFileName only on success. An empty filter falls back
  /// to the default filter resource, and a save dialog also prompts before overwriting an existing
  /// file.
  /// </summary>
  public static bool PromptForFileName(ref string AFileName, [In] [DefaultParameterValue("")] string AFilter, [In] [DefaultParameterValue("")] string ADefaultExt, [In] [DefaultParameterValue("")] string ATitle, [In] [DefaultParameterValue("")] string AInitialDir, [DefaultParameterValue(false)] bool SaveDialog)
  {
    bool Result;
    TOpenDialog SaveDlg;
    if (SaveDialog)
    {
      SaveDlg = new TSaveDialog(null);
      SaveDlg.Options = SaveDlg.Options | TOpenOptions.ofOverwritePrompt;
    }
    else
      SaveDlg = new TOpenDialog(null);
    try
    {
      SaveDlg.Title = ATitle;
      SaveDlg.DefaultExt = ADefaultExt;
      if (string.IsNullOrEmpty(AFilter))
        SaveDlg.Filter = Elrevia.Delphi.Units.System.LoadResString(typeof(Consts.Unit), Consts.Unit.SDefaultFilter);
      else
        SaveDlg.Filter = AFilter;
      SaveDlg.InitialDir = AInitialDir;
      SaveDlg.FileName = AFileName;
      Result = SaveDlg.Execute();
      if (Result)
        AFileName = SaveDlg.FileName;
    }
    finally
    {
      SaveDlg.Free();
    }
    return Result;
  }
  
  /// <summary>
  /// RegisterWindowMessage returns the same id for the same string across the system, so these ids
  /// can be compared with messages that come back from the common dialogs.
  /// </summary>
  internal static void InitGlobals()
  {
    TCommonDialog.HelpMsg = RegisterWindowMessage("commdlg_help");
    FindMsg = RegisterWindowMessage("commdlg_FindReplace");
  }

   /// <summary>
   /// Runs once from the static constructor. It registers the messages first, then starts and
   /// activates TControl's class group and groups TCommonDialog's descendants with it.
   /// </summary>
   public static void InitializeUnit()
   {
      InitGlobals();
      Elrevia.Vcl.Classes.Unit.StartClassGroup(Elrevia.Vcl.TControl.MetaClass.Instance);
      Elrevia.Vcl.Classes.Unit.ActivateClassGroup(Elrevia.Vcl.TControl.MetaClass.Instance);
      Elrevia.Vcl.Classes.Unit.GroupDescendentsWith(TCommonDialog.MetaClass.Instance, Elrevia.Vcl.TControl.MetaClass.Instance);
   }
}

}
