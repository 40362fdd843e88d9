// TApplication (the program: its forms, main form, message loop on Windows Forms, title, hints,
// help), TScreen (the forms, cursor, size, fonts), TMonitor, and the Forms unit class.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using WF = System.Windows.Forms;
using Elrevia.Delphi;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Classes;

namespace Elrevia.Vcl
{
  [TUnitName("Elrevia.Vcl.Forms")]
  public class TApplication : Component
  {
    internal TCustomForm FMainForm;
    internal bool FTerminated, FShowHint = true, FRunning;
    internal string FTitle, FHint = "", FHelpFile = "";
    internal TIcon FIcon;
    internal TNotifyEvent FOnHint, FOnIdle;
    internal TExceptionEvent FOnException;
    internal WF.Form FHandleWindow;
    internal uint FDialogHandle;
    public int HintPause = 500, HintHidePause = 2500;
    public TBiDiMode BiDiMode;

    internal WF.Control FSyncWindow;

    public TApplication(Component AOwner)
    {
      TComponentHelper.Create(this, AOwner);
      FTitle = System.IO.Path.GetFileNameWithoutExtension(ExeName);
      Elrevia.Vcl.Classes.Unit.WakeMainThread = new TNotifyEvent(WakeMainThread);
      // An exception escaping an event handler goes to HandleException (OnException, or a message
      // box) and the program goes on, as in Delphi's message loop.
      WF.Application.ThreadException += (s, e) =>
      {
        Elrevia.Delphi.Units.System.CurrentDelphiException = e.Exception;
        HandleException(this);
      };
    }

    /// <summary>Runs what other threads queued through TThread.Synchronize (main thread only).</summary>
    internal void CheckSynchronize()
    {
      if (System.Threading.Thread.CurrentThread != Elrevia.Delphi.Units.System.MainThread()) return;
      if (FSyncWindow == null)
      {
        FSyncWindow = new WF.Control();
        FSyncWindow.CreateControl();
        IntPtr H = FSyncWindow.Handle;
      }
      Elrevia.Vcl.Classes.Unit.CheckSynchronize();
    }

    /// <summary>A worker queued a Synchronize: the main thread's loop runs it at once.</summary>
    void WakeMainThread(object Sender)
    {
      WF.Control W = FSyncWindow;
      if (W != null && W.IsHandleCreated)
        W.BeginInvoke(new Action(CheckSynchronize));
    }

    public void Initialize() { WF.Application.EnableVisualStyles(); }

    /// <summary>Creates a form of the class (owner: the application); the first one is the main form.</summary>
    public void CreateForm(ClassReference InstanceClass, ref object Reference)
    {
      TComponentClass C = InstanceClass as TComponentClass;
      object Instance = C != null ? C.__n44d8890f883820620ec58307(this) : InstanceClass.CreateInstance(new object[] { this });
      Reference = Instance;
      if (FMainForm == null && Instance is TCustomForm)
      {
        FMainForm = (TCustomForm)Instance;
        FMainForm.HandleNeeded();
      }
    }

    public void CreateForm<T>(ClassReference InstanceClass, ref T Reference) where T : class
    {
      object R = Reference;
      CreateForm(InstanceClass, ref R);
      Reference = R as T;
    }

    /// <summary>Shows the main form and runs the message loop until it closes or Terminate.</summary>
    public void Run()
    {
      FRunning = true;
      try
      {
        if (FMainForm == null) return;
        FMainForm.Visible = true;
        WF.Form F = FMainForm.Window as WF.Form;
        if (F != null && !FTerminated)
        {
          CheckSynchronize();
          F.FormClosed += (s, e) => FTerminated = true;
          EventHandler Idle = (s, e) => { CheckSynchronize(); if (FOnIdle != null) FOnIdle(this); };
          WF.Application.Idle += Idle;
          try { WF.Application.Run(F); }
          finally { WF.Application.Idle -= Idle; }
        }
      }
      finally { FRunning = false; }
      // As Delphi's DoneApplication when the program ends: the forms (owned by the application)
      // are destroyed, so their OnDestroy handlers run.
      TComponentHelper.DestroyComponents(this);
    }

    public void Terminate()
    {
      FTerminated = true;
      if (FMainForm != null && FMainForm.Window is WF.Form)
      {
        FMainForm.FClosingWindow = true;
        ((WF.Form)FMainForm.Window).Close();
      }
      WF.Application.ExitThread();
    }

    [Browsable(false)] public bool Terminated { get { return FTerminated; } }

    public void ProcessMessages() { WF.Application.DoEvents(); CheckSynchronize(); }

