/*
 * Wraps the common open-file dialog. TOpenDialog stores the options, filter, title, initial
 * directory and file name, and LaunchDialog passes a prepared structure pointer to
 * CommDlg.GetOpenFileName. While the dialog is up, ExplorerHook captures its window handle and
 * swaps in FObjectInstance as its window procedure. WndProc then turns the dialog's notifications
 * into the DoShow, OnCanClose, OnSelectionChange, OnFolderChange, OnTypeChange and OnIncludeItem
 * calls. FHandle separates the two modes: when it is non-zero, FilterIndex, and FileName with
 * new-style controls, read live values from the dialog instead of the stored fields.
 */
using System;
using System.Linq;
using Elrevia.Vcl.Units;
using Elrevia.Delphi.Units;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Delphi.Classes;
using Elrevia.Delphi.Consts;
using Elrevia.Delphi.Forms;
using Elrevia.Delphi.Controls;
using Elrevia.Vcl;
using Elrevia.Vcl.Consts;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.ExtActns;
using Elrevia.Vcl.ActnList;
using Elrevia.Vcl.Designtime;
using Elrevia.Vcl.Dialogs;
using Elrevia.Vcl.ExtCtrls;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.ImgList;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.StdCtrls;

namespace Elrevia.Vcl
{
  /// <summary>
  /// Inherits from TCommonDialog
  /// </summary>
  [TUnitName("Elrevia.Vcl.Dialogs")]
  public class TOpenDialog: TCommonDialog
  {
    #region Internal
    /// <summary>
    /// Owned string list; SetHistoryList copies into it with Assign rather than replacing the
    /// reference, and Dispose frees it.
    /// </summary>
    internal TStrings FHistoryList;

    internal  TOpenOptions FOptions;

    internal string FFilter;

    internal int FFilterIndex;

    /// <summary>
    /// Filter index the open dialog reported, updated by WndProc on notification -607;
    /// GetFilterIndex returns it instead of FFilterIndex while FHandle is non-zero.
    /// </summary>
    internal  int FCurrentFilterIndex;

    internal string FInitialDir;

    internal string FTitle;

    internal string FDefaultExt;

    internal string FFileName;

    /// <summary>
    /// Owned list of selected paths, filled by GetFileNames; CanClose clears it again once the
    /// OnCanClose handler has run.
    /// </summary>
    internal TStrings FFiles;

    internal TFileEditStyle FFileEditStyle;

    internal TNotifyEvent FOnSelectionChange;

    internal TNotifyEvent FOnFolderChange;

    internal TNotifyEvent FOnTypeChange;

    internal TCloseQueryEvent FOnCanClose;

    internal TIncludeItemEvent FOnIncludeItem;

    internal TOpenOptionsEx FOptionsEx;

    /// <summary>
    /// Holds the ExplorerHook delegate in a field, so it stays reachable for as long as the dialog
    /// object is.
    /// </summary>
    internal TFNCommDlgHook FExplorerHookDelegate;


    /// <summary>
    /// With new-style controls and an open dialog, this sends message 1125 with a 260-character
    /// buffer to the dialog's parent window, then cuts the reply at the first NUL. Pos is 1-based,
    /// so for C:\a.txt followed by NUL, p is 9 and Copy keeps the first 8 characters. Otherwise the
    /// stored FFileName is returned.
    /// </summary>
    [return: TFileName()]
    internal string GetFileName()
    {
        string result;
        int p;
        string Buffer = "";
      if (Elrevia.Vcl.Units.Controls.NewStyleControls && (FHandle != 0u))
      {
        Messages.SendGetTextMessage(Windows.GetParent(FHandle), 1125, 260, ref Buffer, 260, false);
        p = Elrevia.Delphi.Units.System.Pos("\0", Buffer);
        if (p > 0 )
          result = Elrevia.Delphi.Units.System.Copy(Buffer, 1, p - 1);
        else
          result = Buffer;
      }
      else
        result = FFileName;
      return result;
    }


