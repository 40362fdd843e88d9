using System;
using Elrevia.Vcl;
using WF = System.Windows.Forms;

namespace Elrevia.Tests
{
  /// <summary>Shared by the test classes: the main window made once per run as melvirio.Main makes it
  /// (the first CreateForm, so it is Application.MainForm; its FormCreate runs, it is not shown), and
  /// the dialog globals that a job uses, made on first use in the same way.</summary>
  internal static class MainWindow
  {
    public static mui.TUI UI
    {
      get
      {
        if (mui.Units.mui.ui == null)
        {
          Elrevia.Vcl.Units.Forms.Application.CreateForm(mui.TUI.MetaClass.Instance, ref mui.Units.mui.ui);
          // The windows that the main window's own code reaches on every project change and at its start.
          Form(ref mwatches.Units.mwatches.Watches, mwatches.TWatches.MetaClass.Instance);
          Form(ref mproject.Units.mproject.Project, mproject.TProject.MetaClass.Instance);
          Form(ref mplugins.Units.mplugins.PlugIns, mplugins.TPlugIns.MetaClass.Instance);
        }
        return mui.Units.mui.ui;
      }
    }

    /// <summary>The main window shown as Application.Run shows it, over the splash that melvirio.Main
    /// makes (its FormShow runs once); the deferred New Project dialog is not opened.</summary>
    public static mui.TUI Shown()
    {
      if (!UI.Visible)
      {
        msplash.Units.msplash.Splash = new msplash.TSplash(null);
        UI.Show();
        UI.NewShowTimer.Enabled = false;
      }
      return UI;
    }

    /// <summary>The dialog global, made by CreateForm (after the main window) when still null, e.g.
    /// MainWindow.Form(ref mscrcomment.Units.mscrcomment.scrComment, mscrcomment.TscrComment.MetaClass.Instance).</summary>
    public static T Form<T>(ref T Global, Elrevia.Delphi.ClassReference C) where T : class
    {
      if (UI != null && Global == null)
        Elrevia.Vcl.Units.Forms.Application.CreateForm(C, ref Global);
      return Global;
    }

    /// <summary>Builds the plug-in library Lib from the C source Code (with gcc, as the native stand-ins
    /// are) and runs Job with it listed after the separator as FormShow lists a registered plug-in
    /// "Trial Plug-In" (path, action, script text, run-time file Exec).</summary>
    public static void WithPlugIn(string Lib, string Code, string Exec, Action Job)
    {
      System.IO.File.WriteAllText(Lib + ".c", Code);
      var Gcc = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("gcc", "-shared -fPIC -o " + Lib + " " + Lib + ".c") { UseShellExecute = false });
      Gcc.WaitForExit();
      Xunit.Assert.Equal(0, Gcc.ExitCode);
      var Lists = new[] { mplugins.Units.mplugins.PlugDLL, mscriptexec.Units.mscriptexec.PlugAct, mplugins.Units.mplugins.PlugScript, mplugins.Units.mplugins.PlugExec };
      string[] Values = { Lib, "Trial Plug-In", "Run the trial plug-in", Exec };
      for (int i = 0; i < Lists.Length; i++) Lists[i].Add(Values[i]);
      UI.Actions.Items.Add("Trial Plug-In");
      try { Job(); }
      finally
      {
        UI.Actions.Items.Delete(UI.Actions.Items.IndexOf("Trial Plug-In"));
        foreach (var L in Lists) L.Delete(L.Count - 1);
      }
    }

    /// <summary>The window message Msg given to the WinForms window W as the system gives it (its
    /// WndProc): the mouse and keys of a user, e.g. MainWindow.Deliver(L.Window, 0x201, 1, Y << 16 | X).</summary>
    public static void Deliver(WF.Control W, int Msg, int WParam, int LParam)
    {
      var M = WF.Message.Create(W.Handle, Msg, (IntPtr)WParam, (IntPtr)LParam);
      typeof(WF.Control).GetMethod("WndProc", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(W, new object[] { M });
    }

    // A file dialog takes the name that it was given only through its own Open or Save button.
    static bool Press(WF.Control C, params string[] Captions)
    {
      foreach (WF.Control B in C.Controls)
        if ((B is WF.Button && Array.IndexOf(Captions, B.Text.Replace("&", "")) != -1 && B.Enabled) || Press(B, Captions))
        {
          if (B is WF.Button) ((WF.Button)B).PerformClick();
          return true;
        }
      return false;
    }

    /// <summary>Runs Job; each modal window it opens meanwhile (a VCL dialog or a message box) is
    /// first handed to Act (null: nothing), then closed with Result; a message box gets Answer (a
    /// file dialog answered OK takes the FileName that it was given). Returns how many were closed.</summary>
    public static int Modal(Action Job, Action<TCustomForm> Act = null, int Result = 2,
      WF.DialogResult Answer = WF.DialogResult.Cancel)
    {
      int N = 0;
      var T = new WF.Timer { Interval = 150 };
      T.Tick += (s, e) =>
      {
        foreach (WF.Form F in WF.Application.OpenForms)
          if (F.Modal)
          {
            var V = Elrevia.Vcl.Units.Controls.FindControl((uint)F.Handle) as TCustomForm;
            N++;
            if (V == null && Answer == WF.DialogResult.OK && Press(F, "Open", "Save")) break;
            if (V == null) { F.DialogResult = Answer; break; }
            if (Act != null) Act(V);
            if (V.ModalResult == 0) V.ModalResult = Result;
            break;
          }
      };
      T.Start();
      try { Job(); }
      finally { T.Stop(); T.Dispose(); }
      return N;
    }
  }
}