    /// <summary>One round of the message loop: the pending messages, or a short wait when idle.</summary>
    public void HandleMessage()
    {
      WF.Application.DoEvents();
      CheckSynchronize();
      if (FOnIdle != null) FOnIdle(this);
      System.Threading.Thread.Sleep(10);
    }

    /// <summary>A key that no form took (CM_APPKEYDOWN): a shortcut of the main form, while it is enabled.</summary>
    public bool IsShortCut(ref TWMKey Message)
    {
      return FMainForm != null && FMainForm.HandleAllocated() && FMainForm.Window.Enabled && FMainForm.IsShortCut(ref Message);
    }

    public void HandleException(object Sender)
    {
      Exception E = Elrevia.Delphi.Units.System.CurrentDelphiException as Exception;
      if (E == null || E is Elrevia.Delphi.System.EAbort) return;
      if (FOnException != null) FOnException(Sender, E); else ShowException(E);
    }

    public void ShowException(Exception E)
    {
      MessageBox(E.Message, FTitle, Elrevia.Vcl.Windows.Unit.MB_OK | Elrevia.Vcl.Windows.Unit.MB_ICONSTOP);
    }

    /// <summary>A Win32 MessageBox (MB_ flags), answering IDOK, IDCANCEL, IDYES … as it does: Windows'
    /// own, owned by the main form while it is shown, as Delphi's TApplication.MessageBox calls it.</summary>
    public int MessageBox(string Text, string Caption, int Flags = 0)
    {
      uint Owner = FMainForm != null && FMainForm.Window != null && FMainForm.Window.Visible ? (uint)FMainForm.Window.Handle : 0;
      return Elrevia.Vcl.Windows.Unit.MessageBox(Owner, Text ?? "", Caption ?? FTitle, Flags);
    }

    // ---------------------------------------------------------------- help
    public string HelpFile { get { return FHelpFile; } set { FHelpFile = value ?? ""; } }
    public IHelpSystem HelpSystem { get { IHelpSystem S; Elrevia.Vcl.HelpIntfs.Unit.GetHelpSystem(out S); return S; } }

    // Help goes to the help system (HelpIntfs), which hands it to the registered viewers.
    public bool HelpContext(int Context) { if (CurrentHelpFile == "") return false; HelpSystem.ShowContextHelp(Context, CurrentHelpFile); return true; }
    public bool HelpContext(Elrevia.Vcl.Classes.THelpContext Context) { return HelpContext((int)Context); }
    public bool HelpKeyword(string Keyword) { if (CurrentHelpFile == "") return false; HelpSystem.ShowHelp(Keyword, CurrentHelpFile); return true; }
    public bool HelpCommand(int Command, int Data) { return CurrentHelpFile != "" && HelpSystem.Hook(0, CurrentHelpFile, (ushort)Command, Data); }

    public string CurrentHelpFile
    {
      get
      {
        TCustomForm F = Elrevia.Vcl.Forms.Unit.Screen.FActiveForm;
        return F != null && F.FHelpFile != "" ? F.FHelpFile : FHelpFile;
      }
    }

    // ---------------------------------------------------------------- hints
    /// <summary>The long hint of the control under the mouse; setting it runs OnHint.</summary>
    public string Hint
    {
      get { return FHint; }
      set { FHint = Elrevia.Vcl.Controls.Unit.GetLongHint(value); if (FOnHint != null) FOnHint(this); }
    }
    public bool ShowHint { get { return FShowHint; } set { FShowHint = value; } }
    public void HideHint() { }
    public void ActivateHint(TPoint CursorPos) { }
    public TNotifyEvent OnHint { get { return FOnHint; } set { FOnHint = value; } }
    public TNotifyEvent OnIdle { get { return FOnIdle; } set { FOnIdle = value; } }
    public TExceptionEvent OnException { get { return FOnException; } set { FOnException = value; } }

    // ---------------------------------------------------------------- the program
    public string Title { get { return FTitle; } set { FTitle = value ?? ""; } }
    public string ExeName { get { return System.Reflection.Assembly.GetEntryAssembly() != null ? System.Reflection.Assembly.GetEntryAssembly().Location : WF.Application.ExecutablePath; } }
    [Browsable(false)] public TCustomForm MainForm { get { return FMainForm; } }
    public TIcon Icon { get { return FIcon; } set { FIcon = value; } }
    public bool ShowMainForm = true;