    /// <summary>
    /// While the dialog has a handle, this returns the index the dialog last reported; otherwise it
    /// returns the configured FFilterIndex, which is the only value the FilterIndex setter changes.
    /// </summary>
    internal  int GetFilterIndex()
    {
        int result;
      if (FHandle != 0)
        result = FCurrentFilterIndex;
      else
        result = FFilterIndex;

      return result;
    }


    /// <summary>
    /// Reads and discards one identifier, so streams that hold a FileEditStyle value load without
    /// error and without touching FFileEditStyle.
    /// </summary>
    internal void ReadFileEditStyle(TReader Reader)
    {
      Reader.ReadIdent();
    }


    internal  void SetHistoryList(TStrings Value)
    {
      FHistoryList.Assign(Value);
    }


    /// <summary>
    /// Drops one trailing path delimiter unless a colon comes before it, using 1-based positions.
    /// C:\Temp\ becomes C:\Temp, but C:\ stays because position 2 is ':'. A one-character value is
    /// kept as is.
    /// </summary>
    internal  void SetInitialDir([In] string Value)
    {
        int i = Value?.Length ?? 0;
      if ((i > 1) && SysUtils.IsPathDelimiter(Value, i) && !SysUtils.IsDelimiter(":", Value, i - 1))
        i--;
      FInitialDir = Elrevia.Delphi.Units.System.Copy(Value, 1, i);
    }
    #endregion


    /// <summary>
    /// Factory for TOpenDialog. Its static constructor forces TOpenDialog's static constructor to
    /// run first, and the instance constructor records the produced type and the parent factory
    /// TCommonDialog.act.ccx.
    /// </summary>
    [ComVisible(false)] 
    [CLSCompliant(false)]
    public class OpenDialogClassFactory: TCommonDialog.act
    {
      public static TOpenDialog.OpenDialogClassFactory Instance = new TOpenDialog.OpenDialogClassFactory();

      static OpenDialogClassFactory()
      {
        RuntimeHelpers.RunClassConstructor(typeof(TOpenDialog).TypeHandle);
      }


      public OpenDialogClassFactory()
      {
        FInstanceTypeHandle = typeof(TOpenDialog).TypeHandle;
        FClassParent = TCommonDialog.act.ccx;
      }


      public override Object CreateInstance(Component AOwner)
      {
        Object result = new TOpenDialog(AOwner);
        return result;
      }
    }


    /// <summary>
    /// Fills Files from the dialog's buffer, asks DoCanClose, then clears Files again. Along this
    /// path the list holds the selection only while the OnCanClose handler runs.
    /// </summary>
    protected internal bool CanClose(ref tagOFN OpenFileName)
    {
        bool result;
      GetFileNames(ref OpenFileName);
      result = DoCanClose();
      FFiles.Clear();
      return result;
    }


    /// <summary>
    /// Starts from true; a handler can veto closing by setting the ref flag to false.
    /// </summary>
    protected internal virtual bool DoCanClose()
    {
        bool result = true;
      if (FOnCanClose != null)
        FOnCanClose(this, ref result);
      return result;
    }


    /// <summary>
    /// Hands the prepared dialog data pointer straight to CommDlg.GetOpenFileName and returns its
    /// LongBool unchanged.
    /// </summary>
    protected internal override LongBool LaunchDialog(IntPtr DialogData)
    {
        LongBool result;
      result = CommDlg.GetOpenFileName(DialogData);
      return result;
    }


    protected internal virtual void DoSelectionChange()
    {
      if (FOnSelectionChange != null)
        FOnSelectionChange(this);
    }


    protected internal virtual void DoFolderChange()
    {
      if (FOnFolderChange != null)
        FOnFolderChange(this);
    }


    protected internal virtual void DoTypeChange()
    {
      if (FOnTypeChange != null)
        FOnTypeChange(this);
    }


    /// <summary>
    /// Include arrives with the caller's default (WndProc passes true), and the handler may change
    /// it.
    /// </summary>
    protected internal virtual void DoIncludeItem([In] [TOFNotifyEx] _OFNOTIFYEX OFN, ref bool Include)
    {
      if (FOnIncludeItem != null)
        FOnIncludeItem(OFN, ref Include);
    }


