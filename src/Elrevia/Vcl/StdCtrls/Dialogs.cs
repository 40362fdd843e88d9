// The Dialogs unit's classes that the copy lacks: TCommonDialog (the base of the copy's
// TOpenDialog, TSaveDialog, TFontDialog, TColorDialog, TFindDialog ...: Execute runs the comdlg32
// function on a WinForms dialog, stubs/Win32) and TRedirectorWindow (the dialog's owner window).
global using TCommonDialog = Elrevia.Vcl.Dialogs.TCommonDialog;
global using TOpenDialog = Elrevia.Vcl.Dialogs.TOpenDialog;
global using TSaveDialog = Elrevia.Vcl.Dialogs.TSaveDialog;
global using TFontDialog = Elrevia.Vcl.Dialogs.TFontDialog;
global using TColorDialog = Elrevia.Vcl.Dialogs.TColorDialog;
global using TFindDialog = Elrevia.Vcl.Dialogs.TFindDialog;
global using TReplaceDialog = Elrevia.Vcl.Dialogs.TReplaceDialog;
global using TMsgDlgType = Elrevia.Vcl.Dialogs.TMsgDlgType;
global using TMsgDlgBtn = Elrevia.Vcl.Dialogs.TMsgDlgBtn;
global using TMsgDlgButtons = Elrevia.Vcl.Dialogs.TMsgDlgButtons;
global using TOpenOptions = Elrevia.Vcl.Dialogs.TOpenOptions;
global using TFindOptions = Elrevia.Vcl.Dialogs.TFindOptions;
global using TColorDialogOption = Elrevia.Vcl.Dialogs.TColorDialogOption;
global using TColorDialogOptions = Elrevia.Vcl.Dialogs.TColorDialogOptions;

namespace Elrevia.Vcl.Dialogs
{
  using System;
  using System.ComponentModel;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;
  using Elrevia.Delphi;
  using Elrevia.Vcl;
  using WF = System.Windows.Forms;

  /// <summary>The base of the common dialogs: Execute shows the dialog modally over the active
  /// form and says whether the user pressed OK.</summary>
  [TUnitName("Elrevia.Vcl.Dialogs")]
  public class TCommonDialog : Component, IDisposable
  {
    internal bool FCtl3D = true;
    internal IntPtr FDefWndProc;
    internal int FHelpContext;
    [Elrevia.Vcl.Windows.HWND] internal uint FHandle;
    internal TWinControl FRedirector;
    internal TFNWndProc FObjectInstance;
    internal string FTemplate;
    internal uint FTemplateModule;
    internal Elrevia.Vcl.CommDlg.TFNCommDlgHook FDialogHookDelegate;
    public static uint HelpMsg;
    internal TNotifyEvent FOnClose, FOnShow;
    public bool Disposed_;

    public TCommonDialog(Component AOwner)
    {
      TComponentHelper.Create(this, AOwner);
      FObjectInstance = Elrevia.Vcl.WinUtils.Unit.MakeObjectInstance(MainWndProc);
      FDialogHookDelegate = DialogHook;
    }

    public new virtual void Dispose()
    {
      if (Disposed_) return;
      TComponentHelper.Destroying(this);
      if (FObjectInstance != null) Elrevia.Vcl.WinUtils.Unit.FreeObjectInstance(FObjectInstance);
      Disposed_ = true;
      base.Dispose();
    }

    protected internal virtual void DoClose() { if (FOnClose != null) FOnClose(this); }
    protected internal virtual void DoShow() { if (FOnShow != null) FOnShow(this); }

    /// <summary>The dialog window's procedure once the dialog hooks it (WM_INITDIALOG shows,
    /// WM_DESTROY closes); other messages go to the dialog's own procedure.</summary>
    protected internal virtual void WndProc(ref TMessage Message)
    {
      Dispatch(ref Message);
    }

    internal void MainWndProc(ref TMessage Message)
    {
      try { WndProc(ref Message); }
      catch (Exception E) { Elrevia.Vcl.Forms.Unit.Application.HandleException(E); }
    }

    public void Dispatch(ref TMessage Message)
    {
      object M = Message;
      TObjectHelper.Dispatch(this, ref M);
    }

    public virtual void DefaultHandler(ref object Message)
    {
      TMessage M = Message as TMessage ?? (Message as TWMNoParams);
      if (M == null || FHandle == 0) return;
      M.Result = FDefWndProc != IntPtr.Zero ? Elrevia.Vcl.Windows.Unit.CallWindowProc(FDefWndProc, FHandle, (uint)M.Msg, M.WParam, M.LParam)
        : Elrevia.Vcl.Windows.Unit.DefWindowProc(FHandle, (uint)M.Msg, M.WParam, M.LParam);
      if (M.Msg == 0x0110 /* WM_INITDIALOG */) DoShow();
      else if (M.Msg == 0x0002 /* WM_DESTROY */) DoClose();
    }