    /// <summary>The application window: a hidden window standing for Delphi's TApplication handle.</summary>
    [Browsable(false)]
    public uint Handle
    {
      [return: Elrevia.Vcl.Windows.HWND]
      get
      {
        if (FHandleWindow == null) { FHandleWindow = new WF.Form(); FHandleWindow.ShowInTaskbar = false; }
        return (uint)FHandleWindow.Handle.ToInt32();
      }
      set { }
    }

    [Browsable(false)] public uint DialogHandle { get { return FDialogHandle; } set { FDialogHandle = value; } }

    [Browsable(false)]
    public uint ActiveFormHandle
    {
      get { TCustomForm F = Elrevia.Vcl.Forms.Unit.Screen.FActiveForm; return F != null && F.HandleAllocated() ? F.Handle : 0; }
    }

    public void BringToFront() { if (FMainForm != null) FMainForm.BringToFront(); }
    public void Restore() { if (FMainForm != null) FMainForm.WindowState = TWindowState.wsNormal; }
  }

  /// <summary>A display: its place on the desktop.</summary>
  [TUnitName("Elrevia.Vcl.Forms")]
  public class TMonitor
  {
    internal WF.Screen FScreen;
    internal int FMonitorNum;
    internal TMonitor(WF.Screen S, int Num) { FScreen = S; FMonitorNum = Num; }
    public uint Handle { get { return (uint)(FMonitorNum + 1); } }
    public int MonitorNum { get { return FMonitorNum; } }
    public bool Primary { get { return FScreen.Primary; } }
    public int Left { get { return FScreen.Bounds.Left; } }
    public int Top { get { return FScreen.Bounds.Top; } }
    public int Width { get { return FScreen.Bounds.Width; } }
    public int Height { get { return FScreen.Bounds.Height; } }
    public TRect BoundsRect { get { System.Drawing.Rectangle R = FScreen.Bounds; return new TRect(R.Left, R.Top, R.Right, R.Bottom); } }
    public TRect WorkareaRect { get { System.Drawing.Rectangle R = FScreen.WorkingArea; return new TRect(R.Left, R.Top, R.Right, R.Bottom); } }
  }

  /// <summary>The screen: the program's forms, the active form and control, the cursor, the
  /// desktop size, the fonts.</summary>
  [TUnitName("Elrevia.Vcl.Forms")]
  public class TScreen : Component
  {
    internal List<TCustomForm> FForms = new List<TCustomForm>();
    internal TCustomForm FActiveForm;
    internal TCursor FCursor = TCursor.crDefault;
    internal Dictionary<int, System.Windows.Forms.Cursor> FCursors = new Dictionary<int, WF.Cursor>();
    internal TStrings FFonts;
    internal TFont FHintFont, FIconFont, FMenuFont;

    public TScreen(Component AOwner) { TComponentHelper.Create(this, AOwner); }

    internal void AddForm(TCustomForm F) { if (!FForms.Contains(F)) FForms.Add(F); }
    internal void RemoveForm(TCustomForm F) { FForms.Remove(F); if (FActiveForm == F) FActiveForm = null; }

    public int FormCount { get { return FForms.Count; } }
    public TCustomForm get_Forms(int Index) { return FForms[Index]; }
    public int CustomFormCount { get { return FForms.Count; } }
    public TCustomForm get_CustomForms(int Index) { return FForms[Index]; }
    public TCustomForm ActiveForm { get { return FActiveForm; } }
    public TCustomForm ActiveCustomForm { get { return FActiveForm; } }
    public TWinControl ActiveControl { get { return FActiveForm != null ? FActiveForm.FActiveControl : null; } }

    /// <summary>The cursor of the whole program (crDefault: each control's own).</summary>
    public TCursor Cursor
    {
      get { return FCursor; }
      set
      {
        FCursor = value;
        WF.Cursor.Current = value == TCursor.crDefault ? WF.Cursors.Default : get_Cursors((int)value);
        WF.Application.UseWaitCursor = value == TCursor.crHourGlass || value == TCursor.crSQLWait;
      }
    }

    public WF.Cursor get_Cursors(int Index)
    {
      WF.Cursor C;
      return FCursors.TryGetValue(Index, out C) ? C : TWinControlWindows.ToCursor((TCursor)Index);
    }
    public void set_Cursors(int Index, WF.Cursor Value) { FCursors[Index] = Value; }
    public WF.Cursor get_Cursors(TCursor Index) { return get_Cursors((int)Index); }
    public void set_Cursors(TCursor Index, WF.Cursor Value) { FCursors[(int)Index] = Value; }