    /// <summary>
    /// Registers FileEditStyle with a reader and no writer, and the false argument means it is
    /// never written, while streams that contain it can still be read.
    /// </summary>
    protected internal override void DefineProperties(TFiler Filer)
    {
      base.DefineProperties(Filer);
      Filer.DefineProperty("FileEditStyle", new TReaderProc(ReadFileEditStyle), null, false);
    }


    /// <summary>
    /// The separator is chosen first: NUL for new-style multi-select, and a space when multi-select
    /// runs in the old-style dialog or without new-style controls. GetFileNames1 parses
    /// multi-select buffers over nMaxFile characters converted to bytes, and FileName becomes the
    /// first entry. A single selection is read as one string and added to Files.
    /// </summary>
    protected internal void GetFileNames(ref tagOFN OpenFileName)
    {
      FileListSeparatorInfo d;
      d.Separator = '\0';
      if ((FOptions & TOpenOptions.ofAllowMultiSelect) != 0)
        if ((FOptions & TOpenOptions.ofOldStyleDialog) != 0 || !Elrevia.Vcl.Units.Controls.NewStyleControls)
          d.Separator = ' ';
      if ((FOptions & TOpenOptions.ofAllowMultiSelect) != 0)
      {
        GetFileNames1(this, ref d, OpenFileName.lpstrFile, ((int)(OpenFileName.nMaxFile)) * Marshal.SystemDefaultCharSize);
        FFileName = FFiles[0];
      }
      else
      {
        FFileName = Marshal.PtrToStringAuto(OpenFileName.lpstrFile);
        FFiles.Add(FFileName);
      }

    }


    /// <summary>
    /// In the Explorer style, returns the rectangle of dialog item 1119 mapped from screen to the
    /// dialog's client coordinates. In the old style it returns the whole client area, and
    /// EmptyRect while there is no handle.
    /// </summary>
    protected internal virtual TRect GetStaticRect()
    {
        TRect result;
      if (FHandle != 0u)
        if ((this.Options & TOpenOptions.ofOldStyleDialog) == 0)
        {
          Windows.GetWindowRect(Windows.GetDlgItem(FHandle, 1119), out result);
          Windows.MapWindowPoints(0, FHandle, ref result, 2);
        }
        else
          Windows.GetClientRect(FHandle, out result);
      else
        result = Elrevia.Vcl.Units.Types.EmptyRect;

      return result;
    }


    /// <summary>
    /// Result starts at 0. Message 272 skips all handling here, the base handler included, unless
    /// the old-style option is set; ExplorerHook reacts to that same message number. For message
    /// 78, LParam points to an _OFNOTIFY whose hdr.code picks the event.
    /// </summary>
    protected internal override void WndProc(ref TMessage Message)
    {
      Message.Result = 0;

      if ((Message.Msg != 272) || ((Options & TOpenOptions.ofOldStyleDialog) != 0) )
      {
        if (Message.Msg == 78)
        {
          var OFNotify = (_OFNOTIFY) Marshal.PtrToStructure((IntPtr)Message.LParam, typeof (_OFNOTIFY));
          tagOFN n;

          switch (OFNotify.hdr.code)
          {
            // For -606, CanClose decides. On a veto, 1 is stored at window-long index 0 of the
            // dialog, and the method returns before base.WndProc runs.
            case -606:
              n = (tagOFN)Marshal.PtrToStructure(OFNotify.lpOFN, typeof(tagOFN));
              if (!CanClose(ref n))
              {
                Message.Result = 1;
                Windows.SetWindowLong(Handle, 0, Message.Result);
                return;
              }

              break;
            case -601:
              DoShow();
              break;
            case -602:
              DoSelectionChange();
              break;
            case -603:
              DoFolderChange();
              break;
            // For -607, only a change of nFilterIndex raises OnTypeChange. If the cached index is
            // 1 and the dialog reports 2, 2 is stored and the event fires once; a repeated 2 fires
            // nothing.
            case -607:
              n = (tagOFN)Marshal.PtrToStructure(OFNotify.lpOFN, typeof(tagOFN));
              int l = (int)n.nFilterIndex;
              if (l != FCurrentFilterIndex)
              {
                FCurrentFilterIndex = l;
                DoTypeChange();
              }
              break;
            // For -608, the whole LParam is read as _OFNOTIFYEX and the item is included by
            // default. The handler's answer becomes a Result of 1 or 0.
            case -608:
              if (Message.LParam != 0)
              {
                var tempRef_OFN = (_OFNOTIFYEX)Marshal.PtrToStructure((IntPtr)Message.LParam, typeof(_OFNOTIFYEX));
                bool tempRef_flag = true;

                DoIncludeItem(tempRef_OFN, ref tempRef_flag);
                Message.Result = tempRef_flag ? 1 : 0;
              }

              break;
          }
        }
        base.WndProc(ref Message);
      }
    }