    /// <summary>The hook of the common dialog: on WM_INITDIALOG it centres the dialog and
    /// subclasses it, so that its messages reach WndProc.</summary>
    public virtual uint DialogHook([Elrevia.Vcl.Windows.HWND] uint Wnd, uint Msg, int WParam, int LParam)
    {
      if (Msg == 0x0110 /* WM_INITDIALOG */)
      {
        Elrevia.Vcl.Dialogs.Unit.CenterWindow(Wnd);
        FHandle = Wnd;
        FDefWndProc = Elrevia.Vcl.Windows.Unit.SetWindowLong(Wnd, -4 /* GWL_WNDPROC */, FObjectInstance);
        Elrevia.Vcl.Windows.Unit.CallWindowProc(FObjectInstance, Wnd, Msg, WParam, LParam);
      }
      return 0;
    }

    /// <summary>Runs the dialog function of the descendant with the other windows of the
    /// application disabled, and the focus given back afterwards.</summary>
    protected internal virtual LongBool TaskModalDialog(IntPtr DialogData)
    {
      WF.Form Active = WF.Form.ActiveForm;
      try
      {
        return LaunchDialog(DialogData);
      }
      finally
      {
        if (Active != null && !Active.IsDisposed) Active.Activate();
      }
    }

    protected internal virtual LongBool LaunchDialog(IntPtr DialogData) => LongBool.False;

    public virtual bool Execute()
    {
      TCustomForm Active = Elrevia.Vcl.Forms.Unit.Screen?.ActiveCustomForm;
      uint Owner = Active != null && Active.HandleAllocated() ? Active.Handle : 0;
      return Execute(Owner);
    }

    public virtual bool Execute([Elrevia.Vcl.Windows.HWND] uint ParentWnd) => false;

    protected internal virtual void Notification(Component AComponent, TOperation Operation) => TComponentHelper.Notification(this, AComponent, Operation);
    protected internal virtual void Loaded() => TComponentHelper.Loaded(this);
    protected internal virtual void ReadState(TReader Reader) => TComponentHelper.ReadState(this, Reader);
    protected internal virtual void SetName(string NewName) => TComponentHelper.SetName(this, NewName);
    protected internal virtual void DefineProperties(TFiler Filer) { }

    [Browsable(false)] public uint Handle => FHandle;
    public bool Ctl3D { get => FCtl3D; set => FCtl3D = value; }
    public int HelpContext { get => FHelpContext; set => FHelpContext = value; }
    public string Template { get => FTemplate; set => FTemplate = value; }
    public TNotifyEvent get_OnClose() => FOnClose;
    public void set_OnClose(TNotifyEvent Value) => FOnClose = Value;
    public event TNotifyEvent OnClose { add => FOnClose = value; remove { if (FOnClose == value) FOnClose = null; } }
    public TNotifyEvent get_OnShow() => FOnShow;
    public void set_OnShow(TNotifyEvent Value) => FOnShow = Value;
    public event TNotifyEvent OnShow { add => FOnShow = value; remove { if (FOnShow == value) FOnShow = null; } }
    public Component Owner => TComponentHelper.get_Owner(this);
    public string Name { get => TComponentHelper.get_Name(this); set => TComponentHelper.set_Name(this, value); }
    public int Tag { get => TComponentHelper.get_Tag(this); set => TComponentHelper.set_Tag(this, value); }
    public TComponentState ComponentState => TComponentHelper.get_ComponentState(this);