    public int Width { get { return WF.Screen.PrimaryScreen.Bounds.Width; } }
    public int Height { get { return WF.Screen.PrimaryScreen.Bounds.Height; } }
    public int DesktopWidth { get { return WF.SystemInformation.VirtualScreen.Width; } }
    public int DesktopHeight { get { return WF.SystemInformation.VirtualScreen.Height; } }
    public TRect WorkAreaRect { get { System.Drawing.Rectangle R = WF.Screen.PrimaryScreen.WorkingArea; return new TRect(R.Left, R.Top, R.Right, R.Bottom); } }
    public int WorkAreaWidth { get { return WF.Screen.PrimaryScreen.WorkingArea.Width; } }
    public int WorkAreaHeight { get { return WF.Screen.PrimaryScreen.WorkingArea.Height; } }
    public int PixelsPerInch { get { return 96; } }
    public int MonitorCount { get { return WF.Screen.AllScreens.Length; } }
    public TMonitor get_Monitors(int Index) { return new TMonitor(WF.Screen.AllScreens[Index], Index); }

    public TMonitor MonitorFromWindow([Elrevia.Vcl.Windows.HWND] uint Handle, TMonitorDefaultTo MonitorDefault = TMonitorDefaultTo.mdNearest)
    {
      WF.Control C = WF.Control.FromHandle((IntPtr)(int)Handle);
      WF.Screen S = C != null ? WF.Screen.FromControl(C) : WF.Screen.PrimaryScreen;
      return new TMonitor(S, Array.IndexOf(WF.Screen.AllScreens, S));
    }

    public TMonitor MonitorFromWindow(int Handle, TMonitorDefaultTo MonitorDefault = TMonitorDefaultTo.mdNearest) { return MonitorFromWindow((uint)Handle, MonitorDefault); }

    /// <summary>The names of the installed font families.</summary>
    public TStrings Fonts
    {
      get
      {
        if (FFonts == null)
        {
          TStringList L = new TStringList();
          foreach (System.Drawing.FontFamily F in System.Drawing.FontFamily.Families) L.Add(F.Name);
          L.Sorted = true;
          FFonts = L;
        }
        return FFonts;
      }
    }

    public TFont HintFont { get { if (FHintFont == null) FHintFont = new TFont(); return FHintFont; } set { HintFont.Assign(value); } }
    public TFont IconFont { get { if (FIconFont == null) FIconFont = new TFont(); return FIconFont; } set { IconFont.Assign(value); } }
    public TFont MenuFont { get { if (FMenuFont == null) FMenuFont = new TFont(); return FMenuFont; } set { MenuFont.Assign(value); } }
  }

  public enum TMonitorDefaultTo : byte { mdNearest, mdNull, mdPrimary }
}

namespace Elrevia.Vcl.Forms
{
  using System;
  using Elrevia.Delphi;

  /// <summary>A CreateNew marker type.</summary>
  public enum ahi : byte { }

  /// <summary>The unit class of Forms: the global Application and Screen and the unit's routines.</summary>
  [TUnitName("Elrevia.Vcl.Forms")]
  public class Unit
  {
    public static TApplication Application;
    public static TScreen Screen;

    static Unit()
    {
      Screen = new TScreen(null);
      Application = new TApplication(null);
    }

    /// <summary>The form a control is on (null when it is on none).</summary>
    public static TCustomForm GetParentForm(TControl Control, bool TopForm = true)
    {
      while (Control != null && Control.Parent != null && (TopForm || !(Control is TCustomForm))) Control = Control.Parent;
      return Control as TCustomForm;
    }

    public static bool IsAccel(ushort VK, string Str) { return Elrevia.Vcl.Controls.Unit.IsAccel(VK, Str); }

    /// <summary>Disables every other visible form (while a window is modal); returns them.</summary>
    public static object DisableTaskWindows([Elrevia.Vcl.Windows.HWND] uint ActiveWindow)
    {
      System.Collections.Generic.List<TCustomForm> L = new System.Collections.Generic.List<TCustomForm>();
      foreach (TCustomForm F in Screen.FForms)
        if (F.HandleAllocated() && F.Handle != ActiveWindow && F.Window.Visible && F.Window.Enabled) { F.Window.Enabled = false; L.Add(F); }
      return L;
    }

    public static void EnableTaskWindows(object WindowList)
    {
      System.Collections.Generic.List<TCustomForm> L = WindowList as System.Collections.Generic.List<TCustomForm>;
      if (L != null) foreach (TCustomForm F in L) if (F.Window != null) F.Window.Enabled = true;
    }
  }
}

namespace Elrevia.Vcl.Units
{
  /// <summary>The other spelling of the Forms unit class.</summary>
  public class Forms : Elrevia.Vcl.Forms.Unit
  {
  }
}