    /// <summary>
    /// Creates the owned lists and options object before any property can be read. FFilterIndex
    /// starts at 1, which names the first filter of the dialog.
    /// </summary>
    public TOpenDialog(Component AOwner): base(AOwner)
    {
      FHistoryList = new TStringList();
      FOptions = TOpenOptions.ofHideReadOnly | TOpenOptions.ofEnableSizing;
      FOptionsEx = new TOpenOptionsEx();
      FFiles = new TStringList();
      FFilterIndex = 1;
      FFileEditStyle = TFileEditStyle.fsEdit;
      FExplorerHookDelegate = ExplorerHook;
    }


    /// <summary>
    /// Disposed_ turns repeat calls into no-ops; the owned lists are freed before base.Dispose.
    /// </summary>
    public override void Dispose()
      {
          if (!Disposed_)
          {
              FFiles.Free();
              FHistoryList.Free();
              base.Dispose();
              Disposed_ = true;
          }
      }


    /// <summary>
    /// On message 272, records the dialog window in FHandle and installs FObjectInstance as the
    /// window procedure at index -4, keeping the previous one in FDefWndProc. It then passes the
    /// message to the new procedure. On message 78 with code -601, it centres the window
    /// GetWindowLong returns at index -8. It returns 0 in every case.
    /// </summary>
    public uint ExplorerHook([HWND()] uint Wnd, uint Msg, int WParam, int LParam)
    {
      uint result = 0;
      if (Msg == 272)
      {
        FHandle = Wnd;
        FDefWndProc = Windows.SetWindowLong(Wnd, -4, FObjectInstance);
        Windows.CallWindowProc(FObjectInstance, Wnd, Msg, WParam, LParam);
      }
      else
        if ((Msg == 78) && (((tagNMHDR)Marshal.PtrToStructure((IntPtr)LParam, typeof(tagNMHDR))).code == -601) )
        Elrevia.Vcl.Units.Dialogs.CenterWindow((uint)Windows.GetWindowLong(Wnd, -8));
      return result;
    }


    [Browsable(false)]
    public TFileEditStyle FileEditStyle
    {
      get
      {
              TFileEditStyle result = FFileEditStyle;

        return result;
      }

      set
      {
        FFileEditStyle = value;
      }

    }


    [Browsable(false)]
    public TStrings Files
    {
      get
      {
              TStrings result = FFiles;

        return result;
      }

    }


    [Browsable(false)]
    public TStrings HistoryList
    {
      get
      {
              TStrings result = FHistoryList;

        return result;
      }

      set
      {
        SetHistoryList(value);
      }

    }


    [Browsable(true)]
    public string DefaultExt
    {
      get
      {
              string result = FDefaultExt;

        return result;
      }

      set
      {
        FDefaultExt = value;
      }

    }


    /// <summary>
    /// The getter goes through GetFileName, so while the dialog is open it reports the name
    /// currently shown; the setter only changes the stored field.
    /// </summary>
    [TFileName]
    [Browsable(true)]
    public string FileName
    {
      [return: TFileName]
      get
      {
              string result = GetFileName();

        return result;
      }

      [param: TFileName]
      set
      {
        FFileName = value;
      }

    }


