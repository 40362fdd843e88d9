/*
 * Wraps the Win32 font, print-setup and print common dialogs as components. Each Execute builds a
 * native record from the component's properties, copies it to unmanaged memory and passes it to
 * TaskModalDialog; LaunchDialog is overridden to choose ChooseFont or PrintDlg. On success,
 * results are read back into the properties. A new TRedirectorWindow on each call owns the dialog
 * and links it to this component and the caller's window. TFontDialog also hooks the dialog to
 * track which controls the user changed and to run its Apply handler while the dialog is open. The
 * print dialogs get and return printer settings through GetPrinter and SetPrinter.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Dialogs;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Printers;
using Elrevia.Vcl.CommDlg;
using Elrevia.Vcl.RTLConsts;
using Elrevia.Vcl.Consts;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.WinUtils;
using Elrevia.Vcl.CommCtrl;
using Elrevia.Vcl.SysUtils;
namespace Elrevia.Vcl.Dialogs
{
  public class TFontDialog : TCommonDialog
  {
    /// <summary>
    /// Backing store for Font; owned by the dialog and freed in Dispose, and the Font setter copies
    /// into it rather than replacing it.
    /// </summary>
    internal TFont FFont;
    internal TFontDialogDevice FDevice;
    internal TFontDialogOptions FOptions;
    internal TFDApplyEvent FOnApply;
    /// <summary>
    /// Passed as nSizeMin and nSizeMax; when the minimum exceeds the maximum, Execute clears the
    /// size-limit bit instead of sending a bad range.
    /// </summary>
    internal int FMinFontSize;
    internal int FMaxFontSize;
    /// <summary>
    /// Set by WndProc when the user picks from control 1140, or by Execute when the face name
    /// changes; only then does UpdateFromLogFont copy the charset.
    /// </summary>
    internal bool FFontCharsetModified;
    /// <summary>
    /// Set by WndProc when the user picks from control 1139; only then does Execute copy the
    /// returned colour into Font.
    /// </summary>
    internal bool FFontColorModified;
    /// <summary>
    /// Holds the delegate given to the native record as lpfnHook, so it stays reachable for as long
    /// as the dialog object does.
    /// </summary>
    internal TFNCommDlgHook FFontHookDelegate;
    
    /// <summary>
    /// Runs while the dialog is still open: asks it to write its current LOGFONT into an unmanaged
    /// buffer, loads that into Font, then reads the colour from the selected item of control 1139.
    /// </summary>
    internal void DoApply(uint Wnd)
    {
      int Color;
      tagLOGFONT LogFont;
      IntPtr LogFontPtr;

      LogFontPtr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(tagLOGFONT)));
      try
      {
        Elrevia.Vcl.Windows.Unit.SendMessage(Wnd, 1025u, 0, (int)LogFontPtr);
        LogFont = (tagLOGFONT)Marshal.PtrToStructure(LogFontPtr, typeof(tagLOGFONT));
      }
      finally
      {
        Marshal.DestroyStructure(LogFontPtr, typeof(tagLOGFONT));
      }
      // Unlike Execute, this always copies the face, height and style; the charset still depends
      // on FFontCharsetModified.
      UpdateFromLogFont(LogFont);
      Color = Elrevia.Vcl.Windows.Unit.SendDlgItemMessage(Wnd, 1139, 327u, 0, 0);
      // -1 means nothing is selected, so Font.Color is kept; otherwise the item's data is taken as
      // the colour.
      if (Color != -1)
        Font.Color = (TColor)Elrevia.Vcl.Windows.Unit.SendDlgItemMessage(Wnd, 1139, 336u, Color, 0);
      // Exceptions from the handler are routed to Application.HandleException instead of escaping
      // into the native hook callback.
      try
      {
        Apply(Wnd);
      }
      catch (Exception Ex)
      {
        // A thrown object that is not an Exception arrives wrapped in RuntimeWrappedException; the
        // wrapped object is unwrapped before it is stored for the handler.
        object TMP1 = Ex is RuntimeWrappedException ? ((RuntimeWrappedException)Ex).WrappedException : Ex;
        Elrevia.Delphi.System.Unit.byc = TMP1;
        Elrevia.Vcl.Forms.Unit.Application.HandleException(this);
        Elrevia.Delphi.System.Unit.byc = null;
      }
    }
    
    internal void SetFont(TFont Value)
    {
      FFont.Assign(Value);
    }
    
    /// <summary>
    /// Loads face, height, charset (only if marked modified) and styles from a LOGFONT into Font;
    /// weights above 400 count as bold, so 400 is normal and 700 is bold.
    /// </summary>
    internal void UpdateFromLogFont([In] tagLOGFONT LogFont)
    {
      Font.Name = LogFont.lfFaceName;
      Font.Height = (int)LogFont.lfHeight;
      if (FFontCharsetModified)
        Font.Charset = (TFontCharset)(int)LogFont.lfCharSet;
      {
        // The style set is rebuilt from zero, so any style cleared in the dialog is also cleared
        // in Font.
        TFontStyles TMP2 = (TFontStyles)0;
        TMP2 = (LogFont.lfWeight > 400u) ? TMP2 | TFontStyles.fsBold : TMP2;
        TMP2 = (LogFont.lfItalic != (byte)0) ? TMP2 | TFontStyles.fsItalic : TMP2;
        TMP2 = (LogFont.lfUnderline != (byte)0) ? TMP2 | TFontStyles.fsUnderline : TMP2;
        TMP2 = (LogFont.lfStrikeOut != (byte)0) ? TMP2 | TFontStyles.fsStrikeOut : TMP2;
        Font.Style = TMP2;
      }
    }
    
    protected internal override LongBool LaunchDialog(IntPtr DialogData)
    {
      return Elrevia.Vcl.CommDlg.Unit.ChooseFont(DialogData);
    }
    
    protected internal virtual void Apply(uint Wnd)
    {
      if (FOnApply != null)
        FOnApply(this, Wnd);
    }

    /// <summary>
    /// Watches command messages whose notification code is 9 from controls 1139 and 1140 to record
    /// which choices the user actually changed; the message still goes on to the base handler.
    /// </summary>
    protected internal override void WndProc(ref TMessage Message)
    {
      if ((Message.Msg == 273u) && (Message.WParamHi == (byte)9))
      {
        switch (Message.WParamLo)
        {
          case 1139:
            FFontColorModified = true;
            break;
          case 1140:
            FFontCharsetModified = true;
            break;
        }
      }
      base.WndProc(ref Message);
    }
    
    /// <summary>
    /// Native hook for the dialog: a notification-0 command from control 1026 runs DoApply and
    /// returns 1 to mark it handled; every other message goes to the shared DialogHook.
    /// </summary>
    public uint FontDialogHook(uint Wnd, uint Msg, int WParam, int LParam)
    {
      if ((Msg == 273u) && ((WParam & 65535) == 1026) && ((WParam >> 16 & 65535) == 0))
      {
        DoApply(Wnd);
        return 1u;
      }
      else
        return DialogHook(Wnd, Msg, WParam, LParam);
    }
    
    public TFontDialog(Component AOwner)
      : base(AOwner)
    {
      FFont = new TFont();
      // Matches the DefaultValue of 4 on Options.
      FOptions = TFontDialogOptions.fdEffects;
      FFontHookDelegate = FontDialogHook;
    }

    /// <summary>
    /// Guarded by Disposed_, so a second call frees nothing again.
    /// </summary>
    public override void Dispose()
    {
      if (!Disposed_)
      {
        FFont.Free();
        base.Dispose();
        Disposed_ = true;
      }
    }

    /// <summary>
    /// Shows the font dialog for ParentWnd and returns true if the user confirmed; Font changes
    /// only then.
    /// </summary>
    public override bool Execute(uint ParentWnd)
    {
      tagCHOOSEFONT ChooseFontRec = default(tagCHOOSEFONT);
      TRedirectorWindow Redirector;
      bool Result;

      ChooseFontRec.lStructSize = (uint)Marshal.SizeOf(((object)ChooseFontRec).GetType());
      ChooseFontRec.hDC = 0u;
      // For any device other than the screen, the printer's device context is passed so fonts for
      // that device are listed.
      if (FDevice != TFontDialogDevice.fdScreen)
        ChooseFontRec.hDC = Elrevia.Vcl.Printers.Unit.Printer().Handle;
      // Devices maps FDevice to its flags; 72 adds the bits 64 and 8, matching the LOGFONT and
      // hook that are filled in below.
      ChooseFontRec.Flags = Unit.Devices[(int)FDevice] | 72u;
      // Each of the 16 bits set in Options adds its entry from FontOptions; for example, the
      // default value 4 has only bit 2 set, so only FontOptions[2] is added.
      for (int I = 0; I < 16; I++)
        if (((ushort)FOptions & 1 << I) != 0)
          ChooseFontRec.Flags = ChooseFontRec.Flags | Unit.FontOptions[I];
      // Bit 512 is requested only when an OnApply handler exists.
      if (FOnApply != null)
        ChooseFontRec.Flags = ChooseFontRec.Flags | 512u;
      ChooseFontRec.lpTemplateName = Template;
      // A null or empty Template leaves the template bit clear; a template module, if set,
      // replaces hInstance.
      if ((Template?.Length ?? 0) > 0)
      {
        ChooseFontRec.Flags = ChooseFontRec.Flags | 16u;
        if (FTemplateModule != 0)
          ChooseFontRec.hInstance = FTemplateModule;
      }
      ChooseFontRec.rgbColors = (uint)(int)Font.Color;
      ChooseFontRec.lCustData = 0;
      ChooseFontRec.lpfnHook = FFontHookDelegate;
      ChooseFontRec.nSizeMin = FMinFontSize;
      ChooseFontRec.nSizeMax = FMaxFontSize;
      // 4294959103 is all bits except 8192, so this drops that bit; with MinFontSize 12 and
      // MaxFontSize 8 no size range is applied, while the default 0 and 0 leaves the bit as
      // Options set it.
      if (ChooseFontRec.nSizeMin > ChooseFontRec.nSizeMax)
        ChooseFontRec.Flags = ChooseFontRec.Flags & 4294959103u;
      // A fresh redirector is made on each call; its handle becomes the dialog's owner, and it
      // keeps this component and the caller's window.
      FRedirector = new TRedirectorWindow(null);
      Redirector = (TRedirectorWindow)FRedirector;
      Redirector.FCommonDialog = this;
      Redirector.FFormHandle = (int)ParentWnd;
      ChooseFontRec.hWndOwner = FRedirector.Handle;
      // Both flags are reset so only changes made during this showing count.
      FFontColorModified = false;
      FFontCharsetModified = false;
      {
        tagLOGFONT LogFont;
        string Name;
        IntPtr LogFontPtr;
        IntPtr ChooseFontPtr;

        LogFontPtr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(tagLOGFONT)));
        try
        {
          // The dialog starts from the current Font, read as a LOGFONT through its handle.
          Elrevia.Vcl.Windows.Unit.GetObject(Font.Handle, Marshal.SizeOf(typeof(tagLOGFONT)), out LogFont);
          Marshal.StructureToPtr(LogFont, LogFontPtr, false);
          ChooseFontRec.lpLogFont = LogFontPtr;
          // The starting face name is kept for comparison when the dialog closes.
          Name = LogFont.lfFaceName;
          ChooseFontPtr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(tagCHOOSEFONT)));
          try
          {
            Marshal.StructureToPtr(ChooseFontRec, ChooseFontPtr, false);
            Result = (uint)TaskModalDialog(ChooseFontPtr) != 0u;
            if (Result)
            {
              ChooseFontRec = (tagCHOOSEFONT)Marshal.PtrToStructure(ChooseFontPtr, typeof(tagCHOOSEFONT));
              LogFont = (tagLOGFONT)Marshal.PtrToStructure(LogFontPtr, typeof(tagLOGFONT));
              // A different face (compared without regard to case) counts as a charset change, so
              // the new face's charset is applied.
              if (Elrevia.Vcl.SysUtils.Unit.CompareText(Name, LogFont.lfFaceName) != 0)
                FFontCharsetModified = true;
              UpdateFromLogFont(LogFont);
              if (FFontColorModified)
                Font.Color = (TColor)(int)ChooseFontRec.rgbColors;
            }
          }
          finally
          {
            // The lpLogFont field of the unmanaged record is zeroed before it is destroyed; the
            // LOGFONT buffer is dealt with by the outer finally.
            Marshal.WriteInt32(ChooseFontPtr, (int)Marshal.OffsetOf(typeof(tagCHOOSEFONT), "lpLogFont"), 0);
            Marshal.DestroyStructure(ChooseFontPtr, typeof(tagCHOOSEFONT));
          }
        }
        finally
        {
          Marshal.DestroyStructure(LogFontPtr, typeof(tagLOGFONT));
        }
      }
      return Result;
    }
    [BrowsableAttribute(true)]
    public TFont Font
    {
      get
      {
        return FFont;
      }
      set
      {
        SetFont(value);
      }
    }
    [BrowsableAttribute(true), DefaultValueAttribute((short)0)]
    public TFontDialogDevice Device
    {
      get
      {
        return FDevice;
      }
      set
      {
        FDevice = value;
      }
    }
    [DefaultValueAttribute(0), BrowsableAttribute(true)]
    public int MinFontSize
    {
      get
      {
        return FMinFontSize;
      }
      set
      {
        FMinFontSize = value;
      }
    }
    [DefaultValueAttribute(0), BrowsableAttribute(true)]
    public int MaxFontSize
    {
      get
      {
        return FMaxFontSize;
      }
      set
      {
        FMaxFontSize = value;
      }
    }
    [BrowsableAttribute(true), DefaultValueAttribute((short)4)]
    public TFontDialogOptions Options
    {
      get
      {
        return FOptions;
      }
      set
      {
        FOptions = value;
      }
    }
    /// <summary>
    /// OnApply holds one handler at a time: add replaces it, and remove clears it only if the same
    /// delegate is passed.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.Synchronized)]
    public TFDApplyEvent get_OnApply()
    {
      return FOnApply;
    }

    [MethodImplAttribute(MethodImplOptions.Synchronized)]
    public void set_OnApply(TFDApplyEvent Value)
    {
      FOnApply = Value;
    }

    public event TFDApplyEvent OnApply
    {
      [MethodImplAttribute(MethodImplOptions.Synchronized)]
      add 
      {
        set_OnApply(value);
      }
      [MethodImplAttribute(MethodImplOptions.Synchronized)]
      remove
      {
        if (get_OnApply() == value)
          set_OnApply(null);
      }
    }

    /// <summary>
    /// Forces Unit's static setup to run first, so Unit.Devices and Unit.FontOptions are ready when
    /// Execute reads them.
    /// </summary>
    static TFontDialog()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }

    /// <summary>
    /// Class-reference object for TFontDialog: Instance is the shared object, and
    /// __n44d8890f883820620ec58307 creates a new dialog for an owner.
    /// </summary>
    [ComVisibleAttribute(false), CLSCompliantAttribute(false)]
    public class TFontDialogClass : TCommonDialog.pz
    {
      public static TFontDialog.TFontDialogClass Instance;

      public TFontDialogClass()
      {
        FInstanceTypeHandle = typeof(TFontDialog).TypeHandle;
        FClassParent = TCommonDialog.pz.bha;
      }

      static TFontDialogClass()
      {
        Instance = new TFontDialog.TFontDialogClass();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TFontDialog).TypeHandle);
      }

      public override object __n44d8890f883820620ec58307(Component AOwner)
      {
        return new TFontDialog(AOwner);
      }
    }
  }
  public class TPrinterSetupDialog : TCommonDialog
  {
  
    protected internal override LongBool LaunchDialog(IntPtr DialogData)
    {
      return Elrevia.Vcl.CommDlg.Unit.PrintDlg(DialogData);
    }

    /// <summary>
    /// Shows the printer setup dialog on a copy of the current printer's settings; on confirm both
    /// handles go to SetPrinter, on cancel they are freed here.
    /// </summary>
    public override bool Execute(uint ParentWnd)
    {
      bool Result;

      {
        tagPD PrintDialogRec = default(tagPD);
        TRedirectorWindow Redirector;
        IntPtr PrintDialogPtr;

        PrintDialogRec.lStructSize = (uint)Marshal.SizeOf(typeof(tagPD));
        PrintDialogRec.hInstance = Elrevia.Vcl.WinUtils.Unit.HInstance();
        Unit.GetPrinter(ref PrintDialogRec.hDevMode, ref PrintDialogRec.hDevNames);
        // The dialog works on a copy of the device mode, so the printer's current settings are
        // untouched if the user cancels.
        PrintDialogRec.hDevMode = Unit.CopyDeviceMode(PrintDialogRec.hDevMode);
        // 8256 is 8192 plus 64; the setup hook field is filled below to match.
        PrintDialogRec.Flags = 8256u;
        PrintDialogRec.lpfnSetupHook = FDialogHookDelegate;
        FRedirector = new TRedirectorWindow(null);
        Redirector = (TRedirectorWindow)FRedirector;
        Redirector.FCommonDialog = this;
        Redirector.FFormHandle = (int)ParentWnd;
        PrintDialogRec.hWndOwner = FRedirector.Handle;
        PrintDialogPtr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(tagPD)));
        try
        {
          Marshal.StructureToPtr(PrintDialogRec, PrintDialogPtr, false);
          Result = (uint)TaskModalDialog(PrintDialogPtr) != 0u;
          // The record is read back whatever the result, because the handles it holds may have
          // been replaced by the dialog.
          PrintDialogRec = (tagPD)Marshal.PtrToStructure(PrintDialogPtr, typeof(tagPD));
        }
        finally
        {
          Marshal.DestroyStructure(PrintDialogPtr, typeof(tagPD));
        }
        if (Result)
          Unit.SetPrinter(PrintDialogRec.hDevMode, PrintDialogRec.hDevNames);
        else
        {
          if (PrintDialogRec.hDevMode != 0)
          {
            Elrevia.Vcl.Windows.Unit.GlobalFree(PrintDialogRec.hDevMode);
            PrintDialogRec.hDevMode = 0;
          }
          if (PrintDialogRec.hDevNames != 0)
          {
            Elrevia.Vcl.Windows.Unit.GlobalFree(PrintDialogRec.hDevNames);
            PrintDialogRec.hDevNames = 0;
          }
        }
      }
      return Result;
    }

    static TPrinterSetupDialog()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
    public TPrinterSetupDialog(Component AOwner)
      : base(AOwner)
    {
    }

    [ComVisibleAttribute(false), CLSCompliantAttribute(false)]
    public class TPrinterSetupDialogClass : TCommonDialog.pz
    {
      public static TPrinterSetupDialog.TPrinterSetupDialogClass Instance;

      public TPrinterSetupDialogClass()
      {
        FInstanceTypeHandle = typeof(TPrinterSetupDialog).TypeHandle;
        FClassParent = TCommonDialog.pz.bha;
      }

      static TPrinterSetupDialogClass()
      {
        Instance = new TPrinterSetupDialog.TPrinterSetupDialogClass();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPrinterSetupDialog).TypeHandle);
      }

      public override object __n44d8890f883820620ec58307(Component AOwner)
      {
        return new TPrinterSetupDialog(AOwner);
      }
    }
  }
  public class TPrintDialog : TCommonDialog
  {
    internal int FFromPage;
    internal int FToPage;
    internal bool FCollate;
    internal TPrintDialogOptions FOptions;
    internal bool FPrintToFile;
    internal TPrintRange FPrintRange;
    internal int FMinPage;
    internal int FMaxPage;
    /// <summary>
    /// Backing store for Copies; the Copies setter also pushes the value to the global printer.
    /// </summary>
    internal int FCopies;
    
    /// <summary>
    /// Keeps the component and the global printer in step, so setting Copies changes the printer's
    /// copy count at once.
    /// </summary>
    internal void SetNumCopies(int Value)
    {
      FCopies = Value;
      Elrevia.Vcl.Printers.Unit.Printer().Copies = Value;
    }
    
    protected internal override LongBool LaunchDialog(IntPtr DialogData)
    {
      return Elrevia.Vcl.CommDlg.Unit.PrintDlg(DialogData);
    }

    /// <summary>
    /// Shows the print dialog built from the properties; on confirm the properties are refreshed
    /// from the returned record and the chosen printer is applied.
    /// </summary>
    public override bool Execute(uint ParentWnd)
    {
      tagPD PrintDialogRec = default(tagPD);
      TRedirectorWindow Redirector;
      bool Result;

      PrintDialogRec.lStructSize = (uint)Marshal.SizeOf(typeof(tagPD));
      PrintDialogRec.hInstance = Elrevia.Vcl.WinUtils.Unit.HInstance();
      Unit.GetPrinter(ref PrintDialogRec.hDevMode, ref PrintDialogRec.hDevNames);
      PrintDialogRec.hDevMode = Unit.CopyDeviceMode(PrintDialogRec.hDevMode);
      // PrintRanges supplies the bits for the chosen range; 12288 is 4096 plus 8192, one for each
      // hook given below.
      PrintDialogRec.Flags = (uint)(dq.PrintRanges[(int)FPrintRange] | 12288);
      if (FCollate)
        PrintDialogRec.Flags = PrintDialogRec.Flags + 16u;
      // Options work in both senses: poPrintToFile, poPageNums, poSelection and poWarning add
      // their bit when absent, while poDisablePrintToFile and poHelp add theirs when present.
      if ((FOptions & TPrintDialogOptions.poPrintToFile) == 0)
        PrintDialogRec.Flags = PrintDialogRec.Flags + 1048576u;
      if ((FOptions & TPrintDialogOptions.poPageNums) == 0)
        PrintDialogRec.Flags = PrintDialogRec.Flags + 8u;
      if ((FOptions & TPrintDialogOptions.poSelection) == 0)
        PrintDialogRec.Flags = PrintDialogRec.Flags + 4u;
      if ((FOptions & TPrintDialogOptions.poDisablePrintToFile) != 0)
        PrintDialogRec.Flags = PrintDialogRec.Flags + 524288u;
      if (FPrintToFile)
        PrintDialogRec.Flags = PrintDialogRec.Flags + 32u;
      if ((FOptions & TPrintDialogOptions.poHelp) != 0)
        PrintDialogRec.Flags = PrintDialogRec.Flags + 2048u;
      if ((FOptions & TPrintDialogOptions.poWarning) == 0)
        PrintDialogRec.Flags = PrintDialogRec.Flags + 128u;
      if ((Template?.Length ?? 0) > 0)
      {
        PrintDialogRec.Flags = PrintDialogRec.Flags | 16384u;
        PrintDialogRec.lpPrintTemplateName = Template;
        if (FTemplateModule != 0)
          PrintDialogRec.hInstance = FTemplateModule;
      }
      // Page numbers are cut to 16 bits: 70000 becomes 4464 and -1 becomes 65535.
      PrintDialogRec.nFromPage = (ushort)FFromPage;
      PrintDialogRec.nToPage = (ushort)FToPage;
      PrintDialogRec.nMinPage = (ushort)FMinPage;
      PrintDialogRec.nMaxPage = (ushort)FMaxPage;
      PrintDialogRec.lpfnPrintHook = FDialogHookDelegate;
      PrintDialogRec.lpfnSetupHook = FDialogHookDelegate;
      FRedirector = new TRedirectorWindow(null);
      Redirector = (TRedirectorWindow)FRedirector;
      Redirector.FCommonDialog = this;
      Redirector.FFormHandle = (int)ParentWnd;
      PrintDialogRec.hWndOwner = FRedirector.Handle;
      {
        IntPtr PrintDialogPtr;

        PrintDialogPtr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(tagPD)));
        try
        {
          Marshal.StructureToPtr(PrintDialogRec, PrintDialogPtr, false);
          Result = (uint)TaskModalDialog(PrintDialogPtr) != 0u;
          PrintDialogRec = (tagPD)Marshal.PtrToStructure(PrintDialogPtr, typeof(tagPD));
        }
        finally
        {
          Marshal.DestroyStructure(PrintDialogPtr, typeof(tagPD));
        }
      }
      if (Result)
      {
        Unit.SetPrinter(PrintDialogRec.hDevMode, PrintDialogRec.hDevNames);
        // Collate, print-to-file and range are read back from the returned flags; bit 1 wins over
        // bit 2, and neither means all pages.
        FCollate = (PrintDialogRec.Flags & 16u) != 0u;
        FPrintToFile = (PrintDialogRec.Flags & 32u) != 0u;
        if ((PrintDialogRec.Flags & 1u) != 0u)
          FPrintRange = TPrintRange.prSelection;
        else
          if ((PrintDialogRec.Flags & 2u) != 0u)
            FPrintRange = TPrintRange.prPageNums;
          else
            FPrintRange = TPrintRange.prAllPages;
        FFromPage = (int)PrintDialogRec.nFromPage;
        FToPage = (int)PrintDialogRec.nToPage;
        // A reported count of 1 takes the copies from the printer just set by SetPrinter, so a
        // count kept in the printer's settings is kept; either branch also writes the count back
        // to the printer.
        if (PrintDialogRec.nCopies == (ushort)1)
          Copies = Elrevia.Vcl.Printers.Unit.Printer().Copies;
        else
          Copies = PrintDialogRec.nCopies;
      }
      else
      {
        // On cancel, both returned handles are freed with GlobalFree and the properties are left
        // unchanged.
        if (PrintDialogRec.hDevMode != 0)
        {
          Elrevia.Vcl.Windows.Unit.GlobalFree(PrintDialogRec.hDevMode);
          PrintDialogRec.hDevMode = 0;
        }
        if (PrintDialogRec.hDevNames != 0)
        {
          Elrevia.Vcl.Windows.Unit.GlobalFree(PrintDialogRec.hDevNames);
          PrintDialogRec.hDevNames = 0;
        }
      }
      return Result;
    }
    [BrowsableAttribute(true), DefaultValueAttribute((short)0)]
    public bool Collate
    {
      get
      {
        return FCollate;
      }
      set
      {
        FCollate = value;
      }
    }
    [BrowsableAttribute(true), DefaultValueAttribute(0)]
    public int Copies
    {
      get
      {
        return FCopies;
      }
      set
      {
        SetNumCopies(value);
      }
    }
    [DefaultValueAttribute(0), BrowsableAttribute(true)]
    public int FromPage
    {
      get
      {
        return FFromPage;
      }
      set
      {
        FFromPage = value;
      }
    }
    [DefaultValueAttribute(0), BrowsableAttribute(true)]
    public int MinPage
    {
      get
      {
        return FMinPage;
      }
      set
      {
        FMinPage = value;
      }
    }
    [DefaultValueAttribute(0), BrowsableAttribute(true)]
    public int MaxPage
    {
      get
      {
        return FMaxPage;
      }
      set
      {
        FMaxPage = value;
      }
    }
    [BrowsableAttribute(true), DefaultValueAttribute((short)0)]
    public TPrintDialogOptions Options
    {
      get
      {
        return FOptions;
      }
      set
      {
        FOptions = value;
      }
    }
    [BrowsableAttribute(true), DefaultValueAttribute((short)0)]
    public bool PrintToFile
    {
      get
      {
        return FPrintToFile;
      }
      set
      {
        FPrintToFile = value;
      }
    }
    [BrowsableAttribute(true), DefaultValueAttribute((short)0)]
    public TPrintRange PrintRange
    {
      get
      {
        return FPrintRange;
      }
      set
      {
        FPrintRange = value;
      }
    }
    [DefaultValueAttribute(0), BrowsableAttribute(true)]
    public int ToPage
    {
      get
      {
        return FToPage;
      }
      set
      {
        FToPage = value;
      }
    }
    /// <summary>
    /// Makes sure Unit's static setup has run before its members, such as PrintRanges use or
    /// GetPrinter, are needed.
    /// </summary>
    static TPrintDialog()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }

    public TPrintDialog(Component AOwner)
      : base(AOwner)
    {
    }

    /// <summary>
    /// Class-reference object for TPrintDialog: Instance is the shared object, and
    /// __n44d8890f883820620ec58307 creates a new dialog for an owner.
    /// </summary>
    [CLSCompliantAttribute(false), ComVisibleAttribute(false)]
    public class TPrintDialogClass : TCommonDialog.pz
    {
      public static TPrintDialog.TPrintDialogClass Instance;

      public TPrintDialogClass()
      {
        FInstanceTypeHandle = typeof(TPrintDialog).TypeHandle;
        FClassParent = TCommonDialog.pz.bha;
      }

      static TPrintDialogClass()
      {
        Instance = new TPrintDialog.TPrintDialogClass();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPrintDialog).TypeHandle);
      }

      public override object __n44d8890f883820620ec58307(Component AOwner)
      {
        return new TPrintDialog(AOwner);
      }
    }
  }
}