    static TCommonDialog() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Dialogs.Unit).TypeHandle); }

    [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
    public class pz : TComponentClass
    {
      public static pz bha = new pz();
      public pz() { FInstanceTypeHandle = typeof(TCommonDialog).TypeHandle; FClassParent = TComponentClass.Instance; }
      public override object __n44d8890f883820620ec58307(Component AOwner) => new TCommonDialog(AOwner);
    }

    [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
    public class act : pz
    {
      public static act ccx = new act();
    }

    [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
    public class CommonDialogFactory : act
    {
      public static CommonDialogFactory Instance = new CommonDialogFactory();
    }

    [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
    public class MetaClass : CommonDialogFactory
    {
      public static new MetaClass Instance = new MetaClass();
    }
  }

  /// <summary>The part of the copy's TOpenDialog that runs it (Delphi's Execute/DoExecute): the
  /// OPENFILENAME record is filled from the properties, the dialog function of the class
  /// (LaunchDialog: GetOpenFileName, GetSaveFileName) runs modally, and the chosen names come back.</summary>
  public partial class TOpenDialog
  {
    public override bool Execute([Elrevia.Vcl.Windows.HWND] uint ParentWnd) => DoExecute(ParentWnd);

    protected internal bool DoExecute([Elrevia.Vcl.Windows.HWND] uint ParentWnd)
    {
      const uint OFN_READONLY = 1, OFN_ENABLEHOOK = 0x20, OFN_EXTENSIONDIFFERENT = 0x400, OFN_EXPLORER = 0x80000, OFN_ENABLESIZING = 0x800000;
      FFiles.Clear();
      var OFN = new Elrevia.Vcl.CommDlg.tagOFN();
      OFN.lStructSize = (uint)Marshal.SizeOf(typeof(Elrevia.Vcl.CommDlg.tagOFN));
      OFN.hInstance = Elrevia.Vcl.WinUtils.Unit.HInstance();
      // The pairs zero-separated, a second zero after the last (as bytes: a marshalled string ends at its first zero).
      byte[] Filter = TControl.AutoBytes(string.IsNullOrEmpty(FFilter) ? "" : FFilter.Replace('|', '\0') + "\0");
      OFN.lpstrFilter = Elrevia.Vcl.Windows.Unit.LowAlloc(Filter.Length);
      Marshal.Copy(Filter, 0, OFN.lpstrFilter, Filter.Length);
      OFN.nFilterIndex = (uint)FFilterIndex;
      FCurrentFilterIndex = FFilterIndex;
      OFN.nMaxFile = (FOptions & TOpenOptions.ofAllowMultiSelect) != 0 ? 65519u : 260u;
      int CharSize = Marshal.SystemDefaultCharSize;
      IntPtr Buffer = Elrevia.Vcl.Windows.Unit.LowAlloc((int)(OFN.nMaxFile + 2) * CharSize);
      IntPtr Data = IntPtr.Zero;
      try
      {
        byte[] Name = CharSize == 2 ? System.Text.Encoding.Unicode.GetBytes(FFileName ?? "") : System.Text.Encoding.Default.GetBytes(FFileName ?? "");
        for (int I = 0; I < (OFN.nMaxFile + 2) * CharSize; I++) Marshal.WriteByte(Buffer, I, 0);
        Marshal.Copy(Name, 0, Buffer, Math.Min(Name.Length, (int)OFN.nMaxFile * CharSize));
        OFN.lpstrFile = Buffer;
        OFN.lpstrInitialDir = string.IsNullOrEmpty(FInitialDir) && Elrevia.Vcl.Dialogs.Unit.ForceCurrentDirectory ? "." : FInitialDir;
        OFN.lpstrTitle = FTitle;
        uint Flags = OFN_ENABLEHOOK;
        for (int I = 0; I < Elrevia.Vcl.Dialogs.Unit.OpenOptions.Length; I++)
          if (((uint)FOptions & (1u << I)) != 0) Flags |= Elrevia.Vcl.Dialogs.Unit.OpenOptions[I];
        // ofOldStyleDialog sets OFN_EXPLORER in the table: new-style dialogs toggle it back on.
        Flags ^= OFN_EXPLORER;
        if ((Flags & OFN_EXPLORER) != 0 && string.IsNullOrEmpty(Template)) Flags |= OFN_ENABLESIZING;
        OFN.Flags = Flags;
        if (((int)FOptionsEx & 1) != 0) OFN.FlagsEx = Elrevia.Vcl.Dialogs.Unit.OpenOptionsEx[0];
        OFN.lpstrDefExt = FDefaultExt;
        OFN.lpfnHook = FExplorerHookDelegate;
        OFN.hWndOwner = ParentWnd;
        Data = Elrevia.Vcl.Windows.Unit.LowAlloc(Marshal.SizeOf(typeof(Elrevia.Vcl.CommDlg.tagOFN)));
        Marshal.StructureToPtr(OFN, Data, false);
        bool Result = TaskModalDialog(Data) != LongBool.False;
        if (Result)
        {
          OFN = (Elrevia.Vcl.CommDlg.tagOFN)Marshal.PtrToStructure(Data, typeof(Elrevia.Vcl.CommDlg.tagOFN));
          if ((OFN.Flags & OFN_EXTENSIONDIFFERENT) != 0) FOptions |= TOpenOptions.ofExtensionDifferent; else FOptions &= ~TOpenOptions.ofExtensionDifferent;
          if ((OFN.Flags & OFN_READONLY) != 0) FOptions |= TOpenOptions.ofReadOnly; else FOptions &= ~TOpenOptions.ofReadOnly;
          FFilterIndex = (int)OFN.nFilterIndex;
          GetFileNames(ref OFN);
        }
        return Result;
      }
      finally
      {
        if (Data != IntPtr.Zero) { Marshal.DestroyStructure(Data, typeof(Elrevia.Vcl.CommDlg.tagOFN)); Elrevia.Vcl.Windows.Unit.LowFree(Data); }
        Elrevia.Vcl.Windows.Unit.LowFree(Buffer);
        Elrevia.Vcl.Windows.Unit.LowFree(OFN.lpstrFilter);
      }
    }
  }

  /// <summary>The custom colours of a colour dialog, as CHOOSECOLOR's array (Delphi's local record).</summary>
  internal struct dn
  {
    internal IntPtr CustomColorsArray;
  }

  /// <summary>How the file names of a multi-select open dialog are separated (Delphi's local record).</summary>
  internal struct dl
  {
    internal char Separator;
  }

  /// <summary>The print ranges' PD_ flags (Delphi's local constant of TPrintDialog.Execute).</summary>
  internal static class dq
  {
    internal static readonly int[] PrintRanges = { 0 /* PD_ALLPAGES */, 1 /* PD_SELECTION */, 2 /* PD_PAGENUMS */ };
  }

  /// <summary>The running find or replace dialog of a TFindDialog: its window, the FINDREPLACE
  /// record handed to it, and the window procedure the dialog's messages reach.</summary>
  [TUnitName("Elrevia.Vcl.Dialogs")]
  internal class TFindDlgResources : IDisposable
  {
    [Elrevia.Vcl.Windows.HWND] internal uint FFindHandle;
    internal IntPtr FFindReplacePtr;
    internal TFNWndProc FObjectInstance;

    public void Dispose()
    {
      if (FFindReplacePtr != IntPtr.Zero) { System.Runtime.InteropServices.Marshal.FreeHGlobal(FFindReplacePtr); FFindReplacePtr = IntPtr.Zero; }
    }
  }

  /// <summary>The hidden owner window of a running common dialog (Delphi's TRedirectorWindow):
  /// it keeps the calling form as the dialog's parent.</summary>
  [TUnitName("Elrevia.Vcl.Dialogs")]
  public class TRedirectorWindow : TWinControl
  {
    internal TCommonDialog FCommonDialog;
    internal int FFormHandle;

    public TRedirectorWindow(Component AOwner) : base(AOwner) { }

    protected internal override void CreateParams(ref TCreateParams Params)
    {
      base.CreateParams(ref Params);
      Params.Style = 0x80000000u | 0x10000000u; // WS_POPUP | WS_VISIBLE
      Params.WndParent = Elrevia.Vcl.Forms.Unit.Application.Handle;
      Params.X = Params.Y = Params.Width = Params.Height = 0;
    }

    // As Delphi's TRedirectorWindow.WndProc with TFindDialog.MessageHook: the find dialog's
    // FINDMSGSTRING message takes the texts and options from its record, then runs Find, Replace or Close.
    protected internal override void WndProc(ref TMessage Message)
    {
      base.WndProc(ref Message);
      TFindDialog F = FCommonDialog as TFindDialog;
      if (F == null || Message.Msg != Elrevia.Vcl.Dialogs.Unit.FindMsg || F.FResources == null || F.FResources.FFindReplacePtr == IntPtr.Zero) return;
      var R = (Elrevia.Vcl.CommDlg.tagFINDREPLACE)Marshal.PtrToStructure(F.FResources.FFindReplacePtr, typeof(Elrevia.Vcl.CommDlg.tagFINDREPLACE));
      if (R.lpstrFindWhat != IntPtr.Zero) F.FFindText = Marshal.PtrToStringAuto(R.lpstrFindWhat);
      if (R.lpstrReplaceWith != IntPtr.Zero) F.FReplaceText = Marshal.PtrToStringAuto(R.lpstrReplaceWith);
      F.FOptions = 0;
      for (int I = 0; I < Elrevia.Vcl.Dialogs.Unit.FindOptions.Length; I++)
        if ((R.Flags & Elrevia.Vcl.Dialogs.Unit.FindOptions[I]) != 0) F.FOptions |= (TFindOptions)(1 << I);
      if ((R.Flags & 8) != 0) F.Find(); // FR_FINDNEXT
      else if ((R.Flags & (16 | 32)) != 0) F.Replace(); // FR_REPLACE, FR_REPLACEALL
      else if ((R.Flags & 64) != 0) F.DoClose(); // FR_DIALOGTERM
      Message.Result = 1;
    }
  }

}

namespace Elrevia.Vcl.Units
{
  /// <summary>The unit class of Dialogs under its Delphi 8 spelling (members: Elrevia.Vcl.Dialogs.Unit).</summary>
  public class Dialogs : Elrevia.Vcl.Dialogs.Unit { }
}