    [Browsable(true)]
    public string Filter
    {
      get
      {
              string result = FFilter;

        return result;
      }

      set
      {
        FFilter = value;
      }

    }


    /// <summary>
    /// The setter writes FFilterIndex only, so while the dialog is open the getter keeps returning
    /// the dialog's own index.
    /// </summary>
    [DefaultValue(1)]
    [Browsable(true)]
    public int FilterIndex
    {
      get
      {
              int result = GetFilterIndex();

        return result;
      }

      set
      {
        FFilterIndex = value;
      }

    }


    [Browsable(true)]
    public string InitialDir
    {
      get
      {
              string result = FInitialDir;

        return result;
      }

      [param: In]
      set
      {
        SetInitialDir(value);
      }

    }


    [DefaultValue(524292)]
    [Browsable(true)]
    public TOpenOptions Options
    {
      get
      {
              TOpenOptions result = FOptions;

        return result;
      }

      set
      {
        FOptions = value;
      }

    }


    [DefaultValue((short)0)]
    [Browsable(true)]
    public TOpenOptionsEx OptionsEx
    {
      get
      {
              TOpenOptionsEx result = FOptionsEx;

        return result;
      }

      set
      {
        FOptionsEx = value;
      }

    }


    [Browsable(true)]
    public string Title
    {
      get
      {
              string result = FTitle;

        return result;
      }

      set
      {
        FTitle = value;
      }

    }


    /// <summary>
    /// Each event holds a single handler: add replaces any existing one, and remove clears it only
    /// when the same delegate is passed. The accessors lock on the instance through Synchronized.
    /// </summary>
    public event TCloseQueryEvent OnCanClose
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
          set_OnCanClose(value);
      }


      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        if (object.ReferenceEquals(get_OnCanClose(), value))
            set_OnCanClose(null);
      }

    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TCloseQueryEvent get_OnCanClose()
      {
          TCloseQueryEvent result;
        result = FOnCanClose;
          return result;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      public void set_OnCanClose(TCloseQueryEvent Value)
      {
          FOnCanClose = Value;
      }


    /// <summary>
    /// OnFolderChange, OnSelectionChange, OnTypeChange and OnIncludeItem follow the same
    /// single-handler rule as OnCanClose.
    /// </summary>
    public event TNotifyEvent OnFolderChange
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
          set_OnFolderChange(value);
      }


      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        if (object.ReferenceEquals(get_OnFolderChange(), value))
            set_OnFolderChange(null);
      }

    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TNotifyEvent get_OnFolderChange()
      {
          TNotifyEvent result;
        result = FOnFolderChange;
          return result;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      public void set_OnFolderChange(TNotifyEvent Value)
      {
          FOnFolderChange = Value;
      }


    public event TNotifyEvent OnSelectionChange
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
          set_OnSelectionChange(value);
      }


      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        if (object.ReferenceEquals(get_OnSelectionChange(), value))
            set_OnSelectionChange(null);
      }

    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TNotifyEvent get_OnSelectionChange()
      {
          TNotifyEvent result;
        result = FOnSelectionChange;
          return result;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      public void set_OnSelectionChange(TNotifyEvent Value)
      {
          FOnSelectionChange = Value;
      }


    public event TNotifyEvent OnTypeChange
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
          set_OnTypeChange(value);
      }


      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        if (object.ReferenceEquals(get_OnTypeChange(), value))
            set_OnTypeChange(null);
      }

    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TNotifyEvent get_OnTypeChange()
      {
          TNotifyEvent result;
        result = FOnTypeChange;
          return result;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      public void set_OnTypeChange(TNotifyEvent Value)
      {
          FOnTypeChange = Value;
      }


    public event TIncludeItemEvent OnIncludeItem
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
          set_OnIncludeItem(value);
      }


      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        if (object.ReferenceEquals(get_OnIncludeItem(), value))
            set_OnIncludeItem(null);
      }

    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TIncludeItemEvent get_OnIncludeItem()
      {
          TIncludeItemEvent result;
        result = FOnIncludeItem;
          return result;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      public void set_OnIncludeItem(TIncludeItemEvent Value)
      {
          FOnIncludeItem = Value;
      }


      /// <summary>
      /// Forces the static constructor of Elrevia.Vcl.Units.Dialogs to run before TOpenDialog is
      /// used.
      /// </summary>
      static TOpenDialog()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Dialogs).TypeHandle);
    }


    /// <summary>
    /// Reads one name from the buffer, starting at byte offset Idx, with characters of
    /// Marshal.SystemDefaultCharSize bytes, and stops at the separator or a NUL. It returns the
    /// offset just past the terminator, or MaxPos with an empty Name when the terminator sits right
    /// at Idx. For example, a two-byte buffer C:\D NUL a NUL NUL yields C:\D and 10, then a and 14,
    /// then an empty name.
    /// </summary>
    private static int GetFileNames2([In] ref FileListSeparatorInfo d, IntPtr Str, int Idx, int MaxPos, [TFileName] ref string Name)
    {
      Name = "";
      int result = Idx;
      if (result < MaxPos)
        do
        {
            char i;
          if (Marshal.SystemDefaultCharSize == 1)
            i = (char)Marshal.ReadByte(Str, result);
          else
            i = (char)Marshal.ReadInt16(Str, result);
          if ((i == d.Separator) || (i == 0))
          {
            if (result == Idx)
            {
              result = MaxPos;
              break;
            }
            result = result + Marshal.SystemDefaultCharSize;
            break;
          }
          Name = Name + Elrevia.Delphi.Units.System.CharToString(i);
          result = result + Marshal.SystemDefaultCharSize;
        }
        while (result < MaxPos);

        return result;
    }


    /// <summary>
    /// The first entry is the directory and each later entry is a file name. Parsing continues
    /// until GetFileNames2 yields an empty name.
    /// </summary>
    private static void GetFileNames1([In] TOpenDialog Self, [In] ref FileListSeparatorInfo d, IntPtr buffer, int maxLen)
    {
        string s = null;
        int i = 0;
        string DirName = null;
      i = GetFileNames2(ref d, buffer, i, maxLen, ref DirName);
      i = GetFileNames2(ref d, buffer, i, maxLen, ref s);
      // An empty second entry means one file was chosen, and the first entry is already its full
      // path.
      if (Elrevia.Delphi.Units.System.WStrCmp(s, "") == 0)
        Self.FFiles.Add(DirName);
      else
      {
        // Ensures DirName ends in a backslash, so entries can be appended to it.
        if (DirName[(DirName?.Length ?? 0) - 1] != '\\')
          DirName = DirName + "\\";
        do
        {
          if (s[0] != '\\')
          {
              int i1 = s?.Length ?? 0;
            // Names longer than three characters with ':' at index 1 and a backslash at index 2
            // are kept as full paths, and all others are joined to DirName. For example, C:\Docs
            // and a.txt give C:\Docs\a.txt.
            if ((i1 <= 3) || (s[2 - 1] != ':') || (s[3 - 1] != '\\'))
              s = DirName + s;
          }
          Self.FFiles.Add(s);
          i = GetFileNames2(ref d, buffer, i, maxLen, ref s);
        }
        while (Elrevia.Delphi.Units.System.WStrCmp(s, "") != 0);
      }

    }


    private static string CheckString([In] string S)
    {
      string result = "";
      if (Elrevia.Delphi.Units.System.WStrCmp(S, "") != 0)
      {
        result = S + "\0";
          var j = Elrevia.Delphi.Units.System.Pos("|", result) - 1;
        if (j >= 0)
        {
          do
          {
            Elrevia.Delphi.Units.System.SetLength(ref result, j + 1 - 1, '\0');
            j++;
            j = Elrevia.Vcl.Units.StrUtils.PosEx("|", result, j + 1) - 1;
          }
          while (j >= 0);
        }
      }
      result = result + "\0";

      return result;
    }
  }
}
